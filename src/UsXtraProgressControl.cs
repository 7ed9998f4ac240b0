/*
 * Wraps a label and a progress bar behind three members: ProgressText, Style, and SetProgress,
 * which clamps the value before assigning it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TELRAVIK.UpdateWizard.UpdateView
{
    /// <summary>
    /// Progress view of the main window: a status text above a progress bar.
    /// </summary>
    public class UsXtraProgressControl : XtraUserControl
    {
        private readonly Label progressLabel = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();

        public UsXtraProgressControl()
        {
            progressBar.Dock = DockStyle.Top;
            progressBar.Height = 20;
            // Used only while Style is Marquee.
            progressBar.MarqueeAnimationSpeed = 50;
            progressLabel.Dock = DockStyle.Top;
            progressLabel.Height = 40;
            progressLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            Padding = new Padding(20);
            Controls.Add(progressBar);
            // Docking places the control added last first, so the label, added after the bar,
            // takes the top edge and the bar sits under it.
            Controls.Add(progressLabel);
        }

        public string ProgressText
        {
            get { return progressLabel.Text; }
            set { progressLabel.Text = value; }
        }

        public ProgressBarStyle Style
        {
            get { return progressBar.Style; }
            set { progressBar.Style = value; }
        }

        /// <summary>
        /// A value outside 0..max is clamped.
        /// </summary>
        public void SetProgress(int max, int value)
        {
            // Maximum is set before Value, and Value is clamped: with max 100, a value of 120
            // shows 100 and -5 shows 0.
            progressBar.Maximum = max;
            progressBar.Value = System.Math.Max(0, System.Math.Min(max, value));
        }
    }
}
