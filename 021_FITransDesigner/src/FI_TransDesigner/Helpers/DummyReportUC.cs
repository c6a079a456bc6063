/*
 * Supplies a report screen and its default layout. DummyReportUC passes body and header button
 * clicks to its base report only when a column is given. RestoreDefaultConfig builds a fresh
 * layout through DummyReportDesign from three inputs: the inherited menu item id, the stored query
 * and _reportColsList. DummyReportDesign.ReportDesign records the menu item id, then builds the
 * filter options and the grid columns. The columns are nine fixed ones, then the header and body
 * columns, then derived total columns that appear only when all their source columns exist, and
 * last the columns from AddZRAInCCColumns. _reportColsList must be assigned before a restore, or
 * the layout has no columns.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public class DummyReportUC : DynamicUserReports
    {
        #region -><*Constructor|Destructors|Init|Reset|Construct*><-
        /// <summary>
        /// Kept so that RestoreDefaultConfig can reuse the query that came with the report data
        /// passed in at construction.
        /// </summary>
        FusilUserReportData _reportData;
        /// <summary>
        /// Transaction column properties that the default layout is built from; the constructor
        /// does not set it, and a null or empty list gives a layout with options but no columns.
        /// During a restore the Width of each of its items is reset to 0.
        /// </summary>
        public List<TransColumnPropertiesData> _reportColsList;
        public DummyReportUC(int menuItemId, FusilUserReportData reportData) : base(menuItemId, reportData)
        {
            _reportData = reportData;
        }
        #endregion


        #region -><*Initial Events|Changed Events|Lost Events|Got Events|Button Clicks|Gesture Events|International Events|*><-
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, System.Data.DataRow rowData)
        {
            // Clicks with no column are dropped; all others go to the base report unchanged.
            if (columnData != null)
            {
                string column = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // The View name matches the button added by
                // DummyReportDesign.GetReportOptionsList; that column and every other non-null
                // column reach the same base handler.
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }

                // Will used to Entire Row Data
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
        #endregion = External

        /// <summary>
        /// Returns a newly built FusilUserReportData rather than the one passed to the constructor;
        /// _menuItemId is inherited from the base report.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            DummyReportDesign defaultUserDesign = new DummyReportDesign();
            return defaultUserDesign.ReportDesign(_menuItemId, _reportData.Query, _reportColsList);
        }
    }

    /// <summary>
    /// Value type whose only state is the menu item id, carried from ReportDesign to
    /// GetReportColumnsList; a copy used without ReportDesign passes 0 on to AddZRAInCCColumns.
    /// </summary>
    public struct DummyReportDesign
    {
        int _menuItemId;

        #region -><*Get Default user reort design|Local Methods|Helpers|Validations|External Process|*><-

        /// <summary>
        /// Call order matters: the id must be stored before GetReportColumnsList runs, because that
        /// method reads _menuItemId instead of taking it as an argument.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId, string query, List<TransColumnPropertiesData> reportColsList)
        {
            _menuItemId = menuItemId;

            FusilUserReportData data = new FusilUserReportData();
            data.reportOptionsList = GetReportOptionsList();
            data.reportColumnsList = GetReportColumnsList(reportColsList);
            data.Query = query;
            return data;
        }

        /// <summary>
        /// Each Position is read before its Add, so the four options get positions 0, 1, 2 and 3 in
        /// the order listed.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> list = new List<FusilReportColumnsData>();
            // The date range option is a master-id selector; its MstType id is the
            // Mst_DateRangeOptions enum value converted to long.
            list.Add(new FusilReportColumnsData() { ColumnName = FCols.DateRangeOption.ToString(), DataType = FusilDataTypes.MasterId.ToString(), MstType = new ReportCMD() { Id = System.Convert.ToInt64(MstTypeId.Mst_DateRangeOptions) }, Position = list.Count });
            list.Add(new FusilReportColumnsData() { ColumnName = FCols.FromDate.ToString(), Caption = "From Date", DataType = FusilDataTypes.Date.ToString(), Position = list.Count });
            list.Add(new FusilReportColumnsData() { ColumnName = FCols.ToDate.ToString(), Caption = "To Date", DataType = FusilDataTypes.Date.ToString(), Position = list.Count });
            list.Add(new FusilReportColumnsData() { ColumnName = "View", DataType = "Button", Position = list.Count });
            return list;
        }

        public List<FusilReportColumnsData> GetReportColumnsList(List<TransColumnPropertiesData> reportColsList)
        {
            // ToList forces the lazy Select to run, setting Width to 0 in place on every item of
            // the caller's list; the projected list itself is discarded, and a null list skips
            // this step.
            reportColsList?.Select(x => { x.Width = 0; return x; }).ToList();
            FusilUserReportsHelper files = new FusilUserReportsHelper();
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>() ;

            // With no source columns nothing below runs, so not even the fixed columns are added
            // and an empty list is returned.
            if (reportColsList != null && reportColsList.Count > 0)
            {
                // Positions of the fixed columns count up from 1, so VoucherNo gets 1 and
                // CreatedTime gets 9. Only VoucherNo is visible, with width 100; the other eight
                // are hidden.
                int dummyPosition = 0;
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = FCols.VoucherNo.ToString(), PivotTypeCMD = files.SetReportsDefaultPivotType(FCols.VoucherNo.ToString()), Caption = "Voucher No", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, Width = 100 });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "VN", PivotTypeCMD = files.SetReportsDefaultPivotType("VN"), Caption = "VN", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "VS", PivotTypeCMD = files.SetReportsDefaultPivotType("VS"), Caption = "VS", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "TransId", PivotTypeCMD = files.SetReportsDefaultPivotType("TransId"), Caption = "TransId", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemId", PivotTypeCMD = files.SetReportsDefaultPivotType("MenuItemId"), Caption = "MenuItemId", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "MenuItemName", PivotTypeCMD = files.SetReportsDefaultPivotType("MenuItemName"), Caption = "MenuItemName", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "UserName", PivotTypeCMD = files.SetReportsDefaultPivotType("UserName"), Caption = "User Name", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "CreatedDate", PivotTypeCMD = files.SetReportsDefaultPivotType("CreatedDate"), Caption = "Created Date", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });
                reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "CreatedTime", PivotTypeCMD = files.SetReportsDefaultPivotType("CreatedTime"), Caption = "Created Time", DataType = FusilDataTypes.String.ToString(), Position = ++dummyPosition, IsHidden = true });

                // Header columns are those whose Address begins with H, taken in their own
                // Position order; the second argument is the number of columns already in the
                // list, which is 9 at this point.
                List<TransColumnPropertiesData> headerRepColList = reportColsList.Where(x => x.Address.StartsWith("H")).OrderBy(x => x.Position).ToList();
                reportColumnsList.AddRange(new GenerateStatementHelper().GetReportColsList(headerRepColList, reportColumnsList.Count));

                // Body columns, whose Address begins with B, follow the header ones, so the count
                // passed here grows by however many header columns were added. Columns whose
                // Address starts with neither letter are left out.
                List<TransColumnPropertiesData> bodyRepColList = reportColsList.Where(x => x.Address.StartsWith("B")).OrderBy(x => x.Position).ToList();
                reportColumnsList.AddRange(new GenerateStatementHelper().GetReportColsList(bodyRepColList, reportColumnsList.Count));

                #region->Gross
                // Each derived column below counts its source items by name and needs an exact
                // count, so it relies on each name appearing once; for example, Gross needs one
                // Clsvat and one Taxable.
                List<TransColumnPropertiesData> clsAndTxblList = reportColsList.Where(x => x.ColumnName.Equals(FCols.Clsvat.ToString()) || x.ColumnName.Equals(FCols.Taxable.ToString())).ToList();
                if (clsAndTxblList != null && clsAndTxblList.Count == 2)
                {
                    FusilReportColumnsData gross = new FusilReportColumnsData() { ColumnName = "Gross", Caption = "Gross", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    // Placement and visibility are copied from the Taxable report column, so Gross
                    // shares its Position; if no Taxable report column exists, Gross keeps the
                    // values it was created with.
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.Taxable.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        gross.IsHidden = tObj.IsHidden;
                        gross.Position = tObj.Position;
                    }
                    gross.PivotTypeCMD = files.SetReportsDefaultPivotType(gross.ColumnName);
                    reportColumnsList.Add(gross);
                }
                #endregion
                #region->Net
                List<TransColumnPropertiesData> rateVatExRateITRateRateList = reportColsList.Where(x => x.ColumnName.Equals(FCols.VatRate.ToString()) || x.ColumnName.Equals(FCols.ExRate.ToString()) || x.ColumnName.Equals(FCols.ITRate.ToString()) || x.ColumnName.Equals(FCols.GSTCompensationRate.ToString())).ToList();
                // Net needs all four rates: VatRate, ExRate, ITRate and GSTCompensationRate.
                if (rateVatExRateITRateRateList != null && rateVatExRateITRateRateList.Count == 4)
                {
                    // Position first takes the next counter value, always 10 here because only the
                    // fixed columns advanced the counter. It is then replaced by the VatRate
                    // column's Position when that column is found.
                    FusilReportColumnsData net = new FusilReportColumnsData() { ColumnName = "Net", Caption = "Net", DataType = FusilDataTypes.Double.ToString(), Position = ++dummyPosition, TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.VatRate.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        net.IsHidden = tObj.IsHidden;
                        net.Position = tObj.Position;
                    }
                    net.PivotTypeCMD = files.SetReportsDefaultPivotType(net.ColumnName);
                    reportColumnsList.Add(net);
                }
                #endregion
                #region->SGST
                List<TransColumnPropertiesData> vatRateit = reportColsList.Where(x => x.ColumnName.Equals(FCols.VatRate.ToString()) || x.ColumnName.Equals(FCols.ITRate.ToString())).ToList();
                if (vatRateit != null && vatRateit.Count == 2)
                {
                    FusilReportColumnsData rep = new FusilReportColumnsData() { ColumnName = "SGST", Caption = "SGST", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.ITRate.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        // When the ITRate column is captioned VAT Rate, this column is shown as
                        // VAT instead of SGST, while its name stays SGST.
                        if (tObj.Caption == "VAT Rate")
                        {
                            rep.Caption = "VAT";

                        }
                        rep.IsHidden = tObj.IsHidden;
                        rep.Position = tObj.Position;
                    }
                    rep.PivotTypeCMD = files.SetReportsDefaultPivotType(rep.ColumnName);
                    reportColumnsList.Add(rep);
                }
                #endregion
                #region->CGST
                List<TransColumnPropertiesData> vatRateExRate = reportColsList.Where(x => x.ColumnName.Equals(FCols.VatRate.ToString()) || x.ColumnName.Equals(FCols.ExRate.ToString())).ToList();
                if (vatRateExRate != null && vatRateExRate.Count == 2)
                {
                    FusilReportColumnsData rep = new FusilReportColumnsData() { ColumnName = "CGST", Caption = "CGST", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.ExRate.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        // In the same way, an ExRate column captioned Excise Rate relabels this
                        // column Excise while its name stays CGST.
                        if (tObj.Caption == "Excise Rate")
                        {
                            rep.Caption = "Excise";

                        }
                        rep.IsHidden = tObj.IsHidden;
                        rep.Position = tObj.Position;
                    }
                    rep.PivotTypeCMD = files.SetReportsDefaultPivotType(rep.ColumnName);
                    reportColumnsList.Add(rep);
                }                
                #endregion
                #region->IGST
                // IGST needs VatRate and GSTCompensationRate and takes the GSTCompensationRate
                // column's position and visibility.
                List<TransColumnPropertiesData> rateVATIrList = reportColsList.Where(x => x.ColumnName.Equals(FCols.VatRate.ToString()) || x.ColumnName.Equals(FCols.GSTCompensationRate.ToString())).ToList();
                if (rateVATIrList != null && rateVATIrList.Count == 2)
                {
                    FusilReportColumnsData rep = new FusilReportColumnsData() { ColumnName = "IGST", Caption = "IGST", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.GSTCompensationRate.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        rep.IsHidden = tObj.IsHidden;
                        rep.Position = tObj.Position;
                    }
                    rep.PivotTypeCMD = files.SetReportsDefaultPivotType(rep.ColumnName);
                    reportColumnsList.Add(rep);
                }
                #endregion
                #region->GMD
                // GMD needs all four of Clsvat, Taxable, VatAmount and STaxsCeseCVATamt, and takes
                // the VatAmount column's position and visibility.
                List<TransColumnPropertiesData> gmd = reportColsList.Where(x => x.ColumnName.Equals(FCols.Clsvat.ToString()) || x.ColumnName.Equals(FCols.Taxable.ToString()) || x.ColumnName.Equals(FCols.VatAmount.ToString()) || x.ColumnName.Equals(FCols.STaxsCeseCVATamt.ToString())).ToList();
                if (gmd != null && gmd.Count == 4)
                {
                    FusilReportColumnsData GMD = new FusilReportColumnsData() { ColumnName = "GMD", Caption = "GMD", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.VatAmount.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        GMD.IsHidden = tObj.IsHidden;
                        GMD.Position = tObj.Position;
                    }
                    GMD.PivotTypeCMD = files.SetReportsDefaultPivotType(GMD.ColumnName);
                    reportColumnsList.Add(GMD);
                }
                #endregion
                #region->MRPAmount
                // MRPAmount needs Clsvat and TotMRPVal and takes the TotMRPVal column's position
                // and visibility.
                List<TransColumnPropertiesData> mrpClsList = reportColsList.Where(x => x.ColumnName.Equals(FCols.Clsvat.ToString()) || x.ColumnName.Equals(FCols.TotMRPVal.ToString())).ToList();
                if (mrpClsList != null && mrpClsList.Count == 2)
                {
                    FusilReportColumnsData mrpAmount = new FusilReportColumnsData() { ColumnName = "MRPAmount", Caption = "MRP Amount", DataType = FusilDataTypes.Double.ToString(), TotalSum = true };
                    FusilReportColumnsData tObj = reportColumnsList.Where(x => x.ColumnName.Equals(FCols.TotMRPVal.ToString())).FirstOrDefault();
                    if (tObj != null)
                    {
                        mrpAmount.IsHidden = tObj.IsHidden;
                        mrpAmount.Position = tObj.Position;
                    }
                    mrpAmount.PivotTypeCMD = files.SetReportsDefaultPivotType(mrpAmount.ColumnName);
                    reportColumnsList.Add(mrpAmount);
                }
                #endregion
                // The extra columns are worked out from the finished list and this struct's menu
                // item id, then appended last.
                reportColumnsList.AddRange(files.AddZRAInCCColumns(reportColumnsList, _menuItemId, "0"));
            }
            return reportColumnsList;
        }
        #endregion
    }
}
