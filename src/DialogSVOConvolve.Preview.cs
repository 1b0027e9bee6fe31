namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogSVOConvolve
    {
        private void UpdatePreview()
        {
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
        }
    }
}
