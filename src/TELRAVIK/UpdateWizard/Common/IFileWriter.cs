namespace TELRAVIK.UpdateWizard.Common
{
    public enum FileWriterStyle
    {
        Title,
        Normal,
        Description,
        Notice
    }

    /// <summary>
    /// Collects text for an exported document; nothing reaches the disk before WriteToFile.
    /// </summary>
    public interface IFileWriter
    {
        /// <summary>
        /// Lines of text, wrapped to the page width, with no space after them.
        /// </summary>
        void DrawText(string text, FileWriterStyle style);

        /// <summary>
        /// Wrapped text followed by an empty line.
        /// </summary>
        void DrawParagraph(string text, FileWriterStyle style);

        /// <summary>
        /// As DrawParagraph; bulleted puts a bullet before the first line and indents the rest
        /// under the text.
        /// </summary>
        void DrawParagraph(string text, FileWriterStyle style, bool bulleted);

        /// <summary>
        /// A heavy line (true) frames the whole list; a light line (false) separates entries.
        /// </summary>
        void DrawDivisionLine(bool heavy);

        void IncreaseIndent();

        void DecreaseIndent();

        void WriteToFile(string path);
    }
}
