/// <summary>The operators of the depth group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint AnyTo24Bit(SVPContext c) => NotSupported;
    private static uint AnyTo48Bit(SVPContext c) => NotSupported;
    private static uint DitherFix24(SVPContext c) => NotSupported;
    private static uint Dither24Bit(SVPContext c) => NotSupported;
    private static uint PaletteDither(SVPContext c) => NotSupported;
    private static uint HilbertDither(SVPContext c) => NotSupported;
    private static uint OptimizePalette(SVPContext c) => NotSupported;
    private static uint InvertPalette(SVPContext c) => NotSupported;
}
