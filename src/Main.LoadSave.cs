namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>Draws the given picture, or the image (the area while the area preview is on), into the preview box.</summary>
        internal unsafe void UpdatePreview(int mode, Image picture)
        {
            var p = area != null && showAreaPreview ? area : SVCore.SV_GetGfxBuffer();
            var old = pictureBoxPreview.Image;
            pictureBoxPreview.Image = picture ?? (p != null ? PreviewBitmap(p) : null);
            old?.Dispose();
        }

        /// <summary>The preview picture of a buffer: its alpha when Alpha is ticked.</summary>
        internal unsafe Bitmap PreviewBitmap(SV_GfxBuffer* p)
        {
            return SVCore.SV_BufferToBitmap(p, checkBoxAlpha.Checked);
        }

        internal bool showAreaPreview;

        /// <summary>Sets the labels to the image: file name, width x height x depth, sub-type and flags.</summary>
        internal unsafe void UpdateImageInfo(SV_GfxBuffer* p, string fileName)
        {
            if (fileName != null)
                labelFileName.Text = fileName;
            if (p == null)
            {
                labelFileInfo.Text = "No graphics loaded.";
                buttonMeta.Visible = false;
                return;
            }
            labelFileInfo.Text = p->width + " x " + p->height + " x " + p->D;
            var flags = "";
            if (SVCore.IsHamBuffer(p) != 0) flags += "HAM ";
            if (SVCore.IsEhbBuffer(p) != 0) flags += "EHB ";
            if (p->D == 32 || p->D == 64) flags += "Alpha ";
            labelFileFlags.Text = flags.Trim();
            buttonMeta.Visible = SVCore.SV_GetMetaData() != null;
        }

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
