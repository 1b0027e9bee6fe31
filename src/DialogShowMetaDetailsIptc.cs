/*
 * Shows the IPTC datasets of one record as a read-only list. ShowDialogP fills the list once from
 * SV_IptcList and then opens the dialog modally; Done only closes it.
 */
namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Show IPTC Details: every IPTC dataset with its name and value as libiptcdata gives them.</summary>
    public class DialogShowMetaDetailsIptc : Form
    {
        public int _exit = 1;
        internal ListView listViewTags;
        private Button buttonOK;

        public DialogShowMetaDetailsIptc()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listViewTags = new System.Windows.Forms.ListView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewTags
            // 
            this.listViewTags.Columns.Add("Dataset", 70);
            this.listViewTags.Columns.Add("Name", 170);
            this.listViewTags.Columns.Add("Value", 360);
            this.listViewTags.FullRowSelect = true;
            this.listViewTags.Location = new System.Drawing.Point(8, 8);
            this.listViewTags.Name = "listViewTags";
            this.listViewTags.Size = new System.Drawing.Size(620, 330);
            this.listViewTags.TabIndex = 0;
            this.listViewTags.View = System.Windows.Forms.View.Details;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(533, 345);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(95, 22);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Done";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // DialogShowMetaDetailsIptc
            // 
            this.ClientSize = new System.Drawing.Size(636, 374);
            this.Controls.Add(this.listViewTags);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogShowMetaDetailsIptc";
            this.Text = "SView5 IPTC Details";
            this.ResumeLayout(false);
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info)
        {
            // With a null record the list stays empty, but the dialog still opens.
            if (info != null)
                foreach (var t in Module1.SV_IptcList(info->IptcInfo, info->IptcLen))
                    listViewTags.Items.Add(new ListViewItem(new[] { t.id, t.name, t.value }));
            ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
