using System.Drawing;
using System.IO;
using System.Reflection;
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
            Settings["PictureSize"] = 0;
            Settings["ColorFrame"] = "Red";
            var frm = Open();
            try
            {
                var dgv = Get<DataGridView>(frm, "dgvInfo");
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
    }
}
