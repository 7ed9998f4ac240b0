using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace TELRAVIK.UpdateWizard.UpdateView.Controls
{
    /// <summary>
    /// Simple LabelControl subclass that exposes whether users want to view a
    /// URL related user interface element.
    /// </summary>
    public class HyperlinkControl : LabelControl
    {
        public HyperlinkControl()
        {
            // This object is installed below, through reflection, as the parent appearance of
            // base.Appearance. If the private field "parentAppearance" does not exist, GetField
            // returns null and the constructor throws.
            AppearanceObject appearance = new AppearanceObject();
            appearance.Font = new Font(appearance.Font, FontStyle.Underline);
            appearance.ForeColor = Color.Blue;

            // the Label.Applyappearence only assigns _CURRENT_ appearance. Changing the appearance after PaintStyle has been
            // assigned requires changing the underlying list so that the ViewInfo() can get the proper styling hooked.
            typeof(AppearanceObject).GetField("parentAppearance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(
                base.Appearance,
                appearance);
        }


        #region Custom implementation events

        /// <summary>
        /// ClickHyperlink occurs when the hyperlink is clicked.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the hyperlink is clicked.")]
        public event System.EventHandler ClickHyperlink;

        #endregion


        #region Mouse Event Handlers

        /// <summary>
        /// This method raises the ClickHyperlink event when the control is left-clicked on.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The base call runs first, so ordinary MouseClick subscribers see every click,
            // including clicks outside the text.
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left)
            {
                // Only a left click inside the text rectangle raises ClickHyperlink. Clicks on
                // padding or empty space do not.
                if (ViewInfo.TextRect.Contains(e.Location))
                {
                    // call the handler method
                    OnClickHyperlink(e);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            UpdateCurrentCursor(e.Location);
            base.OnMouseMove(e);
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The cursor is refreshed on press as well as on move, so it matches the clickable
            // area at both times.
            UpdateCurrentCursor(e.Location);
            base.OnMouseDown(e);
        }
        #endregion

        #region  Protected event handlers

        protected virtual void OnClickHyperlink(EventArgs e)
        {
            // With no subscribers the event is null, so it is only raised when at least one
            // handler is attached.
            if (this.ClickHyperlink != null)
            {
                ClickHyperlink(this, e);
            }
        }

        #endregion

        #region Private methods

        private void UpdateCurrentCursor(Point location)
        {
            // The hand cursor covers the same area that raises ClickHyperlink, namely the text
            // rectangle. Elsewhere the control's default cursor is shown.
            Cursor.Current = ViewInfo.TextRect.Contains(location) ? Cursors.Hand : DefaultCursor;
        }

    
        #endregion
    }
}
