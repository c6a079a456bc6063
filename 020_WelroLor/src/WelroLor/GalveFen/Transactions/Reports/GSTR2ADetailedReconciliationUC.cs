/*
 * Loads a GSTR-2A JSON file into a report grid, saves those grid rows to a database table, and
 * also hosts a reconciliation report driven by a stored procedure. Header buttons are routed by
 * column name: Get2A picks a file and flattens its b2b and cdn sections into one DataTable row per
 * line item, and Save2A reads the grid back and runs one delete followed by one insert per row as
 * a single batch. The grid must be filled by a browse before a save has anything to write; an
 * empty grid only shows a message. The design struct below supplies the option buttons and grid
 * columns, and RestoreDefaultConfig rebuilds that design from scratch.
 */
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.IO;
using TellaDex.Helpers;
using System.Text;
using BelveLin.Helpers;
using FI_MessageLib.Default;

namespace WelroLor.GalveFen.Transactions.Reports
{
    /// <summary>
    /// Report control that adds JSON import and save actions to the base dynamic report, while View
    /// and other buttons keep the base behaviour.
    /// </summary>
    public class GSTR2ADetailedReconciliationUC : DynamicUserReports, IFSubWindowConfig
    {
        /// <summary>
        /// Menu id kept so RestoreDefaultConfig can rebuild the default design for the same menu
        /// entry.
        /// </summary>
        int menuItemId;
        /// <summary>
        /// Report design handed in by the caller.
        /// </summary>
        FusilUserReportData _reportData = null;
        ZenviRex.Controls.CustomContextMenu _contextMenu;
        public CustomWindow cwin;

        long _accountId = 0;
        /// <summary>
        /// Base construction runs first, so the inherited _design already exists when the GSTR-2A
        /// format conditions are applied to it.
        /// </summary>
        public GSTR2ADetailedReconciliationUC(int fmmenuItemId, FusilUserReportData reportData, long accountId) : base(fmmenuItemId, reportData, true)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _accountId = accountId;
            _contextMenu = new ZenviRex.Controls.CustomContextMenu();
            _design.AssignFormatConditionsForGSTR2Reconcilation();
        }

        /// <summary>
        /// Dispatches header buttons by ColumnName, and these names must match the ColumnName
        /// values in GetReportOptionsList. A null columnData does nothing. View and any unmatched
        /// name both go to the base handler.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;

                    case "Get2A":
                        Get2AProcess();
                        break;

                    case "Save2A":
                        Save2ADataProcess();
                        break;

                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Every body button falls through to the base handler, and a null columnData is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a new design struct each time, so the result never carries over settings from the
        /// current session.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            GSTR2ADetailedReconciliationDesign design = new GSTR2ADetailedReconciliationDesign();
            return design.ReportDesign(menuItemId);
        }

        /// <summary>
        /// The sender argument is not read; the helper receives the inherited report data and menu
        /// id, this control and the grid.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FusilUserReportsHelper reportsHelper = new FusilUserReportsHelper();
            reportsHelper.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }

        /// <summary>
        /// ShowDialog returns a nullable bool, so only an explicit true loads the file; cancelling
        /// leaves the grid as it was.
        /// </summary>
        private void Get2AProcess()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "JSON Files (*.json)|*.json";

            if (dialog.ShowDialog() == true)
            {
                LoadJson(dialog.FileName);
            }
        }

        /// <summary>
        /// Reads the file, takes the b2b and cdn arrays and the fp return period, and builds a flat
        /// table in which every item under every invoice or note becomes its own row. Invoice-level
        /// fields repeat on each of their item rows. For example, one supplier with two invoices of
        /// three items each gives six rows, with each InvoiceNo appearing three times.
        /// </summary>
        private void LoadJson(string path)
        {
            // Parse throws on malformed text or on a top-level array, and a missing or unreadable
            // file also throws here; those cases leave json null so the check below reports them.
            JObject json;
            try
            {
                json = JObject.Parse(File.ReadAllText(path));
            }
            catch (Exception ex) when (ex is JsonReaderException || ex is IOException || ex is UnauthorizedAccessException)
            {
                json = null;
            }

            if (json == null)
            {
                _msgh.MessageBox(MessageType.Message, "Invalid JSON file selected.");
                return;
            }

            // A missing key yields null, and that section is then skipped by the null checks
            // below.
            var b2bArray = json["b2b"];
            var cdnArray = json["cdn"];
            // ToString on a missing fp is avoided by the null-conditional, so returnPeriod can be
            // null and is written as-is to every row.
            string returnPeriod = json["fp"]?.ToString();
            // Used as the fallback when fp is absent or not six characters, so FilterDate then
            // holds the current date and time.
            DateTime filterDate = DateTime.Now;

            // fp is read as MMYYYY. For example, "042024" gives month 4 and year 2024, so
            // FilterDate becomes 1 April 2024.
            if (!string.IsNullOrEmpty(returnPeriod) && returnPeriod.Length == 6)
            {
                int month = int.Parse(returnPeriod.Substring(0, 2));
                int year = int.Parse(returnPeriod.Substring(2, 4));
                filterDate = new DateTime(year, month, 1);
            }

            // Columns added by name only are string columns, so the decimals and the date stored
            // below are held as text. Save2ADataProcess reads these exact names back, and they
            // also match grid column names.
            DataTable table = new DataTable();
            table.Columns.Add("GSTIN");
            table.Columns.Add("ReturnPeriod");
            table.Columns.Add("FilterDate");
            table.Columns.Add("InvoiceNo");
            table.Columns.Add("InvoiceType");
            table.Columns.Add("ReverseCharge");
            table.Columns.Add("InvoiceDate");
            table.Columns.Add("InvoiceValue");
            table.Columns.Add("TaxRate");
            table.Columns.Add("TaxableValue");
            table.Columns.Add("IGST");
            table.Columns.Add("CGST");
            table.Columns.Add("SGST");
            table.Columns.Add("CESS");
            table.Columns.Add("Status");

            if (b2bArray != null)
            {
                foreach (var b2bItem in b2bArray)
                {
                    string gstin = b2bItem["ctin"]?.ToString();

                    // A supplier with no inv key loops over an empty array instead of failing.
                    var invoices = b2bItem["inv"] ?? new JArray();

                    foreach (var inv in invoices)
                    {
                        var items = inv["itms"] ?? new JArray();

                        foreach (var item in items)
                        {
                            // When itm_det is missing, every amount and the rate below fall back
                            // to 0, so the item still produces a row.
                            var itemDetail = item["itm_det"];

                            decimal taxableValue = itemDetail?["txval"]?.ToObject<decimal>() ?? 0;
                            decimal igstValue = itemDetail?["iamt"]?.ToObject<decimal>() ?? 0;
                            decimal cgstValue = itemDetail?["camt"]?.ToObject<decimal>() ?? 0;
                            decimal sgstValue = itemDetail?["samt"]?.ToObject<decimal>() ?? 0;
                            decimal cessValue = itemDetail?["csamt"]?.ToObject<decimal>() ?? 0;
                            decimal taxRate = itemDetail?["rt"]?.ToObject<decimal>() ?? 0;

                            DataRow row = table.NewRow();
                            row["GSTIN"] = gstin;
                            row["ReturnPeriod"] = returnPeriod;
                            row["FilterDate"] = filterDate;
                            // Invoice value is copied as raw JSON text, unlike the item amounts,
                            // which default to 0.
                            row["InvoiceNo"] = inv["inum"]?.ToString();
                            row["InvoiceType"] = inv["inv_typ"]?.ToString();
                            row["ReverseCharge"] = inv["rchrg"]?.ToString();
                            row["InvoiceDate"] = inv["idt"]?.ToString();
                            row["InvoiceValue"] = inv["val"]?.ToString();
                            row["TaxRate"] = taxRate;
                            row["TaxableValue"] = taxableValue;
                            row["IGST"] = igstValue;
                            row["CGST"] = cgstValue;
                            row["SGST"] = sgstValue;
                            row["CESS"] = cessValue;
                            // Status starts empty for every imported row.
                            row["Status"] = "";

                            table.Rows.Add(row);
                        }
                    }
                }
            }

            // Notes use the same table and columns as invoices: nt_num, ntty and nt_dt fill
            // InvoiceNo, InvoiceType and InvoiceDate, so notes and invoices sit side by side in
            // the grid.
            if (cdnArray != null)
            {
                foreach (var cdnItem in cdnArray)
                {
                    string gstin = cdnItem["ctin"]?.ToString();
                    // A missing nt key gives an empty loop, as with inv above.
                    var notes = cdnItem["nt"] ?? new JArray();
                    foreach (var note in notes)
                    {
                        var items = note["itms"] ?? new JArray();
                        foreach (var item in items)
                        {
                            // As in the b2b loop, a missing itm_det gives zero amounts and a zero
                            // rate.
                            var itemDetail = item["itm_det"];
                            decimal taxableValue = itemDetail?["txval"]?.ToObject<decimal>() ?? 0;
                            decimal igstValue = itemDetail?["iamt"]?.ToObject<decimal>() ?? 0;
                            decimal cgstValue = itemDetail?["camt"]?.ToObject<decimal>() ?? 0;
                            decimal sgstValue = itemDetail?["samt"]?.ToObject<decimal>() ?? 0;
                            decimal cessValue = itemDetail?["csamt"]?.ToObject<decimal>() ?? 0;
                            decimal taxRate = itemDetail?["rt"]?.ToObject<decimal>() ?? 0;
                            DataRow row = table.NewRow();
                            row["GSTIN"] = gstin;
                            row["ReturnPeriod"] = returnPeriod;
                            row["FilterDate"] = filterDate;
                            row["InvoiceNo"] = note["nt_num"]?.ToString();
                            row["InvoiceType"] = note["ntty"]?.ToString();
                            row["ReverseCharge"] = note["rchrg"]?.ToString();
                            row["InvoiceDate"] = note["nt_dt"]?.ToString();
                            row["InvoiceValue"] = note["val"]?.ToString();
                            row["TaxRate"] = taxRate;
                            row["TaxableValue"] = taxableValue;
                            row["IGST"] = igstValue;
                            row["CGST"] = cgstValue;
                            row["SGST"] = sgstValue;
                            row["CESS"] = cessValue;
                            row["Status"] = "";
                            table.Rows.Add(row);
                        }
                    }
                }
            }

            // With no rows, for example a file with neither b2b nor cdn, the grid keeps whatever
            // it showed before and no message is given.
            if (table.Rows.Count > 0)
            {
                _design.SetBodyDataSource(table);
            }

        }

        /// <summary>
        /// Turns every grid row into an insert into FI_Trans_GSTR2ADownloadData, with one delete
        /// ahead of them, and sends the whole text as one batch. Nothing is sent when the grid is
        /// null or empty.
        /// </summary>
        private void Save2ADataProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                PrepareQueryHelper preparequeryhelper = new PrepareQueryHelper();
                StringBuilder sbQuery = new StringBuilder();

                // Uses only the first row's ReturnPeriod. Rows from one LoadJson call all share
                // the file's fp, so this clears rows saved earlier for that period before the
                // inserts re-add it. For example, a second save of an "042024" file replaces the
                // first one rather than doubling it. The delete must stay ahead of the inserts in
                // the batch.
                sbQuery.AppendLine("delete from dbo.FI_Trans_GSTR2ADownloadData Where ReturnPeriod = "+ preparequeryhelper.GetStringValueForPostingNew(dt.Rows[0]["ReturnPeriod"].ToString()));

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A fresh dictionary per row supplies the column-to-value pairs for one
                    // insert. Amounts go through the same string helper as text fields, because
                    // the grid holds them as text.
                    Dictionary<string, object> columnValuePair = new Dictionary<string, object>();
                    columnValuePair.Add("GSTIN",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["GSTIN"].ToString()));
                    columnValuePair.Add("InvoiceNo",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceNo"].ToString()));
                    columnValuePair.Add("InvoiceDate",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceDate"].ToString()));
                    columnValuePair.Add("InvoiceValue",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceValue"].ToString()));
                    columnValuePair.Add("TaxableValue",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["TaxableValue"].ToString()));
                    columnValuePair.Add("TaxRate",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["TaxRate"].ToString()));
                    columnValuePair.Add("IGST",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["IGST"].ToString()));
                    columnValuePair.Add("CGST",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["CGST"].ToString()));
                    columnValuePair.Add("SGST",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["SGST"].ToString()));
                    columnValuePair.Add("CESS",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["CESS"].ToString()));
                    columnValuePair.Add("InvoiceType",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["InvoiceType"].ToString()));
                    columnValuePair.Add("ReverseCharge",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["ReverseCharge"].ToString()));
                    // Status and the grid-only report columns are not saved; only the columns
                    // listed here reach the table.
                    columnValuePair.Add("ReturnPeriod",preparequeryhelper.GetStringValueForPostingNew(dt.Rows[i]["ReturnPeriod"].ToString()));
                    // FilterDate is text in the table, so it is parsed back to a DateTime and
                    // written as yyyy-MM-dd. For example, 1 April 2024 becomes "2024-04-01".
                    string datetime = Convert.ToDateTime(dt.Rows[i]["FilterDate"]).ToString("yyyy-MM-dd");
                    columnValuePair.Add("FilterDate",preparequeryhelper.GetStringValueForPostingNew(datetime));

                    // Each insert is appended on its own line after the delete, so the batch holds
                    // one delete and then N inserts for N grid rows.
                    sbQuery.AppendLine(preparequeryhelper.PrepareInsertQuery("FI_Trans_GSTR2ADownloadData", columnValuePair));
                }

                // The batch counts as saved only when the helper returns an empty string; any
                // other result leaves the grid filled and shows the returned text, so the same
                // rows can be saved again.
                string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQuery.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    _design.BodyClearProcess();
                    _msgh.MessageBox(MessageType.Message, "GSTR 2A Downloaded Data Saved Sucessfully.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Message, "GSTR 2A Downloaded Data Not Saved. " + result);
                }

            }
            else
            {
                _msgh.MessageBox(MessageType.Message, "No Data Founded To Save.");
            }
        }

      
    }

    /// <summary>
    /// Value type holding the report's default design. It is created per call in
    /// RestoreDefaultConfig, so the field set in ReportDesign lives only on that copy.
    /// </summary>
    public struct GSTR2ADetailedReconciliationDesign
    {
        int _menuItemId;

        /// <summary>
        /// Stores the menu id, then combines the option and column lists with flags that disable
        /// sorting and run the report through the named stored procedure.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                DisableSorting = 1,
                UseSP = 1,
                SPName = "USP_GSTR2AReconciliationDetailedReport"
            };
        }

        /// <summary>
        /// Position is read before each Add, so options are numbered 0 to 4 in the order they are
        /// added. The button ColumnNames Get2A, Save2A and View are the keys HeaderButtonProcess
        /// switches on, so renaming one here breaks its handler.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> reportOptionsList = new List<FusilReportColumnsData>();

            // Opens the JSON file picker through Get2AProcess.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Get2A",
                Caption = "Browse 2A JSON",
                DataType = FusilDataTypes.Button.ToString(),
                Width = 150,
                Position = reportOptionsList.Count
            });

            // Writes the current grid rows to the database through Save2ADataProcess.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Save2A",
                Caption = "Save 2A JSON",
                DataType = FusilDataTypes.Button.ToString(),
                Width = 150,
                Position = reportOptionsList.Count
            });

            // From and to dates are plain date options with no handling in this control.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "FromDate",
                Caption = "From Date",
                DataType = FusilDataTypes.DateTime.ToString(),
                Width = 150,
                Position = reportOptionsList.Count
            });
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "ToDate",
                Caption = "To Date",                
                DataType = FusilDataTypes.DateTime.ToString(),
                Width = 150,
                Position = reportOptionsList.Count
            });

            // View has no case of its own beyond passing through to the base header handler.
            reportOptionsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                Caption = "2A Detailed Reconciliation",
                DataType = FusilDataTypes.Button.ToString(),
                Width = 150,
                Position = reportOptionsList.Count
            });


            return reportOptionsList;
        }

        /// <summary>
        /// Defines 19 grid columns with positions 0 to 18 taken from the list count before each
        /// Add. Every column is typed as String except FilterDate, which is a DateTime.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();

            // SupplierName, VoucherNo, VoucherDate and Source are not filled by LoadJson, so they
            // stay blank after a browse.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "SupplierName",
                Caption = "Supplier Name",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 200
            });
            // GSTIN through CESS share their names with the columns LoadJson creates, so imported
            // values land in these columns.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "GSTIN",
                Caption = "GST No",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 130
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "InvoiceNo",
                Caption = "Invoice No",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 130
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "InvoiceDate",
                Caption = "Invoice Date",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "InvoiceValue",
                Caption = "InvoiceValue",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "TaxableValue",
                Caption = "Taxable Value",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "TaxRate",
                Caption = "TaxRate",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "IGST",
                Caption = "IGST",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CGST",
                Caption = "CGST",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "SGST",
                Caption = "SGST",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CESS",
                Caption = "CESS",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            // Voucher columns have no counterpart in the imported JSON table.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "VoucherDate",
                Caption = "Voucher Date",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 100
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "InvoiceType",
                Caption = "Invoice Type",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "ReverseCharge",
                Caption = "Reverse Charge",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            // ReturnPeriod holds the raw fp text, for example "042024", which is also the key the
            // save's delete uses.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "ReturnPeriod",
                Caption = "Return Period",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 80
            });
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Source",
                Caption = "Source",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 150
            });
            // Status is blank for imported rows and is never written by the save.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "Status",
                Caption = "Status",
                DataType = FusilDataTypes.String.ToString(),
                Position = reportColumnsList.Count,
                Width = 150
            });
            // FilterDate is the only DateTime column, matching the date LoadJson derives from fp.
            // It is set visible explicitly.
            reportColumnsList.Add(new FusilReportColumnsData()
            {
                ColumnName = "FilterDate",
                Caption = "Filter Date",
                DataType = FusilDataTypes.DateTime.ToString(),
                Position = reportColumnsList.Count, 
                IsHidden = false,
                Width = 80
            });

            return reportColumnsList;
        }
    }
}
