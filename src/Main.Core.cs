namespace SView5
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        // Folders: the program's, the user's settings, the global settings, the application data
        // folder and the ICC profile folder.
        internal string progdir, envdir, envarcdir, xpappdir, iccdir;
        internal string atomstr = "SView5";
        internal unsafe SVClass* svclass;
        internal string loadRememberPath = "", saveRememberPath = "", diaRememberPath = "";
        internal int logstart, loglevel = 1;
        // Undo settings: undo 0 means unlimited (undolimit applies otherwise); compression on/off and level.
        internal int undo = 1, undolimit = 10, undocomp, undocomplevel = 6;
        internal int undoskip;
        internal int handle_key;
        // The area: a copy of the chosen part of the image and its place.
        internal unsafe SV_GfxBuffer* area;
        internal int areaL, areaT, areaW, areaH;
        internal HotKey hotkey;
        internal const int HotKeyGrab = 1;

        public unsafe Main()
        {
            InitializeComponent();
            // The keys of Main_KeyDown work whichever control has the focus.
            KeyPreview = true;
            progdir = AppDomain.CurrentDomain.BaseDirectory;
            envdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SView5");
            envarcdir = Path.Combine(progdir, "envarc");
            xpappdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SView5");
            iccdir = Directory.Exists("/usr/share/color/icc") ? "/usr/share/color/icc" : Path.Combine(progdir, "icc");
            Directory.CreateDirectory(envdir);
            svclass = SVCore.SV_OpenClass();
            LoadProgramSettings();
            checkBoxUndo.Checked = true;
            undoToolStripMenuItem.Enabled = true;
            for (var i = 0; SVCore.SV_GetSaveFormat(i) != null; i++)
                comboBoxFormat.Items.Add(SVCore._chartostring(SVCore.SV_GetSaveFormat(i)->name));
            if (comboBoxFormat.Items.Count > 0)
                comboBoxFormat.SelectedIndex = 0;
            hotkey = new HotKey();
            hotkey.Main = this;
            hotkey.HotKeyPressed += id =>
            {
                if (id == HotKeyGrab)
                    toolStripButtonScreenshot_Click(null, null);
            };
            hotkey.AddHotKey(Keys.Escape, HotKey.MODKEY.MOD_ALT, HotKeyGrab);
            UpdateImageInfo(null, null);
            SVCore.start = 1;
        }

        /// <summary>Puts "Error: " and the text of the code into the status line (nothing for 0).</summary>
        internal unsafe void ShowError(uint code)
        {
            if (code != 0)
                labelStatus.Text = "Error: " + SVCore._chartostring(SVCore.SVL_GetErrorString(code));
        }

        internal unsafe uint DoOperation(SV_GfxBuffer* p, int num)
        {
            return DoOperation(p, num, 1);
        }

        /// <summary>
        /// Runs operator num of the table on p (the image or the area) and makes the result the
        /// image or the area. With flag set the values that the menu handler handed on (svpargs)
        /// come before the stored settings; with 0 only the settings count. Records an undo step
        /// unless undoskip is set, then refreshes the preview and the information.
        /// </summary>
        internal unsafe uint DoOperation(SV_GfxBuffer* p, int num, int flag)
        {
            if (p == null)
                return 9;
            if (num < 0 || num >= SVOperators.Table.Length)
                return 13;
            var op = SVOperators.Table[num];
            var context = new SVPContext { Source = p, Operator = op, AreaL = areaL, AreaT = areaT, AreaW = areaW, AreaH = areaH };
            context.Settings = name => ReadSetting(op.Name, name);
            if (flag != 0 && svpargs != null)
                for (var i = 0; i + 1 < svpargs.Length; i += 2)
                    context.Args[svpargs[i]] = svpargs[i + 1];
            var onArea = p == area;
            var lastStep = undoSteps.Count > 0 ? undoSteps[undoSteps.Count - 1] : null;
            if (checkBoxUndo.Checked && undoskip == 0)
                AddUndoStep(SVCore.SV_GetGfxBuffer());
            labelStatus.Text = op.Description + "...";
            var rc = op.Run(context);
            if (rc == 0 && context.Result != null && context.Result != p)
            {
                if (onArea)
                {
                    SVCore.SVSUP_FreeGfxBuffer(area);
                    area = context.Result;
                }
                else
                    SVCore.SV_SetGfxBuffer(context.Result);
            }
            if (rc == 0)
                labelStatus.Text = "Done.";
            else
            {
                // A failed operator changed nothing: its undo step goes again.
                if (undoSteps.Count > 0 && undoSteps[undoSteps.Count - 1] != lastStep)
                    undoSteps.RemoveAt(undoSteps.Count - 1);
                ShowError(rc);
            }
            UpdateImageInfo(SVCore.SV_GetGfxBuffer(), null);
            UpdatePreview(0, null);
            return rc;
        }

        /// <summary>Values handed on to the next DoOperation by a menu handler (name, value, ...).</summary>
        internal string[] svpargs;

        /// <summary>Runs an operator on the area or the image with the given values; reports errors.</summary>
        internal unsafe uint RunOperator(int num, params string[] args)
        {
            return RunOn(area != null ? area : SVCore.SV_GetGfxBuffer(), num, args);
        }

        /// <summary>Runs an operator on p (the image or the area) with the given values; reports errors.</summary>
        internal unsafe uint RunOn(SV_GfxBuffer* p, int num, params string[] args)
        {
            uint rc = 9;
            if (p != null)
            {
                svpargs = args;
                try
                {
                    rc = DoOperation(p, num);
                }
                finally
                {
                    svpargs = null;
                }
            }
            ShowError(rc);
            return rc;
        }

        /// <summary>Releases the image, the area, the undo steps and the metadata.</summary>
        internal unsafe void ReleaseResources()
        {
            ClearUndo();
            if (area != null)
            {
                SVCore.SVSUP_FreeGfxBuffer(area);
                area = null;
            }
            SVCore.SV_SetGfxBuffer(null);
            hotkey?.RemoveHotKey(HotKeyGrab);
        }
    }
}
