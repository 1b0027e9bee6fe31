using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>The EXIF and IPTC blocks of the metadata record, read and written through libexif and libiptcdata.</summary>
internal partial class Module1
{
    private const string LibExif = "libexif.so.12";
    private const string LibIptc = "libiptcdata.so.0";

    // libexif's records as a 32-bit process lays them out (exif-data.h, exif-content.h, exif-entry.h).
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ExifDataRec
    {
        public fixed int ifd[5];
        public byte* data;
        public uint size;
        public void* priv;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ExifContentRec
    {
        public ExifEntryRec** entries;
        public uint count;
        public void* parent;
        public void* priv;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct ExifEntryRec
    {
        public int tag;
        public int format;
        public uint components;
        public byte* data;
        public uint size;
        public void* parent;
        public void* priv;
    }
    // libiptcdata's (iptc-data.h, iptc-dataset.h).
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct IptcDataRec
    {
        public IptcDataSetRec** datasets;
        public uint count;
        public void* priv;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct IptcDataSetRec
    {
        public int record;
        public int tag;
        public void* info;
        public byte* data;
        public uint size;
        public void* priv;
    }

    /// <summary>The names of libexif's IFDs by number (ExifIfd).</summary>
    internal static readonly string[] ExifIfdNames = { "IFD0", "IFD1", "EXIF", "GPS", "Interoperability" };
    internal const int ExifIfdGps = 3;

    [DllImport(LibExif)] internal static extern unsafe _ExifData* exif_data_new();
    [DllImport(LibExif)] internal static extern unsafe void exif_data_unset_option(_ExifData* d, int option);
    [DllImport(LibExif)] internal static extern unsafe void exif_data_load_data(_ExifData* d, byte* data, uint size);
    [DllImport(LibExif)] internal static extern unsafe void exif_data_unref(_ExifData* d);
    [DllImport(LibExif)] public static extern unsafe void exif_data_save_data(_ExifData* p0, byte** p1, uint* p2);
    [DllImport(LibExif)] public static extern unsafe ExifByteOrder exif_data_get_byte_order(_ExifData* p0);
    [DllImport(LibExif)] public static extern unsafe _ExifEntry* exif_entry_new();
    [DllImport(LibExif)] internal static extern unsafe void exif_entry_unref(_ExifEntry* e);
    [DllImport(LibExif)] public static extern unsafe void exif_content_add_entry(_ExifContent* p0, _ExifEntry* p1);
    [DllImport(LibExif)] public static extern unsafe _ExifEntry* exif_content_get_entry(_ExifContent* p0, ExifTag p1);
    [DllImport(LibExif)] public static extern unsafe sbyte* exif_entry_get_value(_ExifEntry* p0, sbyte* p1, uint p2);
    [DllImport(LibExif)] internal static extern unsafe sbyte* exif_tag_get_name_in_ifd(ExifTag tag, int ifd);
    [DllImport(LibExif)] public static extern unsafe void exif_set_short(byte* p0, ExifByteOrder p1, ushort p2);
    [DllImport(LibExif)] public static extern unsafe void exif_set_long(byte* p0, ExifByteOrder p1, uint p2);
    [DllImport(LibExif)] public static extern unsafe void exif_set_sshort(byte* p0, ExifByteOrder p1, short p2);
    [DllImport(LibExif)] public static extern unsafe void exif_set_slong(byte* p0, ExifByteOrder p1, int p2);
    [DllImport(LibExif)] internal static extern unsafe ushort exif_get_short(byte* b, ExifByteOrder order);
    [DllImport(LibExif)] internal static extern unsafe uint exif_get_long(byte* b, ExifByteOrder order);
    [DllImport("libc.so.6", EntryPoint = "malloc")] private static extern unsafe byte* c_malloc(uint size);
    [DllImport("libc.so.6", EntryPoint = "free")] private static extern unsafe void c_free(void* mem);

    [DllImport(LibIptc)] internal static extern unsafe IptcDataRec* iptc_data_new_from_data(byte* buf, uint size);
    [DllImport(LibIptc)] internal static extern unsafe void iptc_data_unref(IptcDataRec* d);
    [DllImport(LibIptc)] internal static extern unsafe sbyte* iptc_tag_get_title(int record, int tag);
    [DllImport(LibIptc)] internal static extern unsafe sbyte* iptc_dataset_get_as_str(IptcDataSetRec* ds, sbyte* buf, uint size);

    /// <summary>
    /// Parses an EXIF block ("Exif\0\0" header and TIFF data) as it is: no tags are dropped or
    /// added (libexif's IGNORE_UNKNOWN_TAGS and FOLLOW_SPECIFICATION options are off).
    /// </summary>
    internal static unsafe ExifDataRec* SV_ExifOpen(byte* data, uint size)
    {
        if (data == null || size == 0)
            return null;
        var d = exif_data_new();
        exif_data_unset_option(d, 3);
        exif_data_load_data(d, data, size);
        return (ExifDataRec*)d;
    }

    /// <summary>The entry with this tag in IFD ifd (0..4), or null.</summary>
    internal static unsafe ExifEntryRec* SV_ExifEntry(ExifDataRec* d, int ifd, int tag) =>
        (ExifEntryRec*)exif_content_get_entry((_ExifContent*)d->ifd[ifd], (ExifTag)tag);

    /// <summary>Every entry of the block by IFD: IFD name, tag number, tag name and value as libexif gives them.</summary>
    internal static unsafe List<(int ifd, int tag, string name, string value)> SV_ExifList(byte* data, uint size)
    {
        var list = new List<(int, int, string, string)>();
        var d = SV_ExifOpen(data, size);
        if (d == null)
            return list;
        var buf = stackalloc sbyte[1024];
        for (var i = 0; i < 5; i++)
        {
            var c = (ExifContentRec*)d->ifd[i];
            for (var j = 0; c != null && j < c->count; j++)
            {
                var e = c->entries[j];
                var name = _chartostring(exif_tag_get_name_in_ifd((ExifTag)e->tag, i));
                list.Add((i, e->tag, string.IsNullOrEmpty(name) ? "Tag 0x" + e->tag.ToString("x4") : name,
                    _chartostring(exif_entry_get_value((_ExifEntry*)e, buf, 1024))));
            }
        }
        exif_data_unref((_ExifData*)d);
        return list;
    }

    /// <summary>
    /// Sets (or adds) the entry with this tag in IFD ifd to the value given as text: ASCII
    /// entries take the text, numeric entries (BYTE, SHORT, LONG, RATIONAL and the signed ones)
    /// a comma-separated list of numbers (e.g. "48, 30, 12.5"), new entries are ASCII.
    /// Returns 13 when the text does not fit the entry's format, 14 for other formats.
    /// </summary>
    internal static unsafe uint SV_ExifSetValue(ExifDataRec* d, int ifd, int tag, string text)
    {
        var e = SV_ExifEntry(d, ifd, tag);
        var format = e != null ? e->format : 2;
        var order = exif_data_get_byte_order((_ExifData*)d);
        if (format == 2)
        {
            var s = System.Text.Encoding.Default.GetBytes(text);
            var ascii = new byte[s.Length + 1];
            s.CopyTo(ascii, 0);
            return SV_ExifSetEntry(d, ifd, tag, format, (uint)ascii.Length, ascii);
        }
        // Bytes per component of BYTE(1), SHORT(3), LONG(4), RATIONAL(5), SSHORT(8), SLONG(9), SRATIONAL(10).
        int size;
        switch (format)
        {
            case 1:
                size = 1;
                break;
            case 3:
            case 8:
                size = 2;
                break;
            case 4:
            case 9:
                size = 4;
                break;
            case 5:
            case 10:
                size = 8;
                break;
            default:
                size = 0;
                break;
        }
        if (size == 0)
            return 14;
        var parts = text.Split(',');
        var bytes = new byte[parts.Length * size];
        fixed (byte* b = bytes)
            for (var i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v))
                    return 13;
                var signed = format >= 8;
                var whole = v == Math.Floor(v);
                double max;
                if (format == 1)
                {
                    max = 255;
                }
                else if (size == 2)
                {
                    max = signed ? 32767 : 65535;
                }
                else
                {
                    max = signed ? int.MaxValue : uint.MaxValue;
                }
                if ((!signed && v < 0) || (size < 8 && (!whole || v > max || v < -max - 1)) || (size == 8 && Math.Abs(v) > (signed ? 214748 : 429496)))
                    return 13;
                var q = b + i * size;
                if (format == 1) q[0] = (byte)v;
                else if (format == 3) exif_set_short(q, order, (ushort)v);
                else if (format == 8) exif_set_sshort(q, order, (short)v);
                else if (format == 4) exif_set_long(q, order, (uint)v);
                else if (format == 9) exif_set_slong(q, order, (int)v);
                else
                {
                    var den = whole ? 1 : 10000;
                    if (format == 5) exif_set_long(q, order, (uint)Math.Round(v * den));
                    else exif_set_slong(q, order, (int)Math.Round(v * den));
                    exif_set_long(q + 4, order, (uint)den);
                }
            }
        return SV_ExifSetEntry(d, ifd, tag, format, (uint)parts.Length, bytes);
    }

    /// <summary>Stores raw bytes (in the block's byte order) as the entry's data, adding the entry when it is missing.</summary>
    internal static unsafe uint SV_ExifSetEntry(ExifDataRec* d, int ifd, int tag, int format, uint components, byte[] bytes)
    {
        var e = SV_ExifEntry(d, ifd, tag);
        if (e == null)
        {
            e = (ExifEntryRec*)exif_entry_new();
            e->tag = tag;
            exif_content_add_entry((_ExifContent*)d->ifd[ifd], (_ExifEntry*)e);
            exif_entry_unref((_ExifEntry*)e);
        }
        var mem = c_malloc((uint)bytes.Length);
        if (mem == null)
            return 3;
        Marshal.Copy(bytes, 0, (IntPtr)mem, bytes.Length);
        c_free(e->data);
        e->data = mem;
        e->size = (uint)bytes.Length;
        e->format = format;
        e->components = components;
        return 0;
    }

    /// <summary>
    /// Saves the parsed block into the record's ExifInfo/ExifLen (with the "Exif\0\0" header that
    /// libexif writes), replacing the old block, and releases d.
    /// </summary>
    internal static unsafe uint SV_ExifStore(SVOSpecialInfo* info, ExifDataRec* d)
    {
        byte* buf = null;
        uint len = 0;
        exif_data_save_data((_ExifData*)d, &buf, &len);
        exif_data_unref((_ExifData*)d);
        if (buf == null)
            return 10;
        var copy = (byte*)AllocVec(len, 0);
        CopyMem(buf, copy, len);
        c_free(buf);
        FreeVec(info->ExifInfo);
        info->ExifInfo = copy;
        info->ExifLen = len;
        return 0;
    }

    /// <summary>The GPS position of the EXIF block in degrees (south and west negative), if it holds one.</summary>
    internal static unsafe bool SV_ExifGetGPS(byte* data, uint size, out double lat, out double lon)
    {
        lat = lon = 0;
        var d = SV_ExifOpen(data, size);
        if (d == null)
            return false;
        var order = exif_data_get_byte_order((_ExifData*)d);
        var ok = GpsDegrees(d, 2, 1, order, out lat) & GpsDegrees(d, 4, 3, order, out lon);
        exif_data_unref((_ExifData*)d);
        return ok;
    }

    /// <summary>Degrees from a GPS latitude/longitude entry (three rationals) and its N/S or E/W reference.</summary>
    private static unsafe bool GpsDegrees(ExifDataRec* d, int tag, int reftag, ExifByteOrder order, out double deg)
    {
        deg = 0;
        var e = SV_ExifEntry(d, ExifIfdGps, tag);
        if (e == null || e->format != 5 || e->components < 3)
            return false;
        for (var i = 2; i >= 0; i--)
        {
            var den = exif_get_long(e->data + i * 8 + 4, order);
            deg = deg / 60 + (den != 0 ? (double)exif_get_long(e->data + i * 8, order) / den : 0);
        }
        var r = SV_ExifEntry(d, ExifIfdGps, reftag);
        if (r != null && r->size > 0 && (r->data[0] == 'S' || r->data[0] == 'W'))
            deg = -deg;
        return true;
    }

    /// <summary>Every IPTC dataset of the block (raw datasets): record:tag, title and value as libiptcdata gives them.</summary>
    internal static unsafe List<(string id, string name, string value)> SV_IptcList(byte* data, uint size)
    {
        var list = new List<(string, string, string)>();
        if (data == null || size == 0)
            return list;
        var d = iptc_data_new_from_data(data, size);
        if (d == null)
            return list;
        var buf = stackalloc sbyte[2048];
        for (var i = 0; i < d->count; i++)
        {
            var ds = d->datasets[i];
            var name = _chartostring(iptc_tag_get_title(ds->record, ds->tag));
            var value = iptc_dataset_get_as_str(ds, buf, 2048);
            list.Add((ds->record + ":" + ds->tag.ToString("d3"), string.IsNullOrEmpty(name) ? "Unknown" : name, value != null ? _chartostring(value) : ""));
        }
        iptc_data_unref(d);
        return list;
    }

    /// <summary>The XMP of the record as bytes: the packet, or the XMP block when there is no packet; null without XMP.</summary>
    internal static unsafe byte[] SV_GetXmp(SVOSpecialInfo* info)
    {
        byte* data = info->XmpPacketInfo != null ? info->XmpPacketInfo : info->XmpInfo;
        var len = info->XmpPacketInfo != null ? info->XmpPacketLen : info->XmpLen;
        if (data == null || len == 0)
            return null;
        var bytes = new byte[len];
        Marshal.Copy((IntPtr)data, bytes, 0, (int)len);
        return bytes;
    }

    /// <summary>Makes bytes the record's XMP packet (the old packet and XMP block are released).</summary>
    internal static unsafe void SV_SetXmp(SVOSpecialInfo* info, byte[] bytes)
    {
        FreeVec(info->XmpInfo);
        FreeVec(info->XmpPacketInfo);
        info->XmpInfo = null;
        info->XmpLen = 0;
        info->XmpPacketInfo = (byte*)AllocVec((uint)bytes.Length, 0);
        Marshal.Copy(bytes, 0, (IntPtr)info->XmpPacketInfo, bytes.Length);
        info->XmpPacketLen = (uint)bytes.Length;
    }
}
