// Stand-in for the maker's feedback service (not available): a submitted report is written as
// a text file into the data folder's ErrorReports folder.
using System;
using System.Collections.Generic;
using System.IO;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    [Pluggable("Default")]
    public class ErrorReport : IReport
    {
        private readonly List<string> pending = new List<string>();

        public bool IsErrorReportingEnabled
        {
            get { return UpdateConfig.ErrorReporting; }
        }

        public void LogError(ErrorCode errorCode, string location, string details, Exception e)
        {
            pending.Add(string.Format("Time: {0:yyyy-MM-dd HH:mm:ss}\r\nCode: {1}\r\nLocation: {2}\r\nDetails: {3}\r\nMessage: {4}\r\nStack trace:\r\n{5}\r\n",
                DateTime.Now, errorCode, location, details, e != null ? e.Message : string.Empty, e != null ? e.ToString() : string.Empty));
        }

        /// <summary>
        /// Writes the errors logged since the last submit into one report file.
        /// </summary>
        public void Submit()
        {
            if (pending.Count == 0)
            {
                return;
            }
            string folder = UpdateConfig.GetDataFile("ErrorReports");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, string.Format("report-{0:yyyyMMdd-HHmmss-fff}.txt", DateTime.Now));
            File.WriteAllText(path, "Update service version: " + UpdateConstants.UpdateServiceVersionLong + "\r\n\r\n" + string.Join("\r\n", pending));
            pending.Clear();
        }
    }
}
