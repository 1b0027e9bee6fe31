namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>ColorSpace Info: the embedded ICC profile as Little CMS 2 reads it, and the CM state.</summary>
    public class DialogSVColorSpace : Form
    {
        public int _exit = 1;
        internal ListBox listBoxInfo;
        private Button buttonOK;

        public DialogSVColorSpace()
        {
            listBoxInfo = new ListBox { Location = new Point(8, 8), Size = new Size(420, 140), Font = new Font("Courier New", 8.25F) };
            buttonOK = new Button { Text = "OK", Location = new Point(333, 154), Size = new Size(95, 22) };
            buttonOK.Click += (s, e) => Close();
            ClientSize = new Size(436, 184);
            Controls.Add(listBoxInfo);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SView5 ColorSpace Info";
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info, SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType, int cmsactive)
        {
            if (fileName != null)
                listBoxInfo.Items.Add("File name:         " + fileName);
            if (gfxb != null)
                listBoxInfo.Items.Add("Image:             " + gfxb->width + " x " + gfxb->height + " x " + gfxb->D);
            if (info != null && info->HNDataBuf != null && info->HNLen != 0)
            {
                var icc = Module1.SV_ICCProfileInfo(info->HNDataBuf, info->HNLen);
                listBoxInfo.Items.Add("ICC profile:       embedded");
                listBoxInfo.Items.Add("Description:       " + (icc != null ? icc[0] : "(not readable)"));
                listBoxInfo.Items.Add("Colour space:      " + (icc != null ? icc[1] : "(not readable)"));
                listBoxInfo.Items.Add("Profile size:      " + info->HNLen + " bytes");
            }
            else
                listBoxInfo.Items.Add("ICC profile:       none (sRGB assumed)");
            listBoxInfo.Items.Add("Colour management: " + (cmsactive != 0 ? "active (CM)" : "not active"));
            ShowDialog();
        }
    }
}
