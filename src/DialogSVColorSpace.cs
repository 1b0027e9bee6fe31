/*
 * Fills a list box with fixed-width lines about a file, its image buffer and its embedded ICC
 * profile, then shows them modally until OK closes the form. The file name and image lines appear
 * only when those arguments are not null, and lines are added after whatever the list already
 * holds.
 */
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
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listBoxInfo = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxInfo
            // 
            this.listBoxInfo.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.listBoxInfo.Location = new System.Drawing.Point(8, 8);
            this.listBoxInfo.Name = "listBoxInfo";
            this.listBoxInfo.Size = new System.Drawing.Size(420, 140);
            this.listBoxInfo.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(333, 154);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // DialogSVColorSpace
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(436, 184);
            this.Controls.Add(this.listBoxInfo);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogSVColorSpace";
            this.Text = "SView5 ColorSpace Info";
            this.ResumeLayout(false);
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info, SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType, int cmsactive)
        {
            if (fileName != null)
                listBoxInfo.Items.Add("File name:         " + fileName);
            if (gfxb != null)
                listBoxInfo.Items.Add("Image:             " + gfxb->width + " x " + gfxb->height + " x " + gfxb->D);
            // A profile counts as present only with a non-null pointer and a nonzero length.
            // SV_ICCProfileInfo's result is read as the description at index 0 and the colour
            // space at index 1, and a null result shows both as not readable.
            if (info != null && info->ICCProfile != null && info->ICCLen != 0)
            {
                var icc = Module1.SV_ICCProfileInfo(info->ICCProfile, info->ICCLen);
                listBoxInfo.Items.Add("ICC profile:       embedded");
                listBoxInfo.Items.Add("Description:       " + (icc != null ? icc[0] : "(not readable)"));
                listBoxInfo.Items.Add("Colour space:      " + (icc != null ? icc[1] : "(not readable)"));
                listBoxInfo.Items.Add("Profile size:      " + info->ICCLen + " bytes");
            }
            else
                listBoxInfo.Items.Add("ICC profile:       none (sRGB assumed)");
            listBoxInfo.Items.Add("Colour management: " + (cmsactive != 0 ? "active (CM)" : "not active"));
            ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
