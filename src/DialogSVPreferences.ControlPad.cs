namespace SView5
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    // The settings page of one cpname: CPInfoFile is progdir/<cpname>.cpinfo (see
    // Module1.ControlPad.cs for the file forms), CPFile the settings file in force (the user's,
    // else the global one; null when there is none), CPList one CPSection per described entry.
    public partial class DialogSVPreferences
    {
        private unsafe void SV_ChangePrefsInit(byte* cpname)
        {
            var name = Module1._chartostring((sbyte*)cpname);
            listBoxCP.Items.Clear();
            CPInfoFile = Module1.SV_LoadPad(Path.Combine(progdir, name + ".cpinfo"));
            CPFile = Module1.SV_LoadSettings(envdir, envarcdir, name);
            UpdateLV();
        }

        /// <summary>
        /// One CPSection per entry of cpinfo with its value from cp (else its default); null when
        /// cpinfo describes none. Each section is one AllocVec block that holds its strings and
        /// its choice list too, so freeing the node frees all. When cp is null after Disable
        /// (the pad was freed), the settings file is read again as SV_DelCP left it.
        /// </summary>
        private unsafe List* SV_GetCPSectionList(SV_ControlPad* cpinfo, SV_ControlPad* cp)
        {
            if (cp == null)
                cp = CPFile = Module1.SV_LoadSettings(envdir, envarcdir, _cpname);
            List* list = null;
            for (var e = cpinfo; e != null; e = e->next)
            {
                if (e->name == null)
                    continue;
                var f = Module1.SV_CPInfoFields(Module1._chartostring(e->content));
                var kind = Math.Max(0, Array.IndexOf(CPKind.Names, f[0].Trim().ToUpperInvariant()));
                var choices = kind == CPKind.Choice ? f[5].Split(',') : new string[0];
                var value = Module1.SV_FindSetting(cp, e->name) ?? f[3];
                var texts = new string[5 + choices.Length];
                texts[0] = Module1._chartostring(e->name);
                texts[1] = value;
                texts[2] = f[4];
                texts[3] = f[3];
                texts[4] = kind == CPKind.Text ? f[5] : "";
                for (var i = 0; i < choices.Length; i++)
                    texts[5 + i] = choices[i].Trim();
                var size = sizeof(CPSection) + sizeof(List) + choices.Length * sizeof(Node);
                foreach (var t in texts)
                    size += Encoding.Default.GetByteCount(t) + 1;
                var s = (CPSection*)Module1.AllocVec((uint)size, 1);
                var at = (byte*)s + sizeof(CPSection);
                sbyte* Put(string t)
                {
                    var bytes = Encoding.Default.GetBytes(t);
                    System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)at, bytes.Length);
                    var p = (sbyte*)at;
                    at += bytes.Length + 1;
                    return p;
                }
                s->choices = (List*)at;
                at += sizeof(List);
                Module1.InitList(s->choices);
                for (var i = 0; i < choices.Length; i++)
                    Module1.AddTail(s->choices, (Node*)(at + i * sizeof(Node)));
                var nodes = (Node*)at;
                at += choices.Length * sizeof(Node);
                s->mln.name = Put(texts[0]);
                s->value = Put(texts[1]);
                s->desc = Put(texts[2]);
                s->defvalue = Put(texts[3]);
                s->mask = Put(texts[4]);
                for (var i = 0; i < choices.Length; i++)
                    nodes[i].mln.name = Put(texts[5 + i]);
                s->kind = kind;
                int.TryParse(f[1], out s->min);
                int.TryParse(f[2], out s->max);
                if (list == null)
                    Module1.InitList(list = (List*)Module1.AllocVec((uint)sizeof(List), 1));
                Module1.AddTail(list, (Node*)s);
            }
            return list;
        }

        /// <summary>
        /// Disable: writes the settings file in force without the entry as the user's file and
        /// frees the pad (the caller forgets it), so the entry has its default again.
        /// </summary>
        private unsafe void SV_DelCP(CPSection* section, SV_ControlPad* cp)
        {
            if (cp == null)
                return;
            var rest = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            for (var p = cp; p != null; p = p->next)
                if (p->name != null && Module1.stricmp(p->name, section->mln.name) != 0)
                    Module1.SVSUP_AddControlPad(rest, p->name, p->content, 0);
            SaveCP(rest, envdir);
            Module1.SVSUP_FreeControlPad(rest);
            Module1.SVSUP_FreeControlPad(cp);
        }

        /// <summary>Modify: asks for the selected entry's value with the dialog of its kind and keeps it in CPFile.</summary>
        private unsafe void listBoxCP_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxCP.SelectedIndex < 0)
                return;
            selindex = listBoxCP.SelectedIndex;
            actcpsect = SV_GetCPSectionEntry(CPList, selindex);
            if (actcpsect == null)
                return;
            var s = actcpsect;
            string value = null;
            int.TryParse(Module1._chartostring(s->value), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number);
            switch (s->kind)
            {
                case CPKind.Bool:
                    var b = new DialogCPBool();
                    b.ShowDialogP(number, s->mln.name, s->desc);
                    if (b._exit == 0)
                        value = b._result != 0 ? "1" : "0";
                    b.Dispose();
                    break;
                case CPKind.Number:
                    var n = new DialogCPSlider();
                    n.ShowDialogP(s->min, s->max, Math.Max(s->min, Math.Min(s->max, number)), s->mln.name, s->desc);
                    if (n._exit == 0)
                        value = n._result.ToString(CultureInfo.InvariantCulture);
                    n.Dispose();
                    break;
                case CPKind.Text:
                    var t = new DialogCPString();
                    var type = Module1._stringtochar(CPKind.Names[CPKind.Text]);
                    t.ShowDialogP(s->min, s->max, s->value, s->mln.name, s->desc, s->mask, type);
                    if (t._exit == 0)
                        value = Module1._chartostring(t._result);
                    t.Dispose();
                    break;
                case CPKind.Choice:
                    var c = new DialogCPListView();
                    c.ShowDialogP(s->choices, (int)SV_GetNodeNum(s->choices, (byte*)s->value), s->value, s->mln.name, s->desc);
                    if (c._exit == 0)
                        value = Module1._chartostring(c._result);
                    c.Dispose();
                    break;
                case CPKind.Color:
                    int R, G, B, A, I;
                    if (ColorSelect(checkBoxGfxRef.Checked ? _gfxb : null, &R, &G, &B, &A, &I) != 0)
                        value = R + "," + G + "," + B;
                    break;
            }
            if (value == null)
                return;
            if (CPFile == null)
                CPFile = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            var v = Module1._stringtochar(value);
            Module1.SVSUP_ModifyControlPad(CPFile, s->mln.name, v, 1);
            Module1.FreeVec(v);
            UpdateLV();
        }

        private unsafe bool SaveCP(SV_ControlPad* pad, string dir)
        {
            var file = Module1._stringtochar(Path.Combine(dir, _cpname + ".controlpad"));
            var rc = Module1.SVSUP_SaveControlPad(file, pad);
            Module1.FreeVec(file);
            if (rc != 0)
                MessageBox.Show(Module1._chartostring(Module1.SVL_GetErrorString(rc)) + ": " + Path.Combine(dir, _cpname + ".controlpad"), "SView5");
            return rc == 0;
        }

        private unsafe void Save(string dir)
        {
            if (CPFile == null)
                CPFile = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            if (SaveCP(CPFile, dir))
            {
                _exit = 0;
                Close();
            }
        }

        /// <summary>Save User: the settings go to envdir/cpname.controlpad.</summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save(envdir);
        }

        /// <summary>Save Global: the settings go to envarcdir/cpname.controlpad.</summary>
        private void buttonOKGlobal_Click(object sender, EventArgs e)
        {
            Save(envarcdir);
        }
    }
}
