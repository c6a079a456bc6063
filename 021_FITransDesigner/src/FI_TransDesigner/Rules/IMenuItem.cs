/*
 * Contract for a menu item click handler that returns an int.
 */
using System.Windows.Controls;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;

namespace FI_TransDesigner.Rules
{
    public interface IMenuItem
    {
        int MenuItemClickEvent(object sender);
    }
}
