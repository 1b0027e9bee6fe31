/*
 * Colour depth menu handlers. Each bit-depth entry calls BestPen or FloydSteinberg with its own
 * bit count, and these, like the 24/48-bit, Hilbert and palette conversions, send a named value
 * through RunOperator to the area or the image. The All Options entry instead lets
 * DialogSVPreferences edit the dither operator's stored settings, then runs that operator with
 * flag 0 so only those settings count. The palette operators first check through PaletteImage that
 * the target is not true colour.
 */
namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void allOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // Area first, as RunOperator would choose, so the preferences dialog and the
                // conversion see the same buffer.
                var p = area != null ? area : SVCore.SV_GetGfxBuffer();
                if (p == null)
                {
                    ShowError(9);
                    return;
                }
                // The dither operator's settings, then (unless cancelled) the conversion with the stored settings only.
                var dialog = new DialogSVPreferences();
                // The dialog edits the settings stored under this operator name; _exit is read
                // before Dispose.
                dialog.ShowDialogP("svpDither24Bit", progdir, envdir, envarcdir, p, 0, 0, 0, 0, 0);
                var exit = dialog._exit;
                dialog.Dispose();
                if (exit == 0)
                {
                    // Flag 0 makes DoOperation ignore svpargs, so the conversion uses only the
                    // settings the dialog just saved. The return code is dropped; DoOperation
                    // shows a failure itself.
                    DoOperation(p, SVOperators.OpDither24Bit, 0);
                }
            }
        }

        /// <summary>
        /// Menu items map to bit counts by hand: items 7 to 14 give Floyd-Steinberg with 1 to 8
        /// bits; the plain item, items 1 to 6 and item 15 give best pen with 1 to 8 bits.
        /// </summary>
        private void bitToolStripMenuItem10_Click(object sender, EventArgs e)
        {
            FloydSteinberg(4);
        }

        private void bitToolStripMenuItem11_Click(object sender, EventArgs e)
        {
            FloydSteinberg(5);
        }

        private void bitToolStripMenuItem12_Click(object sender, EventArgs e)
        {
            FloydSteinberg(6);
        }

        private void bitToolStripMenuItem13_Click(object sender, EventArgs e)
        {
            FloydSteinberg(7);
        }

        private void bitToolStripMenuItem14_Click(object sender, EventArgs e)
        {
            FloydSteinberg(8);
        }

        private void bitToolStripMenuItem15_Click(object sender, EventArgs e)
        {
            // Best pen with 8 bits is item 15, after the Floyd-Steinberg items, not item 7.
            BestPen(8);
        }

        private void bitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            BestPen(2);
        }

        private void bitToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            BestPen(3);
        }

        private void bitToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            BestPen(4);
        }

        private void bitToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            BestPen(5);
        }

        private void bitToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            BestPen(6);
        }

        private void bitToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            BestPen(7);
        }

        private void bitToolStripMenuItem7_Click(object sender, EventArgs e)
        {
            FloydSteinberg(1);
        }

        private void bitToolStripMenuItem8_Click(object sender, EventArgs e)
        {
            FloydSteinberg(2);
        }

        private void bitToolStripMenuItem9_Click(object sender, EventArgs e)
        {
            FloydSteinberg(3);
        }

        private void bitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BestPen(1);
        }

        private void convertTo24BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAnyTo24Bit);
        }

        private void convertTo48BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAnyTo48Bit);
        }

        private void invertColors8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PaletteImage shows its message box and stops the operator when the target is true
            // colour.
            if (PaletteImage("Palette cannot be inverted\nfor TrueColor images!"))
                RunOperator(SVOperators.OpInvertPalette);
        }

        private void optimizePalette8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PaletteImage("Palette cannot be optimized\nfor TrueColor images!"))
                RunOperator(SVOperators.OpOptimizePalette);
        }

        private void referenceImagePaletteDitherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unsafe
            {
                // Only the whole image is checked; the dither itself goes through RunOperator, so
                // it works on the area when one exists.
                if (SVCore.SV_GetGfxBuffer() == null)
                {
                    ShowError(9);
                    return;
                }
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Reference Image (Palette)";
                dialog.Filter = "Images|*.png;*.gif;*.bmp;*.tif;*.tiff;*.jpg;*.jpeg|All files|*.*";
                dialog.InitialDirectory = loadRememberPath;
                // A cancel does nothing here and leaves no status message, unlike AskImageFile.
                if (dialog.ShowDialog() == DialogResult.OK)
                    PaletteDither(dialog.FileName);
            }
        }

        /// <summary>Converts to 1 bit along a Hilbert curve; background 1: colour 0 is black, 0: white.</summary>
        internal void HilbertDither(int background)
        {
            RunOperator(SVOperators.OpHilbertDither, "Background", background.ToString());
        }

        /// <summary>Converts to 2^bits colours of the image's own, each pixel its nearest pen.</summary>
        private void BestPen(int bits)
        {
            // 2^bits colours: 1 bit gives 2, 8 bits give 256. The count goes under the name Bits.
            RunOperator(SVOperators.OpDitherFix24, "Bits", bits.ToString());
        }

        /// <summary>Converts to the same palette as BestPen, with Floyd-Steinberg error diffusion.</summary>
        private void FloydSteinberg(int bits)
        {
            // Same operator as All Options, but this Bits value reaches the operator through
            // svpargs and comes before the stored setting.
            RunOperator(SVOperators.OpDither24Bit, "Bits", bits.ToString());
        }

        /// <summary>Maps the image onto the palette of the image file at path.</summary>
        internal uint PaletteDither(string path)
        {
            // The path goes as Reference; RunOperator has already shown any error by the time the
            // code is returned.
            return RunOperator(SVOperators.OpPaletteDither, "Reference", path);
        }

        /// <summary>False, after the program's message, when the image is true colour.</summary>
        private unsafe bool PaletteImage(string message)
        {
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            // More than 8 bits per pixel counts as true colour. A missing buffer passes here and
            // is reported later by RunOperator.
            if (p != null && p->D > 8)
            {
                MessageBox.Show(message, "SView5 Error");
                return false;
            }
            return true;
        }
    }
}
