namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogSVPreferences
    {
        private unsafe void SV_ChangePrefsInit(byte* cpname)
        {
        }

        private unsafe List* SV_GetCPSectionList(SV_ControlPad* cpinfo, SV_ControlPad* cp)
        {
            return null;
        }

        private unsafe void SV_DelCP(CPSection* section, SV_ControlPad* cp)
        {
        }

        private void listBoxCP_DoubleClick(object sender, EventArgs e)
        {
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void buttonOKGlobal_Click(object sender, EventArgs e)
        {
        }
    }
}
