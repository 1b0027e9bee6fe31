/*
 * Connects managed code to native routines declared as extern. These cover the C runtime string,
 * memory and file functions, image-processing object constructors and destructors, and metadata
 * readers. Initialize counts the app domain in domainCount and keeps a failure message in a
 * GCHandle stored inside a native buffer; if startup fails, Cleanup rolls the count back.
 * DomainUnload and Cleanup both decrement domainCount, and whichever brings it to zero also tears
 * down the default domain. An exit-callback table and a reference-counted lock are created through
 * AllocGlobalLock. Image metadata lives in a 112-byte native record whose pointer fields are
 * cloned and freed by byte offset, and main starts the Windows Forms message loop.
 */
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
    /// <summary>
    /// The first DomainUnload sets this to 1 through Interlocked.Exchange, and any later unload
    /// that finds 1 skips the teardown. The app-domain exit callbacks therefore run once until
    /// ResetUninitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    /// <summary>
    /// ResetInitializedVtables sets this back to Uninitialized, the same way each Progress.State
    /// field here has its own Reset method.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;
    /// <summary>
    /// ResetIsDefaultDomain sets this to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;
    /// <summary>
    /// DomainUnload does nothing while this is 0, so neither domainCount nor the exit callbacks are
    /// touched in that case.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    /// <summary>
    /// ResetInitializedPerProcess sets this back to Uninitialized.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;
    /// <summary>
    /// Capacity of the app-domain exit table in entries. _initatexit_app_domain sets it to 32,
    /// which matches its 128-byte allocation.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit table, held as the value returned by _encode_pointer rather
    /// than as a raw address. When it equals __onexitend_app_domain the table is empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End marker of the same table, also encoded. _initatexit_app_domain copies it from the start
    /// pointer, so a new table has no entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// GCHandle of the lock object, kept as a raw pointer. AtExitLockHandle returns null while this
    /// is null, and AtExitLockAddRef sets it to null before storing a new lock.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* atExitLock;
    /// <summary>
    /// Counts the AtExitLockAddRef calls not yet matched by AtExitLockRemoveRef. It is restarted at
    /// 0 whenever a new lock object is created, and AtExitLockDestruct runs when it falls back to
    /// 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int atExitLockRefCount;

    /// <summary>
    /// Byte offsets of the 15 pointer fields in the 112-byte metadata record: eight strings at 24
    /// through 52, four blocks at 56 through 68, a string at 88, a block at 92 and a string at 104.
    /// These are exactly the fields SV_CloneMetaData allocates, so SV_FreeMetaData can release a
    /// full or partial copy by walking this list.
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
    /// <summary>
    /// Initialize calls this overload in both of its catch blocks. In the second it casts null to
    /// Exception, so this overload is chosen rather than the message-only one.
    /// </summary>
    [DllImport(".", EntryPoint = "?ub@@$$HYAXV?$function@$$A6AXPBDPAVException@System@@@ZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, System.Exception p1);
    [DllImport(".", EntryPoint = "?ub@@$$HYAXV?$function@$$A6AXPBD@ZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);
    [DllImport(".", EntryPoint = "?uc@@$$HYAXV?$function@$$A6AXXZP6AXXZ@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void uc();
    /// <summary>
    /// Cleanup reports a failure during rollback through this. It passes the original startup
    /// exception first and the rollback exception second, or null when the thrown object was not an
    /// Exception.
    /// </summary>
    [DllImport(".", EntryPoint = "?ud@@$$HYAX$$QACPAVException@System@@0@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1);
    /// <summary>
    /// InitializeUninitializer passes an EventHandler wrapping DomainUnload to this, so unloading
    /// the domain runs the per-domain teardown.
    /// </summary>
    [DllImport(".", EntryPoint = "?ue@@$$HYAXV?$function@$$A6AXP$AAVObject@System@@P$AAUEventArgs@2@@ZP6AXPAV23@1@Z@std@@@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(System.EventHandler p0);
    /// <summary>
    /// UninitializeDefaultDomainCore calls this only when nativeInitializedFromCctor is set, and
    /// then clears that flag so a second call skips it.
    /// </summary>
    [DllImport(".", EntryPoint = "?_cexit@@$$J0YAXXZ", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [DllImport(".", EntryPoint = "?terminate@@$$J0YAXXZ", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();
    /// <summary>
    /// The @ prefix lets the C# keyword new be used as the method name. The matching release is
    /// delete, just below.
    /// </summary>
    [DllImport(".", EntryPoint = "??2@$$J0YAPAXI@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    /// <summary>
    /// Each *_DeletingDestructor uses this to release an object's memory after its destructor has
    /// run, and only when bit 0 of del_var is set.
    /// </summary>
    [DllImport(".", EntryPoint = "??3@$$J0YAXPAX@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    /// <summary>
    /// _initatexit_m and _initatexit_app_domain pass the new exit-table address through this before
    /// storing it. The stored start and end fields are therefore encoded values and have to go
    /// through _decode_pointer before they can be used as addresses.
    /// </summary>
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
    /// <summary>
    /// The svp, svo, SVClass and SVConfig declarations come in Constructor and Destructor pairs,
    /// not always next to each other. Each constructor receives the object's memory as its first
    /// argument and returns a pointer of the same type. The *_DeletingDestructor wrappers call
    /// delete separately after the destructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpCrop_Destructor(svpCrop* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpCrop* svpCrop_Constructor(svpCrop* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpBrightness_Destructor(svpBrightness* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpBrightness* svpBrightness_Constructor(svpBrightness* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SVConfig_Destructor(SVConfig* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpRotate_Destructor(svpRotate* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpRotate* svpRotate_Constructor(svpRotate* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SVConfig* SVConfig_Constructor(SVConfig* p0, sbyte* p1, uint* p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpResize_Destructor(svpResize* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpResize* svpResize_Constructor(svpResize* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SVSUP_GetGfxBufferEndianess(SV_GfxBuffer* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SVSUP_BitPlaneToOnePlane8(SV_GfxBuffer* p0, SV_GfxBuffer** p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAnyTo24Bit_Destructor(svpAnyTo24Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAnyTo24Bit* svpAnyTo24Bit_Constructor(svpAnyTo24Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ushort EqEndianWORD(ushort p0, byte p1, byte p2);
    /// <summary>
    /// C runtime file functions with their cdecl signatures. FILE is passed as _iobuf*, and sizes
    /// and counts are 32-bit uint.
    /// </summary>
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
    /// <summary>
    /// Releases C runtime heap memory. A buffer returned by _getcwd(null, 0), as _getcurdir does,
    /// is released here.
    /// </summary>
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
    /// <summary>
    /// CloneMetaString allocates strlen + 1 bytes before calling strcpy, so the copy has room for
    /// the terminating zero byte.
    /// </summary>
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
    /// <summary>
    /// SV_FreeMetaData uses this to zero all 112 bytes of a metadata record before releasing it.
    /// </summary>
    [DllImport(".", EntryPoint = "memset", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);
    /// <summary>
    /// Declared under a different name so that the managed strchr wrapper can keep the plain name.
    /// </summary>
    [DllImport(".", EntryPoint = "strchr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strchr_native(sbyte* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SVClass* SVClass_Constructor(SVClass* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAddAlpha_Destructor(svpAddAlpha* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAddAlpha* svpAddAlpha_Constructor(svpAddAlpha* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void amClose(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* amOpen(byte* p0, byte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAlphaBlend_Destructor(svpAlphaBlend* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAlphaBlend* svpAlphaBlend_Constructor(svpAlphaBlend* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAutoBorder_Destructor(svpAutoBorder* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAutoBorder* svpAutoBorder_Constructor(svpAutoBorder* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAddBorder_Destructor(svpAddBorder* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAddBorder* svpAddBorder_Constructor(svpAddBorder* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpConvolveFloat_Destructor(svpConvolveFloat* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolveFloat* svpConvolveFloat_Constructor(svpConvolveFloat* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpConvolve_Destructor(svpConvolve* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolve* svpConvolve_Constructor(svpConvolve* p0, void* p1);
    [DllImport(".", EntryPoint = "stricmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpConvolveNxN_Destructor(svpConvolveNxN* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpConvolveNxN* svpConvolveNxN_Constructor(svpConvolveNxN* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpDitherFix24_Destructor(svpDitherFix24* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpDitherFix24* svpDitherFix24_Constructor(svpDitherFix24* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpDither24Bit_Destructor(svpDither24Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpDither24Bit* svpDither24Bit_Constructor(svpDither24Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpExtractGrayScales_Destructor(svpExtractGrayScales* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpExtractGrayScales* svpExtractGrayScales_Constructor(svpExtractGrayScales* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint amDeleteFile(byte* p0);
    [DllImport(".", EntryPoint = "atol", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int atol(sbyte* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpPaletteDither_Destructor(svpPaletteDither* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpPaletteDither* svpPaletteDither_Constructor(svpPaletteDither* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint amGetComment(byte* p0, byte* p1, uint p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svoRAW_Import_Destructor(svoRAW_Import* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoRAW_Import* svoRAW_Import_Constructor(svoRAW_Import* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpResetChannel_Destructor(svpResetChannel* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpResetChannel* svpResetChannel_Constructor(svpResetChannel* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpTiling_Destructor(svpTiling* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpTiling* svpTiling_Constructor(svpTiling* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpXOr_Destructor(svpXOr* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpXOr* svpXOr_Constructor(svpXOr* p0, void* p1);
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
    public static extern unsafe void svoGS_Destructor(svoGS* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoGS* svoGS_Constructor(svoGS* p0, void* p1);
    [DllImport(".", EntryPoint = "_getcwd", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* _getcwd(sbyte* p0, int p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpLeftToRight_Destructor(svpLeftToRight* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SVClass_Destructor(SVClass* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpAnyTo48Bit_Destructor(svpAnyTo48Bit* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpAnyTo48Bit* svpAnyTo48Bit_Constructor(svpAnyTo48Bit* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpExtractAlpha_Destructor(svpExtractAlpha* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpExtractAlpha* svpExtractAlpha_Constructor(svpExtractAlpha* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svoPNG_Destructor(svoPNG* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svoPNG* svoPNG_Constructor(svoPNG* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpLeftToRight* svpLeftToRight_Constructor(svpLeftToRight* p0, void* p1);
    [DllImport(".", EntryPoint = "?_calloc_crt@@YIPAXI@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = CharSet.None, ExactSpelling = false)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _calloc_crt(uint p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpGamma_Destructor(svpGamma* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpGamma* svpGamma_Constructor(svpGamma* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpContrast_Destructor(svpContrast* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpContrast* svpContrast_Constructor(svpContrast* p0, void* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void svpRotateFree_Destructor(svpRotateFree* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe svpRotateFree* svpRotateFree_Constructor(svpRotateFree* p0, void* p1);

    /// <summary>
    /// Returns true when __native_dllmain_reason equals uint.MaxValue, or when
    /// __native_vcclrit_reason is anything but uint.MaxValue. Otherwise it returns true only for a
    /// DllMain reason other than 0 or 1, the process detach and attach codes. Example: reason 1
    /// with __native_vcclrit_reason at uint.MaxValue gives false, and reason 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotUnderLoaderLock()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;
        if (__native_vcclrit_reason != uint.MaxValue)
            return true;
        return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    /// <summary>
    /// Ignores cookie and always returns 0. The KeepAlive call does not affect the result.
    /// </summary>
    internal unsafe static int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True either when HasPerProcess holds and perProcessInitialized is clear, or when HasNative
    /// holds, nativeInitialized is clear and native startup is still uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // Short-circuit evaluation applies: when HasPerProcess is true and perProcessInitialized
        // is false, the whole expression is true and the native checks are never evaluated.
        return HasPerProcess() && !perProcessInitialized
            || HasNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    /// <summary>
    /// ResetInitialized through ResetInitializedVtables each reset one static to its initial value:
    /// initialized, uninitialized and isDefaultDomain to zero or false, and the progress states to
    /// Uninitialized.
    /// </summary>
    internal static void ResetInitialized()
    {
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetInitializedPerProcess()
    {
        initializedPerProcess = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedNative()
    {
        initializedNative = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedVtables()
    {
        initializedVtables = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* instance)
    {
        // The message is stored before the work starts. If InitializeDefaultAppDomainCore throws,
        // Initialize reads this text through StringRoot_Get instead of the generic one.
        StringRoot_Set((StringRoot*)instance, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomainCore();
    }

    [DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* instance)
    {
        // Same message pattern as above. This text is reported if the registration that ties
        // DomainUnload to domain unloading fails.
        StringRoot_Set((StringRoot*)instance, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    internal static void UninitializeAppDomain()
    {
        // Runs the app-domain exit list. Cleanup reaches it through this method, while
        // DomainUnload calls _app_exit_callback directly.
        _app_exit_callback();
    }

    /// <summary>
    /// Clears the per-domain state. _cexit and the reset of the startup state happen only when
    /// nativeInitializedFromCctor was set, so repeated calls do not run them twice.
    /// </summary>
    internal unsafe static int UninitializeDefaultDomainCore(void* cookie)
    {
        // The process exit callbacks run while perProcessInitialized and nativeInitialized are
        // still set. The flags are cleared only after those callbacks return.
        _exit_callback();
        perProcessInitialized = false;
        if (nativeInitializedFromCctor)
        {
            // _cexit runs before the startup state goes back to __uninitialized. Only after that
            // reset can NeedsInitialization report native startup as needed again.
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            nativeInitializedFromCctor = false;
        }
        nativeInitialized = false;
        return 0;
    }

    [PrePrepareMethod]
    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        // Without this guard, an unload event arriving before initialized is set would decrement
        // domainCount for a domain that was never counted.
        if (initialized != 0)
        {
            // Exchange returns the old value. Only the call that sees 0 proceeds, so concurrent or
            // repeated unload events cannot decrement domainCount twice for the same domain.
            var firstUnload =
              Interlocked.Exchange(ref uninitialized, 1) == 0;
            if (firstUnload)
            {
                // Example: with two domains counted, the first unload takes domainCount from 2 to
                // 1 and runs only the app-domain callbacks. The next unload takes it to 0 and also
                // runs UninitializeDefaultDomain.
                var lastDomain =
                    Interlocked.Decrement(ref domainCount) == 0;
                _app_exit_callback();
                if (lastDomain)
                  UninitializeDefaultDomain();
            }
        }
    }

    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* instance,
      Exception innerException)
    {
        try
        {
            // Undoes the increment Initialize made. If that increment was the only one, the count
            // goes from 1 to 0 and the default-domain teardown runs as well.
            var lastDomain =
              Interlocked.Decrement(ref domainCount) == 0;
            UninitializeAppDomain();
            if (lastDomain)
                UninitializeDefaultDomain();
        }
        catch (Exception ex1)
        {
            // A failure during rollback is reported as a nested exception, so the original startup
            // error is kept alongside the new one.
            ThrowNestedModuleLoadException(innerException, ex1);
        }
        catch
        {
            // Covers thrown objects that do not derive from Exception, which the typed catch above
            // cannot receive.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract
    (Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* instance)
    {
        var flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The generic message is stored first. A later step that sets its own message, as
            // InitializeDefaultAppDomain and InitializeUninitializer do, replaces it, so the
            // reported text names the last step that began.
            StringRoot_Set((StringRoot*)instance, "The C++ module failed to load.\n");
            // The increment of domainCount and the setting of flag sit in a finally inside a constrained
            // region, so they cannot be split by an asynchronous abort. The catch then undoes the
            // count exactly when it was taken.
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
            }
            finally
            {
                Interlocked.Increment(ref domainCount);
                flag = true;
            }
            // Runs only after the count is recorded. Any exception from here on reaches a catch
            // block with flag already true, so Cleanup always rolls back.
            InitializeSteps(instance);
        }
        catch (Exception ex1)
        {
            // Rolls back the registration through Cleanup only if domainCount was already incremented. The
            // failure is then reported with the last stored message.
            if (flag)
              Cleanup(instance, ex1);
            ThrowModuleLoadException(StringRoot_Get((StringRoot*)instance), ex1);
        }
        catch
        {
            if (flag)
              Cleanup(instance, null);
            // This path handles thrown objects that are not Exception. It still reports the stored
            // message, with a null inner exception.
            ThrowModuleLoadException(StringRoot_Get((StringRoot*)instance), (Exception)null);
        }
    }

    internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupport_Constructor(CrtImplementationDetails.LanguageSupport* instance)
    {
        // The LanguageSupport instance is treated as a StringRoot, so its first four bytes hold
        // the message handle for as long as the instance lives.
        StringRoot_Alloc((StringRoot*)instance);
        return instance;
    }

    internal unsafe static void LanguageSupport_Destructor(CrtImplementationDetails.LanguageSupport* instance)
    {
        // Releases the message handle. Afterwards the slot holds 0, and casting IntPtr.Zero to
        // GCHandle throws InvalidOperationException, so StringRoot_Get and StringRoot_Set cannot
        // be used on this instance again.
        StringRoot_Free((StringRoot*)instance);
    }

    /// <summary>
    /// Allocates a GCHandle and stores it as a 32-bit int in the first 4 bytes of the native
    /// buffer. StringRoot_Free, StringRoot_Set and StringRoot_Get read it back from there, so it
    /// must be called before them.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static StringRoot* StringRoot_Alloc(StringRoot* instance)
    {
        // The handle starts with a null target, so StringRoot_Get returns null until a message is
        // set. Casting the pointer to int keeps only the low 32 bits of the handle value.
        var pointer = ((IntPtr)GCHandle.Alloc((object)null)).ToPointer();
        *(int*)instance = (int)pointer;
        return instance;
    }

    /// <summary>
    /// Frees the handle stored by StringRoot_Alloc and zeroes the slot, so a later read sees no handle rather
    /// than a freed one.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void StringRoot_Free(StringRoot* instance)
    {
        // Rebuilds the GCHandle from the 32-bit value that StringRoot_Alloc stored, widened back
        // to IntPtr.
        var handlePointer = new IntPtr(*(int*)instance);
        ((GCHandle)handlePointer).Free();
        *(int*)instance = 0;
    }

    /// <summary>
    /// Stores message as the handle's target, replacing any earlier one. When startup fails,
    /// StringRoot_Get reads it back, so the message reported is the last one set before the failure.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static StringRoot* StringRoot_Set(StringRoot* instance, string message)
    {
        var handlePointer = new IntPtr(*(int*)instance);
        var handle = (GCHandle)handlePointer;
        // Setting Target on the existing handle reuses one handle for every message, so setting a
        // new message allocates no new handle.
        handle.Target = message;
        return instance;
    }

    internal unsafe static string StringRoot_Get(StringRoot* instance)
    {
        var handlePointer = new IntPtr(*(int*)instance);
        // Returns null when no message has been set since StringRoot_Alloc, because the handle was
        // created with a null target.
        return (string)((GCHandle)handlePointer).Target;
    }

    /// <summary>
    /// Returns the handle stored in atExitLock, or null when atExitLock is zero.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType AtExitLockHandle()
    {
        if (atExitLock != null)
        {
            var handlePointer = new IntPtr(atExitLock);
            // The GCHandle is returned boxed as a ValueType so that null can mean there is no
            // lock.
            return (ValueType)GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AtExitLockIsInitialized()
    {
        // Whether a lock exists depends only on AtExitLockGet returning a non-null object.
        return AtExitLockGet() != null;
    }

    /// <summary>
    /// Counts users in atExitLockRefCount. The first caller, when AtExitLockIsInitialized finds no
    /// object, creates one through AtExitLockSet and restarts the count at 0 before incrementing.
    /// AtExitLockRemoveRef must be called once for every call here.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void AtExitLockAddRef()
    {
        if (!AtExitLockIsInitialized())
        {
            object obtained =
              new object();
            // The slot is cleared before AtExitLockSet runs, so the new object is stored into an
            // empty slot.
            atExitLock = null;
            AtExitLockSet(obtained);
            atExitLockRefCount = 0;
        }
        // Example: the first call creates the object and leaves the count at 1, and a second call
        // raises it to 2. Two AtExitLockRemoveRef calls bring it back to 0 and trigger
        // AtExitLockDestruct.
        atExitLockRefCount = atExitLockRefCount + 1;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AllocGlobalLock()
    {
        // Adds a reference even when the result is false, so callers are checking whether the lock
        // object now exists, not whether the count changed.
        AtExitLockAddRef();
        return AtExitLockIsInitialized();
    }

    /// <summary>
    /// Releases one use. AtExitLockDestruct runs only when the count returns to 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static void AtExitLockRemoveRef()
    {
        atExitLockRefCount = atExitLockRefCount - 1;
        // The test is for exactly 0 after decrementing. A RemoveRef without a matching AddRef
        // takes the count below 0, and the destruct step is then not reached.
        if (atExitLockRefCount == 0)
          AtExitLockDestruct();
    }

    /// <summary>
    /// Sets up a 128-byte exit table, which holds 32 four-byte entries. The start and end pointers
    /// are stored encoded and begin equal, meaning the table is empty. Returns 0 when
    /// AllocGlobalLock fails, in which case nothing is allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        var num = 0;
        if (AllocGlobalLock())
        {
            // Marshal.AllocHGlobal throws OutOfMemoryException rather than returning null, so when
            // this line returns a table block exists.
            var pointer = Marshal.AllocHGlobal(128).ToPointer();
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(pointer);
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32;
            // 1 means the table was set up. The caller gets 0 only when no lock object could be
            // created.
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Same table setup as _initatexit_m, 32 entries in 128 bytes, but it returns 1 even when
    /// AllocGlobalLock fails.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        // When AllocGlobalLock returns false, __onexitbegin_app_domain, __onexitend_app_domain and
        // __exit_list_size_app_domain keep their previous values, even though the method still
        // returns 1.
        if (AllocGlobalLock())
        {
            var pointer = Marshal.AllocHGlobal(128).ToPointer();
            __onexitbegin_app_domain =
              (delegate*<void>*)_encode_pointer(pointer);
            __onexitend_app_domain =
              __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle ThisModuleHandle()
    {
        // Uses a type defined in this module, so the handle belongs to this module and not to
        // whichever module called in.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The token is truncated to int and resolved only against this module, through ThisModuleHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        // The incoming pointer value is the metadata token itself. For example, 0x06000001, the
        // first row of the method definition table, becomes the int 0x06000001 and resolves to
        // that method's native entry point.
        var functionPointer = ThisModuleHandle()
                                  .ResolveMethodHandle((int)methodToken)
                                  .GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Calls SVConfig_Destructor on the object. The memory is released only when bit 0 of del_var
    /// is set. The same pointer is always returned.
    /// </summary>
    internal unsafe static void* SVConfig_DeletingDestructor(SVConfig* instance,
      uint del_var)
    {
        SVConfig_Destructor(instance);
        // Example: del_var 1 destroys the object and then releases its memory. del_var 0 only runs
        // the destructor, for objects whose memory is owned elsewhere.
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    /// <summary>
    /// Forwards to strchr_native, which is bound to the runtime strchr entry.
    /// </summary>
    internal unsafe static sbyte* strchr(sbyte* _Str, int _Ch)
    {
        return strchr_native(_Str, _Ch);
    }

    /// <summary>
    /// Same pattern as SVConfig_DeletingDestructor: svpAnyTo24Bit_Destructor is always called, and
    /// the memory is deleted only when bit 0 of del_var is set.
    /// </summary>
    internal unsafe static void* svpAnyTo24Bit_DeletingDestructor(
      svpAnyTo24Bit* instance, uint del_var)
    {
        svpAnyTo24Bit_Destructor(instance);
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    internal unsafe static void myInvalidParameterHandler(char* expression,
      char* function, char* file, uint line, uint pReserved)
    {
    }

    internal unsafe static string _chartostring(sbyte* orig)
    {
        // A null pointer yields an empty string, not null. Otherwise the bytes up to the first
        // zero are decoded as ANSI text.
        return orig != (sbyte*)null ? Marshal.PtrToStringAnsi((
                                                 nint)orig) : "";
    }

    internal unsafe static sbyte* _getcurdir(sbyte* buffer)
    {
        // With a null buffer and size 0, _getcwd allocates the returned string itself. The caller
        // owns the result and must release it with free.
        return _getcwd(null, 0);
    }

    /// <summary>
    /// Reads the value of the progress record as the current value. Exactly 100 sets the
    /// update flag to 2, and any other value sets it to 1, so the window can tell completion from
    /// an ordinary step.
    /// </summary>
    internal unsafe static void MyProgress(SVProgress* pr,
      void* progressdata)
    {
        // Example: a record value of 57 gives sv_value_progress 57 and sv_update_progress 1, and a
        // value of 100 sets the flag to 2.
        sv_value_progress = pr->value;
        sv_update_progress =
          sv_value_progress != 100 ? 1 : 2;
    }

    /// <summary>
    /// Same pattern as SVConfig_DeletingDestructor, for svoGS_Destructor.
    /// </summary>
    internal unsafe static void* svoGS_DeletingDestructor(
      svoGS* instance, uint del_var)
    {
        svoGS_Destructor(instance);
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    internal unsafe static SVObject* SV_GetSaveFormat(int num)
    {
        // Reads the num-th 4-byte entry of the table at svoWrite and treats it as an object
        // pointer. For example, num 2 reads the entry 8 bytes past svoWrite. num is not
        // range-checked here, so callers must keep it within the table.
        return (SVObject*)*(int*)((nint)svoWrite +
                         (nint)((long)num * 4L));
    }

    internal unsafe static void SV_SetGfxBuffer(
      SV_GfxBuffer* nb)
    {
        // The current buffer is freed before the new one replaces it, so this variable owns its
        // buffer, and a buffer passed in becomes owned here.
        if (sv_handle2 != null)
        {
            SVSUP_FreeGfxBuffer(sv_handle2);
        }
        sv_handle2 = nb;
        // oper is reset to 0 every time the buffer changes.
        oper = 0;
    }

    internal unsafe static SVOSpecialInfo* SV_GetMetaData()
    {
        return SV_GetMetaDataCheck(1);
    }

    /// <summary>
    /// Returns 1 while a separate metadata record exists in svi_copy, and 0 otherwise.
    /// </summary>
    internal unsafe static uint SV_IsUnlinkedMetaData() => svi_copy != null ? 1U : 0U;

    internal unsafe static uint SV_CreateMetaData()
    {
        var result = 0U;
        // Creates a record only when none exists. An existing svi_copy is left untouched and 0 is
        // returned.
        if (svi_copy == null)
        {
            // 112 bytes hold 28 four-byte fields at offsets 0 through 108, the same size
            // SV_CloneMetaData and SV_FreeMetaData use.
            svi_copy =
              (SVOSpecialInfo*)AllocVec(
                112, 1);
            // After a successful allocation, the fields at 16 and 20 are set to 0 and those at 0
            // and 12 to 1. SV_CloneMetaData also sets field 12 to 1 on every copy.
            if (svi_copy != null)
            {
                *MetaField(svi_copy, 16) = 0;
                *MetaField(svi_copy, 20) = 0;
                *MetaField(svi_copy, 0) = 1;
                *MetaField(svi_copy, 12) = 1;
            }
            else
                result = 3U;
        }
        // 0 means a record exists, whether new or earlier, and 3 means the allocation failed.
        return result;
    }

    private static unsafe int* MetaField(SVOSpecialInfo* info, int offset)
    {
        // Converts a byte offset into a pointer to the 32-bit field at that position. Example:
        // offset 72 addresses the int at index 18.
        return (int*)((byte*)info + offset);
    }

    private static unsafe bool CloneMetaString(SVOSpecialInfo* source, SVOSpecialInfo* target, int offset)
    {
        // The string pointer is held as a 32-bit int in the record and is cast back to a pointer
        // here.
        var text = (sbyte*)*MetaField(source, offset);
        if (text != null)
            *MetaField(target, offset) = (int)AllocVec(strlen(text) + 1, 0);
        // Tests the target slot, not the allocation result, so a slot filled by AllocVec is copied
        // into immediately.
        if (*MetaField(target, offset) != 0)
        {
            strcpy((sbyte*)*MetaField(target, offset), text);
            return true;
        }
        // Reached only when the slot is 0. A null source string counts as success, while a failed
        // allocation for a non-null string returns false.
        return text == null;
    }

    private static unsafe bool CloneMetaBlock(SVOSpecialInfo* source, SVOSpecialInfo* target, int offset, int sizeOffset)
    {
        var data = (void*)*MetaField(source, offset);
        // Each block has its own length in another int field. For example, the pointer at 56 pairs
        // with the size at 72.
        var size = *MetaField(source, sizeOffset);
        // A null pointer or a size of 0 skips the allocation, so empty blocks are not copied.
        if (data != null && size != 0)
            *MetaField(target, offset) = (int)AllocVec((uint)size, 0);
        if (*MetaField(target, offset) != 0)
        {
            // Copies size bytes between the source block and the new one through CopyMem.
            CopyMem(data, (void*)*MetaField(target, offset), (uint)size);
            return true;
        }
        // As with strings, a slot of 0 is a failure only when there was a non-empty block to copy.
        return data == null || size == 0;
    }

    internal unsafe static uint SV_CloneMetaData(
      SVOSpecialInfo* svi_in, SVOSpecialInfo** svi_out)
    {
        // 0 on success, 3 when any allocation fails and 13 when svi_in is null. Only these three
        // values are returned.
        var result = 0U;
        *(int*)svi_out = 0;
        // *svi_out is cleared before the null check, so every failure leaves the caller with a
        // null pointer.
        if ((void*)svi_in == null) return 13;
        var copy =
                   (SVOSpecialInfo*)AllocVec(112, 1);
        if (copy == null)
            return 3U;

        *MetaField(copy, 0) = *MetaField(svi_in, 0);
        *MetaField(copy, 4) = *MetaField(svi_in, 4);
        *MetaField(copy, 8) = *MetaField(svi_in, 8);
        *MetaField(copy, 12) = 1;
        *MetaField(copy, 16) = *MetaField(svi_in, 16);
        *MetaField(copy, 20) = *MetaField(svi_in, 20);
        // Clones the eight string fields at offsets 24, 28 and so on through 52.
        for (var offset = 24; offset <= 52; offset += 4)
        {
            // Failures do not stop the clone. Later fields are still attempted, and result stays 3
            // once set.
            if (!CloneMetaString(svi_in, copy, offset)) result = 3U;
        }
        // Clones the four blocks at 56 through 68, each paired with its size field 16 bytes
        // further on, at 72 through 84.
        if (!CloneMetaBlock(svi_in, copy, 56, 72)) result = 3U;
        if (!CloneMetaBlock(svi_in, copy, 60, 76)) result = 3U;
        if (!CloneMetaBlock(svi_in, copy, 64, 80)) result = 3U;
        if (!CloneMetaBlock(svi_in, copy, 68, 84)) result = 3U;
        if (!CloneMetaString(svi_in, copy, 88)) result = 3U;
        // The block at 92 takes its length from the field at 96.
        if (!CloneMetaBlock(svi_in, copy, 92, 96)) result = 3U;
        *MetaField(copy, 72) = *MetaField(svi_in, 72);
        *MetaField(copy, 76) = *MetaField(svi_in, 76);
        *MetaField(copy, 80) = *MetaField(svi_in, 80);
        *MetaField(copy, 84) = *MetaField(svi_in, 84);
        *MetaField(copy, 96) = *MetaField(svi_in, 96);
        *MetaField(copy, 100) = *MetaField(svi_in, 100);
        // The string at 104 is the last pointer field in the record, matching the last entry of
        // MetaDataPointerOffsets.
        if (!CloneMetaString(svi_in, copy, 104)) result = 3U;
        *MetaField(copy, 108) = *MetaField(svi_in, 108);
        // The copy is published only when every allocation succeeded. Callers receive either a
        // complete copy or none.
        if (result == 0)
        {
            *(int*)svi_out = (int)copy;
        }
        else
        {
            // The partial copy is released here. SV_FreeMetaData skips slots that hold 0, so
            // fields that were never filled are not passed to FreeVec.
            SV_FreeMetaData(copy);
        }
        return result;
    }

    internal unsafe static void SV_FreeMetaData(
      SVOSpecialInfo* svi)
    {
        // A null record is ignored, so callers need not check before calling.
        if ((void*)svi == null) return;
        // Walks the 15 pointer offsets. Size and flag fields are plain values and are not freed.
        foreach (var offset in MetaDataPointerOffsets)
        {
            if (*MetaField(svi, offset) != 0)
            {
                FreeVec((void*)*MetaField(svi, offset));
            }
        }
        // The whole record is zeroed before release, so the freed block keeps no pointers to the
        // strings and blocks just released.
        memset((void*)svi, 0, 112);
        FreeVec((void*)svi);
    }

    /// <summary>
    /// Only sets the flag metaDataStripped. No metadata is released here.
    /// </summary>
    internal static void SV_StripMetaData() => metaDataStripped = 1;

    /// <summary>
    /// Same pattern as SVConfig_DeletingDestructor, for SVClass_Destructor.
    /// </summary>
    internal unsafe static void* SVClass_DeletingDestructor(
      SVClass* instance, uint del_var)
    {
        SVClass_Destructor(instance);
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    /// <summary>
    /// Same pattern as SVConfig_DeletingDestructor, for svpLeftToRight_Destructor.
    /// </summary>
    internal unsafe static void* svpLeftToRight_DeletingDestructor(
      svpLeftToRight* instance, uint del_var)
    {
        svpLeftToRight_Destructor(instance);
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    /// <summary>
    /// Same pattern as SVConfig_DeletingDestructor, for svpRotate_Destructor.
    /// </summary>
    internal unsafe static void* svpRotate_DeletingDestructor(svpRotate* instance,
      uint del_var)
    {
        svpRotate_Destructor(instance);
        if ((del_var & 1) != 0)
        {
            delete(instance);
        }
        return instance;
    }

    [STAThread]
    internal static int main(string[] args)
    {
        // Both calls come before the main form is created. SetCompatibleTextRenderingDefault
        // throws InvalidOperationException once any window exists, so it must stay ahead of the
        // form's constructor.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        // The main form is always constructed. start is read only afterwards, so a value set
        // during construction is already seen by the test below.
        var mainForm = new SView5.Main();
        if (start != 0)
        {
            // Run blocks until the form closes. When start is 0, the form is built but never
            // shown.
            Application.Run(mainForm);
        }
        // Always returns 0, whether or not the message loop ran.
        return 0;
    }
}
