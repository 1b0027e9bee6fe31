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
            listViewTags = new ListView { Location = new Point(8, 8), Size = new Size(620, 330), View = View.Details, FullRowSelect = true };
            listViewTags.Columns.Add("Dataset", 70);
            listViewTags.Columns.Add("Name", 170);
            listViewTags.Columns.Add("Value", 360);
            buttonOK = new Button { Text = "Done", Location = new Point(533, 345), Size = new Size(95, 22) };
            buttonOK.Click += (s, e) => Close();
            ClientSize = new Size(636, 374);
            Controls.AddRange(new Control[] { listViewTags, buttonOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SView5 IPTC Details";
        }

        public unsafe void ShowDialogP(SVOSpecialInfo* info)
        {
            if (info != null)
                foreach (var t in Module1.SV_IptcList(info->IptcInfo, info->IptcLen))
                    listViewTags.Items.Add(new ListViewItem(new[] { t.id, t.name, t.value }));
            ShowDialog();
        }
    }
}
