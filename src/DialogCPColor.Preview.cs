namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogCPColor
    {
        /// <summary>Draws the image into the preview box.</summary>
        private unsafe void UpdatePreview()
        {
            var old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = _gfxb != null ? Module1.SV_BufferToBitmap(_gfxb, false) : null;
            old?.Dispose();
        }

        /// <summary>
        /// Reads the pixel at _x0, _y0: its colour index (-1 for true colour), R, G, B and opacity,
        /// 16-bit channels scaled to 8 bits.
        /// </summary>
        private unsafe void UpdateRGBPeek()
        {
            if (_gfxb == null)
                return;
            // A click on the far edge of the box gives the width or height itself.
            _x0 = Math.Max(0, Math.Min(_gfxb->width - 1, _x0));
            _y0 = Math.Max(0, Math.Min(_gfxb->height - 1, _y0));
            Module1.SV_GetPixel(_gfxb, _x0, _y0, out _R, out _G, out _B, out _A);
            _I = _gfxb->D <= 8 ? _gfxb->pixelData[(long)_y0 * _gfxb->bytesPerLine + _x0] : -1;
        }

        /// <summary>Fills the labels with the pixel position, colour index, RGB and opacity.</summary>
        private unsafe void UpdateRGBInfo()
        {
            labelPixel.Text = _gfxb != null ? _x0 + ", " + _y0 + " (" + _gfxb->width + ", " + _gfxb->height + ")" : "-";
            if (_I >= 0)
            {
                labelColorIndex.Text = _I + " (0.." + (_gfxb->paletteSize - 1) + ")";
            }
            else if (_gfxb != null)
            {
                labelColorIndex.Text = "- (TrueColor)";
            }
            else
            {
                labelColorIndex.Text = "-";
            }
            labelColorRGB.Text = string.Format("{0}, {1}, {2} (#{0:X2}, #{1:X2}, #{2:X2})", _R, _G, _B);
            labelTransparency.Text = _A + " (0..255)";
        }
    }
}
