using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView;

namespace UpdateService.Tests
{
    /// <summary>
    /// Runs the program as a user starts it: its Main on a UI thread of its own, with the update
    /// server stand-in read through a file: URL and a fresh data folder. The test thread drives the
    /// window through Invoke and answers the dialogs it opens.
    /// </summary>
    internal class App : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string Server = Path.Combine(Root, "stubs", "UpdateServer");
        private static readonly MethodInfo MainMethod = typeof(TELRAVIK.UpdateWizard.UpdateView.UpdateService)
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> Runs = new System.Collections.Concurrent.BlockingCollection<Action>();
        private readonly ManualResetEvent ended = new ManualResetEvent(false);

        /// <summary>
        /// Every run of Main uses this one UI thread, one after the other, as Windows Forms
        /// under Mono wants.
        /// </summary>
        static App()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action run in Runs.GetConsumingEnumerable())
                {
                    try
                    {
                        run();
                    }
                    catch (Exception)
                    {
                        // A run that failed fails its test; the next run still gets the thread.
                    }
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// A data folder holding the sample installed products, and an opener that records what
        /// the program asks the desktop to open.
        /// </summary>
        public App(string dataFolder = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "UpdateServiceTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            File.Copy(Path.Combine(Server, "installed-products.xml"), Path.Combine(DataFolder, "installed-products.xml"), true);
            string opener = Path.Combine(DataFolder, "open.sh");
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> \"" + Path.Combine(DataFolder, "opened.txt") + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            UpdateConfig.DataFolder = DataFolder;
            UpdateConfig.InstalledProductsFile = string.Empty;
            UpdateConfig.ServerUrl = new Uri(Server + "/").AbsoluteUri;
            UpdateConfig.UrlOpener = opener;
            UpdateConfig.AccessMode = AccessMode.Full;

            // The program keeps one options object for its lifetime; a new run here starts from
            // the new data folder's options, as a new process would.
            StructureMap.StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateOptions>();
            IUpdateOptions options = StructureMap.ObjectFactory.GetInstance<IUpdateOptions>();
            FieldInfo values = typeof(UpdateOptions).GetField("values", BindingFlags.Instance | BindingFlags.NonPublic);
            values.SetValue(options, values.GetValue(new UpdateOptions()));
        }

        public string DataFolder { get; private set; }

        public UpdateServiceWindow Window { get; private set; }

        public string Opened
        {
            get
            {
                string file = Path.Combine(DataFolder, "opened.txt");
                return Wait(() => File.Exists(file) && File.ReadAllText(file).EndsWith("\n") ? File.ReadAllText(file) : null);
            }
        }

        /// <summary>
        /// Starts Main with the arguments and, but for an automatic update, waits until the
        /// window has checked for updates.
        /// </summary>
        public App Start(params string[] args)
        {
            List<Form> before = Forms();
            Runs.Add(() =>
            {
                try
                {
                    MainMethod.Invoke(null, new object[] { args });
                }
                finally
                {
                    ended.Set();
                }
            });
            if (args.Contains("/autoupdate"))
                return this;
            Window = Wait(() => Forms().OfType<UpdateServiceWindow>().FirstOrDefault(w => w.Visible && !before.Contains(w)));
            WaitIdle();
            return this;
        }

        /// <summary>
        /// Waits until a check has shown its result and no download is running.
        /// </summary>
        public void WaitIdle()
        {
            Wait(() => Ui(() => !Field<Control>(Window, "usXtraProgressControl").Visible && !Window.Presenter.IsDownloading()
                && (Field<Control>(Window, "usXtraGridPage").Visible || Field<Control>(Window, "usXtraNotificationControl").Visible)) ? "" : null);
        }

        public bool Exited(int milliseconds)
        {
            return ended.WaitOne(milliseconds);
        }

        public T Ui<T>(Func<T> function)
        {
            return (T)Window.Invoke(function);
        }

        public void Ui(Action action)
        {
            Window.Invoke(action);
        }

        /// <summary>
        /// Clicks a menu item by its captions, without waiting: it may open a dialog.
        /// </summary>
        public void Menu(params string[] captions)
        {
            Window.BeginInvoke((Action)(() =>
            {
                ToolStripItemCollection items = Controls(Window).OfType<MenuStrip>().First().Items;
                ToolStripMenuItem item = null;
                foreach (string caption in captions)
                {
                    item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "").TrimEnd('.') == caption);
                    items = item.DropDownItems;
                }
                item.PerformClick();
            }));
        }

        /// <summary>
        /// Waits for a dialog whose caption or type name fits, and presses its button.
        /// </summary>
        public Form Answer(string dialog, string button, Action<Form> before = null)
        {
            // Under Mono a dialog is Visible before its Load has run; InvokeRequired turns true
            // only after it, and from then on Invoke runs on the dialog's own thread.
            Form form = Wait(() => Forms().FirstOrDefault(f => f != Window && f.Visible && f.InvokeRequired && (f.Text == dialog || f.GetType().Name == dialog)));
            if (before != null)
                form.Invoke((Action)(() => before(form)));
            // Not waited for: the button may open another dialog.
            form.BeginInvoke((Action)(() => Controls(form).OfType<Button>().First(b => b.Visible && b.Text.Replace("&", "") == button).PerformClick()));
            return form;
        }

        public void Dispose()
        {
            // Dialogs being answered get time to finish their own loops; those a failed test
            // left open are closed first, so the window can close.
            if (Window != null && !ended.WaitOne(0))
            {
                DateTime end = DateTime.Now.AddSeconds(5);
                while (Forms().Any(f => f != Window && f.Visible) && DateTime.Now < end)
                    Thread.Sleep(50);
                Thread.Sleep(300);
                Window.BeginInvoke((Action)(() =>
                {
                    foreach (Form form in Forms().Where(f => f != Window))
                        form.Close();
                    Window.Close();
                }));
            }
            if (!ended.WaitOne(20000) && Window != null && !Window.IsDisposed)
            {
                Window.BeginInvoke((Action)Application.ExitThread);
                ended.WaitOne(10000);
            }
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The open forms; read again when the UI thread changed the list meanwhile.
        /// </summary>
        public static List<Form> Forms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToList();
                }
                catch (InvalidOperationException)
                {
                    Thread.Sleep(10);
                }
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static T Wait<T>(Func<T> found) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (true)
            {
                T value = found();
                if (value != null)
                    return value;
                if (DateTime.Now > end)
                    throw new TimeoutException("Waited 30 s in vain");
                Thread.Sleep(50);
            }
        }

        private static string FindRoot()
        {
            DirectoryInfo folder = new FileInfo(new Uri(typeof(App).Assembly.CodeBase).LocalPath).Directory;
            while (!File.Exists(Path.Combine(folder.FullName, "UpdateService.sln")))
                folder = folder.Parent;
            return folder.FullName;
        }
    }
}
