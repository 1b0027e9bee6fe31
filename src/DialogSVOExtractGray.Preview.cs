namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogSVOExtractGray
    {
        private void UpdatePreview()
        {
        }
    }
}
