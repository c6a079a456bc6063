/*
 * Supports vehicle stock transactions, such as opening stock, receipts and purchase vouchers, by
 * checking body rows before saving and building the SQL text that callers run. The validations
 * read the Body grid through the FIDevExpHelper, stop at the first bad row and show its 1-based
 * row number in an error box. The query builders do not touch the database: they return `exec`
 * calls, guarded deletes for the ledger, valuation and chassis tables, and one insert per chassis
 * entry. `PrepareChassisNoDetailsQuery`, `GetRowData` and `BalanceQtyValidation` share the
 * `_dexph` field, while `ChassisNosValidation` creates its own helper.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FI_SessionLib.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.OtherWindows;
using FI_MessageLib.Helper;
using System.Windows;

namespace PelbeRio.ShowRoom.SRHelper
{
    /// <summary>
    /// Holds one helper field, `_dexph`, which the chassis-detail and balance methods use to read
    /// grid rows.
    /// </summary>
    public struct AutoSR_CurrentStockHelper
    {
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Returns true only for the opening stock, receipts and purchase voucher menus, and false
        /// for every other menu id.
        /// </summary>
        public bool GetScreenType(LandevelMenuItemData fmdata)
        {
            int menuId = fmdata.MenuItemId;
           
            // A positive BaseMenuItemId takes the place of the item's own id, so a menu item
            // derived from one of the three menus is classed like that base menu.
            if (fmdata.BaseMenuItemId > 0)
            {
                menuId = fmdata.BaseMenuItemId;
            }
            bool ret = false;
            switch (menuId)
            {
                case (int)MenuItemId.Auto_VehicleOpeningStock:
                case (int)MenuItemId.Auto_VehicleReceipts:
                case (int)MenuItemId.Auto_VehiclePurchaseVouchers:
                    ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Passes the GetScreenType result to the chassis window along with the row, the bin id and
        /// the menu data, and disposes the window when the `using` block ends.
        /// </summary>
        public void GetChassisWindow(LandevelMenuItemData fmdata, FTransDynamicData rowData, long binId)
        {
            bool iSsupp = GetScreenType(fmdata);
            using (SR_VehicleChassisNoUC sr = new SR_VehicleChassisNoUC(rowData, binId, iSsupp, fmdata, true))
            {
               bool result = sr.cwin.OKClicked;
            }
        }

        /// <summary>
        /// Returns true when the Body grid has no ChassisNo column or no rows. Otherwise each row's
        /// chassis list must have exactly Qty entries: with Qty 2, a list of 3 fails.
        /// </summary>
        public bool ChassisNosValidation(FTransFeaturesData configData)
        {
            FIDevExpHelper dexph = new FIDevExpHelper();
            bool ret = true;
            ASMStockLederChassisNoQuery _chasisQuery = new ASMStockLederChassisNoQuery();
            BFD bfdd = dexph.GetBFD(FTabs.Body.ToString(), configData);
            // Rows are only checked when the body layout defines a ChassisNo column.
            if (bfdd.bodyColsList.Where(x => x.ColumnName.Equals(AutoSR_TransCols.ChassisNo.ToString())).FirstOrDefault() != null)
            {
                List<FTransDynamicData> bodyData = dexph.GetBodyDataSource(bfdd).ToList();
                if (bodyData != null)
                {
                    for (int p = 0; p < bodyData.Count; p++)
                    {
                        decimal qty = bodyData[p].GetDecimalTValue(FCols.Qty.ToString());

                        List<FTransDynamicData> _cdata = _chasisQuery.GetChassisNosList(bodyData[p]);
                        // A null chassis list counts as a mismatch. The count is an int compared
                        // with the decimal Qty, so a Qty of 2.0 matches 2 entries.
                        if (_cdata != null && _cdata.Count == qty)
                        {
                            ret = true;
                        }
                        else
                        {
                            int cpos = p + 1;
                            MSGHelper _mh = new MSGHelper();
                            _mh.MessageBox(MessageType.Error, "Row No: " + cpos + " miss match of Chassis Nos.");
                            // Returns on the first failing row, so later rows are not checked and
                            // only one message is shown.
                            return false;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Appends the transaction id to the stored procedure name, for example `exec &lt;proc&gt;
        /// 42`; the caller runs the text.
        /// </summary>
        public string ASMFCurrentStockUpdationQuery(long transId)
        {
            return "exec " + SPName.FAUTO_UPDATE_F_CURRENT_STOCK + " " + transId.ToString();
        }

        /// <summary>
        /// Same form as the update call, but uses the delete procedure for the same transaction id.
        /// </summary>
        public string ASMUpdateFcurrentStockQueryInDelete(long transId)
        {
            return "exec " + SPName.FAUTO_DELETE_F_CURRENT_STOCK + " " + transId.ToString();
        }

        /// <summary>
        /// Builds three statements, one per line, for the stock ledger, stock valuation and chassis
        /// detail tables. Each deletes that table's rows for the transaction only when at least one
        /// such row exists.
        /// </summary>
        public string DeletedAllRowsFromStockLedgerQuery(long transId)
        {
            StringBuilder sb2 = new StringBuilder();
            //Delete Stock Ledger
            sb2.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FI_Trans_ASM_StockLedger.ToString() + " where TransId = " + transId.ToString() + " ) " +
                "Delete from dbo." + FTables.FI_Trans_ASM_StockLedger.ToString() + " where TransId = " + transId.ToString());

            //Delete Stock Valuation
            sb2.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FI_Trans_ASM_StockValuation.ToString() + " where TransId = " + transId.ToString() + " ) " +
                "Delete from dbo." + FTables.FI_Trans_ASM_StockValuation.ToString() + " where TransId = " + transId.ToString());

            //Delete Chassis No Details
            sb2.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FI_Trans_ASM_ChassisNoDetails.ToString() + " where TransId = " + transId.ToString() + " ) " +
                "Delete from dbo." + FTables.FI_Trans_ASM_ChassisNoDetails.ToString() + " where TransId = " + transId.ToString());

            return sb2.ToString();
        }

        /// <summary>
        /// Returns one insert batch for the transaction. Only rows whose PendingTransType is the
        /// SMS order or vehicle-out order type add inserts, and an empty grid gives an empty
        /// string.
        /// </summary>
        public string PrepareChassisNoDetailsQuery(long transId, FTransFeaturesData configData)
        {
            StringBuilder sb = new StringBuilder();
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            BFD bfd = fdh.GetBFD(FTabs.Body.ToString(), configData);
            List<FTransDynamicData> rdata = _dexph.GetBodyDataSource(bfd).ToList();
            if(rdata != null && rdata.Count > 0)
            {
                for (int i = 0; i < rdata.Count; i++)
                {
                    int rno = rdata[i].GetIntTValue(FCols.RNo.ToString());
                    int pendType = rdata[i].GetIntTValue(FCols.PendingTransType.ToString());
                    // A row with RNo 0 is stored under its LinkedRNo instead. For example, RNo 0
                    // with LinkedRNo 3 writes chassis rows with RNo 3.
                    if (rno == 0)
                    {
                        rno = rdata[i].GetIntTValue(FCols.LinkedRNo.ToString());
                        if(pendType.Equals(Convert.ToInt32(PendingType.PURCHASE_SMS_ORDER))
                            || pendType.Equals(Convert.ToInt32(PendingType.PURCHASE_VEHOUT_ORDER)))
                        {
                            sb.AppendLine(GetRowData(transId, rno, rdata[i]));
                        }
                    }
                    else
                    {
                        if (pendType.Equals(Convert.ToInt32(PendingType.PURCHASE_SMS_ORDER))
                            || pendType.Equals(Convert.ToInt32(PendingType.PURCHASE_VEHOUT_ORDER)))
                        {
                            sb.AppendLine(GetRowData(transId, rno, rdata[i]));
                        }
                    }
                   
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string unless the row's ChassisNo cell holds nested FTransFeaturesData.
        /// Each row of that nested Body grid becomes one insert into the chassis detail table.
        /// </summary>
        private string GetRowData(long transId, int rno, FTransDynamicData rowData)
        {
            PrepareQueryHelper _pqh = new PrepareQueryHelper();
            StringBuilder sb = new StringBuilder();
            if (rowData._MyDict.ContainsKey(AutoSR_TransCols.ChassisNo.ToString()))
            {
                if (rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()) != null)
                {
                    var chassisNoValue = rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString());
                    if (chassisNoValue is FTransFeaturesData)
                    {
                        var chassisNoData = (FTransFeaturesData)chassisNoValue;
                        BFD chassisBfd = _dexph.GetBFD(FTabs.Body.ToString(), chassisNoData);
                        List<FTransDynamicData> _cdata = _dexph.GetBodyDataSource(chassisBfd).ToList();
                        for (int i = 0; i < _cdata.Count; i++)
                        {
                            Dictionary<string, object> dics = new Dictionary<string, object>();
                            dics.Add(FCols.TransId.ToString(), transId);
                            dics.Add(FCols.RNo.ToString(), rno);
                            // PRNo numbers the chassis entries 1, 2, 3 … within one parent row,
                            // and restarts for each row.
                            dics.Add("PRNo", i + 1);
                            dics.Add(AutoSR_TransCols.ChassisNoId.ToString(), _cdata[i].GetLongTValue(AutoSR_TransCols.ChassisNoId.ToString()));
                            dics.Add(FCols.Qty.ToString(), _cdata[i].GetDecimalTValue(AutoSR_TransCols.Qty.ToString()));
                            sb.AppendLine(_pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_ChassisNoDetails.ToString(), dics));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// For each row linked to an earlier transaction, fetches that row's remaining quantity:
        /// its Qty minus the summed setoffs. Adds this row's Qty edit value and requires the row's
        /// Qty to be no more than the total. Unlinked rows pass, and an empty grid returns false.
        /// </summary>
        public bool BalanceQtyValidation(FTransFeaturesData configData)
        {
             BFD bfdP = _dexph.GetBFD(FTabs.Body.ToString(), configData);
             List<FTransDynamicData> bdata = _dexph.GetBodyDataSource(bfdP).ToList();
             bool ret = false;
             for (int i = 0; i < bdata.Count; i++)
             {
                 long linkTransId = bdata[i].GetCMDTValue(AutoSR_TransCols.LinkedTransId.ToString()).Id;
                 int linkRNo = bdata[i].GetIntTValue(AutoSR_TransCols.LinkedRNo.ToString());
                 // A row needs both a linked transaction id and a linked row number above zero, or
                 // it skips the check.
                 if (linkTransId > 0 && linkRNo > 0)
                 {
                     // Worked example: the linked Qty is 10 and the setoffs sum to 8, so the
                     // balance is 2. With an edit value of 3 the total is 5, so a row Qty of 5
                     // passes and 6 fails.
                     string qry = " select "
                     + "\r\n(Select c.Qty - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.FLinkedDataSetoff ps"
                     + "\r\nWhere c.TransId = ps.LinkedTransId and c.RNo = ps.LinkedRNo), 0)) as LinkedBalanceQty"
                     + "\r\nfrom dbo.FI_Trans_ASM_Products c"
                     + "\r\nWhere c.TransId IN(select* from dbo.SplitString(" + linkTransId.ToString() + "))"
                     + "\r\nand c.RNo =" + linkRNo.ToString();
                     var _objValue = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(qry);
                     // An empty result is treated as a zero balance and fails the row straight
                     // away, without comparing quantities.
                     if (!String.IsNullOrEmpty(_objValue))
                     {
                         decimal pqty = 0;

                         // If the result is not a number, TryParse leaves `pqty` at 0, so any
                         // positive Qty then fails.
                         Decimal.TryParse(_objValue, out pqty);

                         decimal cqty = 0;
                         if (bdata[i].GetEditTValue(FCols.Qty.ToString()) != null)
                             Decimal.TryParse(bdata[i].GetEditTValue(FCols.Qty.ToString()).ToString(), out cqty);
                         pqty += cqty;
                         if (pqty >= bdata[i].GetDecimalTValue(FCols.Qty.ToString()))
                         {
                             ret = true;
                         }
                         else
                         {
                             int rowpos = i + 1;
                             MSGHelper _mh = new MSGHelper();
                             _mh.MessageBox(MessageType.Error, "Row No : " + rowpos + " Ret Qty : " + pqty.ToString("0.00") + "\nQty should be less than or equals to Ret Qty.");
                             return false;
                         }
                     }
                     else
                     {
                         int rowpos = i + 1;
                         MSGHelper _mh = new MSGHelper();
                         _mh.MessageBox(MessageType.Error, "Row No : " + rowpos + " Ret Qty : 0 " + "\nQty should be less than or equals to Ret Qty.");
                         return false;
                     }
                 }
                 else
                 {
                     ret = true;
                 }
             }
            return ret;
        }

    }
}
