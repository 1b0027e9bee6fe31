namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogAreaSelect
    {
        private void UpdatePreview()
        {
        }

        private void UpdateFullPreview()
        {
        }
    }
}
