namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogCPColor
    {
        private void UpdatePreview()
        {
        }

        private void UpdateRGBPeek()
        {
        }

        private void UpdateRGBInfo()
        {
        }
    }
}
