using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

/// <summary>The operators of the depth group: palette and true-colour conversions, palette work.</summary>
internal static unsafe partial class SVOperators
{
    /// <summary>Any depth to 8 bits per channel: 24 bit, or 32 bit when the image has alpha.</summary>
    private static uint AnyTo24Bit(SVPContext c) => ToTrueColor(c, HasAlpha(c.Source) ? 32 : 24);

    /// <summary>Any depth to 16 bits per channel: 48 bit, or 64 bit when the image has alpha.</summary>
    private static uint AnyTo48Bit(SVPContext c) => ToTrueColor(c, HasAlpha(c.Source) ? 64 : 48);

    private static uint ToTrueColor(SVPContext c, int depth)
    {
        var s = c.Source;
        if (s->D == depth)
            return 0;
        SV_GfxBuffer* d;
        var rc = Module1.SVSUP_AllocGfxBuffer(&d, (uint)s->width, (uint)s->height, (uint)depth, s->type);
        if (rc != 0)
            return rc;
        int sb = s->rawDataSize / 8, db = depth / 8, channels = HasAlpha(d) ? 4 : 3;
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
            {
                var sp = s->pixelData + (long)y * s->bytesPerLine + x * sb;
                var dp = d->pixelData + (long)y * d->bytesPerLine + x * db;
                for (var k = 0; k < channels; k++)
                {
                    // Every channel as 16 bits: 8-bit values times 257 (255 -> 65535), palette through the palette.
                    int v;
                    if (sb == 1)
                    {
                        v = s->palette[sp[0] * 4 + k] * 257;
                    }
                    else if (sb <= 4)
                    {
                        v = sp[k] * 257;
                    }
                    else
                    {
                        v = ((ushort*)sp)[k];
                    }
                    if (db <= 4)
                        dp[k] = (byte)(v >> 8);
                    else
                        ((ushort*)dp)[k] = (ushort)v;
                }
            }
        c.Result = d;
        return 0;
    }

    /// <summary>Best pen: 2^Bits colours chosen from the image, each pixel its nearest pen.</summary>
    private static uint DitherFix24(SVPContext c) => ToPalette(c, c.Int("Bits", 8), false);

    /// <summary>The same palette with Floyd-Steinberg error diffusion.</summary>
    private static uint Dither24Bit(SVPContext c) => ToPalette(c, c.Int("Bits", 8), true);

    private static uint ToPalette(SVPContext c, int bits, bool diffuse)
    {
        if (bits < 1 || bits > 8)
            return 13;
        var rgb = ReadRgb(c.Source);
        return Remap(c, rgb, ChoosePalette(rgb, 1 << bits), bits, diffuse);
    }

    /// <summary>Maps the image onto the palette of a reference image file (Reference), with error diffusion.</summary>
    private static uint PaletteDither(SVPContext c)
    {
        var path = c.Text("Reference", null);
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
            return 4;
        SV_GfxBuffer* r;
        var rc = Module1.SV_LoadFile(path, &r, null, out _);
        if (rc != 0)
            return rc;
        int bits = 8;
        int[] pal;
        if (r->D <= 8)
        {
            // A palette image lends its own palette; a true-colour one its best 256 colours.
            bits = r->D;
            pal = new int[r->paletteSize];
            for (var i = 0; i < pal.Length; i++)
                pal[i] = r->palette[i * 4] << 16 | r->palette[i * 4 + 1] << 8 | r->palette[i * 4 + 2];
        }
        else
            pal = ChoosePalette(ReadRgb(r), 256);
        Module1.SVSUP_FreeGfxBuffer(r);
        return Remap(c, ReadRgb(c.Source), pal, bits, true);
    }

    /// <summary>The 8-bit colour of every pixel as 0xRRGGBB, row by row.</summary>
    private static int[] ReadRgb(SV_GfxBuffer* p)
    {
        var rgb = new int[p->width * p->height];
        for (int y = 0, i = 0; y < p->height; y++)
            for (var x = 0; x < p->width; x++)
            {
                Module1.SV_GetPixel(p, x, y, out var r, out var g, out var b, out _);
                rgb[i++] = r << 16 | g << 8 | b;
            }
        return rgb;
    }

    /// <summary>
    /// Up to count colours of the image's own: all of them when there are no more, otherwise by
    /// median cut (the box of colours with the widest spread times its pixels is split at its
    /// median until there are count boxes; each gives its mean colour).
    /// </summary>
    private static int[] ChoosePalette(int[] rgb, int count)
    {
        var histogram = new Dictionary<int, int>();
        foreach (var v in rgb)
        {
            histogram.TryGetValue(v, out var n);
            histogram[v] = n + 1;
        }
        var keys = new int[histogram.Count];
        var pops = new int[histogram.Count];
        histogram.Keys.CopyTo(keys, 0);
        histogram.Values.CopyTo(pops, 0);
        Array.Sort(keys, pops);
        if (keys.Length <= count)
            return keys;
        var boxes = new List<Box> { MakeBox(keys, pops, 0, keys.Length) };
        while (boxes.Count < count)
        {
            var best = -1;
            for (var i = 0; i < boxes.Count; i++)
                if (boxes[i].End - boxes[i].Start > 1 && (best < 0 || boxes[i].Score > boxes[best].Score))
                    best = i;
            if (best < 0)
                break;
            var box = boxes[best];
            var shift = box.Shift;
            Array.Sort(keys, pops, box.Start, box.End - box.Start,
                Comparer<int>.Create((a, b) => ((a >> shift) & 255).CompareTo((b >> shift) & 255)));
            long half = 0;
            var m = box.Start;
            while (m < box.End - 1 && (half += pops[m]) * 2 < box.Pop)
                m++;
            m = Math.Max(box.Start + 1, Math.Min(box.End - 1, m + 1));
            boxes[best] = MakeBox(keys, pops, box.Start, m);
            boxes.Add(MakeBox(keys, pops, m, box.End));
        }
        var pal = new int[boxes.Count];
        for (var i = 0; i < boxes.Count; i++)
        {
            long r = 0, g = 0, b = 0, n = boxes[i].Pop;
            for (var k = boxes[i].Start; k < boxes[i].End; k++)
            {
                r += (long)(keys[k] >> 16 & 255) * pops[k];
                g += (long)(keys[k] >> 8 & 255) * pops[k];
                b += (long)(keys[k] & 255) * pops[k];
            }
            pal[i] = (int)((r + n / 2) / n) << 16 | (int)((g + n / 2) / n) << 8 | (int)((b + n / 2) / n);
        }
        return pal;
    }

    private struct Box
    {
        public int Start, End, Shift;
        public long Pop, Score;
    }

    private static Box MakeBox(int[] keys, int[] pops, int start, int end)
    {
        var box = new Box { Start = start, End = end };
        int[] lo = { 255, 255, 255 }, hi = { 0, 0, 0 };
        for (var k = start; k < end; k++)
        {
            box.Pop += pops[k];
            for (var ch = 0; ch < 3; ch++)
            {
                var v = keys[k] >> (16 - 8 * ch) & 255;
                lo[ch] = Math.Min(lo[ch], v);
                hi[ch] = Math.Max(hi[ch], v);
            }
        }
        var range = -1;
        for (var ch = 0; ch < 3; ch++)
            if (hi[ch] - lo[ch] > range)
            {
                range = hi[ch] - lo[ch];
                box.Shift = 16 - 8 * ch;
            }
        box.Score = (range + 1) * box.Pop;
        return box;
    }

    private static byte Nearest(int[] pal, int r, int g, int b)
    {
        int best = 0, bestDist = int.MaxValue;
        for (var i = 0; i < pal.Length; i++)
        {
            int dr = (pal[i] >> 16 & 255) - r, dg = (pal[i] >> 8 & 255) - g, db = (pal[i] & 255) - b;
            var dist = dr * dr + dg * dg + db * db;
            if (dist < bestDist)
            {
                bestDist = dist;
                best = i;
            }
        }
        return (byte)best;
    }

    /// <summary>
    /// A new image of depth bits with the palette pal, each pixel the pen nearest to its colour;
    /// with diffuse the error of each pixel is spread onto its neighbours (Floyd-Steinberg).
    /// </summary>
    private static uint Remap(SVPContext c, int[] rgb, int[] pal, int bits, bool diffuse)
    {
        int w = c.Source->width, h = c.Source->height;
        SV_GfxBuffer* d;
        var rc = Module1.SVSUP_AllocGfxBuffer(&d, (uint)w, (uint)h, (uint)bits, c.Source->type);
        if (rc != 0)
            return rc;
        for (var i = 0; i < pal.Length; i++)
        {
            d->palette[i * 4] = (byte)(pal[i] >> 16);
            d->palette[i * 4 + 1] = (byte)(pal[i] >> 8);
            d->palette[i * 4 + 2] = (byte)pal[i];
            d->palette[i * 4 + 3] = 255;
        }
        var cache = new Dictionary<int, byte>();
        var cur = new int[(w + 2) * 3];
        var next = new int[(w + 2) * 3];
        var ch = new int[3];
        for (var y = 0; y < h; y++)
        {
            for (var x = 0; x < w; x++)
            {
                var v = rgb[y * w + x];
                for (var k = 0; k < 3; k++)
                    ch[k] = Math.Max(0, Math.Min(255, (v >> (16 - 8 * k) & 255) + cur[(x + 1) * 3 + k] / 16));
                var key = ch[0] << 16 | ch[1] << 8 | ch[2];
                if (!cache.TryGetValue(key, out var pen))
                    cache[key] = pen = Nearest(pal, ch[0], ch[1], ch[2]);
                d->pixelData[(long)y * d->bytesPerLine + x] = pen;
                if (!diffuse)
                    continue;
                for (var k = 0; k < 3; k++)
                {
                    // The error in sixteenths: 7 right, 3 down-left, 5 down, 1 down-right.
                    var e = ch[k] - (pal[pen] >> (16 - 8 * k) & 255);
                    cur[(x + 2) * 3 + k] += e * 7;
                    next[x * 3 + k] += e * 3;
                    next[(x + 1) * 3 + k] += e * 5;
                    next[(x + 2) * 3 + k] += e;
                }
            }
            (cur, next) = (next, cur);
            Array.Clear(next, 0, next.Length);
        }
        c.Result = d;
        return 0;
    }

    /// <summary>
    /// Two colours, dithered along a Hilbert curve: the grey error of each pixel goes on to the
    /// next pixel of the curve. Background 1: colour 0 is black, 0: colour 0 is white.
    /// </summary>
    private static uint HilbertDither(SVPContext c)
    {
        var s = c.Source;
        int w = s->width, h = s->height;
        var black = c.Int("Background", 1) != 0;
        SV_GfxBuffer* d;
        var rc = Module1.SVSUP_AllocGfxBuffer(&d, (uint)w, (uint)h, 1, s->type);
        if (rc != 0)
            return rc;
        for (var k = 0; k < 3; k++)
        {
            d->palette[k] = (byte)(black ? 0 : 255);
            d->palette[4 + k] = (byte)(black ? 255 : 0);
        }
        d->palette[3] = d->palette[7] = 255;
        // Squares of the curve along the longer side, each as wide as the shorter side (rounded up to a power of 2).
        var side = 1;
        while (side < Math.Min(w, h))
            side <<= 1;
        var err = 0;
        for (var t = 0; t < Math.Max(w, h); t += side)
            for (var i = 0; i < side * side; i++)
            {
                HilbertPoint(side, i, out var x, out var y);
                if (w >= h)
                    x += t;
                else
                    y += t;
                if (x >= w || y >= h)
                    continue;
                Module1.SV_GetPixel(s, x, y, out var r, out var g, out var b, out _);
                var v = (r * 299 + g * 587 + b * 114) / 1000 + err;
                var white = v >= 128;
                err = v - (white ? 255 : 0);
                d->pixelData[(long)y * d->bytesPerLine + x] = (byte)(white == black ? 1 : 0);
            }
        c.Result = d;
        return 0;
    }

    /// <summary>Point i of the Hilbert curve through a side x side square (side a power of 2).</summary>
    private static void HilbertPoint(int side, int i, out int x, out int y)
    {
        x = y = 0;
        for (var s = 1; s < side; s *= 2, i /= 4)
        {
            int rx = 1 & (i / 2), ry = 1 & (i ^ rx);
            if (ry == 0)
            {
                if (rx == 1)
                {
                    x = s - 1 - x;
                    y = s - 1 - y;
                }
                (x, y) = (y, x);
            }
            x += s * rx;
            y += s * ry;
        }
    }

    /// <summary>
    /// Drops the unused and the doubled palette entries and renumbers the pixels; the depth
    /// becomes the smallest that holds the entries left.
    /// </summary>
    private static uint OptimizePalette(SVPContext c)
    {
        var s = c.Source;
        if (s->D > 8)
            return 8;
        var used = new bool[256];
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
                used[s->pixelData[(long)y * s->bytesPerLine + x]] = true;
        var map = new byte[256];
        var colours = new List<uint>();
        for (var i = 0; i < 256; i++)
            if (used[i])
            {
                var colour = ((uint*)s->palette)[i];
                var n = colours.IndexOf(colour);
                if (n < 0)
                {
                    n = colours.Count;
                    colours.Add(colour);
                }
                map[i] = (byte)n;
            }
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
            {
                var px = s->pixelData + (long)y * s->bytesPerLine + x;
                *px = map[*px];
            }
        for (var i = 0; i < 256; i++)
            ((uint*)s->palette)[i] = i < colours.Count ? colours[i] : 0;
        var bits = 1;
        while (1 << bits < colours.Count)
            bits++;
        s->D = bits;
        s->paletteCount = 0;
        return 0;
    }

    /// <summary>Reverses the order of the palette entries; the pixel values stay.</summary>
    private static uint InvertPalette(SVPContext c)
    {
        var s = c.Source;
        if (s->D > 8)
            return 8;
        var pal = (uint*)s->palette;
        for (int i = 0, j = s->paletteSize - 1; i < j; i++, j--)
            (pal[i], pal[j]) = (pal[j], pal[i]);
        return 0;
    }
}
