/*
 * Checks the main form's colour commands on tiny images from GcImg.Make, filled from V or a lambda
 * and read back with GcImg.Get. The expected values are on the 8-bit scale at every depth tested.
 * Slider answers are queued with GcImg.Slider before the click; a lone null acts as a cancelled
 * dialog, as the unchanged pixels after it show. Some commands run through menu handlers, and
 * others through public methods such as ColorCycle, Ghost, FlipNibbles and DoOperation.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SView5.Tests
{
    public unsafe class ColorTests
    {
        // a 2 x 1 image: pixel 0 = 0, 1, 2 (alpha 3), pixel 1 = 100, 150, 200 (alpha 250)
        static int V(int x, int y, int i) => x == 0 ? i : new[] { 100, 150, 200, 250 }[i];

        /// <summary>
        /// Reads the three colour components of pixel x in row 0, leaving alpha out.
        /// </summary>
        static int[] Rgb(int x) => new[] { GcImg.Get(TestApp.Buffer, x, 0, 0), GcImg.Get(TestApp.Buffer, x, 0, 1), GcImg.Get(TestApp.Buffer, x, 0, 2) };

        [Theory]
        [InlineData(32)] [InlineData(64)]
        public void BrightnessContrastGammaAskForTheirValueAndCancelLeavesTheImage(int depth)
        {
            var main = TestApp.NewMain();
            GcImg.Make(depth, 2, 1, V);
            GcImg.Slider(10);
            TestApp.Click(main, "brightnessToolStripMenuItem_Click");
            // A brightness of 10 adds 10 to each colour component, while alpha 250 stays as it
            // was.
            Assert.Equal(new[] { 110, 160, 210 }, Rgb(1));
            Assert.Equal(250, GcImg.Get(TestApp.Buffer, 1, 0, 3));
            GcImg.Slider(new int?[] { null });
            TestApp.Click(main, "contrastToolStripMenuItem_Click");
            Assert.Equal(new[] { 110, 160, 210 }, Rgb(1));
            GcImg.Slider(50); // distance from the middle (127.5) times 1.5
            TestApp.Click(main, "contrastToolStripMenuItem_Click");
            // Each component moves to 127.5 + (v - 127.5) * 1.5. So 110 gives 101.25, 160 gives
            // 176.25 and 210 gives 251.25, kept as 101, 176 and 251.
            Assert.Equal(new[] { 101, 176, 251 }, Rgb(1));
            // Pixel 0 (10, 11, 12 after the brightness step) falls below zero and is held at 0.
            Assert.Equal(0, GcImg.Get(TestApp.Buffer, 0, 0, 0));
            // A fresh image so that gamma starts from the original values, not the brightened
            // ones.
            GcImg.Make(depth, 2, 1, V);
            GcImg.Slider(200); // gamma 2: 255 * sqrt(100 / 255)
            TestApp.Click(main, "gammaToolStripMenuItem_Click");
            // The gamma formula gives about 159.7 for 100, rounded to 160.
            Assert.Equal(160, GcImg.Get(TestApp.Buffer, 1, 0, 0));
            main.Close();
        }

        [Fact]
        public void NegativesAndXOrOnEveryKindOfComponent()
        {
            var main = TestApp.NewMain();
            GcImg.Make(24, 2, 1, V);
            TestApp.Click(main, "complementToolStripMenuItem_Click");
            // Complement is 255 - v, so 0, 1, 2 become 255, 254, 253.
            Assert.Equal(new[] { 255, 254, 253 }, Rgb(0));
            GcImg.Make(24, 2, 1, V);
            TestApp.Click(main, "negateToolStripMenuItem_Click");
            // Negate is 256 - v kept in 8 bits, so 0 stays 0 while 1 and 2 become 255 and 254.
            Assert.Equal(new[] { 0, 255, 254 }, Rgb(0));
            GcImg.Make(48, 1, 1, (x, y, i) => 0);
            ((ushort*)TestApp.Buffer->pixelData)[1] = 1;
            TestApp.Click(main, "negateToolStripMenuItem_Click");
            Assert.Equal(new[] { 0, 65535 }, new int[] { ((ushort*)TestApp.Buffer->pixelData)[0], ((ushort*)TestApp.Buffer->pixelData)[1] });
            TestApp.Click(main, "complementToolStripMenuItem_Click");
            // At 16 bit, complement is 65535 - v, which swaps the negated 0 and 65535.
            Assert.Equal(new[] { 65535, 0 }, new int[] { ((ushort*)TestApp.Buffer->pixelData)[0], ((ushort*)TestApp.Buffer->pixelData)[1] });
            GcImg.Make(8, 2, 1, V); // palette: the entries change, the pixels stay
            GcImg.Slider(15);
            TestApp.Click(main, "xOrColors8Bit2ToolStripMenuItem_Click");
            // Entry 100 starts at byte 400 of the 4-byte-per-entry palette. XOR 15 turns 100 into
            // 107 and 3 * 100 & 255 = 44 into 35, while the index of pixel 0 stays 0.
            Assert.Equal((0, 100 ^ 15, (3 * 100 & 255) ^ 15), (GcImg.Get(TestApp.Buffer, 0, 0, 0), TestApp.Buffer->palette[400], TestApp.Buffer->palette[402]));
            main.Close();
        }

        [Fact]
        public void GreyscaleDialogMakesTheChosenDepthInTheChosenOrder()
        {
            var main = TestApp.NewMain();
            // Pixel 0 is pure red and pixel 1 is white, so the two must land on different grey
            // levels.
            GcImg.Make(24, 2, 1, (x, y, i) => x == 0 ? new[] { 255, 0, 0 }[i] : 255);
            var preview = false;
            TestApp.WhenShown<DialogSVOExtractGray>(d =>
            {
                TestApp.Field<NumericUpDown>(d, "numericDepth").Value = 4;
                TestApp.Field<CheckBox>(d, "checkBoxDesc").Checked = true;
                TestApp.Field<CheckBox>(d, "checkBoxQuick").Checked = true;
                // The preview is checked while the dialog is open, before OK closes it.
                preview = TestApp.Field<PictureBox>(d, "pictureBoxPreview").Image != null;
                TestApp.Click(d, "buttonOK_Click");
            });
            TestApp.Click(main, "convertToGreyscaleToolStripMenuItem_Click");
            var p = TestApp.Buffer;
            Assert.True(preview);
            // Desc counts only with Sorted, which the dialog leaves unticked: black to white.
            Assert.Equal((4, 16, 0, 255), (p->D, p->paletteSize, (int)p->palette[0], (int)p->palette[15 * 4]));
            Assert.Equal((5, 15), (GcImg.Get(p, 0, 0, 0), GcImg.Get(p, 1, 0, 0))); // red: 255 / 3 = level 5 of 15
            GcImg.Make(24, 1, 1, (x, y, i) => new[] { 255, 0, 0 }[i]);
            TestApp.WhenShown<DialogSVOExtractGray>(d => TestApp.Click(d, "buttonOK_Click"));
            TestApp.Click(main, "convertToGreyscaleToolStripMenuItem_Click");
            Assert.Equal((8, 76), (TestApp.Buffer->D, GcImg.Get(TestApp.Buffer, 0, 0, 0))); // 0.299 * 255
            // The Cancel answer is queued first; the image made after it must stay 24-bit.
            TestApp.WhenShown<DialogSVOExtractGray>(d => TestApp.Click(d, "buttonCancel_Click"));
            GcImg.Make(24, 1, 1, V);
            TestApp.Click(main, "convertToGreyscaleToolStripMenuItem_Click");
            Assert.Equal(24, TestApp.Buffer->D);
            main.Close();
        }

        [Fact]
        public void ExtractCycleAndSetChannels()
        {
            var main = TestApp.NewMain();
            var names = new[] { "extractRedToolStripMenuItem_Click", "extractGreenToolStripMenuItem_Click", "extractBlueToolStripMenuItem_Click" };
            for (var ch = 0; ch < 3; ch++)
            {
                GcImg.Make(32, 2, 1, V);
                TestApp.Click(main, names[ch]);
                // Extracting a channel copies its value into all three colour components.
                Assert.Equal(new[] { V(1, 0, ch), V(1, 0, ch), V(1, 0, ch) }, Rgb(1));
            }
            // 1 GBR, 2 BRG, 3 BGR, 4 GRB, 5 RBG
            var orders = new[] { new[] { 150, 200, 100 }, new[] { 200, 100, 150 }, new[] { 200, 150, 100 }, new[] { 150, 100, 200 }, new[] { 100, 200, 150 } };
            for (var mode = 1; mode <= 5; mode++)
            {
                GcImg.Make(48, 2, 1, V);
                // Each mode reorders 100, 150, 200 as listed above; mode 0 is not exercised.
                main.ColorCycle(mode);
                Assert.Equal(orders[mode - 1], Rgb(1));
            }
            GcImg.Make(24, 2, 1, V);
            GcImg.Slider(new int?[] { null });
            // A cancelled dialog leaves every channel as it was.
            TestApp.Click(main, "resetChannelToolStripMenuItem_Click");
            Assert.Equal(new[] { 100, 150, 200 }, Rgb(1));
            // The two answers select channel 1 and the value 77, and only green changes.
            GcImg.Slider(1, 77);
            TestApp.Click(main, "resetChannelToolStripMenuItem_Click");
            Assert.Equal(new[] { 100, 77, 200 }, Rgb(1));
            main.Close();
        }

        [Fact]
        public void GhostShiftsOneChannelAndPaletteImagesBecome24Bit()
        {
            var main = TestApp.NewMain();
            GcImg.Make(8, 40, 1, (x, y, i) => x == 0 ? 80 : 0);
            // Index 80 shows as 80, 160, 240 in GcImg's palette. The palette image is turned into
            // a 24-bit one before the shift.
            main.Ghost(2);
            var p = TestApp.Buffer;
            Assert.Equal(24, p->D);
            Assert.Equal(new[] { 80, 160, 240 }, Rgb(0));
            Assert.Equal(new[] { 0, 0, 240 }, Rgb(1)); // blue moved 1 pixel (3 % of 40) to the right
            // Pixel 2 stays black, so blue moved by exactly one pixel.
            Assert.Equal(new[] { 0, 0, 0 }, Rgb(2));
            main.Close();
        }

        [Fact]
        public void FlipNibblesChangeEachHalfAsNamed()
        {
            var main = TestApp.NewMain();
            var expected = new[] { 0xE1, 0x11, 0xEE, 0xE0, 0x01, 0xEE, 0x11 }; // of 0x1E
            for (var mode = 0; mode < 7; mode++)
            {
                GcImg.Make(48, 1, 1, (x, y, i) => 0x1E);
                main.FlipNibbles(mode);
                // Each component 0x1E is stored as 0x1E1E, so the expected byte times 257 shows
                // that both bytes change alike. Mode 0 swaps the halves, turning 0x1E into 0xE1.
                Assert.Equal(expected[mode] * 257, ((ushort*)TestApp.Buffer->pixelData)[2]);
            }
            main.Close();
        }

        [Fact]
        public void AntiqueAndRedEyeFix()
        {
            var main = TestApp.NewMain();
            GcImg.Make(24, 2, 1, (x, y, i) => 100);
            TestApp.Click(main, "convertToAntiqueToolStripMenuItem_Click");
            // Grey 100 maps to 135, 120, 94.
            Assert.Equal(new[] { 135, 120, 94 }, Rgb(0));
            GcImg.Make(24, 3, 1, (x, y, i) => new[] { 200, 30, 40 }[i]);
            // The area fields limit the fix to pixel 1 of the 3 x 1 image.
            main.areaL = 1; main.areaT = 0; main.areaW = 1; main.areaH = 1;
            Assert.Equal(0U, main.DoOperation(TestApp.Buffer, SVOperators.OpRedEyeFix));
            Assert.Equal(new[] { 200, 30, 40 }, Rgb(0)); // outside the area
            // Inside the area, red falls from 200 to 35 while green and blue stay.
            Assert.Equal(new[] { 35, 30, 40 }, Rgb(1));
            main.Close();
        }
    }
}
