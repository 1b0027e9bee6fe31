namespace SView5
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        /// <summary>
        /// A stored setting of an operator or format (or of the program, cpname "SView5"): the
        /// value in the settings file in force (the user's, else the global one), else the default
        /// of progdir/cpname.cpinfo; null when there is none. Read from the files on each call.
        /// </summary>
        internal unsafe string ReadSetting(string cpname, string name)
        {
            var n = SVCore._stringtochar(name);
            var pad = SVCore.SV_LoadSettings(envdir, envarcdir, cpname);
            var value = SVCore.SV_FindSetting(pad, n);
            SVCore.SVSUP_FreeControlPad(pad);
            if (value == null)
            {
                pad = SVCore.SV_LoadPad(Path.Combine(progdir, cpname + ".cpinfo"));
                var info = SVCore.SV_FindSetting(pad, n);
                SVCore.SVSUP_FreeControlPad(pad);
                if (info != null)
                    value = SVCore.SV_CPInfoFields(info)[3];
            }
            SVCore.FreeVec(n);
            return value;
        }

        private int ProgramSetting(string name, int current)
        {
            return int.TryParse(ReadSetting("SView5", name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : current;
        }

        /// <summary>Reads the program settings (Options > Program Settings...) at the start.</summary>
        private void LoadProgramSettings()
        {
            undo = ProgramSetting("UnDo", undo);
            undolimit = ProgramSetting("UnDoLimit", undolimit);
            undocomp = ProgramSetting("UnDoCompress", undocomp);
            undocomplevel = ProgramSetting("UnDoCompLevel", undocomplevel);
            logstart = ProgramSetting("LogStart", logstart);
            loglevel = ProgramSetting("LogLevel", loglevel);
        }

        /// <summary>Opens the settings of the chosen save format (svo + its name).</summary>
        private unsafe void buttonConfig_Click(object sender, EventArgs e)
        {
            var cpname = "svo" + comboBoxFormat.Text;
            if (!File.Exists(Path.Combine(progdir, cpname + ".cpinfo")))
            {
                labelStatus.Text = comboBoxFormat.Text + " has no settings.";
                return;
            }
            var dialog = new DialogSVPreferences();
            dialog.ShowDialogP(cpname, progdir, envdir, envarcdir, SVCore.SV_GetGfxBuffer(), area != null ? 1 : 0, areaL, areaT, areaW, areaH);
            dialog.Dispose();
        }

        /// <summary>
        /// Options > Program Settings...: the stored undo, log and compression values; OK writes
        /// those changed in its boxes to the user's SView5.controlpad, read at the next start (its
        /// All Settings... page saves the file itself).
        /// </summary>
        private unsafe void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var shown = new Dictionary<string, int>();
            int Shown(string name, int current)
            {
                shown[name] = ProgramSetting(name, current);
                return shown[name];
            }
            var dialog = new DialogOptions();
            dialog.ShowDialogP(progdir, envdir, envarcdir, Shown("UnDo", undo), Shown("UnDoLimit", undolimit),
                Shown("LogStart", logstart), Shown("LogLevel", loglevel),
                Shown("UnDoCompress", undocomp), Shown("UnDoCompLevel", undocomplevel));
            if (dialog._exit == 0)
            {
                var pad = SVCore.SV_LoadSettings(envdir, envarcdir, "SView5");
                if (pad == null)
                    pad = (SV_ControlPad*)SVCore.AllocVec((uint)sizeof(SV_ControlPad), 1);
                void Set(string name, int value)
                {
                    if (value != shown[name])
                    {
                        SVCore.SVSUP_ModifyControlPad(pad, SVCore._stringtochar(name), SVCore._stringtochar(value.ToString(CultureInfo.InvariantCulture)), 1);
                    }
                }
                Set("UnDo", dialog._undo);
                Set("UnDoLimit", dialog._undolimit);
                Set("UnDoCompress", dialog._undocomp);
                Set("UnDoCompLevel", dialog._undocomplevel);
                Set("LogStart", dialog._logstart);
                Set("LogLevel", dialog._loglevel);
                ShowError(SVCore.SVSUP_SaveControlPad(SVCore._stringtochar(Path.Combine(envdir, "SView5.controlpad")), pad));
                SVCore.SVSUP_FreeControlPad(pad);
            }
            dialog.Dispose();
        }
    }
}
