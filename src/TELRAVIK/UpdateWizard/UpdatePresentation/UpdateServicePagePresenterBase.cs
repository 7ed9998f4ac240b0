namespace TELRAVIK.UpdateWizard.UpdatePresentation
{
    /// <summary>
    /// What the window asks of a page's presenter.
    /// </summary>
    public abstract class UpdateServicePagePresenterBase
    {
        public bool ListOfUpdatesVisible { get; set; }

        public abstract void RefreshListOfUpdates();
    }
}
