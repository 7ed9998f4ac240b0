using System;
using System.IO;
using System.Windows.Forms;
using StructureMap;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// Opens the help pages shipped in the Help folder beside the program.
    /// </summary>
    [Pluggable("Default")]
    public class HelpLauncher : IHelpLauncher
    {
        private readonly IUrlLauncher urlLauncher;

        public HelpLauncher(IUrlLauncher urlLauncher)
        {
            this.urlLauncher = urlLauncher;
        }

        public void LaunchHelp(Control control)
        {
            LaunchHelp(control, "index.html");
        }

        /// <summary>
        /// The topic is a page file name in the Help folder.
        /// </summary>
        public void LaunchHelp(Control control, String topic)
        {
            urlLauncher.LaunchUrl(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", topic));
        }
    }
}
