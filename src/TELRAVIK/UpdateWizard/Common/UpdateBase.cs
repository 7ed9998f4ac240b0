using System;
using System.Collections.Generic;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// One update offered by the update server for an installed product.
    /// </summary>
    public class UpdateBase
    {
        public UpdateBase()
        {
            Notifications = new List<Notification>();
            RequiredUpdates = new List<UpdateBase>();
            DisallowedUpdates = new List<UpdateBase>();
            DependentUpdates = new List<UpdateBase>();
            InclusiveUpdates = new List<UpdateBase>();
            ChainedUpdates = new List<UpdateBase>();
            InstalledVersions = new List<string>();
            CanBeDownloaded = true;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// "Urgent", "Critical", "Upgrade", "ServicePack" or any other text.
        /// </summary>
        public string Severity { get; set; }

        public UpdateSoftwareType SoftwareType { get; set; }

        /// <summary>
        /// The product this update applies to, its family and the version it brings.
        /// </summary>
        public string Product { get; set; }

        public string Family { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// Versions of the product installed on this machine, for the description text.
        /// </summary>
        public List<string> InstalledVersions { get; private set; }

        public ulong Size { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Package file, relative to the update server URL.
        /// </summary>
        public string Package { get; set; }

        public string Description { get; set; }

        public TemplateTextGeneration.UpdateDescriptionType DescriptionType { get; set; }

        /// <summary>
        /// True when the update needs the paid service programme.
        /// </summary>
        public bool RequiresSsp { get; set; }

        /// <summary>
        /// Lowest browser major version the update needs; 0 for none.
        /// </summary>
        public int RequiredIEVersion { get; set; }

        public bool Downloaded { get; set; }

        public bool Displayed { get; set; }

        public bool Hidden { get; set; }

        public bool AlreadyIncluded { get; set; }

        public bool CanBeDownloaded { get; set; }

        public List<Notification> Notifications { get; private set; }

        public List<UpdateBase> RequiredUpdates { get; private set; }

        public List<UpdateBase> DisallowedUpdates { get; private set; }

        public List<UpdateBase> DependentUpdates { get; private set; }

        public List<UpdateBase> InclusiveUpdates { get; private set; }

        public List<UpdateBase> ChainedUpdates { get; private set; }

        public string GetDisplayName()
        {
            return Name;
        }

        public ulong GetSizeForDisplay()
        {
            return Size;
        }

        public string GetUrl()
        {
            return Url;
        }

        public bool IsCritical()
        {
            return Severity == "Urgent" || Severity == "Critical";
        }
    }
}
