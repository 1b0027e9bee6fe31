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
            listBoxSVO = new ListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(260, 160), Name = "listBoxSVO" };
            listBoxSVO.DoubleClick += buttonSettings_Click;
            buttonSettings = new Button { Text = "Settings...", Location = new System.Drawing.Point(12, 180), Size = new System.Drawing.Size(102, 23) };
            buttonSettings.Click += buttonSettings_Click;
            buttonClose = new Button { Text = "Close", Location = new System.Drawing.Point(170, 180), Size = new System.Drawing.Size(102, 23) };
            buttonClose.Click += (s, e) => Close();
            ClientSize = new System.Drawing.Size(284, 212);
            Controls.AddRange(new Control[] { listBoxSVO, buttonSettings, buttonClose });
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Text = "Loader/Saver Defaults";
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
            if (listBoxSVO.SelectedItem == null)
                return;
            var dialog = new DialogSVPreferences();
            dialog.ShowDialogP(listBoxSVO.SelectedItem.ToString(), progdir, envdir, envarcdir, null, 0, 0, 0, 0, 0);
            if (dialog._exit == 0)
                _exit = 0;
            dialog.Dispose();
        }
    }
}
