using System;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
    [FixedAddressValueType]
    internal static int bp;
    [FixedAddressValueType]
    internal static b.Progress.State bs;
    [FixedAddressValueType]
    internal static bool bu;
    [FixedAddressValueType]
    internal static b.Progress.State bx;
    [FixedAddressValueType]
    internal static int ca;
    [FixedAddressValueType]
    internal static b.Progress.State cd;
    [FixedAddressValueType]
    internal static b.Progress.State cg;
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static unsafe void* db;
    [FixedAddressValueType]
    internal static int dc;

    /// <summary>
    /// Byte offsets of the pointer fields in the 112-byte metadata record that own separate
    /// allocations. SV_FreeMetaData releases exactly these, so a new owned pointer field must be
    /// added here and to SV_CloneMetaData.
    /// </summary>
    private static readonly int[] MetaDataPointerOffsets =
    {
        24, 28, 32, 36, 40, 44, 48, 52, 56, 60, 64, 68, 88, 92, 104
    };

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();
    
    [DllImport(".", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    
    [DllImport(".", EntryPoint = "?Sleep@@YGXI@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);
    [DllImport(".", EntryPoint = "?ub@@$$HYAXV?$function@$$A6AXPBDPAVException@System@@@ZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ub(string p0, System.Exception p1);
    [DllImport(".", EntryPoint = "?ub@@$$HYAXV?$function@$$A6AXPBD@ZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ub(string p0);
    [DllImport(".", EntryPoint = "?uc@@$$HYAXV?$function@$$A6AXXZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void uc();
    [DllImport(".", EntryPoint = "?ud@@$$HYAX$$QACPAVException@System@@0@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ud(System.Exception p0, System.Exception p1);
    [DllImport(".", EntryPoint = "?ue@@$$HYAXV?$function@$$A6AXP$AAVObject@System@@P$AAUEventArgs@2@@ZP6AXPAV23@1@Z@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ue(System.EventHandler p0);
    [DllImport(".", EntryPoint = "?_cexit@@$$J0YAXXZ", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [DllImport(".", EntryPoint = "?terminate@@$$J0YAXXZ", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();
    [DllImport(".", EntryPoint = "??2@$$J0YAPAXI@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    [DllImport(".", EntryPoint = "??3@$$J0YAXPAX@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [DllImport(".", EntryPoint = "_encode_pointer", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);
    [DllImport(".", EntryPoint = "_decode_pointer", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);
    [DllImport(".", EntryPoint = "_encoded_null", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();
    [DllImport(".", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ug(svpCrop* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpCrop* uh(svpCrop* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ui(svpBrightness* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpBrightness* uj(svpBrightness* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uk(SVConfig* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ul(svpRotate* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpRotate* um(svpRotate* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SVConfig* un(SVConfig* p0, sbyte* p1, uint* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uo(svpResize* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpResize* up(svpResize* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SVSUP_GetGfxBufferEndianess(SV_GfxBuffer* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SVSUP_BitPlaneToOnePlane8(SV_GfxBuffer* p0, SV_GfxBuffer** p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uq(svpAnyTo24Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAnyTo24Bit* ur(svpAnyTo24Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ushort EqEndianWORD(ushort p0, byte p1, byte p2);
    [DllImport(".", EntryPoint = "fread", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);
    [DllImport(".", EntryPoint = "ftell", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ftell(_iobuf* p0);
    [DllImport(".", EntryPoint = "fseek", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fseek(_iobuf* p0, int p1, int p2);
    [DllImport(".", EntryPoint = "fwrite", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);
    [DllImport(".", EntryPoint = "fclose", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* p0);
    [DllImport(".", EntryPoint = "fopen", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint EXIF_FindTagIFD(ExifHandle* p0, uint p1, uint p2, int p3, byte* p4, uint p5);
    [DllImport(".", EntryPoint = "free", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);
    [DllImport(".", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [DllImport(".", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [DllImport(".", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [DllImport(".", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [DllImport(".", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [DllImport(".", EntryPoint = "malloc", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void IPTC_Close(IptcHandle* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint IPTC_FindTag(IptcHandle* p0, int p1, int p2, uint p3, byte* p4, uint p5);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe _IptcTagInfo* iptc_tag_get_info(IptcRecord p0, IptcTag p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe IptcHandle* IPTC_OpenBuf(byte* p0, uint p1, uint* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void exif_content_remove_entry(_ExifContent* p0, _ExifEntry* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void exif_set_srational(byte* p0, ExifByteOrder p1, ExifSRational p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void exif_set_rational(byte* p0, ExifByteOrder p1, ExifRational p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern byte exif_format_get_size(ExifFormat p0);
    [DllImport(".", EntryPoint = "strcat", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);
    [DllImport(".", EntryPoint = "strcpy", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);
    [DllImport(".", EntryPoint = "strncpy", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);
    [DllImport(".", EntryPoint = "strlen", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);
    [DllImport(".", EntryPoint = "strncmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ExifSRational exif_get_srational(byte* p0, ExifByteOrder p1);
    [DllImport(".", EntryPoint = "strcmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EXIF_Close(ExifHandle* p0);
    [DllImport(".", EntryPoint = "strnicmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strnicmp(sbyte* p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* exif_tag_table_get_name(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ExifTag exif_tag_table_get_tag(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint exif_tag_table_count();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ExifHandle* EXIF_OpenBuf(byte* p0, uint p1, uint* p2);
    [DllImport(".", EntryPoint = "memset", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);
    [DllImport(".", EntryPoint = "strchr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* yk(sbyte* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SVClass* us(SVClass* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ut(svpAddAlpha* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAddAlpha* uu(svpAddAlpha* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void amClose(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* amOpen(byte* p0, byte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uv(svpAlphaBlend* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAlphaBlend* uw(svpAlphaBlend* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ux(svpAutoBorder* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAutoBorder* uy(svpAutoBorder* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void uz(svpAddBorder* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAddBorder* va(svpAddBorder* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vb(svpConvolveFloat* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolveFloat* vc(svpConvolveFloat* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vd(svpConvolve* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolve* ve(svpConvolve* p0, void* p1);
    [DllImport(".", EntryPoint = "stricmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vf(svpConvolveNxN* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolveNxN* vg(svpConvolveNxN* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vh(svpDitherFix24* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpDitherFix24* vi(svpDitherFix24* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vj(svpDither24Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpDither24Bit* vk(svpDither24Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vl(svpExtractGrayScales* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpExtractGrayScales* vm(svpExtractGrayScales* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint amDeleteFile(byte* p0);
    [DllImport(".", EntryPoint = "atol", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int atol(sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vn(svpPaletteDither* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpPaletteDither* vo(svpPaletteDither* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint amGetComment(byte* p0, byte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vp(svoRAW_Import* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoRAW_Import* vq(svoRAW_Import* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vr(svpResetChannel* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpResetChannel* vs(svpResetChannel* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vt(svpTiling* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpTiling* vu(svpTiling* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vv(svpXOr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpXOr* vw(svpXOr* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint EqEndianLONG(uint p0, byte p1, byte p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* cmsOpenProfileFromFile(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int cmsErrorAction(int p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SVSUP_EndianConvertOneplane48(SV_GfxBuffer* p0, byte p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vx(svoGS* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoGS* vy(svoGS* p0, void* p1);
    [DllImport(".", EntryPoint = "_getcwd", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* _getcwd(sbyte* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void vz(svpLeftToRight* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wa(SVClass* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wb(svpAnyTo48Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAnyTo48Bit* wc(svpAnyTo48Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wd(svpExtractAlpha* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpExtractAlpha* we(svpExtractAlpha* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wf(svoPNG* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoPNG* wg(svoPNG* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpLeftToRight* wh(svpLeftToRight* p0, void* p1);
    [DllImport(".", EntryPoint = "?_calloc_crt@@YIPAXI@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* wi(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wj(svpGamma* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpGamma* wk(svpGamma* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wl(svpContrast* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpContrast* wm(svpContrast* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void wn(svpRotateFree* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpRotateFree* wo(svpRotateFree* p0, void* p1);

    /// <summary>
    /// Returns true when no DLL reason is recorded or when a vcclrit reason is set. Otherwise it
    /// returns true only for reasons other than 0 and 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sf()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;
        if (__native_vcclrit_reason != uint.MaxValue)
            return true;
        return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    internal unsafe static int sg(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True either when sh holds and ci is clear, or when si holds, ck is clear and native startup
    /// is still uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool sj()
    {
        return sh() && !ci
            || si() && !ck && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    /// <summary>
    /// sl through sr each reset one static to its initial value: ca, bp and bu to zero or false,
    /// and the progress states to Uninitialized.
    /// </summary>
    internal static void sl()
    {
        ca = 0;
    }

    internal static void sm()
    {
        bp = 0;
    }

    internal static void sn()
    {
        bu = false;
    }

    internal static void so()
    {
        cd = b.Progress.State.Uninitialized;
    }

    internal static void sp()
    {
        bx = b.Progress.State.Uninitialized;
    }

    internal static void sq()
    {
        cg = b.Progress.State.Uninitialized;
    }

    internal static void sr()
    {
        bs = b.Progress.State.Uninitialized;
    }

    internal unsafe static void st(b.LanguageSupport* PassToNativeCodeOnly_buffer1)
    {
        tj((d*)PassToNativeCodeOnly_buffer1, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        sk();
    }

    [DebuggerStepThrough]
    internal unsafe static void sx(b.LanguageSupport* PassToNativeCodeOnly_buffer1)
    {
        tj((d*)PassToNativeCodeOnly_buffer1, "The C++ module failed to load during registration for the unload events.\n");
        ue(new EventHandler(tc));
    }

    internal static void sz()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Clears the per-domain state. _cexit and the reset of the startup state happen only when cq
    /// was set, so repeated calls do not run them twice.
    /// </summary>
    internal unsafe static int ta(void* cookie)
    {
        _exit_callback();
        ci = false;
        if (cq)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            cq = false;
        }
        ck = false;
        return 0;
    }

    [PrePrepareMethod]
    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    internal static void tc(object source, EventArgs arguments)
    {
        if (ca != 0)
        {
            var local1 =
              Interlocked.Exchange(ref bp, 1) == 0;
            if (local1)
            {
                var cond1 =
                    Interlocked.Decrement(ref cl) == 0;
                _app_exit_callback();
                if (cond1)
                  tb();
            }
        }
    }

    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void td(b.LanguageSupport* PassToNativeCodeOnly_buffer1,
      Exception innerException)
    {
        try
        {
            var cond1 =
              Interlocked.Decrement(ref cl) == 0;
            sz();
            if (cond1)
                tb();
        }
        catch (Exception ex1)
        {
            ud(innerException, ex1);
        }
        catch
        {
            ud(innerException, null);
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void te(b.LanguageSupport* PassToNativeCodeOnly_buffer1)
    {
        var flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            tj((d*)PassToNativeCodeOnly_buffer1, "The C++ module failed to load.\n");
            // The increment of cl and the setting of flag sit in a finally inside a constrained
            // region, so they cannot be split by an asynchronous abort. The catch then undoes the
            // count exactly when it was taken.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally
            {
                Interlocked.Increment(ref cl);
                flag = true;
            }
            sy(PassToNativeCodeOnly_buffer1);
        }
        catch (Exception ex1)
        {
            // Rolls back the registration through td only if cl was already incremented. The
            // failure is then reported with the last stored message.
            if (flag)
              td(PassToNativeCodeOnly_buffer1, ex1);
            ub(tk((d*)PassToNativeCodeOnly_buffer1), ex1);
        }
        catch
        {
            if (flag)
              td(PassToNativeCodeOnly_buffer1, null);
            ub(tk((d*)PassToNativeCodeOnly_buffer1), (Exception)null);
        }
    }

    internal unsafe static b.LanguageSupport* tf(b.LanguageSupport* PassToNativeCodeOnly_buffer1)
    {
        th((d*)PassToNativeCodeOnly_buffer1);
        return PassToNativeCodeOnly_buffer1;
    }

    internal unsafe static void tg(b.LanguageSupport* PassToNativeCodeOnly_buffer1)
    {
        ti((d*)PassToNativeCodeOnly_buffer1);
    }

    /// <summary>
    /// Allocates a GCHandle and stores it as a 32-bit int in the first 4 bytes of the native
    /// buffer. ti, tj and tk read it back from there, so it must be called before them.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static d* th(d* PassToNativeCodeOnly_buffer1)
    {
        var pointer = ((IntPtr)GCHandle.Alloc((object)null)).ToPointer();
        *(int*)PassToNativeCodeOnly_buffer1 = (int)pointer;
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// Frees the handle stored by th and zeroes the slot, so a later read sees no handle rather
    /// than a freed one.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void ti(d* PassToNativeCodeOnly_buffer1)
    {
        var handlePointer = new IntPtr(*(int*)PassToNativeCodeOnly_buffer1);
        ((GCHandle)handlePointer).Free();
        *(int*)PassToNativeCodeOnly_buffer1 = 0;
    }

    /// <summary>
    /// Stores message as the handle's target, replacing any earlier one. When startup fails, tk
    /// reads it back, so the message reported is the last one set before the failure.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static d* tj(d* PassToNativeCodeOnly_buffer1, string message)
    {
        var handlePointer = new IntPtr(*(int*)PassToNativeCodeOnly_buffer1);
        var handle = (GCHandle)handlePointer;
        handle.Target = message;
        return PassToNativeCodeOnly_buffer1;
    }

    internal unsafe static string tk(d* PassToNativeCodeOnly_buffer1)
    {
        var handlePointer = new IntPtr(*(int*)PassToNativeCodeOnly_buffer1);
        return (string)((GCHandle)handlePointer).Target;
    }

    /// <summary>
    /// Returns the handle stored in db, or null when db is zero.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType tl()
    {
        if (db != (void*)0)
        {
            var handlePointer = new IntPtr(db);
            return (ValueType)GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tp()
    {
        var flag =
          ((object)tn() == null ? 0 : 1) != 0;
        return flag;
    }

    /// <summary>
    /// Counts users in dc. The first caller, when tp finds no object, creates one through tm and
    /// restarts the count at 0 before incrementing. ts must be called once for every call here.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void tq()
    {
        if (!tp())
        {
            object obtained =
              new object();
            db = (void*)0;
            tm(obtained);
            dc = 0;
        }
        dc = dc + 1;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool tr()
    {
        tq();
        return tp();
    }

    /// <summary>
    /// Releases one use. to runs only when the count returns to 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ts()
    {
        dc = dc - 1;
        if (dc == 0)
          to();
    }

    /// <summary>
    /// Sets up a 128-byte exit table, which holds 32 four-byte entries. The start and end pointers
    /// are stored encoded and begin equal, meaning the table is empty. Returns 0 when tr fails, in
    /// which case nothing is allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        var flag1 = true;
        var num = 0;
        var flag2 = tr() == flag1;
        if (flag2)
        {
            var pointer = Marshal.AllocHGlobal(128 ).ToPointer();
            cz = (delegate*<void>*)_encode_pointer(pointer);
            da = cz;
            cy = 32;
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Same table setup as _initatexit_m, 32 entries in 128 bytes, but it returns 1 even when tr
    /// fails.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        var flag = true;
        var flag2 = tr() == flag;
        if (flag2)
        {
            var pointer = Marshal.AllocHGlobal(128 ).ToPointer();
            __onexitbegin_app_domain =
              (delegate*<void>*)_encode_pointer(pointer);
            __onexitend_app_domain =
              __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle tt()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The token is truncated to int and resolved only against this module, through tt.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> tu(delegate*<void*> methodToken)
    {
        var functionPointer = tt()
                                  .ResolveMethodHandle((int)methodToken)
                                  .GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Calls uk on the object. The memory is released only when bit 0 of del_var is set. The same
    /// pointer is always returned.
    /// </summary>
    internal unsafe static void* tv(SVConfig* PassToNativeCodeOnly_buffer1,
      uint del_var)
    {
        uk(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// Forwards to yk, which is bound to the runtime strchr entry.
    /// </summary>
    internal unsafe static sbyte* strchr(sbyte* _Str, int _Ch)
    {
        return yk(_Str, _Ch);
    }

    /// <summary>
    /// Same pattern as tv: uq is always called, and the memory is deleted only when bit 0 of
    /// del_var is set.
    /// </summary>
    internal unsafe static void* tw(
      svpAnyTo24Bit* PassToNativeCodeOnly_buffer1, uint del_var)
    {
        uq(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    internal unsafe static void myInvalidParameterHandler(char* expression,
      char* function, char* file, uint line, uint pReserved)
    {
    }

    /// <summary>
    /// A null pointer gives an empty string instead of an exception. Otherwise the bytes are read
    /// as ANSI up to the terminator.
    /// </summary>
    internal unsafe static string _chartostring(sbyte* orig)
    {
        return orig != (sbyte*)null ? Marshal.PtrToStringAnsi((
                                                 nint)orig) : "";
    }

    internal unsafe static sbyte* _getcurdir(sbyte* buffer)
    {
        return _getcwd((sbyte*)0, 0);
    }

    /// <summary>
    /// Reads the int at byte 4 of the progress record as the current value. Exactly 100 sets the
    /// update flag to 2, and any other value sets it to 1, so the window can tell completion from
    /// an ordinary step.
    /// </summary>
    internal unsafe static void MyProgress(SVProgress* pr,
      void* progressdata)
    {
        sv_value_progress = *(int*)
                                             ((nint)(void*)pr + 4);
        sv_update_progress =
          sv_value_progress != 100 ? 1 : 2;
    }

    /// <summary>
    /// Same pattern as tv, for vx.
    /// </summary>
    internal unsafe static void* tx(
      svoGS* PassToNativeCodeOnly_buffer1, uint del_var)
    {
        vx(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// svoWrite is read as a table of 4-byte object pointers. For example, num 3 reads the entry at
    /// byte 12. num is not range-checked here.
    /// </summary>
    internal unsafe static SVObject* SV_GetSaveFormat(int num)
    {
        return (SVObject*)*(int*)((nint)(void*)svoWrite +
                         (nint)((long)num * 4L));
    }

    /// <summary>
    /// Takes ownership of nb. The buffer held before is freed first, so callers must not keep using
    /// it. oper is reset so that state tied to the old buffer is not applied to the new one.
    /// </summary>
    internal unsafe static void SV_SetGfxBuffer(
      SV_GfxBuffer* nb)
    {
        if (sv_handle2 != (void*)0)
        {
            SVSUP_FreeGfxBuffer(sv_handle2);
        }
        sv_handle2 = nb;
        oper = 0;
    }

    internal unsafe static SVOSpecialInfo* SV_GetMetaData()
    {
        return SV_GetMetaDataCheck(1);
    }

    /// <summary>
    /// Returns 1 while a record is held in svi_copy, otherwise 0.
    /// </summary>
    internal unsafe static uint SV_IsUnlinkedMetaData() => svi_copy != (void*)0 ? 1U : 0U;

    /// <summary>
    /// Allocates the 112-byte record only when none exists. An existing record is kept and 0 is
    /// returned. Returns 3 if the allocation fails.
    /// </summary>
    internal unsafe static uint SV_CreateMetaData()
    {
        var num = 0U;
        if (svi_copy == (void*)0)
        {
            svi_copy =
              (SVOSpecialInfo*)AllocVec(
                112, 1);
            if (svi_copy != (void*)0)
            {
                *MetaField(svi_copy, 16) = 0;
                *MetaField(svi_copy, 20) = 0;
                *MetaField(svi_copy, 0) = 1;
                *MetaField(svi_copy, 12) = 1;
            }
            else
                num = 3U;
        }
        return num;
    }

    /// <summary>
    /// Views the int at a byte offset of the record. The record stores pointers as 32-bit ints, so
    /// this layout assumes a 32-bit process.
    /// </summary>
    private static unsafe int* MetaField(SVOSpecialInfo* info, int offset)
    {
        return (int*)((byte*)info + offset);
    }

    /// <summary>
    /// Deep-copies the string pointer at this offset into a new allocation of strlen + 1 bytes, so
    /// the terminator comes with it. A null source pointer allocates nothing and counts as success.
    /// A failed allocation returns false.
    /// </summary>
    private static unsafe bool CloneMetaString(SVOSpecialInfo* source, SVOSpecialInfo* target, int offset)
    {
        var text = (sbyte*)*MetaField(source, offset);
        if (text != null)
            *MetaField(target, offset) = (int)AllocVec(strlen(text) + 1, 0);
        if (*MetaField(target, offset) != 0)
        {
            strcpy((sbyte*)*MetaField(target, offset), text);
            return true;
        }
        return text == null;
    }

    /// <summary>
    /// Deep-copies a data block whose pointer is at offset and whose byte length is at sizeOffset.
    /// For example, a pointer at 56 with 300 stored at 72 allocates and copies 300 bytes. A null
    /// pointer or a zero length copies nothing and counts as success.
    /// </summary>
    private static unsafe bool CloneMetaBlock(SVOSpecialInfo* source, SVOSpecialInfo* target, int offset, int sizeOffset)
    {
        var data = (void*)*MetaField(source, offset);
        var size = *MetaField(source, sizeOffset);
        if (data != null && size != 0)
            *MetaField(target, offset) = (int)AllocVec((uint)size, 0);
        if (*MetaField(target, offset) != 0)
        {
            CopyMem(data, (void*)*MetaField(target, offset), (uint)size);
            return true;
        }
        return data == null || size == 0;
    }

    /// <summary>
    /// Builds an independent 112-byte copy of the metadata record. Strings and blocks get their own
    /// allocations, so freeing either record leaves the other intact. Returns 13 for a null input,
    /// 3 if any allocation fails, and 0 on success. *svi_out is cleared first and is set only on
    /// full success.
    /// </summary>
    internal unsafe static uint SV_CloneMetaData(
      SVOSpecialInfo* svi_in, SVOSpecialInfo** svi_out)
    {
        var num1 = 0U;
        *(int*)svi_out = 0;
        if ((void*)svi_in == null) return 13;
        var void1 =
                   (SVOSpecialInfo*)AllocVec(112, 1);
        if (void1 == null)
            return 3U;

        *MetaField(void1, 0) = *MetaField(svi_in, 0);
        *MetaField(void1, 4) = *MetaField(svi_in, 4);
        *MetaField(void1, 8) = *MetaField(svi_in, 8);
        *MetaField(void1, 12) = 1;
        *MetaField(void1, 16) = *MetaField(svi_in, 16);
        *MetaField(void1, 20) = *MetaField(svi_in, 20);
        // Offsets 24 through 52 step by 4, so eight string pointers (24, 28, ... 52) are
        // deep-copied. Any failed copy only sets the result to 3 and the loop goes on, so every
        // field is still tried.
        for (var offset = 24; offset <= 52; offset += 4)
        {
            if (!CloneMetaString(svi_in, void1, offset)) num1 = 3U;
        }
        // Each block pointer pairs with the size field 16 bytes after it: 56/72, 60/76, 64/80 and
        // 68/84. Offset 92 pairs with 96.
        if (!CloneMetaBlock(svi_in, void1, 56, 72)) num1 = 3U;
        if (!CloneMetaBlock(svi_in, void1, 60, 76)) num1 = 3U;
        if (!CloneMetaBlock(svi_in, void1, 64, 80)) num1 = 3U;
        if (!CloneMetaBlock(svi_in, void1, 68, 84)) num1 = 3U;
        if (!CloneMetaString(svi_in, void1, 88)) num1 = 3U;
        if (!CloneMetaBlock(svi_in, void1, 92, 96)) num1 = 3U;
        *MetaField(void1, 72) = *MetaField(svi_in, 72);
        *MetaField(void1, 76) = *MetaField(svi_in, 76);
        *MetaField(void1, 80) = *MetaField(svi_in, 80);
        *MetaField(void1, 84) = *MetaField(svi_in, 84);
        *MetaField(void1, 96) = *MetaField(svi_in, 96);
        *MetaField(void1, 100) = *MetaField(svi_in, 100);
        if (!CloneMetaString(svi_in, void1, 104)) num1 = 3U;
        *MetaField(void1, 108) = *MetaField(svi_in, 108);
        // On any failure the partial copy is released through SV_FreeMetaData, so the caller never
        // receives a half-built record.
        if (num1 == 0)
        {
            *(int*)svi_out = (int)void1;
        }
        else
        {
            SV_FreeMetaData(void1);
        }
        return num1;
    }

    /// <summary>
    /// Frees every owned pointer listed in MetaDataPointerOffsets, then the record itself. A null
    /// record is ignored. The 112 bytes are zeroed before release, so stale pointers are no longer
    /// in the record when its memory goes back.
    /// </summary>
    internal unsafe static void SV_FreeMetaData(
      SVOSpecialInfo* svi)
    {
        if ((void*)svi == null) return;
        foreach (var offset in MetaDataPointerOffsets)
        {
            if (*MetaField(svi, offset) != 0)
            {
                FreeVec((void*)*MetaField(svi, offset));
            }
        }
        memset((void*)svi, 0, 112);
        FreeVec((void*)svi);
    }

    /// <summary>
    /// Only sets the flag nj. No metadata is released here.
    /// </summary>
    internal static void SV_StripMetaData() => nj = 1;

    /// <summary>
    /// Same pattern as tv, for wa.
    /// </summary>
    internal unsafe static void* ty(
      SVClass* PassToNativeCodeOnly_buffer1, uint del_var)
    {
        wa(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// Same pattern as tv, for vz.
    /// </summary>
    internal unsafe static void* tz(
      svpLeftToRight* PassToNativeCodeOnly_buffer1, uint del_var)
    {
        vz(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// Same pattern as tv, for ul.
    /// </summary>
    internal unsafe static void* ua(svpRotate* PassToNativeCodeOnly_buffer1,
      uint del_var)
    {
        ul(PassToNativeCodeOnly_buffer1);
        if ((del_var & 1) != 0)
        {
            delete(PassToNativeCodeOnly_buffer1);
        }
        return PassToNativeCodeOnly_buffer1;
    }

    /// <summary>
    /// The form is shown only when start is nonzero. Otherwise it is created but never run, and 0
    /// is returned either way.
    /// </summary>
    [STAThread]
    internal static int main(string[] args)
    {
        SView5.Main aView5Main = null;
        // Visual styles and the text rendering default must be set before the first form is
        // created, which is why they come before new Main.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        aView5Main = new SView5.Main();
        if (aView5Main != null && start != 0)
        {
            Application.Run((Form)aView5Main);
        }
        return 0;
    }
}
