/*
 * Loads one chosen earlier invoice into a sales-return transaction.
 * GetSRAInvoicesDataButtonProcess needs a branch, opens a selection dialog and stores the dialog,
 * the config data and the base transaction in fields. The OK handler reads those fields, so that
 * method must run first. The handler accepts exactly one selected invoice, runs a stored procedure
 * with its query string, replaces the body rows and copies the first row's matching columns into
 * the header. It then fills customer and loyalty data, recalculates bill values, and locks or
 * hides header fields. FillBalQtyForReturnedInvoices separately computes each linked row's
 * remaining returnable quantity (ExQty) for an edited transaction.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using TellaDex.Helpers;
using ZenviRex;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace SyvoDex.Transactions
{
    public class SRAInvoicesDetailsHelper
    {
        /// <summary>
        /// Set while the dialog is open, so the OK handler can read the dialog's B1 tab and close
        /// its window.
        /// </summary>
        FIAccGetDataUC exuc;
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// The transaction being filled; the OK handler writes header and body rows into it rather
        /// than into the dialog's config.
        /// </summary>
        FTransFeaturesData _tconfigData;
        LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
        FIDevExpHelper _dexph = new FIDevExpHelper();
        LandevelBaseTrans _baseTrans;


        /// <summary>
        /// Any BranchId of 0 or less stops here with a message, and no dialog opens. The OK handler
        /// runs while ShowDialog blocks, so it finishes before the using block disposes the dialog.
        /// </summary>
        public void GetSRAInvoicesDataButtonProcess(FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {
            _baseTrans = baseTrans;
            long brId = configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            if (brId > 0)
            {
                long extra = configData._headerData.GetCMDTValue(FCols.Extra.ToString()).Id;
                using (FIAccGetDataUC uc = new FIAccGetDataUC(brId,extra,configData,baseTrans))
                {
                    _tconfigData = configData;

                    exuc = uc;
                    uc.cwin._ButtonOkClickEvent += excwin__ButtonOkClickEvent;
                    uc.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select Branch.");
            }
        }

        /// <summary>
        /// Does nothing if the dialog's B1 list is empty. Zero or several rows with Select set only
        /// show a message and leave the dialog open. An empty query string also leaves the dialog
        /// open, without a message.
        /// </summary>
        void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (exuc != null)
            {
                var bodyFeature = _fdh.GetBFD(FTabs.B1.ToString(), exuc._configData);
                List<FTransDynamicData> currentSource = _dexph.GetBodyDataSource(bodyFeature).ToList();
                if (currentSource != null && currentSource.Count > 0)
                {
                    List<FTransDynamicData> selectedInvoice = currentSource.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    if (selectedInvoice.Count == 1)
                    {
                        string prmQueryString = selectedInvoice[0].GetStringTValue(UnHoldEnum.QueryString.ToString());
                        if (!string.IsNullOrEmpty(prmQueryString))
                        {
                            // The query string is wrapped in single quotes with any embedded quote
                            // doubled before being passed as the procedure argument; for example
                            // O'Neil becomes 'O''Neil'.
                            DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.FSP_Acc_UnHoldGetJobData.ToString(), "'" + prmQueryString.Replace("'", "''") + "'");
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                BFD bodyFeature2 = _fdh.GetBFD(FTabs.Body.ToString(), _tconfigData);
                                // Existing body rows are cleared before filling, so the loaded
                                // invoice replaces the rows already there instead of adding to
                                // them.
                                _dexph.ClearBodyDataSource(bodyFeature2, _tconfigData._editTransDetails._EditTransId);
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodyFeature2)));
                                    for (int j = 0; j < dt.Columns.Count; j++)
                                    {
                                        string colName = dt.Columns[j].ColumnName.ToString();

                                        // Header columns come only from the first result row.
                                        // VoucherNo is skipped, and so are columns the header
                                        // dictionary does not already hold.
                                        if (i == 0 && !colName.Equals("VoucherNo") && _tconfigData._headerData._MyDict.ContainsKey(colName))
                                        {
                                            _tconfigData._headerData.AssignKeyValue(colName, dt.Rows[i][colName]);
                                        }
                                        // Columns the body dictionary already has are assigned;
                                        // any other result column is added to the row as TEXT, so
                                        // no returned value is dropped.
                                        if (bodyData._MyDict.ContainsKey(colName))
                                        {
                                            bodyData.AssignKeyValue(colName, dt.Rows[i][colName]);
                                        }
                                        else
                                        {
                                            bodyData.AddMemberToDict(colName, FDataTypes.TEXT.ToString(), dt.Rows[i][colName]);
                                        }
                                    }

                                    new AccERPCalculationHelper().AccERPCalculations(bodyFeature2, bodyData, _tconfigData._headerData, false, true, true, false);
                                    _dexph.AddItemsToSource(bodyFeature2, bodyData);
                                    
                                    // The customer fill and the three bill calculations run inside
                                    // the row loop, once for each row added. After the last pass
                                    // they reflect every loaded row. The customer comes from the
                                    // selected invoice's Extra2 value.
                                    CustomerDataWithLoyaltiPointsFillingProcess(selectedInvoice[0].GetLongTValue(FCols.Extra2.ToString()), _tconfigData);
                                    new AccERPCalculationHelper().CalculateBVBfrRoundoff(bodyFeature2, _tconfigData);
                                    new AccERPCalculationHelper().CalculateBV(_tconfigData);
                                    new AccERPCalculationHelper().CalculateBillValueAndBalance(_tconfigData);
                                }
                                _dexph.AssignGridControlRowFocusByIndex(bodyFeature2, 0);

                                #region ZRA
                                // When ZRA smart-invoice validation applies, the header is also
                                // filled from the procedure named in the call, using AgainstInvNo
                                // quoted the same way; a null AgainstInvNo becomes ''.
                                if (new ZRAHelper().ZRASmartInvoiceValidation())
                                {
                                    new AccAgainstInvoiceFillProcess().HeaderFillingProcess(_baseTrans, "'" + (_tconfigData._headerData.GetStringTValue(AccERPColNames.AgainstInvNo.ToString()) ?? string.Empty).Replace("'", "''") + "'", _tconfigData, "FSP_Acc_ZRA_OriginalInvData");
                                }
                                #endregion
                            }
                            // Locking, hiding and closing run whenever the query string was
                            // non-empty, even when the procedure returned no rows.
                            ReadonlyColumn(FCols.BranchId.ToString(), _tconfigData);
                            ReadonlyColumn(FCols.AccountId.ToString(), _tconfigData);
                            if (new ZRAHelper().ZRASmartInvoiceValidation())
                            {
                                List<string> readOnlyCols = new List<string>();
                                readOnlyCols.Add(FCols.Rate.ToString());
                                readOnlyCols.Add(FCols.Disc1.ToString());
                                readOnlyCols.Add(FCols.Disc2.ToString());
                                _dexph.ReadOnlyDevExpBodyOnlySelectedColumns(_tconfigData, readOnlyCols);
                            }
                            // Hides the product entry fields in the header, so no new product can
                            // be entered against the loaded invoice.
                            _dexph.SetColumnVisibilityCollapse(_tconfigData.HeaderColsList, FCols.HProductId.ToString());
                            _dexph.SetColumnVisibilityCollapse(_tconfigData.HeaderColsList, FCols.ProductOr.ToString());
                            _dexph.SetColumnVisibilityCollapse(_tconfigData.HeaderColsList, FCols.ProductAlias.ToString());
                            exuc.cwin.Close();
                        }
                    }
                    else if (selectedInvoice.Count == 0)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select atleaset one product.");
                        return;
                    }
                    else if (selectedInvoice.Count > 1)
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select Select Only One Voucher.");
                    }
                }
            }
        }


        /// <summary>
        /// The query takes the sales header row for transId and needs a customer id above 0. ISNULL
        /// supplies 0 or '' where the customer or ledger row is missing. Each result column of the
        /// first row is assigned to the header under the same name. The points calculation runs
        /// even when no row comes back.
        /// </summary>
        public void CustomerDataWithLoyaltiPointsFillingProcess(long transId, FTransFeaturesData configData)
        {
            string qry = " select ah.LoyalityAccId as LoyalityAccId,ISNULL(cm.CustomerId,0)as CustomerId,ISNULL(cm.Name,'') as CustName,ISNULL(cm.MobileNo,'') as CustMobileNo, " + Environment.NewLine +
                           " ISNULL(cm.Email, '') as CustEmail,ISNULL(cm.Address1, '') as CustAddress1,ISNULL(cm.Address2, '') as CustAddress2,ISNULL(cm.Address3, '') as CustAddress3, " + Environment.NewLine +
                           " ISNULL(cm.GSTN, '') as CustGSTN,ISNULL(cm.State, '') as CustState,ISNULL(cm.LCardNo, '') as LCardNo,ISNULL(cm.LCardType, 0) as LCardType, " + Environment.NewLine +
                           " ISNULL(lyt.AddPoints, 0) as LessPoints,ISNULL(lyt.LessPoints, 0) as AddPoints,ISNULL(ah.RedeemValue, 0) as RedeemValue from dbo.AccSalesHeader ah " + Environment.NewLine +
                           " left join FCustomerMst cm on ah.CustomerId = cm.CustomerId " + Environment.NewLine +
                           " left join dbo.FLoyalityLedger lyt on ah.TransId = lyt.TransId and ah.CustomerId = lyt.CustomerId " + Environment.NewLine +
                           " Where ah.TransId = " + transId + " and ah.CustomerId > 0";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int k = 0; k < dt.Columns.Count; k++)
                {
                    DataColumn dc = dt.Columns[k];
                    configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);

                }
            }
            CalculateAvalablePointsForSR(configData);
        }

        /// <summary>
        /// Runs only when EnableLoyalityPoints is on. PointsAvailable stays 0 unless a loyalty card
        /// number is present and the query returns text that parses as a decimal. The value is
        /// total AddPoints minus total LessPoints for the customer; for example 120 and 45 give 75.
        /// </summary>
        private void CalculateAvalablePointsForSR(FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal _PointsAvailable = 0;
                if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.LoyaltyCardNum.ToString())))
                {
                    string pointsQry = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + FTables.FLoyalityLedger.ToString() + Environment.NewLine +
                                            " where CustomerId = " + configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) + Environment.NewLine +
                                            " Group by CustomerId";

                    string pointValue = new GetDataBaseResultHelper().GetResultFromDB(pointsQry);
                    if (!String.IsNullOrEmpty(pointValue))
                    {
                        decimal.TryParse(pointValue, out _PointsAvailable);
                    }
                }
                configData._headerData.AddMemberToDict(FCols.PointsAvailable.ToString(), FDataTypes.DEC.ToString(), _PointsAvailable);

            }
        }


        /// <summary>
        /// Sets the field's UI element read-only. It does nothing when the header has no value for
        /// colName or no element for it.
        /// </summary>
        private void ReadonlyColumn(string colName, FTransFeaturesData configdata)
        {
            FTransValuesData ohj = configdata._headerData.GetValue(colName);
            if (ohj != null && ohj.Element != null)
            {
                new FV2DesignerHelper().GetUIElementAndSetReadOnly(ohj.Element);
            }
        }
        /// <summary>
        /// Returns false for an empty list. For rows in order, it stops at the first one whose Qty
        /// is above ExQty and shows a 1-based row number, so index 2 reports "Row 3". It returns
        /// true only if every row passes.
        /// </summary>
        private bool BalanceQtyValidationForSubWin(List<FTransDynamicData> list)
        {
            bool result = false;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].GetDecimalTValue("ExQty") >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    result = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Row " + (i + 1) + " : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs only for an edited transaction, one with an id above 0. The remaining quantity is
        /// RaisedQty minus all setoffs for that linked row, plus this transaction's own setoff, so
        /// the transaction's own amount stays available. For example, raised 10, total setoff 6 and
        /// this transaction 4 give ExQty 8.
        /// </summary>
        public void FillBalQtyForReturnedInvoices(FTransFeaturesData configData)
        {
            if (configData._editTransDetails._EditTransId > 0)
            {
                string qry = @"select LinkedRNo,LinkedTransId,PendingSetoffValue as Qty,
(Select p.Qty from dbo.FProducts p  where  p.TransId = a.LinkedTransId and p.RNo = a.LinkedRNo) as RaisedQty,
(Select SUM(p.PendingSetoffValue) from dbo.FLinkedDataSetoff p  where  p.LinkedTransId = a.LinkedTransId and p.LinkedRNo = a.LinkedRNo)
 as SetoffValue 
 into #temp
From dbo.FLinkedDataSetoff a
Where TransId =" + configData._editTransDetails._EditTransId + @"
select *, RaisedQty - SetoffValue + Qty as ExQty from dbo.#temp 
drop table #temp";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bodyFeature = _fdh.GetBFD(FTabs.Body.ToString(), configData);
                    List<FTransDynamicData> currentSource = _dexph.GetBodyDataSource(bodyFeature).ToList();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Rows are matched by comparing the string forms of LinkedTransId and
                        // LinkedRNo. Only the first match gets ExQty, and result rows with no
                        // matching body row are skipped.
                        FTransDynamicData selValues = currentSource.Where(x => x.GetCMDTValue(AccERPColNames.LinkedTransId.ToString()).Id.ToString().Equals(dt.Rows[i]["LinkedTransId"].ToString()) && x.GetIntTValue(AccERPColNames.LinkedRNo.ToString()).ToString().Equals(dt.Rows[i]["LinkedRNo"].ToString())).FirstOrDefault();
                        if (selValues != null)
                        {
                            selValues.AssignKeyValue(AccGetEnums.ExQty.ToString(), dt.Rows[i]["ExQty"].ToString());
                        }
                    }
                }
            }
        }
    }
}
