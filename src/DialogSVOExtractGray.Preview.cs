/*
 * Makes the grey-scale preview in two operator runs. Resize first shrinks the image to fit the
 * preview box, then ExtractGrayScales runs on that small copy with _depth, _sorted and _quick, so
 * large images stay cheap to preview.
 */
namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogSVOExtractGray
    {
        /// <summary>Shows the grey result of the chosen depth, order and Quick, made from a small copy of the image.</summary>
        private unsafe void UpdatePreview()
        {
            if (gfxb == null || initimg == 0)
                return;
            // The scale is capped at 1, so small images are never enlarged. For example, 800 x 600
            // in a 200 x 200 box gives min(0.25, 0.33) = 0.25, a 200 x 150 thumbnail.
            var scale = Math.Min(1.0, Math.Min(pictureBoxPreview.Width / (double)gfxb->W, pictureBoxPreview.Height / (double)gfxb->H));
            var thumb = new SVPContext { Source = gfxb, Operator = SVOperators.Table[SVOperators.OpResize] };
            thumb.Args["Width"] = "" + Math.Max(1, (int)(gfxb->W * scale));
            thumb.Args["Height"] = "" + Math.Max(1, (int)(gfxb->H * scale));
            if (thumb.Operator.Run(thumb) != 0)
                return;
            var grey = new SVPContext { Source = thumb.Result, Operator = SVOperators.Table[SVOperators.OpExtractGrayScales] };
            grey.Args["Depth"] = "" + _depth;
            grey.Args["Sorted"] = "" + _sorted;
            grey.Args["Quick"] = "" + _quick;
            if (grey.Operator.Run(grey) == 0)
            {
                var old = img;
                pictureBoxPreview.Image = img = Module1.SV_BufferToBitmap(grey.Result, false);
                old?.Dispose();
                Module1.SVSUP_FreeGfxBuffer(grey.Result);
            }
            // Once the resize has succeeded, the thumbnail is freed on both paths; a failed grey
            // run leaves the last preview on screen.
            Module1.SVSUP_FreeGfxBuffer(thumb.Result);
        }
    }
}
