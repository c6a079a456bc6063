/*
 * Shows a saved report's query text and stored-procedure name in header boxes that UserReportsUC
 * fills. The Notepad header button passes the current Query text to a
 * NarrationShortCutKeyForBodyUC control, labelled "Query".
 */
using TeltaZa.ControlFactory.CustomControls;
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using SymeVex.ToolReports.Designs;
using System.Windows;

namespace SymeVex.ToolReports.Views
{
    public class UserGenerationReportQueryUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        public UserGenerationReportQueryUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }

        /// <summary>
        /// The base handler runs after the Notepad step and for every other button too.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Notepad")
            {
                NotepadCallingProcess(rowData);
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Does nothing when rowData is null. Otherwise it reads the "Query" header value and
        /// passes it, with the caption "Query", to the constructor. The new object is not stored.
        /// </summary>
        private void NotepadCallingProcess(DynamicReportDataObject rowData)
        {
            if (rowData != null)
            {
                NarrationShortCutKeyForBodyUC nsc = new NarrationShortCutKeyForBodyUC(rowData.GetStringResultOfMember("Query"), "Query");
            }
        }

        private void QueryVisibilityCollapsedProcess()
        {

        }
    }
}
