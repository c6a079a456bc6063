/*
 * Contract for handling a context menu item click and for a bool check run before a row is
 * deleted.
 */
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace FI_TransDesigner.Rules
{
    public interface IFContextMenu
    {
       
        FTransDynamicData MenuItemClick(object sender);
        bool RowDeleteValidations(FTransDynamicData rowData);
        
    }
}
