using System;

/// <summary>
/// The operators of the geometry group. They move whole pixels (1, 3, 4, 6 or 8 bytes), so a
/// palette image keeps its palette and the alpha stays with its pixel; only the smooth scaling
/// and the free rotation of true-colour images mix neighbouring pixels (alpha included).
/// </summary>
internal static unsafe partial class SVOperators
{
    /// <summary>Where a pixel of the result comes from: source x, y, or x &lt; 0 for background (0).</summary>
    private delegate void GeoSource(int x, int y, out int sx, out int sy);

    /// <summary>A cleared buffer of w x h with the depth, palette and flags of src.</summary>
    internal static uint GeoAllocLike(SV_GfxBuffer* src, int w, int h, int depth, out SV_GfxBuffer* result)
    {
        SV_GfxBuffer* p;
        result = null;
        var rc = Module1.SVSUP_AllocGfxBuffer(&p, (uint)w, (uint)h, (uint)depth, src->type);
        if (rc != 0)
            return rc;
        p->flags = src->flags;
        p->viewModes = src->viewModes;
        p->modeInfo[201] = src->modeInfo[201];
        if (p->palette != null && src->palette != null)
            Module1.CopyMem(src->palette, p->palette, 256 * 4);
        result = p;
        return 0;
    }

    /// <summary>Builds a w x h result whose pixels come from the source as map says.</summary>
    private static uint GeoRemap(SVPContext c, int w, int h, GeoSource map)
    {
        var s = c.Source;
        var rc = GeoAllocLike(s, w, h, s->D, out var r);
        if (rc != 0)
            return rc;
        var bpp = s->rawDataSize / 8;
        for (var y = 0; y < h; y++)
        {
            var d = r->pixelData + (long)y * r->bytesPerLine;
            for (var x = 0; x < w; x++, d += bpp)
            {
                map(x, y, out var sx, out var sy);
                if (sx < 0 || sy < 0 || sx >= s->W || sy >= s->H)
                    continue;
                var q = s->pixelData + (long)sy * s->bytesPerLine + (long)sx * bpp;
                for (var i = 0; i < bpp; i++)
                    d[i] = q[i];
            }
        }
        c.Result = r;
        return 0;
    }

    /// <summary>Same size as the source, in place through a copy (for flips and mirror copies).</summary>
    private static uint GeoInPlace(SVPContext c, GeoSource map)
    {
        var s = c.Source;
        var rc = GeoRemap(c, s->W, s->H, map);
        if (rc != 0)
            return rc;
        Module1.CopyMem(c.Result->pixelData, s->pixelData, s->dataSize);
        Module1.SVSUP_FreeGfxBuffer(c.Result);
        c.Result = null;
        return 0;
    }

    /// <summary>Angle 90, 180 or 270: turns the image clockwise by it.</summary>
    private static uint Rotate(SVPContext c)
    {
        int w = c.Source->W, h = c.Source->H;
        switch (((c.Int("Angle", 90) % 360) + 360) % 360)
        {
            case 90:
                return GeoRemap(c, h, w, (int x, int y, out int sx, out int sy) =>
                {
                    sx = y;
                    sy = h - 1 - x;
                });
            case 180:
                return GeoRemap(c, w, h, (int x, int y, out int sx, out int sy) =>
                {
                    sx = w - 1 - x;
                    sy = h - 1 - y;
                });
            case 270:
                return GeoRemap(c, h, w, (int x, int y, out int sx, out int sy) =>
                {
                    sx = w - 1 - y;
                    sy = x;
                });
            case 0: return 0;
        }
        return 13;
    }

    /// <summary>
    /// Angle (degrees, clockwise): turns the image about its centre onto a canvas that holds the
    /// whole turned image; the corners are background (black, index 0, transparent).
    /// </summary>
    private static uint RotateFree(SVPContext c)
    {
        var s = c.Source;
        var a = c.Float("Angle", 0) * Math.PI / 180;
        double cos = Math.Cos(a), sin = Math.Sin(a);
        var w = Math.Max(1, (int)Math.Ceiling(Math.Abs(s->W * cos) + Math.Abs(s->H * sin) - 1e-6));
        var h = Math.Max(1, (int)Math.Ceiling(Math.Abs(s->W * sin) + Math.Abs(s->H * cos) - 1e-6));
        var rc = GeoAllocLike(s, w, h, s->D, out var r);
        if (rc != 0)
            return rc;
        var bpp = s->rawDataSize / 8;
        for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
            {
                // back from the result to the source: the inverse (counter-clockwise) turn
                double dx = x + 0.5 - w / 2.0, dy = y + 0.5 - h / 2.0;
                var sx = dx * cos + dy * sin + s->W / 2.0 - 0.5;
                var sy = -dx * sin + dy * cos + s->H / 2.0 - 0.5;
                if (sx < -0.5 || sy < -0.5 || sx > s->W - 0.5 || sy > s->H - 0.5)
                    continue;
                GeoSample(s, sx, sy, r->pixelData + (long)y * r->bytesPerLine + (long)x * bpp);
            }
        c.Result = r;
        return 0;
    }

    /// <summary>Writes the source at (fx, fy) into d: the nearest pixel for palette images, bilinear otherwise.</summary>
    private static void GeoSample(SV_GfxBuffer* s, double fx, double fy, byte* d)
    {
        var bpp = s->rawDataSize / 8;
        if (bpp == 1)
        {
            int nx = Math.Min(s->W - 1, Math.Max(0, (int)Math.Round(fx))), ny = Math.Min(s->H - 1, Math.Max(0, (int)Math.Round(fy)));
            *d = s->pixelData[(long)ny * s->bytesPerLine + nx];
            return;
        }
        fx = Math.Min(s->W - 1, Math.Max(0, fx));
        fy = Math.Min(s->H - 1, Math.Max(0, fy));
        int x0 = (int)fx, y0 = (int)fy, x1 = Math.Min(x0 + 1, s->W - 1), y1 = Math.Min(y0 + 1, s->H - 1);
        double ax = fx - x0, ay = fy - y0;
        var wide = bpp >= 6;
        var n = wide ? bpp / 2 : bpp;
        var row0 = s->pixelData + (long)y0 * s->bytesPerLine;
        var row1 = s->pixelData + (long)y1 * s->bytesPerLine;
        double V(byte* row, int x, int i) => wide ? ((ushort*)(row + (long)x * bpp))[i] : row[(long)x * bpp + i];
        for (var i = 0; i < n; i++)
        {
            var v = (1 - ay) * ((1 - ax) * V(row0, x0, i) + ax * V(row0, x1, i)) + ay * ((1 - ax) * V(row1, x0, i) + ax * V(row1, x1, i));
            if (wide) ((ushort*)d)[i] = (ushort)(v + 0.5);
            else d[i] = (byte)(v + 0.5);
        }
    }

    /// <summary>
    /// Width x Height: scales the image. DDA 1 (and every palette image) steps through the source
    /// pixels (nearest); otherwise each result pixel is the area average of the source pixels it
    /// covers when shrinking, bilinear when enlarging.
    /// </summary>
    private static uint Resize(SVPContext c)
    {
        var s = c.Source;
        int w = c.Int("Width", s->W), h = c.Int("Height", s->H);
        if (w < 1 || h < 1)
            return 11;
        if (c.Int("DDA", 0) != 0 || s->rawDataSize == 8)
            return GeoRemap(c, w, h, (int x, int y, out int sx, out int sy) =>
            {
                sx = (int)((long)x * s->W / w);
                sy = (int)((long)y * s->H / h);
            });
        var rc = GeoAllocLike(s, w, h, s->D, out var r);
        if (rc != 0)
            return rc;
        var bpp = s->rawDataSize / 8;
        var wide = bpp >= 6;
        var n = wide ? bpp / 2 : bpp;
        var wx = GeoWeights(s->W, w);
        var wy = GeoWeights(s->H, h);
        var acc = new double[n];
        for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
            {
                Array.Clear(acc, 0, n);
                foreach (var (sy, fy) in wy[y])
                    foreach (var (sx, fx) in wx[x])
                    {
                        var q = s->pixelData + (long)sy * s->bytesPerLine + (long)sx * bpp;
                        for (var i = 0; i < n; i++)
                            acc[i] += fx * fy * (wide ? ((ushort*)q)[i] : q[i]);
                    }
                var d = r->pixelData + (long)y * r->bytesPerLine + (long)x * bpp;
                for (var i = 0; i < n; i++)
                    if (wide) ((ushort*)d)[i] = (ushort)Math.Min(65535, acc[i] + 0.5);
                    else d[i] = (byte)Math.Min(255, acc[i] + 0.5);
            }
        c.Result = r;
        return 0;
    }

    /// <summary>For each result position along one axis: the source positions and their weights (summing to 1).</summary>
    private static (int, double)[][] GeoWeights(int from, int to)
    {
        var list = new (int, double)[to][];
        var scale = (double)from / to;
        for (var i = 0; i < to; i++)
        {
            if (scale >= 1)
            {
                // box: the part of each source pixel inside [i * scale, (i + 1) * scale)
                double a = i * scale, b = a + scale;
                var cells = new System.Collections.Generic.List<(int, double)>();
                for (var k = (int)a; k < b && k < from; k++)
                {
                    var part = Math.Min(b, k + 1) - Math.Max(a, k);
                    if (part > 1e-9)
                        cells.Add((k, part / scale));
                }
                list[i] = cells.ToArray();
            }
            else
            {
                var f = Math.Min(from - 1, Math.Max(0, (i + 0.5) * scale - 0.5));
                var k = (int)f;
                list[i] = k + 1 < from ? new[] { (k, 1 - (f - k)), (k + 1, f - k) } : new[] { (k, 1.0) };
            }
        }
        return list;
    }

    /// <summary>Cuts away the border rows and columns whose pixels all equal the top left corner pixel.</summary>
    private static uint AutoBorder(SVPContext c)
    {
        var s = c.Source;
        var bpp = s->rawDataSize / 8;
        bool Same(int x, int y)
        {
            var q = s->pixelData + (long)y * s->bytesPerLine + (long)x * bpp;
            for (var i = 0; i < bpp; i++)
                if (q[i] != s->pixelData[i])
                    return false;
            return true;
        }
        bool Row(int y, int x0, int x1)
        {
            for (var x = x0; x <= x1; x++)
                if (!Same(x, y))
                    return false;
            return true;
        }
        bool Col(int x, int y0, int y1)
        {
            for (var y = y0; y <= y1; y++)
                if (!Same(x, y))
                    return false;
            return true;
        }
        int t = 0, b = s->H - 1, l = 0, r = s->W - 1;
        while (t <= b && Row(t, 0, s->W - 1)) t++;
        if (t > b)
            return 0; // all one colour: nothing but border, the image stays
        while (Row(b, 0, s->W - 1)) b--;
        while (Col(l, t, b)) l++;
        while (Col(r, t, b)) r--;
        if (t == 0 && l == 0 && b == s->H - 1 && r == s->W - 1)
            return 0;
        return GeoRemap(c, r - l + 1, b - t + 1, (int x, int y, out int sx, out int sy) =>
        {
            sx = x + l;
            sy = y + t;
        });
    }

    /// <summary>Size: adds a frame of that many background pixels (black, index 0) on each side.</summary>
    private static uint AddBorder(SVPContext c)
    {
        var n = c.Int("Size", 8);
        if (n < 0)
            return 13;
        return GeoRemap(c, c.Source->W + 2 * n, c.Source->H + 2 * n, (int x, int y, out int sx, out int sy) =>
        {
            sx = x - n;
            sy = y - n;
        });
    }

    /// <summary>Flip X: mirrors left to right.</summary>
    private static uint LeftToRight(SVPContext c)
    {
        var w = c.Source->W;
        return GeoInPlace(c, (int x, int y, out int sx, out int sy) =>
        {
            sx = w - 1 - x;
            sy = y;
        });
    }

    /// <summary>Flip Y: mirrors top to bottom.</summary>
    private static uint TopToBottom(SVPContext c)
    {
        var h = c.Source->H;
        return GeoInPlace(c, (int x, int y, out int sx, out int sy) =>
        {
            sx = x;
            sy = h - 1 - y;
        });
    }

    /// <summary>
    /// Mode 0 Point: through the centre point (the same as a 180 degree turn); 1 X-Axis: about the
    /// horizontal axis through the centre (top to bottom); 2 Y-Axis: about the vertical axis
    /// (left to right).
    /// </summary>
    private static uint Mirror(SVPContext c)
    {
        int w = c.Source->W, h = c.Source->H, mode = c.Int("Mode", 0);
        if (mode < 0 || mode > 2)
            return 13;
        return GeoInPlace(c, (int x, int y, out int sx, out int sy) =>
        {
            sx = mode == 1 ? x : w - 1 - x;
            sy = mode == 2 ? y : h - 1 - y;
        });
    }

    /// <summary>
    /// Mode 0 Vert Upper: the upper half mirrored onto the lower half; 1 Vert Lower: the lower
    /// half onto the upper; 2 Horiz Left: the left half onto the right; 3 Horiz Right: the right
    /// half onto the left. The middle row / column of an odd size stays.
    /// </summary>
    private static uint MirrorCopy(SVPContext c)
    {
        int w = c.Source->W, h = c.Source->H, mode = c.Int("Mode", 0);
        if (mode < 0 || mode > 3)
            return 13;
        return GeoInPlace(c, (int x, int y, out int sx, out int sy) =>
        {
            sx = x;
            sy = y;
            if (mode == 0 && y >= (h + 1) / 2 || mode == 1 && y < h / 2) sy = h - 1 - y;
            if (mode == 2 && x >= (w + 1) / 2 || mode == 3 && x < w / 2) sx = w - 1 - x;
        });
    }
}
