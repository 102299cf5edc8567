using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Soroban.Tests
{
    /// <summary>
    /// Main as Program creates it, shown under Xvfb, with its handlers fed as Windows Forms
    /// would feed them.
    /// </summary>
    sealed class MainDriver : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly Main Form;

        public MainDriver(Settings settings = null)
        {
            Settings.Instance = settings ?? new Settings();
            this.Form = new Main();
            this.Form.Show();
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Main).GetMethod(method, Private).Invoke(this.Form, args);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Main).GetField(field, Private).GetValue(this.Form);
        }

        /// <summary>Types the characters into the key handler; "\r" is Enter, "\b" Backspace.</summary>
        public void Type(string keys)
        {
            foreach (char c in keys)
            {
                this.Call("Main_KeyPress", this.Form, new KeyPressEventArgs(c));
            }
        }

        public void Click(string menuItem)
        {
            this.Get<ToolStripMenuItem>(menuItem).PerformClick();
        }

        /// <summary>The x of the middle of the rod of the given index, past the margin and the side frame.</summary>
        static int Centre(int rod)
        {
            return 20 + ImageProperties.SIDE_FRAME_WIDTH + ImageProperties.BODY_FRAME_WIDTH * rod + 16;
        }

        /// <summary>Plays the queued animation tick by tick, as the timer would; returns the ticks.</summary>
        public int PlayAnimation()
        {
            int ticks = 0;
            while (this.Get<Timer>("timer1").Enabled)
            {
                this.Call("timer1_Tick", null, EventArgs.Empty);
                ticks++;
            }
            return ticks;
        }

        /// <summary>Clicks the picture box at height y over the rod of the given index.</summary>
        public void ClickRod(int rod, int y, MouseButtons button = MouseButtons.Left)
        {
            this.Call("pictureBoxMain_MouseClick", this.Get<PictureBox>("pictureBoxMain"),
                new MouseEventArgs(button, 1, Centre(rod), y, 0));
        }

        public void KeyDown(Keys key)
        {
            this.Call("Main_KeyDown", this.Form, new KeyEventArgs(key));
        }

        /// <summary>The colour drawn at the centre of a mark below (or above) the rod of the given index.</summary>
        public Color Mark(int rod, bool above = false)
        {
            return this.Get<Bitmap>("bmp").GetPixel(Centre(rod), above ? 10 : 20 + ImageProperties.FRAME_HEIGHT + 10);
        }

        /// <summary>A copy of the drawn board.</summary>
        public Bitmap Picture
        {
            get { return new Bitmap(this.Get<Bitmap>("bmp")); }
        }

        public string Prompt
        {
            get { return this.Get<ToolStripStatusLabel>("toolStripStatusLabelMessage").Text; }
        }

        /// <summary>The value on the addition board.</summary>
        public string Board
        {
            get { return this.Get<Soroban>("soroban").ToString(); }
        }

        /// <summary>
        /// Runs the action while a timer answers each dialog it opens: by default the dialog is
        /// closed. Returns the text of each dialog seen.
        /// </summary>
        public List<string> WithDialogs(Action action, Action<Form> answer = null)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f == this.Form || !f.Visible || !seen.Add(f))
                        {
                            continue;
                        }
                        FieldInfo text = f.GetType().GetField("msgbox_text", Private);
                        texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        (answer ?? (d => d.Close()))(f);
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public void Dispose()
        {
            this.Form.Dispose();
        }
    }
}
