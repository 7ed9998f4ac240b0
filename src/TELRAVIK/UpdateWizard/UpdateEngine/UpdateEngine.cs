using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdateEngine
{
    /// <summary>
    /// Progress of a download: the package being fetched (1-based) of all, its bytes, and the
    /// time left for all packages (null until it can be estimated).
    /// </summary>
    public delegate void DownloadProgressHandler(int current, int count, UpdateBase update, ulong bytesDownloaded, ulong bytesTotal, TimeSpan? timeLeft);

    public enum SelfUpdateStatus
    {
        None,
        Optional,
        Required
    }

    /// <summary>
    /// Finds the updates that apply to the installed products, downloads and installs them.
    /// One engine is shared by all presenters.
    /// </summary>
    /// <remarks>
    /// catalog.xml on the server holds &lt;update&gt; elements (id, name, product, family,
    /// version, severity, type, size, url, package, descriptionType, ssp, browserVersion,
    /// canBeDownloaded, mandatory; links as space-separated ids: requires, disallows, includedBy,
    /// chained; the text is the description) and &lt;notification&gt; elements (update,
    /// severity, textType, title, url, product, version, maxVersion, earlier, later, resolvedBy,
    /// ifInstalled; the text is the description).
    /// </remarks>
    [PluginFamily("Default", IsSingleton = true)]
    [Pluggable("Default")]
    public class UpdateEngine
    {
        private const int ChunkSize = 8192;

        private XElement installed;
        private XElement catalog;
        private UpdateBase selfUpdate;
        private SelfUpdateStatus selfUpdateStatus;
        private volatile bool cancelRequested;
        private volatile bool downloading;

        /// <summary>
        /// Reads the installed products.
        /// </summary>
        public void GatherSystemInformation()
        {
            installed = LoadInstalledProducts().Root;
        }

        /// <summary>
        /// Fetches the catalogue from the server URL; throws UpdateServerException when the
        /// server can't be reached or answers with something else than a catalogue.
        /// </summary>
        public void RetrieveCatalog()
        {
            catalog = null;
            try
            {
                using (WebResponse response = CreateRequest("catalog.xml").GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    XElement root = XElement.Load(stream);
                    if (root.Name != "catalog")
                        throw new XmlException("The answer is not a catalogue.");
                    catalog = root;
                }
            }
            catch (Exception ex) when (IsServerFailure(ex))
            {
                throw new UpdateServerException("The update server could not be reached: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The updates that apply to the installed products, linked by id; also records the
        /// check date and the self-update status.
        /// </summary>
        public List<UpdateBase> ProcessResults()
        {
            XElement products = Installed;
            Dictionary<string, XElement> entries = new Dictionary<string, XElement>();
            Dictionary<string, UpdateBase> applicable = new Dictionary<string, UpdateBase>();
            List<UpdateBase> updates = new List<UpdateBase>();
            selfUpdate = null;
            selfUpdateStatus = SelfUpdateStatus.None;
            XElement service = FindProduct(products, UpdateConstants.UpdateServiceProductName);
            Version serviceVersion = service != null ? ParseVersion(service) : UpdateConstants.UpdateServiceVersionLong;

            foreach (XElement entry in Catalog.Elements("update"))
            {
                entries[Text(entry, "id")] = entry;
                Version version;
                if (!Version.TryParse(Text(entry, "version"), out version))
                    continue;

                string product = Text(entry, "product");
                if (product == UpdateConstants.UpdateServiceProductName)
                {
                    if (version > serviceVersion && (selfUpdate == null || version > Version.Parse(selfUpdate.Version)))
                    {
                        selfUpdate = CreateUpdate(entry);
                        selfUpdateStatus = ((bool?)entry.Attribute("mandatory") ?? false) ? SelfUpdateStatus.Required : SelfUpdateStatus.Optional;
                    }
                    continue;
                }

                // A product of the same name decides; without one, the products of the family do.
                List<XElement> matches = products.Elements("product").Where(p => Text(p, "name") == product).ToList();
                string family = Text(entry, "family");
                if (matches.Count == 0 && family.Length > 0)
                    matches = products.Elements("product").Where(p => Text(p, "family") == family).ToList();
                if (matches.Count == 0 || matches.Any(p => ParseVersion(p) >= version))
                    continue;

                UpdateBase update = CreateUpdate(entry);
                update.InstalledVersions.AddRange(matches.Select(p => Text(p, "version")));
                updates.Add(update);
                applicable[update.Id] = update;
            }

            // Links to updates that don't apply are dropped (installed already or not wanted
            // here), except chained ones, which are installed along with their update.
            foreach (UpdateBase update in updates)
            {
                XElement entry = entries[update.Id];
                foreach (UpdateBase required in Linked(entry, "requires", applicable))
                {
                    AddOnce(update.RequiredUpdates, required);
                    AddOnce(required.DependentUpdates, update);
                }
                foreach (UpdateBase disallowed in Linked(entry, "disallows", applicable))
                {
                    AddOnce(update.DisallowedUpdates, disallowed);
                    AddOnce(disallowed.DisallowedUpdates, update);
                }
                update.InclusiveUpdates.AddRange(Linked(entry, "includedBy", applicable));
                foreach (string id in Ids(entry, "chained"))
                {
                    UpdateBase chained;
                    if (applicable.TryGetValue(id, out chained))
                        update.ChainedUpdates.Add(chained);
                    else if (entries.ContainsKey(id))
                        update.ChainedUpdates.Add(CreateUpdate(entries[id]));
                }
            }

            WriteDate("lastCheck");
            return updates;
        }

        /// <summary>
        /// Attaches the catalogue's incompatibility notifications to the updates.
        /// </summary>
        public void CheckForNotifications(List<UpdateBase> updates)
        {
            Dictionary<string, UpdateBase> byId = new Dictionary<string, UpdateBase>();
            foreach (UpdateBase update in updates)
            {
                byId[update.Id] = update;
                update.Notifications.RemoveAll(n => n.Type == UpdateNotificationType.Incompatibility);
            }

            foreach (XElement entry in Catalog.Elements("notification"))
            {
                UpdateBase update;
                string ifInstalled = Text(entry, "ifInstalled");
                List<UpdateBase> resolving = Linked(entry, "resolvedBy", byId);
                // Resolved once none of the updates it names is left to install.
                if (!byId.TryGetValue(Text(entry, "update"), out update)
                    || (ifInstalled.Length > 0 && FindProduct(Installed, ifInstalled) == null)
                    || (resolving.Count == 0 && Ids(entry, "resolvedBy").Any()))
                    continue;

                Notification notification = new Notification(UpdateNotificationType.Incompatibility);
                notification.Severity = ParseEnum(entry, "severity", NotificationSeverity.Incompatible);
                notification.TextType = ParseEnum(entry, "textType", TemplateTextGeneration.NotificationTextType.Standard_Resolvable);
                notification.Title = (string)entry.Attribute("title");
                notification.Url = Text(entry, "url");
                notification.Description = Description(entry);
                notification.ProductName = (string)entry.Attribute("product");
                notification.ProductVersion = (string)entry.Attribute("version");
                notification.ProductMaxVersion = (string)entry.Attribute("maxVersion");
                notification.ProductAndEarlier = (bool?)entry.Attribute("earlier") ?? false;
                notification.ProductAndLater = (bool?)entry.Attribute("later") ?? false;
                notification.ResolvingUpdates.AddRange(resolving);
                update.Notifications.Add(notification);
            }
        }

        /// <summary>
        /// The licence server's answer for an update that needs the service programme.
        /// </summary>
        public bool IsUserEntitledToUpdate(UpdateBase update)
        {
            // Stand-in for the licence server, which grants no entitlement to this machine.
            return !update.RequiresSsp;
        }

        /// <summary>
        /// The expiry date of a subscription the local data records, or null.
        /// </summary>
        public DateTime? GetSspExpirationDate()
        {
            // subscription.xml: <subscription expires="2025-06-30"/>; a date not yet past is no
            // expired subscription.
            string path = UpdateConfig.GetDataFile("subscription.xml");
            if (!File.Exists(path))
                return null;
            DateTime? expires = (DateTime?)XElement.Load(path).Attribute("expires");
            return expires < DateTime.Today ? expires : null;
        }

        /// <summary>
        /// The browser's major version on this machine.
        /// </summary>
        public int GetInstalledIEVersion()
        {
            return (int?)Installed.Attribute("browserVersion") ?? 0;
        }

        public SelfUpdateStatus SelfUpdateStatus
        {
            get { return selfUpdateStatus; }
        }

        /// <summary>
        /// The newer update service the server offers, or null.
        /// </summary>
        public UpdateBase SelfUpdate
        {
            get { return selfUpdate; }
        }

        /// <summary>
        /// DateTime.MinValue when never recorded.
        /// </summary>
        public DateTime LastCheckDate
        {
            get { return ReadDate("lastCheck"); }
        }

        public DateTime LastInstallDate
        {
            get { return ReadDate("lastInstall"); }
        }

        /// <summary>
        /// Downloads the packages into the data folder, on the calling thread. Returns false
        /// when cancelled; throws UpdateServerException on a failed download.
        /// </summary>
        public bool Download(IList<UpdateBase> updates, DownloadProgressHandler progress)
        {
            List<UpdateBase> packages = Distinct(updates);
            ulong total = packages.Aggregate(0UL, (sum, u) => sum + u.Size);
            ulong doneAll = 0;
            Stopwatch watch = Stopwatch.StartNew();
            cancelRequested = false;
            downloading = true;
            try
            {
                for (int i = 0; i < packages.Count; i++)
                {
                    UpdateBase update = packages[i];
                    string path = PackagePath(update);
                    try
                    {
                        using (WebResponse response = CreateRequest(update.Package).GetResponse())
                        using (Stream input = response.GetResponseStream())
                        using (FileStream output = File.Create(path))
                        {
                            ulong length = response.ContentLength > 0 ? (ulong)response.ContentLength : update.Size;
                            ulong done = 0;
                            byte[] buffer = new byte[ChunkSize];
                            int read;
                            progress(i + 1, packages.Count, update, 0, length, TimeLeft(watch, doneAll, total));
                            while (!cancelRequested && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                output.Write(buffer, 0, read);
                                done += (ulong)read;
                                doneAll += (ulong)read;
                                progress(i + 1, packages.Count, update, done, length, TimeLeft(watch, doneAll, total));
                            }
                        }
                    }
                    catch (Exception ex) when (IsServerFailure(ex))
                    {
                        File.Delete(path);
                        throw new UpdateServerException("Downloading " + update.Package + " failed: " + ex.Message, ex);
                    }

                    if (cancelRequested)
                    {
                        File.Delete(path);
                        return false;
                    }
                    update.Downloaded = true;
                }
                return true;
            }
            finally
            {
                downloading = false;
            }
        }

        /// <summary>
        /// Asks a running Download to stop; safe from any thread.
        /// </summary>
        public void CancelDownload()
        {
            cancelRequested = true;
        }

        public bool IsDownloading
        {
            get { return downloading; }
        }

        /// <summary>
        /// Unzips the downloaded packages; progress gets (current, total), 1-based.
        /// </summary>
        public void Uncompress(IList<UpdateBase> updates, Action<int, int> progress)
        {
            List<UpdateBase> packages = Distinct(updates);
            for (int i = 0; i < packages.Count; i++)
            {
                progress(i + 1, packages.Count);
                string folder = PackageFolder(packages[i]);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                ZipFile.ExtractToDirectory(PackagePath(packages[i]), folder);
            }
        }

        /// <summary>
        /// Installs the uncompressed packages and records the new versions and the install date.
        /// </summary>
        public void Install(IList<UpdateBase> updates)
        {
            // Stand-in for the vendor installer: each package's install.xml
            // (<install product="..." version="..." family="..."/>) names what it installs, and
            // installing records that product version in the installed-products file.
            XDocument document = LoadInstalledProducts();
            foreach (UpdateBase update in Distinct(updates))
            {
                XElement info = XElement.Load(Path.Combine(PackageFolder(update), "install.xml"));
                string name = Text(info, "product");
                XElement product = FindProduct(document.Root, name);
                if (product == null)
                {
                    product = new XElement("product", new XAttribute("name", name));
                    document.Root.Add(product);
                }
                product.SetAttributeValue("version", Text(info, "version"));
                if (Text(info, "family").Length > 0)
                    product.SetAttributeValue("family", Text(info, "family"));
            }
            document.Save(UpdateConfig.GetInstalledProductsFile());
            installed = document.Root;
            WriteDate("lastInstall");
        }

        private XElement Installed
        {
            get { return installed ?? (installed = LoadInstalledProducts().Root); }
        }

        private XElement Catalog
        {
            get
            {
                if (catalog == null)
                    throw new InvalidOperationException("No catalogue has been retrieved.");
                return catalog;
            }
        }

        private static XDocument LoadInstalledProducts()
        {
            string path = UpdateConfig.GetInstalledProductsFile();
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("installedProducts"));
        }

        private static XElement FindProduct(XElement products, string name)
        {
            return products.Elements("product").FirstOrDefault(p => Text(p, "name") == name);
        }

        private static UpdateBase CreateUpdate(XElement entry)
        {
            UpdateBase update = new UpdateBase();
            update.Id = Text(entry, "id");
            update.Name = Text(entry, "name");
            update.Severity = Text(entry, "severity");
            update.SoftwareType = ParseEnum(entry, "type", UpdateSoftwareType.Other);
            update.Product = Text(entry, "product");
            update.Family = Text(entry, "family");
            update.Version = Text(entry, "version");
            update.Size = (ulong?)entry.Attribute("size") ?? 0;
            update.Url = Text(entry, "url");
            update.Package = Text(entry, "package");
            update.Description = Description(entry);
            update.DescriptionType = ParseEnum(entry, "descriptionType", TemplateTextGeneration.UpdateDescriptionType.None);
            update.RequiresSsp = (bool?)entry.Attribute("ssp") ?? false;
            update.RequiredIEVersion = (int?)entry.Attribute("browserVersion") ?? 0;
            update.CanBeDownloaded = (bool?)entry.Attribute("canBeDownloaded") ?? true;
            // A complete package from an earlier download counts as downloaded.
            FileInfo package = new FileInfo(PackagePath(update));
            update.Downloaded = package.Exists && (ulong)package.Length == update.Size;
            return update;
        }

        private static string Text(XElement element, string attribute)
        {
            return (string)element.Attribute(attribute) ?? string.Empty;
        }

        private static string Description(XElement element)
        {
            return Regex.Replace(element.Value.Trim(), @"\s+", " ");
        }

        private static T ParseEnum<T>(XElement element, string attribute, T fallback) where T : struct
        {
            T value;
            return Enum.TryParse((string)element.Attribute(attribute), true, out value) ? value : fallback;
        }

        private static Version ParseVersion(XElement product)
        {
            Version version;
            return Version.TryParse(Text(product, "version"), out version) ? version : new Version(0, 0);
        }

        private static IEnumerable<string> Ids(XElement entry, string attribute)
        {
            return Text(entry, attribute).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static List<UpdateBase> Linked(XElement entry, string attribute, Dictionary<string, UpdateBase> updates)
        {
            return Ids(entry, attribute).Where(updates.ContainsKey).Select(id => updates[id]).ToList();
        }

        private static void AddOnce(List<UpdateBase> list, UpdateBase update)
        {
            if (!list.Contains(update))
                list.Add(update);
        }

        private static List<UpdateBase> Distinct(IEnumerable<UpdateBase> updates)
        {
            return updates.GroupBy(u => u.Id).Select(g => g.First()).ToList();
        }

        private static string PackagePath(UpdateBase update)
        {
            string path = UpdateConfig.GetDataFile(Path.Combine("Downloads", Path.GetFileName(update.Package)));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        private static string PackageFolder(UpdateBase update)
        {
            return UpdateConfig.GetDataFile(Path.Combine("Downloads", update.Id));
        }

        private static WebRequest CreateRequest(string relativeUrl)
        {
            string server = UpdateConfig.ServerUrl.EndsWith("/") ? UpdateConfig.ServerUrl : UpdateConfig.ServerUrl + "/";
            WebRequest request = WebRequest.Create(new Uri(new Uri(server), relativeUrl));
            request.Timeout = 30000;
            return request;
        }

        private static bool IsServerFailure(Exception ex)
        {
            return ex is WebException || ex is IOException || ex is XmlException
                || ex is UriFormatException || ex is NotSupportedException;
        }

        private static TimeSpan? TimeLeft(Stopwatch watch, ulong done, ulong total)
        {
            if (done == 0 || watch.ElapsedMilliseconds < 500)
                return null;
            double left = total > done ? watch.Elapsed.TotalSeconds * (total - done) / done : 0;
            return TimeSpan.FromSeconds(left);
        }

        private static DateTime ReadDate(string name)
        {
            string path = UpdateConfig.GetDataFile("dates.xml");
            return File.Exists(path) ? (DateTime?)XElement.Load(path).Attribute(name) ?? DateTime.MinValue : DateTime.MinValue;
        }

        private static void WriteDate(string name)
        {
            string path = UpdateConfig.GetDataFile("dates.xml");
            XElement dates = File.Exists(path) ? XElement.Load(path) : new XElement("dates");
            dates.SetAttributeValue(name, DateTime.Now);
            dates.Save(path);
        }
    }
}
