/*
 * Exercises the shared helpers used by the update program: text built from templates for update
 * descriptions and notification titles, the plain-text and PDF list writers, options saved to
 * disk, scheduling of the background check, and the rule of which access modes allow installing.
 * Several tests change static UpdateConfig values. Those tests either point DataFolder at a fresh
 * temp folder first, so saved options start from their defaults, or put the old value back in a
 * finally block. The class shares its collection with the other UpdateConfig tests for the same
 * reason.
 */
using System;
using System.IO;
using System.Linq;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.IO;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;
using Xunit;
using Expr = TELRAVIK.UpdateWizard.Common.TemplateTextGeneration.ProductExpressionType;
using TextType = TELRAVIK.UpdateWizard.Common.TemplateTextGeneration.NotificationTextType;

namespace UpdateService.Tests
{
    /// <summary>
    /// Shares the "UpdateConfig" collection with other tests that change the static settings,
    /// so they do not run at the same time.
    /// </summary>
    [Collection("UpdateConfig")]
    public class CommonTests
    {
        /// <summary>
        /// Gives the caller a new, uniquely named folder under the temp path, so options written by
        /// an earlier test can't be read back. The folder is neither created nor removed here.
        /// </summary>
        private static void UseFreshDataFolder()
        {
            // The "N" format writes the Guid as 32 hex digits without hyphens.
            UpdateConfig.DataFolder = Path.Combine(Path.GetTempPath(), "CommonTests-" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// An empty template leaves the description unchanged. Otherwise the template is appended
        /// after a space, with {0} as the product, {1} as the new version and {2} as the installed
        /// versions joined by ", ". This gives "Fixes crashes. Updates Prod to 2.0 from 1.0, 1.5."
        /// </summary>
        [Theory]
        [InlineData("", "Fixes crashes.")]
        [InlineData("Updates {0} to {1} from {2}.", "Fixes crashes. Updates Prod to 2.0 from 1.0, 1.5.")]
        public void UpdateDescriptionAddsTheTemplateSentence(string template, string expected)
        {
            var update = new UpdateBase { Description = "Fixes crashes.", Product = "Prod", Version = "2.0" };
            // InstalledVersions is a list filled after construction; the expected text keeps the
            // order added here.
            update.InstalledVersions.AddRange(new[] { "1.0", "1.5" });

            // The delegate ignores which text type is asked for and hands back the same template
            // for every type.
            Assert.Equal(expected, TemplateTextGeneration.GenerateUpdateDescription(update, t => template));
        }

        [Fact]
        public void ExplicitNotificationTitleIsKept()
        {
            var notification = new Notification(UpdateNotificationType.Incompatibility) { Title = "Given", ProductName = "P" };

            // Without the explicit Title, the "{0}" template filled with "expr" would produce
            // "expr", so the assertion shows the given title wins.
            Assert.Equal("Given", TemplateTextGeneration.GenerateNotificationTitle(notification, t => "{0}", e => "expr"));
        }

        /// <summary>
        /// Each row sets the product fields and names the expression that must be chosen. No name
        /// gives Unknown, and a version like "x.y" gives UnknownExpression. A name alone gives
        /// NameAndAncestor, and the earlier flag adds AndEarlier. A version with the later flag
        /// gives the AndLater type. A max above the version gives NameMinThroughMax, and a max
        /// below it gives the Inverted type.
        /// </summary>
        [Theory]
        [InlineData(null, null, null, false, false, Expr.Unknown)]
        [InlineData("P", "x.y", null, false, false, Expr.UnknownExpression)]
        [InlineData("P", null, null, false, false, Expr.NameAndAncestor)]
        [InlineData("P", null, null, true, false, Expr.NameAndAncestorAndEarlier)]
        [InlineData("P", "2019", null, false, true, Expr.NameVersionAndAncestorAndLater)]
        [InlineData("P", "1.0", null, false, false, Expr.NameVersionAndAncestor)]
        [InlineData("P", "1.0", "2.0", false, false, Expr.NameMinThroughMax)]
        [InlineData("P", "2.0", "1.5", false, false, Expr.NameMinThroughMaxInverted)]
        public void ProductShapePicksTheExpression(string name, string version, string max, bool earlier, bool later, Expr expected)
        {
            var notification = new Notification(UpdateNotificationType.Incompatibility)
            {
                ProductName = name, ProductVersion = version, ProductMaxVersion = max, ProductAndEarlier = earlier, ProductAndLater = later
            };

            // With the title template "{0}" and an expression delegate that returns the enum's own
            // name, the title is exactly the name of the chosen expression type.
            Assert.Equal(expected.ToString(), TemplateTextGeneration.GenerateNotificationTitle(notification, t => "{0}", e => e.ToString()));
        }

        [Fact]
        public void TitleListsResolvingUpdatesAndMarksHiddenOnes()
        {
            var notification = new Notification(UpdateNotificationType.Incompatibility)
            {
                TextType = TextType.Standard_Resolvable, ProductName = "P", ProductVersion = "1.0", ProductMaxVersion = "2.0"
            };
            notification.ResolvingUpdates.Add(new UpdateBase { Name = "A" });
            // Each text type returns a distinct marker, so the expected strings show which
            // templates the generator asked for. Types not listed give an empty string.
            TemplateTextGeneration.NotificationTextDelegate templates = t =>
            {
                switch (t)
                {
                    case TextType.Standard_Resolvable: return "One {0}: {1}.";
                    case TextType.Standard_Resolvable_Multiple: return "Many {0}: {1}.";
                    case TextType.UpdateList: return "{0} and {1}";
                    case TextType.HiddenUpdate: return "[{0}]";
                    case TextType.ShowHiddenUpdatesLink: return "See {0}.";
                    case TextType.ShowHiddenUpdatesHelper: return "menu";
                    default: return string.Empty;
                }
            };
            // The expression fills name, version and max version, giving "P 1.0-2.0" for this
            // notification.
            TemplateTextGeneration.ProductExpressionStringDelegate expressions = e => "{0} {1}-{2}";

            // One resolving update picks the single template: {0} becomes "P 1.0-2.0" and {1}
            // becomes "A".
            Assert.Equal("One P 1.0-2.0: A.", TemplateTextGeneration.GenerateNotificationTitle(notification, templates, expressions));

            notification.ResolvingUpdates.Add(new UpdateBase { Name = "B" });
            // With three updates the _Multiple template is used. Names are joined by ", " except
            // the last pair, which goes through UpdateList as "{0} and {1}". The hidden C is
            // wrapped by HiddenUpdate as "[C]". Because one update is hidden,
            // ShowHiddenUpdatesLink filled with the helper text is appended after a space, ending
            // in "See menu."
            notification.ResolvingUpdates.Add(new UpdateBase { Name = "C", Hidden = true });
            Assert.Equal("Many P 1.0-2.0: A, B and [C]. See menu.", TemplateTextGeneration.GenerateNotificationTitle(notification, templates, expressions));
        }

        [Fact]
        public void PlaintextWriterWrapsIndentsAndDrawsLines()
        {
            // GetTempFileName creates an empty file; the writer's output replaces it.
            string path = Path.GetTempFileName();
            var writer = new PlaintextWriter();
            writer.DrawText("Title", FileWriterStyle.Title);
            // A true argument draws a line of 80 '=' characters, and false draws 80 '-'
            // characters, as the assertions on the first and last lines show.
            writer.DrawDivisionLine(true);
            // Forty 4-letter words wrap at 80 columns into lines of 16, 16 and 8 words (16 words
            // plus 15 spaces is 79 characters), hence the count of 3.
            writer.DrawParagraph(string.Join(" ", Enumerable.Repeat("word", 40)), FileWriterStyle.Description);
            writer.IncreaseIndent();
            // The indented notice starts with four spaces and "* ", with the <b> markup removed.
            // Its wrapped lines line up under the text at six spaces.
            writer.DrawParagraph("A <b>bold</b> " + string.Join(" ", Enumerable.Repeat("notice", 20)), FileWriterStyle.Notice, true);
            writer.DecreaseIndent();
            writer.DrawDivisionLine(false);
            writer.WriteToFile(path);

            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            Assert.Equal("Title", lines[0]);
            Assert.Equal(new string('=', 80), lines[1]);
            // The width limit holds for indented and bulleted lines too.
            Assert.All(lines, l => Assert.True(l.Length <= 80));
            Assert.Equal(3, lines.Count(l => l.StartsWith("word")));
            Assert.Contains(lines, l => l.StartsWith("    * A bold notice"));
            Assert.Contains(lines, l => l.StartsWith("      notice"));
            Assert.Equal(new string('-', 80), lines.Last());
        }

        [Fact]
        public void PdfWriterWritesAPdfThatTurnsPages()
        {
            string path = Path.GetTempFileName();
            var writer = new PdfWriter();
            writer.DrawText("Update list", FileWriterStyle.Title);
            writer.DrawDivisionLine(true);
            // Forty blocks of title, 30-word paragraph, notice and line are more than one page can
            // hold, so the writer must start new pages.
            for (int i = 0; i < 40; i++)
            {
                writer.DrawText("Update " + i, FileWriterStyle.Title);
                writer.DrawParagraph(string.Join(" ", Enumerable.Repeat("description", 30)), FileWriterStyle.Description);
                writer.IncreaseIndent();
                writer.DrawParagraph("Notice", FileWriterStyle.Notice, true);
                writer.DecreaseIndent();
                writer.DrawDivisionLine(false);
            }
            writer.WriteToFile(path);

            byte[] bytes = File.ReadAllBytes(path);
            // The file is opened only to read its page count, and that happens before it is
            // deleted.
            int pages = PdfReader.Open(path, PdfDocumentOpenMode.Import).PageCount;
            File.Delete(path);
            // A PDF file begins with the ASCII bytes "%PDF".
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
            Assert.True(pages > 1);
        }

        [Fact]
        public void OptionsAreReadBackByANewInstance()
        {
            // The fresh folder is why the first instance shows the default ScheduleHour of 12.
            UseFreshDataFolder();
            var options = new UpdateOptions();
            Assert.Equal(12, options.ScheduleHour);
            // No save call follows these setters. Because a new instance reads the values back,
            // each setter must store its value itself.
            options.ScheduledChecking = true;
            options.ScheduleDay = OptionsScheduleDays.Friday;
            options.ScheduleHour = 7;
            options.UpdateSelection = OptionsUpdateSelection.AllUpdates;
            options.WindowBounds = new System.Drawing.Rectangle(10, 20, 300, 400);
            options.WindowMaximized = true;
            options.HiddenUpdates = new System.Collections.Generic.List<string> { "u1", "u2" };

            var read = new UpdateOptions();
            Assert.True(read.ScheduledChecking);
            Assert.Equal(OptionsScheduleDays.Friday, read.ScheduleDay);
            Assert.Equal(7, read.ScheduleHour);
            Assert.Equal(OptionsUpdateSelection.AllUpdates, read.UpdateSelection);
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 400), read.WindowBounds);
            Assert.True(read.WindowMaximized);
            Assert.Equal(new[] { "u1", "u2" }, read.HiddenUpdates);
            // DisplayedUpdates is never set, so it reads back as an empty list rather than null.
            Assert.Empty(read.DisplayedUpdates);
        }

        [Theory]
        [InlineData(OptionsScheduleDays.Wednesday, 7, ScheduledExecutionFrequency.OnWeekly)]
        [InlineData(OptionsScheduleDays.EveryDay, 23, ScheduledExecutionFrequency.OnDaily)]
        public void BackgroundCheckingSchedulesAndRemovesTheTask(OptionsScheduleDays day, int hour, ScheduledExecutionFrequency frequency)
        {
            UseFreshDataFolder();
            // StructureMap is set to scan the assembly holding UpdateConfig before the checker is
            // built.
            StructureMapConfiguration.ScanAssemblies().IncludeAssemblyContainingType<UpdateConfig>();
            var checker = new BackgroundChecker();

            // Enabling the check must create the named task with the expected frequency and the
            // argument "/report".
            Assert.True(checker.ScheduleBackgroundChecking(true, day, hour));
            SchedulableTask task = new TaskScheduler().GetScheduledTaskInfo(UpdateConstants.ScheduledTaskName);
            Assert.Equal(frequency, task.Frequency);
            Assert.Equal("/report", task.Arguments);
            DateTime next = task.NextExecutionDate.Value;
            Assert.Equal(hour, next.Hour);
            // The next run must fall within one day for daily checks and within seven days for
            // weekly ones. For example, on a Wednesday at 08:00 with hour 7, the next run is the
            // following Wednesday at 07:00.
            Assert.InRange(next, DateTime.Now, DateTime.Now.AddDays(day == OptionsScheduleDays.EveryDay ? 1 : 7));
            if (day != OptionsScheduleDays.EveryDay)
            {
                // This cast relies on OptionsScheduleDays numbering the days as DayOfWeek does.
                Assert.Equal((DayOfWeek)day, next.DayOfWeek);
            }

            // Disabling removes the task, after which a lookup by the same name returns null.
            Assert.True(checker.ScheduleBackgroundChecking(false, day, hour));
            Assert.Null(new TaskScheduler().GetScheduledTaskInfo(UpdateConstants.ScheduledTaskName));
        }

        /// <summary>
        /// Only View, SelfUpdate and Disabled turn installing off; every other mode keeps it on.
        /// </summary>
        [Theory]
        [InlineData(AccessMode.Full, true)]
        [InlineData(AccessMode.AutomaticCheck, true)]
        [InlineData(AccessMode.AutomaticInstall, true)]
        [InlineData(AccessMode.Cache, true)]
        [InlineData(AccessMode.View, false)]
        [InlineData(AccessMode.SelfUpdate, false)]
        [InlineData(AccessMode.Disabled, false)]
        public void AccessModeEnablesInstallsExceptInViewOnlyModes(AccessMode mode, bool enabled)
        {
            AccessMode saved = UpdateConfig.AccessMode;
            UpdateConfig.AccessMode = mode;
            try
            {
                Assert.Equal(enabled, new UpdateServiceAccessMode().IsEnabled());
            }
            finally
            {
                // Restoring the mode in finally keeps a failing assertion from leaking the mode
                // into later tests in the collection.
                UpdateConfig.AccessMode = saved;
            }
        }
    }
}
