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
        internal PictureBox Box;
        private readonly Func<Image> next;
        private readonly Timer timer = new Timer();
        private readonly bool fit;

        internal ViewWindow(Image image, PictureBoxSizeMode mode, bool fullScreen, bool borderless, Size fixedSize, Func<Image> next, int seconds)
        {
            InitializeComponent();
            this.next = next;
            Box.SizeMode = mode;
            Box.Image = image;
            if (fullScreen || borderless)
                FormBorderStyle = FormBorderStyle.None;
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
            if (next != null && seconds > 0)
            {
                timer.Interval = seconds * 1000;
                timer.Tick += (s, e) => Advance(false);
                timer.Start();
            }
        }

        private void InitializeComponent()
        {
            this.Box = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Box)).BeginInit();
            this.SuspendLayout();
            // 
            // Box
            // 
            this.Box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Box.Name = "Box";
            this.Box.TabIndex = 0;
            this.Box.Click += new System.EventHandler(this.Box_Click);
            // 
            // ViewWindow
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.Box);
            this.KeyPreview = true;
            this.Name = "ViewWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SView5 - View";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewWindow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.Box)).EndInit();
            this.ResumeLayout(false);
        }

        private void ViewWindow_KeyDown(object sender, KeyEventArgs e)
        {
            Advance(e.KeyCode == Keys.Escape);
        }

        private void Box_Click(object sender, EventArgs e)
        {
            Advance(false);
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
