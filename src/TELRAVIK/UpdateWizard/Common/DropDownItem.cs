namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// A combo box entry: the text shown and the number it stands for.
    /// </summary>
    public class DropDownItem
    {
        public DropDownItem(string text, int number)
        {
            Text = text;
            Number = number;
        }

        public string Text { get; private set; }

        public int Number { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
