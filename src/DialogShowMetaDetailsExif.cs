namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Show/Edit EXIF Details: every tag of the EXIF block by IFD, with its name and value as libexif gives them.</summary>
    public class DialogShowMetaDetailsExif : Form
    {
        public int _exit = 1;
        private unsafe SVOSpecialInfo* _info;
        internal ListView listViewTags;
        internal TextBox textBoxValue;
        internal Button buttonSet;
        private Button buttonOK;
        private Label labelHint;

        public DialogShowMetaDetailsExif()
        {
            listViewTags = new ListView { Location = new Point(8, 8), Size = new Size(620, 330), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            listViewTags.Columns.Add("IFD", 80);
            listViewTags.Columns.Add("Tag", 60);
            listViewTags.Columns.Add("Name", 180);
            listViewTags.Columns.Add("Value", 280);
            listViewTags.SelectedIndexChanged += listViewTags_SelectedIndexChanged;
            textBoxValue = new TextBox { Location = new Point(8, 346), Size = new Size(420, 20) };
            buttonSet = new Button { Text = "Set Value", Location = new Point(436, 345), Size = new Size(95, 22), Enabled = false };
            buttonSet.Click += buttonSet_Click;
            buttonOK = new Button { Text = "Done", Location = new Point(533, 345), Size = new Size(95, 22) };
            buttonOK.Click += (s, e) => Close();
            labelHint = new Label { Location = new Point(8, 372), Size = new Size(620, 16), Text = "Select a tag to edit its value: text, or for numeric tags numbers separated by commas (e.g. 48, 30, 12.5)." };
            ClientSize = new Size(636, 394);
            Controls.AddRange(new Control[] { listViewTags, textBoxValue, buttonSet, buttonOK, labelHint });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SView5 EXIF Details";
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info)
        {
            _info = info;
            FillList();
            ShowDialog();
        }

        private unsafe void FillList()
        {
            listViewTags.Items.Clear();
            if (_info == null)
                return;
            foreach (var t in Module1.SV_ExifList(_info->ExifInfo, _info->ExifLen))
            {
                var item = new ListViewItem(new[] { Module1.ExifIfdNames[t.ifd], "0x" + t.tag.ToString("x4"), t.name, t.value });
                item.Tag = new[] { t.ifd, t.tag };
                listViewTags.Items.Add(item);
            }
        }

        private void listViewTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonSet.Enabled = listViewTags.SelectedItems.Count == 1;
            if (buttonSet.Enabled)
                textBoxValue.Text = listViewTags.SelectedItems[0].SubItems[3].Text;
        }

        private unsafe void buttonSet_Click(object sender, EventArgs e)
        {
            if (listViewTags.SelectedItems.Count != 1)
                return;
            var id = (int[])listViewTags.SelectedItems[0].Tag;
            var rc = SetValue(id[0], id[1], textBoxValue.Text);
            if (rc != 0)
                MessageBox.Show("Cannot set this value: " + Module1._chartostring(Module1.SVL_GetErrorString(rc)) +
                    (rc == 14 ? " (only text and numeric tags can be edited)" : rc == 13 ? " (give text, or numbers separated by commas for numeric tags)" : ""), "SView5 Error");
        }

        /// <summary>Writes the value of tag in IFD ifd into the EXIF block of the unlinked record, then lists the block again.</summary>
        internal unsafe uint SetValue(int ifd, int tag, string text)
        {
            uint rc = Module1.SV_UnLinkMetaData();
            if (rc != 0 || (_info = Module1.SV_GetMetaData()) == null)
                return rc != 0 ? rc : 12;
            var d = Module1.SV_ExifOpen(_info->ExifInfo, _info->ExifLen);
            if (d == null)
                return 12;
            rc = Module1.SV_ExifSetValue(d, ifd, tag, text);
            if (rc == 0)
                rc = Module1.SV_ExifStore(_info, d);
            else
                Module1.exif_data_unref((_ExifData*)d);
            FillList();
            return rc;
        }
    }
}
