/*
 * Builds a searchable grid of barcodes with per-row action buttons on top of DynamicUserReports.
 * ReportDesign creates the option bar and grid columns statically, and the base constructor
 * receives them. Header buttons are dispatched by column name: the barcode search and the full
 * listing share Show, which reads the typed text from the option dictionary. Row buttons open an
 * editing window for the clicked row, and most of them then rerun the search so the grid shows the
 * change. Any column that is not handled here falls through to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using BelveLin.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using GarbeVik;
using GarbeVik.Models;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Barcodes master (menu 8405, and 9987 "Create Batch Or Barcode Master Data In Main Server"),
    /// after the FMCG batches master: the barcodes with their batch, product, attributes and rates
    /// (FBarcodeMst, FBRates), found by barcode (Find) or all of them (All). New opens the new barcode
    /// window for the chosen branch; each row's buttons open the barcode's rates, attributes, rename
    /// and offers windows. Opened for the main server (isOffline), new barcodes are created in the
    /// main server through the offline batch helper, and Sync Barcode Data sends the branch's
    /// barcodes there and takes the server's back.
    /// </summary>
    public class BarcodeMstUC : DynamicUserReports
    {
        /// <summary>
        /// These strings serve as both the grid column names and the case labels in
        /// BodyButtonProcess, so the two must stay equal.
        /// </summary>
        private const string Rates = "Rates", Attributes = "Attributes", Rename = "Rename", Offers = "Offers";
        private readonly bool _isOffline;

        /// <summary>
        /// ReportDesign takes isOffline as an argument because it runs for the base constructor
        /// call, before _isOffline is assigned.
        /// </summary>
        public BarcodeMstUC(LandevelMenuItemData fmData, bool isOffline) : base(fmData.MenuItemId, ReportDesign(isOffline), fmData)
        {
            _isOffline = isOffline;
        }

        internal const string BarcodesQuery = @"select fb.Barcode as Barcodes, fb.BarcodeId as BarcodeId, r.BId as BId, dbo.MstName(fb.ProductId) as Product,
dbo.MstName(fb.BrandId) as Brand, dbo.MstName(fb.CategoryId) as Category, dbo.MstName(fb.SubCategoryId) as SubCategory, dbo.MstName(fb.TypeId) as Type,
dbo.MstName(fb.ColourId) as Colour, dbo.MstName(fb.SizeId) as Size, fb.StyleNo as StyleNo, fb.DesignNo as DesignNo, fb.PartNo as PartNo,
r.MRP as MRP, r.RSP as RSP, r.PRate as PRate, r.WSP as WSP, r.OSP as OSP, r.TokenRate as TokenRate, r.TokenAmt as TokenAmt, fb.ExpiryDate as ExpiryDate
from dbo.FBarcodeMst fb join dbo.FBRates r on r.BarcodeId = fb.BarcodeId
where @Barcode = '' or fb.Barcode like '%' + @Barcode + '%'
order by fb.Barcode, r.BId";

        private static LandevelUserReportData ReportDesign(bool isOffline)
        {
            var options = new List<LandevelReportColumnsData>();
            // Position = options.Count gives each option its index when it is added: Barcode 0,
            // Find 1, All 2, Clear 3, Branch 4, New 5, and Sync 6 when present.
            options.Add(new LandevelReportColumnsData { ColumnName = BarcodesMstEnum.HBarcode.ToString(), DataType = LandevelDataTypes.String.ToString(), Caption = "Barcode", Position = options.Count, Width = 250 });
            foreach (BarcodesMstEnum button in new[] { BarcodesMstEnum.Find, BarcodesMstEnum.All, BarcodesMstEnum.Clear })
            {
                options.Add(new LandevelReportColumnsData { ColumnName = button.ToString(), DataType = LandevelDataTypes.ButtonEdit.ToString(), Position = options.Count, Width = 60 });
            }
            options.Add(new LandevelReportColumnsData { ColumnName = BarcodesMstEnum.BranchId.ToString(), DataType = "Combo", Caption = "Branch", Position = options.Count, Width = 180, MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Branches) } });
            options.Add(new LandevelReportColumnsData { ColumnName = BarcodesMstEnum.New.ToString(), DataType = LandevelDataTypes.ButtonEdit.ToString(), Position = options.Count, Width = 60 });
            // The sync column exists only in this design, so the SyncBarcodeData branch in
            // HeaderButtonProcess can only fire when the screen is opened with isOffline.
            if (isOffline)
            {
                options.Add(new LandevelReportColumnsData { ColumnName = BarcodesMstEnum.SyncBarcodeData.ToString(), Caption = "Sync Barcode Data", DataType = LandevelDataTypes.ButtonEdit.ToString(), Position = options.Count, Width = 130 });
            }

            var columns = new List<LandevelReportColumnsData>();
            AddColumn(columns, FCols.Barcodes.ToString(), LandevelDataTypes.String.ToString(), "Barcode", false);
            // Barcode Id and Batch Id are hidden in the grid but stay in each row's data that the
            // row buttons receive.
            AddColumn(columns, FCols.BarcodeId.ToString(), LandevelDataTypes.String.ToString(), "Barcode Id", true);
            AddColumn(columns, FCols.BId.ToString(), LandevelDataTypes.String.ToString(), "Batch Id", true);
            foreach (string attribute in new[] { "Product", "Brand", "Category", "SubCategory", "Type", "Colour", "Size", "StyleNo", "DesignNo", "PartNo" })
            {
                AddColumn(columns, attribute, LandevelDataTypes.String.ToString(), attribute, false);
            }
            foreach (string rate in new[] { "MRP", "RSP", "PRate", "WSP", "OSP", "TokenRate", "TokenAmt" })
            {
                AddColumn(columns, rate, LandevelDataTypes.Money.ToString(), rate, false);
            }
            AddColumn(columns, CYRARELColNames.ExpiryDate.ToString(), LandevelDataTypes.Date.ToString(), "Expiry Date", false);
            foreach (string button in new[] { Rates, Attributes, Rename, Offers })
            {
                AddColumn(columns, button, LandevelDataTypes.Button.ToString(), button, false);
            }
            return new LandevelUserReportData { reportOptionsList = options, reportColumnsList = columns, Query = BarcodesQuery };
        }

        /// <summary>
        /// Positions come from the current count, so columns keep their add order. Every column is
        /// 100 wide.
        /// </summary>
        private static void AddColumn(List<LandevelReportColumnsData> columns, string name, string type, string caption, bool hidden)
        {
            columns.Add(new LandevelReportColumnsData { ColumnName = name, DataType = type, Caption = caption, Position = columns.Count, Width = 100, IsHidden = hidden });
        }

        /// <summary>
        /// Returns null when there is no option data or when the key is absent, because TryGetValue
        /// sets value to null on a miss.
        /// </summary>
        private object Option(BarcodesMstEnum option)
        {
            object value = null;
            if (reportData._reportOptData != null)
            {
                reportData._reportOptData._MyDict.TryGetValue(option.ToString(), out value);
            }
            return value;
        }

        /// <summary>
        /// The barcodes holding the Barcode option's text, or every barcode.
        /// </summary>
        private void Show(bool all)
        {
            // With all set, the option is not read, so the text becomes empty and the query
            // returns every barcode.
            object barcode = all ? null : Option(BarcodesMstEnum.HBarcode);
            string text = Convert.ToString(barcode);
            // A combo-style value is shown by its Name rather than by Convert.ToString of the
            // object.
            if (barcode is ReportCMD)
            {
                text = ((ReportCMD)barcode).Name;
            }
            // Name can be null, so the text is normalised to empty; the query's @Barcode = '' test
            // then lists everything.
            if (string.IsNullOrEmpty(text))
            {
                text = string.Empty;
            }
            // The text is trimmed, so " 12 " searches for "12". It is passed as a parameter, not
            // joined into the SQL.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(new ParameterizedQuery(BarcodesQuery) { Parameters = { { "@Barcode", text.Trim() } } });
            _design.SetBodyDataSource(dt);
            // The summary is recalculated after the new data source is set, so it reflects the new
            // rows.
            _design.UpdateSummary();
        }

        public override bool ViewReport()
        {
            Show(false);
            return true;
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null columnData or an unmatched column name goes to the base handler below.
            if (columnData != null)
            {
                if (columnData.ColumnName == BarcodesMstEnum.Find.ToString())
                {
                    Show(false);
                    return;
                }
                if (columnData.ColumnName == BarcodesMstEnum.All.ToString())
                {
                    Show(true);
                    return;
                }
                if (columnData.ColumnName == BarcodesMstEnum.Clear.ToString())
                {
                    ClearReport();
                    return;
                }
                if (columnData.ColumnName == BarcodesMstEnum.New.ToString())
                {
                    NewBarcode();
                    return;
                }
                if (columnData.ColumnName == BarcodesMstEnum.SyncBarcodeData.ToString())
                {
                    // The grid is not refreshed after the sync.
                    new OfflineBatchHelper().BarcodesSyncProcessFromBranchToServer1(true, null, null);
                    return;
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        private void NewBarcode()
        {
            object branch = Option(BarcodesMstEnum.BranchId);
            // When no branch is chosen, 0 is passed to the new barcode window.
            long branchId = 0;
            if (branch is ReportCMD)
            {
                branchId = ((ReportCMD)branch).Id;
            }
            // All the work is done by the constructor; the using only disposes the object once it
            // returns, and the grid is not refreshed afterwards.
            using (new CreateBarcodeWinUC(branchId, null, 1, false, _isOffline))
            {
            }
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null && rowData != null)
            {
                switch (columnData.ColumnName)
                {
                    // After Rates, Attributes or Rename, ViewReport reruns the search with the
                    // current Barcode text so the edit shows. Offers returns without a refresh.
                    case Rates:
                        using (new CYRARELBarcodesRatesUpdationUC(rowData)) { }
                        ViewReport();
                        return;
                    case Attributes:
                        using (new CYRARELBarcodeAttributesUpdationUC(rowData)) { }
                        ViewReport();
                        return;
                    case Rename:
                        using (new CYRARELBarcodeRenameUC(rowData)) { }
                        ViewReport();
                        return;
                    case Offers:
                        using (new CYRARELBarcodesOffersUC(rowData)) { }
                        return;
                }
            }
            // A null row or column, or any other column name, goes to the base handler.
            base.BodyButtonProcess(sender, e, columnData, rowData);
        }
    }
}
