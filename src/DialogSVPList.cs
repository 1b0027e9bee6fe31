namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogSVPList : Form
    {
        public int _exit = 1;
        public int _svpnum;

        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string pdir, string edir, string erdir, string xpdir, int areaflag, int areaL, int areaT, int areaW, int areaH)
        {
        }

        public void ShowDialogS(string pdir, string edir, string erdir, string xpdir)
        {
        }
    }
}
