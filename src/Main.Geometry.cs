namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void autoBorderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void doubleSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void flipXLeftToRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void horizLeftCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void horizRightCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void pointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void resizeFreelyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void rotDeg180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void rotDeg270ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void rotDeg90ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void rotateFreelyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripMenuItemAddBorder32_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripMenuItemAddBorder64_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void toolStripMenuItemAddBorder8_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void vertLowerCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void vertUpperCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void xAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }

        private void yAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowError(SVOperators.NotSupported);
        }
    }
}
