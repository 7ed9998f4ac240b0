using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// A .txt document: 80 columns, four spaces per indent level, '=' and '-' division lines.
    /// The styles all look the same in plain text.
    /// </summary>
    public class PlaintextWriter : IFileWriter
    {
        private const int Width = 80;
        private const int IndentWidth = 4;
        private readonly StringBuilder text = new StringBuilder();
        private int indent;

        public void DrawText(string line, FileWriterStyle style)
        {
            Write(line, string.Empty);
        }

        public void DrawParagraph(string paragraph, FileWriterStyle style)
        {
            DrawParagraph(paragraph, style, false);
        }

        public void DrawParagraph(string paragraph, FileWriterStyle style, bool bulleted)
        {
            Write(paragraph, bulleted ? "* " : string.Empty);
            text.AppendLine();
        }

        public void DrawDivisionLine(bool heavy)
        {
            text.AppendLine(new string(heavy ? '=' : '-', Width));
        }

        public void IncreaseIndent()
        {
            indent++;
        }

        public void DecreaseIndent()
        {
            indent = Math.Max(0, indent - 1);
        }

        public void WriteToFile(string path)
        {
            File.WriteAllText(path, text.ToString());
        }

        private void Write(string paragraph, string bullet)
        {
            string margin = new string(' ', indent * IndentWidth);
            int width = Width - margin.Length - bullet.Length;
            string prefix = margin + bullet;
            foreach (string line in Wrap(paragraph, s => s.Length <= width))
            {
                text.Append(prefix).AppendLine(line);
                prefix = margin + new string(' ', bullet.Length);
            }
        }

        /// <summary>
        /// Markup tags (the notification titles carry &lt;b&gt;) are dropped, then each line of
        /// the text is broken between words so that every piece fits; a word wider than the
        /// width stands alone.
        /// </summary>
        internal static List<string> Wrap(string text, Func<string, bool> fits)
        {
            var lines = new List<string>();
            text = Regex.Replace(text ?? string.Empty, "</?[a-zA-Z][^<>]*>", string.Empty);
            foreach (string source in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in source.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string longer = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && !fits(longer))
                    {
                        lines.Add(line);
                        longer = word;
                    }
                    line = longer;
                }
                lines.Add(line);
            }
            return lines;
        }
    }
}
