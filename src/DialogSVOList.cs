/*
 * ShowDialogS lists the base names of progdir's svo*.cpinfo files, in case-insensitive order,
 * selects the first and shows the form modally. Settings or a double click passes the chosen name
 * and the stored directories to a new DialogSVPreferences, with no image and no area.
 */
namespace SView5
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Options > Loader/Saver Defaults...: the loaders and savers that have settings (a
    /// progdir/svo*.cpinfo file); Settings... (or a double click) opens the chosen one's
    /// DialogSVPreferences.
    /// </summary>
    public class DialogSVOList : Form
    {
        public int _exit = 1;
        public string progdir, envdir, envarcdir, xpappdir;
        private ListBox listBoxSVO;
        private Button buttonSettings;
        private Button buttonClose;

        public DialogSVOList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.listBoxSVO = new System.Windows.Forms.ListBox();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxSVO
            // 
            this.listBoxSVO.Location = new System.Drawing.Point(12, 12);
            this.listBoxSVO.Name = "listBoxSVO";
            this.listBoxSVO.Size = new System.Drawing.Size(260, 160);
            this.listBoxSVO.TabIndex = 0;
            this.listBoxSVO.DoubleClick += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(12, 180);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(102, 23);
            this.buttonSettings.TabIndex = 1;
            this.buttonSettings.Text = "Settings...";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(170, 180);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(102, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // DialogSVOList
            // 
            this.ClientSize = new System.Drawing.Size(284, 212);
            this.Controls.Add(this.listBoxSVO);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DialogSVOList";
            this.Text = "Loader/Saver Defaults";
            this.ResumeLayout(false);
        }

        public void ShowDialogS(string pdir, string edir, string erdir, string xpdir)
        {
            progdir = pdir;
            envdir = edir;
            envarcdir = erdir;
            xpappdir = xpdir;
            _exit = 1;
            foreach (var file in Directory.GetFiles(progdir, "svo*.cpinfo").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                listBoxSVO.Items.Add(Path.GetFileNameWithoutExtension(file));
            if (listBoxSVO.Items.Count > 0)
                listBoxSVO.SelectedIndex = 0;
            ShowDialog();
        }

        private unsafe void buttonSettings_Click(object sender, EventArgs e)
        {
            // Nothing is selected when no cpinfo file was found.
            if (listBoxSVO.SelectedItem == null)
                return;
            var dialog = new DialogSVPreferences();
            dialog.ShowDialogP(listBoxSVO.SelectedItem.ToString(), progdir, envdir, envarcdir, null, 0, 0, 0, 0, 0);
            // _exit turns 0 once any settings dialog ends with 0 and stays 0 for later ones, so
            // the caller learns whether any of them did.
            if (dialog._exit == 0)
                _exit = 0;
            dialog.Dispose();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
