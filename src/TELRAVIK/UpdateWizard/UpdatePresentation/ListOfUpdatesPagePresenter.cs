using System.Collections.Generic;
using System.Linq;
using StructureMap;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// Fills the list of updates, keeps the hidden updates and the status label's selection
    /// size.
    /// </summary>
    [Pluggable("Default")]
    public class ListOfUpdatesPagePresenter : UpdateServicePagePresenterBase, IListOfUpdatesPagePresenter
    {
        private readonly UpdateEngine.UpdateEngine engine;
        private readonly IUpdateOptions options;
        private List<UpdateBase> updates = new List<UpdateBase>();
        private List<UpdateBase> shownUpdates = new List<UpdateBase>();
        private bool newList;

        public ListOfUpdatesPagePresenter(UpdateEngine.UpdateEngine engine, IUpdateOptions options)
        {
            this.engine = engine;
            this.options = options;
        }

        public IListOfUpdatesPageView View { get; set; }

        public bool ShowHiddenUpdates { get; set; }

        /// <summary>
        /// The updates in the list as last refreshed, for export.
        /// </summary>
        public List<UpdateBase> ShownUpdates
        {
            get { return shownUpdates; }
        }

        /// <summary>
        /// The updates of a new check; the next refresh checks them by the default rule.
        /// </summary>
        public void SetUpdates(List<UpdateBase> newUpdates)
        {
            updates = newUpdates;
            newList = true;
        }

        /// <summary>
        /// Stores the ids of the hidden updates, keeping ids of updates not in the list.
        /// </summary>
        public void SaveHiddenUpdates()
        {
            HashSet<string> ids = new HashSet<string>(updates.Select(u => u.Id));
            List<string> hidden = options.HiddenUpdates.Where(id => !ids.Contains(id)).ToList();
            hidden.AddRange(updates.Where(u => u.Hidden).Select(u => u.Id).Distinct());
            options.HiddenUpdates = hidden;
        }

        public override void RefreshListOfUpdates()
        {
            SaveHiddenUpdates();

            // A refresh of the same list keeps the user's check states, included rows' too.
            HashSet<string> wasShown = new HashSet<string>();
            HashSet<string> wasChecked = new HashSet<string>();
            if (!newList)
            {
                wasShown.UnionWith(shownUpdates.Select(u => u.Id));
                wasChecked.UnionWith(View.GetCheckedUpdatesWithIncluded().Select(u => u.Id));
            }
            newList = false;

            int hiddenCount = 0;
            shownUpdates = new List<UpdateBase>();
            View.StartUpdate();
            foreach (UpdateBase update in updates)
            {
                if (update.Hidden && !ShowHiddenUpdates)
                {
                    hiddenCount++;
                    continue;
                }
                bool entitled = engine.IsUserEntitledToUpdate(update);
                bool check = wasShown.Contains(update.Id) ? wasChecked.Contains(update.Id)
                    : update.IsCritical() && entitled && update.CanBeDownloaded;
                View.AddUpdate(update, check, entitled, !update.IsCritical());
                shownUpdates.Add(update);
            }
            View.EndUpdate();
            View.DisplayHiddenUpdateCount(hiddenCount);
            UpdateTotalSizeOfSelectedUpdates();
        }

        public void UpdateChecked(List<UpdateBase> changedUpdates)
        {
            View.EnforceRequiredUpdates(changedUpdates);
            View.DisableIncludedUpdates();
            UpdateTotalSizeOfSelectedUpdates();
        }

        public void UpdateTotalSizeOfSelectedUpdates()
        {
            List<UpdateBase> chosen = View.GetCheckedUpdates(true).GroupBy(u => u.Id).Select(g => g.First()).ToList();
            ulong size = 0;
            foreach (UpdateBase update in chosen.Where(u => !u.Downloaded))
                size += update.GetSizeForDisplay();
            ObjectFactory.GetInstance<IUpdateServicePresenter>().View.SetStatusLabel(chosen.Count, size);
        }
    }
}
