/*
 * Builds the layout for a report of transaction authorization records, and provides a report
 * screen that clears logged transaction data on request. ReportDesign records the menu id and
 * bundles two lists into one LandevelUserReportData: the option fields (a date range plus View and
 * Delete buttons) and the grid columns. It also flags the report to use a stored procedure and
 * names it. ClearLogDataUC handles header buttons by column name. After a confirmation prompt it
 * sends an XML element to the master-command procedure, and it writes a save-history entry and
 * shows success only when the database returns an empty reply. Every click then also goes to the
 * base handler.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using System.Collections.Generic;

namespace SymeVex.ToolReports {
    /// <summary>
    /// Value type whose two list builders read no instance state, so each can be called on its own
    /// as well as through ReportDesign.
    /// </summary>
    public struct AuthorizeAndUnAuthorizeReportDesign {
        private int _menuItemId;
        /// <summary>
        /// Each call builds fresh lists, so a caller that changes one design does not affect a
        /// design returned later.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId) {
            _menuItemId = menuItemId;
            return new LandevelUserReportData() {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.RptTranAuthorizationInfo.ToString()
            };
        }
        public List<LandevelReportColumnsData> GetReportOptionsList() {
            List<LandevelReportColumnsData> optionscol = new List<LandevelReportColumnsData>();
            optionscol.Add(new LandevelReportColumnsData() {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "From Date",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = optionscol.Count
            });
            optionscol.Add(new LandevelReportColumnsData() {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "To Date",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = optionscol.Count
            });
            // View and Delete carry no caption and use the literal DataType "Button" instead of an
            // enum value, so they are identified only by ColumnName.
            optionscol.Add(new LandevelReportColumnsData() {
                ColumnName = "View",
                DataType = "Button",
                Position = optionscol.Count
            });
            optionscol.Add(new LandevelReportColumnsData() {
                ColumnName = "Delete",
                DataType = "Button",
                Position = optionscol.Count
            });
            return optionscol;
        }
        public List<LandevelReportColumnsData> GetReportColumnsList() {
            List<LandevelReportColumnsData> columnslst = new List<LandevelReportColumnsData>();
            // This check-box column is explicitly made editable, and DeletedVouchersUC reads a
            // column of this same name to find ticked rows.
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = ToolReportCols.Selected.ToString(),
                DataType = FDataTypes.CheckEdit.ToString(),
                Caption = "Select",
                Position = columnslst.Count,
                ReadOnly = false,
                Width = 120
            });
            // The date and time columns are typed String, unlike the From/To options, which are
            // typed Date.
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = FCols.Vdate.ToString(),
                Caption = "Date",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100
            });
            // Hidden, as are AuthorizedDate and AuthorizedTime below, so of the time fields only
            // the visible dates appear.
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = FCols.Vtime.ToString(),
                Caption = "Time",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100,
                IsHidden = true
            });
            // From here on, column names are string literals rather than enum members, so a name
            // change in the procedure's result set has to be matched by hand.
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "VNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "Party",
                Caption = "Party",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 120
            });
            // Amount is the only Decimal column and the only one with TotalSum set, so it is the
            // single summed column. Its caption covers both values and quantities.
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "Amount",
                Caption = "Value/Qty",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = columnslst.Count,
                Width = 80,
                TotalSum = true
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "UserName",
                Caption = "User Name",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "AuthorizedUserName",
                Caption = "Authorized User Name",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 140
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "AuthorizedDate",
                Caption = "Authorized Date",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 120,
                IsHidden = true
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "AuthorizedTime",
                Caption = "Authorized Time",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 120,
                IsHidden = true
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "Remarks",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100
            });
            columnslst.Add(new LandevelReportColumnsData() {
                ColumnName = "Status",
                Caption = "Status",
                DataType = LandevelDataTypes.String.ToString(),
                Position = columnslst.Count,
                Width = 100
            });
            return columnslst;
        }
    }
    /// <summary>
    /// Report screen whose header buttons clear edited or deleted transaction logs. Each instance
    /// creates one database helper and one message helper and reuses them for every clear.
    /// </summary>
    public class ClearLogDataUC : DynamicUserReports {
        private int menuItemId;
        private LandevelUserReportData _reportData;
        private DataConnHelper dch;
        private FI_MessageLib.Helper.MSGHelper msh;
        public ClearLogDataUC(int fmmenuItemId, LandevelUserReportData reportData) :base(fmmenuItemId, reportData) {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            dch = new DataConnHelper();
            msh = new FI_MessageLib.Helper.MSGHelper();
        }
        /// <summary>
        /// Rebuilds the default layout from ClearLogDataDesign, using the menu id captured in the
        /// constructor.
        /// </summary>
        public override object RestoreDefaultConfig() {
            ClearLogDataDesign design = new ClearLogDataDesign();
            return design.ReportDesign(menuItemId);
        }
        /// <summary>
        /// Only the two names below trigger a clear. A null column or any other name skips the
        /// switch. The base handler runs in every case, after any clear has finished.
        /// </summary>
        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData) {
            if(columnData != null) {
                switch(columnData.ColumnName) {
                    case "EditedTransactionData":
                        EditedTransactionData();
                        break;
                    case "DeletedTransactionsData":
                        DeletedTransactionsData();
                        break;
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
        private void TransactionsData() {
            // Follows the same confirm, send, record and notify sequence as the two handlers
            // below, here for all transactions.
            if (msh.MessageBox(MessageType.SuccessOK, "Do You Want To Clear All Transactions Data?", "Yes", "No")) {
                var element = new System.Xml.Linq.XElement("ClearAllTransaction");
                var qry = dch.GetResultFromDataBase(SPName.SP_CMD_MASTERS.ToString(), element, TransType.FSAVE_ClearAllTransaction.ToString());
                if (string.IsNullOrEmpty(qry)) {
                    TellaDex.Helpers.MstListHelper ml = new TellaDex.Helpers.MstListHelper();
                    ml.SaveFScreenSaveHistory((int)MenuItemId.FScreenUnAuthorization, element, "");
                    msh.MessageBox(MessageType.SuccessOK, "Data Cleared Successfully");
                }
            }
        }
        private void EditedTransactionData() {
            // Nothing is sent unless the prompt returns true.
            if (msh.MessageBox(MessageType.SuccessOK, "Do You Want To Clear All Edited Transactions Data?", "Yes", "No")) {
                var element = new System.Xml.Linq.XElement("ClearAllEditedTransaction");
                // The element name and the TransType string together select the operation inside
                // SP_CMD_MASTERS. The element has no content beyond its name.
                var qry = dch.GetResultFromDataBase(SPName.SP_CMD_MASTERS.ToString(), element, TransType.FSAVE_ClearAllEditedTransaction.ToString());
                // Only a null or empty reply counts as success. Any other reply ends the method
                // with no history entry and no message.
                if (string.IsNullOrEmpty(qry)) {
                    TellaDex.Helpers.MstListHelper ml = new TellaDex.Helpers.MstListHelper();
                    // History is written under the FScreenUnAuthorization menu id with the same
                    // element that was sent and an empty third argument.
                    ml.SaveFScreenSaveHistory((int)MenuItemId.FScreenUnAuthorization, element, "");
                    msh.MessageBox(MessageType.SuccessOK, "Data Cleared Successfully");
                }
            }
        }
        private void DeletedTransactionsData() {
            if(msh.MessageBox(MessageType.SuccessOK, "Do You Want To Clear All Deleted Transactions Data?", "Yes", "No")) {
                var element = new System.Xml.Linq.XElement("ClearAllDeletedTransaction");
                // Differs from EditedTransactionData only in the element name and the TransType.
                var qry = dch.GetResultFromDataBase(SPName.SP_CMD_MASTERS.ToString(), element, TransType.FSAVE_ClearAllDeletedTransaction.ToString());
                if (string.IsNullOrEmpty(qry)) {
                    TellaDex.Helpers.MstListHelper ml = new TellaDex.Helpers.MstListHelper();
                    ml.SaveFScreenSaveHistory((int)MenuItemId.FScreenUnAuthorization, element, "");
                    msh.MessageBox(MessageType.SuccessOK, "Data Cleared Successfully");
                }
            }
        }
    }
}
