namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void brightnessToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void colorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void labelStatus_TextChanged(object sender, EventArgs e)
        {
        }

        private void viewLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
