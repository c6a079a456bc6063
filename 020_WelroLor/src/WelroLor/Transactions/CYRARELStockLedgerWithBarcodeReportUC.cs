/*
 * Defines a stock ledger report with barcode printing. It has two parts: a design struct that
 * describes the report's filter options, grid columns and stored procedure, and a report control
 * built on the DynamicUserReports base. StockLedgerWithBarcodeReportDesign.ReportDesign puts
 * together a FusilUserReportData from GetReportOptionsList and GetReportColumnsList and marks it
 * to be loaded through a stored procedure. The control takes such report data in its constructor,
 * passes it to the base, keeps its own reference to it, and turns on quantity-to-print editing on
 * the inherited _design. Its header and body button overrides add no handling of their own and
 * pass every click whose column is not null to the base.
 */
using System.Windows;
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using FI_SessionLib;
using FI_TransDesigner.CustomControls;
using TellaDex;
using FI_SessionLib.Constants;
using GarbeVik.Models;
using GarbeVik;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Report control for the stock ledger with barcode report, built on the generic
    /// DynamicUserReports behaviour.
    /// </summary>
    public class CYRARELStockLedgerWithBarcodeReportUC : DynamicUserReports
    {
        /// <summary>
        /// The same report data object that is handed to the base constructor, kept here as a
        /// direct reference.
        /// </summary>
        private FusilUserReportData _reportData;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// The base constructor runs first with the same three arguments, so the steps below run on
        /// a control the base has already set up.
        /// </summary>
        public CYRARELStockLedgerWithBarcodeReportUC(int menuItemId, FusilUserReportData reportData, FusilMenuItemData fmData) : base(menuItemId, reportData, fmData)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();

            // Acts on _design, which belongs to the base class, so this call can only follow the
            // base constructor.
            _design.EnableQtyToPrintToEditMode();
        }

        /// <summary>
        /// Handles clicks on the buttons in the header, which arrive with a DynamicReportDataObject
        /// rather than a grid row. A null columnData drops the click without calling the base.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // The "View" button takes its own branch, but it calls the same base method and
                // then returns early, so its result matches the general path below.
                if(columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }

        }

        /// <summary>
        /// Handles clicks on buttons inside grid rows, which arrive with the row's DataRow. As in
        /// the header handler, a null column is ignored and every other click goes to the base.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, System.Data.DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
            
        }
    }

    /// <summary>
    /// Describes the report's layout: its filter options, its grid columns and the stored procedure
    /// that fills it. Because it is a struct, each copy has its own _menuItemId.
    /// </summary>
    public struct StockLedgerWithBarcodeReportDesign
    {
        private int _menuItemId;

        /// <summary>
        /// Builds a new FusilUserReportData on every call, so two calls return separate lists.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            // Changes only the copy of the struct this method is called on.
            this._menuItemId = menuItemId;

            // UseSP = 1 with SPName selects loading through the stored procedure named by
            // CYRARELQueriesSP.New_Get_Stock_Position.ToString(), not through a query built from
            // the columns.
            var reportData = new FusilUserReportData()
            {
                reportOptionsList = this.GetReportOptionsList(),
                reportColumnsList = this.GetReportColumnsList(),

                UseSP = 1,
                SPName = CYRARELQueriesSP.New_Get_Stock_Position.ToString(),
            };
            return reportData;
        }

        /// <summary>
        /// Returns the filter bar as four entries in this order: two date pickers, then the "View"
        /// and "BCPrint" buttons.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            var list = new List<FusilReportColumnsData>();

            // Position is read from list.Count before Add runs, so the entries get positions 0, 1,
            // 2 and 3 in the order they are added. Reordering the Add calls renumbers them.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "FromDate",
                DataType = FusilDataTypes.DateType.ToString(),
                Position = list.Count
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "ToDate",
                DataType = FusilDataTypes.DateType.ToString(),
                Position = list.Count
            });

            // The "View" button has no Caption set, unlike the date entries and "BC Print". Its
            // ColumnName is the same literal HeaderButtonProcess tests for.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = list.Count
            });

            // The ColumnName here is the literal "BCPrint", while the grid's button column below
            // takes its name from CYRARELColNames.BCPrint.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "BCPrint",
                Caption = "BC Print",
                DataType = "Button",
                Position = list.Count
            });


            return list;
        }

        /// <summary>
        /// Returns the grid's 28 columns, positioned 0 to 27 by the same list.Count rule. Columns
        /// marked IsHidden are still defined, so the stored procedure's output has a matching
        /// column for each.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            var list = new List<FusilReportColumnsData>();
            // The entry date is typed as StringType here, while the From and To filter options use
            // DateType.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.EntryDate.ToString(),
                Caption = "Date",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });
            
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.VoucherNo.ToString(),
                Caption = "Voucher No",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "BranchId",
                Caption = "Branch",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            // LocationId and BinId, just below, are defined but hidden. Branch, just above, is
            // visible.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "BinId",
                Caption = "Bin",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "Supplier",
                Caption = "Supplier",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 120
            });

            // ProductGroup sets no Caption. ShortName, Design and the price columns further down
            // leave it unset as well.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "ProductGroup",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ProductName.ToString(),
                Caption = "Product",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ShortName.ToString(),
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Design.ToString(),
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Category.ToString(),
                Caption = "Category",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.SubCategory.ToString(),
                Caption = "Sub Category",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Color.ToString(),
                Caption = "Colour",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Size.ToString(),
                Caption = "Size",
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.PartNo.ToString(),
                Caption = "Part No",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                Caption = "Design No",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Style.ToString(),
                Caption = "Style No",
                DataType = FusilDataTypes.StringType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Type.ToString(),
                Caption = "Type",
                IsHidden = true,
                DataType = FusilDataTypes.StringType.ToString(),
                Position = list.Count,
                Width = 100
            });

            // WSp takes its name from FCols. The hidden WSP column further down takes its name
            // from CYRARELColNames, so the two names come from different enums.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.WSp.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                Position = list.Count,
                Width = 100
            });

            // PCost comes from CYRARELColNames, while the columns on either side of it come from
            // FCols.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = CYRARELColNames.PCost.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.RSp.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Mrp.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                Position = list.Count,
                Width = 100
            });

            list.Add(new FusilReportColumnsData()
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            // A second wholesale price column, named from CYRARELColNames.WSP, kept hidden.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = CYRARELColNames.WSP.ToString(),
                DataType = FusilDataTypes.DecimalType.ToString(),
                IsHidden = true,
                Position = list.Count,
                Width = 100
            });

            // Balance quantity is an integer column with TotalSum set, so the grid can total it.
            // It is the 26th column, at position 25.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = "BalQty",
                Caption = "Bal Qty",
                DataType = FusilDataTypes.IntegerType.ToString(),
                Position = list.Count,
                Width = 80,
                TotalSum = true
            });

            // Holds the value from FCols.PrintCount under the caption "QtyToPrint". It is the
            // quantity the edit mode switched on in the control's constructor is named for.
            // TotalSum is set on it too.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.PrintCount.ToString(),
                Caption = "QtyToPrint",
                DataType = FusilDataTypes.IntegerType.ToString(),
                Position = list.Count,
                Width = 80,
                TotalSum = true
            });

            // The last column, at position 27: a per-row "BC Print" button. Its clicks reach
            // BodyButtonProcess along with that row's DataRow.
            list.Add(new FusilReportColumnsData()
            {
                ColumnName = CYRARELColNames.BCPrint.ToString(),
                Caption = "BC Print",
                DataType = "Button",
                Position = list.Count,
                Width = 100
            });

            // The returned list is in display order. A column added anywhere above shifts the
            // Position of every column after it by one.
            return list;
        }
    }
}
