namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogSVColorSpace : Form
    {
        public int _exit = 1;
        public unsafe void ShowDialogP(SVOSpecialInfo* info, SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType, int cmsactive)
        {
        }
    }
}
