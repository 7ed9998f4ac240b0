using System.Collections.Generic;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// One instance is shared: the page fetches it again on every check.
    /// </summary>
    [PluginFamily("Default", IsSingleton = true)]
    public interface IListOfUpdatesPagePresenter
    {
        IListOfUpdatesPageView View { get; set; }

        void UpdateChecked(List<UpdateBase> changedUpdates);

        void UpdateTotalSizeOfSelectedUpdates();
    }
}
