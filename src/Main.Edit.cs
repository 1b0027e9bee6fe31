namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void cropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void cutInverseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        internal unsafe void AddUndoStep(SV_GfxBuffer* p)
        {
        }

        internal void ClearUndo()
        {
        }

        private void buttonToggle_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void buttonArea_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void buttonCrop_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void buttonTransform_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void checkBoxArea_CheckedChanged(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void copyAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void cropToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void markToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void pasteAlphaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
