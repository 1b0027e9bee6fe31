namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogShowEXIF
    {
        public unsafe void ShowDialogP(SVOSpecialInfo* info, SVClass* svclass, string atomstr, int cmsactive)
        {
        }

        private void UpdateContent()
        {
        }

        private void buttonSaveGPX_Click(object sender, EventArgs e)
        {
        }

        private void buttonSaveXMP_Click(object sender, EventArgs e)
        {
        }

        private void buttonLoadXMP_Click(object sender, EventArgs e)
        {
        }
    }
}
