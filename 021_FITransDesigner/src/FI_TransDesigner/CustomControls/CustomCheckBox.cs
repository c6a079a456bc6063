/*
 * Plain CheckBox subclass; the constructor adds no behaviour or styling.
 */
using System.Windows.Controls;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class CustomCheckBox : CheckBox
    {
        #region CheckBoxes
        public CustomCheckBox()
        {
        }
        #endregion
    }

}
