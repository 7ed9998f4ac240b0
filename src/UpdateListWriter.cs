/*
 * Renders a list of updates through an IFileWriter and then saves the result to the given file. A
 * title and a divider open the document. Each update gets its name, a downloaded note or its
 * formatted size, a description, indented notification titles and a closing divider. A final
 * divider follows, then the single WriteToFile call.
 */
using System;
using System.Collections.Generic;
using TELRAVIK.UpdateWizard.Common;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    public class UpdateListWriter
    {
        public static void WriteFile(String filename, IEnumerable<UpdateBase> updates, IFileWriter writer)
        {
            writer.DrawText(Resources.UpdateServiceDialogTitle, FileWriterStyle.Title);
            writer.DrawDivisionLine(true);
            foreach (UpdateBase update in updates)
            {
                writer.DrawText(update.GetDisplayName(), FileWriterStyle.Title);

                if (update.Downloaded)
                {
                    writer.DrawText(Resources.Downloaded, FileWriterStyle.Normal);
                }
                else
                {
                    // StringUtils turns a zero or unparseable size into the unknown-size text
                    // instead of a number.
                    writer.DrawText(String.Format(Resources.DownloadSize, StringUtils.BytesToFormattedString(update.GetSizeForDisplay())), FileWriterStyle.Normal);
                }

                writer.DrawParagraph(ResourceUtils.GetUpdateDisplayDescription(update), FileWriterStyle.Description);

                // This call and DecreaseIndent must pair, so every update's heading starts at the
                // same indent level.
                writer.IncreaseIndent();
                foreach (Notification notification in update.Notifications)
                {
                    writer.DrawParagraph(ResourceUtils.GetNotificationTitle(notification), FileWriterStyle.Notice, true);
                }
                writer.DecreaseIndent();

                writer.DrawDivisionLine(false);
            }

            writer.DrawDivisionLine(true);

            writer.WriteToFile(filename);
        }
    }
}
