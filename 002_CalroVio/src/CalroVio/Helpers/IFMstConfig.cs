/*
 * Contract for two members that each take an event sender and return a WPF UserControl.
 */
using System.Windows.Controls;

namespace CalroVio.Helpers
{
    public interface IFMstConfig
    {
        UserControl GetTransConfigBtnClick(object sender);
        UserControl GetTransConfigRestoreClick(object sender);
    }
}
