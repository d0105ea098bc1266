/*
 * Opens frmMain directly to check what it shows at start: grid titles, values from the user
 * settings, print titles from setting.ini, settings that outlast a restart, and the version
 * dialog. Each test closes its own form in finally and restores the shared state it changed. Test
 * parallelization is off for the assembly, so no two tests touch the static settings or
 * Application.Idle at the same time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static IPXViewer.Tests.FormDriver;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPXViewer.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTitledGridAndSavedSettings()
        {
            Settings.Reset();
            // PictureSize is stored as a number, and 0 is read back as Large; the frame colour is
            // stored by name.
            Settings["PictureSize"] = 0;
            Settings["ColorFrame"] = "Red";
            var frm = Open();
            try
            {
                var dgv = Get<DataGridView>(frm, "dgvInfo");
                // The grid has 21 titled rows, from File Name to Free 3, and 120 × 90 is the
                // default middle size.
                Assert.Equal(21, dgv.Rows.Count);
                Assert.Equal("File Name", dgv.Rows[0].Cells[0].Value);
                Assert.Equal("Group", dgv.Rows[13].Cells[0].Value);
                Assert.Equal("Free 3", dgv.Rows[20].Cells[0].Value);

                var setting = Get<frmMain.Settings>(frm, "mclsSetting");
                Assert.Equal(frmMain.Settings.PictureSize.Large, setting.enmPctSize);
                Assert.Equal(Color.Red.ToArgb(), setting.FrameNormal.ToArgb());
                Assert.Equal(new Size(120, 90), setting.sizMiddle);
                Assert.Equal("IPX Viewer", frm.Text);
            }
            finally
            {
                frm.Close();
                Settings.Reset();
            }
        }

        [Fact]
        public void PrintTitlesFollowSettingIni()
        {
            // The print titles are static, so they are saved here and restored in finally for
            // later tests.
            var strGroup = frmMain.TextString.PrintGroupNameTitle;
            var strSample = frmMain.TextString.PrintSampleNameTitle;
            var frm = Open();
            try
            {
                var strExeFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                // By default the form reads setting.ini from beside the entry assembly.
                Assert.Equal(Path.Combine(strExeFolder, "setting.ini"), Get<string>(frm, "mstrIniFilePath"));

                var strIni = Path.Combine(NewFolder(), "setting.ini");
                // Only [PRINT] is read: TitleSample under [OTHER] is ignored, an empty TitleDate
                // keeps the default Date, and spaces around the = of TitleGroup are dropped.
                File.WriteAllText(strIni, "[OTHER]\r\nTitleSample=Wrong\r\n[PRINT]\r\nTitleDate=\r\nTitleGroup = グループ\r\n", Encoding.GetEncoding("shift_jis"));
                Set(frm, "mstrIniFilePath", strIni);
                // ReadPrintTitle must run before InitDataGridView, which builds the title column
                // from the titles just read.
                Call(frm, "ReadPrintTitle");
                Call(frm, "InitDataGridView");

                var dgv = Get<DataGridView>(frm, "dgvInfo");
                Assert.Equal("Date", dgv.Rows[12].Cells[0].Value);
                Assert.Equal("グループ", dgv.Rows[13].Cells[0].Value);
                Assert.Equal("Sample", dgv.Rows[14].Cells[0].Value);
            }
            finally
            {
                frm.Close();
                frmMain.TextString.PrintGroupNameTitle = strGroup;
                frmMain.TextString.PrintSampleNameTitle = strSample;
            }
        }

        [Fact]
        public void SettingsSurviveRestart()
        {
            var strLocal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var strHost = Path.GetFileName(Assembly.GetEntryAssembly().Location) + "_";
            // Deletes any user.config whose path holds the test host's file name and an
            // underscore, so Reload starts from the defaults: LightCyan frames and the middle
            // size.
            foreach (var strFile in Directory.GetFiles(strLocal, "user.config", SearchOption.AllDirectories).Where(f => f.Contains(strHost)))
            {
                File.Delete(strFile);
            }
            Settings.Reload();
            var frm = Open();
            try
            {
                frm.Close();
                Settings.Reload();
                frm = Open();
                var setting = Get<frmMain.Settings>(frm, "mclsSetting");
                Assert.Equal(Color.LightCyan.ToArgb(), setting.FrameNormal.ToArgb());
                Assert.Equal(frmMain.Settings.PictureSize.Middle, setting.enmPctSize);

                // The new-size settings take effect only at the next start: after the restart,
                // Small is the picture size and 50 × 40 the small size.
                setting.blnDispBmp = false;
                setting.blnReadLimit = true;
                setting.intReadLimit = 7;
                setting.enmNewSize = frmMain.Settings.PictureSize.Small;
                setting.sizSmallNew = new Size(50, 40);
                setting.FrameSelected = Color.Red;
                // WriteSettings stores the form's settings; Reload before each Open reads them
                // back, as a fresh start does.
                Call(frm, "WriteSettings");
                frm.Close();

                Settings.Reload();
                frm = Open();
                setting = Get<frmMain.Settings>(frm, "mclsSetting");
                Assert.False(setting.blnDispBmp);
                Assert.True(setting.blnReadLimit);
                Assert.Equal(7, setting.intReadLimit);
                Assert.Equal(frmMain.Settings.PictureSize.Small, setting.enmPctSize);
                Assert.Equal(new Size(50, 40), setting.sizSmall);
                Assert.Equal(Color.Red.ToArgb(), setting.FrameSelected.ToArgb());
            }
            finally
            {
                frm.Close();
                Settings.Reset();
            }
        }

        [Fact]
        public void VersionDialogShowsAssemblyVersion()
        {
            var frm = Open();
            try
            {
                Form dialog = null;
                // The dialog is kept outside the act so its type and the OK result from the click
                // can be checked after it closes.
                WithDialog(() => Call(frm, "mnuInfo_Click", null, EventArgs.Empty), dlg =>
                {
                    dialog = dlg;
                    var texts = dlg.Controls.Cast<Control>().Select(c => c.Text).ToList();
                    Assert.Contains("IPX Viewer", texts);
                    Assert.Contains("Version " + typeof(frmMain).Assembly.GetName().Version, texts);
                    Click(dlg, "OK");
                });
                Assert.IsType<frmVersion>(dialog);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            finally
            {
                frm.Close();
            }
        }
    }
}
