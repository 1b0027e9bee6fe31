/// <summary>The operators of the color group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint Brightness(SVPContext c) => NotSupported;
    private static uint Contrast(SVPContext c) => NotSupported;
    private static uint Gamma(SVPContext c) => NotSupported;
    private static uint ExtractGrayScales(SVPContext c) => NotSupported;
    private static uint ResetChannel(SVPContext c) => NotSupported;
    private static uint XOr(SVPContext c) => NotSupported;
    private static uint RedEyeFix(SVPContext c) => NotSupported;
    private static uint Complement(SVPContext c) => NotSupported;
    private static uint Negate(SVPContext c) => NotSupported;
    private static uint ExtractChannel(SVPContext c) => NotSupported;
    private static uint ColorCycle(SVPContext c) => NotSupported;
    private static uint Ghost(SVPContext c) => NotSupported;
    private static uint FlipNibbles(SVPContext c) => NotSupported;
    private static uint Antique(SVPContext c) => NotSupported;
}
