namespace SView5
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>GfxBuffer Info: the file and the image buffer's figures, one line each.</summary>
    public class DialogSVGfxInfo : Form
    {
        public int _exit = 1;
        internal ListBox listBoxInfo;
        private Button buttonOK;

        public DialogSVGfxInfo()
        {
            listBoxInfo = new ListBox { Location = new Point(8, 8), Size = new Size(420, 200), Font = new Font("Courier New", 8.25F) };
            buttonOK = new Button { Text = "OK", Location = new Point(333, 214), Size = new Size(95, 22) };
            buttonOK.Click += (s, e) => Close();
            ClientSize = new Size(436, 244);
            Controls.Add(listBoxInfo);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "SView5 GfxBuffer Info";
        }

        public unsafe void ShowDialogP(SV_GfxBuffer* gfxb, string fileName, string fileInfo, string subType)
        {
            listBoxInfo.Items.AddRange(new object[]
            {
                "File name:      " + fileName,
                "File info:      " + fileInfo,
                "Sub-type:       " + (subType ?? "").Replace("Subtype: ", ""),
                "Width:          " + gfxb->width,
                "Height:         " + gfxb->height,
                "Depth:          " + gfxb->D + " bit",
                "Bytes per line: " + gfxb->bytesPerLine,
                "Buffer size:    " + gfxb->dataSize + " bytes",
                "Palette size:   " + (gfxb->D <= 8 ? gfxb->paletteSize : 0),
                "HAM:            " + (Module1.IsHamBuffer(gfxb) != 0 ? "yes" : "no"),
                "EHB:            " + (Module1.IsEhbBuffer(gfxb) != 0 ? "yes" : "no"),
            });
            ShowDialog();
        }
    }
}
