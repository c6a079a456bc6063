/*
 * Runs the pending-authorizations screen on top of DynamicUserReports, routing header buttons by
 * name to load, authorize, un-authorize or clear. Loading calls a stored procedure with the user's
 * role and id and places the returned table in the grid held by _design. Both actions read that
 * table back and build one SQL batch covering every ticked row with an all-digit TransId. They run
 * the batch in a single call and, on an empty result, log the affected vouchers as XML history and
 * clear the grid. The grid must therefore be loaded and rows ticked before either action changes
 * anything.
 */
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using GarbeVik.Reports;
using SymeVex.ToolReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Authorization
{
    public class AuthorizationsPendingsUC : DynamicUserReports
    {
        int menuItemId;
        MSGHelper msh;

        public AuthorizationsPendingsUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton, null)
        {
            menuItemId = fmmenuItemId;
        }

        /// <summary>
        /// Routes by ColumnName against the literals from GetOptionsList. Unknown names and a null
        /// columnData do nothing here, and the base handler runs afterwards in every case.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "GetPendings":
                        GetPendingsData();
                        break;
                    case "Authorize":
                        AuthorizationSaveProcess();
                        break;
                    case "UnAuthorize":
                        btnUnAuthorizationPendings();
                        break;
                    case "Clear":
                        ClearProces();
                        break;
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        private void GetPendingsData()
        {
            string condition = String.Empty;
            Dictionary<string, string> sqlParams = new Dictionary<string, string>();
            // The condition is the role id and user id joined by a comma; for example, role 3 and
            // user 17 give "3,17". sqlParams stays empty.
            condition = LoginUserSessionForDataLib._userRoleId.ToString() + ',' + LoginUserSessionForDataLib._userId.ToString();

            GetDataBaseResultHelper getdataresulthelper = new GetDataBaseResultHelper();

            DataTable dt = getdataresulthelper.GetDataTableBySPName(SPName.AuthorizationPendingsProcess.ToString(), condition, sqlParams);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Advanced grouping runs first and replaces dt with its result, so the key/value
                // grouping below works on that grouped table.
                if (reportData.reportAdvGroupKeyData != null)
                {
                    AdvGroupingHelper agh = new AdvGroupingHelper(this.reportData, dt, this._design._gridControl);
                    dt = agh.AddGridControlBands();
                }

                // Group-by is applied only when both the key list and the value list are non-null
                // and non-empty.
                if (reportData.keysList != null && reportData.keysList.Count() > 0 && reportData.valuesList != null && reportData.valuesList.Count() > 0)
                {
                    LandevelUserReportsHelper ObjFUrptHelper = new LandevelUserReportsHelper();
                    dt = ObjFUrptHelper.ReportGroupByProcess(dt, reportData.keysList, reportData.valuesList);
                }

                _design.SetBodyDataSource(dt);
            }
            else
            {
                // The null or empty table still replaces the grid source, so rows from an earlier
                // load disappear before the message appears.
                _design.SetBodyDataSource(dt);
                _msgh.MessageBox(MessageType.Information, "Data not found for given options.");
            }

        }

        private void AuthorizationSaveProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            // The clock is read once, so every statement in the batch records the same yyyy-MM-dd
            // date and 24-hour HH:mm:ss time.
            DateTime currinfo = DateTime.Now;
            string ssdate = currinfo.ToString("yyyy-MM-dd");
            string hhmmss = String.Format("{0:HH:mm:ss}", currinfo);
            StringBuilder sb = new StringBuilder();
            if(dt != null && dt.Rows.Count > 0)
            {
                XElement root = new XElement("Authorize");
                for(int i = 0; i<dt.Rows.Count;i++)
                {
                    // Equals(true) matches only a cell holding boolean true; false, DBNull or any
                    // other value leaves the row out.
                    if (dt.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        string transid = string.Empty;
                        transid = dt.Rows[i][ToolReportCols.TransId.ToString()].ToString();
                        
                          string Userid =  LoginUserSessionForDataLib._userId.ToString();
                        
                        // Only all-digit TransIds are used, since the value is spliced straight
                        // into the SQL text. An empty id or one like "12a" is skipped without any
                        // message.
                        if(!String.IsNullOrEmpty(transid) && Regex.IsMatch(transid, @"^\d+$"))
                        {
                            // Each row adds four statements in this order. First it sets the
                            // voucher's Status to 0 and adds a VoucherCancel row unless one exists
                            // for that TransId. Then it adds a synchronization row and copies the
                            // voucher's lines from FI_Trans_AuthLedger into FLedger unless FLedger
                            // already holds that TransId.
                            sb.AppendLine(" Update dbo.Voucher set Status=0 where TransId IN (" + transid+")");
                            sb.AppendLine(" if not exists (select TransId From dbo.VoucherCancel where TransId IN (" + transid + "))  begin  Insert into dbo.VoucherCancel Values (0," + transid + ",'',0,"+Userid+",'"+ssdate+ "', '"+hhmmss+"','')  end");
                            sb.AppendLine("Insert into EditVoucherSynchronizationData Values ("+transid+",'')");
                            sb.AppendLine("if not exists(select TransId from dbo.FLedger where TransId = "+transid+")\r\n"+
                                "Begin\r\n"+
                                "Insert Into dbo.FLedger\r\n"+
                                "select TransId,RNo,AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId \r\n" +
                                "from dbo.FI_Trans_AuthLedger where TransId="+ transid + "\r\n"+
                                "End");
                            // Every row that produced statements is also recorded as an
                            // AuthorizeData element carrying its VoucherNo and TransId.
                            root.Add(new XElement("AuthorizeData", new XAttribute("VoucherNo", dt.Rows[i]["VoucherNo"].ToString()), new XAttribute("TransId", transid)));
                        }
                    }
                    
                }

                // An empty batch means no ticked row had a usable TransId, and this is reported
                // with the same message as an empty grid.
                if (!String.IsNullOrEmpty(sb.ToString()))
                {
                    GetDataBaseResultHelper get = new GetDataBaseResultHelper();
                    // The whole batch goes to the database in one call. A null or empty result
                    // counts as success; any other result shows no message and leaves the grid and
                    // history untouched.
                    string result = get.GetResultFromDB(sb.ToString());
                    if (String.IsNullOrEmpty(result))
                    {
                        MstListHelper mlh = new MstListHelper();
                        // History is written only after the batch succeeds, under the
                        // AuthorizationPendings menu id with the "Authorize" tag. The grid is then
                        // cleared.
                        mlh.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.AuthorizationPendings), root, "Authorize");
                        msh.MessageBox(MessageType.Information, "Authorization Completed Successfully");
                        ClearProces();
                    }

                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please Select One Transaction Before Authorize");
                    return;
                }

            }
            else
            {
                msh.MessageBox(MessageType.Information, "Please Select One Transaction Before Authorize");
            }



        }

        /// <summary>
        /// Follows the same steps as AuthorizationSaveProcess but sets Status 5, uses an
        /// UnAuthorize history root and skips the FLedger copy. The VoucherCancel and
        /// synchronization inserts are the same.
        /// </summary>
        private void btnUnAuthorizationPendings()
        {
            DataTable dt = _design.GetBodyDataSource();

            DateTime currinfo = DateTime.Now;
            string ssdate = currinfo.ToString("yyyy-MM-dd");
            string hhmmss = String.Format("{0:HH:mm:ss}", currinfo);
            StringBuilder sb = new StringBuilder();

            if (dt != null && dt.Rows.Count > 0)
            {
                XElement root = new XElement("UnAuthorize");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        string transid = string.Empty;
                        transid = dt.Rows[i][ToolReportCols.TransId.ToString()].ToString();

                        string Userid = LoginUserSessionForDataLib._userId.ToString();

                        if (!String.IsNullOrEmpty(transid) && Regex.IsMatch(transid, @"^\d+$"))
                        {
                            sb.AppendLine(" Update dbo.Voucher set Status= 5 where TransId IN (" + transid+") ");
                            sb.AppendLine(" if not exists (select TransId From dbo.VoucherCancel where TransId IN (" + transid + "))  begin  Insert into dbo.VoucherCancel Values (0," + transid + ",'',0," + Userid + ",'" + ssdate + "', '" + hhmmss + "','')  end");
                            sb.AppendLine("Insert into EditVoucherSynchronizationData Values (" + transid + ",'')");
                            root.Add(new XElement("UnAuthorizeData", new XAttribute("VoucherNo", dt.Rows[i]["VoucherNo"].ToString()), new XAttribute("TransId", transid)));
                        }
                    }
                   
                }

                if (!String.IsNullOrEmpty(sb.ToString()))
                {
                    GetDataBaseResultHelper get = new GetDataBaseResultHelper();
                    string result = get.GetResultFromDB(sb.ToString());
                    if (String.IsNullOrEmpty(result))
                    {
                        MstListHelper mlh = new MstListHelper();
                        mlh.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.AuthorizationPendings), root, "UnAuthorize");
                        msh.MessageBox(MessageType.Information, "UnAuthorization Completed Successfully");
                        ClearProces();
                    }

                }
                else
                {
                    msh.MessageBox(MessageType.Information, "Please Select One Transaction Before UnAuthorize");
                    return;
                }

            }
            else
            {
                msh.MessageBox(MessageType.Information, "Please Select One Transaction Before UnAuthorize");
            }


        }

        /// <summary>
        /// Empties the grid body through _design; it is called by the Clear button and after each
        /// successful batch.
        /// </summary>
        private void ClearProces()
        {
            _design.BodyClearProcess();
        }
    }
}
