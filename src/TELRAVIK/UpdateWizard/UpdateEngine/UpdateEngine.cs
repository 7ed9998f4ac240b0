using System;
using System.Collections.Generic;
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
    [PluginFamily("Default", IsSingleton = true)]
    [Pluggable("Default")]
    public class UpdateEngine
    {
        /// <summary>
        /// Reads the installed products.
        /// </summary>
        public void GatherSystemInformation()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Fetches the catalogue from the server URL; throws UpdateServerException when the
        /// server can't be reached or answers with something else than a catalogue.
        /// </summary>
        public void RetrieveCatalog()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The updates that apply to the installed products, linked by id; also records the
        /// check date and the self-update status.
        /// </summary>
        public List<UpdateBase> ProcessResults()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Attaches the catalogue's incompatibility notifications to the updates.
        /// </summary>
        public void CheckForNotifications(List<UpdateBase> updates)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The licence server's answer for an update that needs the service programme.
        /// </summary>
        public bool IsUserEntitledToUpdate(UpdateBase update)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The expiry date of a subscription the local data records, or null.
        /// </summary>
        public DateTime? GetSspExpirationDate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The browser's major version on this machine.
        /// </summary>
        public int GetInstalledIEVersion()
        {
            throw new NotImplementedException();
        }

        public SelfUpdateStatus SelfUpdateStatus
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The newer update service the server offers, or null.
        /// </summary>
        public UpdateBase SelfUpdate
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// DateTime.MinValue when never recorded.
        /// </summary>
        public DateTime LastCheckDate
        {
            get { throw new NotImplementedException(); }
        }

        public DateTime LastInstallDate
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Downloads the packages into the data folder, on the calling thread. Returns false
        /// when cancelled; throws UpdateServerException on a failed download.
        /// </summary>
        public bool Download(IList<UpdateBase> updates, DownloadProgressHandler progress)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asks a running Download to stop; safe from any thread.
        /// </summary>
        public void CancelDownload()
        {
            throw new NotImplementedException();
        }

        public bool IsDownloading
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Unzips the downloaded packages; progress gets (current, total), 1-based.
        /// </summary>
        public void Uncompress(IList<UpdateBase> updates, Action<int, int> progress)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Installs the uncompressed packages and records the new versions and the install date.
        /// </summary>
        public void Install(IList<UpdateBase> updates)
        {
            throw new NotImplementedException();
        }
    }
}
