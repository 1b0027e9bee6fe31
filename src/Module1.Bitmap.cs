/*
 * Moves pixels between the module's image buffers and System.Drawing bitmaps. SV_GetPixel reads
 * one pixel as 8-bit R, G, B, A. It handles 8-bit palette buffers, 24 and 32 bit, and reads any
 * other raw size as 16-bit channels. SV_BufferToBitmap calls it for every pixel to fill a 32-bit
 * ARGB bitmap. SV_BitmapToBuffer goes the other way: it keeps palette indices for indexed bitmaps
 * and rebuilds RGB order otherwise. SV_CloneGfxBuffer duplicates a buffer into fresh memory.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>Moves images between the image buffer and System.Drawing bitmaps.</summary>
internal partial class Module1
{
    /// <summary>Reads pixel x, y of the buffer as 8-bit R, G, B, A (palette images through their palette).</summary>
    internal static unsafe void SV_GetPixel(SV_GfxBuffer* p, int x, int y, out int r, out int g, out int b, out int a)
    {
        // The pixel lies at the row start plus x times the bytes per pixel; for 24 bit, x = 10 is
        // 30 bytes in. The long casts stop y * bytesPerLine from overflowing int on large images.
        var px = p->pixelData + (long)y * p->bytesPerLine + (long)x * (p->rawDataSize / 8);
        a = 255;
        switch (p->rawDataSize)
        {
            case 8:
                // Palette entries take 4 bytes each, so index 5 starts at byte 20.
                var pal = p->palette + px[0] * 4;
                r = pal[0];
                g = pal[1];
                b = pal[2];
                break;
            case 24:
            case 32:
                r = px[0];
                g = px[1];
                b = px[2];
                if (p->rawDataSize == 32) a = px[3];
                break;
            default:
                var w = (ushort*)px;
                // Each 16-bit channel keeps only its high byte, so 0xFF80 becomes 255.
                r = w[0] >> 8;
                g = w[1] >> 8;
                b = w[2] >> 8;
                if (p->rawDataSize == 64) a = w[3] >> 8;
                break;
        }
    }

    /// <summary>A 32-bit ARGB bitmap of the buffer; without alpha every pixel is opaque.</summary>
    internal static unsafe Bitmap SV_BufferToBitmap(SV_GfxBuffer* p, bool alpha)
    {
        var bmp = new Bitmap(p->width, p->height, PixelFormat.Format32bppArgb);
        var data = bmp.LockBits(new Rectangle(0, 0, p->width, p->height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
        try
        {
            for (var y = 0; y < p->height; y++)
            {
                var row = (byte*)data.Scan0 + (long)y * data.Stride;
                for (var x = 0; x < p->width; x++)
                {
                    SV_GetPixel(p, x, y, out var r, out var g, out var b, out var a);
                    // Format32bppArgb lies in memory as B, G, R, A, the reverse of the buffer's
                    // order.
                    row[x * 4] = (byte)b;
                    row[x * 4 + 1] = (byte)g;
                    row[x * 4 + 2] = (byte)r;
                    row[x * 4 + 3] = (byte)(alpha ? a : 255);
                }
            }
        }
        finally
        {
            bmp.UnlockBits(data);
        }
        return bmp;
    }

    /// <summary>
    /// A new buffer from a bitmap: indexed bitmaps keep their palette (depth from the palette
    /// size, or paletteEntries when the file tells it), others become 24 bit, or 32 bit when the bitmap has alpha.
    /// </summary>
    internal static unsafe uint SV_BitmapToBuffer(Bitmap bmp, SV_GfxBuffer** result, int paletteEntries = 0)
    {
        *result = null;
        var fmt = bmp.PixelFormat;
        var indexed = (fmt & PixelFormat.Indexed) != 0;
        var count = 0;
        uint depth;
        if (indexed)
        {
            // The palette has at most 256 entries; a positive paletteEntries takes the place of
            // the bitmap's own palette length.
            count = Math.Min(256, paletteEntries > 0 ? paletteEntries : bmp.Palette.Entries.Length);
            // The depth rises to the smallest power of two that holds count, from 1 to 8. Count 16
            // gives 4, count 17 gives 5, and count 0 or 1 stays 1.
            depth = 1;
            while ((1 << (int)depth) < count && depth < 8) depth++;
        }
        else
            depth = Image.IsAlphaPixelFormat(fmt) ? 32U : 24U;
        SV_GfxBuffer* p;
        var rc = SVSUP_AllocGfxBuffer(&p, (uint)bmp.Width, (uint)bmp.Height, depth, 0);
        if (rc != 0)
            return rc;
        if (indexed)
        {
            p->paletteCount = count;
            var entries = bmp.Palette.Entries;
            for (var i = 0; i < entries.Length && i < count; i++)
            {
                p->palette[i * 4] = entries[i].R;
                p->palette[i * 4 + 1] = entries[i].G;
                p->palette[i * 4 + 2] = entries[i].B;
                // The palette's alpha goes into the fourth byte of each entry.
                p->palette[i * 4 + 3] = entries[i].A;
            }
            var bits = Image.GetPixelFormatSize(fmt);
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, fmt);
            try
            {
                for (var y = 0; y < p->height; y++)
                {
                    var row = (byte*)data.Scan0 + (long)y * data.Stride;
                    var dst = p->pixelData + (long)y * p->bytesPerLine;
                    for (var x = 0; x < p->width; x++)
                    {
                        // 8-bit rows copy straight across. 4-bit rows hold two pixels per byte,
                        // high nibble first. Any other size is read as 1 bit per pixel, most
                        // significant bit first: x = 10 reads bit 5 of byte 1.
                        if (bits == 8) dst[x] = row[x];
                        else if (bits == 4) dst[x] = (byte)((x & 1) == 0 ? row[x >> 1] >> 4 : row[x >> 1] & 15);
                        else dst[x] = (byte)((row[x >> 3] >> (7 - (x & 7))) & 1);
                    }
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }
        else
        {
            // Locking as Format32bppArgb makes GDI+ convert any non-indexed source to B, G, R, A,
            // so one loop serves every format.
            var data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var bpp = p->rawDataSize / 8;
                for (var y = 0; y < p->height; y++)
                {
                    var row = (byte*)data.Scan0 + (long)y * data.Stride;
                    var dst = p->pixelData + (long)y * p->bytesPerLine;
                    for (var x = 0; x < p->width; x++)
                    {
                        // The bytes swap back to R, G, B; alpha is copied only when the buffer was
                        // made 32 bit (bpp 4).
                        dst[x * bpp] = row[x * 4 + 2];
                        dst[x * bpp + 1] = row[x * 4 + 1];
                        dst[x * bpp + 2] = row[x * 4];
                        if (bpp == 4) dst[x * bpp + 3] = row[x * 4 + 3];
                    }
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }
        *result = p;
        return 0;
    }

    /// <summary>An independent copy of the buffer (pixels and palette), or null when memory runs out.</summary>
    internal static unsafe SV_GfxBuffer* SV_CloneGfxBuffer(SV_GfxBuffer* p)
    {
        SV_GfxBuffer* copy;
        if (p == null || SVSUP_AllocGfxBuffer(&copy, (uint)p->width, (uint)p->height, (uint)p->D, p->type) != 0)
            return null;
        // The struct copy below overwrites the new buffer's pointers with the source's. They are
        // saved here and put back afterwards; without that the copy would share the source's
        // pixels and the new memory would be lost.
        var pixels = copy->pixelData;
        var palette = copy->palette;
        *copy = *p;
        copy->pixelData = pixels;
        copy->palette = palette;
        CopyMem(p->pixelData, pixels, p->dataSize);
        if (palette != null)
            CopyMem(p->palette, palette, 256 * 4);
        return copy;
    }
}
