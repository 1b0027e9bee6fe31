/*
 * Runs image filters on the selection area, or on the whole image when there is no area, mostly
 * through RunTrueColour. RunTrueColour sends any buffer deeper than 8 bits straight to
 * RunOperator. A palette buffer is either converted with OpAnyTo24Bit and then filtered, or
 * refused with error 8. The undoskip counter is shared state: an undo step is added only while it
 * is zero, and it stays raised for the whole conversion and filter. Dialog-driven items
 * (convolution, sharpen, tiling, watermark) check for an image first and run the operator only
 * when the dialog's _exit is 0. Fixed items pass name/value argument pairs.
 */
namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>
        /// Runs a filter that needs true colour on the area or the image. A palette picture is
        /// turned into 24 bit first when Auto 24/48 is ticked (one undo step for both), else the
        /// colour depth is refused.
        /// </summary>
        private unsafe uint RunTrueColour(int num, params string[] args)
        {
            // A missing image (p null) and any buffer deeper than 8 bits, such as 24 or 48, go to
            // RunOperator unchanged, so only depths of 8 or less reach the conversion below.
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null || p->D > 8)
                return RunOperator(num, args);
            // Without automatic conversion the filter is not run; error 8 is shown and also
            // returned to the caller.
            if (!checkBoxAutoConv.Checked)
            {
                ShowError(8);
                return 8;
            }
            // The undo step holds the whole image buffer, even when only the area is filtered. It
            // is skipped while undoskip is above zero, so an outer call that already recorded one
            // is not doubled.
            if (checkBoxUndo.Checked && undoskip == 0)
                AddUndoStep(SVCore.SV_GetGfxBuffer());
            // Raised before the conversion so that it covers both the conversion and the filter
            // that follows.
            undoskip++;
            try
            {
                // A nonzero code from the conversion is returned at once, and the filter is then
                // not run on an unconverted palette buffer.
                var rc = DoOperation(p, SVOperators.OpAnyTo24Bit);
                return rc != 0 ? rc : RunOperator(num, args);
            }
            finally
            {
                // Lowered in finally so that the counter returns to its old value even when the
                // conversion or the filter throws; later calls can then record undo again.
                undoskip--;
            }
        }

        /// <summary>The area or the image; says "No graphics loaded" when there is none.</summary>
        private unsafe SV_GfxBuffer* FilterSource()
        {
            // Error 9 is shown but null is still returned, so every caller must check the result
            // and stop.
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null)
                ShowError(9);
            return p;
        }

        private void blurToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpBlur);
        }

        private void brightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Edge detection in mode 0; the Normal and Inverse items use modes 1 and 2.
            RunTrueColour(SVOperators.OpEdgeDetect, "Mode", "0");
        }

        /// <summary>
        /// Opens the convolution dialog (size x size; float: with fractions) with the operator's
        /// stored matrix and runs the matrix confirmed with OK.
        /// </summary>
        private unsafe void ConvolveDialog(int num, int size)
        {
            var p = FilterSource();
            if (p == null)
                return;
            // The depth is checked before the dialog opens, so a matrix is not typed in for a
            // picture that RunTrueColour would then refuse with the same error 8.
            if (p->D <= 8 && !checkBoxAutoConv.Checked)
            {
                ShowError(8);
                return;
            }
            // The operator's table name is the settings section where its matrix is stored.
            var name = SVOperators.Table[num].Name;
            // A stored value is parsed as an invariant-culture float and rounded to the nearest
            // even integer on a tie: "2.6" gives 3, "2.5" gives 2. A missing or unparsable value
            // gives the fallback.
            int Stored(string key, int fallback) =>
                double.TryParse(ReadSetting(name, key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v) ? (int)Math.Round(v) : fallback;
            using (var d = new DialogSVOConvolve())
            {
                d._size = size;
                d.Text = "Convolution Matrix " + size + "x" + size + (num == SVOperators.OpConvolveFloat ? " Float" : "");
                // The dialog gets 1 when an area is selected and 1 for the float operator. The
                // defaults (nine ones, Div 9, Add 0) make the plain 3x3 average. Only nine P
                // values are passed, even for the 5x5 to 9x9 sizes.
                d.ShowDialogP(p, progdir, envdir, envarcdir, area != null ? 1 : 0, num == SVOperators.OpConvolveFloat ? 1 : 0,
                    Stored("P1", 1), Stored("P2", 1), Stored("P3", 1), Stored("P4", 1), Stored("P5", 1), Stored("P6", 1),
                    Stored("P7", 1), Stored("P8", 1), Stored("P9", 1), Stored("Div", 9), Stored("Add", 0));
                // Only an exit code of 0 runs the filter, and RunTrueColour checks the depth once
                // more and may convert.
                if (d._exit == 0)
                    RunTrueColour(num, d.MatrixArgs());
            }
        }

        private void convolve3x3FloatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvolveDialog(SVOperators.OpConvolveFloat, 3);
        }

        private void convolve3x3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvolveDialog(SVOperators.OpConvolve, 3);
        }

        private void convolve5x5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 5x5, 7x7 and 9x9 items share OpConvolveNxN; only the size given to the dialog
            // differs.
            ConvolveDialog(SVOperators.OpConvolveNxN, 5);
        }

        private void convolve7x7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvolveDialog(SVOperators.OpConvolveNxN, 7);
        }

        private void convolve9x9ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvolveDialog(SVOperators.OpConvolveNxN, 9);
        }

        private void digipaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpDigiPaint);
        }

        private void edgeDetectInverseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpEdgeDetect, "Mode", "2");
        }

        private void embossLowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpEmboss, "Level", "1");
        }

        private void highToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpEmboss, "Level", "3");
        }

        /// <summary>
        /// The Lower, Median and Upper items use Rank 0, 4 and 8.
        /// </summary>
        private void lowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpMedian, "Rank", "0");
        }

        private void medianToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpMedian, "Rank", "4");
        }

        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpEmboss, "Level", "2");
        }

        private void normalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpEdgeDetect, "Mode", "1");
        }

        private void oilpaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpOilPaint);
        }

        private void plewittToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpPrewitt, "Direction", "0");
        }

        private void plewittVertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpPrewitt, "Direction", "1");
        }

        private unsafe void sharpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The image is checked before the dialog, so the dialog is not shown when there is
            // nothing to sharpen.
            if (FilterSource() == null)
                return;
            using (var d = new DialogSVOSharpen())
            {
                d.ShowDialog();
                // The dialog's _sh value is passed as the decimal Level argument.
                if (d._exit == 0)
                    RunTrueColour(SVOperators.OpSharpen, "Level", Convert.ToString(d._sh));
            }
        }

        private void slicingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Slicing goes to RunOperator directly, so a palette picture is not converted first.
            RunOperator(SVOperators.OpSlicing);
        }

        private void sobelHorizToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpSobel, "Direction", "0");
        }

        private void sobelVertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpSobel, "Direction", "1");
        }

        private unsafe void tilingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = FilterSource();
            if (p == null)
                return;
            using (var d = new DialogSVOTiling())
            {
                // Tiling also uses RunOperator, so it keeps the current colour depth; the dialog's
                // _p1 becomes the Size argument.
                d.ShowDialogP(p, progdir);
                if (d._exit == 0)
                    RunOperator(SVOperators.OpTiling, "Size", Convert.ToString(d._p1));
            }
        }

        private void upperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpMedian, "Rank", "8");
        }

        private void waterPaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpWaterPaint);
        }

        /// <summary>Asks for the text of the mark (the stored one first) and stamps it into the picture.</summary>
        private unsafe void watermarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FilterSource() == null)
                return;
            using (var d = new DialogCPString())
            {
                // The text offered first is the stored Text setting, or "SView5" when none is
                // stored. Each string goes to the dialog through _stringtochar, and the answer
                // comes back through _chartostring.
                d.ShowDialogP(1, 64, SVCore._stringtochar(ReadSetting("svpWatermark", "Text") ?? "SView5"), SVCore._stringtochar("Watermark"),
                    SVCore._stringtochar("Text stamped into the lower right corner"), SVCore._stringtochar(""), SVCore._stringtochar("Text"));
                if (d._exit == 0)
                    RunTrueColour(SVOperators.OpWatermark, "Text", SVCore._chartostring(d._result));
            }
        }

        private void waxPaintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunTrueColour(SVOperators.OpWaxPaint);
        }

        internal void Mosaic(int size)
        {
            // The size is passed as a decimal string, and the image may be converted to true
            // colour first as for the menu filters.
            RunTrueColour(SVOperators.OpMosaic, "Size", size.ToString());
        }

        /// <summary>Scatters the pixels along x (direction 1) or y (2) by up to amount pixels.</summary>
        internal void Scatter(int direction, int amount)
        {
            // Scatter uses RunOperator, so a palette picture keeps its depth; both numbers are
            // passed as decimal strings.
            RunOperator(SVOperators.OpScatter, "Direction", direction.ToString(), "Amount", amount.ToString());
        }
    }
}
