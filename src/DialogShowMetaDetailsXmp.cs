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
        private Button buttonOK, buttonCancel;
        private string original;

        public DialogShowMetaDetailsXmp()
        {
            textBoxXmp = new TextBox { Location = new Point(8, 8), Size = new Size(620, 330), Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font("Courier New", 8.25F) };
            buttonOK = new Button { Text = "OK", Location = new Point(436, 345), Size = new Size(95, 22) };
            buttonOK.Click += buttonOK_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(533, 345), Size = new Size(95, 22) };
            buttonCancel.Click += (s, e) => Close();
            ClientSize = new Size(636, 374);
            Controls.AddRange(new Control[] { textBoxXmp, buttonOK, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SView5 XMP Content";
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info, SVClass* svclass, string atomstr)
        {
            var bytes = info != null ? Module1.SV_GetXmp(info) : null;
            original = bytes != null ? Encoding.UTF8.GetString(bytes).TrimEnd('\0') : "";
            textBoxXmp.Text = original.Replace("\r\n", "\n").Replace("\n", "\r\n");
            if (!string.IsNullOrEmpty(atomstr))
                Text += " - " + atomstr;
            ShowDialog();
        }

        private unsafe void buttonOK_Click(object sender, EventArgs e)
        {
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
    }
}
