/*
 * Builds and restores the default layout of a dynamic report screen. The control hands its menu
 * id, stored query, source column list and base menu id to the design struct. The struct returns a
 * fresh report definition holding a fixed set of filter options and a column list. That column
 * list starts with nine fixed voucher columns, then the header and body columns from the source
 * list, then computed totals that appear only when certain source columns exist, then columns
 * supplied by the shared reports helper, and lastly a Barcodes column when the base menu id is
 * zero. Grid button clicks on any non-null column are passed on to the base report.
 */
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Report control whose default layout comes from CYRARELDynamicReportDesign. It keeps the base
    /// menu id so RestoreDefaultConfig can decide whether the Barcodes column is included.
    /// </summary>
    public class CYRARELDynamicReportUC : DynamicUserReports
    {
        /// <summary>
        /// Definition passed at construction; only its Query is read back, when the default layout
        /// is rebuilt.
        /// </summary>
        private LandevelUserReportData _reportData;
        /// <summary>
        /// Source column list that RestoreDefaultConfig hands to the design struct; when it is null
        /// or empty the rebuilt layout has no report columns, only the filter options.
        /// </summary>
        public List<CalveRel.Constants.TransColumnPropertiesData> _reportColsList;
        /// <summary>
        /// Zero means the Barcodes column is added on restore; any other value leaves it out.
        /// </summary>
        int _baseMenuId;
        /// <summary>
        /// Keeps its own reference to the report data, whose Query is reused when the layout is
        /// restored; the third base argument is passed as null.
        /// </summary>
        public CYRARELDynamicReportUC(int menuItemId, LandevelUserReportData reportData,int baseMenuId) : base(menuItemId, reportData, null)
        {
            _reportData = reportData;
            _baseMenuId = baseMenuId;
        }
        /// <summary>
        /// A null column is ignored; any other column, with its row, goes to the base handler
        /// unchanged.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if(columnData != null)
            {
                string columnName = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// For a non-null column, the View button named in GetReportOptionsList and every other
        /// header button both go to the base handler; a null column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if(columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Rebuilds the layout from scratch with a new design struct. The menu id, the stored
        /// query, _reportColsList and the base menu id are passed in that order, and the new
        /// LandevelUserReportData is returned as object.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            CYRARELDynamicReportDesign reportData = new CYRARELDynamicReportDesign();
            return reportData.ReportDesign(_menuItemId, _reportData.Query, _reportColsList, this._baseMenuId);
        }
    }
    /// <summary>
    /// Assembles a report definition. Its only field is set by ReportDesign and read when columns
    /// are built, so callers go through ReportDesign rather than GetReportColumnsList alone; on a
    /// fresh instance the field is 0.
    /// </summary>
    public struct CYRARELDynamicReportDesign
    {
        int _menuItemId;
        /// <summary>
        /// Records the menu id before the object initializer runs, because GetReportColumnsList
        /// reads it. Inside the initializer the options list is built first, then the columns, then
        /// the query is attached as given.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId, string query, List<CalveRel.Constants.TransColumnPropertiesData> reportColsList, int baseMenuId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData reportData = new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(reportColsList, baseMenuId),
                Query = query,
            };
            return reportData;
        }
        /// <summary>
        /// Filter strip shown above the report. Each Position is read before its Add, so the four
        /// entries are numbered 0 to 3: the options dropdown, From Date, To Date and the View
        /// button.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> reportConfigData = new List<LandevelReportColumnsData>();
            // The dropdown's choices come from the master type id given here; only the id is set
            // on the ReportCMD.
            reportConfigData.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.ReportOptions.ToString(),
                DataType = LandevelDataTypes.MstDropDown.ToString(),
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.CYRARELReporting_Options),
                },
                Position = reportConfigData.Count
            });
            // From Date and To Date are date-time filters with captions, while the dropdown above
            // has none.
            reportConfigData.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "From Date",
                DataType = LandevelDataTypes.DateTime.ToString(),
                Position = reportConfigData.Count
            });
            reportConfigData.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "To Date",
                DataType = LandevelDataTypes.DateTime.ToString(),
                Position = reportConfigData.Count
            });
            // Its column name matches the check in HeaderButtonProcess.
            reportConfigData.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = reportConfigData.Count
            });
            return reportConfigData;
        }
        /// <summary>
        /// Builds the report grid columns. Returns an empty list when the source list is null or
        /// empty, so none of the fixed, header, body or computed columns appear.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList(List<CalveRel.Constants.TransColumnPropertiesData> reportColsList, int baseMenuId)
        {
            // One helper instance supplies the default pivot type for every column and the extra
            // columns appended near the end.
            GarbeVik.Helpers.LandevelUserReportsHelper userReports = new GarbeVik.Helpers.LandevelUserReportsHelper();
            List < LandevelReportColumnsData > reportConfigData = new List<LandevelReportColumnsData>();
            if (reportColsList != null && reportColsList.Count> 0)
            {
                // Pre-incremented below, so the nine fixed columns get positions 1 to 9 and
                // position holds 9 afterwards.
                int position = 0;
                // Voucher No is the only fixed column visible by default, with a width of 100.
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.VoucherNumber.ToString(),
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType(FCols.VoucherNumber.ToString()),
                    Caption = "Voucher No",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    Width = 100
                });
                // This and the seven fixed columns after it are hidden by default and typed as
                // strings, the created date and time included.
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "VN",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("VN"),
                    Caption = "VN",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "VS",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("VS"),
                    Caption = "VS",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "TransId",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("TransId"),
                    Caption = "TransId",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "MenuItemId",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("MenuItemId"),
                    Caption = "MenuItemId",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "MenuItemName",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("MenuItemName"),
                    Caption = "MenuItemName",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "UserName",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("UserName"),
                    Caption = "User Name",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "CreatedDate",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("CreatedDate"),
                    Caption = "Created Date",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                reportConfigData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = "CreatedTime",
                    PivotTypeCMD = userReports.SetReportsDefaultPivotType("CreatedTime"),
                    Caption = "Created Time",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = ++position,
                    IsHidden = true,
                });
                // Source entries whose Address begins with H are header fields, kept in their own
                // Position order.
                var headerColsList = reportColsList.Where(x => x.Address.StartsWith("H")).OrderBy(x => x.Position).ToList();
                reportConfigData.AddRange(new GenerateStatementHelper().GetReportColsList(headerColsList, reportConfigData.Count));
                // Entries beginning with B are body fields; entries starting with any other letter
                // are not added as columns.
                var bodyColsList = reportColsList.Where(x => x.Address.StartsWith("B")).OrderBy(x => x.Position).ToList();
                // Body columns are passed the current list count as their starting offset, so they
                // are numbered after the nine fixed columns and the header columns. Header columns
                // are likewise passed the list count, so they follow the nine fixed columns.
                reportConfigData.AddRange(new GenerateStatementHelper().GetReportColsList(bodyColsList, reportConfigData.Count));

                // Gross is added only when exactly two source entries carry BillAmount or
                // SSGAmount, e.g. one of each. It copies the hidden flag and position of the
                // SSGAmount column already in the list, so both share a position number; if none
                // is found, those two are left at their defaults.
                var gross_ssgList = reportColsList.Where(x => x.ColumnName.Equals(FCols.BillAmount.ToString()) || x.ColumnName.Equals(FCols.SSGAmount.ToString())).ToList();
                if (gross_ssgList != null && gross_ssgList.Count == 2)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "Gross",
                        Caption = "Gross",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.SSGAmount.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    // The pivot type is looked up by the new column's own name, not by the name of
                    // the column it is placed beside.
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }

                // Net needs exactly four entries among DiscountAmount and the three tax amounts.
                // Its position starts as ++position, which is 10 after the nine fixed columns, and
                // is replaced by the DiscountAmount column's position when that column is in the
                // list.
                var net_sgst_cgst_igstList = reportColsList.Where(x => x.ColumnName.Equals(FCols.DiscountAmount.ToString()) || x.ColumnName.Equals(FCols.SGSTAmount.ToString()) || x.ColumnName.Equals(FCols.CGSTAmount.ToString()) || x.ColumnName.Equals(FCols.IGSTAmount.ToString())).ToList();
                if (net_sgst_cgst_igstList != null && net_sgst_cgst_igstList.Count == 4)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "Net",
                        Caption = "Net",
                        DataType = LandevelDataTypes.Double.ToString(),
                        Position = ++position,
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.DiscountAmount.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }

                // SGST needs exactly two entries among DiscountAmount and SGSTAmount and takes its
                // hidden flag and position from the SGSTAmount column; the CGST and IGST blocks
                // below follow the same pattern with their own amount.
                var sgst_igstList = reportColsList.Where(x => x.ColumnName.Equals(FCols.DiscountAmount.ToString()) || x.ColumnName.Equals(FCols.SGSTAmount.ToString())).ToList();
                if (sgst_igstList != null && sgst_igstList.Count == 2)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "SGST",
                        Caption = "SGST",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.SGSTAmount.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }
                // Pairs DiscountAmount with CGSTAmount and copies from the CGSTAmount column.
                var cgst_sgstList = reportColsList.Where(x => x.ColumnName.Equals(FCols.DiscountAmount.ToString()) || x.ColumnName.Equals(FCols.CGSTAmount.ToString())).ToList();
                if (cgst_sgstList != null && cgst_sgstList.Count == 2)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "CGST",
                        Caption = "CGST",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.CGSTAmount.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }
                // Pairs DiscountAmount with IGSTAmount and copies from the IGSTAmount column.
                var discount_igstList = reportColsList.Where(x => x.ColumnName.Equals(FCols.DiscountAmount.ToString()) || x.ColumnName.Equals(FCols.IGSTAmount.ToString())).ToList();
                if (discount_igstList != null && discount_igstList.Count == 2)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "IGST",
                        Caption = "IGST",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.IGSTAmount.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }
                // GMD requires exactly four entries across BillAmount, SSGAmount and the two
                // discount percentage names, and is placed at the DiscountPercentageWise column.
                var gmd_discountList = reportColsList.Where(x => x.ColumnName.Equals(FCols.BillAmount.ToString()) || x.ColumnName.Equals(FCols.SSGAmount.ToString()) || x.ColumnName.Equals(FCols.DiscountPercentageWise.ToString()) || x.ColumnName.Equals(FCols.DiscountPercentage.ToString())).ToList();
                if (gmd_discountList != null && gmd_discountList.Count == 4)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "GMD",
                        Caption = "GMD",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.DiscountPercentageWise.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }

                // MRP Amount requires BillAmount and MRP together, two entries in all, and is
                // placed at the MRP column.
                var mrpAmountList = reportColsList.Where(x => x.ColumnName.Equals(FCols.BillAmount.ToString()) || x.ColumnName.Equals(FCols.MRP.ToString())).ToList();
                if (mrpAmountList != null && mrpAmountList.Count == 2)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "MRPAmount",
                        Caption = "MRP Amount",
                        DataType = LandevelDataTypes.Double.ToString(),
                        TotalSum = true,
                    };
                    var target = reportConfigData.Where(x => x.ColumnName.Equals(FCols.MRP.ToString())).FirstOrDefault();
                    if (target != null)
                    {
                        data.IsHidden = target.IsHidden;
                        data.Position = target.Position;
                    }
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }

                // Appends what the shared helper returns for the list built so far and the menu id
                // stored by ReportDesign, so these columns come after every computed column; a
                // struct used without ReportDesign passes 0 here.
                reportConfigData.AddRange(userReports.AddZRAInCCColumns(reportConfigData, this._menuItemId, "0"));
                // Barcodes is appended only for a zero base menu id. Its position is the current
                // count, e.g. 30 when thirty columns precede it.
                if (baseMenuId == 0)
                {
                    LandevelReportColumnsData data = new LandevelReportColumnsData()
                    {
                        ColumnName = "Barcodes",
                        Caption = "Barcodes",
                        DataType = LandevelDataTypes.String.ToString(),
                        TotalSum = true,
                        Position = reportConfigData.Count
                    };
                    data.PivotTypeCMD = userReports.SetReportsDefaultPivotType(data.ColumnName);
                    reportConfigData.Add(data);
                }
            }
         // Empty when the source list was null or empty.
         return reportConfigData;
        }       
    }
}
