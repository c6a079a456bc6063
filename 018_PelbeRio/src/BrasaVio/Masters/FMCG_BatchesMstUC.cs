using System;
using System.Data;
using System.Windows;
using BrasaVio.Transactions;
using BrasaVio.Transactions.Models;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using GarbeVik;
using GarbeVik.Models;

namespace BrasaVio.Masters
{
    /// <summary>
    /// Batches master (menu Batches Mst, the batch properties option): the batches with their
    /// product and rates (FMCG_BatchMstReportDesign), found by batch number; each row's Properties
    /// button opens the batch properties updation and its Rename button the batch rename, which
    /// both write back into the row.
    /// </summary>
    public class FMCG_BatchesMstUC : DynamicUserReports
    {
        private const string Properties = "Properties", Rename = "Rename";

        public FMCG_BatchesMstUC(LandevelMenuItemData fmData) : base(fmData.MenuItemId, ReportDesign(), fmData)
        {
        }

        private static LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData data = new FMCG_BatchMstReportDesign().ReportDesign();
            // The batch properties updation reads every rate, the product (ItemName) and its
            // conversion factor (CF) from the row.
            data.Query = @"select b.BatchNo as BatchNo, b.BatchId as Id, dbo.MstName(r.ProductId) as Product, r.ProductId as ItemName,
ISNULL((select CAST(Weight as int) from dbo.MstBaseUnit u where u.MstId = r.ProductId), 0) as CF,
r.CasePRate, r.PiecePRate, r.PDiscRate, r.PDiscPerPiece, r.CaseSRate, r.PieceSRate, r.SDiscRate, r.SDiscPerPiece, r.PieceMRP, b.BatchId as BatchId
from dbo.Mst_FMCG_BatchesMst b
join dbo.Mst_FMCG_BatchesMstRates r on r.BatchId = b.BatchId
where b.BatchNo like '%' + @BatchNo + '%'
order by b.BatchNo";
            foreach (string button in new[] { Properties, Rename })
            {
                data.reportColumnsList.Add(new LandevelReportColumnsData { ColumnName = button, Caption = button, DataType = LandevelDataTypes.Button.ToString(), Position = data.reportColumnsList.Count, Width = 90 });
            }
            return data;
        }

        /// <summary>
        /// The batches whose number holds the text of the BatchNo option (all of them when it is
        /// empty).
        /// </summary>
        public override bool ViewReport()
        {
            object batchNo = null;
            reportData._reportOptData?._MyDict.TryGetValue(BatchMstEnum.BatchNo.ToString(), out batchNo);
            string text = batchNo is ReportCMD cmd ? cmd.Name : Convert.ToString(batchNo);
            DataTable dt = TransParameterQueryHelper.GetDataTable(reportData.Query, c => c.Parameters.Add("@BatchNo", SqlDbType.NVarChar).Value = text ?? string.Empty);
            _design.SetBodyDataSource(dt);
            _design.UpdateSummary();
            return true;
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Find")
            {
                ViewReport();
                return;
            }
            if (columnData != null && columnData.ColumnName == "Clear")
            {
                ClearReport();
                return;
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null && rowData != null && columnData.ColumnName == Properties)
            {
                new FMCGBatchPropertiesUpdationUC(rowData);
                return;
            }
            if (columnData != null && rowData != null && columnData.ColumnName == Rename)
            {
                new FMCGBatchRenameUC(rowData);
                return;
            }
            base.BodyButtonProcess(sender, e, columnData, rowData);
        }
    }
}
