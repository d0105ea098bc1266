/*
 * Drives frmMain through drops, clicks, reloads, resizing, saving and double-clicks on files
 * written into each test's own folder, then reads the result back from the form's private fields
 * and handlers. Each test starts from a fresh form on default settings. Changes made through
 * Setting reach the settings object the form loads with, so they act on the next Drop without
 * opening the settings dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IPXViewer.Tests.FormDriver;
using static IPXViewer.Tests.SampleFiles;

namespace IPXViewer.Tests
{
    public class LoadTests : FormTest
    {
        private frmMain.Settings Setting
        {
            get { return Get<frmMain.Settings>(this.mfrm, "mclsSetting"); }
        }

        /// <summary>
        /// File names of the loaded entries in list order, taken from each entry's strFilePath
        /// field.
        /// </summary>
        private List<string> Names()
        {
            return Files(this.mfrm).Select(f => Path.GetFileName(Get<string>(f, "strFilePath"))).ToList();
        }

        private DataGridView Grid
        {
            get { return Get<DataGridView>(this.mfrm, "dgvInfo"); }
        }

        /// <summary>
        /// Reports whether a row's value cell can be edited: BeginEdit returns false for a
        /// read-only cell, and the edit is cancelled and ended at once so no value changes.
        /// </summary>
        private bool CanEdit(int iRow)
        {
            this.Grid.CurrentCell = this.Grid.Rows[iRow].Cells[1];
            var blnEdit = this.Grid.BeginEdit(true);
            this.Grid.CancelEdit();
            this.Grid.EndEdit();
            return blnEdit;
        }

        [Fact]
        public void DropLoadsFramesAsTheSettingsChoose()
        {
            // Four loadable files are written out of name order, along with a .try whose .trf has
            // only two lines, a .txt, and a .try in a subfolder.
            WriteTry(this.mstrDir, "b", 8, 2, 16, (x, y) => 0);
            WriteImg(this.mstrDir, "a", 8, 2, (x, y) => 0);
            WriteBmp(this.mstrDir, "c", 8, 2);
            WriteTry(this.mstrDir, "d", 8, 2, 16, (x, y) => 0);
            File.WriteAllText(Path.Combine(this.mstrDir, "d.trf"), "1\r\n2\r\n");
            File.WriteAllText(Path.Combine(this.mstrDir, "e.txt"), "");
            var strSub = Directory.CreateDirectory(Path.Combine(this.mstrDir, "sub")).FullName;
            WriteTry(strSub, "f", 8, 2, 16, (x, y) => 0);

            // The list comes back sorted by name, without e.txt or sub/f.try; d.try is still
            // listed although its short .trf leaves it without a picture.
            Drop(this.mfrm, this.mstrDir);
            Assert.Equal(new[] { "a.img", "b.try", "c.bmp", "d.try" }, Names());
            Assert.Equal("4", Get<ToolStripStatusLabel>(this.mfrm, "lblFileNum").Text);
            Assert.Equal(100, Get<ToolStripProgressBar>(this.mfrm, "pgbLoad").Value);
            var pnlBase = Get<Panel>(this.mfrm, "pnlBase");
            Assert.All(Files(this.mfrm), f => Assert.Same(pnlBase, Get<Panel>(f, "pnlFrame").Parent));
            Assert.NotNull(Get<Bitmap>(Files(this.mfrm)[1], "bmpPicture"));
            Assert.Null(Get<Bitmap>(Files(this.mfrm)[3], "bmpPicture"));

            // With bitmaps off and subfolders on, c.bmp leaves the list and sub/f.try joins it.
            this.Setting.blnDispBmp = false;
            this.Setting.blnAllDirectory = true;
            Drop(this.mfrm, this.mstrDir);
            Assert.Equal(new[] { "a.img", "b.try", "d.try", "f.try" }, Names());

            // A limit of 2 keeps the first two names of the sorted list.
            this.Setting.blnReadLimit = true;
            this.Setting.intReadLimit = 2;
            Drop(this.mfrm, this.mstrDir);
            Assert.Equal(new[] { "a.img", "b.try" }, Names());

            // Single dropped files follow the same type settings: with .img off, only c.bmp of the
            // three loads, whatever order they were dropped in.
            this.Setting.blnReadLimit = false;
            this.Setting.blnDispBmp = true;
            this.Setting.blnDispImg = false;
            Drop(this.mfrm, Path.Combine(this.mstrDir, "e.txt"), Path.Combine(this.mstrDir, "c.bmp"), Path.Combine(this.mstrDir, "a.img"));
            Assert.Equal(new[] { "c.bmp" }, Names());
        }

        [Fact]
        public void DropLoadsPastFilesThatOthersHoldOpen()
        {
            var strShared = WriteTry(this.mstrDir, "a", 8, 2, 16, (x, y) => 0);
            var strLocked = WriteTry(this.mstrDir, "b", 8, 2, 16, (x, y) => 0);
            WriteBmp(this.mstrDir, "c", 8, 2);
            // another program reads a.try and lets others read it; one writes b.try and lets nobody in
            using (new FileStream(strShared, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (new FileStream(strLocked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // No acts are given, so any dialog the load raises fails the test; the locked
                // b.try is still listed but gets no picture.
                WithDialog(() => Drop(this.mfrm, this.mstrDir));
            }
            Assert.Equal(new[] { "a.try", "b.try", "c.bmp" }, Names());
            Assert.NotNull(Get<Bitmap>(Files(this.mfrm)[0], "bmpPicture"));
            Assert.Null(Get<Bitmap>(Files(this.mfrm)[1], "bmpPicture"));
        }

        [Fact]
        public void PixelsComeOutAsTheFilesHoldThem()
        {
            // Each pixel value is 10x + 100y, at most 170 here, so it fits one byte: x = 3, y = 1
            // gives 130.
            Func<int, int, int> value = (x, y) => 10 * x + 100 * y;
            WriteTry(this.mstrDir, "a8", 8, 2, 8, value);
            // Both 16-bit files carry the value in the high byte, and the .try puts 0xFF in the
            // low byte, so only the high byte can set the shade.
            WriteTry(this.mstrDir, "b16", 8, 2, 16, (x, y) => value(x, y) << 8 | 0xFF);
            WriteImg(this.mstrDir, "c", 8, 2, (x, y) => value(x, y) << 8);

            Drop(this.mfrm, this.mstrDir);
            foreach (var f in Files(this.mfrm))
            {
                var bmp = Get<Bitmap>(f, "bmpPicture");
                Assert.Equal(new Size(8, 2), bmp.Size);
                for (var y = 0; y < 2; y++)
                {
                    for (var x = 0; x < 8; x++)
                    {
                        // Every format comes out inverted in the red channel, so a value of 130
                        // reads as 125.
                        Assert.Equal(255 - value(x, y), bmp.GetPixel(x, y).R);
                    }
                }
            }
        }

        [Fact]
        public void ClickShowsDetailsAndShiftClickAddsToSelection()
        {
            var dicLines = new Dictionary<int, string> { { 19, "試料" }, { 21, "2026/12/02" }, { 23, "Group 1" }, { 32, "BAS" }, { 33, "Rule" }, { 34, "40" }, { 35, "30" }, { 36, "60" }, { 40, "4" }, { 41, "1" }, { 43, "12.34567" }, { 58, "Film" } };
            WriteImg(this.mstrDir, "a", 8, 2, (x, y) => 0);
            var strTry = WriteTry(this.mstrDir, "b", 8, 2, 16, (x, y) => 0, 50, dicLines);
            Drop(this.mfrm, this.mstrDir);

            ClickFrame(this.mfrm, 1);
            // Rows 12 to 20 show the .trf print fields in the line order 21, 23, 19, 36, 34, 35,
            // 32, 33, 58.
            var strValues = this.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
            Assert.Equal(new[] { "b.try", strTry, "8", "2", "50 x 50", "50", "16", "5", "4000", "2026/12/01 10:20:30", "(4, 1)", "12.346",
                "2026/12/02", "Group 1", "試料", "60", "40", "30", "BAS", "Rule", "Film" }, strValues);
            Assert.Equal(strTry, Get<ToolStripStatusLabel>(this.mfrm, "lblStatusFilePath").Text);
            Assert.Equal(this.Setting.FrameSelected, this.Frame(1).BackColor);
            Assert.Equal(this.Setting.FrameNormal, this.Frame(0).BackColor);
            // Header rows such as the width are read-only, while the group row can be edited while
            // one file is selected.
            Assert.False(this.CanEdit(2));
            Assert.True(this.CanEdit(13));

            // A true second argument adds to the selection as a shift-click does: the earlier
            // frame turns the light selected colour, and the list keeps click order, 1 then 0.
            Call(this.mfrm, "SelectFrame", 0, true);
            Assert.Equal(this.Setting.FrameSelectedLight, this.Frame(1).BackColor);
            Assert.Equal(this.Setting.FrameSelected, this.Frame(0).BackColor);
            Assert.Equal(new[] { 1, 0 }, Get<List<int>>(this.mfrm, "mlstSelectIndex"));
            // With two files selected, the width row still reads 8, a width both files share, and
            // the group row is locked.
            Assert.Equal("8", this.Grid.Rows[2].Cells[1].Value);
            Assert.False(this.CanEdit(13));

            ClickFrame(this.mfrm, 1);
            Assert.Equal(this.Setting.FrameNormal, this.Frame(0).BackColor);
            Assert.Equal(new[] { 1 }, Get<List<int>>(this.mfrm, "mlstSelectIndex"));

            // A new drop clears the old selection, so adding frame 0 afterwards leaves it alone in
            // the list.
            Drop(this.mfrm, this.mstrDir);
            Call(this.mfrm, "SelectFrame", 0, true);
            Assert.Equal(new[] { 0 }, Get<List<int>>(this.mfrm, "mlstSelectIndex"));
        }

        [Fact]
        public void SaveWritesThePrintFieldsIntoTheTrf()
        {
            var strImg = WriteImg(this.mstrDir, "a", 8, 2, (x, y) => 0);
            var strTry = WriteTry(this.mstrDir, "b", 8, 2, 16, (x, y) => 0, 100, new Dictionary<int, string> { { 1, "keep" }, { 23, "old" } });
            var strTrf = Path.ChangeExtension(strTry, ".trf");
            Drop(this.mfrm, this.mstrDir);

            ClickFrame(this.mfrm, 1);
            var strNew = new[] { "d", "グループ", "s", "t", "v", "c", "f1", "f2", "f3" };
            for (var i = 0; i < strNew.Length; i++)
            {
                this.Grid.Rows[12 + i].Cells[1].Value = strNew[i];
            }
            // The save shows two dialogs: the first offers Cancel and is confirmed with OK, the
            // second has only OK.
            WithDialog(() => Call(this.mfrm, "btnSaveText_Click", null, EventArgs.Empty),
                dlg => { Assert.NotNull(Find<Button>(dlg, b => b.Text == "Cancel")); Click(dlg, "OK"); },
                dlg => { Assert.Null(Find<Button>(dlg, b => b.Text == "Cancel")); Click(dlg, "OK"); });

            var strLines = ReadLines(strTrf);
            Assert.Equal(59, strLines.Length);
            Assert.Equal(strNew, new[] { 21, 23, 19, 36, 34, 35, 32, 33, 58 }.Select(i => strLines[i]));
            Assert.Equal("keep", strLines[1]);
            Assert.Equal("8", strLines[6]);
            Assert.Equal("グループ", Get<string>(Get<object>(Files(this.mfrm)[1], "TextInfo"), "PrintGroupName"));

            var strInf = Path.ChangeExtension(strImg, ".inf");
            var bytInf = File.ReadAllBytes(strInf);
            ClickFrame(this.mfrm, 0);
            // For an .img, saving shows no dialog and leaves its .inf byte for byte as it was.
            WithDialog(() => Call(this.mfrm, "btnSaveText_Click", null, EventArgs.Empty));
            Assert.Equal(bytInf, File.ReadAllBytes(strInf));
        }

        [Fact]
        public void ReloadRepeatsTheLoadAndStopCancelsIt()
        {
            for (var i = 0; i < 3; i++)
            {
                WriteBmp(this.mstrDir, "p" + i, 4, 4);
            }
            Drop(this.mfrm, this.mstrDir);
            // This fourth file only appears if Reload reads the folder again.
            WriteBmp(this.mstrDir, "p3", 4, 4);
            Call(this.mfrm, "btnReload_Click", null, EventArgs.Empty);
            WaitIdle(this.mfrm);
            Assert.Equal(4, Files(this.mfrm).Count);

            // StartDrop returns while the load is running, so the stop button is visible and the
            // stop lands mid-load; the test expects exactly one file kept and the button hidden
            // again.
            StartDrop(this.mfrm, this.mstrDir);
            Assert.True(Get<Button>(this.mfrm, "btnStop").Visible);
            Call(this.mfrm, "btnStop_Click", null, EventArgs.Empty);
            WaitIdle(this.mfrm);
            Assert.Single(Files(this.mfrm));
            Assert.Equal("1", Get<ToolStripStatusLabel>(this.mfrm, "lblFileNum").Text);
            Assert.False(Get<Button>(this.mfrm, "btnStop").Visible);
        }

        [Fact]
        public void FramesReflowWhenTheWindowIsResized()
        {
            this.Setting.enmNewSize = frmMain.Settings.PictureSize.Small;
            for (var i = 0; i < 6; i++)
            {
                WriteBmp(this.mstrDir, "p" + i, 4, 4);
            }
            Drop(this.mfrm, this.mstrDir);
            // With small frames, all six start on one row, so frames 0 and 3 share a top.
            Assert.Equal(this.Frame(0).Top, this.Frame(3).Top);

            // A narrower window makes the frames wrap: frame 3 drops to a later row, and frame 2
            // still ends inside the panel.
            this.mfrm.Width = 560;
            Application.DoEvents();
            Assert.True(this.Frame(3).Top > this.Frame(0).Top);
            Assert.True(this.Frame(2).Right < Get<Panel>(this.mfrm, "pnlBase").ClientSize.Width);

            var splBase = Get<SplitContainer>(this.mfrm, "splBase");
            Assert.Equal(this.Frame(0).Top, this.Frame(1).Top);
            // The handler is called the way the splitter event would call it; the narrower
            // thumbnail area makes frame 1 wrap below frame 0.
            splBase.SplitterDistance = 200;
            Call(this.mfrm, "splBase_SplitterMoved", splBase, new SplitterEventArgs(0, 0, 200, 0));
            Assert.True(this.Frame(1).Top > this.Frame(0).Top);
        }

        [Fact]
        public void DoubleClickOpensTheFile()
        {
            var strFile = Path.Combine(this.mstrDir, "open.bmp");
            // The .bmp is a shell script that writes a marker file beside itself when it runs, so
            // the marker shows the double-click had the system open the file; chmod and the script
            // tie this test to a Unix-like system.
            File.WriteAllText(strFile, "#!/bin/sh\necho opened > \"$0.opened\"\n");
            Process.Start("chmod", "+x " + strFile).WaitForExit();
            Drop(this.mfrm, this.mstrDir);

            Call(this.mfrm, "Frame_MouseDoubleClick", Get<PictureBox>(Files(this.mfrm)[0], "pctImage"), new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            // The file opens in another process, so the test polls for the marker for up to 100 ×
            // 50 ms.
            for (var i = 0; i < 100 && !File.Exists(strFile + ".opened"); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(File.Exists(strFile + ".opened"));
        }
    }
}
