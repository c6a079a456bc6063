/*
 * Report screen that looks up, for one chosen product, the stock balance held in each storage bin.
 * A click on the View option button reads the selected product id and builds a SQL query over the
 * stock ledger. The query is run through the offline or the online database helper, depending on
 * the session mode. A non-empty result may go through advanced band grouping and then key/value
 * group-by before it is bound to the grid. Other header buttons fall through to the base report
 * handling.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Data;
using System.Windows.Controls;

using GarbeVik;
using GarbeVik.Helpers;
using System.Windows;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel.Constants;
using BelveLin.Helpers;


namespace SyvoDex.Reports
{
    class OnlineStockSearchReportUC : DynamicUserReports
    {
        private int menuItemId = 0;
        /// <summary>
        /// Constructuring with reports run
        /// </summary>
        /// <param name="fmmenuItemId"></param>
        /// <param name="reportData"></param>
        /// <param name="withOutPivotButton"></param>
        public OnlineStockSearchReportUC(int fmmenuItemId, FusilUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton, null)
        {
            menuItemId = fmmenuItemId;
        }


        /// <summary>
        /// Header Buttonn Process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="columnData">Button Column Data </param>
        /// <param name="rowData">Rowkey Data Of the button column</param>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // When columnData is null, nothing runs, and the base handler is skipped as well.
            if (columnData != null)
            {
                // This name must match the button column "View" defined in
                // OnlineStockSearchReportDesignUC.GetOptionsList.
                if (columnData.ColumnName == "View")
                {
                    OSSViewProcess();
                    return;
                }
                // Any other button column goes to the base report's own processing.
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// Get The Process For OSS
        /// </summary>
        private void OSSViewProcess()
        {
            // The product chosen in the report options is read by its ProductId column name; a zero
            // or negative id skips the query, leaving the grid as it was.
            var id = reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.ProductId.ToString()).Id;
            if (id > 0)
            {
                // Builds one row per bin for the product. AvlQty is the summed inputs minus the
                // summed outputs. For example, ledger rows with inputs 10 and 5 and an output of 3
                // give 12. A bin where 7 came in and 7 went out nets 0, and HAVING drops it. The
                // LEFT JOIN keeps products that have no MstAttributes row, with their attribute
                // ids null. The aliases match the report's column names.
                string query = @"begin
 select dbo.MstName(sl.BarcodeId) as Product, 
 m.Code as Code,
 m.Description as Description ,
 dbo.MstName(m.ParentId) as ProductGroup,
 dbo.MstName(tbl.BranchId) as Branch,
 dbo.MstName(tbl.LocationId) as Location,
 dbo.MstName(sl.BinId) as Bin,
 dbo.MstName(ma.BrandId) as Brand ,
 dbo.MstName(ma.CategoryId) as Category ,
 dbo.MstName(ma.SubCategoryId) as SubCategory ,
 dbo.MstName(ma.TypeId) as Type ,
 dbo.MstName(ma.SubTypeId) as SubType ,
 dbo.MstName(ma.StyleId) as Style ,
 dbo.MstName(ma.VariantId) as Variant , 
 SUM(sl.InputQty) - SUM(sl.OutputQty) as AvlQty
 from dbo.FStockLedger sl
 join dbo.MstStorageBinProperties tbl on sl.BinId = tbl.MstId
 join dbo.Mst m on sl.BarcodeId = m.MstId
 left join dbo.MstAttributes ma on sl.BarcodeId = ma.MstId
 where sl.BarcodeId = " + id + @"
 group by sl.BinId,sl.BarcodeId,tbl.BranchId,tbl.LocationId,m.Code,m.Description,m.ParentId,ma.BrandId,
 ma.CategoryId,ma.SubCategoryId,ma.TypeId,ma.SubTypeId,ma.StyleId,ma.VariantId 
 Having  SUM(sl.InputQty) - SUM(sl.OutputQty) != 0
 end";

                DataTable dataTable = null;
                // A session mode of "Offline" sends the query to the sync variant of the helper.
                // Any other value uses the regular query method.
                if (LoginUserSession._dataBaseMode == "Offline")
                {
                    dataTable = new GetDataBaseResultHelper().GetDataTableByQueryForSync(query);
                }
                else
                {
                    dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                }
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Advanced grouping adds bands to the grid. It returns the table that the
                    // later steps use.
                    if (reportData.reportAdvGroupKeyData != null)
                    {
                        dataTable = new AdvGroupingHelper(reportData, dataTable, _design._gridControl).AddGridControlBands();
                    }
                    // Group-by runs only when both the key list and the value list are present and
                    // non-empty. It acts on whatever table the band step returned.
                    if (reportData.keysList != null && reportData.keysList.Count() > 0 && reportData.valuesList != null && reportData.valuesList.Count() > 0)
                    {
                        var res = new FusilUserReportsHelper();
                        dataTable = res.ReportGroupByProcess(dataTable, reportData.keysList, reportData.valuesList);
                    }
                    _design.SetBodyDataSource(dataTable);
                }
                else
                {
                    // An empty but non-null table is still bound, which clears the previous rows,
                    // and the user is told no data was found. A null table leaves the grid as it
                    // was and shows no message.
                    if (dataTable != null)
                    {
                        _design.SetBodyDataSource(dataTable);
                        _msgh.MessageBox(MessageType.Message,"Data not found for given options.");
                }
                }
            }
        }

        private void GetDataTableByQuery(long productid)
        {
    }
    }
}
