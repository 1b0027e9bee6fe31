namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void iCCPCMSDataToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void showEXIFIPTCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        internal void LoadICCProfile(int mode)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
