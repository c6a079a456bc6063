/*
 * Shows the schemes report through DynamicUserReports and adds a delete action. After the user
 * confirms, DeleteScheme_Click takes the DataRowView held in the context menu's Tag and parses its
 * TransId as a long. It then runs one batch that removes that transaction's rows from the scheme
 * tables, Voucher and TransId, reports the outcome and reloads the report. HeaderButtonProcess
 * only passes through to the base class.
 */
using GarbeVik;
using GarbeVik.Models;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using FI_TransDesigner.CustomControls;

namespace WelroLor.Transactions
{
    public class CYRARELSchemesReportUC : DynamicUserReports
    {
        public CustomContextMenu _contextMenu;

        /// <summary>
        /// Creates the context menu whose Tag DeleteScheme_Click reads as the selected row.
        /// </summary>
        public CYRARELSchemesReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData, true)
        {
            _contextMenu = new CustomContextMenu();

        }
        /// <summary>
        /// Acts only when the user confirms, the sender is a MenuItem, the Tag holds a DataRowView
        /// and TransId parses as a long. If any check fails, it returns with no message.
        /// </summary>
        public void DeleteScheme_Click(object sender, RoutedEventArgs e)
        {
            if (_msgh.MessageBox(CalroVio.Enums.MessageType.Question, "Are you sure want to delete the Scheme ?","Yes","No"))
            {
                if (sender is MenuItem)
                {
                    if (_contextMenu.Tag != null && _contextMenu.Tag is DataRowView)
                    {
                        DataRowView selectedRowsView = (DataRowView)_contextMenu.Tag;
                        if (selectedRowsView != null)
                        {
                            string transId = selectedRowsView.Row["TransId"].ToString();
                            long transIdValue;
                            if (long.TryParse(transId, out transIdValue))
                            {
                                // Rewriting transId from the parsed long puts only the number's
                                // digits into the SQL text. For example, " 42" parses and becomes
                                // "42".
                                transId = transIdValue.ToString();
                                // Six statements in one batch, separated by line breaks and all
                                // keyed on the same id; the detail and header tables come before
                                // Voucher and TransId.
                                string deleteVchQry = "delete from dbo.FISchemesBody where TransId = " + transId + "\r\ndelete from dbo.FISchemesHeader where TransId =" + transId + "\r\ndelete from dbo.FISchemesBuy where TransId =" + transId + "\r\ndelete from dbo.FISchemesValueBased where TransId =" + transId  + "\r\ndelete from dbo.Voucher where TransId = " + transId+ "\r\ndelete from TransId where TransId = " + transId;
                                string resStr = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(deleteVchQry);
                                // An empty result string is taken to mean success. Either way the
                                // report is reloaded, so the list shows what is left.
                                if (string.IsNullOrEmpty(resStr))
                                {
                                    _msgh.MessageBox(CalroVio.Enums.MessageType.Question, "Scheme deleted successfully.");
                                }
                                else
                                {
                                    _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Scheme could not be deleted: " + resStr);
                                }
                                ViewReport();
                            }


                        }
                    }

                }
            }

            
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {

            base.HeaderButtonProcess(sender, e, columnData, rowData);


        }

    }
}
