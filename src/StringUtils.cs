using System;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    // Utility class that provides helper functions for string formatting
    public class StringUtils
    {
        // Formats the number of bytes in a string as kilobytes,
        // megabytes, gigabytes, or terabytes
        public static String BytesToFormattedString(ulong bytes)
        {
            // The thresholds mix 1000 and 1024, so 1 MB here is 1,024,000 bytes. Example:
            // 2,048,000 bytes gives 2 megabytes.
            if (bytes > 1024000000000)
            {
                return String.Format(Resources.Terabyte, (decimal)bytes / 1024000000000);
            }
            else if (bytes > 1024000000)
            {
                return String.Format(Resources.Gigabyte, (decimal)bytes / 1024000000);
            }
            else if (bytes > 1024000)
            {
                return String.Format(Resources.Megabyte, (decimal)bytes / 1024000);
            }
            else if (bytes > 0)
            {
                // Everything from 1 to 1,024,000 bytes is shown in kilobytes, e.g. 512 bytes gives
                // 0.5.
                return String.Format(Resources.Kilobyte, (decimal)bytes / 1024);
            }
            else
            {
                return Resources.UnknownSize;
            }
        }

        // Formats the number of bytes in a string as kilobytes,
        // megabytes, gigabytes, or terabytes
        public static String BytesToFormattedString(String bytes)
        {
            try
            {
                return StringUtils.BytesToFormattedString(UInt64.Parse(bytes));
            }
            catch
            {
                return Resources.UnknownSize;
            }
        }
    }
}
