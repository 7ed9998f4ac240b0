using System;
using System.Diagnostics;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Opens a URL or file with the desktop's program for it: the shell on Windows, the
    /// UrlOpener setting elsewhere.
    /// </summary>
    [Pluggable("Default")]
    public class UrlLauncher : IUrlLauncher
    {
        public void LaunchUrl(string url)
        {
            ProcessStartInfo start = Environment.OSVersion.Platform == PlatformID.Win32NT
                ? new ProcessStartInfo(url) { UseShellExecute = true }
                : new ProcessStartInfo(UpdateConfig.UrlOpener, "\"" + url + "\"") { UseShellExecute = false };
            using (Process.Start(start))
            {
            }
        }
    }
}
