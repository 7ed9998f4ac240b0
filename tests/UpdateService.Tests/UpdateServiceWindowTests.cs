/*
 * Drives the complete program through its window, started through Main with command-line arguments
 * in the same process. Calls that touch controls go through app.Ui so they run on the window's
 * thread. Actions that may open a modal dialog are posted with BeginInvoke instead, which leaves
 * the test thread free to answer the dialog with app.Answer. Controls are reached by their private
 * field names through App.Field, so renaming a field in the view breaks these tests. Expected
 * wording is read from the view's resources rather than written out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdatePresentation;
using TELRAVIK.UpdateWizard.UpdateView;
using TELRAVIK.UpdateWizard.UpdateView.Controls;
using TELRAVIK.UpdateWizard.UpdateView.ListOfUpdatesViews.GridControl;
using Xunit;

namespace UpdateService.Tests
{
    /// <summary>
    /// One test per thing a user does with the window, run through Main as a user starts the program.
    /// </summary>
    [Collection("UpdateConfig")]
    public class UpdateServiceWindowTests
    {
        /// <summary>
        /// Loads the view assembly's own resources, so expected texts follow the shipped wording.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager("TELRAVIK.UpdateWizard.UpdateView.Properties.Resources", typeof(UpdateServiceWindow).Assembly);

        private static UsXtraGridPage Page(App app)
        {
            return App.Field<UsXtraGridPage>(app.Window, "usXtraGridPage");
        }

        private static GridView Grid(App app)
        {
            // The path goes page, then usXtraGridView1, then its gridView field; all three are
            // private fields.
            return App.Field<GridView>(App.Field<UsXtraGridView>(Page(app), "usXtraGridView1"), "gridView");
        }

        /// <summary>
        /// The shown rows in display order.
        /// </summary>
        private static List<DisplayUpdate> Rows(App app)
        {
            // Data rows have handles 0 to DataRowCount - 1, and group rows aren't counted, so this
            // yields the updates in display order. The lookup runs on the window's thread.
            return app.Ui(() => Enumerable.Range(0, Grid(app).DataRowCount).Select(i => (DisplayUpdate)Grid(app).GetRow(i)).ToList());
        }

        private static DisplayUpdate Row(App app, string id)
        {
            return Rows(app).Single(r => r.UpdateBase.Id == id);
        }

        private static List<string> Checked(App app)
        {
            return Rows(app).Where(r => r.Checked).Select(r => r.UpdateBase.Id).ToList();
        }

        /// <summary>
        /// Focuses the update's row and presses Space, without waiting: it may ask first.
        /// </summary>
        private static void PressSpace(App app, string id)
        {
            app.Window.BeginInvoke((Action)(() =>
            {
                GridView grid = Grid(app);
                // Single fails if the update isn't shown or is shown twice.
                grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(i => ((DisplayUpdate)grid.GetRow(i)).UpdateBase.Id == id);
                UsXtraGridView view = App.Field<UsXtraGridView>(Page(app), "usXtraGridView1");
                // Calls the view's private key handler with a Space press, the same handler a real
                // key on the grid would reach.
                view.GetType().GetMethod("GridView_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(view, new object[] { grid, new KeyPressEventArgs(' ') });
            }));
        }

        private static string Status(App app)
        {
            return app.Ui(() => App.Field<Control>(app.Window, "selectedItemStatusLabel").Text);
        }

        private static T Control<T>(App app, object owner, string name) where T : Control
        {
            return app.Ui(() => App.Field<T>(owner, name));
        }

        [Fact]
        public void StartShowsTheMenusAndTheUpdatesItFoundByItself()
        {
            using (App app = new App().Start())
            {
                // Menu item texts carry "&" for mnemonics, which is stripped before comparing.
                Assert.Equal(new[] { "File", "Edit", "Help" }, app.Ui(() => App.Controls(app.Window).OfType<MenuStrip>().Single().Items
                    .Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray()));
                Assert.Empty(App.Forms().OfType<TELRAVIK.FrmSplashScreen>());
                Assert.True(app.Ui(() => Page(app).Visible));
                // The 14 rows come from the check the program runs by itself on start, without any
                // menu action.
                Assert.Equal(14, Rows(app).Count);
            }
        }

        [Fact]
        public void ReportModeShowsListAndDetailsSideBySideAndLogs()
        {
            // A unique log path, so the non-empty check can only pass for this run's output.
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            using (App app = new App().Start("/report", "/log:" + log))
            {
                // In report mode the list and details are laid out horizontally.
                Assert.Equal(DevExpress.XtraLayout.Utils.LayoutType.Horizontal,
                    app.Ui(() => App.Field<LayoutControlGroup>(Page(app), "listViewLayoutControlGroup").DefaultLayoutType));
            }
            // The log is read after the app is disposed.
            Assert.NotEmpty(File.ReadAllText(log));
        }

        [Fact]
        public void RelaunchAtTheOptionsPageChecksThenOpensThePreferences()
        {
            using (App app = new App())
            {
                app.Start("/relaunch:options");
                // The check must finish before the options dialog opens; cancelling it leaves the
                // full list.
                app.Answer("UpdateOptionsDialog", "Cancel");
                Assert.Equal(14, Rows(app).Count);
            }
        }

        [Fact]
        public void AutomaticUpdateInstallsTheCriticalUpdatesAndCloses()
        {
            using (App app = new App())
            {
                app.Start("/autoupdate");
                // In this mode the program exits by itself once done. A wait of up to 60 seconds
                // covers the download and install.
                Assert.True(app.Exited(60000));
                string installed = File.ReadAllText(Path.Combine(app.DataFolder, "installed-products.xml"));
                Assert.Contains("name=\"Acme Serial Driver\" version=\"2.0.1\"", installed);
                // The designer entry stays at 2.0 while the serial driver reaches 2.0.1, showing
                // that only the critical update was installed.
                Assert.Contains("name=\"Acme Designer\" version=\"2.0\"", installed);
            }
        }

        [Fact]
        public void CheckShowsProgressThenGroupsBySeverityAndSoftwareType()
        {
            using (App app = new App().Start())
            {
                // Before a manual check the row carries the "new" indicator; after the check it is
                // empty.
                Assert.Equal(Texts.GetString("UpdateIndicator_New"), Row(app, "vision-4.1").StatusIndicator);
                List<string> texts = new List<string>();
                // Subscribes on the window's thread to every text change of the progress label.
                app.Ui(() => App.Controls(App.Field<Control>(app.Window, "usXtraProgressControl")).OfType<Label>().Single()
                    .TextChanged += (sender, e) => texts.Add(((Label)sender).Text));
                app.Menu("File", "Check for Updates");
                // Waits until four texts are seen, then for the window to go idle, so the list is
                // rebuilt before it is read.
                App.Wait(() => texts.Count >= 4 ? texts : null);
                app.WaitIdle();

                Assert.Equal(new[] { "CheckingForUpdates_CollectingInformation", "CheckingForUpdates_CheckingWeb", "CheckingForUpdates_ProcessingResults", "CheckingForNotifications" }
                    .Select(Texts.GetString), texts.Take(4));
                List<DisplayUpdate> rows = Rows(app);
                // Distinct keeps the order of first appearance, so this checks both which severity
                // groups exist and their order.
                Assert.Equal(new[] { "Urgent", "Critical", "Other" }.Select(s => Texts.GetString("UpdateListSectionTitle_" + s)), rows.Select(r => r.Severity).Distinct());
                // For each new severity and type pair in display order, takes its software type.
                // The driver section appears three times because drivers turn up under more than
                // one severity group.
                Assert.Equal(new[] { "Control_driverSection", "Control_moduleSection", "Control_driverSection", "Control_runTimeSection",
                    "Control_adeSection", "Control_applicationSection", "Control_toolkitSection", "Control_driverSection", "Control_utilitySection", "Control_firmwareSection", "Control_referenceSection" }
                    .Select(Texts.GetString), rows.Select(r => r.Severity + r.SoftwareType).Distinct().Select(g => rows.First(r => r.Severity + r.SoftwareType == g).SoftwareType));
                Assert.Equal(Texts.GetString("UpdateIndicator_Urgent"), Row(app, "serial-2.0.1").StatusIndicator);
                Assert.Equal(string.Empty, Row(app, "vision-4.1").StatusIndicator);
                Assert.Equal("1.5 MB", Row(app, "serial-2.0.1").DisplaySize);
                Assert.NotNull(Row(app, "motion-2.0").SeverityIcon);
                // A new engine reads the check date that the window's check recorded.
                Assert.NotEqual(DateTime.MinValue, new TELRAVIK.UpdateWizard.UpdateEngine.UpdateEngine().LastCheckDate);
            }
        }

        [Fact]
        public void NoUpdatesFoundWhenNothingApplies()
        {
            using (App app = new App())
            {
                // Written before Start, so the first check finds no installed products and
                // therefore no updates.
                File.WriteAllText(Path.Combine(app.DataFolder, "installed-products.xml"), "<installedProducts/>");
                app.Start();
                Assert.True(app.Ui(() => App.Controls(Page(app)).OfType<UsXtraNoUpdatesFoundControl>().Single().Visible));
                Assert.Empty(Rows(app));
            }
        }

        [Fact]
        public void SelectingARowShowsItsDetailsLinkAndNotifications()
        {
            using (App app = new App().Start())
            {
                UsXtraUpdateDescription details = Control<UsXtraUpdateDescription>(app, Page(app), "usXtraUpdateDescription1");
                FocusRow(app, "examples-2.1");
                Assert.Equal("Acme Designer Examples 2.1", Control<Control>(app, details, "titleLabelControl").Text);
                // The description label begins with the update's own description, which may be
                // followed by more text.
                Assert.StartsWith(Row(app, "examples-2.1").UpdateBase.Description, Control<Control>(app, details, "descriptionLabelControl").Text);
                string title = app.Ui(() => ResourceUtils.GetNotificationTitle(Row(app, "examples-2.1").UpdateBase.Notifications.Single()));
                Assert.Contains("Acme Designer 2.1", title);

                HyperlinkControl link = Control<HyperlinkControl>(app, details, "hyperlinkControl");
                // Invokes the private click handler directly. app.Opened collects what the program
                // asked to open, so no browser is needed.
                app.Ui(() => link.GetType().GetMethod("OnClickHyperlink", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { EventArgs.Empty }));
                Assert.Contains(Row(app, "examples-2.1").UpdateBase.Url, app.Opened);

                FocusRow(app, "designer-2.1");
                // Picks the first notification on designer-2.1 whose action button is visible. The
                // click is posted because it opens a modal dialog.
                UsXtraNotificationControl notice = app.Ui(() => App.Controls(details).OfType<UsXtraNotificationControl>().First(n => App.Field<Button>(n, "actionButton").Visible));
                app.Window.BeginInvoke((Action)(() => App.Field<Button>(notice, "actionButton").PerformClick()));
                app.Answer("NotificationDescriptionDialog", "OK");
            }
        }

        private static void FocusRow(App app, string id)
        {
            // Unlike PressSpace, this runs synchronously, so the details pane is updated before
            // the next line.
            app.Ui(() =>
            {
                GridView grid = Grid(app);
                grid.FocusedRowHandle = Enumerable.Range(0, grid.DataRowCount).Single(i => ((DisplayUpdate)grid.GetRow(i)).UpdateBase.Id == id);
            });
        }

        [Fact]
        public void ChoosingUpdatesFollowsTheirRulesAndTheStatus()
        {
            using (App app = new App().Start())
            {
                app.Menu("Edit", "Select None");
                // Each action is followed by a wait, because the check state changes on the
                // window's thread.
                App.Wait(() => Checked(app).Count == 0 ? "" : null);
                Assert.Equal(Texts.GetString("NoItemsSelectedStatus"), Status(app));
                Assert.False(app.Ui(() => App.Field<Control>(app.Window, "installButton").Enabled));

                PressSpace(app, "signal-1.1");
                PressSpace(app, "daq-3.1.1");
                // signal-1.1 is locked by the service programme, so Space doesn't check it.
                // daq-3.2 requires config-1.6 and asks first, and OK checks both. daq-3.1.1, which
                // daq-3.2 includes, ends up checked but not allowed to change.
                PressSpace(app, "daq-3.2");
                app.Answer("RequiredUpdatesMessage", "OK");
                App.Wait(() => Checked(app).Count == 3 ? "" : null);
                Assert.Equal(new[] { "daq-3.1.1", "daq-3.2", "config-1.6" }.OrderBy(i => i), Checked(app).OrderBy(i => i));
                Assert.Equal(DisplayUpdate.CheckboxBehavior.NotAllowed, Row(app, "daq-3.1.1").UpdateCheckboxBehavior);
                Assert.Equal(DisplayUpdate.CheckboxBehavior.SspLocked, Row(app, "signal-1.1").UpdateCheckboxBehavior);
                // The status counts 2 items although 3 rows are checked, so the included daq-3.1.1
                // row is not counted on its own.
                Assert.Equal(string.Format(Texts.GetString("MultipleItemsSelectedStatus"), 2, "700.8 KB"), Status(app));
                Assert.True(app.Ui(() => App.Field<Control>(app.Window, "installButton").Enabled));

                // Unchecking a required update asks to uncheck its dependents; Cancel rolls back,
                // an included row's check too.
                PressSpace(app, "config-1.6");
                // After Cancel, everything checked before stays checked.
                app.Answer("RequiredUpdatesMessage", "Cancel");
                App.Wait(() => Checked(app).Contains("config-1.6") ? "" : null);
                Assert.Contains("daq-3.2", Checked(app));
                Assert.Contains("daq-3.1.1", Checked(app));

                // Checking an update unchecks the one it disallows.
                PressSpace(app, "motion-1.3");
                App.Wait(() => Checked(app).Contains("motion-1.3") ? "" : null);
                PressSpace(app, "motion-2.0");
                // motion-1.3 and motion-2.0 disallow each other. Confirming motion-2.0 unchecks
                // motion-1.3.
                app.Answer("RequiredUpdatesMessage", "OK");
                App.Wait(() => Checked(app).Contains("motion-2.0") && !Checked(app).Contains("motion-1.3") ? "" : null);
            }
        }

        [Fact]
        public void UpdatesIncludedThroughAChainOfInclusionsAreDisabled()
        {
            using (App app = new App())
            {
                // daq-3.1.1 is included by daq-3.2, daq-3.2 by serial-2.0.1 and serial-2.0.1 by daq-3.1.1.
                string server = Path.Combine(app.DataFolder, "server");
                Directory.CreateDirectory(server);
                // Adds two includedBy attributes to a copy of the catalogue to close a loop of
                // inclusions. The server URL must be changed before Start reads the catalogue.
                File.WriteAllText(Path.Combine(server, "catalog.xml"), File.ReadAllText(Path.Combine(App.Server, "catalog.xml"))
                    .Replace("id=\"daq-3.2\"", "id=\"daq-3.2\" includedBy=\"serial-2.0.1\"")
                    .Replace("id=\"serial-2.0.1\"", "id=\"serial-2.0.1\" includedBy=\"daq-3.1.1\""));
                UpdateConfig.ServerUrl = new Uri(server + "/").AbsoluteUri;
                app.Start();
                app.Menu("Edit", "Select None");
                App.Wait(() => Checked(app).Count == 0 ? "" : null);
                PressSpace(app, "serial-2.0.1");
                App.Wait(() => Checked(app).Count == 1 ? "" : null);

                Assert.True(Row(app, "daq-3.1.1").DisabledDueToInclusion);
                Assert.True(Row(app, "daq-3.2").DisabledDueToInclusion);
                // The checked update found in its own chain stays checked and enabled.
                Assert.False(Row(app, "serial-2.0.1").DisabledDueToInclusion);
            }
        }

        [Fact]
        public void SelectAllCriticalChecksExactlyTheCriticalUpdatesItMay()
        {
            using (App app = new App().Start())
            {
                app.Menu("Edit", "Select None");
                App.Wait(() => Checked(app).Count == 0 ? "" : null);
                app.Menu("Edit", "Select All Critical");
                App.Wait(() => Checked(app).Count > 0 ? "" : null);
                // Every row is checked exactly when it is critical: no non-critical row gets
                // checked and no critical row is missed.
                Assert.All(Rows(app), r => Assert.Equal(r.UpdateBase.IsCritical(), r.Checked));
            }
        }

        [Fact]
        public void HiddenUpdatesGoOnTheNextCheckAndComeBackOnRequest()
        {
            using (App app = new App().Start())
            {
                FocusRow(app, "examples-2.1");
                // Sets the "do not show" box of the focused update on the window's thread; the
                // update is hidden from the next check on.
                app.Ui(() => App.Field<DevExpress.XtraEditors.CheckEdit>(App.Field<UsXtraUpdateDescription>(Page(app), "usXtraUpdateDescription1"), "doNotShowCheckEdit").Checked = true);
                app.Menu("File", "Check for Updates");
                // The hidden update drops the count from 14 to 13, and the label reports a single
                // hidden update.
                App.Wait(() => Rows(app).Count == 13 ? "" : null);
                Assert.Equal(Texts.GetString("SingleUpdateHidden"), Control<Control>(app, Page(app), "updatesHiddenLabel").Text);

                app.Menu("Edit", "Show Hidden Updates");
                App.Wait(() => Rows(app).Any(r => r.UpdateBase.Id == "examples-2.1") ? "" : null);
                // The other rows keep their checks, the one included by daq-3.2 too.
                Assert.True(Row(app, "daq-3.1.1").Checked);
            }
        }

        [Fact]
        public void ExportWritesTheListToATextFile()
        {
            using (App app = new App().Start())
            {
                string file = Path.Combine(app.DataFolder, "updates.txt");
                app.Menu("Edit", "Export Update List");
                // The file name is typed into the editable combo box, the one with DropDown style,
                // before Save is pressed.
                app.Answer("Save As", "Save", form => App.Controls(form).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
                // Wait returns the file's text once the file exists, since saving happens on the
                // window's thread.
                string text = App.Wait(() => File.Exists(file) ? File.ReadAllText(file) : null);
                Assert.Contains(Texts.GetString("UpdateServiceDialogTitle"), text);
                Assert.Contains("Acme Serial Driver 2.0.1", text);
                Assert.Contains("1.5 MB", text);
            }
        }

        private static void Click(App app, Control owner, string button)
        {
            // Posted rather than invoked, so a dialog the click opens doesn't block the test
            // thread.
            app.Window.BeginInvoke((Action)(() => App.Field<Button>(owner, button).PerformClick()));
        }

        private static string Installed(App app)
        {
            return File.ReadAllText(Path.Combine(app.DataFolder, "installed-products.xml"));
        }

        [Fact]
        public void InstallDownloadsHidesTheWindowRecordsTheVersionAndChecksAgain()
        {
            using (App app = new App().Start())
            {
                app.Menu("Edit", "Select None");
                App.Wait(() => Checked(app).Count == 0 ? "" : null);
                PressSpace(app, "designer-2.0.1");
                App.Wait(() => Checked(app).Count == 1 ? "" : null);
                bool hidden = false;
                // Records whether the window became hidden at any point during the install; the
                // window is shown again afterwards.
                app.Ui(() => app.Window.VisibleChanged += (sender, e) => hidden |= !app.Window.Visible);

                Click(app, app.Window, "installButton");
                // After installing, the program checks again, so designer-2.0.1 is gone and 13
                // rows remain.
                App.Wait(() => Rows(app).Count == 13 ? "" : null);
                app.WaitIdle();

                Assert.True(hidden);
                Assert.Contains("name=\"Acme Designer\" version=\"2.0.1\"", Installed(app));
                Assert.NotEqual(DateTime.MinValue, new TELRAVIK.UpdateWizard.UpdateEngine.UpdateEngine().LastInstallDate);
            }
        }

        [Fact]
        public void TheNewerUpdateServiceIsOfferedAndInstalledFromTheBar()
        {
            using (App app = new App().Start())
            {
                UsXtraNotificationControl bar = Control<UsXtraNotificationControl>(app, app.Window, "usXtraNotificationControl");
                Assert.True(app.Ui(() => bar.Visible && Page(app).Visible));
                // With a newer version of the program itself in the catalogue, the bar shows the
                // optional self-update title next to the list.
                Assert.Equal(Texts.GetString("UserNotification_SelfUpdateOptional"), app.Ui(() => App.Field<Control>(bar, "titleLabelControl").Text));

                Click(app, bar, "actionButton");
                App.Wait(() => Installed(app).Contains("name=\"Update Service\" version=\"2.1\"") ? "" : null);
                // After the self-update is installed, the bar hides and the list stays shown.
                App.Wait(() => app.Ui(() => !bar.Visible && Page(app).Visible) ? "" : null);
            }
        }

        [Fact]
        public void ViewOnlyAccessInformsWithoutInstalling()
        {
            using (App app = new App())
            {
                // Set before Start so the window is built in view-only mode.
                UpdateConfig.AccessMode = AccessMode.View;
                app.Start();
                UsXtraNotificationControl bar = Control<UsXtraNotificationControl>(app, app.Window, "usXtraNotificationControl");
                Assert.True(app.Ui(() => bar.Visible));
                Assert.False(app.Ui(() => App.Field<Button>(bar, "actionButton").Visible || App.Field<Control>(app.Window, "installButton").Visible));
                // Rows locked by the service programme are counted as not allowed, so every row
                // must be not allowed.
                Assert.All(Rows(app), r => Assert.Equal(DisplayUpdate.CheckboxBehavior.NotAllowed, r.UpdateCheckboxBehavior == DisplayUpdate.CheckboxBehavior.SspLocked ? DisplayUpdate.CheckboxBehavior.NotAllowed : r.UpdateCheckboxBehavior));
            }
        }

        [Fact]
        public void CacheAccessAllowsOnlyCriticalUpdates()
        {
            using (App app = new App())
            {
                UpdateConfig.AccessMode = AccessMode.Cache;
                app.Start();
                // Leaves out rows blocked for other reasons; among the rest, only critical updates
                // may be checked.
                Assert.All(Rows(app).Where(r => !r.SspLocked && r.UpdateBase.CanBeDownloaded && !r.DisabledDueToInclusion),
                    r => Assert.Equal(r.UpdateBase.IsCritical(), r.UpdateCheckboxBehavior == DisplayUpdate.CheckboxBehavior.Allowed));
            }
        }

        [Fact]
        public void AnUnreachableServerShowsTheErrorAndTryAgainChecksAgain()
        {
            using (App app = new App())
            {
                string server = UpdateConfig.ServerUrl;
                // The saved URL is restored below, before Try Again, so the second check succeeds.
                UpdateConfig.ServerUrl = "http://127.0.0.1:1/";
                app.Start();
                UsXtraNotificationControl bar = Control<UsXtraNotificationControl>(app, app.Window, "usXtraNotificationControl");
                Assert.Equal(Texts.GetString("UserNotification_NetworkError"), app.Ui(() => App.Field<Control>(bar, "titleLabelControl").Text));
                // The network error replaces the list, so the page is hidden.
                Assert.False(app.Ui(() => Page(app).Visible));

                UpdateConfig.ServerUrl = server;
                Click(app, bar, "actionButton");
                App.Wait(() => Rows(app).Count == 14 ? "" : null);
            }
        }

        [Fact]
        public void PreferencesAreSavedScheduledAndShownAgain()
        {
            using (App app = new App().Start())
            {
                // While the task can't be written, OK leaves the dialog open.
                string tasks = Path.Combine(app.DataFolder, "scheduled-tasks.xml");
                // A directory at the task file's path makes writing the scheduled task fail.
                Directory.CreateDirectory(tasks);
                app.Menu("File", "Preferences");
                Form options = app.Answer("UpdateOptionsDialog", "OK", dialog =>
                {
                    App.Field<CheckBox>(dialog, "optionsEnableScheduledChecking").Checked = true;
                    Select(App.Field<ComboBox>(dialog, "dayDropDown"), (int)OptionsScheduleDays.Monday);
                    Select(App.Field<ComboBox>(dialog, "hourDropDown"), 9);
                });
                // The empty Invoke returns once the dialog's thread has handled the OK click. The
                // short sleep then gives the dialog time to close if it were going to.
                options.Invoke((Action)(() => { }));
                System.Threading.Thread.Sleep(500);
                Assert.True(app.Ui(() => options.Visible));
                // With the directory gone, a second OK can write the task and close the dialog.
                Directory.Delete(tasks);
                app.Answer("UpdateOptionsDialog", "OK");
                // Wait polls until the task exists, since it is written on the window's thread.
                SchedulableTask task = App.Wait(() => new TaskScheduler().GetScheduledTaskInfo(UpdateConstants.ScheduledTaskName));
                Assert.Equal(ScheduledExecutionFrequency.OnWeekly, task.Frequency);
                Assert.Equal(DayOfWeek.Monday, task.NextExecutionDate.Value.DayOfWeek);
                Assert.Equal(9, task.NextExecutionDate.Value.Hour);

                // Reopened, it shows what was saved; Cancel after a change asks first.
                app.Menu("File", "Preferences");
                Form reopened = app.Answer("UpdateOptionsDialog", "Cancel", dialog =>
                {
                    Assert.True(App.Field<CheckBox>(dialog, "optionsEnableScheduledChecking").Checked);
                    // Monday has Number 1 in the day list, matching DayOfWeek.Monday.
                    Assert.Equal(1, ((DropDownItem)App.Field<ComboBox>(dialog, "dayDropDown").SelectedItem).Number);
                    Assert.Equal(9, ((DropDownItem)App.Field<ComboBox>(dialog, "hourDropDown").SelectedItem).Number);
                    Select(App.Field<ComboBox>(dialog, "hourDropDown"), 10);
                });
                // Cancelling after changing the hour asks first. Yes closes without saving, so the
                // saved hour stays 9.
                app.Answer("MessageBoxForm", "Yes");
                App.Wait(() => reopened.IsDisposed || !reopened.Visible ? "" : null);
                Assert.Equal(9, StructureMap.ObjectFactory.GetInstance<IUpdateOptions>().ScheduleHour);
            }
        }

        private static void Select(ComboBox box, int number)
        {
            box.SelectedItem = box.Items.Cast<DropDownItem>().Single(i => i.Number == number);
        }

        [Fact]
        public void AboutShowsTheVersionAndTheDates()
        {
            using (App app = new App().Start())
            {
                app.Menu("Help", "About Update Service");
                // The about box is found by type name among the open forms once it is visible.
                Form about = App.Wait(() => App.Forms().FirstOrDefault(f => f.GetType().Name == "UpdateServiceAboutBox" && f.Visible));
                // Its labels are read and it is closed on its own thread.
                about.Invoke((Action)(() =>
                {
                    Assert.Equal(UpdateConstants.UpdateServiceVersionLong.ToString(), App.Field<Label>(about, "versionTextLabel").Text);
                    Assert.Equal(new TELRAVIK.UpdateWizard.UpdateEngine.UpdateEngine().LastCheckDate.ToString("g"), App.Field<Label>(about, "mostRecentCheckText").Text);
                    // With nothing installed yet, the last-install label keeps its resource text.
                    Assert.Equal(Texts.GetString("Control_mostRecentInstallText"), App.Field<Label>(about, "mostRecentInstallText").Text);
                    about.Close();
                }));
            }
        }

        [Fact]
        public void HelpOpensTheShippedPagesAndTheWebPage()
        {
            using (App app = new App().Start())
            {
                app.Menu("Help", "Contents");
                app.Menu("Help", "Privacy Policy");
                app.Menu("Help", "Drivers and Updates on updates.example");
                // app.Opened holds one entry per line in the order the menu items were used.
                string[] opened = App.Wait(() => app.Opened.Split('\n').Length > 3 ? app.Opened.Split('\n') : null);
                Assert.EndsWith(Path.Combine("Help", "index.html"), opened[0]);
                Assert.EndsWith(Path.Combine("Help", "US_Privacy.html"), opened[1]);
                Assert.Equal(Texts.GetString("DriversAndUpdatesUrl"), opened[2]);
                // The two help pages must be files that ship with the program; the third entry is
                // the web address from the resources.
                Assert.True(File.Exists(opened[0]) && File.Exists(opened[1]));
            }
        }

        [Fact]
        public void TheWindowLayoutComesBackNextRun()
        {
            Rectangle bounds = new Rectangle(40, 50, 700, 520);
            string folder;
            using (App app = new App().Start())
            {
                // The bounds are set on the window's thread and saved when the first run ends.
                app.Ui(() => app.Window.Bounds = bounds);
                folder = app.DataFolder;
            }
            // The second run reuses the first run's data folder, which is where the saved bounds
            // are read from.
            using (App app = new App(folder).Start())
            {
                Assert.Equal(bounds, app.Ui(() => app.Window.Bounds));
            }
        }

        [Fact]
        public void ASecondStartOpensNoSecondWindow()
        {
            using (App app = new App().Start())
            {
                string exe = new Uri(typeof(UpdateServiceWindow).Assembly.CodeBase).LocalPath;
                // Starts a second process from the same program file under mono. It must exit
                // within 30 seconds with code 0 while this process keeps a single window.
                System.Diagnostics.Process second = System.Diagnostics.Process.Start("mono", "\"" + exe + "\"");
                Assert.True(second.WaitForExit(30000));
                Assert.Equal(0, second.ExitCode);
                Assert.Equal(1, App.Forms().OfType<UpdateServiceWindow>().Count());
            }
        }

        [Fact]
        public void AnUnexpectedErrorIsReportedAndShown()
        {
            using (App app = new App().Start())
            {
                // Every run of Main in this process added its handler; the program has one.
                FieldInfo handlers = typeof(Application).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                    .Single(f => f.FieldType == typeof(System.Threading.ThreadExceptionEventHandler));
                // Keeps only the last handler added, the one from this run's Main, so earlier runs
                // in this process don't also react to the error.
                handlers.SetValue(null, ((Delegate)handlers.GetValue(null)).GetInvocationList().Last());

                // Damaged local data makes the next check fail where nothing expects it.
                File.WriteAllText(Path.Combine(app.DataFolder, "installed-products.xml"), "<installedProducts>");
                MenuStrip menu = app.Ui(() => App.Controls(app.Window).OfType<MenuStrip>().Single());
                ToolStripMenuItem file = app.Ui(() => (ToolStripMenuItem)menu.Items[0]);
                // Real clicks at screen coordinates open the File menu, so the exception passes
                // through the window's message loop to its handler instead of reaching the test.
                MouseClick(app.Ui(() => menu.PointToScreen(Center(file.Bounds))));
                // Waits for the drop-down to be shown; its first item is the check for updates.
                ToolStripItem check = App.Wait(() => app.Ui(() => file.DropDown.Visible ? file.DropDownItems[0] : null));
                MouseClick(app.Ui(() => file.DropDown.PointToScreen(Center(check.Bounds))));

                // The error dialog is found by its title from the resources. After OK the program
                // must exit within 20 seconds.
                app.Answer(Texts.GetString("Error_Unknown_Title"), "OK");
                Assert.True(app.Exited(20000));
                string reports = Path.Combine(app.DataFolder, "ErrorReports");
                // The error report written to the data folder names the exception type.
                Assert.Contains("XmlException", File.ReadAllText(Directory.GetFiles(reports).First()));
            }
        }

        private static Point Center(Rectangle bounds)
        {
            // Integer halves. For example, bounds (10, 5, 61, 20) give the point (40, 15).
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        /// <summary>
        /// A real click through the display, so the program handles it as a user's.
        /// </summary>
        private static void MouseClick(Point point)
        {
            // Waits for the click to be sent before the test goes on.
            System.Diagnostics.Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1").WaitForExit();
        }
    }
}
