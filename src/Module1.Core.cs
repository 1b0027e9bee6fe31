using System;
using System.Runtime.InteropServices;

/// <summary>
/// The library core that the program was linked with: memory, lists, the image buffer, the
/// metadata record and the error strings, written in C#.
/// </summary>
internal partial class Module1
{
    // Start-up state that the native start-up code kept; main runs the window while start is set.
    internal static int start;
    internal static bool perProcessInitialized, nativeInitialized, nativeInitializedFromCctor;
    internal static int domainCount;
    internal static uint __exit_list_size;
    internal static unsafe delegate*<void>* __onexitbegin_m;
    internal static unsafe delegate*<void>* __onexitend_m;
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }
    private static object atExitLockObject;

    internal static bool HasPerProcess() => true;
    internal static bool HasNative() => false;
    internal static void InitializeDefaultAppDomainCore() { }
    internal static unsafe void InitializeSteps(CrtImplementationDetails.LanguageSupport* instance) { }
    internal static void UninitializeDefaultDomain() { }
    internal static void AtExitLockSet(object obj) => atExitLockObject = obj;
    internal static object AtExitLockGet() => atExitLockObject;
    internal static void AtExitLockDestruct() => atExitLockObject = null;
    internal static void _app_exit_callback() { }
    internal static void _exit_callback() { }

    // Progress of the running operation, read by the main window.
    internal static int sv_value_progress;
    internal static int sv_update_progress;

    /// <summary>The current image; the record of the loaded file; the unlinked (edited) copy.</summary>
    internal static unsafe SV_GfxBuffer* sv_handle2;
    internal static unsafe SVOSpecialInfo* svi_link;
    internal static unsafe SVOSpecialInfo* svi_copy;
    /// <summary>Set by SV_StripMetaData: the metadata is not shown or saved any more.</summary>
    internal static int metaDataStripped;
    internal static int oper;
    /// <summary>The table of savers, 4-byte object pointers, ended by 0.</summary>
    internal static unsafe void* svoWrite;

    private static readonly string[] ErrorStrings =
    {
        "No error", "Unknown error", "Cancelled", "Out of memory", "Cannot open file", "Read error",
        "Write error", "Unknown file format", "Unsupported colour depth", "No graphics loaded",
        "Operation failed", "Illegal size", "No metadata", "Illegal input", "Not supported",
        "No alpha channel", "Clipboard holds no image"
    };

    internal static unsafe sbyte* SVL_GetErrorString(uint code)
    {
        return _stringtochar(code < ErrorStrings.Length ? ErrorStrings[code] : "Error " + code);
    }

    /// <summary>A new zero-ended ANSI copy of the string (the caller may free it with FreeVec).</summary>
    internal static unsafe sbyte* _stringtochar(string text)
    {
        var bytes = System.Text.Encoding.Default.GetBytes(text ?? "");
        var mem = (sbyte*)AllocVec((uint)bytes.Length + 1, 0);
        Marshal.Copy(bytes, 0, (IntPtr)mem, bytes.Length);
        mem[bytes.Length] = 0;
        return mem;
    }

    /// <summary>Allocates size bytes, cleared (flags bit 0 asks for it; all memory is cleared).</summary>
    internal static unsafe void* AllocVec(uint size, uint flags)
    {
        var mem = (void*)Marshal.AllocHGlobal((int)size + 1);
        memset(mem, 0, size + 1);
        return mem;
    }

    internal static unsafe void FreeVec(void* mem)
    {
        if (mem != null)
            Marshal.FreeHGlobal((IntPtr)mem);
    }

    internal static unsafe void CopyMem(void* source, void* dest, uint size)
    {
        Buffer.MemoryCopy(source, dest, size, size);
    }

    /// <summary>Makes the list empty: head points at the tail field, tail is 0, tailpred at the header.</summary>
    internal static unsafe void InitList(List* list)
    {
        list->mlh.head = (nint)list + 4;
        list->mlh.tail = 0;
        list->mlh.tailpred = (nint)list;
    }

    internal static unsafe void AddTail(List* list, Node* node)
    {
        var last = (Node*)list->mlh.tailpred;
        node->mln.succ = (nint)list + 4;
        node->mln.pred = (nint)last;
        last->mln.succ = (nint)node;
        list->mlh.tailpred = (nint)node;
    }

    internal static unsafe Node* Remove(Node* node)
    {
        ((Node*)node->mln.pred)->mln.succ = node->mln.succ;
        ((Node*)node->mln.succ)->mln.pred = node->mln.pred;
        return node;
    }

    /// <summary>Swaps the bytes of the 16-bit word when its byte order (from) is not the wanted one (to).</summary>
    internal static unsafe void EndianWORD(void* word, byte from, byte to)
    {
        if (from != to)
        {
            var w = (byte*)word;
            (w[0], w[1]) = (w[1], w[0]);
        }
    }

    internal static unsafe uint IsHamBuffer(SV_GfxBuffer* p) =>
        (p->viewModes & 128) != 0 || (p->modeInfo[201] & 8) != 0 ? 1U : 0U;

    internal static unsafe uint IsEhbBuffer(SV_GfxBuffer* p) =>
        (p->viewModes & 2048) != 0 || (p->modeInfo[201] & 4096) != 0 ? 1U : 0U;

    /// <summary>
    /// Allocates an image of width x height at the given depth (1..8, 24, 32, 48, 64), cleared,
    /// with a 256-entry palette for palette depths. Returns 13 for an illegal size or depth, 3
    /// when memory runs out.
    /// </summary>
    internal static unsafe uint SVSUP_AllocGfxBuffer(SV_GfxBuffer** result, uint width, uint height, uint depth, uint type)
    {
        *result = null;
        uint bits = depth <= 8 ? 8 : depth;
        if (width == 0 || height == 0 || depth == 0 || (depth > 8 && depth != 24 && depth != 32 && depth != 48 && depth != 64)
            || (ulong)width * height * (bits / 8) > int.MaxValue)
            return 13;
        var p = (SV_GfxBuffer*)AllocVec((uint)sizeof(SV_GfxBuffer), 1);
        p->type = type;
        p->width = (int)width;
        p->height = (int)height;
        p->D = (int)depth;
        p->rawDataSize = (int)bits;
        p->bytesPerLine = (int)(width * bits / 8);
        p->dataSize = (uint)p->bytesPerLine * height;
        try
        {
            p->pixelData = (byte*)AllocVec(p->dataSize, 1);
            if (depth <= 8)
                p->palette = (byte*)AllocVec(256 * 4, 1);
        }
        catch (OutOfMemoryException)
        {
            SVSUP_FreeGfxBuffer(p);
            return 3;
        }
        *result = p;
        return 0;
    }

    internal static unsafe void SVSUP_FreeGfxBuffer(SV_GfxBuffer* p)
    {
        if (p == null)
            return;
        FreeVec(p->pixelData);
        FreeVec(p->palette);
        FreeVec(p);
    }

    internal static unsafe SV_GfxBuffer* SV_GetGfxBuffer() => sv_handle2;

    /// <summary>
    /// The metadata record in use: the unlinked copy when there is one, otherwise the loaded
    /// file's. With check set, a record stripped by SV_StripMetaData counts as none.
    /// </summary>
    internal static unsafe SVOSpecialInfo* SV_GetMetaDataCheck(int check)
    {
        if (check != 0 && metaDataStripped != 0)
            return null;
        return svi_copy != null ? svi_copy : svi_link;
    }

    /// <summary>
    /// Gives the program its own copy of the record to edit, so that the record of the loaded
    /// file (and the undo steps that hold it) stay as they were. Creates an empty record when
    /// the file had none.
    /// </summary>
    internal static unsafe uint SV_UnLinkMetaData()
    {
        if (svi_copy != null)
            return 0;
        if (svi_link == null)
            return SV_CreateMetaData();
        SVOSpecialInfo* copy;
        var rc = SV_CloneMetaData(svi_link, &copy);
        if (rc == 0)
            svi_copy = copy;
        return rc;
    }
}

internal partial class Module1
{
    private static unsafe SVClass* svclassInstance;

    /// <summary>The library instance: its name and version.</summary>
    internal static unsafe SVClass* SV_OpenClass()
    {
        if (svclassInstance == null)
        {
            svclassInstance = (SVClass*)AllocVec((uint)sizeof(SVClass), 1);
            svclassInstance->name = _stringtochar("svlib");
            svclassInstance->version = 5;
            SV_InitFormats();
        }
        return svclassInstance;
    }

    /// <summary>The savers by name with their sub-formats; SV_InitFormats builds svoWrite from it.</summary>
    internal static readonly string[][] SaveFormats =
    {
        new[] { "BMP" }, new[] { "PNG" }, new[] { "JPEG" }, new[] { "GIF" }, new[] { "TIFF" }, new[] { "RAW" },
        new[] { "RAWMeta", "EXIF", "IPTC", "XMP", "ICC" },
    };

    /// <summary>Builds the table of savers (svoWrite), ended by a null entry.</summary>
    internal static unsafe void SV_InitFormats()
    {
        var table = (SVObject**)AllocVec((uint)(4 * (SaveFormats.Length + 1)), 1);
        for (var i = 0; i < SaveFormats.Length; i++)
        {
            var o = (SVObject*)AllocVec((uint)sizeof(SVObject), 1);
            o->name = _stringtochar(SaveFormats[i][0]);
            o->id = i;
            o->subformats = (sbyte**)AllocVec((uint)(4 * SaveFormats[i].Length), 1);
            for (var j = 1; j < SaveFormats[i].Length; j++)
                o->subformats[j - 1] = _stringtochar(SaveFormats[i][j]);
            table[i] = o;
        }
        svoWrite = table;
    }

    [STAThread]
    private static int Main(string[] args) => main(args);
}
