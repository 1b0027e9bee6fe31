namespace SView5
{
    using System;
    using System.Windows.Forms;

    public class DialogPalette : Form
    {
        public int _exit = 1;
        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb)
        {
        }
    }
}
