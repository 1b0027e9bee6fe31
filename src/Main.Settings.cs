namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>A stored setting of an operator or format; null when there is none.</summary>
        internal string ReadSetting(string cpname, string name)
        {
            return null;
        }

        private void LoadProgramSettings()
        {
        }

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
