using System;
using System.Drawing;
using System.IO;

/// <summary>The operators of the alpha group.</summary>
internal static unsafe partial class SVOperators
{
    internal static bool HasAlpha(SV_GfxBuffer* p) => p->D == 32 || p->D == 64;

    /// <summary>The 8-bit opacity of pixel x, y (255 without alpha).</summary>
    private static int AlphaAt(SV_GfxBuffer* p, int x, int y)
    {
        Module1.SV_GetPixel(p, x, y, out _, out _, out _, out var a);
        return a;
    }

    /// <summary>The grey value of pixel x, y (luminance; exact for grey pixels).</summary>
    private static int GreyAt(SV_GfxBuffer* p, int x, int y)
    {
        Module1.SV_GetPixel(p, x, y, out var r, out var g, out var b, out _);
        return (r * 299 + g * 587 + b * 114 + 500) / 1000;
    }

    /// <summary>Sets the alpha of pixel x, y of a 32 / 64-bit buffer to the 8-bit value.</summary>
    private static void SetAlphaAt(SV_GfxBuffer* p, int x, int y, int v)
    {
        var px = p->pixelData + (long)y * p->bytesPerLine + (long)x * (p->rawDataSize / 8);
        if (p->D == 32) px[3] = (byte)v;
        else ((ushort*)px)[3] = (ushort)(v * 257);
    }

    /// <summary>A new 8-bit palette image with a grey ramp whose pixels are the alpha of p.</summary>
    internal static SV_GfxBuffer* AlphaToGrey(SV_GfxBuffer* p)
    {
        SV_GfxBuffer* g;
        if (Module1.SVSUP_AllocGfxBuffer(&g, (uint)p->width, (uint)p->height, 8, 0) != 0)
            return null;
        for (var i = 0; i < 256; i++)
        {
            g->palette[i * 4] = g->palette[i * 4 + 1] = g->palette[i * 4 + 2] = (byte)i;
            g->palette[i * 4 + 3] = 255;
        }
        for (var y = 0; y < p->height; y++)
            for (var x = 0; x < p->width; x++)
                g->pixelData[(long)y * g->bytesPerLine + x] = (byte)AlphaAt(p, x, y);
        return g;
    }

    /// <summary>Sets the alpha of p (32 / 64 bit) from the grey values of a buffer of the same size.</summary>
    internal static void SetAlpha(SV_GfxBuffer* p, SV_GfxBuffer* grey)
    {
        for (var y = 0; y < p->height; y++)
            for (var x = 0; x < p->width; x++)
                SetAlphaAt(p, x, y, GreyAt(grey, x, y));
    }

    /// <summary>Loads an image file into a new buffer through System.Drawing.</summary>
    internal static uint LoadBuffer(string path, SV_GfxBuffer** p)
    {
        *p = null;
        if (!File.Exists(path))
            return 4;
        try
        {
            using (var bmp = new Bitmap(path))
                return Module1.SV_BitmapToBuffer(bmp, p);
        }
        catch (ArgumentException)
        {
            return 7;
        }
    }

    /// <summary>
    /// Gives the image an alpha channel (24 to 32, 48 to 64, palette to 32 bit), the colours kept:
    /// from the grey image file File when given (same size), else the constant Opacity (0..255).
    /// An image that has alpha keeps its depth and gets the new values.
    /// </summary>
    private static uint AddAlpha(SVPContext c)
    {
        var p = c.Source;
        var file = c.Text("File", null);
        SV_GfxBuffer* grey = null;
        if (!string.IsNullOrEmpty(file))
        {
            var rc = LoadBuffer(file, &grey);
            if (rc != 0)
                return rc;
            if (grey->width != p->width || grey->height != p->height)
            {
                Module1.SVSUP_FreeGfxBuffer(grey);
                return 11;
            }
        }
        var opacity = Math.Max(0, Math.Min(255, c.Int("Opacity", 255)));
        var r = p;
        if (!HasAlpha(p))
        {
            if (Module1.SVSUP_AllocGfxBuffer(&r, (uint)p->width, (uint)p->height, p->D == 48 ? 64U : 32U, p->type) != 0)
            {
                Module1.SVSUP_FreeGfxBuffer(grey);
                return 3;
            }
            PasteBuffer(r, p, 0, 0);
            c.Result = r;
        }
        for (var y = 0; y < r->height; y++)
            for (var x = 0; x < r->width; x++)
                SetAlphaAt(r, x, y, grey != null ? GreyAt(grey, x, y) : opacity);
        Module1.SVSUP_FreeGfxBuffer(grey);
        return 0;
    }

    /// <summary>
    /// Lays the image file File over the image from its top left corner, as far as it reaches,
    /// mixed by its alpha channel. A palette image becomes 24 bit; alpha of the image combines
    /// as "over".
    /// </summary>
    private static uint AlphaBlend(SVPContext c)
    {
        var file = c.Text("File", null);
        if (string.IsNullOrEmpty(file))
            return 13;
        SV_GfxBuffer* over;
        var rc = LoadBuffer(file, &over);
        if (rc != 0)
            return rc;
        var p = c.Source;
        if (p->D <= 8)
        {
            if (Module1.SVSUP_AllocGfxBuffer(&p, (uint)p->width, (uint)p->height, 24, p->type) != 0)
            {
                Module1.SVSUP_FreeGfxBuffer(over);
                return 3;
            }
            PasteBuffer(p, c.Source, 0, 0);
            c.Result = p;
        }
        int w = Math.Min(p->width, over->width), h = Math.Min(p->height, over->height);
        var wide = p->rawDataSize >= 48;
        var n = p->rawDataSize / (wide ? 16 : 8);
        var max = wide ? 65535 : 255;
        var o = new int[4];
        for (var y = 0; y < h; y++)
            for (var x = 0; x < w; x++)
            {
                Module1.SV_GetPixel(over, x, y, out var r, out var g, out var b, out var a);
                var px = p->pixelData + (long)y * p->bytesPerLine + (long)x * (p->rawDataSize / 8);
                o[0] = r;
                o[1] = g;
                o[2] = b;
                o[3] = 255;
                for (var i = 0; i < n; i++)
                {
                    var v = wide ? ((ushort*)px)[i] : px[i];
                    var ov = wide ? o[i] * 257 : o[i];
                    var m = i < 3 ? (ov * a + v * (255 - a) + 127) / 255 : ov * a / 255 + v * (255 - a) / 255;
                    if (wide) ((ushort*)px)[i] = (ushort)Math.Min(max, m);
                    else px[i] = (byte)Math.Min(max, m);
                }
            }
        Module1.SVSUP_FreeGfxBuffer(over);
        return 0;
    }

    /// <summary>Makes the alpha channel the image: 8 bit with a grey ramp.</summary>
    private static uint ExtractAlpha(SVPContext c)
    {
        if (!HasAlpha(c.Source))
            return 15;
        c.Result = AlphaToGrey(c.Source);
        return c.Result != null ? 0U : 3U;
    }

    /// <summary>Turns opaque into transparent and back.</summary>
    private static uint InvertAlpha(SVPContext c)
    {
        var p = c.Source;
        if (!HasAlpha(p))
            return 15;
        for (var y = 0; y < p->height; y++)
        {
            var row = p->pixelData + (long)y * p->bytesPerLine;
            for (var x = 0; x < p->width; x++)
                if (p->D == 32) row[x * 4 + 3] = (byte)(255 - row[x * 4 + 3]);
                else ((ushort*)row)[x * 4 + 3] = (ushort)(65535 - ((ushort*)row)[x * 4 + 3]);
        }
        return 0;
    }

    /// <summary>Drops the alpha channel (32 to 24, 64 to 48 bit), the colours kept.</summary>
    private static uint StripAlpha(SVPContext c)
    {
        var p = c.Source;
        if (!HasAlpha(p))
            return 15;
        SV_GfxBuffer* r;
        if (Module1.SVSUP_AllocGfxBuffer(&r, (uint)p->width, (uint)p->height, p->D == 64 ? 48U : 24U, p->type) != 0)
            return 3;
        PasteBuffer(r, p, 0, 0);
        c.Result = r;
        return 0;
    }
}
