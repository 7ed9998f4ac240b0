/*
 * Runs the update engine against the catalogue folder in stubs/UpdateServer, reached through file:
 * URLs. xUnit builds a new instance for every test, so the constructor gives each test a fresh
 * data folder and resets the server URL. CheckedEngine writes the installed-products file, then
 * gathers system information and retrieves the catalogue in that order. After that, tests call
 * ProcessResults, CheckForNotifications, Download, Uncompress and Install on the engine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateEngine;
using Xunit;

namespace UpdateService.Tests
{
    /// <summary>
    /// Reads the update server stand-in (stubs/UpdateServer) through a file: URL, with the data
    /// folder in a fresh temp folder per test.
    /// </summary>
    [Collection("UpdateConfig")]
    public class UpdateEngineTests
    {
        /// <summary>
        /// Computed once for the class by walking up from the build output.
        /// </summary>
        private static readonly string ServerFolder = FindServerFolder();

        public UpdateEngineTests()
        {
            UpdateConfig.DataFolder = Path.Combine(Path.GetTempPath(), "UpdateEngineTests-" + Guid.NewGuid().ToString("N"));
            // Cleared before each test so a file name set by another test isn't reused.
            UpdateConfig.InstalledProductsFile = string.Empty;
            // The trailing "/" makes relative names such as catalog.xml resolve inside the folder
            // instead of replacing its last path segment.
            UpdateConfig.ServerUrl = new Uri(ServerFolder + "/").AbsoluteUri;
        }

        private static string FindServerFolder()
        {
            // CodeBase is the build output even when the runner shadow-copies the assembly.
            DirectoryInfo folder = new FileInfo(new Uri(typeof(UpdateEngineTests).Assembly.CodeBase).LocalPath).Directory;
            // Stops at the first ancestor that holds UpdateService.sln, so the build output must
            // lie somewhere below the solution folder.
            while (!File.Exists(Path.Combine(folder.FullName, "UpdateService.sln")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "stubs", "UpdateServer");
        }

        /// <summary>
        /// An engine that has read the given products (null: the sample installed products) and
        /// the catalogue.
        /// </summary>
        private static UpdateEngine CheckedEngine(string products)
        {
            // File.Copy does not overwrite, so a null call works only once per test. Calls that
            // pass text use WriteAllText, which replaces the file.
            string file = UpdateConfig.GetInstalledProductsFile();
            if (products == null)
                File.Copy(Path.Combine(ServerFolder, "installed-products.xml"), file);
            else
                File.WriteAllText(file, "<installedProducts browserVersion=\"8\">" + products + "</installedProducts>");
            // GatherSystemInformation must read the products file written just above before
            // RetrieveCatalog runs.
            UpdateEngine engine = new UpdateEngine();
            engine.GatherSystemInformation();
            engine.RetrieveCatalog();
            return engine;
        }

        private static UpdateBase Find(List<UpdateBase> updates, string id)
        {
            // Single also fails when the id is missing or appears twice, so each lookup checks
            // there is exactly one such update.
            return updates.Single(u => u.Id == id);
        }

        /// <summary>
        /// An update applies to a newer version of an installed product, but not to the same
        /// version. It also applies through the family attribute, even when the installed product's
        /// name differs.
        /// </summary>
        [Theory]
        [InlineData("<product name='Acme Designer' version='2.0'/>", "designer-2.1", true)]
        [InlineData("<product name='Acme Designer' version='2.1'/>", "designer-2.1", false)]
        [InlineData("<product name='Vision Module Runtime' version='4.0' family='Vision Module'/>", "vision-4.1", true)]
        public void OnlyNewerVersionsOfInstalledProductsOrFamiliesApply(string products, string id, bool applies)
        {
            List<UpdateBase> updates = CheckedEngine(products).ProcessResults();

            Assert.Equal(applies, updates.Any(u => u.Id == id));
        }

        [Fact]
        public void UpdatesAreLinkedByIdAndOlderOrUninstalledOnesAreLeftOut()
        {
            List<UpdateBase> updates = CheckedEngine(null).ProcessResults();
            UpdateBase designer = Find(updates, "designer-2.1");
            UpdateBase daq = Find(updates, "daq-3.2");
            UpdateBase config = Find(updates, "config-1.6");

            // These catalogue entries are left out as older than, or not matching, what is
            // installed.
            Assert.DoesNotContain(updates, u => u.Id == "viewer-0.9" || u.Id == "designer-help-2.1" || u.Id == "service-2.1");
            Assert.Equal(new[] { "2.0" }, designer.InstalledVersions);
            // Links are resolved from ids to the same objects, so Assert.Same checks both
            // directions of the required/dependent pair. Disallowed links run both ways between
            // the two motion updates.
            Assert.Equal("designer-help-2.1", designer.ChainedUpdates.Single().Id);
            Assert.Same(designer, Find(updates, "designer-2.0.1").InclusiveUpdates.Single());
            Assert.Same(config, daq.RequiredUpdates.Single());
            Assert.Same(daq, config.DependentUpdates.Single());
            Assert.Same(Find(updates, "motion-2.0"), Find(updates, "motion-1.3").DisallowedUpdates.Single());
            Assert.Same(Find(updates, "motion-1.3"), Find(updates, "motion-2.0").DisallowedUpdates.Single());
            // An update can be listed yet flagged as not downloadable.
            Assert.False(Find(updates, "firmware-1.1").CanBeDownloaded);
        }

        [Theory]
        [InlineData("false", "", SelfUpdateStatus.Optional)]
        [InlineData("true", "", SelfUpdateStatus.Required)]
        [InlineData("true", "<product name='Update Service' version='2.1'/>", SelfUpdateStatus.None)]
        public void NewerUpdateServiceIsOfferedAsSelfUpdate(string mandatory, string products, SelfUpdateStatus expected)
        {
            string server = UpdateConfig.GetDataFile("server");
            Directory.CreateDirectory(server);
            string catalog = File.ReadAllText(Path.Combine(ServerFolder, "catalog.xml"));
            // Replace changes every mandatory="false" in the copied catalogue, which turns the
            // update for the program itself into a required or optional offer. The server URL then
            // points at this edited copy.
            File.WriteAllText(Path.Combine(server, "catalog.xml"), catalog.Replace("mandatory=\"false\"", "mandatory=\"" + mandatory + "\""));
            UpdateConfig.ServerUrl = new Uri(server + "/").AbsoluteUri;
            UpdateEngine engine = CheckedEngine(products);

            engine.ProcessResults();

            Assert.Equal(expected, engine.SelfUpdateStatus);
            // SelfUpdate holds an update exactly when the status is Optional or Required; with
            // version 2.1 already installed there is none.
            Assert.Equal(expected != SelfUpdateStatus.None, engine.SelfUpdate != null);
        }

        [Fact]
        public void ServiceProgrammeIsNeverEntitledAndAnExpiredSubscriptionIsReported()
        {
            List<UpdateBase> updates = CheckedEngine(null).ProcessResults();
            // A separate, unchecked engine is enough here, because entitlement and the expiry date
            // depend only on the update and the data folder.
            UpdateEngine engine = new UpdateEngine();

            Assert.False(engine.IsUserEntitledToUpdate(Find(updates, "signal-1.1")));
            Assert.True(engine.IsUserEntitledToUpdate(Find(updates, "designer-2.1")));
            Assert.Null(engine.GetSspExpirationDate());
            // Until subscription.xml exists in the data folder, GetSspExpirationDate returns null;
            // afterwards it returns the file's expires value.
            File.WriteAllText(UpdateConfig.GetDataFile("subscription.xml"), "<subscription expires='2025-06-30'/>");
            Assert.Equal(new DateTime(2025, 6, 30), engine.GetSspExpirationDate());
        }

        [Fact]
        public void NotificationsAreAttachedOnceWithTheirResolvingUpdates()
        {
            UpdateEngine engine = CheckedEngine(null);
            List<UpdateBase> updates = engine.ProcessResults();

            engine.CheckForNotifications(updates);
            // The second call must not attach the same notifications again.
            engine.CheckForNotifications(updates);

            List<Notification> notes = Find(updates, "designer-2.1").Notifications;
            Assert.Equal(2, notes.Count);
            // Resolving updates are listed in catalogue order and are the same objects
            // ProcessResults returned.
            Assert.Equal(new[] { Find(updates, "vision-4.1"), Find(updates, "runtime-2.0.2") }, notes[1].ResolvingUpdates);
            Assert.True(notes[1].ProductAndEarlier);
            Assert.NotEmpty(notes[0].Description);
            // Shown only when the product it names is installed.
            Assert.Single(Find(updates, "daq-3.2").Notifications);
            Assert.Empty(Find(updates, "vision-4.1").Notifications);

            // Resolved, so not attached, once none of its resolving updates is left to install.
            engine = CheckedEngine("<product name='Acme Designer' version='2.0'/><product name='Acme Runtime Engine' version='2.0.2'/>"
                + "<product name='Signal Toolkit' version='1.0'/>");
            updates = engine.ProcessResults();
            engine.CheckForNotifications(updates);
            Assert.Equal(new[] { Find(updates, "signal-1.1") }, Find(updates, "designer-2.1").Notifications.Single().ResolvingUpdates);
        }

        [Fact]
        public void InstallingDownloadedPackagesRecordsVersionsAndDates()
        {
            UpdateEngine engine = CheckedEngine(null);
            // Checking the catalogue alone doesn't record a check date; it is set by the
            // download-and-install sequence below.
            Assert.Equal(DateTime.MinValue, engine.LastCheckDate);
            UpdateBase designer = Find(engine.ProcessResults(), "designer-2.1");
            List<UpdateBase> chosen = new List<UpdateBase> { designer, designer.ChainedUpdates[0] };
            ulong lastBytes = 0;

            // The callback's done value ends at the chained update's size, because that update is
            // the last one handled.
            Assert.True(engine.Download(chosen, (current, count, update, done, total, left) => lastBytes = done));
            engine.Uncompress(chosen, (current, count) => { });
            // Install must follow Download and Uncompress. It writes the installed version into
            // the products file, so a fresh GatherSystemInformation no longer offers designer-2.1.
            engine.Install(chosen);

            Assert.Equal(designer.ChainedUpdates[0].Size, lastBytes);
            Assert.True(designer.Downloaded);
            Assert.NotEqual(DateTime.MinValue, engine.LastCheckDate);
            Assert.NotEqual(DateTime.MinValue, engine.LastInstallDate);
            Assert.Contains("name=\"Acme Designer Help\" version=\"2.1\"", File.ReadAllText(UpdateConfig.GetInstalledProductsFile()));
            engine.GatherSystemInformation();
            Assert.DoesNotContain(engine.ProcessResults(), u => u.Id == "designer-2.1");
        }

        [Fact]
        public void CancelledDownloadReturnsFalseAndLeavesNoFile()
        {
            UpdateEngine engine = CheckedEngine(null);
            UpdateBase serial = Find(engine.ProcessResults(), "serial-2.0.1");

            // The callback cancels on the first progress report. Download then returns false,
            // leaves the update not downloaded and removes the partial file from the Downloads
            // folder.
            bool finished = engine.Download(new[] { serial }, (current, count, update, done, total, left) => engine.CancelDownload());

            Assert.False(finished);
            Assert.False(engine.IsDownloading);
            Assert.False(serial.Downloaded);
            Assert.Empty(Directory.GetFiles(UpdateConfig.GetDataFile("Downloads")));
        }

        [Fact]
        public void UnusableServerThrowsUpdateServerException()
        {
            string badServer = UpdateConfig.GetDataFile("bad");
            Directory.CreateDirectory(badServer);
            File.WriteAllText(Path.Combine(badServer, "catalog.xml"), "<html><body>Not found");
            // Three failing servers: a loopback http address where nothing answers, a file: URL of
            // a folder that doesn't exist, and a folder whose catalog.xml isn't a catalogue. Each
            // must surface as UpdateServerException.
            string[] servers = { "http://127.0.0.1:1/", new Uri(UpdateConfig.GetDataFile("none") + "/").AbsoluteUri, new Uri(badServer + "/").AbsoluteUri };

            foreach (string server in servers)
            {
                UpdateConfig.ServerUrl = server;
                Assert.Throws<UpdateServerException>(() => new UpdateEngine().RetrieveCatalog());
            }
        }
    }
}
