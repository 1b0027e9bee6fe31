namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
