namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogShowMetaDetailsExif : Form
    {
        public int _exit = 1;
        public unsafe void ShowDialogP(SVOSpecialInfo* info)
        {
        }
    }
}
