namespace SView5
{
    using System;
    using System.Windows.Forms;

    public partial class DialogSVOTiling
    {
        /// <summary>Shows the middle of the picture tiled with the tile size on screen.</summary>
        private unsafe void UpdatePreview()
        {
            if (initimg == 0 || gfxb == null)
                return;
            var old = img;
            img = SVOperators.PreviewOf(SVOperators.OpTiling, gfxb, pictureBoxPreview.Width, pictureBoxPreview.Height,
                "Size", ((int)numericXOR.Value).ToString());
            pictureBoxPreview.Image = img;
            old?.Dispose();
        }
    }
}
