/*
 * Opens the settings dialog through its menu handler on a form holding two 4 × 4 bitmaps, and sets
 * the dialog's controls by name. The tests check what OK, Defaults and Cancel do to the frames, to
 * the stored user settings, and to whether a reload starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static IPXViewer.Tests.FormDriver;
using static IPXViewer.Tests.SampleFiles;

namespace IPXViewer.Tests
{
    public class SettingTests : FormTest
    {
        public SettingTests()
        {
            WriteBmp(this.mstrDir, "a", 4, 4);
            WriteBmp(this.mstrDir, "b", 4, 4);
            Drop(this.mfrm, this.mstrDir);
        }

        private void Setting(params Action<Form>[] acts)
        {
            WithDialog(() => Call(this.mfrm, "mnuSetting_Click", null, EventArgs.Empty), acts);
        }

        /// <summary>
        /// Finds a control anywhere in the dialog's tree by its Name, or returns null.
        /// </summary>
        private static T Control<T>(Form dlg, string strName) where T : Control
        {
            return Find<T>(dlg, c => c.Name == strName);
        }

        [Fact]
        public void OkAppliesTheSettingsAndReloadsWhenTheSizeChanged()
        {
            Setting(dlg =>
            {
                Control<RadioButton>(dlg, "rdoSizeSmall").Checked = true;
                Control<Panel>(dlg, "pnlFrameColor").BackColor = Color.Red;
                Click(dlg, "OK");
            });
            // OK recolours the frames at once, and because the size changed, a reload is already
            // running when the dialog closes; the stored settings keep the colour by name and the
            // size as 2.
            Assert.All(Files(this.mfrm), f => Assert.Equal(Color.Red, Get<Panel>(f, "pnlFrame").BackColor));
            Assert.True(Get<bool>(this.mfrm, "mIsLoading"));
            Assert.Equal("Red", Settings["ColorFrame"]);
            Assert.Equal(2, Settings["PictureSize"]);

            WaitIdle(this.mfrm);
            Assert.Equal(2, Files(this.mfrm).Count);
            // After the reload, small frames are 106 × 106 and keep the new colour.
            Assert.Equal(new Size(106, 106), this.Frame(0).Size);
            Assert.Equal(Color.Red, this.Frame(0).BackColor);
        }

        [Fact]
        public void ColoursAloneDoNotReloadAndDefaultsAndCancelDoWhatTheySay()
        {
            Setting(dlg =>
            {
                // The limit box is enabled only while the limited radio button is checked.
                Assert.False(Control<NumericUpDown>(dlg, "numReadMax").Enabled);
                Control<RadioButton>(dlg, "rdoReadLimited").Checked = true;
                Assert.True(Control<NumericUpDown>(dlg, "numReadMax").Enabled);
                Control<Panel>(dlg, "pnlSelectedColor").BackColor = Color.FromArgb(100, 240, 0);
                Click(dlg, "OK");
            });
            Assert.False(Get<bool>(this.mfrm, "mIsLoading"));
            // No size changed, so nothing reloads; the stored light colour is derived from the
            // chosen colour rather than equal to it.
            Assert.Equal("#82FF1E", Settings["ColorSelectedLight"]);
            Assert.True((bool)Settings["ReadLimit"]);

            Setting(dlg =>
            {
                Control<RadioButton>(dlg, "rdoSizeLarge").Checked = true;
                Control<NumericUpDown>(dlg, "numLargeWidth").Value = 300;
                // Defaults resets the dialog's controls; Cancel then discards everything, and the
                // dialog that follows is answered with OK, leaving the stored colour as it was.
                Click(dlg, "Defaults");
                Assert.True(Control<RadioButton>(dlg, "rdoSizeMiddle").Checked);
                Assert.Equal(240, Control<NumericUpDown>(dlg, "numLargeWidth").Value);
                Assert.Equal(Color.Bisque, Control<Panel>(dlg, "pnlSelectedColor").BackColor);
                Click(dlg, "Cancel");
            },
            msg => Click(msg, "OK"));
            Assert.False(Get<bool>(this.mfrm, "mIsLoading"));
            Assert.Equal("#82FF1E", Settings["ColorSelectedLight"]);
        }
    }
}
