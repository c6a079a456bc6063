/*
 * A report control that passes its construction and header button handling straight to
 * DynamicUserReports. The report's columns, options and query come entirely from the
 * LandevelUserReportData passed in.
 */
using System.Windows;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions
{
    public class ZRAUpdatedImportsReportUC : DynamicUserReports
    {
        public ZRAUpdatedImportsReportUC(int menuItemId,LandevelUserReportData reportData) : base(menuItemId, reportData, true)
        {
            
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            base.HeaderButtonProcess(sender, e,columnData, rowData);
           
        }
       
    }
    
}
