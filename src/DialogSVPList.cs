namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The operator list: every operator of SVOperators.Table by name and description. ShowDialogP
    /// picks one to run (its number in _svpnum, _exit 0 on OK); Settings... opens the chosen one's
    /// settings. ShowDialogS is the settings view: choosing an entry opens its settings.
    /// </summary>
    public class DialogSVPList : Form
    {
        public int _exit = 1;
        public int _svpnum;

        private string progdir, envdir, envarcdir, xpappdir;
        private unsafe SV_GfxBuffer* _gfxb;
        private int _areaflag, _areaL, _areaT, _areaW, _areaH;
        private bool settingsView;
        private ListView listViewOps;
        private Button buttonOK;
        private Button buttonSettings;
        private Button buttonCancel;

        public DialogSVPList()
        {
            listViewOps = new ListView { Location = new Point(12, 12), Size = new Size(400, 300), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            listViewOps.Columns.Add("Operator", 140);
            listViewOps.Columns.Add("Description", 236);
            foreach (var op in SVOperators.Table)
                listViewOps.Items.Add(new ListViewItem(new[] { op.Name, op.Description }));
            listViewOps.DoubleClick += (s, e) => { if (settingsView) buttonSettings_Click(s, e); else buttonOK_Click(s, e); };
            buttonOK = new Button { Text = "OK", Location = new Point(12, 322), Size = new Size(75, 23) };
            buttonOK.Click += buttonOK_Click;
            buttonSettings = new Button { Text = "Settings...", Location = new Point(174, 322), Size = new Size(75, 23) };
            buttonSettings.Click += buttonSettings_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(337, 322), Size = new Size(75, 23) };
            buttonCancel.Click += (s, e) => { _exit = 1; Close(); };
            Controls.AddRange(new Control[] { listViewOps, buttonOK, buttonSettings, buttonCancel });
            ClientSize = new Size(424, 357);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "DialogSVPList";
            Text = "Operator Full List";
            if (listViewOps.Items.Count > 0)
                listViewOps.Items[0].Selected = true;
        }

        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string pdir, string edir, string erdir, string xpdir, int areaflag, int areaL, int areaT, int areaW, int areaH)
        {
            progdir = pdir; envdir = edir; envarcdir = erdir; xpappdir = xpdir;
            _gfxb = gfxb;
            _areaflag = areaflag; _areaL = areaL; _areaT = areaT; _areaW = areaW; _areaH = areaH;
            _exit = 1;
            ShowDialog();
        }

        public unsafe void ShowDialogS(string pdir, string edir, string erdir, string xpdir)
        {
            progdir = pdir; envdir = edir; envarcdir = erdir; xpappdir = xpdir;
            _gfxb = null;
            settingsView = true;
            Text = "Image Filter Defaults";
            buttonOK.Visible = false;
            buttonCancel.Text = "Close";
            _exit = 1;
            ShowDialog();
        }

        private int Chosen => listViewOps.SelectedIndices.Count > 0 ? listViewOps.SelectedIndices[0] : -1;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (Chosen < 0)
                return;
            _svpnum = Chosen;
            _exit = 0;
            Close();
        }

        private unsafe void buttonSettings_Click(object sender, EventArgs e)
        {
            if (Chosen < 0)
                return;
            using (var prefs = new DialogSVPreferences())
                prefs.ShowDialogP(SVOperators.Table[Chosen].Name, progdir, envdir, envarcdir, _gfxb, _areaflag, _areaL, _areaT, _areaW, _areaH);
        }
    }
}
