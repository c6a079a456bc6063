/*
 * Supports GSTR-2B reconciliation from a report screen, with three header buttons that each drive
 * one flow through the shared grid held by `_design`. Get2B reads a downloaded JSON file into a
 * string DataTable and shows it in the grid. Save2B reads back whatever the grid body holds and
 * writes it to FI_Trans_GSTR2BDownloadData in one SQL batch. 2BReconciliation uses the report's
 * FromDate and ToDate options to total purchase vouchers from the books. It full-outer-joins those
 * totals with the saved download rows on GSTIN and invoice number and replaces the grid with
 * paired rows and a status.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.GalveFen.Transactions.Reports
{
    /// <summary>
    /// A report control that handles the GSTR-2B buttons itself and leaves all other header and
    /// body buttons to the inherited report behaviour.
    /// </summary>
    public class GSTR2BReconciliationUC : DynamicUserReports, IFSubWindowConfig
    {
        /// <summary>
        /// Menu item id kept from the constructor so RestoreDefaultConfig can rebuild this report's
        /// default design.
        /// </summary>
        int menuItemId;

        /// <summary>
        /// Holds the report options; Get2BReconciliationData reads FromDate and ToDate from it.
        /// </summary>
        LandevelUserReportData _reportData;
        public CustomWindow cwin;
        CustomContextMenu _contextMenu;

        long _accountId;

        public GSTR2BReconciliationUC(int fmmenuItemId, LandevelUserReportData reportData, long accountId) : base(fmmenuItemId, reportData, true)
        {
            menuItemId = fmmenuItemId;

            _reportData = reportData;
            _accountId = accountId;
            _contextMenu = new CustomContextMenu();

            // Runs once per control, before any button flow can bind data to the grid.
            _design.AssignFormatConditionsForGSTR2Reconcilation();
        }

        /// <summary>
        /// Dispatches on the clicked column's name. Get2B, Save2B and 2BReconciliation are handled
        /// here and ignore rowData. "View" and any unknown name go to the inherited handler. A null
        /// column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;

                    case "Get2B":
                        Get2BProcess();
                        break;

                    case "Save2B":
                        Save2BDataProcess();
                        break;

                    case "2BReconciliation":
                        Get2BReconciliationData();
                        break;

                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Every body button goes to the inherited handler; a null column is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// Builds a fresh default design for the menu item id stored at construction.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            return new GSTR2BReconciliationDesign().ReportDesign(menuItemId);
        }

        public void GetConfigData(object sender)
        {
            // Hands the grid control to the helper's configuration process; the sender argument is
            // not used.
            new LandevelUserReportsHelper().ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }

        #region GST2B Reconciliation

        /// <summary>
        /// Offers only .json files. If the dialog is cancelled, nothing is loaded and the grid is
        /// unchanged.
        /// </summary>
        private void Get2BProcess()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "JSON Files (*.json)|*.json";

            if (openFileDialog.ShowDialog() == true)
            {
                LoadJson(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Walks data → docdata in the parsed file, flattens its b2b invoices and cdnr notes into
        /// one row per document, and binds the result to the grid. Each row copies its supplier's
        /// trdnm and ctin, plus the file-level rtnprd and the derived filter date.
        /// </summary>
        private void LoadJson(string path)
        {
            // Malformed text leaves json null, so the null check after it reports a bad file.
            // Each missing node below ("data", "docdata") gets the same message and leaves the
            // grid untouched.
            JObject json;
            try
            {
                json = JObject.Parse(System.IO.File.ReadAllText(path));
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                json = null;
            }

            if (json == null)
            {
                _msgh.MessageBox(MessageType.Information, "Invalid JSON file selected. Please select a valid JSON file.");
                return;
            }

            var dataNode = json["data"];
            if (dataNode == null)
            {
                _msgh.MessageBox(MessageType.Information, "Invalid JSON file selected. Please select a valid JSON file.");
                return;
            }

            var docData = dataNode["docdata"];
            if (docData == null)
            {
                _msgh.MessageBox(MessageType.Information, "Invalid JSON file selected. Please select a valid JSON file.");
                return;
            }

            // Either section may be absent; each one is processed only when present, so a file
            // with only b2b or only cdnr still loads.
            var b2b = docData["b2b"];
            var cdnr = docData["cdnr"];
            var rtnprd = dataNode["rtnprd"]?.ToString();

            // Default when rtnprd is missing or not six characters long; the current time is kept
            // as it is.
            DateTime filterDate = DateTime.Now;

            // The first two characters are read as the month and the next four as the year, so an
            // "MMYYYY" value gives the first day of that month. Non-digit characters make
            // int.Parse throw, and a month outside 1–12 makes the DateTime constructor throw.
            if (!string.IsNullOrEmpty(rtnprd) && rtnprd.Length == 6)
            {
                int month = int.Parse(rtnprd.Substring(0, 2));
                int year = int.Parse(rtnprd.Substring(2, 4));

                filterDate = new DateTime(year, month, 1);
            }

            // The grid is cleared before the table is built. A file that yields no rows therefore
            // leaves the grid empty, because the bind at the end is skipped.
            _design.BodyClearProcess();

            // Columns added without a type are string columns, so every value, FilterDate
            // included, is held as text. Save2BDataProcess parses FilterDate back with
            // Convert.ToDateTime.
            var dt = new DataTable();
            dt.Columns.Add("SupplierName");
            dt.Columns.Add("GSTIN");
            dt.Columns.Add("ReturnPeriod");
            dt.Columns.Add("FilterDate");
            dt.Columns.Add("InvoiceNo");
            dt.Columns.Add("InvoiceType");
            dt.Columns.Add("ReverseCharge");
            dt.Columns.Add("InvoiceDate");
            dt.Columns.Add("InvoiceValue");
            dt.Columns.Add("TaxableValue");
            dt.Columns.Add("IGST");
            dt.Columns.Add("CGST");
            dt.Columns.Add("SGST");
            dt.Columns.Add("CESS");
            dt.Columns.Add("ITC");
            dt.Columns.Add("Status");

            //--------------------------- b2b ------------------------
            if (b2b != null)
            {
                // A supplier without an "inv" array falls back to an empty JArray and adds no
                // rows.
                foreach (var supplier in b2b)
                {
                    string supplierName = supplier["trdnm"]?.ToString();
                    string gstin = supplier["ctin"]?.ToString();

                    var invoices = supplier["inv"] ?? new JArray();

                    foreach (var inv in invoices)
                    {
                        var row = dt.NewRow();
                        row["SupplierName"] = supplierName;
                        row["GSTIN"] = gstin;
                        row["ReturnPeriod"] = rtnprd;
                        row["FilterDate"] = filterDate;
                        row["InvoiceNo"] = inv["inum"]?.ToString();
                        row["InvoiceType"] = inv["typ"]?.ToString();
                        row["ReverseCharge"] = inv["rev"]?.ToString();
                        row["InvoiceDate"] = inv["dt"]?.ToString();
                        row["InvoiceValue"] = inv["val"]?.ToString();
                        row["TaxableValue"] = inv["txval"]?.ToString();
                        row["IGST"] = inv["igst"]?.ToString();
                        row["CGST"] = inv["cgst"]?.ToString();
                        row["SGST"] = inv["sgst"]?.ToString();
                        row["CESS"] = inv["cess"]?.ToString();
                        row["ITC"] = inv["itcavl"]?.ToString();

                        // Status is left blank here; only the reconciliation query's output fills
                        // it.
                        row["Status"] = "";


                        dt.Rows.Add(row);
                    }
                }
            }

            //--------------------------- cdnr ------------------------
            if (cdnr != null)
            {
                // Same row shape as b2b, but documents come from "nt" and the number from "ntnum".
                // Apart from typ, nothing in the row shows which section it came from.
                foreach (var supplier in cdnr)
                {
                    string supplierName = supplier["trdnm"]?.ToString();
                    string gstin = supplier["ctin"]?.ToString();

                    var notes = supplier["nt"] ?? new JArray();

                    foreach (var inv in notes)
                    {
                        var row = dt.NewRow();
                        row["SupplierName"] = supplierName;
                        row["GSTIN"] = gstin;
                        row["ReturnPeriod"] = rtnprd;
                        row["FilterDate"] = filterDate;
                        row["InvoiceNo"] = inv["ntnum"]?.ToString();
                        row["InvoiceType"] = inv["typ"]?.ToString();
                        row["ReverseCharge"] = inv["rev"]?.ToString();
                        row["InvoiceDate"] = inv["dt"]?.ToString();
                        row["InvoiceValue"] = inv["val"]?.ToString();
                        row["TaxableValue"] = inv["txval"]?.ToString();
                        row["IGST"] = inv["igst"]?.ToString();
                        row["CGST"] = inv["cgst"]?.ToString();
                        row["SGST"] = inv["sgst"]?.ToString();
                        row["CESS"] = inv["cess"]?.ToString();
                        row["ITC"] = inv["itcavl"]?.ToString();

                        row["Status"] = "";


                        dt.Rows.Add(row);
                    }
                }
            }

            // Binds only when at least one document was found.
            if (dt.Rows.Count > 0)
            {
                _design.SetBodyDataSource(dt);
            }
        }

        /// <summary>
        /// Saves the grid's current body. It assumes the columns built by LoadJson, including
        /// ReturnPeriod and FilterDate.
        /// </summary>
        private void Save2BDataProcess()
        {
            var dtBody = _design.GetBodyDataSource();

            if (dtBody != null && dtBody.Rows.Count > 0)
            {
                PrepareQueryHelper _toolsQuery = new PrepareQueryHelper();
                StringBuilder sb = new StringBuilder();

                // The delete uses the first row's ReturnPeriod only. Saving the same file again
                // replaces that period's earlier rows instead of adding copies, as long as every
                // row shares that period, which a single loaded file does.
                sb.AppendLine("delete from dbo.FI_Trans_GSTR2BDownloadData Where ReturnPeriod = " + _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[0]["ReturnPeriod"].ToString() ?? ""));

                // One insert per grid row is appended after the delete. Every value is passed
                // through GetStringValueForPostingNew before PrepareInsertQuery builds the
                // statement.
                for (int u = 0; u < dtBody.Rows.Count; u++)
                {
                    var rowValues = new Dictionary<string, object>();


                    rowValues.Add("SupplierName", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["SupplierName"].ToString() ?? ""));
                    rowValues.Add("GSTIN", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["GSTIN"].ToString() ?? ""));
                    rowValues.Add("InvoiceNo", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["InvoiceNo"].ToString() ?? ""));
                    rowValues.Add("InvoiceDate", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["InvoiceDate"].ToString() ?? ""));
                    rowValues.Add("InvoiceValue", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["InvoiceValue"].ToString() ?? ""));
                    rowValues.Add("TaxableValue", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["TaxableValue"].ToString() ?? ""));
                    rowValues.Add("IGST", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["IGST"].ToString() ?? ""));
                    rowValues.Add("CGST", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["CGST"].ToString() ?? ""));
                    rowValues.Add("SGST", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["SGST"].ToString() ?? ""));
                    rowValues.Add("CESS", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["CESS"].ToString() ?? ""));
                    rowValues.Add("InvoiceType", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["InvoiceType"].ToString() ?? ""));
                    rowValues.Add("ReverseCharge", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["ReverseCharge"].ToString() ?? ""));
                    rowValues.Add("ITC", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["ITC"].ToString() ?? ""));
                    rowValues.Add("ReturnPeriod", _toolsQuery.GetStringValueForPostingNew(dtBody.Rows[u]["ReturnPeriod"].ToString() ?? ""));

                    // The date is reformatted as yyyy-MM-dd for the query. A FilterDate cell that
                    // cannot be parsed throws here, before anything is sent to the database.
                    string formattedDate = Convert.ToDateTime(dtBody.Rows[u]["FilterDate"]).ToString("yyyy-MM-dd");
                    rowValues.Add("FilterDate", _toolsQuery.GetStringValueForPostingNew(formattedDate));

                    sb.AppendLine(_toolsQuery.PrepareInsertQuery("FI_Trans_GSTR2BDownloadData", rowValues));

                }

                if (sb != null)
                {
                    // The delete and all inserts go to the database as one batch string in a
                    // single call.
                    var dbResult = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString() ?? "");

                    // An empty result is taken as success. Only then is the grid cleared, so a
                    // failed save leaves the rows on screen to try again. On failure the returned
                    // text is shown.
                    if (string.IsNullOrEmpty(dbResult))
                    {
                        _design.BodyClearProcess();
                        _msgh.MessageBox(MessageType.Information, "GSTR 2B Downloaded Data Saved Sucessfully.");
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "GSTR 2B Downloaded Data Not Saved. " + dbResult);
                    }
                }
            }
            else
            {
                // Shown when the grid is empty or has no body source.
                _msgh.MessageBox(MessageType.Information, "No Data Founded To Save.");
            }
        }

        /// <summary>
        /// Builds book-side totals and compares them with saved download rows. Vouchers with Status
        /// 0 and header TransType 1 or 5, dated within the range, are summed per transaction and
        /// rate triple. Tax is AV × rate / 100, so AV 1000 at CGST 9 and SGST 9 gives 90 each. Only
        /// lines whose rate triple appears in the type-1108 rate list count. IsCDTab 0 lines add
        /// cess (AV × CessRate / 100 plus CessPerThousand). IsCDTab 1 lines carry cess 0.
        /// </summary>
        private void Get2BReconciliationData()
        {
            DateTime _fromDate = _reportData._reportOptData.GetDateTimeResultOfMember("FromDate");
            // Both dates are put into the query as yyyy-MM-dd text, and BETWEEN makes both ends
            // inclusive. Book rows are filtered on the voucher header Date, portal rows on
            // FilterDate, which is the first day of the return period. Pairing needs exact
            // equality of GSTIN and invoice number, meaning the header's RefBillNo against the
            // portal inum or ntnum. A missing side gives 'Missing in Landevel' or 'Missing in
            // GST'. Otherwise each amount compared after rounding to two decimals adds a mismatch
            // when it differs by more than 1. For example, IGST 100.00 against 101.50 gives 'IGST
            // Not Matching', while a 0.80 gap is ignored. STUFF trims the leading ", ". With no
            // mismatches STUFF returns NULL and the status becomes 'Matched'.
            DateTime _toDate = _reportData._reportOptData.GetDateTimeResultOfMember("ToDate");

            //---------------------------------------- Get2BReconciliation Query -----------------------
            var query = $@"
select m.MstId,mr.GST,ISNULL(ma.State,'') as State into #tempGSTNo1 from dbo.Mst m
join dbo.MstRegistrationInfo mr on m.MstId=mr.MstId
Left Join dbo.MstAddress ma on m.MstId=ma.MstId
where m.TypeId In (1003,1004) and mr.GST!=''

select Distinct mg.CGSTRate,mg.GSTRate,mg.IGSTRate into #tempGSTTax1 from dbo.Mst m
join dbo.MstTaxRates mt on m.MstId=mt.MstId
Join dbo.MstGstRates mg on m.MstId=mg.MstId
where m.TypeId=1108 and mt.TaxTypeId In (12,13)
and m.GroupId=0

select v.MenuItemId,v.TransId,h.AccountId,h.RefBillNo,h.RefBillDate,h.Date
into #tempHeader1 from dbo.Voucher v 
Join dbo.FI_Trans_GSTHeader h on v.TransId=h.TransId
where h.TransType in (1,5) 
and h.Date between '{_fromDate.ToString("yyyy-MM-dd")}' and '{_toDate.ToString("yyyy-MM-dd")}'
and v.Status=0 

select h.MenuItemId as MenuItemId,h.TransId ,h.AccountId,(p.SGSTRate+p.CGSTRate+p.IGSTRate) as GST,
Sum(p.AV)  as TaxableValue,Sum((p.AV * p.SGSTRate / 100))  as SGST,Sum((p.AV * p.CGSTRate / 100))  as CGST,
Sum((p.AV * p.IGSTRate / 100)) as IGST,Sum((p.AV * p.CessRate / 100)) + SUM(p.CessPerThousand) as CESS,
h.RefBillNo as RefBillNo,h.RefBillDate as RefBillDate,h.Date
into #tempFinal1
From dbo.#tempHeader1 h
Join dbo.FI_Trans_GSTProducts p on h.TransId=p.TransId and p.IsCDTab = 0
Join dbo.#tempGSTTax1 t on p.SGSTRate=t.GSTRate and p.CGSTRate=t.CGSTRate and p.IGSTRate=t.IGSTRate
Group By h.MenuItemId,h.TransId,h.AccountId,p.CGSTRate,p.IGSTRate,p.SGSTRate,p.CessRate,p.CessPerThousand,h.RefBillNo,h.RefBillDate,h.Date

Union All

select h.MenuItemId as MenuItemId,h.TransId,h.AccountId,ch.CGSTRate + ch.SGSTRate + ch.IGSTRate as GST,
Sum(ch.AV)  as TaxableValue,Sum((ch.AV * ch.SGSTRate / 100)) as StateTax,Sum((ch.AV * ch.CGSTRate / 100)) as CentralTax,
Sum((ch.AV * ch.IGSTRate / 100)) as IntegratedTax,0 as CessAmount,
h.RefBillNo as RefBillNo,h.RefBillDate as RefBillDate,h.Date
from dbo.#tempHeader1 h
Join dbo.FI_Trans_GSTProducts ch on h.TransId=ch.TransId and ch.IsCDTab = 1
Join dbo.#tempGSTTax1 t on ch.SGSTRate=t.GSTRate and ch.CGSTRate=t.CGSTRate and ch.IGSTRate=t.IGSTRate
Group By h.MenuItemId,h.TransId,h.AccountId,ch.CGSTRate,ch.IGSTRate,ch.SGSTRate,h.RefBillNo,h.RefBillDate,h.Date

select dbo.MstName(a.AccountId) as SupplierName,g.GST as GSTIN,a.RefBillNo as InvoiceNo,convert(nvarchar,a.RefBillDate,105) as InvoiceDate,
(s.BVBfrRoundoff + s.RoundoffAmt) as InvoiceValue,Sum(a.TaxableValue) as TaxableValue,Sum(a.IGST) as IGST,Sum(a.CGST) as CGST,
Sum(a.SGST) as SGST,Sum(a.CESS) as CESS,'R' as InvoiceType,'N' as ReverseCharge,dbo.VoucherSeriesNo(a.TransId) as VoucherNo,
CONVERT(varchar(10),a.Date,105) as VoucherDate
into #tempG2Landevel
from #tempGSTNo1 g
join dbo.#tempFinal1 a on g.MstId=a.AccountId
Join dbo.FI_Trans_GSTHeader s on a.TransId=s.TransId
Group by g.GST,g.State,s.BVBfrRoundoff,s.RoundoffAmt,a.RefBillNo,a.RefBillDate,a.Date,a.TransId,a.AccountId
order by a.RefBillDate,a.RefBillNo

;WITH Landevel AS (
    SELECT SupplierName,GSTIN,InvoiceNo,InvoiceDate,CAST(InvoiceValue AS DECIMAL(18,2)) AS InvoiceValue,
        CAST(TaxableValue AS DECIMAL(18,2)) AS TaxableValue,CAST(IGST AS DECIMAL(18,2)) AS IGST,
        CAST(CGST AS DECIMAL(18,2)) AS CGST,CAST(SGST AS DECIMAL(18,2)) AS SGST,
        CAST(CESS AS DECIMAL(18,2)) AS CESS,VoucherNo,VoucherDate,
		ISNULL(InvoiceType,'') as InvoiceType,ISNULL(ReverseCharge,'') AS ReverseCharge,'' AS ITC,'' AS ReturnPeriod
    FROM #tempG2Landevel),

Portal AS (
    SELECT SupplierName,GSTIN,InvoiceNo,InvoiceDate,CAST(InvoiceValue AS DECIMAL(18,2)) AS InvoiceValue,
        CAST(TaxableValue AS DECIMAL(18,2)) AS TaxableValue,CAST(IGST AS DECIMAL(18,2)) AS IGST,
        CAST(CGST AS DECIMAL(18,2)) AS CGST,CAST(SGST AS DECIMAL(18,2)) AS SGST,
        CAST(CESS AS DECIMAL(18,2)) AS CESS,'' AS VoucherNo,'' AS VoucherDate,
		ISNULL(InvoiceType,'') as InvoiceType,ISNULL(ReverseCharge,'') as ReverseCharge,ITC AS ITC,ReturnPeriod as ReturnPeriod
    FROM FI_Trans_GSTR2BDownloadData where FilterDate between '{_fromDate.ToString("yyyy-MM-dd")}' and '{_toDate.ToString("yyyy-MM-dd")}'
),
Recon AS (
    SELECT ISNULL(f.GSTIN, p.GSTIN) AS GSTIN,
        ISNULL(f.InvoiceNo, p.InvoiceNo) AS InvoiceNo,

		f.InvoiceDate AS Landevel_InvoiceDate,
        p.InvoiceDate AS GST_InvoiceDate,

		f.SupplierName AS Landevel_SupplierName,
        p.SupplierName AS GST_SupplierName,

        f.InvoiceValue AS Landevel_InvoiceValue,
        p.InvoiceValue AS GST_InvoiceValue,

        f.TaxableValue AS Landevel_Taxable,
        p.TaxableValue AS GST_Taxable,

        f.IGST AS Landevel_IGST,
        p.IGST AS GST_IGST,

        f.CGST AS Landevel_CGST,
        p.CGST AS GST_CGST,

        f.SGST AS Landevel_SGST,
        p.SGST AS GST_SGST,

        f.CESS AS Landevel_CESS,
        p.CESS AS GST_CESS,

		f.VoucherNo AS Landevel_VoucherNo,
		p.VoucherNo AS GST_VoucherNo,

        f.VoucherDate AS Landevel_VoucherDate,		
		p.VoucherDate AS GST_VoucherDate,

		f.InvoiceType AS Landevel_InvoiceType,
		p.InvoiceType AS GST_InvoiceType,

        f.ReverseCharge as Landevel_ReverseCharge,
		p.ReverseCharge AS GST_ReverseCharge,

		f.ITC as Landevel_ITC,
		p.ITC AS GST_ITC,

		f.ReturnPeriod as Landevel_ReturnPeriod,
		p.ReturnPeriod AS GST_ReturnPeriod,

       CASE 
    WHEN f.InvoiceNo IS NULL THEN 'Missing in Landevel'
    WHEN p.InvoiceNo IS NULL THEN 'Missing in GST'
    ELSE 
	     ISNULL(STUFF(
                CASE WHEN ABS(ISNULL(f.InvoiceValue,0) - ISNULL(p.InvoiceValue,0)) > 1 THEN ', InvoiceValue Not Matching' ELSE '' END +
                CASE WHEN ABS(ISNULL(f.TaxableValue,0) - ISNULL(p.TaxableValue,0)) > 1 THEN ', TaxableValue Not Matching' ELSE '' END +
                CASE WHEN ABS(ISNULL(f.IGST,0) - ISNULL(p.IGST,0)) > 1 THEN ', IGST Not Matching' ELSE '' END +
                CASE WHEN ABS(ISNULL(f.CGST,0) - ISNULL(p.CGST,0)) > 1 THEN ', CGST Not Matching' ELSE '' END +
                CASE WHEN ABS(ISNULL(f.SGST,0) - ISNULL(p.SGST,0)) > 1 THEN ', SGST Not Matching' ELSE '' END +
                CASE WHEN ABS(ISNULL(f.CESS,0) - ISNULL(p.CESS,0)) > 1 THEN ', CESS Not Matching' ELSE '' END
            ,1,2,''),
        'Matched'
        )
END AS Status
    FROM Landevel f
    FULL OUTER JOIN Portal p ON f.GSTIN = p.GSTIN AND f.InvoiceNo = p.InvoiceNo)

SELECT *
FROM (
    -- ONLY VALID GST ROW
    SELECT 
        ISNULL(GST_SupplierName,'') as SupplierName,
        GSTIN,InvoiceNo,
        ISNULL(GST_InvoiceDate,'') AS InvoiceDate,
        'GST Portal' AS Source,
        ISNULL(CAST(GST_InvoiceValue AS VARCHAR), '') AS InvoiceValue,
        ISNULL(CAST(GST_Taxable AS VARCHAR), '') AS TaxableValue,
        ISNULL(CAST(GST_IGST AS VARCHAR), '') AS IGST,
        ISNULL(CAST(GST_CGST AS VARCHAR), '') AS CGST,
        ISNULL(CAST(GST_SGST AS VARCHAR), '') AS SGST,
        ISNULL(CAST(GST_CESS AS VARCHAR), '') AS CESS,
        '' AS VoucherNo,
        '' AS VoucherDate,
        ISNULL(GST_InvoiceType,'') AS InvoiceType,
        ISNULL(GST_ReverseCharge,'') AS ReverseCharge,
        ISNULL(GST_ITC,'') AS ITC,
        ISNULL(GST_ReturnPeriod,'') AS ReturnPeriod,
        Status,
        1 AS SortOrder
    FROM Recon
    WHERE GSTIN IS NOT NULL 
      AND GST_InvoiceValue IS NOT NULL   -- 🔥 avoid blank GST rows

    UNION ALL

    -- ONLY VALID LANDEVEL ROW
    SELECT 
        ISNULL(Landevel_SupplierName,'') as SupplierName,
        GSTIN,InvoiceNo,
        ISNULL(Landevel_InvoiceDate,'') AS InvoiceDate,
        'Landevel',
        ISNULL(CAST(Landevel_InvoiceValue AS VARCHAR), ''),
        ISNULL(CAST(Landevel_Taxable AS VARCHAR), ''),
        ISNULL(CAST(Landevel_IGST AS VARCHAR), ''),
        ISNULL(CAST(Landevel_CGST AS VARCHAR), ''),
        ISNULL(CAST(Landevel_SGST AS VARCHAR), ''),
        ISNULL(CAST(Landevel_CESS AS VARCHAR), ''),
        ISNULL(Landevel_VoucherNo,''),
        ISNULL(Landevel_VoucherDate,''),
        ISNULL(Landevel_InvoiceType,''),
        ISNULL(Landevel_ReverseCharge,''),
        '' AS ITC,
        '' AS ReturnPeriod,
        Status,
        2
    FROM Recon
    WHERE Landevel_InvoiceValue IS NOT NULL   -- 🔥 avoid blank Landevel rows

    UNION ALL

    --  SINGLE EMPTY ROW PER INVOICE
    SELECT 
        '' AS SupplierName,
        GSTIN,
        InvoiceNo,
        '' AS InvoiceDate,
        '' AS Source,
        '' AS InvoiceValue,
        '' AS TaxableValue,
        '' AS IGST,
        '' AS CGST,
        '' AS SGST,
        '' AS CESS,
        '' AS VoucherNo,
        '' AS VoucherDate,
        '' AS InvoiceType,
        '' AS ReverseCharge,
        '' AS ITC,
        '' AS ReturnPeriod,
        '' AS Status,
        3
    FROM (
        SELECT DISTINCT GSTIN, InvoiceNo 
        FROM Recon
    ) X
) A
ORDER BY GSTIN, InvoiceNo, SortOrder;
drop table #tempGSTNo1,#tempGSTTax1,#tempHeader1,#tempFinal1,#tempG2Landevel";


            // The result holds up to three rows per GSTIN and invoice number, ordered by
            // SortOrder: the portal row (1), present only when it has an invoice value; the book
            // row (2), present only when it has an invoice value; and a blank separator (3). Each
            // data row carries the pair's status, and amounts come back as text.
            var dtReport = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query ?? "");

            // An empty or null result leaves the grid showing whatever it held before.
            if (dtReport != null && dtReport.Rows.Count > 0)
            {
                _design.BodyClearProcess();
                _design.SetBodyDataSource(dtReport);
            }
        }

        #endregion

    }
}
