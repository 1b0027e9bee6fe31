namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void cameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void checkForAddOnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void creditsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void dCRAWextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void featuresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void historyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void onlineUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void printSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void rAWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void scannerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void usageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void visitAuthorWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
