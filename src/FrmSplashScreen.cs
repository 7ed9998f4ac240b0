using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.UpdateView.Properties;

namespace TELRAVIK
{
    /// <summary>
    /// Borderless start-up window with the logo and the service name, shown on the UI thread
    /// until the main window appears.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        private static FrmSplashScreen splash;

        private FrmSplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(340, 90);

            PictureBox logo = new PictureBox();
            logo.Image = Resources.us_logo;
            logo.SizeMode = PictureBoxSizeMode.CenterImage;
            logo.Dock = DockStyle.Left;
            logo.Width = 80;
            Label nameLabel = new Label();
            nameLabel.Text = Resources.UpdateServiceDialogTitle;
            nameLabel.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            nameLabel.Dock = DockStyle.Fill;
            Controls.Add(nameLabel);
            Controls.Add(logo);
        }

        public static void ShowSplashScreen()
        {
            if (splash == null)
            {
                splash = new FrmSplashScreen();
                splash.Show();
                // Painted now: no message loop runs until the main window starts one.
                splash.Refresh();
            }
        }

        /// <summary>
        /// Does nothing when no splash screen is shown.
        /// </summary>
        public static void HideSplashScreen()
        {
            if (splash != null)
            {
                splash.Close();
                splash = null;
            }
        }
    }
}
