/*
 * Shows a read-only list describing the running program: folders, instance name, logging state and
 * library instance. The user can copy one line or all lines to the clipboard. ShowDialogP rebuilds
 * the list and records its length in max_index before blocking in ShowDialog. Selecting a line
 * mirrors it into the text box, which the single-line copy reads, while the copy-all handler walks
 * the list by changing the selection. Edit and Cancel are disabled and have no handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SView5
{
    public class DialogInstanceInfo : Form
    {
        public int max_index = 0;
        public int save_mode = 0;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonEdit;
        private Button buttonCopyLineToClip;
        private Button buttonCopyAllToClip;
        private TextBox textBoxTag;
        private ListBox listBoxTags;
        private System.ComponentModel.Container components = null;

        public DialogInstanceInfo()
        {
            InitializeComponent();
        }

        public unsafe void ShowDialogP(SVClass* svclass, string loadpath, string savepath, string diapath, string progdir, string atomstr, string iccdir, int logstart, int loglevel)
        {
            // Removes the designer's placeholder items 1, 2 and 3, so only the eight lines below
            // remain and max_index becomes 8.
            listBoxTags.Items.Clear();
            listBoxTags.Items.Add("Program folder:   " + progdir);
            listBoxTags.Items.Add("Load path:        " + loadpath);
            listBoxTags.Items.Add("Save path:        " + savepath);
            listBoxTags.Items.Add("Slide show path:  " + diapath);
            listBoxTags.Items.Add("Instance name:    " + atomstr);
            listBoxTags.Items.Add("ICC folder:       " + iccdir);
            listBoxTags.Items.Add("Logging:          " + (logstart != 0 ? "on" : "off") + ", level " + loglevel);
            // A null svclass prints none; otherwise the line shows the name followed by version
            // and revision, so version 5 and revision 2 appear as 5.2.
            listBoxTags.Items.Add("Library instance: " + (svclass != null ? Module1._chartostring(svclass->name) + " " + svclass->version + "." + svclass->revision : "none"));
            max_index = listBoxTags.Items.Count;
            ShowDialog();
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonCopyLineToClip = new System.Windows.Forms.Button();
            this.buttonCopyAllToClip = new System.Windows.Forms.Button();
            this.textBoxTag = new System.Windows.Forms.TextBox();
            this.listBoxTags = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Location = new System.Drawing.Point(596, 394);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(95, 22);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(502, 394);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 19;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new System.Drawing.Point(289, 394);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(95, 22);
            this.buttonEdit.TabIndex = 18;
            this.buttonEdit.Text = "Edit...";
            this.buttonEdit.UseVisualStyleBackColor = true;
            // 
            // buttonCopyLineToClip
            // 
            this.buttonCopyLineToClip.Location = new System.Drawing.Point(101, 394);
            this.buttonCopyLineToClip.Name = "buttonCopyLineToClip";
            this.buttonCopyLineToClip.Size = new System.Drawing.Size(95, 22);
            this.buttonCopyLineToClip.TabIndex = 17;
            this.buttonCopyLineToClip.Text = "Line To Clip";
            this.buttonCopyLineToClip.UseVisualStyleBackColor = true;
            this.buttonCopyLineToClip.Click += new System.EventHandler(this.buttonCopyLineToClip_Click);
            // 
            // buttonCopyAllToClip
            // 
            this.buttonCopyAllToClip.Location = new System.Drawing.Point(7, 394);
            this.buttonCopyAllToClip.Name = "buttonCopyAllToClip";
            this.buttonCopyAllToClip.Size = new System.Drawing.Size(95, 22);
            this.buttonCopyAllToClip.TabIndex = 16;
            this.buttonCopyAllToClip.Text = "Details To Clip";
            this.buttonCopyAllToClip.UseVisualStyleBackColor = true;
            this.buttonCopyAllToClip.Click += new System.EventHandler(this.buttonCopyAllToClip_Click);
            // 
            // textBoxTag
            // 
            this.textBoxTag.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTag.Location = new System.Drawing.Point(9, 367);
            this.textBoxTag.Name = "textBoxTag";
            this.textBoxTag.Size = new System.Drawing.Size(682, 20);
            this.textBoxTag.TabIndex = 15;
            // 
            // listBoxTags
            // 
            this.listBoxTags.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxTags.FormattingEnabled = true;
            this.listBoxTags.ItemHeight = 14;
            this.listBoxTags.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.listBoxTags.Location = new System.Drawing.Point(9, 8);
            this.listBoxTags.Name = "listBoxTags";
            this.listBoxTags.Size = new System.Drawing.Size(682, 354);
            this.listBoxTags.TabIndex = 14;
            this.listBoxTags.SelectedValueChanged += new System.EventHandler(this.listBoxTags_SelectedValueChanged);
            // 
            // DialogInstanceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 424);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonCopyLineToClip);
            this.Controls.Add(this.buttonCopyAllToClip);
            this.Controls.Add(this.textBoxTag);
            this.Controls.Add(this.listBoxTags);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogInstanceInfo";
            this.Text = "SView5 Program & Instance Info";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void listBoxTags_SelectedValueChanged(object sender, EventArgs e)
        {
            if (listBoxTags.SelectedItem == null)
                return;
            textBoxTag.Text = listBoxTags.SelectedItem.ToString();
        }

        private void buttonCopyAllToClip_Click(object sender, EventArgs e)
        {
            int i;
            string data = "";
            save_mode = 1;
            int old_index = listBoxTags.SelectedIndex;

            for (i = 0; i < max_index; i++)
            {
                // Each assignment raises SelectedValueChanged, so the text box follows the loop
                // and ends up showing the last line.
                listBoxTags.SelectedIndex = i;
                data = data + listBoxTags.SelectedItem.ToString() + "\r\n";
            }

            // Clipboard.SetText throws on an empty string, which this check avoids.
            if (data.Length > 0)
                Clipboard.SetText(data);

            // With no earlier selection this is -1, which clears the selection; the handler then
            // returns on the null item, so the text box keeps the last line.
            listBoxTags.SelectedIndex = old_index;

            save_mode = 0;
        }

        private void buttonCopyLineToClip_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textBoxTag.Text))
                Clipboard.SetText(textBoxTag.Text);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
