/*
 * Declares one enum and no logic. Its members take implicit values from zero in declaration order,
 * and the trailing comma after View adds no member.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SymeVex.Views;
using SymeVex.ToolReports;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Inserting or removing a member shifts the value of every later one. Any code that stores or
    /// casts these as integers would then read a different name for the same number.
    /// </summary>
    public enum ToolReportCols
    {
        UserName, Password, UserRole, VoucherSeriesText, Code, Description, MaxDiscountRate, ApplicableBranches,
        UserStatus, UserRoleStatus, Selected, TransactionName, TransId, VoucherNo, CreatedUser, CreatedDate, CreatedTime,
        ContraAccount, EditedUser, EditedDate, EditedTime, DeletedUser, DeletedDate, DeletedTime, UserMenuItem,
        BaseMenuItem, PostionMenuItem, ParentMenuItem, UserMenuItemId, Date, RefBillNo, RefBillDate, Remarks,
        /// <summary>
        /// Numbering runs on across the wrapped lines. BillValue, the first member here, is 33
        /// because 33 members come before it.
        /// </summary>
        BillValue, EffectiveFrom, Currency, ExchangeRate, ExchangeRateType, User, VS, VN, ReportName, SubModule, Position, UseSp, SPName, btnQuery, Query, btnReportOptions, ReportOptions, btnReportColumns, ReportColumns,
        Delete, btnDelete, ColumnName, Caption, DataType, MstType, MultiSelection, Width, Compare, EntityId, OldValue,
        NewValue, MenuItemId, Party, Value, UserId, Module, Menu, MenuType, UserRoleTypeId, Comments, Reason,MstId,
        Name, VoucherTypeId, ExecutiveId, CancelledUser, CancelledDate, CancelledTime,Status, AuthUserId,
        ClearData, FromDate, ToDate, View,
    }
}
