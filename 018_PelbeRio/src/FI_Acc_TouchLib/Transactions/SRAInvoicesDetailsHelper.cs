/*
 * Copies chosen lines from earlier bills into a return invoice's Body grid, and fills Bal Qty on
 * the lines of an invoice being edited. GetSRAInvoicesDataButtonProcess opens the line picker as a
 * modal dialog and keeps the invoice configuration and the picker in fields. The OK handler reads
 * the picker's ticked Body2 rows through those fields and checks each Qty against Bal Qty. It then
 * appends the lines the invoice does not already link to and recalculates totals.
 * FillBalQtyForReturnedInvoices works on its own, reading balances from the database and writing
 * them onto matching Body rows.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace FI_Acc_TouchLib.Transactions
{
    public class SRAInvoicesDetailsHelper
    {
        /// <summary>
        /// The picker that is open; the OK handler reads its grid and closes its window.
        /// </summary>
        FIAccGetDataUC exuc;

        MSGHelper _msgh;
        /// <summary>
        /// The invoice configuration whose Body grid receives the copied lines.
        /// </summary>
        FTransFeaturesData _tconfigData;
        FusilDesignerHelper _fdh;
        FIDevExpHelper _dexph;

        public void GetSRAInvoicesDataButtonProcess(FTransFeaturesData configData)
        {
            // Branch id from the invoice header's ToLocId. A value of zero or less leads to the
            // "select Branch" message instead of the dialog.
            long locId = configData._headerData.GetCMDTValue(FCols.ToLocId.ToString()).Id;
            if (locId > 0)
            {
                long custId = configData._headerData.GetCMDTValue(FCols.CustId.ToString()).Id;
                // The picker is given the branch and customer ids. The using block disposes it
                // once ShowDialog returns.
                using (var _oFrmSu = new FIAccGetDataUC(locId,custId))
                {
                    // Both fields are set before ShowDialog because that call blocks until the
                    // dialog closes, and the OK handler runs while it is open.
                    _tconfigData = configData;
                    exuc = _oFrmSu;
                    _oFrmSu.cwin._ButtonOkClickEvent += excwin__ButtonOkClickEvent;
                    _oFrmSu.cwin.ShowDialog();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical,"Please select Branch.");
            }
        }

        /// <summary>
        /// Copies the ticked Body2 lines into the return invoice's Body grid, after every ticked line
        /// passes the balance check.
        /// </summary>
        private void excwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (exuc != null)
            {
                // The rows come from the picker's own Body2 grid, not from the invoice.
                var bfd = _fdh.GetBFD($"{FTabs.Body2.ToString()}", exuc._configData);
                var list = _dexph.GetBodyDataSource(bfd).ToList();
                if (list != null && list.Count > 0)
                {

                    var selectList = list.Where(x => x.GetBooleanTValue(UnHoldEnum.Select.ToString())).ToList();
                    // With no ticked row, a message is shown and the dialog stays open. A failed
                    // validation also leaves it open, after the validator's row message.
                    if (selectList.Count > 0)
                    {
                        if (BalanceQtyValidationForSubWin(selectList))
                        {
                            var addbfd = _fdh.GetBFD($"{FTabs.Body.ToString()}", _tconfigData);
                            var addlist = _dexph.GetBodyDataSource(addbfd).ToList();
                            for (int i = 0; i < selectList.Count; i++)
                            {
                                // Skips a line the invoice already holds; a match needs both the
                                // linked transaction id (compared as text) and the linked row
                                // number. For example, a ticked line with LinkedTransId 120 and
                                // LinkedRNo 2 is not added if an invoice row has LinkedTransId Id
                                // 120 and LinkedRNo 2.
                                if (addlist.Where(x => x.GetCMDTValue(AccERPColNames.LinkedTransId.ToString()).Id.ToString().Equals(selectList[i].GetStringTValue(AccERPColNames.LinkedTransId.ToString())) &&
                                                        x.GetIntTValue(AccERPColNames.LinkedRNo.ToString()).Equals(selectList[i].GetIntTValue(AccERPColNames.LinkedRNo.ToString()))).FirstOrDefault() == null)
                                {

                                    // The new row starts from the default values of the invoice
                                    // Body columns. Only keys the Body grid already has are
                                    // copied, plus ExQty, which is added as a text member when the
                                    // grid lacks it.
                                    var item = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(addbfd)));
                                    for (int j = 0; j < selectList[i]._MyDict.Count; j++)
                                    {
                                        string key = selectList[i]._MyDict.ElementAt(j).Key;
                                        if (item._MyDict.ContainsKey(key))
                                        {
                                            item.AssignKeyValue(key, selectList[i].GetTValue(key));
                                        }
                                        else if (key.Equals(FCols.ExQty.ToString()))
                                        {
                                            item.AddMemberToDict(key, FDataTypes.TextData.ToString(), selectList[i].GetTValue(key));//ExQty
                                        }
                                        item.AssignKeyValue(FCols.Qty.ToString(), selectList[i].GetDecimalTValue(FCols.Qty.ToString()));
                                    }

                                    _dexph.AddItemsToSource(addbfd, item);

                                    // Totals are recalculated after each added line, so the bill
                                    // value and balance reflect every line added so far.
                                    new AccERPCalculationHelper().CalculateBVBfrRoundoff(bfd, _tconfigData, null);
                                    new AccERPCalculationHelper().CalculateBV(_tconfigData);//this is intentionally for displaying BV after adding new items to invoice
                                    new AccERPCalculationHelper().CalculateBillValueAndBalance(_tconfigData);
                                }
                            }
                            // Reached only after validation passed, so the dialog closes even if
                            // every ticked line was skipped as already present.
                            exuc.cwin.Close();
                            return;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical,"Please select atleaset one product.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a message and returns false at the first row whose Qty exceeds its Bal Qty; equal
        /// values pass. The row number counts ticked rows from 1, not grid rows, so ExQty 3 with
        /// Qty 5 on the second ticked row reports "Row 2". An empty list returns false.
        /// </summary>
        private bool BalanceQtyValidationForSubWin(List<FTransDynamicData> list)
        {
            bool isValid = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].GetDecimalTValue("ExQty") >= list[i].GetDecimalTValue(FCols.Qty.ToString()))
                {
                    isValid = true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical,$"Row {i + 1} : Qty should be Less than or equals to Bal Qty.");
                    return false;
                }
            }
            return isValid;
        }

        public void FillBalQtyForReturnedInvoices(FTransFeaturesData configData)
        {
            // Runs only for a saved invoice being edited, where _EditTransId is greater than zero.
            if (configData._editTransDetails._EditTransId > 0)
            {
                // For each linked line of this invoice, the query gets the original product Qty
                // (RaisedQty), the total set off against that line by all transactions
                // (SetoffValue) and this invoice's own share (Qty). It then computes ExQty =
                // RaisedQty - SetoffValue + Qty, adding this invoice's share back. For example,
                // raised 10 and set off 6 in total, 4 of them here, gives 10 - 6 + 4 = 8.
                var strQry = $@"select LinkedRNo,LinkedTransId,PendingSetoffValue as Qty,
(Select p.Qty from dbo.FProducts p  where  p.TransId = a.LinkedTransId and p.RNo = a.LinkedRNo) as RaisedQty,
(Select SUM(p.PendingSetoffValue) from dbo.FLinkedDataSetoff p  where  p.LinkedTransId = a.LinkedTransId and p.LinkedRNo = a.LinkedRNo)
 as SetoffValue 
 into #temp
From dbo.FLinkedDataSetoff a
Where TransId ={configData._editTransDetails._EditTransId.ToString()}
select *, RaisedQty - SetoffValue + Qty as ExQty from dbo.#temp 
drop table #temp";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQry);
                // A null or empty result leaves the grid unchanged.
                if (dt != null && dt.Rows.Count > 0)
                {
                    var bfd1 = _fdh.GetBFD($"{FTabs.Body.ToString()}", configData);
                    var list = _dexph.GetBodyDataSource(bfd1).ToList();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Grid rows are matched on linked transaction id and linked row number,
                        // both compared as text. Query rows with no matching grid row are ignored.
                        var row = list.Where(x => x.GetCMDTValue(AccERPColNames.LinkedTransId.ToString()).Id.ToString().Equals(dt.Rows[i]["LinkedTransId"].ToString()) &&
                        x.GetIntTValue(AccERPColNames.LinkedRNo.ToString()).ToString().Equals(dt.Rows[i]["LinkedRNo"].ToString())).FirstOrDefault();

                        if (row != null)
                        {
                            // ExQty is written as the string form of the query value.
                            row.AssignKeyValue(AccGetEnums.ExQty.ToString(), dt.Rows[i]["ExQty"].ToString());
                        }
                    }
                }
            }
        }
    }
}
