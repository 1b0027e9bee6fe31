namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void checkBoxAlpha_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxAutoConv_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void checkBoxFullScreen_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void comboBoxFormat_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxSubFormat_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxViewMode_TextChanged(object sender, EventArgs e)
        {
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void openFromClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void pictureBoxPreview_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripButtonScreenshot_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripDiaShow_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripLoad_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripSave_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripView_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
