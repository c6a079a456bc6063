/*
 * Declares names for the draft lookup window: draft ids, VS and VN, date range, menu item and user
 * filters, and its buttons. It also declares user-role configuration columns and a Module and
 * Report pair.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using CalroVio.Enums;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace FI_TransDesigner.OtherWindows
{
    public enum DraftEnum
    {
        DraftId,
        VS,
        VN,
        DraftNo,
        DraftDate,
        Get,
        Clear,
        GetData,
        ToDate,
        FromDate,
        MenuItemName,
        UserName,
        Select

    }

    public enum URConfigCols
    {
        UserRoleName,
        UserRoleId,
        Select,
        Label,
        Label1
    }
    public enum TransToReportEnums
    {
        Module,
        Report
    }
}
