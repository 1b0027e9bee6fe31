/*
 * Lists every tag of an EXIF block and lets the user rewrite one tag's value. FillList builds rows
 * whose Tag holds the IFD and tag numbers. Selecting a row copies its value into the text box, and
 * Set Value passes those ids and the text to SetValue. SetValue unlinks the metadata, edits an
 * opened copy of the EXIF block, stores it and refills the list.
 */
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
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewTags = new System.Windows.Forms.ListView();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.buttonSet = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listViewTags
            // 
            this.listViewTags.Columns.Add("IFD", 80);
            this.listViewTags.Columns.Add("Tag", 60);
            this.listViewTags.Columns.Add("Name", 180);
            this.listViewTags.Columns.Add("Value", 280);
            this.listViewTags.FullRowSelect = true;
            this.listViewTags.HideSelection = false;
            this.listViewTags.Location = new System.Drawing.Point(8, 8);
            this.listViewTags.MultiSelect = false;
            this.listViewTags.Name = "listViewTags";
            this.listViewTags.Size = new System.Drawing.Size(620, 330);
            this.listViewTags.TabIndex = 0;
            this.listViewTags.View = System.Windows.Forms.View.Details;
            this.listViewTags.SelectedIndexChanged += new System.EventHandler(this.listViewTags_SelectedIndexChanged);
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(8, 346);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new System.Drawing.Size(420, 20);
            this.textBoxValue.TabIndex = 1;
            // 
            // buttonSet
            // 
            this.buttonSet.Enabled = false;
            this.buttonSet.Location = new System.Drawing.Point(436, 345);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(95, 22);
            this.buttonSet.TabIndex = 2;
            this.buttonSet.Text = "Set Value";
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(533, 345);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Done";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelHint
            // 
            this.labelHint.Location = new System.Drawing.Point(8, 372);
            this.labelHint.Name = "labelHint";
            this.labelHint.Size = new System.Drawing.Size(620, 16);
            this.labelHint.TabIndex = 4;
            this.labelHint.Text = "Select a tag to edit its value: text, or for numeric tags numbers separated by commas (e.g. 48, 30, 12.5).";
            // 
            // DialogShowMetaDetailsExif
            // 
            this.ClientSize = new System.Drawing.Size(636, 394);
            this.Controls.Add(this.listViewTags);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelHint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogShowMetaDetailsExif";
            this.Text = "SView5 EXIF Details";
            this.ResumeLayout(false);
            this.PerformLayout();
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
                // The numeric ids travel with the row, so buttonSet_Click never parses the hex
                // text that is shown.
                item.Tag = new[] { t.ifd, t.tag };
                listViewTags.Items.Add(item);
            }
        }

        private void listViewTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Set Value works only with exactly one row selected; that row's value column then
            // fills the text box.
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
            {
                string hint;
                // Only these two return codes add a hint; any other code shows the library's error
                // text alone.
                if (rc == 14)
                    hint = " (only text and numeric tags can be edited)";
                else if (rc == 13)
                    hint = " (give text, or numbers separated by commas for numeric tags)";
                else
                    hint = "";
                MessageBox.Show("Cannot set this value: " + Module1._chartostring(Module1.SVL_GetErrorString(rc)) + hint, "SView5 Error");
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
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
            // A successful edit is handed to SV_ExifStore; only the failure path releases the
            // opened data here.
            if (rc == 0)
                rc = Module1.SV_ExifStore(_info, d);
            else
                Module1.exif_data_unref((_ExifData*)d);
            // Refilled whether the edit succeeded or not.
            FillList();
            return rc;
        }
    }
}
