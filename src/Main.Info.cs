/*
 * Shows pixel statistics and the program log. The two histogram menu items pass a flag to
 * ShowHistogram. It counts the area if one exists, else the image, through DialogHistogram.Count
 * and opens the window modally. OnPaint scales each chosen count array so that its largest bin is
 * 128 pixels tall. When logging is on, status line changes are appended with a time to SView5.log
 * in the settings folder, and the log viewer reads that file back into a read-only text box.
 */
namespace SView5
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void brightnessToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowHistogram(false);
        }

        private void colorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHistogram(true);
        }

        /// <summary>Opens the histogram window of the image (or the area): brightness, or red, green and blue.</summary>
        private unsafe void ShowHistogram(bool colors)
        {
            // The area, when one exists, is counted instead of the image, the same choice
            // RunOperator makes.
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                // Code 9 is the same code that DoOperation and RunOn return for a missing buffer.
                ShowError(9);
                return;
            }
            using (var d = new DialogHistogram(DialogHistogram.Count(p), colors))
                d.ShowDialog();
        }

        /// <summary>The log file in the settings folder.</summary>
        internal string LogPath => Path.Combine(envdir, "SView5.log");

        /// <summary>
        /// With logging on (logstart), appends the status line to the log file: at level 1 only
        /// the error lines ("Error: ..."), at level 2 and above every status line.
        /// </summary>
        private void labelStatus_TextChanged(object sender, EventArgs e)
        {
            var text = labelStatus.Text;
            // At loglevel 1 or below only lines beginning "Error:", as ShowError writes them,
            // pass. An empty text is never logged.
            if (logstart == 0 || string.IsNullOrEmpty(text) || (loglevel <= 1 && !text.StartsWith("Error:")))
                return;
            // A write that fails with an IOException is passed over, so the status change itself
            // goes on.
            try
            {
                File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }

        private void viewLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(LogPath))
            {
                MessageBox.Show("There is no log file (" + LogPath + ").\nTurn on 'Enable Logging' in the program settings to write one.", "SView5 Info");
                return;
            }
            using (var f = new Form { Text = "SView5 Log - " + LogPath, ClientSize = new Size(640, 400) })
            {
                var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font("Courier New", 8.25F) };
                box.Text = File.ReadAllText(LogPath);
                f.Controls.Add(box);
                f.ShowDialog();
            }
        }
    }

    /// <summary>A histogram window: one bar per value 0..255, the brightness or the red, green and blue channels.</summary>
    public class DialogHistogram : Form
    {
        internal readonly int[][] counts;
        internal readonly bool colors;

        public DialogHistogram(int[][] counts, bool colors)
        {
            this.counts = counts;
            this.colors = colors;
            Text = colors ? "SView5 Histogram - Colors" : "SView5 Histogram - Brightness";
            ClientSize = new Size(532, colors ? 440 : 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Counts the pixels per value: [0] brightness (0.299 R + 0.587 G + 0.114 B), [1] red,
        /// [2] green, [3] blue; 16-bit channels by their high byte, palette images through the palette.
        /// </summary>
        internal static unsafe int[][] Count(SV_GfxBuffer* p)
        {
            var c = new[] { new int[256], new int[256], new int[256], new int[256] };
            for (var y = 0; y < p->height; y++)
                for (var x = 0; x < p->width; x++)
                {
                    SVCore.SV_GetPixel(p, x, y, out var r, out var g, out var b, out var a);
                    // The weights sum to 1000 and +500 rounds to the nearest value: for r = g = b
                    // = 255, (255000 + 500) / 1000 = 255, so the index stays within 0..255.
                    c[0][(299 * r + 587 * g + 114 * b + 500) / 1000]++;
                    c[1][r]++;
                    c[2][g]++;
                    c[3][b]++;
                }
            return c;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Brightness mode draws only array 0. Colour mode draws arrays 1 to 3, each with the
            // pen of the same index.
            var rows = colors ? new[] { 1, 2, 3 } : new[] { 0 };
            var pens = new[] { Pens.Black, Pens.Red, Pens.Green, Pens.Blue };
            for (var i = 0; i < rows.Length; i++)
            {
                var h = counts[rows[i]];
                // Starting at 1 keeps the division below defined when every bin of an array is 0.
                var max = 1;
                foreach (var v in h)
                    max = Math.Max(max, v);
                // Each graph gets a 128-pixel band, 135 pixels below the one before. Three bands
                // end at 408 and one at 138, inside the 440 or 170 high client area.
                int top = 10 + i * 135, bottom = top + 128;
                e.Graphics.DrawRectangle(Pens.Gray, 9, top - 1, 514, 130);
                for (var v = 0; v < 256; v++)
                {
                    // The bar length is the count relative to the largest bin: a bin with half the
                    // maximum count gets 64 pixels.
                    var len = (int)Math.Round(128.0 * h[v] / max);
                    if (len > 0)
                    {
                        // Each value is two pixels wide, so the 256 values cover x 10 to 521
                        // inside the frame drawn from x 9.
                        e.Graphics.DrawLine(pens[rows[i]], 10 + 2 * v, bottom, 10 + 2 * v, bottom - len);
                        e.Graphics.DrawLine(pens[rows[i]], 11 + 2 * v, bottom, 11 + 2 * v, bottom - len);
                    }
                }
            }
        }
    }
}
