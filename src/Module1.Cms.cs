/// <summary>Colour management through Little CMS 2.</summary>
internal partial class Module1
{
    internal static unsafe uint SVSUP_ApplyCMSProfile(SV_GfxBuffer* p, int intent, int flags, int outProfileLen, int profileLen, byte* profile, int outProfile)
    {
        return 14;
    }
}
