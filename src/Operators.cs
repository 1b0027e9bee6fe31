/*
 * Resolves the values an operator reads and holds the table that maps an operator number to its
 * code. An SVPFunction receives an SVPContext. Its Text, Int and Float look a name up in Args
 * first, then in Settings, then use the fallback. Table is built once by Build in the order of its
 * Add calls, so an entry's Number is its index in the array, and the Op constants repeat those
 * indices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// What an operator gets when it runs: the image (or the area), the values its caller handed
/// on, and its stored settings. An operator either changes Source in place or sets Result to a
/// new buffer, and returns an error code (SVL_GetErrorString).
/// </summary>
internal unsafe class SVPContext
{
    /// <summary>
    /// The image the operator works on; GeoInPlace, for one, copies its remapped pixels back into
    /// this buffer.
    /// </summary>
    public SV_GfxBuffer* Source;
    /// <summary>
    /// A new buffer the operator built, such as the one GeoRemap allocates through GeoAllocLike.
    /// GeoInPlace frees its own result and sets this back to null, so null after a run means no new
    /// buffer was made.
    /// </summary>
    public SV_GfxBuffer* Result;
    public SVOperator Operator;
    /// <summary>Name / value pairs from the menu handler; they come before the stored settings.</summary>
    public Dictionary<string, string> Args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>Reads a stored setting of the operator; null when it has none.</summary>
    public Func<string, string> Settings = name => null;
    /// <summary>The area rectangle of the whole image when the operator runs on an area.</summary>
    public int AreaL, AreaT, AreaW, AreaH;

    /// <summary>
    /// Args win over Settings even when the Args value is empty; only a missing name falls through.
    /// The fallback is returned only when Settings also gives null.
    /// </summary>
    public string Text(string name, string fallback)
    {
        if (Args.TryGetValue(name, out var value))
            return value;
        // The default Settings lambda returns null for every name, so a context without stored
        // settings uses only Args and the fallbacks.
        return Settings(name) ?? fallback;
    }

    public int Int(string name, int fallback)
    {
        // Text is called with null as its fallback, so a value found nowhere fails TryParse and
        // gives fallback. A present but unparseable value such as "90deg" also gives fallback; it
        // does not fall through to Settings. Example: Rotate with no Angle anywhere gets 90.
        return int.TryParse(Text(name, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : fallback;
    }

    public double Float(string name, double fallback)
    {
        // NumberStyles.Float with the invariant culture accepts "1.5" or "1e2" but not "1,5",
        // which gives fallback. RotateFree reads Angle this way, so fractional degrees are kept.
        return double.TryParse(Text(name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : fallback;
    }
}

/// <summary>
/// Returns 0 on success and an error code otherwise; in this document 13 marks a bad Mode, Size or
/// Angle and 11 a Width or Height below 1.
/// </summary>
internal unsafe delegate uint SVPFunction(SVPContext context);

/// <summary>One entry of the operator table: its number, its name (its settings are named after it) and its code.</summary>
internal class SVOperator
{
    /// <summary>
    /// The index of the entry in Table, set by Build from the list length at the moment the entry
    /// is added.
    /// </summary>
    public int Number;
    public string Name;
    public string Description;
    public SVPFunction Run;
}

/// <summary>
/// The operator table. The number of an entry is what DoOperation takes; the Operator Full List
/// shows the table and the operator settings are named after the entries.
/// </summary>
internal static unsafe partial class SVOperators
{
    /// <summary>
    /// Build runs once, during the static initialisation of the class.
    /// </summary>
    internal static readonly SVOperator[] Table = Build();

    private static SVOperator[] Build()
    {
        var list = new List<SVOperator>();
        // Number is taken from list.Count before the entry is appended, so the first Add gets 0
        // and each later one the next integer.
        void Add(string name, string description, SVPFunction run) =>
            list.Add(new SVOperator { Number = list.Count, Name = name, Description = description, Run = run });
        // The order of these calls fixes every number. Inserting or moving one shifts all entries
        // below it out of step with the trailing index comments and with the Op constants. The 57
        // calls give numbers 0 to 56.
        Add("svpCrop", "Crop to a rectangle", Crop);                              // 0
        Add("svpBrightness", "Brightness", Brightness);                           // 1
        Add("svpContrast", "Contrast", Contrast);                                 // 2
        Add("svpGamma", "Gamma correction", Gamma);                               // 3
        Add("svpRotate", "Rotate by 90, 180 or 270 degrees", Rotate);             // 4
        Add("svpRotateFree", "Rotate freely", RotateFree);                        // 5
        Add("svpResize", "Resize", Resize);                                       // 6
        Add("svpAnyTo24Bit", "Convert to 24 bit", AnyTo24Bit);                    // 7
        Add("svpAnyTo48Bit", "Convert to 48 bit", AnyTo48Bit);                    // 8
        Add("svpAddAlpha", "Add alpha channel", AddAlpha);                        // 9
        Add("svpAlphaBlend", "Alpha tablet (blend an image over)", AlphaBlend);   // 10
        Add("svpAutoBorder", "Strip uniform border", AutoBorder);                 // 11
        Add("svpAddBorder", "Add border", AddBorder);                             // 12
        Add("svpConvolve", "Convolve 3x3", Convolve);                             // 13
        Add("svpConvolveFloat", "Convolve 3x3 float", ConvolveFloat);             // 14
        Add("svpConvolveNxN", "Convolve NxN", ConvolveNxN);                       // 15
        Add("svpDitherFix24", "Convert to 8 bit, best pen", DitherFix24);         // 16
        Add("svpDither24Bit", "Convert to 8 bit, Floyd-Steinberg", Dither24Bit);  // 17
        Add("svpExtractGrayScales", "Convert to greyscale", ExtractGrayScales);   // 18
        Add("svpExtractAlpha", "Extract alpha channel", ExtractAlpha);            // 19
        Add("svpPaletteDither", "Dither to a reference palette", PaletteDither);  // 20
        Add("svpResetChannel", "Set / reset a channel", ResetChannel);            // 21
        Add("svpTiling", "Tiling", Tiling);                                       // 22
        Add("svpXOr", "XOr transformation", XOr);                                 // 23
        Add("svpLeftToRight", "Flip X (left to right)", LeftToRight);             // 24
        Add("svpMirror", "Mirror at point or axis", Mirror);                      // 25
        Add("svpTopToBottom", "Flip Y (top to bottom)", TopToBottom);             // 26
        Add("svpMirrorCopy", "Mirror copy of a half", MirrorCopy);                // 27
        Add("svpRedEyeFix", "Red eye fix", RedEyeFix);                            // 28
        Add("svpComplement", "Negative: complement", Complement);                 // 29
        Add("svpNegate", "Negative: negate", Negate);                             // 30
        Add("svpExtractChannel", "Extract red, green or blue", ExtractChannel);   // 31
        Add("svpColorCycle", "Colour cycle", ColorCycle);                         // 32
        Add("svpGhost", "Ghost image", Ghost);                                    // 33
        Add("svpFlipNibbles", "Flip nibbles", FlipNibbles);                       // 34
        Add("svpAntique", "Convert to antique (sepia)", Antique);                 // 35
        Add("svpBlur", "Blur", Blur);                                             // 36
        Add("svpSharpen", "Sharpen", Sharpen);                                    // 37
        Add("svpMedian", "Median lower / median / upper", Median);                // 38
        Add("svpEdgeDetect", "Edge detect", EdgeDetect);                          // 39
        Add("svpEmboss", "Emboss", Emboss);                                       // 40
        Add("svpPrewitt", "Prewitt", Prewitt);                                    // 41
        Add("svpSobel", "Sobel", Sobel);                                          // 42
        Add("svpMosaic", "Mosaic", Mosaic);                                       // 43
        Add("svpWatermark", "Watermark", Watermark);                              // 44
        Add("svpOilPaint", "Oil paint", OilPaint);                                // 45
        Add("svpDigiPaint", "Digi paint", DigiPaint);                             // 46
        Add("svpWaxPaint", "Wax paint", WaxPaint);                                // 47
        Add("svpWaterPaint", "Water paint", WaterPaint);                          // 48
        Add("svpScatter", "Scatter", Scatter);                                    // 49
        Add("svpSlicing", "Slicing", Slicing);                                    // 50
        Add("svpHilbertDither", "Convert to 1 bit (Hilbert dither)", HilbertDither); // 51
        Add("svpInvertAlpha", "Invert alpha channel", InvertAlpha);               // 52
        Add("svpStripAlpha", "Strip alpha channel", StripAlpha);                  // 53
        Add("svpOptimizePalette", "Optimize palette", OptimizePalette);           // 54
        Add("svpInvertPalette", "Invert palette order", InvertPalette);           // 55
        Add("svpErase", "Erase area or all but the area", Erase);                 // 56
        return list.ToArray();
    }

    /// <summary>
    /// Each constant must equal the position of its Add call in Build. For example, OpResize is 6
    /// because svpResize is the seventh call. The values are not read from Table, so they have to
    /// be kept in step by hand.
    /// </summary>
    internal const int OpCrop = 0, OpBrightness = 1, OpContrast = 2, OpGamma = 3, OpRotate = 4, OpRotateFree = 5,
        OpResize = 6, OpAnyTo24Bit = 7, OpAnyTo48Bit = 8, OpAddAlpha = 9, OpAlphaBlend = 10, OpAutoBorder = 11,
        OpAddBorder = 12, OpConvolve = 13, OpConvolveFloat = 14, OpConvolveNxN = 15, OpDitherFix24 = 16,
        OpDither24Bit = 17, OpExtractGrayScales = 18, OpExtractAlpha = 19, OpPaletteDither = 20, OpResetChannel = 21,
        OpTiling = 22, OpXOr = 23, OpLeftToRight = 24, OpMirror = 25, OpTopToBottom = 26, OpMirrorCopy = 27,
        OpRedEyeFix = 28, OpComplement = 29, OpNegate = 30, OpExtractChannel = 31, OpColorCycle = 32, OpGhost = 33,
        OpFlipNibbles = 34, OpAntique = 35, OpBlur = 36, OpSharpen = 37, OpMedian = 38, OpEdgeDetect = 39,
        OpEmboss = 40, OpPrewitt = 41, OpSobel = 42, OpMosaic = 43, OpWatermark = 44, OpOilPaint = 45,
        OpDigiPaint = 46, OpWaxPaint = 47, OpWaterPaint = 48, OpScatter = 49, OpSlicing = 50, OpHilbertDither = 51,
        OpInvertAlpha = 52, OpStripAlpha = 53, OpOptimizePalette = 54, OpInvertPalette = 55, OpErase = 56;
}
