/*
 * CheckBox subclass whose constructor adds nothing to the base control.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class CustomCheckBox : CheckBox
    {
        public CustomCheckBox()
        {
        }
    }
}
