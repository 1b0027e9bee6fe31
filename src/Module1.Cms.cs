/// <summary>Colour management through Little CMS 2.</summary>
internal partial class Module1
{
    /// <summary>
    /// Converts the pixels of p in place from the given ICC profile to sRGB (or to the output
    /// profile outProfile of outProfileLen bytes when one is given), with the rendering intent
    /// and lcms2 flags given. 24/32/48/64-bit images only (14 for palette depths); 12 without a
    /// profile, 7 when lcms2 cannot read a profile, 10 when it cannot build the transform
    /// (e.g. a CMYK or grey profile).
    /// </summary>
    internal static unsafe uint SVSUP_ApplyCMSProfile(SV_GfxBuffer* p, int intent, int flags, int outProfileLen, int profileLen, byte* profile, int outProfile)
    {
        if (p == null)
            return 9;
        if (p->D <= 8)
            return 14;
        if (profile == null || profileLen <= 0)
            return 12;
        uint format;
        switch (p->D)
        {
            case 24:
                format = TYPE_RGB_8;
                break;
            case 32:
                format = TYPE_RGBA_8;
                break;
            case 48:
                format = TYPE_RGB_16;
                break;
            default:
                format = TYPE_RGBA_16;
                break;
        }
        var input = cmsOpenProfileFromMem(profile, (uint)profileLen);
        var output = outProfile != 0 && outProfileLen > 0 ? cmsOpenProfileFromMem((void*)outProfile, (uint)outProfileLen) : cmsCreate_sRGBProfile();
        uint rc = 7;
        if (input != null && output != null)
        {
            var t = cmsCreateTransform(input, format, output, format, intent, (uint)flags);
            rc = 10;
            if (t != null)
            {
                for (var y = 0; y < p->height; y++)
                {
                    var row = p->pixelData + (long)y * p->bytesPerLine;
                    cmsDoTransform(t, row, row, (uint)p->width);
                }
                cmsDeleteTransform(t);
                rc = 0;
            }
        }
        if (input != null) cmsCloseProfile(input);
        if (output != null) cmsCloseProfile(output);
        return rc;
    }
}
