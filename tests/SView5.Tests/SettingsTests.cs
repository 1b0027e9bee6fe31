using System.IO;
using Xunit;

namespace SView5.Tests
{
    public class SettingsTests
    {
        private static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sv5set" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static unsafe string Find(SV_ControlPad* pad, string name, bool nocase)
        {
            sbyte* content;
            var rc = nocase ? Module1.SVSUP_FindControlPadNoCase(pad, Module1._stringtochar(name), &content)
                            : Module1.SVSUP_FindControlPad(pad, Module1._stringtochar(name), &content);
            return rc == 0 ? Module1._chartostring(content) : "rc" + rc;
        }

        [Fact]
        public unsafe void AControlPadIsReadChangedWrittenAndReadAgain()
        {
            var file = Path.Combine(TempDir(), "a", "Test.controlpad");
            SV_ControlPad* pad;
            Assert.Equal(4u, Module1.SVSUP_LoadControlPad(Module1._stringtochar(file), &pad));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "; comment\n# comment\n\nQuality = 90\nnot an entry\nPath=/a=b\n");
            Assert.Equal(0u, Module1.SVSUP_LoadControlPad(Module1._stringtochar(file), &pad));
            Assert.Equal("90", Find(pad, "Quality", false));
            Assert.Equal("rc13", Find(pad, "quality", false));
            Assert.Equal("90", Find(pad, "quality", true));
            Assert.Equal("/a=b", Find(pad, "Path", false));
            Assert.Equal(13u, Module1.SVSUP_AddControlPad(pad, Module1._stringtochar("QUALITY"), Module1._stringtochar("1"), 1));
            Assert.Equal(0u, Module1.SVSUP_ModifyControlPad(pad, Module1._stringtochar("QUALITY"), Module1._stringtochar("75"), 1));
            Assert.Equal(0u, Module1.SVSUP_ModifyControlPad(pad, Module1._stringtochar("Depth"), Module1._stringtochar("24"), 0));
            Assert.Equal(0u, Module1.SVSUP_SaveControlPad(Module1._stringtochar(file), pad));
            Module1.SVSUP_FreeControlPad(pad);
            Assert.Equal("Quality=75\nPath=/a=b\nDepth=24\n", File.ReadAllText(file));

            // A new, empty pad is one cleared node; the first Add fills it.
            pad = (SV_ControlPad*)Module1.AllocVec((uint)sizeof(SV_ControlPad), 1);
            Assert.Equal("rc13", Find(pad, "Depth", true));
            Assert.Equal(0u, Module1.SVSUP_AddControlPad(pad, Module1._stringtochar("Depth"), Module1._stringtochar("8"), 0));
            Assert.Equal("8", Find(pad, "Depth", false));
            Module1.SVSUP_FreeControlPad(pad);
        }
    }
}
