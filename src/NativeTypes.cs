// The native record types that Module1 and the dialogs use, laid out as the code reads them in a
// 32-bit process (pointers are 4 bytes). The program runs only as a 32-bit process.
using System.Runtime.InteropServices;

/// <summary>The image buffer. Pixel data is chunky: one byte per pixel for palette images
/// (D = 1..8, 256 palette entries of R, G, B, A, paletteSize of them in use), 3 or 4 bytes (24 / 32 bit) or 6 or 8 bytes
/// (48 / 64 bit, native-endian 16-bit words) per pixel for true colour; rows are packed.</summary>
[StructLayout(LayoutKind.Explicit, Size = 1024)]
public unsafe struct SV_GfxBuffer
{
    [FieldOffset(0)] public uint type;
    [FieldOffset(4)] public uint flags;
    [FieldOffset(8)] public int width;
    [FieldOffset(8)] public int W;
    [FieldOffset(12)] public int height;
    [FieldOffset(12)] public int H;
    /// <summary>Colour depth: 1..8 (palette), 24, 32 (24 + alpha), 48, 64 (48 + alpha).</summary>
    [FieldOffset(16)] public int D;
    /// <summary>Bits of one stored pixel: 8, 24, 32, 48 or 64.</summary>
    [FieldOffset(20)] public int rawDataSize;
    [FieldOffset(24)] public int bytesPerLine;
    [FieldOffset(28)] public byte* pixelData;
    [FieldOffset(32)] public byte* palette;
    /// <summary>Entries that the loaded file's palette holds (0 when it does not tell, or once the depth is changed).</summary>
    [FieldOffset(36)] public int paletteCount;
    /// <summary>Entries of the palette in use: paletteCount when set, else 2^D (the palette holds 256).</summary>
    public int paletteSize
    {
        get
        {
            if (D > 8)
            {
                return 0;
            }
            return paletteCount > 0 ? paletteCount : 1 << D;
        }
    }
    [FieldOffset(40)] public uint dataSize;
    /// <summary>Amiga view flags: 128 HAM, 2048 EHB.</summary>
    [FieldOffset(136)] public int viewModes;
    /// <summary>Entry 201 holds the loader's view flags: 8 HAM, 4096 EHB.</summary>
    [FieldOffset(140)] public fixed int modeInfo[220];
}

/// <summary>The 112-byte metadata record (see Module1.SV_CloneMetaData for its offsets).</summary>
[StructLayout(LayoutKind.Explicit, Size = 112)]
public unsafe struct SVOSpecialInfo
{
    [FieldOffset(0)] public int version;
    [FieldOffset(4)] public int flags;
    [FieldOffset(8)] public int format;
    [FieldOffset(12)] public int owned;
    [FieldOffset(16)] public int reserved16;
    [FieldOffset(20)] public int reserved20;
    [FieldOffset(24)] public sbyte* MetaAuthor;
    [FieldOffset(28)] public sbyte* MetaCopyright;
    [FieldOffset(32)] public sbyte* MetaName;
    [FieldOffset(36)] public sbyte* MetaComment;
    [FieldOffset(40)] public sbyte* MetaMore1;
    [FieldOffset(44)] public sbyte* MetaMore2;
    [FieldOffset(48)] public sbyte* MetaMore3;
    [FieldOffset(52)] public sbyte* MetaMore4;
    [FieldOffset(56)] public byte* ExifInfo;
    [FieldOffset(60)] public byte* IptcInfo;
    [FieldOffset(64)] public byte* XmpInfo;
    [FieldOffset(68)] public byte* XmpPacketInfo;
    [FieldOffset(72)] public uint ExifLen;
    [FieldOffset(76)] public uint IptcLen;
    [FieldOffset(80)] public uint XmpLen;
    [FieldOffset(84)] public uint XmpPacketLen;
    [FieldOffset(88)] public sbyte* CompInfo;
    /// <summary>The embedded ICC profile and its length.</summary>
    [FieldOffset(92)] public byte* ICCProfile;
    [FieldOffset(96)] public uint ICCLen;
    /// <summary>The EXIF orientation code (1 = upright, 0 = none).</summary>
    [FieldOffset(100)] public int OrientInfo;
    [FieldOffset(104)] public sbyte* ICCName;
    [FieldOffset(108)] public int reserved108;
}

[StructLayout(LayoutKind.Sequential)]
public struct MinList
{
    public nint head;
    public nint tail;
    public nint tailpred;
}

/// <summary>A list header: head, tail (always 0), tailpred; the end marker is the address of tail.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct List
{
    [FieldOffset(0)] public MinList mlh;
    [FieldOffset(12)] public int type;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct MinNode
{
    public nint succ;
    public nint pred;
    public int type;
    public sbyte* name;
}

[StructLayout(LayoutKind.Sequential)]
public struct Node { public MinNode mln; }

/// <summary>One settings entry as a .cpinfo file describes it, carrying its current value.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CPSection
{
    public MinNode mln;           // name at byte 12
    public int kind;              // CPKind
    public sbyte* value;          // current value as text
    public sbyte* desc;
    public sbyte* defvalue;
    public int min, max;          // number range, or text length in max
    public sbyte* mask;           // text mask
    public List* choices;         // choice list (Node names)
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct WizCPNode
{
    public MinNode mln;
    public CPSection* mlnode;
}

/// <summary>One ControlPad entry: name, content, next.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct SV_ControlPad
{
    public sbyte* name;
    public sbyte* content;
    public SV_ControlPad* next;
}

/// <summary>The library instance: its name and version.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct SVClass
{
    public sbyte* name;
    public int version;
    public int revision;
    public int objects;
}

/// <summary>A loader / saver: its name, its sub-formats (a 0-ended table of names) and its kind.</summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct SVObject
{
    public sbyte* name;
    public sbyte** subformats;
    public int id;
    public int flags;
}

[StructLayout(LayoutKind.Sequential)]
public struct SVProgress
{
    public int max;
    public int value;
}

public struct SVConfig { }
public struct svpCrop { }
public struct svpBrightness { }
public struct svpRotate { }
public struct svpResize { }
public struct svpAnyTo24Bit { }
public struct svpAnyTo48Bit { }
public struct svpAddAlpha { }
public struct svpAlphaBlend { }
public struct svpAutoBorder { }
public struct svpAddBorder { }
public struct svpConvolve { }
public struct svpConvolveFloat { }
public struct svpConvolveNxN { }
public struct svpDitherFix24 { }
public struct svpDither24Bit { }
public struct svpExtractGrayScales { }
public struct svpExtractAlpha { }
public struct svpPaletteDither { }
public struct svpResetChannel { }
public struct svpTiling { }
public struct svpXOr { }
public struct svpGamma { }
public struct svpContrast { }
public struct svpRotateFree { }
public struct svpLeftToRight { }
public struct svoRAW_Import { }
public struct svoPNG { }
public struct svoGS { }
public struct _iobuf { }
public struct _EXCEPTION_POINTERS { }
public struct ExifHandle { }
public struct IptcHandle { }
public struct _ExifData { }
public struct _ExifContent { }
public struct _ExifEntry { }
public struct _IptcTagInfo { }
public enum ExifByteOrder { }
public enum ExifTag { }
public enum ExifFormat { }
public enum IptcRecord { }
public enum IptcTag { }
public struct ExifRational { public uint numerator, denominator; }
public struct ExifSRational { public int numerator, denominator; }

/// <summary>Holds the handle of the last start-up message (see Module1.StringRoot_Alloc).</summary>
public struct StringRoot { public int handle; }

namespace CrtImplementationDetails
{
    public static class Progress { public enum State { Uninitialized, Initialized, Started, Completed } }
    public struct LanguageSupport { public int handle; }
    public class ThisModule { }
}
