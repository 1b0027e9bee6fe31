// ControlPad files: the program's settings store.
//
// A ControlPad file is a text file with one entry a line, "NAME=CONTENT". Blank lines and lines
// starting with ';' or '#' are comments; name and content are trimmed. In memory a pad is a chain
// of SV_ControlPad {name, content, next} with AllocVec'd strings, in the order of the file. The
// first node is the pad itself: an empty pad is one node whose name is null (a new pad is an
// AllocVec'd, cleared SV_ControlPad), so Add and Modify always have a pad to extend.
//
// Two kinds of file use it:
// - progdir/<cpname>.cpinfo (ships in data/) describes a settings page, one entry per setting:
//     NAME=KIND|MIN|MAX|DEFAULT|DESCRIPTION[|EXTRA]
//   KIND is BOOL (0/1), NUMBER (MIN..MAX), TEXT (MAX = longest length, EXTRA = mask), CHOICE
//   (EXTRA = the choices, separated by ',') or COLOR (value "R,G,B").
// - <cpname>.controlpad holds the values: the user's in envdir, the global one in envarcdir. The
//   user's file, when there is one, is the file in force; else the global one. A setting that the
//   file in force does not hold has the .cpinfo default.
//
// Return codes: 0 done, 4 cannot open file, 6 write error, 13 illegal input / not found.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>The kinds of a .cpinfo entry (CPSection.kind).</summary>
internal static class CPKind
{
    internal const int Bool = 0, Number = 1, Text = 2, Choice = 3, Color = 4;
    internal static readonly string[] Names = { "BOOL", "NUMBER", "TEXT", "CHOICE", "COLOR" };
}

internal partial class Module1
{
    private static unsafe sbyte* CPString(sbyte* text) => _stringtochar(_chartostring(text));

    /// <summary>Reads the file into a new pad (*pad); 4 when it cannot be read (then *pad is null).</summary>
    internal static unsafe uint SVSUP_LoadControlPad(sbyte* filename, SV_ControlPad** pad)
    {
        *pad = null;
        string[] lines;
        try
        {
            lines = File.ReadAllLines(_chartostring(filename));
        }
        catch (Exception)
        {
            return 4;
        }
        var p = (SV_ControlPad*)AllocVec((uint)sizeof(SV_ControlPad), 1);
        foreach (var line in lines)
        {
            var t = line.Trim();
            var eq = t.IndexOf('=');
            if (t.Length == 0 || t[0] == ';' || t[0] == '#' || eq <= 0)
                continue;
            var name = _stringtochar(t.Substring(0, eq).Trim());
            var content = _stringtochar(t.Substring(eq + 1).Trim());
            SVSUP_AddControlPad(p, name, content, 0);
            FreeVec(name);
            FreeVec(content);
        }
        *pad = p;
        return 0;
    }

    private static unsafe SV_ControlPad* CPEntry(SV_ControlPad* pad, sbyte* name, bool nocase)
    {
        if (name == null)
            return null;
        var n = _chartostring(name);
        for (var p = pad; p != null; p = p->next)
            if (p->name != null && string.Compare(_chartostring(p->name), n, nocase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0)
                return p;
        return null;
    }

    /// <summary>The content of the entry called name (*content points into the pad); 13 when there is none.</summary>
    internal static unsafe uint SVSUP_FindControlPad(SV_ControlPad* pad, sbyte* name, sbyte** content)
    {
        var p = CPEntry(pad, name, false);
        *content = p != null ? p->content : null;
        return p != null ? 0u : 13u;
    }

    /// <summary>As SVSUP_FindControlPad, with the name compared without case.</summary>
    internal static unsafe uint SVSUP_FindControlPadNoCase(SV_ControlPad* pad, sbyte* name, sbyte** content)
    {
        var p = CPEntry(pad, name, true);
        *content = p != null ? p->content : null;
        return p != null ? 0u : 13u;
    }

    /// <summary>
    /// Appends name=content (copies of both) to the pad. 13 when an entry of that name is there
    /// already (compared without case when nocase is not 0) or an argument is null.
    /// </summary>
    internal static unsafe uint SVSUP_AddControlPad(SV_ControlPad* pad, sbyte* name, sbyte* content, uint nocase)
    {
        if (pad == null || name == null || content == null || CPEntry(pad, name, nocase != 0) != null)
            return 13;
        var p = pad;
        if (p->name != null)
        {
            while (p->next != null)
                p = p->next;
            p->next = (SV_ControlPad*)AllocVec((uint)sizeof(SV_ControlPad), 1);
            p = p->next;
        }
        p->name = CPString(name);
        p->content = CPString(content);
        return 0;
    }

    /// <summary>Gives the entry called name the content (a copy); adds the entry when the pad has none.</summary>
    internal static unsafe uint SVSUP_ModifyControlPad(SV_ControlPad* pad, sbyte* name, sbyte* content, uint nocase)
    {
        if (pad == null || content == null)
            return 13;
        var p = CPEntry(pad, name, nocase != 0);
        if (p == null)
            return SVSUP_AddControlPad(pad, name, content, nocase);
        FreeVec(p->content);
        p->content = CPString(content);
        return 0;
    }

    /// <summary>Writes the pad to the file (its folder is made when missing); 6 when it cannot be written.</summary>
    internal static unsafe uint SVSUP_SaveControlPad(sbyte* filename, SV_ControlPad* pad)
    {
        var text = new StringBuilder();
        for (var p = pad; p != null; p = p->next)
            if (p->name != null)
                text.Append(_chartostring(p->name)).Append('=').Append(_chartostring(p->content)).Append('\n');
        try
        {
            var file = _chartostring(filename);
            var dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(file, text.ToString());
        }
        catch (Exception)
        {
            return 6;
        }
        return 0;
    }

    internal static unsafe uint SVSUP_FreeControlPad(SV_ControlPad* pad)
    {
        while (pad != null)
        {
            var next = pad->next;
            FreeVec(pad->name);
            FreeVec(pad->content);
            FreeVec(pad);
            pad = next;
        }
        return 0;
    }

    /// <summary>The pad of the file, or null when it cannot be read.</summary>
    internal static unsafe SV_ControlPad* SV_LoadPad(string file)
    {
        SV_ControlPad* pad;
        var name = _stringtochar(file);
        SVSUP_LoadControlPad(name, &pad);
        FreeVec(name);
        return pad;
    }

    /// <summary>The settings file in force for cpname: the user's when there is one, else the global one; null when neither.</summary>
    internal static unsafe SV_ControlPad* SV_LoadSettings(string envdir, string envarcdir, string cpname)
    {
        var pad = SV_LoadPad(Path.Combine(envdir, cpname + ".controlpad"));
        return pad != null ? pad : SV_LoadPad(Path.Combine(envarcdir, cpname + ".controlpad"));
    }

    /// <summary>The content of the entry (name compared without case) as a string; null when there is none.</summary>
    internal static unsafe string SV_FindSetting(SV_ControlPad* pad, sbyte* name)
    {
        sbyte* content;
        return SVSUP_FindControlPadNoCase(pad, name, &content) == 0 ? _chartostring(content) : null;
    }

    /// <summary>The fields of a .cpinfo entry: KIND, MIN, MAX, DEFAULT, DESCRIPTION, EXTRA (missing ones empty).</summary>
    internal static string[] SV_CPInfoFields(string content)
    {
        var f = (content ?? "").Split(new[] { '|' }, 6);
        Array.Resize(ref f, 6);
        for (var i = 0; i < 6; i++)
            f[i] = f[i] ?? "";
        return f;
    }
}
