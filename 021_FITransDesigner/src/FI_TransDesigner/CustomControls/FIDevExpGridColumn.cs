/*
 * A grid column whose filter popup is a checked list. Because
 * ShowAllTableValuesInCheckedFilterPopup is False, the list omits values absent from rows other
 * columns' filters keep.
 */
using DevExpress.Xpf.Grid;

namespace FI_TransDesigner.CustomControls
{
    public class FIDevExpGridColumn : GridColumn
    {
        public FIDevExpGridColumn()
        {
            this.FilterPopupMode = DevExpress.Xpf.Grid.FilterPopupMode.CheckedList;
            this.ShowAllTableValuesInCheckedFilterPopup = DevExpress.Utils.DefaultBoolean.False;
        }

    }
}
