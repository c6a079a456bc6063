/*
 * Routes the button clicks of a report grid. In the header, only the View button is passed to the
 * DynamicUserReports base, and any other header button does nothing. In the body, four named
 * action columns each open a dialog on the clicked DataRow and then refresh the grid summary, and
 * every other body button is handed to the base. RestoreDefaultConfig rebuilds the default layout
 * from AutoSR_CRMOpenSEDesign for the menu item id saved at construction.
 */
using DevExpress.Xpf.Grid;
using PelbeRio.ShowRoom.SRCRM;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Data;
using System.Windows;
using CalroVio;
using CalveRel;
using CalveRel.Constants;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_CRMOpenSEDesignUC : DynamicUserReports
    {
        /// <summary>
        /// Kept only so RestoreDefaultConfig can rebuild the default design for the same menu item.
        /// </summary>
        int menuItemId;
        public AutoSR_CRMOpenSEDesignUC(int fmmenuItemId, LandevelUserReportData reportData, LandevelMenuItemData fmData) : base(fmmenuItemId, reportData, fmData)
        {
            menuItemId = fmmenuItemId;
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column is ignored, and so is any header column other than View; neither
            // reaches the base handler.
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                // Column names are matched with exact, case-sensitive string equality, so a column
                // named "followupdatechange" would fall through to the base handler.
                if (columnData.ColumnName == "FollowUpDateChange")
                {
                    FollowupDateChangeProcess(rowData);
                }
                else if (columnData.ColumnName == "ExecutiveAllocation")
                {
                    ExecutiveAllocationProcess(rowData);
                }
                else if (columnData.ColumnName == "EnquiryLevelChange")
                {
                    EnquiryLevelChangeProcess(rowData);
                }
                else if (columnData.ColumnName == "CancelEnquiry")
                {
                    CancelEnquiryProcess(rowData);
                }
                else
                {
                    base.BodyButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        private void CancelEnquiryProcess(DataRow rowData)
        {
            // The dialog is built from the row, UpdateSummary runs once its constructor returns,
            // and the dialog is disposed when the using block ends; the other three action methods
            // follow the same order.
            using (new CRMCancelEnquiryUC(rowData))
            {
                _design.UpdateSummary();
            }
        }

        private void EnquiryLevelChangeProcess(DataRow rowData)
        {
            using (new EnquiryLevelChangeUC(rowData))
            {
                _design.UpdateSummary();
            }
        }

        private void ExecutiveAllocationProcess(DataRow rowData)
        {
            using (new ExecutiveAllocationUC(rowData))
            {
                _design.UpdateSummary();
            }
        }

        private void FollowupDateChangeProcess(DataRow rowData)
        {
            using (new FollowupDateChangeUC(rowData))
            {
                _design.UpdateSummary();
            }
        }

        public override object RestoreDefaultConfig()
        {
            return new AutoSR_CRMOpenSEDesign().ReportDesign(menuItemId);
        }
    }
}
