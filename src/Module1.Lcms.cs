/*
 * Declares the Little CMS 2 entry points as raw pointer calls, and reads two facts from an ICC
 * profile held in memory. SV_ICCProfileInfo opens the profile, reads its description and
 * colour-space signature, and closes the handle before building the two result strings.
 */
using System.Runtime.InteropServices;

/// <summary>The Little CMS 2 calls (liblcms2.so.2) that the colour-management code makes.</summary>
internal partial class Module1
{
    private const string LibLcms = "liblcms2.so.2";

    // Pixel formats (lcms2.h): TYPE_RGB_8, TYPE_RGBA_8, TYPE_RGB_16, TYPE_RGBA_16.
    internal const uint TYPE_RGB_8 = 0x40019, TYPE_RGBA_8 = 0x40099, TYPE_RGB_16 = 0x4001a, TYPE_RGBA_16 = 0x4009a;
    internal const int cmsInfoDescription = 0;

    [DllImport(LibLcms)] public static extern unsafe void* cmsOpenProfileFromMem(void* p0, uint p1);
    [DllImport(LibLcms)] public static extern unsafe void* cmsCreate_sRGBProfile();
    [DllImport(LibLcms)] public static extern unsafe int cmsCloseProfile(void* p0);
    [DllImport(LibLcms)] public static extern unsafe void* cmsCreateTransform(void* p0, uint p1, void* p2, uint p3, int p4, uint p5);
    [DllImport(LibLcms)] public static extern unsafe void cmsDoTransform(void* p0, void* p1, void* p2, uint p3);
    [DllImport(LibLcms)] public static extern unsafe void cmsDeleteTransform(void* p0);
    [DllImport(LibLcms)] internal static extern unsafe uint cmsGetProfileInfoASCII(void* profile, int info, string language, string country, sbyte* buffer, uint size);
    [DllImport(LibLcms)] internal static extern unsafe uint cmsGetColorSpace(void* profile);
    [DllImport(LibLcms)] internal static extern unsafe int cmsSaveProfileToMem(void* profile, void* mem, uint* size);

    /// <summary>The description and the colour space (its four-letter signature, e.g. "RGB") of an ICC profile, or null when lcms2 cannot read it.</summary>
    internal static unsafe string[] SV_ICCProfileInfo(byte* profile, uint size)
    {
        // A null pointer or zero size never reaches lcms2 and gives null, the same as an
        // unreadable profile.
        var h = profile != null && size != 0 ? cmsOpenProfileFromMem(profile, size) : null;
        if (h == null)
            return null;
        var buf = stackalloc sbyte[256];
        // Starts the buffer as an empty string, so it reads as empty if lcms2 writes nothing into
        // it.
        buf[0] = 0;
        cmsGetProfileInfoASCII(h, cmsInfoDescription, "en", "US", buf, 256);
        var sig = cmsGetColorSpace(h);
        // Closed before the strings are built, since only buf and sig are used after this point.
        cmsCloseProfile(h);
        // Unpacks the signature high byte first; 0x52474220 gives 'R', 'G', 'B', ' ', trimmed to
        // "RGB".
        var space = new string(new[] { (char)(sig >> 24), (char)((sig >> 16) & 255), (char)((sig >> 8) & 255), (char)(sig & 255) }).Trim();
        return new[] { _chartostring(buf), space };
    }
}
