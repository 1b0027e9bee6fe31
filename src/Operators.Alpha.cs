/// <summary>The operators of the alpha group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint AddAlpha(SVPContext c) => NotSupported;
    private static uint AlphaBlend(SVPContext c) => NotSupported;
    private static uint ExtractAlpha(SVPContext c) => NotSupported;
    private static uint InvertAlpha(SVPContext c) => NotSupported;
    private static uint StripAlpha(SVPContext c) => NotSupported;
}
