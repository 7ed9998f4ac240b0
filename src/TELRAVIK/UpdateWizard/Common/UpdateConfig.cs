using System;
using System.Configuration;
using System.IO;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Settings from the program's appSettings; each one may be set again in code.
    /// </summary>
    public class UpdateConfig
    {
        static UpdateConfig()
        {
            ServerUrl = Setting("ServerUrl", "http://127.0.0.1:8765/");
            string dataFolder = Setting("DataFolder", string.Empty);
            DataFolder = dataFolder.Length > 0 ? dataFolder
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TELRAVIK", "UpdateService");
            InstalledProductsFile = Setting("InstalledProductsFile", string.Empty);
            AccessMode = (AccessMode)Enum.Parse(typeof(AccessMode), Setting("AccessMode", "Full"));
            ErrorReporting = bool.Parse(Setting("ErrorReporting", "true"));
            UrlOpener = Setting("UrlOpener", "xdg-open");
        }

        /// <summary>
        /// Base URL of the update server; catalog.xml and the packages lie below it.
        /// </summary>
        public static string ServerUrl { get; set; }

        /// <summary>
        /// Folder for options, window layout, dates, logs, downloads, error reports and the
        /// scheduled task.
        /// </summary>
        public static string DataFolder { get; set; }

        /// <summary>
        /// The list of installed products (stands in for the OS's list of installed software);
        /// empty means installed-products.xml in the data folder.
        /// </summary>
        public static string InstalledProductsFile { get; set; }

        public static AccessMode AccessMode { get; set; }

        public static bool ErrorReporting { get; set; }

        /// <summary>
        /// The desktop's program that opens a URL or a file outside Windows.
        /// </summary>
        public static string UrlOpener { get; set; }

        /// <summary>
        /// A file in the data folder; the folder is created when missing.
        /// </summary>
        public static string GetDataFile(string name)
        {
            Directory.CreateDirectory(DataFolder);
            return Path.Combine(DataFolder, name);
        }

        public static string GetInstalledProductsFile()
        {
            return InstalledProductsFile.Length > 0 ? InstalledProductsFile : GetDataFile("installed-products.xml");
        }

        private static string Setting(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
