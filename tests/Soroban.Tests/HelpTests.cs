/*
 * Checks the Help menu's file handling and the About text. One test looks in the program's build
 * folder for the program and for each language's help file, whose name comes from the resources
 * for that culture. The other two open a real main window and read the dialogs that the About and
 * Help items show.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Soroban.Tests
{
    public class HelpTests
    {
        [Fact]
        public void EachLanguagesHelpFileIsBesideTheProgram()
        {
            // Climbs five folders from the test output folder and goes down into the program's
            // Debug build, so the test needs that build to exist.
            string output = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "..", "src", "bin", "Debug", "net48");
            Assert.True(File.Exists(Path.Combine(output, "Soroban.exe")));
            // The empty name is the invariant culture, which gives the default help file name;
            // ja-JP gives the Japanese one.
            foreach (string culture in new[] { "", "ja-JP" })
            {
                string name = Messages.ResourceManager.GetString("HelpFileName", new CultureInfo(culture));
                Assert.True(File.Exists(Path.Combine(output, name)), name);
            }
        }

        [Fact]
        public void AboutShowsTheTitleTheFileVersionAndTheCopyright()
        {
            using (var main = new MainDriver())
            {
                Assert.Matches(@"^Soroban \d+(\.\d+){3} Copyright .+",
                    main.WithDialogs(() => main.Click("aboutToolStripMenuItem")).Single());
            }
        }

        [Fact]
        public void AMissingHelpFileIsReported()
        {
            // The test host's folder holds no help file.
            using (var main = new MainDriver())
            {
                // Exactly one dialog must appear, and it must carry the not-found message.
                Assert.Equal(new[] { Messages.HelpFileIsNotFound },
                    main.WithDialogs(() => main.Click("helpToolStripMenuItem1")));
            }
        }
    }
}
