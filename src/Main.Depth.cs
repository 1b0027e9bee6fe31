namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void allOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem10_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem11_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem12_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem13_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem14_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem15_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem6_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem7_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem8_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem9_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void bitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void convertTo24BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void convertTo48BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void invertColors8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void optimizePalette8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void referenceImagePaletteDitherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        internal void HilbertDither(int background)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
