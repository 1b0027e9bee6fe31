using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

/// <summary>
/// The operators of the filters group. The neighbourhood filters work on the colour channels of
/// true-colour images (24/32 bit bytes, 48/64 bit words; alpha is kept) and read pixels beyond the
/// edge as the nearest edge pixel, so the image keeps its size. A matrix is laid over the
/// neighbourhood as it is written (row 1 above the pixel, column 1 left of it). Those that only
/// move pixels (Scatter, Slicing, Tiling) work on every depth. Random parts come from the setting
/// "Seed" (default 1), so a result can be made again.
/// </summary>
internal static unsafe partial class SVOperators
{
    /// <summary>Channel ch of pixel x, y; coordinates beyond the edge give the edge pixel.</summary>
    private static int Px(SV_GfxBuffer* p, int x, int y, int ch)
    {
        x = Math.Max(0, Math.Min(p->width - 1, x));
        y = Math.Max(0, Math.Min(p->height - 1, y));
        var row = p->pixelData + (long)y * p->bytesPerLine;
        if (p->rawDataSize >= 48)
            return ((ushort*)row)[x * (p->rawDataSize / 16) + ch];
        return row[x * (p->rawDataSize / 8) + ch];
    }

    /// <summary>Sets channel ch of pixel x, y to v, rounded and held within 0..Top.</summary>
    private static void SetPx(SV_GfxBuffer* p, int x, int y, int ch, double v)
    {
        var top = Top(p);
        var i = (int)Math.Max(0, Math.Min(top, v + 0.5));
        var row = p->pixelData + (long)y * p->bytesPerLine;
        if (p->rawDataSize >= 48)
            ((ushort*)row)[x * (p->rawDataSize / 16) + ch] = (ushort)i;
        else
            row[x * (p->rawDataSize / 8) + ch] = (byte)i;
    }

    /// <summary>The largest channel value: 255, or 65535 for 48/64 bit.</summary>
    private static int Top(SV_GfxBuffer* p) => p->rawDataSize >= 48 ? 65535 : 255;

    /// <summary>
    /// Gives each colour channel of every pixel f of its (2r+1)² neighbourhood (row by row), into
    /// a copy. With keepBorder the pixels nearer than r to the edge stay as they are.
    /// </summary>
    private static uint Neighbourhood(SVPContext c, int r, bool keepBorder, Func<int[], double> f)
    {
        var s = c.Source;
        if (s->rawDataSize == 8)
            return 8;
        var d = Module1.SV_CloneGfxBuffer(s);
        if (d == null)
            return 3;
        var win = new int[(2 * r + 1) * (2 * r + 1)];
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
            {
                if (keepBorder && (x < r || y < r || x >= s->width - r || y >= s->height - r))
                    continue;
                for (var ch = 0; ch < 3; ch++)
                {
                    var i = 0;
                    for (var dy = -r; dy <= r; dy++)
                        for (var dx = -r; dx <= r; dx++)
                            win[i++] = Px(s, x + dx, y + dy, ch);
                    SetPx(d, x, y, ch, f(win));
                }
            }
        c.Result = d;
        return 0;
    }

    /// <summary>The matrix k (n x n) over each neighbourhood, divided by div (0 counts as 1), add added, then post.</summary>
    private static uint Kernel(SVPContext c, double[] k, double div, double add, Func<double, double> post = null, bool keepBorder = false)
    {
        var r = ((int)Math.Sqrt(k.Length) - 1) / 2;
        if (div == 0)
            div = 1;
        return Neighbourhood(c, r, keepBorder, w =>
        {
            double sum = 0;
            for (var i = 0; i < k.Length; i++)
                sum += k[i] * w[i];
            sum = sum / div + add;
            return post == null ? sum : post(sum);
        });
    }

    /// <summary>Runs next on the result of the step before (rc its code), keeping the last result.</summary>
    private static uint Then(SVPContext c, uint rc, Func<SVPContext, uint> next)
    {
        if (rc != 0 || c.Result == null)
            return rc;
        var first = c.Result;
        var c2 = new SVPContext { Source = first, Operator = c.Operator, Args = c.Args, Settings = c.Settings };
        rc = next(c2);
        if (rc != 0 || c2.Result != null)
        {
            Module1.SVSUP_FreeGfxBuffer(first);
            c.Result = rc != 0 ? null : c2.Result;
        }
        return rc;
    }

    /// <summary>Blur: the mean of the 3x3 neighbourhood, or with the setting Gauss = 1 the weights 1 2 1 / 2 4 2 / 1 2 1 (/16).</summary>
    private static uint Blur(SVPContext c) => c.Int("Gauss", 0) != 0
        ? Kernel(c, new double[] { 1, 2, 1, 2, 4, 2, 1, 2, 1 }, 16, 0)
        : Kernel(c, new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, 9, 0);

    /// <summary>Sharpen: p + a (p - mean of the 8 neighbours) with a = (Level - 6) / 5 (Level 7..15: a 0.2..1.8; 11: 1).</summary>
    private static uint Sharpen(SVPContext c)
    {
        var a = (c.Int("Level", 11) - 6) / 5.0;
        var n = -a / 8;
        return Kernel(c, new[] { n, n, n, n, 1 + a, n, n, n, n }, 1, 0);
    }

    /// <summary>Rank filter: value number Rank (0 lowest, 4 median, 8 highest) of the sorted 3x3 neighbourhood.</summary>
    private static uint Median(SVPContext c)
    {
        var rank = Math.Max(0, Math.Min(8, c.Int("Rank", 4)));
        return Neighbourhood(c, 1, false, w =>
        {
            Array.Sort(w);
            return w[rank];
        });
    }

    private static readonly double[] Laplace = { -1, -1, -1, -1, 8, -1, -1, -1, -1 };

    /// <summary>
    /// Edge detect: the size of the Laplace response (8 p - the 8 neighbours); Mode 1 normal
    /// (light edges on black), 0 bright (doubled), 2 dark (inverse: dark edges on white).
    /// </summary>
    private static uint EdgeDetect(SVPContext c)
    {
        var mode = c.Int("Mode", 1);
        var top = Top(c.Source);
        return Kernel(c, Laplace, 1, 0, v =>
        {
            switch (mode)
            {
                case 0:
                    return 2 * Math.Abs(v);
                case 2:
                    return top - Math.Abs(v);
                default:
                    return Math.Abs(v);
            }
        });
    }

    /// <summary>Emboss: Level (1 low, 2 medium, 3 high) times -1 -1 0 / -1 0 1 / 0 1 1, on mid grey.</summary>
    private static uint Emboss(SVPContext c)
    {
        double l = c.Int("Level", 1);
        return Kernel(c, new[] { -l, -l, 0, -l, 0, l, 0, l, l }, 1, (Top(c.Source) + 1) / 2);
    }

    /// <summary>Prewitt: the size of the change across x (Direction 0, horizontal) or y (1, vertical).</summary>
    private static uint Prewitt(SVPContext c) => c.Int("Direction", 0) == 0
        ? Kernel(c, new double[] { -1, 0, 1, -1, 0, 1, -1, 0, 1 }, 1, 0, Math.Abs)
        : Kernel(c, new double[] { -1, -1, -1, 0, 0, 0, 1, 1, 1 }, 1, 0, Math.Abs);

    /// <summary>Sobel: as Prewitt with the middle row (column) weighted twice.</summary>
    private static uint Sobel(SVPContext c) => c.Int("Direction", 0) == 0
        ? Kernel(c, new double[] { -1, 0, 1, -2, 0, 2, -1, 0, 1 }, 1, 0, Math.Abs)
        : Kernel(c, new double[] { -1, -2, -1, 0, 0, 0, 1, 2, 1 }, 1, 0, Math.Abs);

    /// <summary>
    /// The convolution matrix P1..P9 (row by row), divided by Div and offset by Add (in 8-bit
    /// steps). AdjustBorder 1: the edge pixels are filtered too (beyond the edge the edge pixel
    /// repeats); 0: the border they need is left as it was.
    /// </summary>
    private static uint Matrix(SVPContext c, bool fractions, int size)
    {
        var k = new double[9];
        for (var i = 0; i < 9; i++)
            k[i] = fractions ? c.Float("P" + (i + 1), 1) : c.Int("P" + (i + 1), 1);
        var div = fractions ? c.Float("Div", 9) : c.Int("Div", 9);
        var add = (fractions ? c.Float("Add", 0) : c.Int("Add", 0)) * Top(c.Source) / 255;
        return Kernel(c, Expand(k, size), div, add, null, c.Int("AdjustBorder", 0) == 0);
    }

    /// <summary>
    /// The 3x3 matrix laid over n x n: the neighbourhood splits into nine parts (the corners, the
    /// four sides and the middle pixel) and each entry weighs the mean of its part.
    /// </summary>
    private static double[] Expand(double[] k3, int n)
    {
        var h = n / 2;
        var k = new double[n * n];
        int Part(int i)
        {
            if (i < h)
            {
                return 0;
            }
            return i == h ? 1 : 2;
        }
        for (var y = 0; y < n; y++)
            for (var x = 0; x < n; x++)
                k[y * n + x] = k3[Part(y) * 3 + Part(x)] / ((Part(y) == 1 ? 1 : h) * (Part(x) == 1 ? 1 : h));
        return k;
    }

    private static uint Convolve(SVPContext c) => Matrix(c, false, 3);
    private static uint ConvolveFloat(SVPContext c) => Matrix(c, true, 3);
    /// <summary>Size 5, 7 or 9 (odd, 3..9).</summary>
    private static uint ConvolveNxN(SVPContext c) => Matrix(c, false, Math.Max(3, Math.Min(9, c.Int("Size", 5) | 1)));

    /// <summary>Mosaic: blocks of Size x Size pixels from the top left, each the mean colour of its pixels.</summary>
    private static uint Mosaic(SVPContext c)
    {
        var s = c.Source;
        var size = Math.Max(1, c.Int("Size", 8));
        if (s->rawDataSize == 8)
            return 8;
        for (var by = 0; by < s->height; by += size)
            for (var bx = 0; bx < s->width; bx += size)
            {
                int ey = Math.Min(by + size, s->height), ex = Math.Min(bx + size, s->width);
                for (var ch = 0; ch < 3; ch++)
                {
                    double sum = 0;
                    for (var y = by; y < ey; y++)
                        for (var x = bx; x < ex; x++)
                            sum += Px(s, x, y, ch);
                    sum /= (ey - by) * (ex - bx);
                    for (var y = by; y < ey; y++)
                        for (var x = bx; x < ex; x++)
                            SetPx(s, x, y, ch, sum);
                }
            }
        return 0;
    }

    /// <summary>Watermark: Text in white, Opacity percent (default 50), at the lower right; its height a tenth of the image's.</summary>
    private static uint Watermark(SVPContext c)
    {
        var s = c.Source;
        var text = c.Text("Text", "SView5");
        var opacity = c.Int("Opacity", 50) / 100.0;
        if (s->rawDataSize == 8)
            return 8;
        if (string.IsNullOrEmpty(text))
            return 13;
        var top = Top(s);
        using (var mask = new Bitmap(s->width, s->height, PixelFormat.Format32bppArgb))
        {
            using (var g = Graphics.FromImage(mask))
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(8, s->height / 10), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                var size = g.MeasureString(text, font);
                g.DrawString(text, font, Brushes.White, s->width - size.Width - 4, s->height - size.Height - 4);
            }
            var data = mask.LockBits(new Rectangle(0, 0, s->width, s->height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (var y = 0; y < s->height; y++)
                for (var x = 0; x < s->width; x++)
                {
                    var a = ((byte*)data.Scan0)[(long)y * data.Stride + x * 4 + 3] * opacity / 255;
                    if (a > 0)
                        for (var ch = 0; ch < 3; ch++)
                        {
                            var v = Px(s, x, y, ch);
                            SetPx(s, x, y, ch, v + (top - v) * a);
                        }
                }
            mask.UnlockBits(data);
        }
        return 0;
    }

    /// <summary>
    /// Oil paint: the brightness of the (2 Radius + 1)² neighbourhood (default 2) is sorted into
    /// Levels steps (default 16); the pixel takes the mean colour of the pixels of the most
    /// frequent step.
    /// </summary>
    private static uint OilPaint(SVPContext c) => Oil(c, c.Int("Radius", 2), c.Int("Levels", 16));

    private static uint Oil(SVPContext c, int r, int levels)
    {
        var s = c.Source;
        if (s->rawDataSize == 8)
            return 8;
        var d = Module1.SV_CloneGfxBuffer(s);
        if (d == null)
            return 3;
        var top = Top(s);
        var count = new int[levels];
        var sum = new double[levels * 3];
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
            {
                Array.Clear(count, 0, levels);
                Array.Clear(sum, 0, sum.Length);
                for (var dy = -r; dy <= r; dy++)
                    for (var dx = -r; dx <= r; dx++)
                    {
                        int R = Px(s, x + dx, y + dy, 0), G = Px(s, x + dx, y + dy, 1), B = Px(s, x + dx, y + dy, 2);
                        var l = (int)((long)(R + G + B) * levels / (3L * top + 1));
                        count[l]++;
                        sum[l * 3] += R;
                        sum[l * 3 + 1] += G;
                        sum[l * 3 + 2] += B;
                    }
                var best = 0;
                for (var l = 1; l < levels; l++)
                    if (count[l] > count[best])
                        best = l;
                for (var ch = 0; ch < 3; ch++)
                    SetPx(d, x, y, ch, sum[best * 3 + ch] / count[best]);
            }
        c.Result = d;
        return 0;
    }

    /// <summary>Digi paint: the 3x3 median, each channel then held to 4 levels (flat patches of few colours).</summary>
    private static uint DigiPaint(SVPContext c)
    {
        var top = Top(c.Source);
        return Neighbourhood(c, 1, false, w =>
        {
            Array.Sort(w);
            return Math.Round(w[4] * 3.0 / top) * top / 3;
        });
    }

    /// <summary>Wax paint: oil paint over 3x3, then half of the low emboss relief added (a waxy surface).</summary>
    private static uint WaxPaint(SVPContext c) =>
        Then(c, Oil(c, 1, 16), c2 => Kernel(c2, new[] { -0.5, -0.5, 0, -0.5, 1, 0.5, 0, 0.5, 0.5 }, 1, 0));

    /// <summary>Water paint: the 5x5 median (soft, flat washes), lightened a quarter of the way to white.</summary>
    private static uint WaterPaint(SVPContext c)
    {
        var top = Top(c.Source);
        return Neighbourhood(c, 2, false, w =>
        {
            Array.Sort(w);
            return w[12] + (top - w[12]) / 4.0;
        });
    }

    /// <summary>Copies pixel sx, sy of s to x, y of d (both of the same depth).</summary>
    private static void CopyPx(SV_GfxBuffer* s, int sx, int sy, SV_GfxBuffer* d, int x, int y)
    {
        var n = s->rawDataSize / 8;
        var from = s->pixelData + (long)sy * s->bytesPerLine + (long)sx * n;
        var to = d->pixelData + (long)y * d->bytesPerLine + (long)x * n;
        for (var i = 0; i < n; i++)
            to[i] = from[i];
    }

    /// <summary>Scatter: each pixel comes from a random place up to Amount pixels away along x (Direction 1) or y (2).</summary>
    private static uint Scatter(SVPContext c)
    {
        var s = c.Source;
        var amount = Math.Max(0, c.Int("Amount", 8));
        var alongY = c.Int("Direction", 1) == 2;
        var rnd = new Random(c.Int("Seed", 1));
        var d = Module1.SV_CloneGfxBuffer(s);
        if (d == null)
            return 3;
        for (var y = 0; y < s->height; y++)
            for (var x = 0; x < s->width; x++)
            {
                var o = rnd.Next(-amount, amount + 1);
                if (alongY)
                    CopyPx(s, x, Math.Max(0, Math.Min(s->height - 1, y + o)), d, x, y);
                else
                    CopyPx(s, Math.Max(0, Math.Min(s->width - 1, x + o)), y, d, x, y);
            }
        c.Result = d;
        return 0;
    }

    /// <summary>Slicing: horizontal slices Height rows high (default 8), each shifted sideways (wrapping round) by a random amount up to Shift (default 16).</summary>
    private static uint Slicing(SVPContext c)
    {
        var s = c.Source;
        var height = Math.Max(1, c.Int("Height", 8));
        var max = Math.Max(0, c.Int("Shift", 16));
        var rnd = new Random(c.Int("Seed", 1));
        var d = Module1.SV_CloneGfxBuffer(s);
        if (d == null)
            return 3;
        var w = s->width;
        var shift = 0;
        for (var y = 0; y < s->height; y++)
        {
            if (y % height == 0)
                shift = rnd.Next(-max, max + 1);
            for (var x = 0; x < w; x++)
                CopyPx(s, (((x - shift) % w) + w) % w, y, d, x, y);
        }
        c.Result = d;
        return 0;
    }

    /// <summary>
    /// Tiling: the image cut into Size x Size tiles (default 16), each laid down moved by a random
    /// amount up to a quarter of Size across and down; the gaps stay cleared (black, index 0).
    /// </summary>
    private static uint Tiling(SVPContext c)
    {
        var s = c.Source;
        var size = Math.Max(1, c.Int("Size", 16));
        var q = size / 4;
        var rnd = new Random(c.Int("Seed", 1));
        var d = Module1.SV_CloneGfxBuffer(s);
        if (d == null)
            return 3;
        for (uint i = 0; i < d->dataSize; i++)
            d->pixelData[i] = 0;
        for (var ty = 0; ty < s->height; ty += size)
            for (var tx = 0; tx < s->width; tx += size)
            {
                int ox = rnd.Next(-q, q + 1), oy = rnd.Next(-q, q + 1);
                for (var y = ty; y < Math.Min(ty + size, s->height); y++)
                    for (var x = tx; x < Math.Min(tx + size, s->width); x++)
                        if (x + ox >= 0 && x + ox < s->width && y + oy >= 0 && y + oy < s->height)
                            CopyPx(s, x, y, d, x + ox, y + oy);
            }
        c.Result = d;
        return 0;
    }

    /// <summary>
    /// A preview of operator num with the given values: run on the middle part of p, at most w x h
    /// (palette pictures as 24 bit); null when the operator fails.
    /// </summary>
    internal static Bitmap PreviewOf(int num, SV_GfxBuffer* p, int w, int h, params string[] args)
    {
        w = Math.Min(w, p->width);
        h = Math.Min(h, p->height);
        int l = (p->width - w) / 2, t = (p->height - h) / 2;
        SV_GfxBuffer* part;
        if (Module1.SVSUP_AllocGfxBuffer(&part, (uint)w, (uint)h, p->rawDataSize == 8 ? 24U : (uint)p->D, 0) != 0)
            return null;
        for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
                if (p->rawDataSize == 8)
                {
                    Module1.SV_GetPixel(p, l + x, t + y, out var r, out var g, out var b, out _);
                    part->pixelData[(long)y * part->bytesPerLine + x * 3] = (byte)r;
                    part->pixelData[(long)y * part->bytesPerLine + x * 3 + 1] = (byte)g;
                    part->pixelData[(long)y * part->bytesPerLine + x * 3 + 2] = (byte)b;
                }
                else
                    CopyPx(p, l + x, t + y, part, x, y);
        var c = new SVPContext { Source = part, Operator = Table[num] };
        for (var i = 0; i + 1 < args.Length; i += 2)
            c.Args[args[i]] = args[i + 1];
        var rc = Table[num].Run(c);
        Bitmap bmp = null;
        if (rc == 0)
        {
            bmp = Module1.SV_BufferToBitmap(c.Result != null ? c.Result : part, false);
        }
        if (c.Result != null && c.Result != part)
            Module1.SVSUP_FreeGfxBuffer(c.Result);
        Module1.SVSUP_FreeGfxBuffer(part);
        return bmp;
    }
}
