/// <summary>The operators of the filters group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint Convolve(SVPContext c) => NotSupported;
    private static uint ConvolveFloat(SVPContext c) => NotSupported;
    private static uint ConvolveNxN(SVPContext c) => NotSupported;
    private static uint Tiling(SVPContext c) => NotSupported;
    private static uint Blur(SVPContext c) => NotSupported;
    private static uint Sharpen(SVPContext c) => NotSupported;
    private static uint Median(SVPContext c) => NotSupported;
    private static uint EdgeDetect(SVPContext c) => NotSupported;
    private static uint Emboss(SVPContext c) => NotSupported;
    private static uint Prewitt(SVPContext c) => NotSupported;
    private static uint Sobel(SVPContext c) => NotSupported;
    private static uint Mosaic(SVPContext c) => NotSupported;
    private static uint Watermark(SVPContext c) => NotSupported;
    private static uint OilPaint(SVPContext c) => NotSupported;
    private static uint DigiPaint(SVPContext c) => NotSupported;
    private static uint WaxPaint(SVPContext c) => NotSupported;
    private static uint WaterPaint(SVPContext c) => NotSupported;
    private static uint Scatter(SVPContext c) => NotSupported;
    private static uint Slicing(SVPContext c) => NotSupported;
}
