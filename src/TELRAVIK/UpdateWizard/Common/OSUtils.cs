using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Windows version and rights checks; off Windows each answers false.
    /// </summary>
    public static class OSUtils
    {
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// True on a server edition of version 5.2 (Server 2003 R2) or later.
        /// </summary>
        public static bool IsServer2003R2()
        {
            if (!IsWindows || Environment.OSVersion.Version < new Version(5, 2))
            {
                return false;
            }
            // "WinNT" marks a workstation; "ServerNT" and "LanmanNT" mark servers.
            object productType = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\ProductOptions", "ProductType", "WinNT");
            return !"WinNT".Equals(productType as string, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsVistaOrLater()
        {
            return IsWindows && Environment.OSVersion.Version.Major >= 6;
        }

        /// <summary>
        /// True when the process runs with administrator rights.
        /// </summary>
        public static bool IsElevated()
        {
            if (!IsWindows)
            {
                return false;
            }
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
