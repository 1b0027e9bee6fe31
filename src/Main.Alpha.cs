namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void addAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void alphaBlendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void alphaChannelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void alphaChannelToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void extractAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void invertAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void stripAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
