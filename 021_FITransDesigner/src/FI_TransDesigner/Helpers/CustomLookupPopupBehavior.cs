/*
 * Stops a LookUpEdit from opening its popup on its own and lets it open only after a
 * default-button click or a key press. Both handlers set a one-time flag and call ShowPopup.
 * PopupOpening uses up the flag, so any opening that was not just requested this way is cancelled.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;
using System.Windows;
using System.Windows.Input;

namespace FI_TransDesigner.Helpers
{
    public class CustomLookupPopupBehavior : Behavior<LookUpEdit>
    {
        /// <summary>
        /// Set just before an allowed ShowPopup call and cleared by the first opening that follows.
        /// </summary>
        bool allowPopup;
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PopupOpening += AssociatedObject_PopupOpening;
            this.AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.DefaultButtonClick += AssociatedObject_DefaultButtonClick;
        }

        private void AssociatedObject_DefaultButtonClick(object sender, RoutedEventArgs e)
        {
            allowPopup = true;
            this.AssociatedObject.ShowPopup();
        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            allowPopup = true;
            this.AssociatedObject.ShowPopup();
        }

        private void AssociatedObject_PopupOpening(object sender, OpenPopupEventArgs e)
        {
            // Cancelling here blocks openings started by the editor itself, such as focus or
            // typing paths not routed through the handlers above.
            if (!allowPopup)
            {
                e.Cancel = true;
                return;
            }
            allowPopup = false;
        }
    }
}
