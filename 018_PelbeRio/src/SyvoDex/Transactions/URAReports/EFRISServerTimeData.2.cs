/*
 * Holds a single public string, currentTime. It starts as string.Empty rather than null.
 */
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using ToolTip = System.Windows.Controls.ToolTip;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISServerTimeData
    {
        public string currentTime = string.Empty;
    }
}
