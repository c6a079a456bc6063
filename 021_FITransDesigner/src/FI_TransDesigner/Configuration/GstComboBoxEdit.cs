/*
 * Closes the DevExpress combo box popup in Normal mode after an item click.
 */
using DevExpress.Xpf.Editors;

namespace FI_TransDesigner.Configuration
{
    public class GstComboBoxEdit : ComboBoxEdit
    {
        protected override void ClosePopupOnClick()
        {
            ClosePopup(PopupCloseMode.Normal);
        }
    }

}
