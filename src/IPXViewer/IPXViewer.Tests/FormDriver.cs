using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IPXViewer.Tests
{
    /// <summary>
    /// Drives frmMain and its dialogs as a user does, through their own handlers
    /// </summary>
    public static class FormDriver
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The program's user settings (Properties.Settings.Default)
        /// </summary>
        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("IPXViewer.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Creates and shows frmMain as Program.Main does, and waits until its first load ends
        /// </summary>
        public static frmMain Open()
        {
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
            var dtmEnd = DateTime.Now.AddSeconds(30);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while ((bgw.IsBusy || Get<bool>(frm, "mIsLoading")) && DateTime.Now < dtmEnd);
            Application.DoEvents();
        }

        /// <summary>
        /// Drops files or folders on the thumbnail area and waits until they are loaded
        /// </summary>
        public static void Drop(frmMain frm, params string[] strPaths)
        {
            var data = new DataObject(DataFormats.FileDrop, strPaths);
            Call(frm, "pnlBase_DragDrop", Get<Panel>(frm, "pnlBase"), new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            WaitIdle(frm);
        }

        /// <summary>
        /// Runs call, which opens a modal dialog; act drives the dialog, which is closed afterwards in any case
        /// </summary>
        public static void WithDialog(Action call, Action<Form> act)
        {
            Exception error = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dlg == null) { return; }
                Application.Idle -= idle;
                try
                {
                    act(dlg);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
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
                Application.Idle -= idle;
            }
            if (error != null) { throw error; }
        }

        /// <summary>
        /// Clicks the button of a dialog that has the given text
        /// </summary>
        public static void Click(Control parent, string strText)
        {
            Find<Button>(parent, b => b.Text == strText).PerformClick();
        }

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
                return obj.GetType().GetMethod(strName, Any).Invoke(obj, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// A new empty folder for one test
        /// </summary>
        public static string NewFolder()
        {
            var strDir = Path.Combine(Path.GetTempPath(), "ipxtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }
    }
}
