namespace SView5
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public partial class DialogAreaSelect
    {
        /// <summary>
        /// Draws the part inside the margins into the preview box; once OK was pressed
        /// (finalcrop) it also keeps a copy of that part in resgfxb.
        /// </summary>
        private unsafe void UpdatePreview()
        {
            int l = (int)numericUpDownL.Value, t = (int)numericUpDownT.Value;
            int w = gfxb->width - (int)numericUpDownW.Value - l, h = gfxb->height - (int)numericUpDownH.Value - t;
            if (w <= 0 || h <= 0)
                return;
            if (finalcrop != 0)
            {
                if (resgfxb != null)
                    Module1.SVSUP_FreeGfxBuffer(resgfxb);
                resgfxb = SVOperators.CropBuffer(gfxb, l, t, w, h);
            }
            SetImage(pictureBoxPreview, Sample(gfxb, l, t, w, h, pictureBoxPreview.ClientSize));
        }

        /// <summary>Draws the whole image into the small box (the toggle draws the frame on it).</summary>
        private unsafe void UpdateFullPreview()
        {
            SetImage(pictureBoxFull, Sample(gfxb, 0, 0, gfxb->width, gfxb->height, pictureBoxFull.ClientSize));
        }

        private static void SetImage(PictureBox box, Image image)
        {
            var old = box.Image;
            box.Image = image;
            old?.Dispose();
        }

        /// <summary>The part l, t, w, h of the buffer, scaled down by pixel stepping to fit the size (never up).</summary>
        private static unsafe Bitmap Sample(SV_GfxBuffer* p, int l, int t, int w, int h, Size size)
        {
            int bw = Math.Max(1, Math.Min(w, size.Width)), bh = Math.Max(1, Math.Min(h, size.Height));
            var bmp = new Bitmap(bw, bh, PixelFormat.Format32bppArgb);
            var data = bmp.LockBits(new Rectangle(0, 0, bw, bh), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (var y = 0; y < bh; y++)
            {
                var row = (byte*)data.Scan0 + (long)y * data.Stride;
                for (var x = 0; x < bw; x++)
                {
                    Module1.SV_GetPixel(p, l + (int)((long)x * w / bw), t + (int)((long)y * h / bh), out var r, out var g, out var b, out _);
                    row[x * 4] = (byte)b;
                    row[x * 4 + 1] = (byte)g;
                    row[x * 4 + 2] = (byte)r;
                    row[x * 4 + 3] = 255;
                }
            }
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}
