/*
 * Colour menu handlers. Most ask for one integer with AskValue, which seeds the slider from the
 * operator's stored setting, and pass the answer to RunOperator as a name/value pair. The others
 * run their operator directly or with a fixed value. RunOperator works on the area copy when one
 * exists, otherwise on the image, and cancelling a dialog skips the operator.
 */
namespace SView5
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>
        /// Asks for the value name of operator op with DialogCPSlider (min..max), its default the
        /// operator's stored setting (times scale) or def; null when cancelled or with no image.
        /// </summary>
        internal unsafe int? AskValue(int op, string name, string desc, int min, int max, int def, double scale = 1)
        {
            // Same area-or-image choice as RunOperator, so the question is never asked when the
            // operator would have nothing to work on.
            if ((area != null ? area : SVCore.SV_GetGfxBuffer()) == null)
            {
                ShowError(9);
                return null;
            }
            // The setting is read under the operator's table name and this value name. It may be a
            // fraction, hence double, and scale converts it to slider units: a stored gamma of 1.5
            // with scale 100 gives 150.
            if (double.TryParse(ReadSetting(SVOperators.Table[op].Name, name), NumberStyles.Float, CultureInfo.InvariantCulture, out var stored))
                def = (int)Math.Round(stored * scale);
            // Clamped to min..max whether the value came from the settings or from def: a stored
            // brightness of 400 becomes 255.
            def = Math.Max(min, Math.Min(max, def));
            using (var dialog = new DialogCPSlider())
            {
                // Native strings for the dialog, freed right after it returns.
                sbyte* n = SVCore._stringtochar(name), d = SVCore._stringtochar(desc);
                dialog.ShowDialogP(min, max, def, n, d);
                SVCore.FreeVec(n);
                SVCore.FreeVec(d);
                // _exit 0 means confirmed; any other value gives null, which callers take as a
                // cancel.
                return dialog._exit == 0 ? dialog._result : (int?)null;
            }
        }

        private void brightnessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 32 is used only when no brightness is stored; the answer goes as plain decimal text.
            var k = AskValue(SVOperators.OpBrightness, "Brightness", "Added to each colour component", -255, 255, 32);
            if (k != null)
                RunOperator(SVOperators.OpBrightness, "Brightness", "" + k);
        }

        private void complementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpComplement);
        }

        private void contrastToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var k = AskValue(SVOperators.OpContrast, "Contrast", "Contrast change in percent", -100, 100, 20);
            if (k != null)
                RunOperator(SVOperators.OpContrast, "Contrast", "" + k);
        }

        private void convertToAntiqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAntique);
        }

        /// <summary>Convert to Greyscale: depth, palette order and Quick as chosen in DialogSVOExtractGray.</summary>
        private unsafe void convertToGreyscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                ShowError(9);
                return;
            }
            using (var dialog = new DialogSVOExtractGray())
            {
                dialog.ShowDialogP(p, progdir);
                // Only a confirmed dialog runs the operator; a cancel leaves the status line as it
                // was.
                if (dialog._exit == 0)
                    RunOperator(SVOperators.OpExtractGrayScales, "Depth", "" + dialog._depth, "Sorted", "" + dialog._sorted, "Quick", "" + dialog._quick);
            }
        }

        private void extractBlueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Channel numbers: 0 red, 1 green, 2 blue, the same order the reset-channel question
            // uses.
            RunOperator(SVOperators.OpExtractChannel, "Channel", "2");
        }

        private void extractGreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpExtractChannel, "Channel", "1");
        }

        private void extractRedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpExtractChannel, "Channel", "0");
        }

        /// <summary>Gamma: asked in hundredths (150 = 1.5).</summary>
        private void gammaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gamma is stored as a fraction but asked in hundredths: scale 100 turns a stored 1.5
            // into 150, and the answer is divided back, so 150 goes out as "1.5".
            var g = AskValue(SVOperators.OpGamma, "Gamma", "Gamma in hundredths (100 = unchanged)", 10, 1000, 150, 100);
            if (g != null)
                RunOperator(SVOperators.OpGamma, "Gamma", (g.Value / 100.0).ToString(CultureInfo.InvariantCulture));
        }

        private void negateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpNegate);
        }

        private void resetChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ch = AskValue(SVOperators.OpResetChannel, "Channel", "0 red, 1 green, 2 blue", 0, 2, 0);
            // The value is asked only after a confirmed channel; cancelling either question leaves
            // v null and nothing runs. Both questions read the operator's stored settings, under
            // Channel and under Value.
            var v = ch != null ? AskValue(SVOperators.OpResetChannel, "Value", "New value of the channel", 0, 255, 0) : null;
            if (v != null)
                RunOperator(SVOperators.OpResetChannel, "Channel", "" + ch, "Value", "" + v);
        }

        private void xOrColors8Bit2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Default 255 flips every bit of each component, unless another value is stored.
            var k = AskValue(SVOperators.OpXOr, "Value", "XOr with each colour component", 0, 255, 255);
            if (k != null)
                RunOperator(SVOperators.OpXOr, "Value", "" + k);
        }

        /// <summary>
        /// Mode and channel numbers are passed on as given; the operator decides what each one
        /// means.
        /// </summary>
        internal void ColorCycle(int mode)
        {
            RunOperator(SVOperators.OpColorCycle, "Mode", "" + mode);
        }

        internal void Ghost(int channel)
        {
            RunOperator(SVOperators.OpGhost, "Channel", "" + channel);
        }

        internal void FlipNibbles(int mode)
        {
            RunOperator(SVOperators.OpFlipNibbles, "Mode", "" + mode);
        }
    }
}
