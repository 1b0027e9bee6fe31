/*
 * Loading reads the whole file into memory first. Non-interlaced 16-bit PNGs go to the PNG decoder
 * written here; every other file goes through System.Drawing and SV_BitmapToBuffer, and PNGs given
 * an alpha channel they lack are then trimmed back. For JPEGs, the marker segments are scanned
 * into a new metadata record. Saving likewise builds the whole file in memory and writes it with
 * one call, and for JPEG the record's segments are placed right after the SOI marker. Both paths
 * report progress through Progress, and their return codes are indexes into the error strings (4
 * cannot open, 6 write error, 7 unknown format, 12 no metadata).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The loaders and savers: BMP, PNG, JPEG, GIF and TIFF through System.Drawing (libgdiplus),
/// 16-bit PNG read and written here (libgdiplus gives only 8 bits per channel), RAW and RAWMeta,
/// and the JPEG metadata segments (EXIF, XMP, IPTC, ICC profile, comment).
/// The record keeps the EXIF block as the whole APP1 payload, "Exif\0\0" included, which is what
/// libexif's exif_data_new_from_data reads; XMP goes to XmpPacketInfo (the packet as in the file),
/// IPTC to IptcInfo (the IIM datasets of the Photoshop 8BIM 0x0404 resource).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// The trailing NUL is part of the APP1 identifier. Its full length is skipped on reading and
    /// written back as the prefix on saving.
    /// </summary>
    private const string XmpNamespace = "http://ns.adobe.com/xap/1.0/\0";

    /// <summary>Called after each progress step of a loader or saver (the window reads sv_value_progress).</summary>
    internal static Action ProgressHook;

    /// <summary>
    /// Builds a progress record on a 0..100 scale for MyProgress, then calls the hook so the window
    /// can repaint between steps.
    /// </summary>
    private static unsafe void Progress(int percent)
    {
        var pr = new SVProgress { max = 100, value = percent };
        MyProgress(&pr, null);
        ProgressHook?.Invoke();
    }

    /// <summary>
    /// Loads an image file into a new buffer at the depth the file has, and, when meta is not
    /// null, its metadata into a new record (null when the file has none). subtype names the format.
    /// Returns 4 when the file cannot be read, 7 when it is no image.
    /// </summary>
    internal static unsafe uint SV_LoadFile(string path, SV_GfxBuffer** result, SVOSpecialInfo** meta, out string subtype)
    {
        *result = null;
        // meta may be null when the caller wants pixels only; the JPEG metadata scan below is
        // skipped then.
        if (meta != null)
            *meta = null;
        subtype = null;
        byte[] data;
        try
        {
            // The whole file is read at once, because the format checks, the 16-bit decoder and
            // the metadata scan all index into this array.
            data = File.ReadAllBytes(path);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
        {
            return 4;
        }
        Progress(10);
        uint rc;
        // These are IHDR offsets: bit depth at 24 and interlace method at 28. Only 16-bit,
        // non-interlaced PNGs take the decoder here; interlaced ones go to libgdiplus and arrive
        // at 8 bits.
        if (data.Length > 28 && Starts(data, 0, "\x89PNG") && data[24] == 16 && data[28] == 0)
        {
            subtype = "PNG (16 bit)";
            rc = LoadPng16(data, result);
        }
        else
        {
            try
            {
                using (var bmp = new Bitmap(new MemoryStream(data)))
                {
                    // Progress(50) marks the point where the format has been recognised and only
                    // the pixel conversion is left.
                    subtype = FormatName(bmp.RawFormat);
                    Progress(50);
                    // libgdiplus reports 256 entries for every palette PNG: the file's PLTE holds its own count.
                    rc = SV_BitmapToBuffer(bmp, result, subtype == "PNG" && data[25] == 3 ? PngChunkLength(data, "PLTE") / 3 : 0);
                }
                // libgdiplus hands grey PNGs and interlaced 16-bit ones over with an alpha channel the file has not.
                if (rc == 0 && subtype == "PNG" && (data[25] == 0 || data[25] == 2) && (*result)->D == 32 && PngChunkLength(data, "tRNS") < 0)
                    rc = DropAlpha(result, data[25] == 0 ? Math.Min(8, (int)data[24]) : 0);
            }
            catch (Exception e) when (e is ArgumentException || e is OutOfMemoryException || e is ExternalException)
            {
                // ExternalException is what GDI+ raises for data it cannot decode, so any decoder
                // failure is reported as "Unknown file format" (7).
                return 7;
            }
        }
        // Only files that begin with the JPEG SOI marker (FF D8) are scanned for metadata. For
        // other formats *meta stays null even when meta was given.
        if (rc == 0 && meta != null && data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
            *meta = ReadJpegMeta(data);
        Progress(100);
        return rc;
    }

    private static string FormatName(ImageFormat f)
    {
        // Formats are compared by Guid, because RawFormat returns its own ImageFormat instance. An
        // unknown format falls back to its ToString text.
        foreach (var (format, name) in new[] { (ImageFormat.Bmp, "BMP"), (ImageFormat.Png, "PNG"), (ImageFormat.Jpeg, "JPEG"), (ImageFormat.Gif, "GIF"), (ImageFormat.Tiff, "TIFF") })
            if (f.Guid == format.Guid)
                return name;
        return f.ToString();
    }

    /// <summary>
    /// Code page 28591 maps each byte to the char of the same value. That lets signatures such as
    /// "\x89PNG" or "Exif\0\0" be compared and written byte for byte.
    /// </summary>
    private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

    /// <summary>
    /// Returns false instead of throwing when the text would run past the end of the array.
    /// </summary>
    private static bool Starts(byte[] d, int pos, string text) =>
        pos + text.Length <= d.Length && Latin1.GetString(d, pos, text.Length) == text;

    /// <summary>
    /// Big-endian 32-bit read. A set top byte gives a negative int, which callers such as Find8BIM
    /// and PngChunkLength must test for.
    /// </summary>
    private static int BE32(byte[] d, int pos) => d[pos] << 24 | d[pos + 1] << 16 | d[pos + 2] << 8 | d[pos + 3];

    /// <summary>
    /// Reads an unsigned 16-bit value; le selects little-endian (Intel) order over big-endian
    /// (Motorola).
    /// </summary>
    private static int Word(byte[] d, int pos, bool le) => le ? d[pos] | d[pos + 1] << 8 : d[pos] << 8 | d[pos + 1];

    private static byte[] Slice(byte[] d, int pos, int len)
    {
        var r = new byte[len];
        Array.Copy(d, pos, r, 0, len);
        return r;
    }

    /// <summary>A 16-bit PNG (grey, grey + alpha, RGB, RGBA; not interlaced: libgdiplus reads those at 8 bits) as a 48- or 64-bit buffer.</summary>
    private static unsafe uint LoadPng16(byte[] d, SV_GfxBuffer** result)
    {
        // PNG colour types give the sample count per pixel. For example, type 6 (RGBA) at 16 bits
        // is 4 × 2 = 8 bytes per pixel. Palette types (3) cannot be 16-bit and return 8.
        int w = BE32(d, 16), h = BE32(d, 20), type = d[25];
        int ch;
        switch (type)
        {
            case 0:
                ch = 1;
                break;
            case 2:
                ch = 3;
                break;
            case 4:
                ch = 2;
                break;
            case 6:
                ch = 4;
                break;
            default:
                return 8;
        }
        // Walks the chunk list (length, type, data, CRC = 12 bytes plus data) and joins every IDAT
        // into one zlib stream. Math.Min keeps a truncated last chunk from reading past the array.
        var idat = new MemoryStream();
        for (var pos = 8; pos + 8 <= d.Length; pos += 12 + BE32(d, pos))
            if (Starts(d, pos + 4, "IDAT"))
                idat.Write(d, pos + 8, Math.Min(BE32(d, pos), d.Length - pos - 8));
        // DeflateStream reads raw deflate data, so the 2-byte zlib header is skipped. The Adler-32
        // trailer after the data is never read.
        idat.Position = 2; // the zlib header
        int bpp = ch * 2, stride = w * bpp;
        // Each row starts with its filter-type byte, so a row takes stride + 1 bytes.
        var raw = new byte[(stride + 1) * h];
        // When the stream ends before all rows arrive, the load fails with 5 ("Read error") before
        // any buffer is allocated.
        using (var z = new DeflateStream(idat, CompressionMode.Decompress))
            for (int n = 0, got; n < raw.Length; n += got)
                if ((got = z.Read(raw, n, raw.Length - n)) == 0)
                    return 5;
        // Sources with alpha (grey+alpha, RGBA) get 64 bits per pixel and the others 48; grey is
        // widened to RGB below.
        var rc = SVSUP_AllocGfxBuffer(result, (uint)w, (uint)h, ch == 2 || ch == 4 ? 64U : 48U, 0);
        if (rc != 0)
            return rc;
        var p = *result;
        for (var y = 0; y < h; y++)
        {
            // row points past the filter byte. Filters are undone in place, so a (left), b (above)
            // and c (above-left) are already reconstructed bytes, as PNG requires.
            int row = y * (stride + 1) + 1, filter = raw[row - 1];
            for (var i = 0; i < stride; i++)
            {
                // Neighbours are bpp bytes apart, so a filter works on bytes, not on 16-bit
                // samples. Outside the image a neighbour counts as 0.
                int a = i >= bpp ? raw[row + i - bpp] : 0, b = y > 0 ? raw[row + i - stride - 1] : 0;
                int c = i >= bpp && y > 0 ? raw[row + i - bpp - stride - 1] : 0, pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
                var predictor = 0;
                switch (filter)
                {
                    case 1:
                        predictor = a;
                        break;
                    case 2:
                        predictor = b;
                        break;
                    case 3:
                        // Integer division floors the mean, as the PNG average filter specifies.
                        // Filter 0, and any unknown value, leaves the predictor at 0.
                        predictor = (a + b) / 2;
                        break;
                    case 4:
                        // Paeth: the neighbour nearest to a + b - c.
                        if (pa <= pb && pa <= pc)
                        {
                            predictor = a;
                        }
                        else if (pb <= pc)
                        {
                            predictor = b;
                        }
                        else
                        {
                            predictor = c;
                        }
                        break;
                }
                // The byte cast makes the addition wrap modulo 256, which is how PNG defines
                // reconstruction.
                raw[row + i] += (byte)predictor;
            }
            var dst = (ushort*)(p->pixelData + (long)y * p->bytesPerLine);
            for (var x = 0; x < w; x++)
            {
                var s = row + x * bpp;
                // rawDataSize holds the bits per pixel set by SVSUP_AllocGfxBuffer, so this is 3
                // for 48-bit buffers and 4 for 64-bit ones.
                var outCh = p->rawDataSize / 16;
                for (var k = 0; k < outCh; k++)
                {
                    // Grey fills R, G and B; its alpha (grey + alpha) is the second sample.
                    var src = k;
                    if (ch < 3)
                    {
                        src = k < 3 ? 0 : 1;
                    }
                    // PNG samples are big-endian. For example, bytes 0x12, 0x34 give 0x1234 in the
                    // native ushort.
                    dst[x * outCh + k] = (ushort)(raw[s + src * 2] << 8 | raw[s + src * 2 + 1]);
                }
            }
            // Progress is reported every 64 rows and mapped onto 10..90 percent.
            if (y % 64 == 0)
                Progress(10 + 80 * y / h);
        }
        return 0;
    }

    /// <summary>The length of the first chunk of that type in the PNG, -1 when it has none.</summary>
    private static int PngChunkLength(byte[] d, string type)
    {
        // The pos >= 8 test ends the walk when a negative length (top bit set) would move pos
        // backwards.
        for (var pos = 8; pos + 8 <= d.Length && pos >= 8; pos += 12 + BE32(d, pos))
            if (Starts(d, pos + 4, type))
                return BE32(d, pos);
        return -1;
    }

    /// <summary>Replaces a 32-bit buffer by its colours: 24 bit, or with grey set a grey palette image of that depth.</summary>
    private static unsafe uint DropAlpha(SV_GfxBuffer** result, int grey)
    {
        var p = *result;
        SV_GfxBuffer* q;
        // With grey > 0 the new buffer is a palette image of that bit depth; with grey 0 it is a
        // 24-bit buffer.
        var rc = SVSUP_AllocGfxBuffer(&q, (uint)p->width, (uint)p->height, grey > 0 ? (uint)grey : 24U, 0);
        if (rc != 0)
            q = null;
        // Builds an evenly spaced grey ramp. For example, grey 4 gives top 15, so entry 1 is 17
        // and entry 15 is 255.
        var top = (1 << grey) - 1;
        for (var i = 0; i <= top && grey > 0 && q != null; i++)
        {
            q->palette[i * 4] = q->palette[i * 4 + 1] = q->palette[i * 4 + 2] = (byte)(i * 255 / top);
            q->palette[i * 4 + 3] = 255;
        }
        // When allocation failed, q is null and these loops are skipped. The old buffer is still
        // freed below, leaving *result null and the error code in rc.
        for (var y = 0; y < p->height && q != null; y++)
            for (var x = 0; x < p->width; x++)
            {
                var src = p->pixelData + (long)y * p->bytesPerLine + x * 4;
                var dst = q->pixelData + (long)y * q->bytesPerLine;
                // The first byte of each 4-byte source pixel is scaled to a palette index with
                // rounding. For example, 128 at grey 4 gives (128 × 15 + 127) / 255 = 8.
                if (grey > 0)
                    dst[x] = (byte)((src[0] * top + 127) / 255);
                else
                    for (var k = 0; k < 3; k++)
                        dst[x * 3 + k] = src[k];
            }
        SVSUP_FreeGfxBuffer(p);
        *result = q;
        return rc;
    }

    /// <summary>The metadata segments of a JPEG as a new record, or null when it has none.</summary>
    private static unsafe SVOSpecialInfo* ReadJpegMeta(byte[] d)
    {
        byte[] exif = null, xmp = null, iptc = null, comment = null;
        var icc = new SortedDictionary<int, byte[]>();
        // Segments are walked only while each one starts with FF. The scan stops at SOS (DA),
        // where entropy-coded data begins, and at EOI (D9).
        for (var pos = 2; pos + 4 <= d.Length && d[pos] == 0xFF && d[pos + 1] != 0xDA && d[pos + 1] != 0xD9;)
        {
            // The segment length counts its own two bytes, so n is the payload size and s is where
            // the payload starts.
            int marker = d[pos + 1], s = pos + 4, n = Word(d, pos + 2, false) - 2;
            if (n < 0 || s + n > d.Length)
                break;
            // EXIF keeps its header, and the last such segment wins. XMP loses its namespace
            // prefix.
            if (marker == 0xE1 && Starts(d, s, "Exif\0\0"))
                exif = Slice(d, s, n);
            else if (marker == 0xE1 && Starts(d, s, XmpNamespace))
                xmp = Slice(d, s + XmpNamespace.Length, n - XmpNamespace.Length);
            else if (marker == 0xE2 && Starts(d, s, "ICC_PROFILE\0") && n > 14)
                icc[d[s + 12]] = Slice(d, s + 14, n - 14);
            else if (marker == 0xED && Starts(d, s, "Photoshop 3.0\0"))
                iptc = Find8BIM(d, s + 14, s + n, 0x0404) ?? iptc;
            else if (marker == 0xFE)
                comment = Slice(d, s, n);
            pos = s + n;
        }
        if (exif == null && xmp == null && iptc == null && comment == null && icc.Count == 0)
            return null;
        // The record is allocated cleared, so each length left unset by Block (data missing) stays
        // 0 next to its null pointer.
        var m = (SVOSpecialInfo*)AllocVec(112, 1);
        m->version = 1;
        m->owned = 1;
        m->ExifInfo = Block(exif, &m->ExifLen);
        m->XmpPacketInfo = Block(xmp, &m->XmpPacketLen);
        m->IptcInfo = Block(iptc, &m->IptcLen);
        var profile = new MemoryStream();
        foreach (var chunk in icc.Values)
            profile.Write(chunk, 0, chunk.Length);
        m->ICCProfile = Block(icc.Count > 0 ? profile.ToArray() : null, &m->ICCLen);
        if (comment != null)
            m->MetaComment = _stringtochar(Encoding.Default.GetString(comment).TrimEnd('\0'));
        var le = false;
        // OrientInfo starts at the file's orientation value, or 0 when the EXIF block has no
        // orientation tag.
        var at = exif != null ? OrientationPos(exif, out le) : -1;
        m->OrientInfo = at >= 0 ? Word(exif, at, le) : 0;
        return m;
    }

    /// <summary>
    /// Walks image resources: "8BIM", a 2-byte id, a Pascal name, a 4-byte size and the data padded
    /// to even. Returns the data of the first resource with that id, or null.
    /// </summary>
    private static byte[] Find8BIM(byte[] d, int pos, int end, int id)
    {
        while (pos + 12 <= end && Starts(d, pos, "8BIM"))
        {
            var name = d[pos + 6];
            // The name's length byte plus its text is padded to an even count. For example, length
            // 3 takes 1 + 3 = 4 bytes, and (3 + 2) & ~1 = 4.
            var at = pos + 6 + ((name + 2) & ~1); // Pascal name, padded to an even length
            if (at + 4 > end)
                break;
            var size = BE32(d, at);
            // A negative size or one running past the segment ends the walk instead of reading
            // outside it.
            if (size < 0 || at + 4 + size > end)
                break;
            if (Word(d, pos + 4, false) == id)
                return Slice(d, at + 4, size);
            // Resource data is padded to an even length, so an odd size skips one more byte.
            pos = at + 4 + ((size + 1) & ~1);
        }
        return null;
    }

    /// <summary>
    /// Copies bytes into memory from AllocVec, so the record's blocks can be released with FreeVec.
    /// Empty or null input gives null and leaves *len unchanged.
    /// </summary>
    private static unsafe byte* Block(byte[] data, uint* len)
    {
        if (data == null || data.Length == 0)
            return null;
        var mem = (byte*)AllocVec((uint)data.Length, 0);
        Marshal.Copy(data, 0, (IntPtr)mem, data.Length);
        *len = (uint)data.Length;
        return mem;
    }

    /// <summary>
    /// The reverse of Block: null when the pointer is null or the length is 0, which lets callers
    /// chain alternatives with ??.
    /// </summary>
    private static unsafe byte[] Bytes(byte* mem, uint len)
    {
        if (mem == null || len == 0)
            return null;
        var r = new byte[len];
        Marshal.Copy((IntPtr)mem, r, 0, (int)len);
        return r;
    }

    /// <summary>Where the value of the orientation tag (0x0112, IFD0) lies in an "Exif\0\0" block, or -1.</summary>
    private static int OrientationPos(byte[] e, out bool le)
    {
        // Bytes 6 and 7 (just past "Exif\0\0") hold the TIFF byte-order mark; "II" is
        // little-endian.
        le = e.Length > 8 && e[6] == 'I';
        if (e.Length < 14)
            return -1;
        // The 32-bit IFD0 offset at bytes 10..13 is counted from the TIFF header, which is 6 bytes
        // into the block. It is put together from two words in the block's byte order.
        var ifd = 6 + (le ? Word(e, 10, le) | Word(e, 12, le) << 16 : Word(e, 10, le) << 16 | Word(e, 12, le));
        if (ifd < 6 || ifd + 2 > e.Length)
            return -1;
        // IFD entries are 12 bytes and follow the 2-byte entry count. The value field sits 8 bytes
        // into an entry, which gives ifd + 2 + 8 + i × 12.
        for (int i = 0, n = Word(e, ifd, le); i < n && ifd + 14 + i * 12 <= e.Length; i++)
            if (Word(e, ifd + 2 + i * 12, le) == 0x0112)
                return ifd + 10 + i * 12;
        return -1;
    }

    /// <summary>
    /// Writes the image in the named format: BMP, PNG, GIF (palette images as indexed bitmaps;
    /// 48 / 64 bit as 16-bit PNG, other formats get 8 bits per channel), JPEG (quality 1..100,
    /// no palette or alpha), TIFF (24 / 32 bit), RAW (the pixel data) or RAWMeta (the block of
    /// the record that sub names: EXIF, IPTC, XMP or ICC). meta is written where the format holds
    /// it (JPEG); null writes none.
    /// </summary>
    internal static unsafe uint SV_SaveFile(SV_GfxBuffer* p, string path, string format, string sub, SVOSpecialInfo* meta, int quality)
    {
        // RAWMeta writes only the record, so it is the one format that accepts a null buffer.
        if (p == null && format != "RAWMeta")
            return 9;
        Progress(10);
        byte[] data;
        switch (format)
        {
            case "RAW":
                data = Bytes(p->pixelData, p->dataSize);
                break;
            case "RAWMeta":
                if (meta == null)
                    return 12;
                switch (sub)
                {
                    case "IPTC":
                        data = Bytes(meta->IptcInfo, meta->IptcLen);
                        break;
                    case "XMP":
                        // The XMP packet is preferred, with the XMP block as fallback, the same
                        // choice SV_GetXmp makes.
                        data = Bytes(meta->XmpPacketInfo, meta->XmpPacketLen) ?? Bytes(meta->XmpInfo, meta->XmpLen);
                        break;
                    case "ICC":
                        data = Bytes(meta->ICCProfile, meta->ICCLen);
                        break;
                    // An unknown or missing sub writes the EXIF block.
                    default:
                        data = Bytes(meta->ExifInfo, meta->ExifLen);
                        break;
                }
                if (data == null)
                    return 12;
                break;
            // The when guard sends 48- and 64-bit buffers to the 16-bit PNG writer. Other formats
            // get them reduced to 8 bits per channel by SV_BufferToFileBitmap.
            case "PNG" when p->D == 48 || p->D == 64:
                data = SavePng16(p);
                break;
            default:
                ImageFormat kind;
                switch (format)
                {
                    case "BMP":
                        kind = ImageFormat.Bmp;
                        break;
                    case "PNG":
                        kind = ImageFormat.Png;
                        break;
                    case "GIF":
                        kind = ImageFormat.Gif;
                        break;
                    case "TIFF":
                        kind = ImageFormat.Tiff;
                        break;
                    case "JPEG":
                        kind = ImageFormat.Jpeg;
                        break;
                    default:
                        return 7;
                }
                var ms = new MemoryStream();
                // Indexed bitmaps are used for BMP, PNG and GIF, and an alpha channel for PNG,
                // TIFF and GIF. JPEG always gets 24-bit RGB.
                using (var bmp = SV_BufferToFileBitmap(p, format == "BMP" || format == "PNG" || format == "GIF", format == "PNG" || format == "TIFF" || format == "GIF"))
                {
                    Progress(50);
                    if (kind == ImageFormat.Jpeg)
                    {
                        // A quality parameter can only be passed to the encoder object itself, so
                        // the JPEG encoder is looked up by its FormatID.
                        var codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == kind.Guid);
                        var args = new EncoderParameters(1);
                        args.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                        bmp.Save(ms, codec, args);
                    }
                    else
                        bmp.Save(ms, kind);
                }
                data = ms.ToArray();
                if (kind == ImageFormat.Jpeg && meta != null)
                {
                    // The segments go between the 2-byte SOI marker and the rest of the encoder's
                    // output, so they come before its frame data.
                    var segments = JpegSegments(meta);
                    var all = new byte[data.Length + segments.Length];
                    Array.Copy(data, all, 2);
                    Array.Copy(segments, 0, all, 2, segments.Length);
                    Array.Copy(data, 2, all, 2 + segments.Length, data.Length - 2);
                    data = all;
                }
                break;
        }
        try
        {
            File.WriteAllBytes(path, data);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
        {
            // Nothing is written for format, encoder or metadata failures, because those return
            // before this point; this covers only the file write itself.
            return 6;
        }
        Progress(100);
        return 0;
    }

    /// <summary>A bitmap of the depth of the buffer: indexed for palette images (when asked), ARGB
    /// with alpha (when asked), otherwise 24 bit; as handed to an encoder or the clipboard.</summary>
    internal static unsafe Bitmap SV_BufferToFileBitmap(SV_GfxBuffer* p, bool indexed, bool withAlpha)
    {
        if (p->D <= 8 && indexed)
        {
            // Depth 1 maps to 1 bpp, depths 2..4 to 4 bpp and 5..8 to 8 bpp, the indexed formats
            // GDI+ offers.
            var pf = PixelFormat.Format8bppIndexed;
            if (p->D == 1)
            {
                pf = PixelFormat.Format1bppIndexed;
            }
            else if (p->D <= 4)
            {
                pf = PixelFormat.Format4bppIndexed;
            }
            var ib = new Bitmap(p->width, p->height, pf);
            var pal = ib.Palette;
            // The bitmap's palette has 2, 16 or 256 entries, and each takes the first three of the
            // four bytes of the buffer's palette entry.
            for (var i = 0; i < pal.Entries.Length; i++)
                pal.Entries[i] = Color.FromArgb(p->palette[i * 4], p->palette[i * 4 + 1], p->palette[i * 4 + 2]);
            ib.Palette = pal;
            var bits = Image.GetPixelFormatSize(pf);
            var data = ib.LockBits(new Rectangle(0, 0, p->width, p->height), ImageLockMode.WriteOnly, pf);
            for (var y = 0; y < p->height; y++)
            {
                var row = (byte*)data.Scan0 + (long)y * data.Stride;
                var src = p->pixelData + (long)y * p->bytesPerLine;
                // Pixels are packed most significant first: at 4 bits an even x fills the high
                // nibble, and at 1 bit x = 0 is bit 7.
                for (var x = 0; x < p->width; x++)
                    if (bits == 8) row[x] = src[x];
                    else if (bits == 4) row[x >> 1] |= (byte)((x & 1) == 0 ? src[x] << 4 : src[x] & 15);
                    else row[x >> 3] |= (byte)((src[x] & 1) << (7 - (x & 7)));
            }
            ib.UnlockBits(data);
            return ib;
        }
        if ((p->D == 32 || p->D == 64) && withAlpha)
            return SV_BufferToBitmap(p, true);
        var rgb = new Bitmap(p->width, p->height, PixelFormat.Format24bppRgb);
        var locked = rgb.LockBits(new Rectangle(0, 0, p->width, p->height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
        // GDI+ stores 24-bit pixels in B, G, R order. SV_GetPixel gives the colour of any depth,
        // and its alpha is dropped here.
        for (var y = 0; y < p->height; y++)
            for (var x = 0; x < p->width; x++)
            {
                var px = (byte*)locked.Scan0 + (long)y * locked.Stride + x * 3;
                SV_GetPixel(p, x, y, out var r, out var g, out var b, out _);
                px[0] = (byte)b;
                px[1] = (byte)g;
                px[2] = (byte)r;
            }
        rgb.UnlockBits(locked);
        return rgb;
    }

    /// <summary>A 16-bit RGB or RGBA PNG of a 48- or 64-bit buffer.</summary>
    private static unsafe byte[] SavePng16(SV_GfxBuffer* p)
    {
        // A 48-bit buffer gives 3 channels and a 64-bit one 4, so a row is width × ch × 2 bytes.
        int ch = p->rawDataSize / 16, stride = p->width * ch * 2;
        var raw = new byte[(stride + 1) * p->height];
        for (var y = 0; y < p->height; y++)
        {
            var src = (ushort*)(p->pixelData + (long)y * p->bytesPerLine);
            for (var i = 0; i < p->width * ch; i++)
            {
                // Each row's leading filter byte stays 0 (filter None), and samples are stored
                // big-endian.
                raw[y * (stride + 1) + 1 + i * 2] = (byte)(src[i] >> 8);
                raw[y * (stride + 1) + 2 + i * 2] = (byte)src[i];
            }
        }
        var z = new MemoryStream();
        // 0x78 0x01 is a valid zlib header for raw deflate data. The leave-open flag keeps z
        // usable for the Adler-32 trailer.
        z.WriteByte(0x78);
        z.WriteByte(0x01);
        using (var deflate = new DeflateStream(z, CompressionMode.Compress, true))
            deflate.Write(raw, 0, raw.Length);
        // Adler-32 of the uncompressed data: s1 sums the bytes from 1 and s2 sums the s1 values,
        // both modulo 65521. It is written as s2:s1, big-endian.
        uint s1 = 1, s2 = 0;
        foreach (var b in raw)
        {
            s1 = (s1 + b) % 65521;
            s2 = (s2 + s1) % 65521;
        }
        WriteBE32(z, (int)(s2 << 16 | s1));
        var o = new MemoryStream();
        o.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
        var ihdr = new MemoryStream();
        WriteBE32(ihdr, p->width);
        WriteBE32(ihdr, p->height);
        // Bit depth 16, colour type 6 (RGBA) or 2 (RGB), then compression, filter and interlace
        // methods all 0.
        ihdr.Write(new byte[] { 16, (byte)(ch == 4 ? 6 : 2), 0, 0, 0 }, 0, 5);
        PngChunk(o, "IHDR", ihdr.ToArray());
        PngChunk(o, "IDAT", z.ToArray());
        PngChunk(o, "IEND", new byte[0]);
        return o.ToArray();
    }

    private static void WriteBE32(Stream s, int v)
    {
        s.WriteByte((byte)(v >> 24));
        s.WriteByte((byte)(v >> 16));
        s.WriteByte((byte)(v >> 8));
        s.WriteByte((byte)v);
    }

    private static void PngChunk(Stream s, string type, byte[] data)
    {
        WriteBE32(s, data.Length);
        var body = Latin1.GetBytes(type);
        // CRC-32 with the reflected polynomial 0xEDB88320, covering the chunk type and data but
        // not the length. It starts at all ones and is inverted at the end.
        var crc = ~0U;
        foreach (var b in Concat(body, data))
        {
            crc ^= b;
            for (var k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        s.Write(body, 0, 4);
        s.Write(data, 0, data.Length);
        WriteBE32(s, (int)~crc);
    }

    private static byte[] Concat(params byte[][] parts)
    {
        var o = new MemoryStream();
        foreach (var part in parts)
            o.Write(part, 0, part.Length);
        return o.ToArray();
    }

    /// <summary>The record as JPEG segments (APP1 EXIF and XMP, APP13 IPTC, APP2 ICC, COM) to follow SOI.</summary>
    private static unsafe byte[] JpegSegments(SVOSpecialInfo* m)
    {
        var o = new MemoryStream();
        void Segment(int marker, byte[] data)
        {
            // A segment's length field is 16 bits and includes its own 2 bytes, so payloads over
            // 65533 bytes are silently left out.
            if (data == null || data.Length > 65533)
                return;
            o.Write(new byte[] { 0xFF, (byte)marker, (byte)((data.Length + 2) >> 8), (byte)(data.Length + 2) }, 0, 4);
            o.Write(data, 0, data.Length);
        }
        var exif = Bytes(m->ExifInfo, m->ExifLen);
        // The header is added when a block lacks it, so the APP1 payload always starts with
        // "Exif\0\0".
        if (exif != null && !Starts(exif, 0, "Exif\0\0"))
            exif = Concat(Latin1.GetBytes("Exif\0\0"), exif);
        var le = false;
        var at = exif != null ? OrientationPos(exif, out le) : -1;
        if (at >= 0 && m->OrientInfo != 0)
        {
            // The pixels may have been turned upright (Fix Orientation sets 1): the tag follows the record.
            exif[at + (le ? 0 : 1)] = (byte)m->OrientInfo;
            exif[at + (le ? 1 : 0)] = 0;
        }
        Segment(0xE1, exif);
        var xmp = Bytes(m->XmpPacketInfo, m->XmpPacketLen) ?? Bytes(m->XmpInfo, m->XmpLen);
        if (xmp != null)
            Segment(0xE1, Concat(Latin1.GetBytes(XmpNamespace), xmp));
        var iptc = Bytes(m->IptcInfo, m->IptcLen);
        if (iptc != null)
        {
            var size = new MemoryStream();
            WriteBE32(size, iptc.Length);
            // IPTC is wrapped as resource 0x0404 with an empty name (two zero bytes), a 4-byte
            // big-endian size and a pad byte when the data length is odd.
            Segment(0xED, Concat(Latin1.GetBytes("Photoshop 3.0\08BIM\x04\x04\0\0"), size.ToArray(), iptc, new byte[iptc.Length & 1]));
        }
        var icc = Bytes(m->ICCProfile, m->ICCLen);
        // 65519 bytes per chunk plus the 14-byte header fills the 65533-byte limit exactly. For
        // example, a 100000-byte profile gives (100000 + 65518) / 65519 = 2 chunks, of 65519 and
        // 34481 bytes.
        for (int i = 0, count = icc != null ? (icc.Length + 65518) / 65519 : 0; i < count; i++)
        {
            var chunk = Slice(icc, i * 65519, Math.Min(65519, icc.Length - i * 65519));
            Segment(0xE2, Concat(Latin1.GetBytes("ICC_PROFILE\0"), new[] { (byte)(i + 1), (byte)count }, chunk));
        }
        if (m->MetaComment != null)
            Segment(0xFE, Encoding.Default.GetBytes(_chartostring(m->MetaComment)));
        return o.ToArray();
    }
}
