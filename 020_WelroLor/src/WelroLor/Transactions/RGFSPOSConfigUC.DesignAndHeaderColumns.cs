/*
 * Builds the point-of-sale screen and the header field groups that make up its layout. Each group
 * builder creates an HFD, sets its address from an FTabs value, and appends column definitions to
 * the shared _configData.HeaderColsList. Columns take position numbers counted up from 1 within
 * their group, and the builder then registers the group in _configData.HfdList. Which columns
 * exist depends on login options and features (loyalty points, agent and transporter), on the
 * database mode and login type, and on the ZRA integration check. The order of the Add calls sets
 * each column's position, so inserting a column shifts the positions of all columns after it in
 * that group.
 */
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using System.Windows;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using System;

using FI_TransDesigner.TransData;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Builds the point-of-sale control, applies the layout to it and only then makes it this
        /// control's content; the sales invoice screen's constructor runs it in place of its own.
        /// </summary>
        protected override void Design()
        {
            RichPOSUC richPOSUC = new RichPOSUC();
            SPOSDesign(richPOSUC);
            this.Content = richPOSUC;

        }

        /// <summary>
        /// The H8 group holds a single column, the next bill number, at position 1.
        /// </summary>
        private HFD BodyDetailsViewH8(RichPOSUC uc)
        {          
            HFD hfd = new HFD(0);
            hfd.address = Enums.FTabs.H8.ToString();

            // Every builder starts its counter at 0 and pre-increments it, so the first column in
            // a group gets position 1 and each later column gets the next number.
            int position = 0;
            _configData.HeaderColsList.Add(GetNextBillNo(++position, hfd.address));


            // The group is registered in HfdList only after its columns are in HeaderColsList, and
            // it is also returned to the caller.
            this._configData.HfdList.Add(hfd);
            return hfd;
        }
        /// <summary>
        /// Builds the "Collection" group: tender amounts (cash, card, four UPI slots), net value,
        /// loyalty points, credit and gift vouchers, exchange, charges and deductions, payments,
        /// round-off and balance, followed by the non-POS tax fields. AssignValuesToTenderWindow
        /// later reads many of these columns by name.
        /// </summary>
        private HFD H3Cols(RichPOSUC uc)
        {
            HFD hfd = new HFD(0);
            hfd.GBName = "Collection";
            hfd.address = Enums.FTabs.H3.ToString();

            int position = 0;
            _configData.HeaderColsList.Add(new CYRARELCash(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCard(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPI(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPI2(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPI3(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPI4(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FITotalNetValue(++position, hfd.address).colData);
            // The four loyalty columns are added only when loyalty points are enabled, and they
            // shift every later position. For example, with loyalty on they take 8 to 11 and the
            // credit voucher number gets 12. With loyalty off, the credit voucher number gets 8.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                _configData.HeaderColsList.Add(new FIAvailablePoints(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new FILoyalityPoints(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new FIRedeemPoints(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new CYRARELRedeemValue(++position, hfd.address, "Redeem Value").colData);
            }
            _configData.HeaderColsList.Add(new RGFCVNo(++position, hfd.address, true, true, true, 0).colData);
            _configData.HeaderColsList.Add(new RGFCVAmount(++position, hfd.address, true, true, 0).colData);
            _configData.HeaderColsList.Add(new CYRARELExchangeAmount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFGVAmount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFGVForSaleValue(++position, hfd.address, ishidden: false).colData);
            _configData.HeaderColsList.Add(new FICDCharges(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FICDDeductions(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FICDTotalCharges(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIAdjusted(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIPayments(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIBVBfrRoundoff(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIRoundoffType(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIBalance(++position, hfd.address).colData);

            //Non POs Specific Fields
            _configData.HeaderColsList.Add(new FINPAV(++position, hfd.address).colData);
            // The GST columns follow the assessable value column and take the last positions in
            // this group.
            _configData.HeaderColsList.Add(new FINPCGST(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FINPSGST(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FINPIGST(++position, hfd.address).colData);

            this._configData.HfdList.Add(hfd);
            return hfd;
        }


        /// <summary>
        /// Builds the H7 "Header" group of mostly supporting columns: branch and location, party
        /// contact details, posting accounts for sales, GST, discount, round-off and each tender,
        /// price and discount settings, customer and loyalty card details, voucher buttons, and
        /// entry behaviour flags. Several columns are created with their constructors and then set
        /// hidden before being added, so they stay in the header data without showing on the
        /// screen.
        /// </summary>
        private HFD H7Cols(RichPOSUC uc)
        {

            TellaDex.Helpers.ZRAHelper zRAHelper = new TellaDex.Helpers.ZRAHelper();
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.address = Enums.FTabs.H7.ToString();


            int position = 0;
            _configData.HeaderColsList.Add(new FITime(++position, hfd.address).colData);
            TransColumnPropertiesData branch = new FIBranch(++position, hfd.address).colData;
            branch.IsHidden = true;
            _configData.HeaderColsList.Add(branch);
            // Exchange rate and multi-currency columns are added only when the ZRA integration
            // check passes. The helper gets the current position by value, so the counter here
            // carries on from the branch column's number whatever the helper adds.
            if (zRAHelper.IntegrationTypeValidation())
            {
                _configData.HeaderColsList.AddRange(zRAHelper.AddExchangeRateMultiCurColumns(hfd.address, position));
            }
            TransColumnPropertiesData location = new CYRARELLocation(++position, hfd.address).colData;
            location.IsHidden = true;
            _configData.HeaderColsList.Add(location);
            TransColumnPropertiesData storageBin = new CYRARELStorageBin(++position, hfd.address).colData;
            storageBin.IsHidden = true;
            _configData.HeaderColsList.Add(storageBin);
            // The delivery branch column is labelled "Delivery Branch", built with two flag
            // arguments, and then hidden.
            TransColumnPropertiesData toBranch = new CYRARELToBranch(++position, hfd.address, "Delivery Branch", false, true).colData;
            toBranch.IsHidden = true;
            _configData.HeaderColsList.Add(toBranch);
            _configData.HeaderColsList.Add(new FI_PartyAdd1(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FI_PartyAdd2(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FI_PartyMobile(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FI_PartyEmail(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FI_PartyGST(++position, hfd.address).colData);
            // The sales contra account is required, labelled "Sales A/C" and restricted to the
            // Sales master group id, yet it is hidden on this screen.
            TransColumnPropertiesData contraAccount = new FIContraAccount(++position, hfd.address, isRequired: true, "Sales A/C", Convert.ToInt32(Enums.MstTypeGroups.Sales)).colData;
            contraAccount.IsHidden = true;
            _configData.HeaderColsList.Add(contraAccount);
            _configData.HeaderColsList.Add(new FICGSTOutAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FISGSTOutAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIIGSTOutAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELBillDiscAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIRoundoffAccount(++position, hfd.address).colData);
            // The transport agent and transporter columns appear only when that login feature is
            // on, and they shift the positions of the tender account columns that follow.
            if (LoginUserFeatures.EnableAgentAndTransporter)
            {
                _configData.HeaderColsList.Add(new CYRARELTransAgent(++position, hfd.address, true).colData);
                _configData.HeaderColsList.Add(new CYRARELTransporter(++position, hfd.address, true).colData);
            }
            _configData.HeaderColsList.Add(new CYRARELCashAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCardAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPIAccount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPIAccount2(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPIAccount3(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new RGFUPIAccount4(++position, hfd.address).colData);
            // The loyalty posting account is added under the same loyalty option as the loyalty
            // columns in the Collection group.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                _configData.HeaderColsList.Add(new CYRARELLoyalityAccount(++position, hfd.address).colData);
            }
            // The tax class and price list are kept as hidden columns.
            TransColumnPropertiesData taxClass = new FITaxClass(++position, hfd.address).colData;
            taxClass.IsHidden = true;
            _configData.HeaderColsList.Add(taxClass);
            TransColumnPropertiesData priceList = new CYRARELPriceList(++position, hfd.address).colData;
            priceList.IsHidden = true;
            _configData.HeaderColsList.Add(priceList);
            _configData.HeaderColsList.Add(new FIDiscPercentage(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIDiscPersFill(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIDiscAmount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIDiscAmountFill(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIAddlDiscPercentage(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIAddlDiscPersFill(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIAddlDiscAmount(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELDiscStructure(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIVoucherType(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELExecutive(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELIsFinance(++position, hfd.address).colData);
            TransColumnPropertiesData financier = new CYRARELFinancier(++position, hfd.address).colData;
            financier.IsHidden = true;
            _configData.HeaderColsList.Add(financier);
            _configData.HeaderColsList.Add(new CYRARELAuthCode(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustomerId(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustAddress1(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustAddress2(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustAddress3(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustGSTN(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELCustState(++position, hfd.address).colData);
            // The loyalty customer, card and discount rate columns are gated by the same loyalty
            // option.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                _configData.HeaderColsList.Add(new FILCustomerId(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new FILCardNo(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new FILCardType(++position, hfd.address).colData);
                _configData.HeaderColsList.Add(new CustLDiscRate(++position, hfd.address).colData);
            }
            _configData.HeaderColsList.Add(new FCopyVNo(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FCopyVNoFill(++position, hfd.address).colData);
            // The credit and gift voucher columns are explicitly made visible after construction.
            // The tender window's voucher buttons look up columns by the CV and GV names.
            TransColumnPropertiesData creditVoucher = new RGFCV(++position, hfd.address).colData;
            creditVoucher.IsHidden = false;
            _configData.HeaderColsList.Add(creditVoucher);
            TransColumnPropertiesData giftVoucher = new RGFGV(++position, hfd.address).colData;
            giftVoucher.IsHidden = false;
            _configData.HeaderColsList.Add(giftVoucher);
            // The loyalty redemption column is added only when loyalty points are enabled.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                _configData.HeaderColsList.Add(new FILoyalityReedim(++position, hfd.address).colData);
            }
            // The by-card and four by-UPI columns come in the same order as the card and UPI
            // amount columns in the Collection group.
            _configData.HeaderColsList.Add(new FIByCard(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIByUPI(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIByUPI2(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIByUPI3(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new FIByUPI4(++position, hfd.address).colData);
            // The last six columns are behaviour flags for rate focus, reverse calculation, rate
            // and unit popups, barcode appending and showing change.
            _configData.HeaderColsList.Add(new CYRARELFocusOnRate(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELReverseCalcOnGMDBV(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELShowRatePopup(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELShowUnitPopup(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELDonotAppendThanbarcode(++position, hfd.address).colData);
            _configData.HeaderColsList.Add(new CYRARELShowChangeAmount(++position, hfd.address).colData);

            this._configData.HfdList.Add(hfd);
            return hfd;
        }
        /// <summary>
        /// Builds the H1 "Header" group shown above the bill. Most columns are hidden and have
        /// explicit label widths and widths. The bill value is the prominent column, with a large
        /// bold font. A barcode and rate sync column is added only in offline or client mode.
        /// </summary>
        private HFD H1Cols(RichPOSUC uc)
        {
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.address = Enums.FTabs.H1.ToString();

            int position = 0;
            TransColumnPropertiesData date = new FIDate(++position, hfd.address).colData;
            date.IsHidden = true;
            date.LabelWidth = 100;
            date.Width = 200;
            _configData.HeaderColsList.Add(date);
            // The customer account is required and limited to the debtors master group, but it is
            // hidden.
            TransColumnPropertiesData account = new FIAccount(++position, hfd.address, isRequred: true, Convert.ToInt32(Enums.MstTypeGroups.DebtorsGroup)).colData;
            account.IsHidden = true;
            account.Width = 200;
            account.LabelWidth = 100;
            _configData.HeaderColsList.Add(account);

            // IsHidden is set twice. The last assignment is false, so the reference bill number
            // column is visible, with a 130 label width and a 170 width.
            TransColumnPropertiesData vno = new FIRefBillNo(++position, hfd.address).colData;
            vno.IsHidden = true;
            vno.LabelWidth = 130;
            vno.IsHidden = false;
            vno.Width = 170;
            _configData.HeaderColsList.Add(vno);

            TransColumnPropertiesData vdate = new FIRefBillDate(++position, hfd.address).colData;
            vdate.IsHidden = true;
            vdate.LabelWidth = 130;
            vdate.Width = 170;
            _configData.HeaderColsList.Add(vdate);
            TransColumnPropertiesData remarks = new FIRemarks(++position, hfd.address).colData;
            remarks.IsHidden = true;
            remarks.LabelWidth = 130;
            remarks.Width = 200;
            remarks.Height = 40;
            remarks.IsReadOnly = false;
            _configData.HeaderColsList.Add(remarks);

            _configData.HeaderColsList.Add(new CYRARELInclusive(++position, hfd.address).colData);

            // Total value and total net are hidden, read-only and excluded from the popup columns.
            TransColumnPropertiesData totalValue = new FITotalValue(++position, hfd.address).colData;
            totalValue.IsHidden = true;
            totalValue.IsPopupColumn = false;
            totalValue.LabelWidth = 130;
            totalValue.Width = 170;
            totalValue.IsReadOnly = true;
            _configData.HeaderColsList.Add(totalValue);

            TransColumnPropertiesData netValue = new CYRARELTotalNet(++position, hfd.address).colData;
            netValue.IsHidden = true;
            netValue.IsPopupColumn = false;
            netValue.LabelWidth = 130;
            netValue.Width = 170;
            netValue.IsReadOnly = true;
            _configData.HeaderColsList.Add(netValue);


            // The bill value keeps whatever visibility its constructor gives it. It is enlarged to
            // font size 26, bold, height 40 and width 170.
            TransColumnPropertiesData billValue = new FIBillValue(++position, hfd.address).colData;
            billValue.Width = 170;
            billValue.FontSize = 26;
            billValue.Height = 40;
            billValue.FontWeight = "Bold";
            _configData.HeaderColsList.Add(billValue);

            // The bill discount rate and amount are hidden and excluded from popups. The tender
            // window still reads them through BillDiscRate and BillDisc.
            TransColumnPropertiesData rateClmn = new CYRARELBillDiscRate(++position, hfd.address).colData;
            rateClmn.IsHidden = true;
            rateClmn.IsPopupColumn = false;
            rateClmn.LabelWidth = 130;
            rateClmn.Width = 170;
            _configData.HeaderColsList.Add(rateClmn);
            TransColumnPropertiesData discClmn = new CYRARELBillDisc(++position, hfd.address).colData;
            discClmn.IsHidden = true;
            discClmn.IsPopupColumn = false;
            discClmn.LabelWidth = 130;
            discClmn.Width = 170;
            _configData.HeaderColsList.Add(discClmn);
            // The comparisons are exact string matches on the session's database mode ("Offline")
            // and login type ("Client"). Either one adds the sync column at the next position
            // after the bill discount.
            if (LoginUserSession._dataBaseMode.Equals("Offline") || LoginUserSession._LType.Equals("Client"))
           {
                // The sync column's size is set to height 35 and width 150 before it is added.
                var clmn = SyncBarcodesRates(++position, hfd.address);
                clmn.Height = 35;
                clmn.Width = 150;
                _configData.HeaderColsList.Add(clmn);
            }
            this._configData.HfdList.Add(hfd);
            return hfd;
        }

    }
}
