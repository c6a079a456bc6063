/*
 * Lets a LookUpEdit's popup open only right after a key press or a default-button click: those
 * handlers raise a one-shot flag and call ShowPopup, and the PopupOpening handler cancels any
 * opening that finds the flag down.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid.LookUp;

namespace GarbeVik.Helpers
{
    public class ReportLookupPopupBehavior : DevExpress.Mvvm.UI.Interactivity.Behavior<LookUpEdit>
    {
        /// <summary>
        /// One-shot permission, cleared by the first opening that uses it.
        /// </summary>
        bool allowPopup = false;

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PopupOpening += AssociatedObject_PopupOpening;
            this.AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
            this.AssociatedObject.DefaultButtonClick += AssociatedObject_DefaultButtonClick;
        }

        private void AssociatedObject_DefaultButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            allowPopup = true;
            this.AssociatedObject.ShowPopup();
        }

        private void AssociatedObject_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            allowPopup = true;
            this.AssociatedObject.ShowPopup();
        }

        private void AssociatedObject_PopupOpening(object sender, OpenPopupEventArgs e)
        {
            if (!allowPopup)
            {
                e.Cancel = true;
                return;
            }
            allowPopup = false;
        }
    }

}
