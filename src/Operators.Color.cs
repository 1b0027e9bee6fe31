using System;

/// <summary>
/// The operators of the color group. They change R, G and B: of the palette entries of a palette
/// image, of the pixels of a true-colour image (8 bits a component for 24 / 32 bit, 16 bits for
/// 48 / 64 bit); alpha is left as it is.
/// </summary>
internal static unsafe partial class SVOperators
{
    /// <summary>Changes one colour: v[0..2] = R, G, B, each 0..max.</summary>
    private delegate void ColFunc(int* v, int max);

    /// <summary>Runs f on every colour of p (the palette entries, or the pixels inside the rectangle).</summary>
    private static void ColMap(SV_GfxBuffer* p, ColFunc f, int left = 0, int top = 0, int width = int.MaxValue, int height = int.MaxValue)
    {
        var v = stackalloc int[3];
        if (p->rawDataSize == 8)
        {
            for (var i = 0; i < Math.Max(p->paletteSize, 1) && i < 256; i++)
            {
                var e = p->palette + i * 4;
                v[0] = e[0];
                v[1] = e[1];
                v[2] = e[2];
                f(v, 255);
                e[0] = (byte)v[0];
                e[1] = (byte)v[1];
                e[2] = (byte)v[2];
            }
            return;
        }
        var bpp = p->rawDataSize / 8;
        var wide = bpp >= 6;
        int x0 = Math.Max(0, left), y0 = Math.Max(0, top);
        int x1 = (int)Math.Min(p->W, (long)left + width), y1 = (int)Math.Min(p->H, (long)top + height);
        for (var y = y0; y < y1; y++)
            for (var x = x0; x < x1; x++)
            {
                var q = p->pixelData + (long)y * p->bytesPerLine + (long)x * bpp;
                if (wide)
                {
                    var w = (ushort*)q;
                    v[0] = w[0];
                    v[1] = w[1];
                    v[2] = w[2];
                    f(v, 65535);
                    w[0] = (ushort)v[0];
                    w[1] = (ushort)v[1];
                    w[2] = (ushort)v[2];
                }
                else
                {
                    v[0] = q[0];
                    v[1] = q[1];
                    v[2] = q[2];
                    f(v, 255);
                    q[0] = (byte)v[0];
                    q[1] = (byte)v[1];
                    q[2] = (byte)v[2];
                }
            }
    }

    /// <summary>Maps every component v (0..max) to fn(v, max), clipped to 0..max, through a table.</summary>
    private static uint ColLut(SVPContext c, Func<double, int, double> fn)
    {
        var max = c.Source->rawDataSize >= 48 ? 65535 : 255;
        var lut = new int[max + 1];
        for (var i = 0; i <= max; i++)
            lut[i] = (int)Math.Max(0, Math.Min(max, Math.Round(fn(i, max))));
        ColMap(c.Source, (v, m) =>
        {
            v[0] = lut[v[0]];
            v[1] = lut[v[1]];
            v[2] = lut[v[2]];
        });
        return 0;
    }

    /// <summary>Brightness -255..255: added to each component (scaled to 16 bit for 48 / 64 bit).</summary>
    private static uint Brightness(SVPContext c)
    {
        var k = c.Int("Brightness", 0);
        return ColLut(c, (v, max) => v + k * max / 255.0);
    }

    /// <summary>Contrast -100..100 (percent): the distance of each component from the middle grows or shrinks by it.</summary>
    private static uint Contrast(SVPContext c)
    {
        var f = (100 + c.Int("Contrast", 0)) / 100.0;
        return ColLut(c, (v, max) => (v - max / 2.0) * f + max / 2.0);
    }

    /// <summary>Gamma (> 0, 1 = unchanged): v = max * (v / max) ^ (1 / Gamma); above 1 brightens.</summary>
    private static uint Gamma(SVPContext c)
    {
        var g = c.Float("Gamma", 1.0);
        if (g <= 0)
            return 13;
        return ColLut(c, (v, max) => max * Math.Pow(v / max, 1 / g));
    }

    /// <summary>The brightness of pixel x, y as 0..255: (R + G + B) / 3 when quick, 0.299 R + 0.587 G + 0.114 B otherwise.</summary>
    private static double ColLuma(SV_GfxBuffer* p, int x, int y, bool quick)
    {
        var q = p->pixelData + (long)y * p->bytesPerLine + (long)x * (p->rawDataSize / 8);
        double r, g, b;
        if (p->rawDataSize == 8)
        {
            var e = p->palette + q[0] * 4;
            r = e[0];
            g = e[1];
            b = e[2];
        }
        else if (p->rawDataSize <= 32)
        {
            r = q[0];
            g = q[1];
            b = q[2];
        }
        else
        {
            var w = (ushort*)q;
            r = w[0] / 257.0;
            g = w[1] / 257.0;
            b = w[2] / 257.0;
        }
        return quick ? (r + g + b) / 3 : 0.299 * r + 0.587 * g + 0.114 * b;
    }

    /// <summary>
    /// Depth 1..8: a palette image of 2^Depth greys. Sorted 0 or 1: the palette runs from black
    /// (index 0) to white, 2: from white to black. Quick 1 takes (R + G + B) / 3 as the brightness.
    /// </summary>
    private static uint ExtractGrayScales(SVPContext c)
    {
        var s = c.Source;
        int depth = c.Int("Depth", 8), sorted = c.Int("Sorted", 0);
        var quick = c.Int("Quick", 0) != 0;
        if (depth < 1 || depth > 8)
            return 8;
        SV_GfxBuffer* r;
        var rc = Module1.SVSUP_AllocGfxBuffer(&r, (uint)s->W, (uint)s->H, (uint)depth, s->type);
        if (rc != 0)
            return rc;
        var n = 1 << depth;
        for (var i = 0; i < n; i++)
        {
            var grey = (byte)(i * 255 / (n - 1));
            if (sorted == 2) grey = (byte)(255 - grey);
            r->palette[i * 4] = r->palette[i * 4 + 1] = r->palette[i * 4 + 2] = grey;
            r->palette[i * 4 + 3] = 255;
        }
        for (var y = 0; y < s->H; y++)
            for (var x = 0; x < s->W; x++)
            {
                var level = (int)Math.Round(ColLuma(s, x, y, quick) * (n - 1) / 255);
                r->pixelData[(long)y * r->bytesPerLine + x] = (byte)(sorted == 2 ? n - 1 - level : level);
            }
        c.Result = r;
        return 0;
    }

    /// <summary>Channel 0..2 (red, green, blue) set to Value 0..255 (scaled to 16 bit for 48 / 64 bit).</summary>
    private static uint ResetChannel(SVPContext c)
    {
        int ch = c.Int("Channel", 0), value = c.Int("Value", 0);
        if (ch < 0 || ch > 2 || value < 0 || value > 255)
            return 13;
        ColMap(c.Source, (v, max) => v[ch] = value * max / 255);
        return 0;
    }

    /// <summary>Each component XOr Value (0..255); a 16-bit component with Value in both bytes (Value * 257).</summary>
    private static uint XOr(SVPContext c)
    {
        var k = c.Int("Value", 255) & 255;
        ColMap(c.Source, (v, max) =>
        {
            var m = max == 255 ? k : k * 257;
            v[0] ^= m;
            v[1] ^= m;
            v[2] ^= m;
        });
        return 0;
    }

    /// <summary>
    /// Lowers the red of reddish pixels (red above both others and half again above their
    /// mean) to the mean of green and blue. Works inside the area rectangle when it runs on the
    /// whole image while an area is set (Red Eye Fix does so), else on all of the source.
    /// </summary>
    private static uint RedEyeFix(SVPContext c)
    {
        var s = c.Source;
        ColFunc fix = (v, max) =>
        {
            var mean = (v[1] + v[2]) / 2;
            if (v[0] > v[1] && v[0] > v[2] && v[0] * 2 > mean * 3)
                v[0] = mean;
        };
        if (c.AreaW > 0 && c.AreaH > 0 && (s->W != c.AreaW || s->H != c.AreaH))
            ColMap(s, fix, c.AreaL, c.AreaT, c.AreaW, c.AreaH);
        else
            ColMap(s, fix);
        return 0;
    }

    /// <summary>Negative, ones' complement: v = max - v (255 - v, 65535 - v).</summary>
    private static uint Complement(SVPContext c) => ColLut(c, (v, max) => max - v);

    /// <summary>Negative, two's complement: v = (max + 1 - v) mod (max + 1), so 0 stays 0.</summary>
    private static uint Negate(SVPContext c) => ColLut(c, (v, max) => (max + 1 - v) % (max + 1));

    /// <summary>Channel 0..2: R, G and B all take that channel's value, a grey image of the same depth (alpha kept).</summary>
    private static uint ExtractChannel(SVPContext c)
    {
        var ch = c.Int("Channel", 0);
        if (ch < 0 || ch > 2)
            return 13;
        ColMap(c.Source, (v, max) => v[0] = v[1] = v[2] = v[ch]);
        return 0;
    }

    /// <summary>Mode 1 GBR, 2 BRG, 3 BGR, 4 GRB, 5 RBG: the new R, G, B are the old channels so named.</summary>
    private static uint ColorCycle(SVPContext c)
    {
        var mode = c.Int("Mode", 3);
        if (mode < 1 || mode > 5)
            return 13;
        var order = new[] { null, new[] { 1, 2, 0 }, new[] { 2, 0, 1 }, new[] { 2, 1, 0 }, new[] { 1, 0, 2 }, new[] { 0, 2, 1 } }[mode];
        ColMap(c.Source, (v, max) =>
        {
            int r = v[order[0]], g = v[order[1]], b = v[order[2]];
            v[0] = r;
            v[1] = g;
            v[2] = b;
        });
        return 0;
    }

    /// <summary>
    /// Channel 0..2 shifted right by Shift pixels (default 3 % of the width) against the other
    /// two, its left edge column repeated. A palette image becomes 24 bit first.
    /// </summary>
    private static uint Ghost(SVPContext c)
    {
        var p = c.Source;
        int ch = c.Int("Channel", 0), n = c.Int("Shift", Math.Max(1, p->W * 3 / 100));
        if (ch < 0 || ch > 2 || n < 0)
            return 13;
        if (p->rawDataSize == 8)
        {
            var rc = Module1.SVSUP_AllocGfxBuffer(&p, (uint)c.Source->W, (uint)c.Source->H, 24, c.Source->type);
            if (rc != 0)
                return rc;
            for (var y = 0; y < p->H; y++)
                for (var x = 0; x < p->W; x++)
                {
                    Module1.SV_GetPixel(c.Source, x, y, out var r, out var g, out var b, out _);
                    var q = p->pixelData + (long)y * p->bytesPerLine + x * 3;
                    q[0] = (byte)r;
                    q[1] = (byte)g;
                    q[2] = (byte)b;
                }
            c.Result = p;
        }
        var bpp = p->rawDataSize / 8;
        var size = bpp >= 6 ? 2 : 1;
        for (var y = 0; y < p->H; y++)
        {
            var row = p->pixelData + (long)y * p->bytesPerLine + ch * size;
            for (var x = p->W - 1; x >= 0; x--)
            {
                var from = row + (long)Math.Max(0, x - n) * bpp;
                var to = row + (long)x * bpp;
                to[0] = from[0];
                if (size == 2) to[1] = from[1];
            }
        }
        return 0;
    }

    /// <summary>
    /// Changes the two 4-bit halves (lo, hi) of each byte of the colour components (both bytes of
    /// a 16-bit one; of the palette entries of a palette image). Mode 0 Swap: hi, lo exchanged;
    /// 1 Minus Low: lo = 15 - lo; 2 Minus High: hi = 15 - hi; 3 Shift Low: lo moved into the high
    /// half, the low half 0 (byte = lo * 16); 4 Shift High: hi moved into the low half, the high
    /// half 0 (byte = hi); 5 Double Low: both halves lo (lo * 17); 6 Double High: both halves hi (hi * 17).
    /// </summary>
    private static uint FlipNibbles(SVPContext c)
    {
        var mode = c.Int("Mode", 0);
        if (mode < 0 || mode > 6)
            return 13;
        var table = new int[256];
        for (var i = 0; i < 256; i++)
        {
            int lo = i & 15, hi = i >> 4;
            switch (mode)
            {
                case 0:
                    table[i] = lo << 4 | hi;
                    break;
                case 1:
                    table[i] = hi << 4 | (15 - lo);
                    break;
                case 2:
                    table[i] = (15 - hi) << 4 | lo;
                    break;
                case 3:
                    table[i] = lo << 4;
                    break;
                case 4:
                    table[i] = hi;
                    break;
                case 5:
                    table[i] = lo * 17;
                    break;
                default:
                    table[i] = hi * 17;
                    break;
            }
        }
        ColMap(c.Source, (v, max) =>
        {
            for (var i = 0; i < 3; i++)
                v[i] = max == 255 ? table[v[i]] : table[v[i] >> 8] << 8 | table[v[i] & 255];
        });
        return 0;
    }

    /// <summary>Antique: the sepia tone of each colour (0.393 R + 0.769 G + 0.189 B, ... clipped).</summary>
    private static uint Antique(SVPContext c)
    {
        ColMap(c.Source, (v, max) =>
        {
            double r = v[0], g = v[1], b = v[2];
            v[0] = (int)Math.Min(max, 0.393 * r + 0.769 * g + 0.189 * b + 0.5);
            v[1] = (int)Math.Min(max, 0.349 * r + 0.686 * g + 0.168 * b + 0.5);
            v[2] = (int)Math.Min(max, 0.272 * r + 0.534 * g + 0.131 * b + 0.5);
        });
        return 0;
    }
}
