namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogShowMetaDetailsXmp : Form
    {
        public int _exit = 1;
        public unsafe void ShowDialogP(SVOSpecialInfo* info, SVClass* svclass, string atomstr)
        {
        }
    }
}
