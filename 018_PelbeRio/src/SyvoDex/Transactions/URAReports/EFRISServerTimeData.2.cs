using System.Windows;
using System.Windows.Controls;
using FI_CommonLib.Helpers;
using FI_CommonLib.InstantData;
using BelveLin.Helpers;
using BelveLin.ReportsLookup;
using CalroVio.Enums;
using FI_ExceptionLib.ExceptionHandler;
using CalveRel;
using CalveRel.Common_Tables;
using CalveRel.Constants;
using CalveRel.Printing;
using CalveRel.TransTables;
using FI_ModelsLib.Enums;
using GarbeVik.Base;
using GarbeVik.PrintingHelpers;
using GarbeVik.RptConverters;
using GarbeVik.RptData;
using GarbeVik.XL;
using FI_SessionLib.Constants;
using FI_TransDesigner.Converters;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_URALib.UserRights;
using LandevelTrans.FI_ModelsLib.Common_Tables;
using ToolTip = System.Windows.Controls.ToolTip;

namespace SyvoDex.Transactions.URAReports
{
    /// <summary>
    /// Holds the time value as text. The field starts as an empty string rather than null, so
    /// readers can use it without a null check.
    /// </summary>
    public class EFRISServerTimeData
    {
        public string currentTime = string.Empty;
    }
}
