using System;
using System.Collections.Generic;

/// <summary>The operators of the area group.</summary>
internal static unsafe partial class SVOperators
{
    /// <summary>
    /// The rectangle an area operator works on: the values handed on (Left, Top, Width, Height),
    /// else the area rectangle; when the source is the area copy itself (its size is the area's)
    /// that is all of it. False when nothing of it lies inside the source.
    /// </summary>
    private static bool AreaRect(SVPContext c, out int l, out int t, out int w, out int h)
    {
        var p = c.Source;
        var inArea = p->width == c.AreaW && p->height == c.AreaH;
        l = c.Int("Left", inArea ? 0 : c.AreaL);
        t = c.Int("Top", inArea ? 0 : c.AreaT);
        w = c.Int("Width", c.AreaW);
        h = c.Int("Height", c.AreaH);
        return ClipRect(p, ref l, ref t, ref w, ref h);
    }

    /// <summary>Clips the rectangle to the buffer; false when nothing is left.</summary>
    internal static bool ClipRect(SV_GfxBuffer* p, ref int l, ref int t, ref int w, ref int h)
    {
        if (l < 0)
        {
            w += l;
            l = 0;
        }
        if (t < 0)
        {
            h += t;
            t = 0;
        }
        w = Math.Min(w, p->width - l);
        h = Math.Min(h, p->height - t);
        return w > 0 && h > 0;
    }

    /// <summary>A new buffer with the part l, t, w, h of p (same depth and palette); null when it lies outside or memory runs out.</summary>
    internal static SV_GfxBuffer* CropBuffer(SV_GfxBuffer* p, int l, int t, int w, int h)
    {
        SV_GfxBuffer* r;
        if (!ClipRect(p, ref l, ref t, ref w, ref h) || Module1.SVSUP_AllocGfxBuffer(&r, (uint)w, (uint)h, (uint)p->D, p->type) != 0)
            return null;
        if (p->palette != null)
            Module1.CopyMem(p->palette, r->palette, 256 * 4);
        r->viewModes = p->viewModes;
        r->modeInfo[201] = p->modeInfo[201];
        var bpp = p->rawDataSize / 8;
        for (var y = 0; y < h; y++)
            Module1.CopyMem(p->pixelData + (long)(t + y) * p->bytesPerLine + (long)l * bpp, r->pixelData + (long)y * r->bytesPerLine, (uint)(w * bpp));
        return r;
    }

    /// <summary>
    /// Puts src into dst at l, t, as much as fits. Pixels of the same storage are copied as they
    /// are; others are converted (true colour by value, palette images to the nearest entry).
    /// </summary>
    internal static void PasteBuffer(SV_GfxBuffer* dst, SV_GfxBuffer* src, int l, int t)
    {
        int x0 = Math.Max(0, -l), y0 = Math.Max(0, -t);
        int w = Math.Min(src->width, dst->width - l), h = Math.Min(src->height, dst->height - t);
        int sb = src->rawDataSize / 8, db = dst->rawDataSize / 8;
        var nearest = new Dictionary<int, byte>();
        for (var y = y0; y < h; y++)
        {
            var d = dst->pixelData + (long)(t + y) * dst->bytesPerLine + (long)l * db;
            if (sb == db && (sb != 1 || SamePalette(dst, src)))
            {
                Module1.CopyMem(src->pixelData + (long)y * src->bytesPerLine + (long)x0 * sb, d + (long)x0 * db, (uint)((w - x0) * sb));
                continue;
            }
            for (var x = x0; x < w; x++)
            {
                Module1.SV_GetPixel(src, x, y, out var r, out var g, out var b, out var a);
                var px = d + (long)x * db;
                if (db == 1)
                {
                    var key = (r << 16) | (g << 8) | b;
                    if (!nearest.TryGetValue(key, out var index))
                        nearest[key] = index = NearestPen(dst, r, g, b);
                    px[0] = index;
                }
                else if (db <= 4)
                {
                    px[0] = (byte)r;
                    px[1] = (byte)g;
                    px[2] = (byte)b;
                    if (db == 4) px[3] = (byte)a;
                }
                else
                {
                    var wd = (ushort*)px;
                    if (sb >= 6)
                    {
                        var sw = (ushort*)(src->pixelData + (long)y * src->bytesPerLine + (long)x * sb);
                        wd[0] = sw[0];
                        wd[1] = sw[1];
                        wd[2] = sw[2];
                    }
                    else
                    {
                        wd[0] = (ushort)(r * 257);
                        wd[1] = (ushort)(g * 257);
                        wd[2] = (ushort)(b * 257);
                    }
                    if (db == 8) wd[3] = (ushort)(a * 257);
                }
            }
        }
    }

    private static bool SamePalette(SV_GfxBuffer* a, SV_GfxBuffer* b)
    {
        for (var i = 0; i < Math.Min(a->paletteSize, b->paletteSize) * 4; i++)
            if (a->palette[i] != b->palette[i])
                return false;
        return b->paletteSize <= a->paletteSize;
    }

    /// <summary>The palette entry of p nearest to the colour.</summary>
    private static byte NearestPen(SV_GfxBuffer* p, int r, int g, int b)
    {
        int best = 0, bestDist = int.MaxValue;
        for (var i = 0; i < Math.Min(256, p->paletteSize); i++)
        {
            var q = p->palette + i * 4;
            int dr = q[0] - r, dg = q[1] - g, db = q[2] - b, dist = dr * dr + dg * dg + db * db;
            if (dist < bestDist)
            {
                bestDist = dist;
                best = i;
            }
        }
        return (byte)best;
    }

    /// <summary>Keeps only the rectangle (Left, Top, Width, Height or the area).</summary>
    private static uint Crop(SVPContext c)
    {
        if (!AreaRect(c, out var l, out var t, out var w, out var h))
            return 11;
        c.Result = CropBuffer(c.Source, l, t, w, h);
        return c.Result != null ? 0U : 3U;
    }

    /// <summary>
    /// Erases the rectangle (Left, Top, Width, Height or the area) to the background: black,
    /// palette index 0, alpha 0; with Inverse set, all but the rectangle.
    /// </summary>
    private static uint Erase(SVPContext c)
    {
        var p = c.Source;
        var inverse = c.Int("Inverse", 0) != 0;
        if (!AreaRect(c, out var l, out var t, out var w, out var h))
        {
            if (!inverse)
                return 11;
            l = t = w = h = 0;
        }
        var bpp = p->rawDataSize / 8;
        for (var y = 0; y < p->height; y++)
        {
            var row = p->pixelData + (long)y * p->bytesPerLine;
            var inside = y >= t && y < t + h;
            if (inverse && !inside)
                Module1.memset(row, 0, (uint)p->bytesPerLine);
            else if (inverse)
            {
                Module1.memset(row, 0, (uint)(l * bpp));
                Module1.memset(row + (l + w) * bpp, 0, (uint)((p->width - l - w) * bpp));
            }
            else if (inside)
                Module1.memset(row + l * bpp, 0, (uint)(w * bpp));
        }
        return 0;
    }
}
