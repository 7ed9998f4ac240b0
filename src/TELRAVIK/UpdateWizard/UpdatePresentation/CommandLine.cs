/*
 * Parses launch arguments into read-only properties. Each Parse first resets all of them, so
 * nothing carries over from an earlier call, and a later argument overrides an earlier one of the
 * same name.
 */
using System;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Reads the launch options, case-insensitive, with a '/' or '-' prefix: /log[:path],
    /// /autoupdate, /report, /relaunch:options|list. Unknown arguments are ignored.
    /// </summary>
    [Pluggable("Default")]
    public class CommandLine : ICommandLine
    {
        public void Parse(string[] args)
        {
            IsLogging = false;
            LogfilePath = null;
            UIMode = UIMode.Normal;
            AutomaticUpdate = false;
            RelaunchLocation = null;
            foreach (string arg in args)
            {
                // An argument shorter than two characters or without a '/' or '-' prefix is
                // skipped, so a bare '/' is ignored.
                if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
                    continue;

                string name = arg.Substring(1);
                string value = null;
                int colon = name.IndexOf(':');
                if (colon >= 0)
                {
                    value = name.Substring(colon + 1);
                    name = name.Substring(0, colon);
                }

                // Only the name is lowercased; values keep their case.
                switch (name.ToLowerInvariant())
                {
                    case "log":
                        IsLogging = true;
                        // '/log' and '/log:' both fall back to UpdateService.log among the data
                        // files.
                        LogfilePath = string.IsNullOrEmpty(value) ? UpdateConfig.GetDataFile("UpdateService.log") : value;
                        break;
                    case "autoupdate":
                        AutomaticUpdate = true;
                        break;
                    case "report":
                        UIMode = UIMode.ReportUpdates;
                        break;
                    case "relaunch":
                        // Any other value, or none, leaves RelaunchLocation unchanged: null, or
                        // whatever an earlier relaunch argument set.
                        if (string.Equals(value, "options", StringComparison.OrdinalIgnoreCase))
                            RelaunchLocation = UpdatePresentation.RelaunchLocation.OptionsPage;
                        else if (string.Equals(value, "list", StringComparison.OrdinalIgnoreCase))
                            RelaunchLocation = UpdatePresentation.RelaunchLocation.ListOfUpdates;
                        break;
                }
            }
        }

        public bool IsLogging { get; private set; }

        public string LogfilePath { get; private set; }

        public UIMode UIMode { get; private set; }

        public bool AutomaticUpdate { get; private set; }

        public RelaunchLocation? RelaunchLocation { get; private set; }
    }
}
