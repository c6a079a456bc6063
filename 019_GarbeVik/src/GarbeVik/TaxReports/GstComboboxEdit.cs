/*
 * Combo box editor that overrides click-to-close handling to close its popup in normal mode.
 */
using System.Drawing.Drawing2D;

namespace GarbeVik.TaxReports
{
    public class GstComboBoxEdit : DevExpress.Xpf.Editors.ComboBoxEdit
    {
        protected override void ClosePopupOnClick()
        {
                // Replaces the base click behaviour, since the base ClosePopupOnClick is not
                // called.
                base.ClosePopup(DevExpress.Xpf.Editors.PopupCloseMode.Normal); 
        }
    }
}
