/*
 * Handles gift vouchers and loyalty checks on a CYRAREL bill. Three helper objects are created per
 * instance and shared by the methods. Whenever amounts change, the class recalculates in a fixed
 * order: bill value before round-off, then bill value, then cash-card values. The save and delete
 * builders return SQL text that moves voucher numbers between the current-voucher table and the
 * per-transaction voucher table. The two validators show an error message and return false on
 * failure. They return true in every other case, including when there is nothing to check.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace WelroLor.Transactions.CYRARELHelpers
{
    public class GVHelper
    {
        internal FIDevExpHelper _dexph = new FIDevExpHelper();
        FusilDesignerHelper _fdh = new FusilDesignerHelper();
        CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        /// <summary>
        /// Opens the gift voucher window only when the B1 body has rows, then recalculates
        /// the bill so any voucher amounts picked in the window flow into the header totals.
        /// </summary>
        public void GiftVoucherProcess(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination, int menuItemId)
        {
            var bodyData = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            var ls = _dexph.GetBodyDataSource(bodyData);
            if (ls != null && ls.Count > 0)
            {
                // The window gets the header data, edit details and menu item id. The
                // recalculation runs inside the using after construction, in the fixed order so
                // later totals see earlier results.
                CYRARELGiftVoucherWin wgv = new CYRARELGiftVoucherWin(configData._headerData, configData._editTransDetails, menuItemId);

                using (CYRARELGiftVoucherWin w = wgv)
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, configData);
                    _cyrarelCalHelper.CalculateBV(configData);
                    _cyrarelCalHelper.AssignCashCardValues(configData, _LoyalityCardsDefination);
                }
            }
            else { _msgh.MessageBox(MessageType.Error, "Body should not be empty."); }
        }
        /// <summary>
        /// Reads a nested FTransFeaturesData stored in the header under GV and returns an empty
        /// string when it is missing, is another type, or its B1 body has no rows.
        /// </summary>
        public string PrepareGiftVoucherSaveProcess(long transId, FTransFeaturesData configData)
        {
            var sb = new StringBuilder();

            if (configData._headerData.GetTValue(CYRARELColNames.GV.ToString()) != null)
            {
                if (configData._headerData.GetTValue(CYRARELColNames.GV.ToString()) is FTransFeaturesData)
                {
                    var cd = (FTransFeaturesData)configData._headerData.GetTValue(CYRARELColNames.GV.ToString());

                    var bodyData = _dexph.GetBFD("B1", cd);
                    var gvdata = _dexph.GetBodyDataSource(bodyData);
                    if (gvdata != null && gvdata.Count > 0)
                    {
                        // Existing voucher rows for this transaction are deleted first, so saving
                        // the same bill again does not duplicate them.
                        sb.AppendLine("delete from dbo.GV_TransHeaderData where TransId = " + transId.ToString());
                        for (int i = 0; i < gvdata.Count; i++)
                        {
                            // A null voucher number becomes empty text, and single quotes are
                            // doubled to stay inside the SQL literal, so O'B becomes O''B.
                            var gvNo = (gvdata[i].GetStringTValue(CYRARELColNames.GVNo.ToString()) ?? string.Empty).Replace("'", "''");
                            // The voucher's issue row (InputQty 1) is copied as row i+1 of this
                            // transaction with InputQty 0 and OutputQty 1. The voucher number is
                            // then removed from the current-voucher table.
                            var query = "Insert Into dbo.GV_TransHeaderData (TransId,RNo,GiftVoucherId,GiftVoucherNo,InputQty,OutputQty,Value,ExpiryDate,ForSaleValue) Select " + transId.ToString() + "," + (i + 1).ToString() + ",GiftVoucherId,GiftVoucherNo,0,1,Value,ExpiryDate,ForSaleValue from dbo.GV_TransHeaderData where GiftVoucherNo = '" + gvNo + "' and InputQty = 1" +
                            System.Environment.NewLine + " delete from dbo.FI_Trans_GV_CurrentGiftVouchers where GiftVoucherNo = '" + gvNo + "'";
                            sb.AppendLine(query);

                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses the save: when the transaction has voucher rows, their numbers go back into the
        /// current-voucher table and those rows are deleted, inside one begin/end block.
        /// </summary>
        public string PrepareDeleteQueryForGV(long transId)
        {
            return " if exists(select TransId From dbo.GV_TransHeaderData where TransId = " + transId.ToString() + ")" + System.Environment.NewLine + "Begin"
                + System.Environment.NewLine + "Insert Into dbo.FI_Trans_GV_CurrentGiftVouchers(GiftVoucherNo)" + System.Environment.NewLine +
               "select GiftVoucherNo from dbo.GV_TransHeaderData where TransId =  " + transId.ToString() +
                System.Environment.NewLine + "Delete From dbo.GV_TransHeaderData where transId = " + transId.ToString() + System.Environment.NewLine + "end";
        }
        /// <summary>
        /// With no voucher amount, the check passes straight away.
        /// </summary>
        public bool GVBillValueValidate(FTransFeaturesData configData)
        {
            var gvAmt = configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            if (gvAmt > 0)
            {
                decimal taxableAmt = 0;
                var billTotalAmt = configData._headerData.GetDecimalTValue(FCols.TotalBillValue.ToString());
                var csAmt = configData._headerData.GetDecimalTValue(FCols.CashCard.ToString());
                var rcbAmt = configData._headerData.GetDecimalTValue(FCols.RechargeCard.ToString());
                var cvAmt = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                var gvsv = configData._headerData.GetDecimalTValue(CYRARELColNames.GVForSaleValue.ToString());
                var rdm = configData._headerData.GetDecimalTValue(FCols.Redemption.ToString());
                // Cash card, recharge card, CV amount and redemption are subtracted from the bill
                // total. The rest must be at least the voucher sale value: total 1000, cash card
                // 200 and redemption 100 leave 700, so a sale value of 700 passes and 701 fails.
                taxableAmt = csAmt + rcbAmt + cvAmt + rdm;
                if (billTotalAmt - taxableAmt >= gvsv)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Bill Value should greater then gift voucher sale value.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false only in the redemption branch, when no points are available or fewer
        /// points than the card's minimum. Every other route returns true, including a missing
        /// customer or no matching card.
        /// </summary>
        public bool LoyalityValidation(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination, FusilMenuItemData fmData)
        {
            if (configData._headerData.GetLongTValue(CYRARELColNames.CustomerId.ToString()) > 0 && _LoyalityCardsDefination != null && _LoyalityCardsDefination.Count > 0)
            {
                // Matches card definitions whose LCardType equals the customer type id, and only
                // the first match is used.
                var lcInfo = _LoyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.CustomerType.ToString()).Id)).ToList();
                if (lcInfo.Count > 0)
                {
                    // An LByDiscRate of zero selects points redemption; any other value selects a
                    // discount rate chosen by bill-value slab.
                    if (lcInfo[0].LByDiscRate == 0)
                    {
                        var redemptionValue = configData._headerData.GetDecimalTValue(FCols.Redemption.ToString());
                        // With no redemption entered there is nothing to check, and the method
                        // returns true.
                        if (redemptionValue > 0)
                        {
                            var avilPoints = configData._headerData.GetDecimalTValue(FCols.AvailablePoints.ToString());
                            if (avilPoints > 0)
                            {
                                // The check passes when the minimum is at most the available
                                // points. A minimum of 100 against 80 available fails, and the
                                // message shows the minimum rounded to two decimals.
                                if (lcInfo[0].MinRedimPoints <= avilPoints)
                                {
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Error, "Available Loyality Points Are Less Than The Redemption Eligibilty Points(" + Math.Round(lcInfo[0].MinRedimPoints, 2).ToString() + ").");
                                    return false;
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "No Available Loyality Points To Redim");
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        if (lcInfo[0].SaleValuesByDiscRateList != null && lcInfo[0].SaleValuesByDiscRateList.Count > 0)
                        {
                            var bndrp = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                            var bodyData = _dexph.GetBodyDataSource(bndrp);
                            var totalBillValueNet = configData._headerData.GetDecimalTValue(FCols.NetValue.ToString());
                            if (bodyData != null && bodyData.Count > 0)
                            {
                                // Both slab bounds are inclusive: with From 0 to 500 and From 500
                                // to 1000, a NetValue of exactly 500 takes the first slab.
                                var loyalitySaleValuesByDiscRateInfo = lcInfo[0].SaleValuesByDiscRateList.Where(x => x.FromSaleValue <= totalBillValueNet && x.ToSaleValue >= totalBillValueNet).FirstOrDefault();
                                if (loyalitySaleValuesByDiscRateInfo != null)
                                {
                                    // Applies only to a new bill, where _EditTransId is 0; bills
                                    // opened for editing keep their stored rate.
                                    if (configData._editTransDetails._EditTransId == 0)
                                    {
                                        var lDiscRate = configData._headerData.GetDecimalTValue(CYRARELColNames.LDiscRate.ToString());
                                        // When the header's loyalty rate differs from the slab
                                        // rate, the user is told, and every body row gets the new
                                        // DiscPer and is recalculated. Then the bill totals are
                                        // rebuilt in the fixed order.
                                        if (lDiscRate != loyalitySaleValuesByDiscRateInfo.LDiscRate)
                                        {
                                            _msgh.MessageBox(MessageType.Error, "Bill Value is modified after the loyalty disc rate(" + lDiscRate.ToString() + ") was applied. Applying new Disc Rate(" + loyalitySaleValuesByDiscRateInfo.LDiscRate.ToString() + "). Bill value will changed. ");

                                            for (int i = 0; i < bodyData.Count; i++)
                                            {
                                                bodyData[i].AssignKeyValue(FCols.DiscPer.ToString(), loyalitySaleValuesByDiscRateInfo.LDiscRate);
                                                _cyrarelCalHelper.CYRARELCalculations(bndrp, bodyData[i], configData._headerData, false, false, false, false, fmData);
                                            }
                                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bndrp, configData);
                                            _cyrarelCalHelper.CalculateBV(configData);
                                            _cyrarelCalHelper.AssignCashCardValues(configData, _LoyalityCardsDefination);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Even after a new rate has been applied, validation still passes.
                    return true;
                }
                return true;
            }
            return true;
        }
    }
}
