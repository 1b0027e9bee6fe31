namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogSVOList : Form
    {
        public int _exit = 1;
        public void ShowDialogS(string pdir, string edir, string erdir, string xpdir)
        {
        }
    }
}
