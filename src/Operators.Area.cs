/// <summary>The operators of the area group.</summary>
internal static unsafe partial class SVOperators
{
    private static uint Crop(SVPContext c) => NotSupported;
    private static uint Erase(SVPContext c) => NotSupported;
}
