/*
 * Shows a record's XMP packet as editable text and writes changes back on OK. ShowDialogP decodes
 * the packet as UTF-8, keeps it in original and shows it with CRLF line ends. OK compares the box
 * with the same conversion of original. Only when they differ does it unlink the metadata and
 * store the text with LF line ends.
 */
namespace SView5
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>Show/Edit XMP Content: the XMP packet as text; OK writes an edit back into the unlinked record.</summary>
    public class DialogShowMetaDetailsXmp : Form
    {
        public int _exit = 1;
        internal TextBox textBoxXmp;
        private Button buttonOK;
        private Button buttonCancel;
        private string original;

        public DialogShowMetaDetailsXmp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBoxXmp = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxXmp
            // 
            this.textBoxXmp.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.textBoxXmp.Location = new System.Drawing.Point(8, 8);
            this.textBoxXmp.Multiline = true;
            this.textBoxXmp.Name = "textBoxXmp";
            this.textBoxXmp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxXmp.Size = new System.Drawing.Size(620, 330);
            this.textBoxXmp.TabIndex = 0;
            this.textBoxXmp.WordWrap = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(436, 345);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(533, 345);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 22);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DialogShowMetaDetailsXmp
            // 
            this.ClientSize = new System.Drawing.Size(636, 374);
            this.Controls.Add(this.textBoxXmp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogShowMetaDetailsXmp";
            this.Text = "SView5 XMP Content";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info, SVClass* svclass, string atomstr)
        {
            var bytes = info != null ? Module1.SV_GetXmp(info) : null;
            // Trailing NUL bytes are dropped, so a zero-terminated packet shows no stray
            // characters; without a packet the text is empty.
            original = bytes != null ? Encoding.UTF8.GetString(bytes).TrimEnd('\0') : "";
            textBoxXmp.Text = original.Replace("\r\n", "\n").Replace("\n", "\r\n");
            if (!string.IsNullOrEmpty(atomstr))
                Text += " - " + atomstr;
            ShowDialog();
        }

        private unsafe void buttonOK_Click(object sender, EventArgs e)
        {
            // OK sets _exit to 0 even when nothing changed or the write was skipped.
            _exit = 0;
            var text = textBoxXmp.Text;
            if (text != original.Replace("\r\n", "\n").Replace("\n", "\r\n"))
            {
                SVOSpecialInfo* info;
                if (Module1.SV_UnLinkMetaData() == 0 && (info = Module1.SV_GetMetaData()) != null)
                    Module1.SV_SetXmp(info, Encoding.UTF8.GetBytes(text.Replace("\r\n", "\n")));
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
