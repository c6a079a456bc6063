/*
 * Subclasses the WPF CheckBox without adding any state or behaviour.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    public class ReportCheckBox : CheckBox
    {
        public ReportCheckBox()
        {
        }
    }
}
