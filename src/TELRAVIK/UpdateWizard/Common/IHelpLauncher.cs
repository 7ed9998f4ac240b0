/*
 * Declares how help is shown for a Windows Forms control, with or without a topic.
 */
using System;
using StructureMap;
using System.Windows.Forms;

namespace TELRAVIK.UpdateWizard.Common
{
    [PluginFamily("Default")]
    public interface IHelpLauncher
    {
        void LaunchHelp(Control control, String topic);
        void LaunchHelp(Control control);
    }
}
