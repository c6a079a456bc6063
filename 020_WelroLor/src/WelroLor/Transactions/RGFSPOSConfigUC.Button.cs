/*
 * Handles the tender window's credit voucher, loyalty redemption and gift voucher buttons. Each
 * handler finds the header column definition with the matching name in _configData.HeaderColsList
 * and passes it, with the shared header data, to the base ButtonProcess. It then copies the header
 * values back into the tender window's data through AssignValuesToTenderWindow. The copy has to
 * run after ButtonProcess so the window shows whatever that processing changed. When no column has
 * the name, FirstOrDefault yields null and the click does nothing.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using System;
using System.Linq;
using System.Windows;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Copies the header totals into the tender window data, one value per header column,
        /// looked up by the column name that each enum value's ToString gives. Some target names
        /// differ from their source columns: AddPoints comes from LoyalityPoints, LessPoints from
        /// Points, RedimValue from RedeemValue and Refund from Payments. Every field is overwritten
        /// on each call, so the window always mirrors the current header rather than adding to
        /// earlier values.
        /// </summary>
        private void AssignValuesToTenderWindow(RetailPOSTenderWindowData tenderData)
        {
            tenderData.BillValue = _configData._headerData.GetDecimalTValue(Enums.FCols.BillValue.ToString());
            tenderData.Cash = _configData._headerData.GetDecimalTValue(CYRARELColNames.CashAmt.ToString());
            tenderData.Card = _configData._headerData.GetDecimalTValue(CYRARELColNames.CardAmt.ToString());
            tenderData.UPI = _configData._headerData.GetDecimalTValue(CYRARELColNames.UPI.ToString());
            tenderData.UPI2 = _configData._headerData.GetDecimalTValue(Enums.FCols.UPI2.ToString());
            tenderData.UPI3 = _configData._headerData.GetDecimalTValue(CYRARELColNames.UPI3.ToString());
            tenderData.UPI4 = _configData._headerData.GetDecimalTValue(CYRARELColNames.UPI4.ToString());
            tenderData.Charges = _configData._headerData.GetDecimalTValue(Enums.FCols.CDCharges.ToString());
            tenderData.Deductions = _configData._headerData.GetDecimalTValue(Enums.FCols.CDDeductions.ToString());
            tenderData.CreditVoucherAmount = _configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
            // The credit voucher number is the one text value read here; every other field is read
            // as a decimal.
            tenderData.CreditVoucherNo = _configData._headerData.GetStringTValue(CYRARELColNames.CVNo.ToString());
            tenderData.GiftVoucherAmount = _configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            tenderData.BillDiscRate = _configData._headerData.GetDecimalTValue(CYRARELColNames.BillDiscRate.ToString());
            tenderData.BillDisc = _configData._headerData.GetDecimalTValue(CYRARELColNames.BillDisc.ToString());
            tenderData.ExchangeAmount = _configData._headerData.GetDecimalTValue(CYRARELColNames.ExchangeAmt.ToString());
            tenderData.Roundoff = _configData._headerData.GetDecimalTValue(Enums.FCols.Roundoff.ToString());
            tenderData.BVBfrRoundoff = _configData._headerData.GetDecimalTValue(Enums.FCols.BVBfrRoundoff.ToString());
            tenderData.Net = _configData._headerData.GetDecimalTValue(Enums.FCols.NetValue.ToString());
            tenderData.AvailablePoints = _configData._headerData.GetDecimalTValue(Enums.FCols.AvailablePoints.ToString());
            tenderData.AddPoints = _configData._headerData.GetDecimalTValue(Enums.FCols.LoyalityPoints.ToString());
            tenderData.LessPoints = _configData._headerData.GetDecimalTValue(Enums.FCols.Points.ToString());
            tenderData.RedimValue = _configData._headerData.GetDecimalTValue(Enums.FCols.RedeemValue.ToString());
            tenderData.CDTotalCharges = _configData._headerData.GetDecimalTValue(Enums.FCols.CDTotalCharges.ToString());
            tenderData.Refund = _configData._headerData.GetDecimalTValue(Enums.FCols.Payments.ToString());
            tenderData.Balance = _configData._headerData.GetDecimalTValue(Enums.FCols.Balance.ToString());

        }

        /// <summary>
        /// Looks up the credit voucher column by the CV name. The click only takes effect when that
        /// column was added to the header list.
        /// </summary>
        void BtnCreditVoucher_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TransColumnPropertiesData data = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.CV.ToString())).FirstOrDefault();
            if (data != null)
            {
                base.ButtonProcess(sender, data, _configData._headerData);
                // Refreshes the tender window only after ButtonProcess, so amounts it
                // recalculated, such as the credit voucher amount and balance, reach the window.
                AssignValuesToTenderWindow(tenderuc._tenderData);
            }
        }
        /// <summary>
        /// Same flow keyed on the LoyalityReedim column name. The loyalty columns are added only
        /// when loyalty points are enabled, so the lookup can come back null and the click is then
        /// ignored.
        /// </summary>
        void BtnLoyality_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TransColumnPropertiesData data = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FCols.LoyalityReedim.ToString())).FirstOrDefault();
            if (data != null)
            {
                base.ButtonProcess(sender, data, _configData._headerData);
                AssignValuesToTenderWindow(tenderuc._tenderData);
            }
        }
        /// <summary>
        /// Same flow keyed on the GV name, followed by a refresh of the tender window.
        /// </summary>
        void BtnGiftVoucher_Click(object sender, RoutedEventArgs e, RichPOSTenderUC tenderuc)
        {
            TransColumnPropertiesData data = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.GV.ToString())).FirstOrDefault();
            if (data != null)
            {
                base.ButtonProcess(sender, data, _configData._headerData);
                AssignValuesToTenderWindow(tenderuc._tenderData);
            }
        }
    }
}
