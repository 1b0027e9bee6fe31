/// <summary>The operators of the geometry group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint Rotate(SVPContext c) => NotSupported;
    private static uint RotateFree(SVPContext c) => NotSupported;
    private static uint Resize(SVPContext c) => NotSupported;
    private static uint AutoBorder(SVPContext c) => NotSupported;
    private static uint AddBorder(SVPContext c) => NotSupported;
    private static uint LeftToRight(SVPContext c) => NotSupported;
    private static uint Mirror(SVPContext c) => NotSupported;
    private static uint TopToBottom(SVPContext c) => NotSupported;
    private static uint MirrorCopy(SVPContext c) => NotSupported;
}
