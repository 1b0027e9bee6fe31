/*
 * Lists every entry of SVOperators.Table in a details view, with row index equal to table index,
 * and works in one of two modes. ShowDialogP keeps the image buffer and area so Settings can hand
 * them to DialogSVPreferences, and OK returns the chosen index in _svpnum with _exit 0.
 * ShowDialogS turns the instance into a settings-only view with no image, hides OK, and makes a
 * double click open settings instead of choosing.
 */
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
        /// <summary>
        /// Set only by ShowDialogS and never cleared, so a later ShowDialogP on the same instance
        /// keeps the settings view.
        /// </summary>
        private bool settingsView;
        private ListView listViewOps;
        private Button buttonOK;
        private Button buttonSettings;
        private Button buttonCancel;

        public DialogSVPList()
        {
            InitializeComponent();
            // Rows are added in table order, which is what lets a row index serve as the operator
            // number.
            foreach (var op in SVOperators.Table)
                listViewOps.Items.Add(new ListViewItem(new[] { op.Name, op.Description }));
            if (listViewOps.Items.Count > 0)
                listViewOps.Items[0].Selected = true;
        }

        private void InitializeComponent()
        {
            this.listViewOps = new System.Windows.Forms.ListView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewOps
            // 
            this.listViewOps.Columns.Add("Operator", 140);
            this.listViewOps.Columns.Add("Description", 236);
            this.listViewOps.FullRowSelect = true;
            this.listViewOps.HideSelection = false;
            this.listViewOps.Location = new System.Drawing.Point(12, 12);
            this.listViewOps.MultiSelect = false;
            this.listViewOps.Name = "listViewOps";
            this.listViewOps.Size = new System.Drawing.Size(400, 300);
            this.listViewOps.TabIndex = 0;
            this.listViewOps.View = System.Windows.Forms.View.Details;
            this.listViewOps.DoubleClick += new System.EventHandler(this.listViewOps_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(12, 322);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(174, 322);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(75, 23);
            this.buttonSettings.TabIndex = 2;
            this.buttonSettings.Text = "Settings...";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(337, 322);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DialogSVPList
            // 
            this.ClientSize = new System.Drawing.Size(424, 357);
            this.Controls.Add(this.listViewOps);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogSVPList";
            this.Text = "Operator Full List";
            this.ResumeLayout(false);
        }

        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string pdir, string edir, string erdir, string xpdir, int areaflag, int areaL, int areaT, int areaW, int areaH)
        {
            progdir = pdir;
            envdir = edir;
            envarcdir = erdir;
            xpappdir = xpdir;
            _gfxb = gfxb;
            _areaflag = areaflag;
            _areaL = areaL;
            _areaT = areaT;
            _areaW = areaW;
            _areaH = areaH;
            _exit = 1;
            ShowDialog();
        }

        public unsafe void ShowDialogS(string pdir, string edir, string erdir, string xpdir)
        {
            progdir = pdir;
            envdir = edir;
            envarcdir = erdir;
            xpappdir = xpdir;
            _gfxb = null;
            settingsView = true;
            Text = "Image Filter Defaults";
            buttonOK.Visible = false;
            buttonCancel.Text = "Close";
            _exit = 1;
            ShowDialog();
        }

        /// <summary>
        /// The index of the first selected row, or -1 when none is selected; MultiSelect is off, so
        /// at most one row is selected.
        /// </summary>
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
            // The preferences dialog is disposed on return and its _exit is not read, so settings
            // change neither _exit nor _svpnum here.
            using (var prefs = new DialogSVPreferences())
                prefs.ShowDialogP(SVOperators.Table[Chosen].Name, progdir, envdir, envarcdir, _gfxb, _areaflag, _areaL, _areaT, _areaW, _areaH);
        }

        private void listViewOps_DoubleClick(object sender, EventArgs e)
        {
            if (settingsView)
                buttonSettings_Click(sender, e);
            else
                buttonOK_Click(sender, e);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            _exit = 1;
            Close();
        }
    }
}
