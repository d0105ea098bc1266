/*
 * Writes raw image files with header text files beside them, in the two layouts the viewer reads,
 * writes blank bitmaps, and reads a header back as lines. Pixel values come from a function of x
 * and y and are cut to one or two bytes. Headers are written and read in Shift JIS.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace IPXViewer.Tests
{
    /// <summary>
    /// Writes small image files in the layouts that frmMain reads
    /// </summary>
    public static class SampleFiles
    {
        private static readonly Encoding menc = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// name.try, row by row, one byte a pixel at 8 bits and two (high byte first) else, with its name.trf
        /// </summary>
        public static string WriteTry(string strDir, string strName, int iWidth, int iHeight, int iBit, Func<int, int, int> value, int iResolution = 100, Dictionary<int, string> dicLines = null)
        {
            // At 8 bits each value is cut to its low byte; otherwise it is cut to 16 bits and
            // written high byte first, so 0x1234 becomes 0x12, 0x34.
            var lstBytes = new List<byte>();
            for (var y = 0; y < iHeight; y++)
            {
                for (var x = 0; x < iWidth; x++)
                {
                    var v = value(x, y);
                    if (iBit != 8) { lstBytes.Add((byte)(v >> 8)); }
                    lstBytes.Add((byte)v);
                }
            }
            var strPath = Path.Combine(strDir, strName + ".try");
            File.WriteAllBytes(strPath, lstBytes.ToArray());

            var strLines = Header(59, iWidth, iHeight, iBit, iResolution);
            strLines[6] = iWidth.ToString();
            strLines[7] = iHeight.ToString();
            foreach (var line in dicLines ?? new Dictionary<int, string>())
            {
                strLines[line.Key] = line.Value;
            }
            // Lines are joined with CRLF, with no line break at the end.
            File.WriteAllText(Path.ChangeExtension(strPath, ".trf"), string.Join("\r\n", strLines), menc);
            return strPath;
        }

        /// <summary>
        /// name.img, column by column, 16 bits a pixel, with its name.inf (height on line 6, width on line 7)
        /// </summary>
        public static string WriteImg(string strDir, string strName, int iWidth, int iHeight, Func<int, int, int> value)
        {
            // Column-major order: every y of column 0 comes first, then column 1.
            var lstBytes = new List<byte>();
            for (var x = 0; x < iWidth; x++)
            {
                for (var y = 0; y < iHeight; y++)
                {
                    var v = value(x, y);
                    lstBytes.Add((byte)(v >> 8));
                    lstBytes.Add((byte)v);
                }
            }
            var strPath = Path.Combine(strDir, strName + ".img");
            File.WriteAllBytes(strPath, lstBytes.ToArray());

            var strLines = Header(12, iWidth, iHeight, 16, 100);
            strLines[6] = iHeight.ToString();
            strLines[7] = iWidth.ToString();
            File.WriteAllText(Path.ChangeExtension(strPath, ".inf"), string.Join("\n", strLines), menc);
            return strPath;
        }

        public static string WriteBmp(string strDir, string strName, int iWidth, int iHeight)
        {
            var strPath = Path.Combine(strDir, strName + ".bmp");
            using (var bmp = new Bitmap(iWidth, iHeight))
            {
                bmp.Save(strPath, ImageFormat.Bmp);
            }
            return strPath;
        }

        public static string[] ReadLines(string strPath)
        {
            // This splits only on CRLF, which matches a .trf written here; an .inf, joined with
            // LF, would come back as a single element.
            return File.ReadAllText(strPath, menc).Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        private static string[] Header(int iCount, int iWidth, int iHeight, int iBit, int iResolution)
        {
            var strLines = new string[iCount];
            for (var i = 0; i < iCount; i++) { strLines[i] = string.Empty; }
            strLines[0] = "IPX";
            strLines[2] = "50";
            strLines[3] = iResolution.ToString();
            strLines[4] = iResolution.ToString();
            strLines[5] = iBit.ToString();
            strLines[8] = "4000";
            strLines[9] = "5";
            strLines[10] = "2026/12/01 10:20:30";
            return strLines;
        }
    }
}
