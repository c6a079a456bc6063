/*
 * Declares three enums and no logic. Each member's integer value comes from its position, starting
 * at zero.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Xpf.Core;

namespace JalveRio.Views
{
    public enum FtoolCols
    {
        ButtonName, SPName, TabName, GettingQueryId, OnScreenOpen, EntityId, Save, Clear, Id, MenuItemId,
        /// <summary>
        /// Numbering carries over from the line above, so FillingQueryId is 10 and
        /// RequiredSingleSelection is 16.
        /// </summary>
        FillingQueryId, BButtonName, Position, Caption, Module, MenuItemName, RequiredSingleSelection
    }
    public enum ViewEnums
    {
        ColumnName, Caption, DataType, Position, Width, TableName, TableColumnName
    }
    public enum FKeysCols { EntityId, ColumnName, KeyValue, TabName, IsAltKeyDown, IsCltrKeyDown }
}
