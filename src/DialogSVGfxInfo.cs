/*
 * Shows eleven fixed-width lines of figures about a file and its image buffer in a list box,
 * modally, until OK closes the form.
 */
namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>GfxBuffer Info: the file and the image buffer's figures, one line each.</summary>
    public class DialogSVGfxInfo : Form
    {
        public int _exit = 1;
        internal ListBox listBoxInfo;
        private Button buttonOK;

        public DialogSVGfxInfo()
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
            this.listBoxInfo.Size = new System.Drawing.Size(420, 200);
            this.listBoxInfo.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(333, 214);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // DialogSVGfxInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(436, 244);
            this.Controls.Add(this.listBoxInfo);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogSVGfxInfo";
            this.Text = "SView5 GfxBuffer Info";
            this.ResumeLayout(false);
        }

        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType)
        {
            // gfxb is read without a null check, so callers must pass a buffer. A null subType
            // shows as empty, its "Subtype: " prefix is removed, and the palette size reads 0 for
            // depths above 8 bits.
            listBoxInfo.Items.AddRange(new object[]
            {
                "File name:      " + fileName,
                "File info:      " + fileInfo,
                "Sub-type:       " + (subType ?? "").Replace("Subtype: ", ""),
                "Width:          " + gfxb->width,
                "Height:         " + gfxb->height,
                "Depth:          " + gfxb->D + " bit",
                "Bytes per line: " + gfxb->bytesPerLine,
                "Buffer size:    " + gfxb->dataSize + " bytes",
                "Palette size:   " + (gfxb->D <= 8 ? gfxb->paletteSize : 0),
                "HAM:            " + (Module1.IsHamBuffer(gfxb) != 0 ? "yes" : "no"),
                "EHB:            " + (Module1.IsEhbBuffer(gfxb) != 0 ? "yes" : "no"),
            });
            ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
