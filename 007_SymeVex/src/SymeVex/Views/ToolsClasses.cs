/*
 * Declares three enums and no logic. Each numbers its members from zero in declaration order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Security.Cryptography;
using SymeVex.Views;

namespace SymeVex.Views
{
    public enum LandevelMobileDataTypes { Text, Date, Numeric, Qty, Amount, Rate, Combo }
    /// <summary>
    /// UserRoleId is 0 and EditDays is 26. The Can members take their values only from their
    /// position, so reordering renumbers them.
    /// </summary>
    public enum UserRightsCols
    {
        UserRoleId, MenuItemName, MenuItemCaption, MenuItemId, VS, TransId, VN, RNo, ScreenType,
        MenuItemTypeId, Module, CanCancel, CanView, CanSave, CanEdit, CanPrintDesign, CanPrint, CanReprint,
        CanConfiguration, CanExport, CanEmail, CanDelete, LockDays, CanEditAuth, CanDeleteAuth, Import, EditDays
    }
    public enum MenuConfigCols { MenuItemName, MenuItemCaption, MenuItemId, MenuItemParentId, Module, Hide }

}
