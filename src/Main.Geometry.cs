/*
 * Runs the geometry operators (resize, mirror, mirror copy, rotate, borders) on the selection area
 * or the image. Every item ends in RunOperator with fixed name/value pairs, so no true-colour
 * conversion takes place. The resize items read the current size from the area when one exists,
 * otherwise from the image, and report error 9 when there is neither. Free resize and free rotate
 * ask first, and a cancelled answer changes nothing.
 */
namespace SView5
{
    using System;
    using System.Windows.Forms;
    using SVCore = global::Module1;

    public partial class Main
    {
        private void autoBorderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAutoBorder);
        }

        private unsafe void doubleSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The area takes precedence, so with a selection only its size counts.
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            // Doubling 640x480 asks for 1280x960.
            if (p == null)
                ShowError(9);
            else
                RunOperator(SVOperators.OpResize, "Width", "" + p->W * 2, "Height", "" + p->H * 2);
        }

        private void flipXLeftToRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpLeftToRight);
        }

        private unsafe void halfSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            // Integer halving rounds down and Math.Max keeps at least one pixel: 5x1 becomes 2x1,
            // not 2x0.
            if (p == null)
                ShowError(9);
            else
                RunOperator(SVOperators.OpResize, "Width", "" + Math.Max(1, p->W / 2), "Height", "" + Math.Max(1, p->H / 2));
        }

        private void horizLeftCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The four mirror copy items use Modes 0 to 3: vertical upper 0, vertical lower 1,
            // horizontal left 2, horizontal right 3.
            RunOperator(SVOperators.OpMirrorCopy, "Mode", "2");
        }

        private void horizRightCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirrorCopy, "Mode", "3");
        }

        /// <summary>Mirror through the centre point (a half turn).</summary>
        private void pointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirror, "Mode", "0");
        }

        /// <summary>Free Scaling: the size (and DDA stepping) chosen in DialogSVOResize; cancelled, nothing changes.</summary>
        private unsafe void resizeFreelyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var p = area != null ? area : SVCore.SV_GetGfxBuffer();
            if (p == null)
            {
                ShowError(9);
                return;
            }
            using (var dialog = new DialogSVOResize())
            {
                // The current width and height are given to the dialog as its starting values.
                dialog.ShowDialogP(p->W, p->H);
                // The width, height and DDA setting chosen in the dialog go to OpResize as decimal
                // strings.
                if (dialog._exit == 0)
                    RunOperator(SVOperators.OpResize, "Width", "" + dialog._ew, "Height", "" + dialog._eh, "DDA", "" + dialog._ddascale);
            }
        }

        private void rotDeg180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The fixed quarter turns use OpRotate; any other angle goes through OpRotateFree.
            RunOperator(SVOperators.OpRotate, "Angle", "180");
        }

        private void rotDeg270ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpRotate, "Angle", "270");
        }

        private void rotDeg90ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpRotate, "Angle", "90");
        }

        private void rotateFreelyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null answer leaves the image as it is; otherwise the number is sent as the Angle
            // argument.
            var angle = AskValue(SVOperators.OpRotateFree, "Angle", "Clockwise angle in degrees", 0, 359, 45);
            if (angle != null)
                RunOperator(SVOperators.OpRotateFree, "Angle", "" + angle);
        }

        private void toolStripMenuItemAddBorder32_Click(object sender, EventArgs e)
        {
            // The three border items differ only in the Size argument: 8, 32 or 64.
            RunOperator(SVOperators.OpAddBorder, "Size", "32");
        }

        private void toolStripMenuItemAddBorder64_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAddBorder, "Size", "64");
        }

        private void toolStripMenuItemAddBorder8_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpAddBorder, "Size", "8");
        }

        private void vertLowerCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirrorCopy, "Mode", "1");
        }

        private void vertUpperCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirrorCopy, "Mode", "0");
        }

        /// <summary>Mirror about the X axis, the horizontal axis through the centre: top and bottom change places.</summary>
        private void xAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirror, "Mode", "1");
        }

        /// <summary>Mirror about the Y axis, the vertical axis through the centre: left and right change places.</summary>
        private void yAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunOperator(SVOperators.OpMirror, "Mode", "2");
        }
    }
}
