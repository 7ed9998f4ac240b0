/*
 * Contract the list page implements. During a check UpdateServicePresenter attaches entitlement
 * and browser warnings to updates through it, and at install it reads the checked updates and asks
 * about notifications.
 */
using System;
using System.Collections.Generic;
using TELRAVIK.UpdateWizard.Common;

namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// The list of updates with its details pane, as its presenter drives it.
    /// </summary>
    public interface IListOfUpdatesPageView
    {
        bool ListOfUpdatesVisible { get; set; }

        void StartUpdate();

        void EndUpdate();

        void Clear();

        void AddUpdate(UpdateBase update, bool updateChecked, bool userEntitledToUpdate, bool canHide);

        /// <summary>
        /// Install passes true, so the chained updates of checked ones are returned as well.
        /// </summary>
        IEnumerable<UpdateBase> GetCheckedUpdates(bool includeChainedUpdates);

        IEnumerable<UpdateBase> GetCheckedUpdatesWithIncluded();

        bool IsAnyUpdateChecked();

        bool DisplayWarningMessages(IEnumerable<Notification> enumerable);

        void SelectAllCritical();

        void SelectNone();

        void SaveUpdateList(IEnumerable<UpdateBase> updates);

        /// <summary>
        /// The presenter calls this for an update the user is not entitled to when an expiry date
        /// is known, and AddSspNotFoundWarningToUpdate when none is.
        /// </summary>
        void AddSspExpiredWarningToUpdate(UpdateBase update, DateTime sspExpiration);

        void AddSspNotFoundWarningToUpdate(UpdateBase update);

        void AddIERequiredWarningToUpdate(UpdateBase update, int ieVersion);

        void DisableIncludedUpdates();

        void DisplayNoUpdatesAvailable();

        void DisplayView(bool showList, bool showInfo);

        void EnforceRequiredUpdates(List<UpdateBase> updates);

        bool EnforceRequiredUpdates(UpdateBase update);

        void SetUpdateChecked(UpdateBase update, bool checkState);

        bool ShowRequiredUpdatesMessage(string message, List<UpdateBase> requiredUpdates);

        /// <summary>
        /// The presenter reads true as the user declining to go on; critical is true when any
        /// notice is Incompatible or worse.
        /// </summary>
        bool DisplayNewNotificationsMessage(bool critical);

        bool RefreshShownUpdates();

        void BringIncompatibilitiesToTop();

        void DisplayHiddenUpdateCount(int hiddenCount);
    }
}
