/*
 * Checks print preview, printing and the cut print image on a form loaded with five files: a 200 ×
 * 100 8-bit .try whose pixel value is x, a bitmap, an .img, a .bmp holding plain text and a bare
 * .try. After the drop their list order is a.try, b.bmp, c.img, d.bmp, e.try.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IPXViewer.Tests.FormDriver;
using static IPXViewer.Tests.SampleFiles;

namespace IPXViewer.Tests
{
    public class PrintTests : FormTest
    {
        public PrintTests()
        {
            var dicCentre = new Dictionary<int, string> { { 40, "100" }, { 41, "50" } };
            WriteTry(this.mstrDir, "a", 200, 100, 8, (x, y) => x, 1000, dicCentre);
            WriteBmp(this.mstrDir, "b", 30, 20);
            WriteImg(this.mstrDir, "c", 8, 4, (x, y) => 0);
            File.WriteAllText(Path.Combine(this.mstrDir, "d.bmp"), "not an image");
            File.WriteAllBytes(Path.Combine(this.mstrDir, "e.try"), new byte[16]);
            Drop(this.mfrm, this.mstrDir);
        }

        /// <summary>
        /// Selects the first three files with one click and two shift-adds.
        /// </summary>
        private void SelectAll()
        {
            ClickFrame(this.mfrm, 0);
            Call(this.mfrm, "SelectFrame", 1, true);
            Call(this.mfrm, "SelectFrame", 2, true);
        }

        /// <summary>
        /// A PreviewPrintController renders the document in memory and keeps one page info per
        /// page; afterwards the form's page counter must be back at 1 for the next print.
        /// </summary>
        private void AssertPreviewPages(int iPages)
        {
            WithDialog(() => Call(this.mfrm, "mnuPreview_Click", null, EventArgs.Empty), dlg =>
            {
                var pd = ((PrintPreviewDialog)dlg).Document;
                var controller = new PreviewPrintController();
                pd.PrintController = controller;
                pd.Print();
                Assert.Equal(iPages, controller.GetPreviewPageInfo().Length);
            });
            Assert.Equal(1, Get<int>(this.mfrm, "mintPrintPage"));
        }

        [Fact]
        public void PreviewPutsTwoImagesOnAPage()
        {
            this.SelectAll();
            // Three images at two per page make two pages.
            this.AssertPreviewPages(2);

            // an undecodable .bmp and a .try without its .trf print their texts without a picture
            ClickFrame(this.mfrm, 3);
            Call(this.mfrm, "SelectFrame", 4, true);
            this.AssertPreviewPages(1);
        }

        [Fact]
        public void PrintSendsThePagesToThePrinter()
        {
            var strPdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(strPdf);
            // The PDFs already present are counted, and the check then waits up to 300 × 100 ms
            // for exactly one more, so it relies on the default printer writing each job into this
            // folder.
            var iBefore = Directory.GetFiles(strPdf, "*.pdf").Length;
            this.SelectAll();
            WithDialog(() => Call(this.mfrm, "mnuPrint_Click", null, EventArgs.Empty), dlg => Click(dlg, "OK"));
            for (var i = 0; i < 300 && Directory.GetFiles(strPdf, "*.pdf").Length == iBefore; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(iBefore + 1, Directory.GetFiles(strPdf, "*.pdf").Length);
        }

        [Fact]
        public void PrintImageIsCutAroundTheCentre()
        {
            var bmp = (Bitmap)Call(this.mfrm, "GetPrintBitmap", Path.Combine(this.mstrDir, "a.try"));
            // The cut is 120 × 80 around (100, 50): pixel (60, 40) reads 255 − 100, and (1, 1)
            // comes from x = 41, so the cut starts at x = 40.
            Assert.Equal(new Size(120, 80), bmp.Size);
            Assert.Equal(255 - 100, bmp.GetPixel(60, 40).R);
            Assert.Equal(255 - 41, bmp.GetPixel(1, 1).R);

            bmp = (Bitmap)Call(this.mfrm, "GetPrintBitmap", Path.Combine(this.mstrDir, "b.bmp"));
            // A bitmap smaller than the cut comes back at its own size.
            Assert.Equal(new Size(30, 20), bmp.Size);
        }

        [Fact]
        public void Button1WritesThePrintImage()
        {
            var strCurrent = Environment.CurrentDirectory;
            // Path.Combine returns C:\text.bmp itself where that path is rooted, and otherwise a
            // file of that name in the test folder, where the current directory points during the
            // call.
            Environment.CurrentDirectory = this.mstrDir;
            try
            {
                ClickFrame(this.mfrm, 0);
                Call(this.mfrm, "button1_Click", null, EventArgs.Empty);
                using (var img = Image.FromFile(Path.Combine(this.mstrDir, @"C:\text.bmp")))
                {
                    Assert.Equal(new Size(120, 80), img.Size);
                }

                ClickFrame(this.mfrm, 3);
                // This has no assert: Call rethrows any exception from the handler, so returning
                // normally is the check for the undecodable d.bmp.
                Call(this.mfrm, "button1_Click", null, EventArgs.Empty);
            }
            finally
            {
                Environment.CurrentDirectory = strCurrent;
            }
        }
    }
}
