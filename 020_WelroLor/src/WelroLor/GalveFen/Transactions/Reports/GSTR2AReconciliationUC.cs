/*
 * Adds GSTR 2A handling to the dynamic user report screen. A user can load a GSTR 2A JSON file
 * into the grid, save the grid rows to a database table, or run the report through the base class.
 * HeaderButtonProcess sends each header button to one of these three paths. The file path reads
 * b2b invoices and cdn notes into one flat DataTable with one row per item, then hands that table
 * to the grid. Saving then reads that same grid table back. It sends one batch that deletes the
 * stored rows for the return period and inserts every grid row. So a file should be loaded before
 * Save2A is pressed.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_TransDesigner.CustomControls;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;

namespace WelroLor.GalveFen.Transactions.Reports
{
    /// <summary>
    /// Works with the base class's _design grid helper and _msgh message helper. Its layout comes
    /// from GSTR2AReconciliationDesign.
    /// </summary>
    public class GSTR2AReconciliationUC : DynamicUserReports, IFSubWindowConfig
    {
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;
        public CustomWindow cwin;
        long _accountId;

        /// <summary>
        /// Keeps the menu id and report data for later calls. The account id and context menu are
        /// stored but not read in the methods shown. The format conditions are applied once, as the
        /// control is built.
        /// </summary>
        public GSTR2AReconciliationUC(int fmmenuItemId, FusilUserReportData reportData, long accountId)
            : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _accountId = accountId;

            _contextMenu = new CustomContextMenu();

            _design.AssignFormatConditionsForGSTR2Reconcilation();
        }
        /// <summary>
        /// Dispatches on the option ColumnName set in GSTR2AReconciliationDesign. Get2A and Save2A
        /// run the local file and save paths. View and any other name fall through to the base
        /// handler, which runs the report. A null column does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View": base.HeaderButtonProcess(sender, e, columnData, rowData); break;
                    case "Get2A": Get2AProcess(); break;
                    case "Save2A": Save2ADataProcess(); break;
                    default: base.HeaderButtonProcess(sender, e, columnData, rowData); break;
                }
            }
        }
        /// <summary>
        /// Adds no behaviour of its own; any non-null column is passed straight to the base
        /// handler.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                string colData = columnData.ColumnName;
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Returns a freshly built default layout for this menu id, so a reset drops any saved
        /// changes to the options or columns.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            GSTR2AReconciliationDesign design = new GSTR2AReconciliationDesign();
            return design.ReportDesign(menuItemId);
        }
        /// <summary>
        /// Hands the current report data, menu id, this control and the grid control to the shared
        /// configuration helper.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FusilUserReportsHelper helper = new FusilUserReportsHelper();
            helper.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }
        /// <summary>
        /// ShowDialog returns a nullable bool, so only an explicit true loads a file. Cancelling or
        /// closing the dialog leaves the grid unchanged.
        /// </summary>
        void Get2AProcess()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "JSON Files (*.json)|*.json"
            };

            if (dialog.ShowDialog() == true)
            {
                LoadJson(dialog.FileName);
            }
        }
        /// <summary>
        /// Parses the file and flattens it into a table of string columns. If the result has at
        /// least one row, the table replaces the grid's data.
        /// </summary>
        void LoadJson(string path)
        {
            JObject root;
            try
            {
                root = JObject.Parse(File.ReadAllText(path));
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                root = null;
            }

            // A parse failure leaves root null and ends here with a message, before any table is
            // built, so the grid keeps its current rows.
            if (root == null)
            {
                _msgh.MessageBox(MessageType.Info, "Invalid JSON file selected.");
                return;
            }

            JToken b2b = root["b2b"];
            JToken cdn = root["cdn"];

            // fp is read as MMYYYY: the first two characters give the month and the last four the
            // year, with the day fixed at 1. A missing value, or one not six characters long,
            // leaves FilterDate at the current date and time. The six characters must be digits
            // and the month must be 01 to 12 for the parse and the DateTime constructor to
            // succeed.
            string returnPeriod = root["fp"]?.ToString();
            DateTime filterDate = DateTime.Now;

            // Convert MMYYYY → DateTime

            if (!string.IsNullOrEmpty(returnPeriod) && returnPeriod.Length == 6)
            {
                int month = int.Parse(returnPeriod.Substring(0, 2));
                int year = int.Parse(returnPeriod.Substring(2, 4));

                filterDate = new DateTime(year, month, 1);
            }

            // The columns are added without a type, so each defaults to string. The decimal and
            // DateTime values assigned below are held as text. Save2ADataProcess converts
            // FilterDate back with Convert.ToDateTime.
            DataTable dt = new DataTable();

            dt.Columns.Add("GSTIN");
            dt.Columns.Add("ReturnPeriod");
            dt.Columns.Add("FilterDate");
            dt.Columns.Add("InvoiceNo");
            dt.Columns.Add("InvoiceType");
            dt.Columns.Add("ReverseCharge");
            dt.Columns.Add("InvoiceDate");
            dt.Columns.Add("InvoiceValue");
            dt.Columns.Add("TaxRate");
            dt.Columns.Add("TaxableValue");
            dt.Columns.Add("IGST");
            dt.Columns.Add("CGST");
            dt.Columns.Add("SGST");
            dt.Columns.Add("CESS");
            dt.Columns.Add("Status");

            /* ------------ B2B Processing ------------ */

            if (b2b != null)
            {
                // Makes one row per item, not per invoice, and copies the invoice-level fields
                // onto each row. For example, an invoice with two items in itms gives two rows
                // with the same InvoiceNo and InvoiceValue but their own tax figures. A missing
                // inv or itms array is replaced by an empty JArray, so that level is skipped.
                foreach (var supplier in b2b)
                {
                    string gstin = supplier["ctin"]?.ToString();

                    foreach (var inv in supplier["inv"] ?? new JArray())
                    {
                        foreach (var item in inv["itms"] ?? new JArray())
                        {
                            // Each amount that is missing, at either the itm_det or the field
                            // level, becomes 0 rather than an empty cell.
                            decimal txval = item["itm_det"]?["txval"]?.ToObject<decimal>() ?? 0;
                            decimal iamt = item["itm_det"]?["iamt"]?.ToObject<decimal>() ?? 0;
                            decimal camt = item["itm_det"]?["camt"]?.ToObject<decimal>() ?? 0;
                            decimal samt = item["itm_det"]?["samt"]?.ToObject<decimal>() ?? 0;
                            decimal csamt = item["itm_det"]?["csamt"]?.ToObject<decimal>() ?? 0;
                            decimal taxRate = item["itm_det"]?["rt"]?.ToObject<decimal>() ?? 0;

                            DataRow dr = dt.NewRow();

                            dr["GSTIN"] = gstin;
                            dr["ReturnPeriod"] = returnPeriod;
                            dr["FilterDate"] = filterDate;
                            dr["InvoiceNo"] = inv["inum"]?.ToString();
                            dr["InvoiceType"] = inv["inv_typ"]?.ToString();
                            dr["ReverseCharge"] = inv["rchrg"]?.ToString();
                            dr["InvoiceDate"] = inv["idt"]?.ToString();
                            dr["InvoiceValue"] = inv["val"]?.ToString();
                            dr["TaxRate"] = taxRate;
                            dr["TaxableValue"] = txval;
                            dr["IGST"] = iamt;
                            dr["CGST"] = camt;
                            dr["SGST"] = samt;
                            dr["CESS"] = csamt;
                            dr["Status"] = "";

                            dt.Rows.Add(dr);
                        }
                    }
                }
            }

            /* ------------ CDNR Processing ------------ */

            if (cdn != null)
            {
                // Credit and debit notes go into the same table as b2b invoices. Their nt_num,
                // ntty, nt_dt and val fill InvoiceNo, InvoiceType, InvoiceDate and InvoiceValue.
                // So notes and invoices share one layout and can't be told apart by column.
                foreach (var supplier in cdn)
                {
                    string gstin = supplier["ctin"]?.ToString();

                    foreach (var note in supplier["nt"] ?? new JArray())
                    {
                        foreach (var item in note["itms"] ?? new JArray())
                        {
                            decimal txval = item["itm_det"]?["txval"]?.ToObject<decimal>() ?? 0;
                            decimal iamt = item["itm_det"]?["iamt"]?.ToObject<decimal>() ?? 0;
                            decimal camt = item["itm_det"]?["camt"]?.ToObject<decimal>() ?? 0;
                            decimal samt = item["itm_det"]?["samt"]?.ToObject<decimal>() ?? 0;
                            decimal csamt = item["itm_det"]?["csamt"]?.ToObject<decimal>() ?? 0;
                            decimal taxRate = item["itm_det"]?["rt"]?.ToObject<decimal>() ?? 0;

                            DataRow dr = dt.NewRow();

                            dr["GSTIN"] = gstin;
                            dr["ReturnPeriod"] = returnPeriod;
                            dr["FilterDate"] = filterDate;
                            dr["InvoiceNo"] = note["nt_num"]?.ToString();
                            dr["InvoiceType"] = note["ntty"]?.ToString();
                            dr["ReverseCharge"] = note["rchrg"]?.ToString();
                            dr["InvoiceDate"] = note["nt_dt"]?.ToString();
                            dr["InvoiceValue"] = note["val"]?.ToString();
                            dr["TaxRate"] = taxRate;
                            dr["TaxableValue"] = txval;
                            dr["IGST"] = iamt;
                            dr["CGST"] = camt;
                            dr["SGST"] = samt;
                            dr["CESS"] = csamt;
                            dr["Status"] = "";

                            dt.Rows.Add(dr);
                        }
                    }
                }
            }

            // A valid file with no b2b or cdn items gives no rows. The grid then keeps its
            // previous data and no message is shown.
            if (dt.Rows.Count > 0)
            {
                _design.SetBodyDataSource(dt);
            }
        }
        /// <summary>
        /// Builds one SQL batch from whatever the grid currently holds. Each value passes through
        /// GetStringValueForPostingNew before being placed in the text.
        /// </summary>
        private void Save2ADataProcess()
        {
            DataTable dt = _design.GetBodyDataSource();

            if (dt != null && dt.Rows.Count > 0)
            {
                var qHelper = new TellaDex.Helpers.PrepareQueryHelper();
                // Here we write a logic to delete the same Return & Date wise gstr2a data and reupload the table data

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                // Takes the return period from the first row only. Rows loaded from one file all
                // share it, because LoadJson reads fp once from the root. Rows from other periods
                // would be inserted without their old rows being deleted first.
                builder.AppendLine("delete from dbo.FI_Trans_GSTR2ADownloadData Where ReturnPeriod = " + qHelper.GetStringValueForPostingNew(Convert.ToString(dt.Rows[0]["ReturnPeriod"])));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Dictionary<string, object> tableData = new Dictionary<string, object>();
                    tableData.Add("GSTIN", qHelper.GetStringValueForPostingNew(dt.Rows[i]["GSTIN"].ToString()));
                    tableData.Add("InvoiceNo", qHelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceNo"].ToString()));
                    tableData.Add("InvoiceDate", qHelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceDate"].ToString()));
                    tableData.Add("InvoiceValue", qHelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceValue"].ToString()));
                    tableData.Add("TaxableValue", qHelper.GetStringValueForPostingNew(dt.Rows[i]["TaxableValue"].ToString()));
                    tableData.Add("TaxRate", qHelper.GetStringValueForPostingNew(dt.Rows[i]["TaxRate"].ToString()));
                    tableData.Add("IGST", qHelper.GetStringValueForPostingNew(dt.Rows[i]["IGST"].ToString()));
                    tableData.Add("CGST", qHelper.GetStringValueForPostingNew(dt.Rows[i]["CGST"].ToString()));
                    tableData.Add("SGST", qHelper.GetStringValueForPostingNew(dt.Rows[i]["SGST"].ToString()));
                    tableData.Add("CESS", qHelper.GetStringValueForPostingNew(dt.Rows[i]["CESS"].ToString()));
                    tableData.Add("InvoiceType", qHelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceType"].ToString()));
                    tableData.Add("ReverseCharge", qHelper.GetStringValueForPostingNew(dt.Rows[i]["ReverseCharge"].ToString()));
                    tableData.Add("ReturnPeriod", qHelper.GetStringValueForPostingNew(dt.Rows[i]["ReturnPeriod"].ToString()));
                    
                    // FilterDate was stored as text, so it is parsed back to a DateTime and
                    // written as yyyy-MM-dd, whatever format the column held.
                    string filterDate = Convert.ToDateTime(dt.Rows[i]["FilterDate"]).ToString("yyyy-MM-dd");
                    tableData.Add("FilterDate", qHelper.GetStringValueForPostingNew(filterDate));

                    builder.AppendLine(qHelper.PrepareInsertQuery("FI_Trans_GSTR2ADownloadData", tableData));
                }

                var _dh = new BelveLin.Helpers.GetDataBaseResultHelper();
                // The delete and all inserts run as one call. Its returned string is read as an
                // error text when it is not empty.
                var result = _dh.ExecuteQueryFromDB(Convert.ToString(builder));

                // An empty result is taken as success. Only then is the grid cleared, so the user
                // can retry after a failure without reloading the file. On failure the returned
                // text is shown.
                if (string.IsNullOrEmpty(result))
                {
                    _design.BodyClearProcess();

                    _msgh.MessageBox(MessageType.Info, "GSTR 2A Downloaded Data Saved Sucessfully.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "GSTR 2A Downloaded Data Not Saved. " + result);
                }
            }
            else
            {
                // Reached when the grid has no table or no rows; nothing is sent to the database.
                _msgh.MessageBox(MessageType.Info, "No Data Founded To Save.");
            }
        }
    }
}
