using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IPXViewer.Tests.FormDriver;

namespace IPXViewer.Tests
{
    /// <summary>
    /// Drives frmMain and its dialogs as a user does, through their own handlers
    /// </summary>
    public static class FormDriver
    {
        /// <summary>
        /// Includes private and static members, so tests can reach handlers and fields that the
        /// form does not expose.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The program's user settings (Properties.Settings.Default)
        /// </summary>
        public static ApplicationSettingsBase Settings
        {
            // Read by reflection because the generated Settings class lives in the program
            // assembly and is not public.
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("IPXViewer.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Creates and shows frmMain as Program.Main does, and waits until its first load ends
        /// </summary>
        public static frmMain Open()
        {
            // The background worker posts progress and completion through the context that is
            // current when it starts. Without this context those events would not run on this
            // thread during DoEvents.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            var frm = new frmMain();
            frm.Show();
            WaitIdle(frm);
            return frm;
        }

        /// <summary>
        /// Pumps messages until the background load has ended
        /// </summary>
        public static void WaitIdle(frmMain frm)
        {
            var bgw = Get<BackgroundWorker>(frm, "bgwLoad");
            // Stops waiting after 30 seconds, so a load that never ends fails the asserts instead
            // of hanging the run.
            var dtmEnd = DateTime.Now.AddSeconds(30);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while ((bgw.IsBusy || Get<bool>(frm, "mIsLoading")) && DateTime.Now < dtmEnd);
            // A last pump delivers any messages posted just as the loop ended.
            Application.DoEvents();
        }

        /// <summary>
        /// Drops files or folders on the thumbnail area and waits until they are loaded
        /// </summary>
        public static void Drop(frmMain frm, params string[] strPaths)
        {
            StartDrop(frm, strPaths);
            WaitIdle(frm);
        }

        /// <summary>
        /// Drops files or folders on the thumbnail area: the load starts
        /// </summary>
        public static void StartDrop(frmMain frm, params string[] strPaths)
        {
            var data = new DataObject(DataFormats.FileDrop, strPaths);
            // Calls the handler directly with FileDrop data, because a real drag cannot be
            // produced here. The point and key state are zeros.
            Call(frm, "pnlBase_DragDrop", Get<Panel>(frm, "pnlBase"), new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>
        /// The loaded files (frmMain.FileInfo) in their order
        /// </summary>
        public static List<object> Files(frmMain frm)
        {
            return Get<IList>(frm, "mlstFileInfo").Cast<object>().ToList();
        }

        /// <summary>
        /// Clicks the thumbnail frame of a loaded file
        /// </summary>
        public static void ClickFrame(frmMain frm, int iIndex)
        {
            // Passes the file's pnlFrame as sender, as a real click on the frame does.
            Call(frm, "Frame_MouseClick", Get<Panel>(Files(frm)[iIndex], "pnlFrame"), new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>
        /// Runs call, which opens modal dialogs: each act drives one in turn, and each is closed afterwards in any case.
        /// A dialog beyond the acts fails the test
        /// </summary>
        public static void WithDialog(Action call, params Action<Form>[] acts)
        {
            Exception error = null;
            var lstSeen = new List<Form>();
            // Runs inside each dialog's modal loop. It takes the newest visible modal form not yet
            // handled and drives it once.
            EventHandler idle = (s, e) =>
            {
                var dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !lstSeen.Contains(f));
                if (dlg == null) { return; }
                lstSeen.Add(dlg);
                try
                {
                    // An extra dialog is still recorded and cancelled in finally, so the call
                    // returns and the error surfaces afterwards.
                    if (lstSeen.Count > acts.Length) { throw new InvalidOperationException("Unexpected dialog: " + dlg.Text); }
                    acts[lstSeen.Count - 1](dlg);
                }
                catch (Exception ex)
                {
                    // Keeps only the first error. Anything thrown from an Idle handler would
                    // otherwise escape into the message loop.
                    error = error ?? ex;
                }
                finally
                {
                    // Closes the dialog unless the act already set a result, so a failing act
                    // cannot leave the call blocked in ShowDialog.
                    if (dlg.DialogResult == DialogResult.None) { dlg.DialogResult = DialogResult.Cancel; }
                }
            };
            Application.Idle += idle;
            try
            {
                call();
            }
            finally
            {
                // Unhooked in every case, so this handler cannot drive dialogs of a later test.
                Application.Idle -= idle;
            }
            if (error != null) { throw error; }
            // Fewer dialogs than acts also fails.
            Assert.Equal(acts.Length, lstSeen.Count);
        }

        /// <summary>
        /// Clicks the button of a dialog that has the given text
        /// </summary>
        public static void Click(Control parent, string strText)
        {
            Find<Button>(parent, b => b.Text == strText).PerformClick();
        }

        /// <summary>
        /// Depth-first over the control tree. Returns the first match, or null when there is none.
        /// </summary>
        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c)) { return (T)c; }
                var found = Find(c, match);
                if (found != null) { return found; }
            }
            return null;
        }

        public static T Get<T>(object obj, string strName)
        {
            // Private fields of base types are not found. A missing field ends in a
            // NullReferenceException.
            return (T)obj.GetType().GetField(strName, Any).GetValue(obj);
        }

        public static void Set(object obj, string strName, object value)
        {
            obj.GetType().GetField(strName, Any).SetValue(obj, value);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            try
            {
                // GetMethod throws AmbiguousMatchException when the name is overloaded.
                return obj.GetType().GetMethod(strName, Any).Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception, so asserts see it instead of the
                // reflection wrapper. Its stack trace is replaced.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// A new empty folder for one test
        /// </summary>
        public static string NewFolder()
        {
            // A new GUID per call keeps tests from sharing files. The folders are not deleted
            // here.
            var strDir = Path.Combine(Path.GetTempPath(), "ipxtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }
    }

    /// <summary>
    /// A test on one frmMain, opened on the default settings, with a new folder for its files
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly string mstrDir = NewFolder();
        protected readonly frmMain mfrm;

        protected FormTest()
        {
            // Reset before opening, so frmMain starts from the defaults and not from what an
            // earlier test stored.
            Settings.Reset();
            this.mfrm = Open();
        }

        public void Dispose()
        {
            this.mfrm.Close();
            // Reset after Close, so values stored while the form was open or closing do not carry
            // into the next test.
            Settings.Reset();
        }

        protected Panel Frame(int iIndex)
        {
            return Get<Panel>(Files(this.mfrm)[iIndex], "pnlFrame");
        }
    }
}
