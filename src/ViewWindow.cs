namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The image in a window of its own (View, DiaShow): in the chosen PictureBox size mode, full
    /// screen, borderless or of a fixed size. A key or a click closes it; in a dia show (next set)
    /// they show the next picture, as does the timer, and Esc ends the show.
    /// </summary>
    internal class ViewWindow : Form
    {
        internal readonly PictureBox Box = new PictureBox { Dock = DockStyle.Fill };
        private readonly Func<Image> next;
        private readonly Timer timer = new Timer();
        private readonly bool fit;

        internal ViewWindow(Image image, PictureBoxSizeMode mode, bool fullScreen, bool borderless, Size fixedSize, Func<Image> next, int seconds)
        {
            this.next = next;
            Text = "SView5 - View";
            BackColor = Color.Black;
            KeyPreview = true;
            ShowInTaskbar = false;
            Box.SizeMode = mode;
            Box.Image = image;
            Controls.Add(Box);
            if (fullScreen || borderless)
                FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            var screen = Screen.PrimaryScreen.Bounds;
            if (fullScreen)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = screen;
            }
            else if (!fixedSize.IsEmpty)
                ClientSize = fixedSize;
            else
                fit = true;
            FitTo(image);
            KeyDown += (s, e) => Advance(e.KeyCode == Keys.Escape);
            Box.Click += (s, e) => Advance(false);
            if (next != null && seconds > 0)
            {
                timer.Interval = seconds * 1000;
                timer.Tick += (s, e) => Advance(false);
                timer.Start();
            }
        }

        /// <summary>Closes the window, or in a dia show shows the next picture (the end closes it).</summary>
        internal void Advance(bool end)
        {
            var image = end || next == null ? null : next();
            var old = Box.Image;
            if (image == null)
            {
                timer.Stop();
                Close();
                return;
            }
            Box.Image = image;
            old?.Dispose();
            FitTo(image);
        }

        /// <summary>Without full screen or fixed size the window takes the picture's size (as far as the screen allows).</summary>
        private void FitTo(Image image)
        {
            var screen = Screen.PrimaryScreen.Bounds;
            if (fit)
                ClientSize = new Size(Math.Min(image.Width, screen.Width), Math.Min(image.Height, screen.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                Box.Image?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
