/*
 * Lays out text from top to bottom, tracking the current page, its graphics and a vertical cursor
 * y. Every draw first reserves its height through Reserve, which opens a new page once the bottom
 * margin would be crossed, so content flows across pages. Text is broken into lines by
 * PlaintextWriter.Wrap, using a predicate that measures each candidate line against the width left
 * after margin, indent and bullet. Each indent level moves the left edge by 20 points. WriteToFile
 * must be the last call because it disposes the graphics that the draw methods use.
 */
using System;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace TELRAVIK.UpdateWizard.Common
{
    /// <summary>
    /// A PDF document in "DejaVu Sans" on A4 pages; text is wrapped to the page width and a new
    /// page starts when the current one is full.
    /// </summary>
    public class PdfWriter : IFileWriter
    {
        private const string FontName = "DejaVu Sans";
        private const double Margin = 50;
        private const double IndentWidth = 20;
        /// <summary>
        /// The bullet carries a trailing space, and its measured width becomes the hanging indent
        /// of bulleted text.
        /// </summary>
        private const string Bullet = "\u2022 ";
        private readonly PdfDocument document = new PdfDocument();
        private PdfPage page;
        private XGraphics graphics;
        /// <summary>
        /// The cursor counts points down from the page top and is reset to Margin on every new
        /// page.
        /// </summary>
        private double y;
        private int indent;

        public PdfWriter()
        {
            NewPage();
        }

        public void DrawText(string text, FileWriterStyle style)
        {
            Write(text, style, false);
        }

        public void DrawParagraph(string text, FileWriterStyle style)
        {
            DrawParagraph(text, style, false);
        }

        public void DrawParagraph(string text, FileWriterStyle style, bool bulleted)
        {
            XFont font = Write(text, style, bulleted);
            // Adds half a line of the paragraph's font below it as spacing.
            y += font.GetHeight() / 2;
        }

        public void DrawDivisionLine(bool heavy)
        {
            // A heavy rule takes a 12-point band and a light one 8, with the line drawn through
            // the middle of the band.
            double height = heavy ? 12 : 8;
            Reserve(height);
            XPen pen = heavy ? new XPen(XColors.Black, 1.5) : new XPen(XColors.Gray, 0.5);
            graphics.DrawLine(pen, Margin, y + height / 2, page.Width.Point - Margin, y + height / 2);
            y += height;
        }

        public void IncreaseIndent()
        {
            indent++;
        }

        public void DecreaseIndent()
        {
            // The indent is clamped at zero, so extra decreases never move text left of the
            // margin.
            indent = Math.Max(0, indent - 1);
        }

        public void WriteToFile(string path)
        {
            // The last page's graphics are released before the document is saved.
            graphics.Dispose();
            document.Save(path);
        }

        private static XFont GetFont(FileWriterStyle style)
        {
            switch (style)
            {
                case FileWriterStyle.Title:
                    return new XFont(FontName, 13, XFontStyle.Bold);
                case FileWriterStyle.Notice:
                    return new XFont(FontName, 9);
                default:
                    return new XFont(FontName, 10);
            }
        }

        private XFont Write(string text, FileWriterStyle style, bool bulleted)
        {
            XFont font = GetFont(style);
            XBrush brush = style == FileWriterStyle.Notice ? XBrushes.DimGray : XBrushes.Black;
            double left = Margin + indent * IndentWidth;
            // Text after a bullet starts past the bullet's width, so wrapped lines align under the
            // first word rather than the bullet.
            double textLeft = bulleted ? left + graphics.MeasureString(Bullet, font).Width : left;
            // On an A4 page about 595 points wide, indent 1 without a bullet gives left 70 and
            // width 595 - 50 - 70 = 475.
            double width = page.Width.Point - Margin - textLeft;
            double height = font.GetHeight();
            bool first = true;
            foreach (string line in PlaintextWriter.Wrap(text, s => graphics.MeasureString(s, font).Width <= width))
            {
                // Reserving per line lets a paragraph split across pages instead of moving as a
                // whole.
                Reserve(height);
                // Only the first wrapped line gets the bullet.
                if (bulleted && first)
                {
                    graphics.DrawString(Bullet, font, brush, left, y, XStringFormats.TopLeft);
                }
                graphics.DrawString(line, font, brush, textLeft, y, XStringFormats.TopLeft);
                y += height;
                first = false;
            }
            return font;
        }

        /// <summary>
        /// Starts a new page when the given height no longer fits on this one.
        /// </summary>
        private void Reserve(double height)
        {
            // On an A4 page about 842 points high the limit is 792, so y 785 plus 12 gives 797 and
            // starts a new page.
            if (y + height > page.Height.Point - Margin)
            {
                graphics.Dispose();
                NewPage();
            }
        }

        private void NewPage()
        {
            page = document.AddPage();
            graphics = XGraphics.FromPdfPage(page);
            y = Margin;
        }
    }
}
