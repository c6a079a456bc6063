/*
 * Untyped contracts for grid context-menu clicks, row-delete checks, and int-returning menu-item
 * clicks.
 */
namespace ZenviRex.Controls
{
    public interface IFContextMenu
    {
        object MenuItemClick(object sender, object gridControl);

        bool RowDeleteValidations(object rowData);
    }

    public interface IMenuItem
    {
        int MenuItemClickEvent(object sender);
    }
}
