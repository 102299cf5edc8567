/*
 * Checks that choosing a language is saved and takes effect only after a restart. Restart imitates
 * a new start inside one process: it exits through the menu, reloads the settings and sets the UI
 * culture from them. The test switches to Japanese, restarts, checks the Japanese menu, status and
 * prompt texts, switches back to English and restarts again. It then restores the thread culture
 * and deletes the saved settings so later tests are not affected.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Soroban.Tests
{
    public class LanguageTests
    {
        /// <summary>Exits through File > Exit, which saves the settings, and loads them as a start does.</summary>
        static void Restart(MainDriver main)
        {
            main.Click("exitToolStripMenuItem");
            // Cleared first, so the instance that follows comes from Load and not from the one the
            // driver set.
            Settings.Instance = null;
            Settings.Load();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Instance.Culture);
        }

        [Fact]
        public void TheChosenLanguageIsStoredAndShownAfterARestart()
        {
            // Kept so the finally block can give the shared test thread its culture back.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var main = new MainDriver())
                {
                    // Picking the language shows a notice, which WithDialogs closes.
                    main.WithDialogs(() => main.Click("japaneseToolStripMenuItem"));
                    Restart(main);
                }
                Assert.Equal("ja-JP", Settings.Instance.Culture);
                // The loaded settings are passed in, because without them the driver would install
                // a fresh Settings and lose the chosen culture.
                using (var main = new MainDriver(Settings.Instance))
                {
                    Assert.Equal("ファイル", main.Get<ToolStripMenuItem>("fileToolStripMenuItem").Text);
                    Assert.Equal("足し算・引き算", main.Get<ToolStripStatusLabel>("toolStripStatusLabelMode").Text);
                    Assert.Equal("数値を入力してください。", main.Prompt);
                    // The restart notice is already in Japanese because the running culture is
                    // ja-JP; the English texts appear only after the next restart.
                    Assert.Equal(new[] { "再起動すると表示言語が切り替わります。" },
                        main.WithDialogs(() => main.Click("englishToolStripMenuItem")));
                    Restart(main);
                }
                using (var main = new MainDriver(Settings.Instance))
                {
                    Assert.Equal("File", main.Get<ToolStripMenuItem>("fileToolStripMenuItem").Text);
                    Assert.Equal("Please input a number.", main.Prompt);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                // Removes the settings file that the exits wrote beside the program, so other
                // tests start from default settings.
                File.Delete(Application.StartupPath + "\\" + "Settings.xml");
            }
        }
    }
}
