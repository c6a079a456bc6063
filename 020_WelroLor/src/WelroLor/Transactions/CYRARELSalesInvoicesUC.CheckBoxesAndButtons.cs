/*
 * Handles the sales invoice screen's header checkboxes, Enter in the Barcode and Code text boxes,
 * and its header and grid buttons. Each one changes the shared _configData header or body and then
 * hands over to the base handler, whose result each override returns. The payment-mode checkboxes
 * form one group and the copy-to-rate checkboxes another; in each group, ticking one box writes 0
 * to the others. When rows or amounts change, totals are rebuilt in a fixed order:
 * CalculateBVBfrRoundoff on the B1 body, then CalculateBV or CalculateBillValueAndBalance, then
 * AssignCashCardValues with the loyalty card definitions. Most dialogs are created in a using
 * block or try/finally, and the recalculation runs before they are disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CalveRel.Constants;
using CalveRel.Rules;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Helper;
using TellaDex.Helpers;
using FI_MessageLib.Default;



using FI_TransDesigner.OtherWindows;

using FI_TransDesigner.Loyalti;
using WelroLor.Transactions.CYRARELHelpers;
using CopyVoucherNoFillProcess = BelveRel.ERPTransactions.CopyVoucherNoFillProcess;

namespace WelroLor.Transactions
{
    public partial class CYRARELSalesInvoicesUC : LandevelBaseTrans, ITransEInv
    {
        /// <summary>
        /// Reacts to a header checkbox by reading its current value from the header data and
        /// adjusting related fields or totals. A null columnData, a column whose address does not
        /// start with "H", and any column name not listed below go straight to the base handler,
        /// and the base result is returned in every case.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // The B1 body definition is fetched for every header checkbox, but only the
                // Inclusive case uses it.
                BFD bfdArticle = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    case "Inclusive":
                        {
                            // The header is recalculated first, whether or not the grid has rows.
                            // That way the row recalculation below works from the updated header
                            // values.
                            _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                            // With an empty grid, only the header calculation runs, and neither
                            // the totals nor the cash/card split are refreshed.
                            List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfdArticle).ToList();
                            if (bodyData != null && bodyData.Count > 0)
                            {
                                // Every row is recalculated before the bill value, so
                                // CalculateBVBfrRoundoff and CalculateBV sum the new row amounts.
                                // AssignCashCardValues comes last because it splits the finished
                                // bill value.
                                _cyrarelCalHelper.CYRARELCalculationsForAllRows(bfdArticle, _configData._headerData, false, true, false, false, FMData);
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfdArticle, _configData);
                                _cyrarelCalHelper.CalculateBV(_configData);
                                _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            }
                        }
                        break;
                    // ByCard, ByUPI, ByUPI2, ByUPI3 and ByUPI4 are mutually exclusive. Ticking one
                    // writes 0 to the other four, while unticking one clears nothing. For example,
                    // ticking ByUPI2 while ByCard is ticked sets ByCard, ByUPI, ByUPI3 and ByUPI4
                    // to 0. In both directions, the cash/card split is reassigned afterwards.
                    case "ByCard":
                        if (_configData._headerData.GetBooleanTValue(FCols.ByCard.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI3.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI4.ToString(), 0);
                        }
                        // The split is reassigned after the group is cleared, so it sees only the
                        // payment mode that is still ticked.
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "ByUPI":
                        // Same rule as ByCard: a tick clears ByCard and the other three UPI flags.
                        if (_configData._headerData.GetBooleanTValue(FCols.ByUPI.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI3.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI4.ToString(), 0);
                        }
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "ByUPI2":
                        if (_configData._headerData.GetBooleanTValue(FCols.ByUPI2.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI3.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI4.ToString(), 0);
                        }
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "ByUPI3":
                        if (_configData._headerData.GetBooleanTValue(FCols.ByUPI3.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI4.ToString(), 0);
                        }
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "ByUPI4":
                        if (_configData._headerData.GetBooleanTValue(FCols.ByUPI4.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(FCols.ByUPI.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByCard.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI2.ToString(), 0);
                            _configData._headerData.AssignKeyValue(FCols.ByUPI3.ToString(), 0);
                        }
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // CB and RF only change how the bill is split, so the split is reassigned
                    // without recomputing the bill value.
                    case "CB":
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    case "RF":
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // When ticked, party details and the tax class description are filled through
                    // _einHelper from the Party column. When unticked, a fresh TransReqValsHelper
                    // assigns party details from the same column.
                    case "IsEInvoice":
                        if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
                        {
                            _einHelper.PartyDetailsGettingProcess(_configData._headerData, FCols.Party.ToString());
                            _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                        }
                        else
                        {
                            TransReqValsHelper _trvh = new TransReqValsHelper();
                            _trvh.PartyDetailsAssigningForEinvoice(_configData._headerData, FCols.Party.ToString());
                        }
                        break;
                    // Runs on both tick and untick. The e-invoice and e-waybill columns are added
                    // to the header dictionary before the defaults are filled. The dictionary that
                    // comes back replaces _eWaybillDict, which the EWaybillDetails button later
                    // passes back in.
                    case "IsEWaybill":
                        {
                            TransReqValsHelper _trvh = new TransReqValsHelper();
                            _trvh.AddEInvAndEWBColumnsToHeaderDictionary(_configData._headerData);
                            _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, FCols.Party.ToString());
                        }
                        break;
                    case "IsFinance":
                        // The financier step runs before the split is reassigned, so the split
                        // reflects whatever that step changed in the header.
                        IsFinanceProcess(columnData);
                        _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        break;
                    // Clears the grid when the box is ticked, as handled in
                    // WithoutInvertoryProcess; unticking does nothing there.
                    case "WOI":
                        WithoutInvertoryProcess();
                        break;
                    // The seven Copy...ToRate flags are mutually exclusive: ticking one writes 0
                    // to the other six. No totals are recalculated for any of them.
                    case "CopyWSPToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyPRateToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyMRPToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyPCostToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyOSPToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyBRSP1ToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP2ToRate.ToString(), 0);
                        }
                        break;
                    case "CopyBRSP2ToRate":
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPRateToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyWSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyMRPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyPCostToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyOSPToRate.ToString(), 0);
                            _configData._headerData.AssignKeyValue(CYRARELColNames.CopyBRSP1ToRate.ToString(), 0);
                        }
                        break;
                }
            }
            // Reached from every branch, including when nothing above matched.
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Acts only when WOI is ticked and the B1 body has at least one column. Otherwise the grid
        /// and totals are left as they are.
        /// </summary>
        private void WithoutInvertoryProcess()
        {
            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.WOI.ToString()))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (bfd.bodyColsList.Count() > 0)
                {
                    // Rows are cleared for the transaction being edited, identified by
                    // _EditTransId. The summary is updated before the totals so that
                    // CalculateBVBfrRoundoff sums an empty grid.
                    _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                    _dexph.UpdateBodySummaryData(bfd);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBV(_configData);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }

        private void IsFinanceProcess(TransColumnPropertiesData columnData)
        {
            FinancierEnableProcess();
        }

        /// <summary>
        /// Acts only on Enter (Key.Return) and only while EditCatogery is null or empty. Barcode
        /// and Code are checked with separate ifs, and the base handler runs and supplies the
        /// result in every case.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return && string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
            {
                // Fetched once and shared by the Barcode and Code branches.
                BFD bfdArticle = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.Barcode.ToString()))
                {
                    // An empty Barcode field does nothing, and the body summary is not updated
                    // either.
                    if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.Barcode.ToString())))
                    {
                        SIBarcodeAddingProcess _sibarh = new SIBarcodeAddingProcess();
                        // The add process receives the name of the stored procedure that fetches
                        // barcode details, along with the loyalty card definitions.
                        _sibarh.BarcodeAddingProcessNew(columnData, _configData, FMData, CYRARELQueriesSP.RGFSIBarcodeDetailsDataGettingSP.ToString(), _LoyalityCardsDefination);
                        // The barcode and its header tab are kept only when FOQFSP is ticked and
                        // PriceType equals the SP master id. For example, FOQFSP ticked with
                        // another price type still clears them. When the fields are kept, totals
                        // are not recalculated here.
                        if (!(_configData._headerData.GetBooleanTValue(CYRARELColNames.FOQFSP.ToString()) && _configData._headerData.GetLongTValue(FCols.PriceType.ToString()) == Convert.ToInt64(MstIdsEnum.SP)))
                        {
                            _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), string.Empty);
                            // The Barcode entry's TabName selects which header fields
                            // HeaderClearProcessByAddress clears. The tab name is read after the
                            // barcode value is blanked.
                            string tabName = _configData._headerData._MyDict[FCols.Barcode.ToString()].TabName;
                            _fdh.HeaderClearProcessByAddress(_configData, tabName);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfdArticle, _configData);
                            _cyrarelCalHelper.CalculateBV(_configData);
                            _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                        }
                        // With FocusOnRate ticked, focus moves to the SRate column only when a
                        // focused row exists and its SRate is exactly 0. A row that already has a
                        // rate keeps its focus.
                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.FocusOnRate.ToString()))
                        {
                            FTransDynamicData rowdata = _dexph.GetFocusedRow(bfdArticle);
                            if (rowdata != null)
                            {
                                if (rowdata.GetDecimalTValue(FCols.SRate.ToString()) == 0)
                                {
                                    _dexph.FocusOnBodyRateColumn(bfdArticle, FCols.SRate.ToString());
                                }
                            }
                        }
                        // Runs for every non-empty barcode, whether or not the header fields were
                        // cleared above.
                        _dexph.UpdateBodySummaryData(bfdArticle);
                    }
                }
                // Looks up the first product whose Code matches exactly. Single quotes are
                // doubled, so a code such as AB'1 becomes AB''1 inside the SQL literal. The TypeId
                // filter limits which master records can match.
                if (columnData.ColumnName.Equals(FCols.Code.ToString()))
                {
                    string itemCode = _configData._headerData.GetStringTValue(FCols.Code.ToString());
                    if (!string.IsNullOrEmpty(itemCode))
                    {
                        string qry = $@"Select Top(1) a.MstId,a.Name,IsSerialNoProduct,BaseUnitId From dbo.Mst a
                            join dbo.MstBaseUnit b on a.MstId = b.MstId
                            where Code = '{itemCode.Replace("'", "''")}'
                            and TypeId = 1119";
                        GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
                        DataTable _itemDt = _gdh.GetDataTableByQuery(qry);
                        // When no row comes back, the typed code stays and nothing else changes.
                        if (_itemDt != null && _itemDt.Rows.Count > 0)
                        {
                            // MstId is converted from its text form. ItemName is assigned only
                            // when the id is above 0, and only then does the item get added.
                            CommonMstData cmd = new CommonMstData(Convert.ToInt64(_itemDt.Rows[0]["MstId"].ToString()), _itemDt.Rows[0]["Name"].ToString());
                            if (cmd.Id > 0)
                            {
                                _configData._headerData.AssignKeyValue(FCols.ItemName.ToString(), cmd);
                                // The header is recalculated with the new item before
                                // OutAddAndTotalsProcess adds it to the grid and rebuilds the
                                // totals.
                                _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                                OutAddAndTotalsProcess(bfdArticle);

                            }

                        }
                    }

                }

            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

        /// <summary>
        /// Header and grid buttons of the invoice's design (RGFSIDesign) and of the POS layout
        /// built on it, as the sales master's switch has them. Every path, including names not
        /// listed, ends in the base handler, and its return value is passed back.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A null columnData skips both switches and goes straight to the base handler.
            if (columnData != null)
            {
                // The body definition comes from a new LandevelDesignerHelper instead of _fdh. It
                // is fetched before the address check, so grid buttons use it too.
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "OutAdd":
                            // The same add-and-totals path that Enter on the Code field uses.
                            OutAddAndTotalsProcess(bfd);
                            break;
                        // The POS layout names the customer creation button CC.
                        case "CustomerCreation":
                        case "CC":
                            BtnCustomerCreation();
                            break;
                        case "ChargesDeductions":
                            ChargesDeductionsProcess();
                            break;
                        case "BillsAdjustment":
                            BAButtonProcess();
                            break;
                        case "Pay":
                            PaymentsProcess();
                            break;
                        case "SP":
                            BtnSearchPanel();
                            break;
                        case "CopyVNoFill":
                            // The copy process receives this control, the CopyVNo header value,
                            // the menu data and the config data.
                            new CopyVoucherNoFillProcess().CopyVNoFillProcess(this, _configData._headerData.GetStringTValue(FCols.CopyVNo.ToString()), FMData, _configData);
                            break;
                        case "CV":
                            // The credit voucher window shows itself; its OK puts the vouchers'
                            // amount in CVAmount, which the bill and the cash/card split read.
                            using (CYRARELCreditVoucherWindow cvWin = new CYRARELCreditVoucherWindow(_configData._headerData, _configData._editTransDetails, FMData.MenuItemId))
                            {
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                                _cyrarelCalHelper.CalculateBV(_configData);
                                _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            }
                            break;
                        // Unlike CV, this case recalculates no totals in this method; the helper
                        // receives the loyalty card definitions and the menu item id.
                        case "GV":
                            new GVHelper().GiftVoucherProcess(_configData, _LoyalityCardsDefination, FMData.MenuItemId);
                            break;
                        case "LoyalityReedim":
                            LoyalityReedimButtonProcess();
                            break;
                        case "Hold":
                            HoldProcess();
                            break;
                        // The POS layout names the unhold button Unhold.
                        case "UnHold":
                        case "Unhold":
                            UnHoldProcess();
                            break;
                        case "EWaybillDetails":
                            bool sendToShowDialogProcess = false;
                            // The dictionary built when IsEWaybill was toggled is passed in, and
                            // the returned dictionary replaces it for the next call.
                            _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._ViewTransId, out sendToShowDialogProcess);
                            break;
                        case "PartyCreation":
                            // Party creation receives the Customer menu item id and the header
                            // data. Product creation below receives no arguments.
                            new MastersCreationHelper().PartyCreation(Convert.ToInt32(CalroVio.Enums.MenuItemId.Customer), _configData._headerData);
                            break;
                        case "ProductCreation":
                            new MastersCreationHelper().ProductCreation();
                            break;
                    }
                }
                else if (columnData.Address.Equals("B1"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "BarcodeDetails":
                            new BarcodeVersion2Helper().BtnBarcodeDetailsProcess(rowData, true);
                            break;
                        case "AddOrChange":
                            // The serial-number step runs only when the row's SNo is above 0.
                            // Barcode details and the totals, in the usual order, run for every
                            // row.
                            if (rowData.GetLongTValue(FCols.SNo.ToString()) > 0)
                            {
                                _rgfcsh.AddSerialNoProductsProcess(rowData, _configData, FMData, _LoyalityCardsDefination);
                            }
                            new BarcodeVersion2Helper().BarcodeDetailsProcess(rowData, rowData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBV(_configData);
                            _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void BtnCustomerSearch()
        {
            using (FCustomerSearch _frm = new FCustomerSearch(_configData._headerData))
            {

            }
        }

        /// <summary>
        /// Looks up the NewCustomer header column. If it is absent, FirstOrDefault yields null and
        /// that null is passed to the window. Totals are rebuilt inside the using block, after the
        /// window has been constructed and before it is disposed, so any change it made to the
        /// header is counted.
        /// </summary>
        private void BtnCustomerCreation()
        {
            TransColumnPropertiesData CustomerColumn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.NewCustomer.ToString())).FirstOrDefault();
            using (FCustomerCreation _frm = new FCustomerCreation(_configData._headerData, CustomerColumn, _configData))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBV(_configData);
                _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);


            }
        }

        private bool AddButtonClickProcess()
        {
            RGFSIAddProcess _cyrarelAP = new RGFSIAddProcess();
            return _cyrarelAP.AddButtonClickProcess(_configData._headerData, new List<FTransDynamicData>(), _configData, FMData);
        }

        /// <summary>
        /// The strip's Add, from the Add button or Enter on the strip's code. Totals are rebuilt
        /// whether or not the add succeeded. Product fields are cleared only on success, so a
        /// rejected entry stays on screen to be corrected.
        /// </summary>
        private void OutAddAndTotalsProcess(BFD bfd)
        {
            bool flag = OutAddButtonClickProcess();
            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
            _cyrarelCalHelper.CalculateBV(_configData);
            _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
            if (flag) { RGFSIAddProcess _rfsiap = new RGFSIAddProcess(); _rfsiap.ClearProductsFieldsInHeader(_configData); }
        }

        /// <summary>
        /// Returns the success flag that OutAddAndTotalsProcess uses to decide whether to clear the
        /// product fields. The add works from the header values with the loyalty card definitions,
        /// and the boolean argument is false.
        /// </summary>
        private bool OutAddButtonClickProcess()
        {
            bool discountErr;
            RGFSIAddProcess _cyrarelAP = new RGFSIAddProcess();
            return _cyrarelAP.AddButtonClickProcess(_configData._headerData, _configData, FMData, _LoyalityCardsDefination, false, out discountErr);
        }

        private void BtnSearchPanel()
        {
            // The search panel needs a bin. If HBinId's Id is 0 or less, a message is shown and no
            // window opens.
            CommonMstData bin = _configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString());
            if (bin.Id > 0)
            {
                int reportId = Convert.ToInt32(FOtherTabs.SearchPanel);
                RGFSPReportDesignUC _spreport = new RGFSPReportDesignUC();
                // The report is built from the SearchPanel design. Its option data receives the
                // bin id and the voucher date (VDate), so the panel lists stock for that bin on
                // that date.
                RGFSPReportUC reportuc = new RGFSPReportUC(reportId, _spreport.ReportDesign(Convert.ToInt32(FOtherTabs.SearchPanel)));
                reportuc.reportData._reportOptData.AssignKeyValue("BinId", bin.Id);
                reportuc.reportData._reportOptData.AssignKeyValue("Date", _configData._headerData.GetDateTimeTValue(FCols.VDate.ToString()));
                CustomWindow cwin = new CustomWindow(reportuc, "Ok", "Cancel", "Search Panel", false, reportuc);
                cwin.Height = 650;
                cwin.Width = 1000;
                cwin._ButtonOkClickEvent += (s, e) =>
                {
                    // The window closes only when the report's OK succeeds and at least one row is
                    // selected. Otherwise it stays open for another try.
                    if (reportuc.btnOk_Click())
                    {
                        // The Select cell is compared as lower-case text, so any spelling of
                        // "true" counts as selected.
                        List<DataRow> selectedrows = reportuc._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower().Equals("true")).ToList();
                        if (selectedrows != null && selectedrows.Count > 0)
                        {
                            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                            for (int j = 0; j < selectedrows.Count; j++)
                            {
                                decimal stockqty;
                                // The available stock (SPAvlQty, the panel's) that does not parse
                                // becomes zero, so that row is skipped like rows with no stock.
                                decimal.TryParse(selectedrows[j][CYRARELColNames.SPAvlQty.ToString()].ToString(), out stockqty);
                                // Only rows with stock above 0 are added. If every selected row
                                // has no stock, the totals are still rebuilt and the window still
                                // closes.
                                if (stockqty > 0)
                                {
                                    reportuc.AddAllProductsToBody(selectedrows[j], _configData, FMData);
                                }
                            }
                            // Totals are rebuilt once after all rows are added, not once per row.
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                            _cyrarelCalHelper.CalculateBV(_configData);
                            _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                            cwin.Close();
                        }
                    }
                };
                cwin.ShowDialog();
            }
            else
            {
                _msgh.MessageBox(MessageType.Ok, "Please select the Bin.");
            }
        }

        /// <summary>
        /// A positive BaseMenuItemId takes the place of MenuItemId. The mode passed to the window
        /// is 2 for ESalesInvoice, PSalesReturnNote and SalesInvoice, 1 for ESalesReturnInvoice,
        /// and 0 for any other menu. For example, MenuItemId set to SalesInvoice with
        /// BaseMenuItemId 0 gives mode 2.
        /// </summary>
        private void ChargesDeductionsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if ((menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.ESalesInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PSalesReturnNote)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice))))
            {
                using (FChargesDeductionsUC _ChargesD = new FChargesDeductionsUC(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    // Charges change the bill value and balance together, so
                    // CalculateBillValueAndBalance replaces CalculateBV here and receives the
                    // loyalty card definitions.
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.ESalesReturnInvoice)))
            {
                using (FChargesDeductionsUC _ChargesD = new FChargesDeductionsUC(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
            else
            {
                using (FChargesDeductionsUC _ChargesD = new FChargesDeductionsUC(_configData._headerData, 0, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, _LoyalityCardsDefination);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }

        /// <summary>
        /// The menu id is chosen the same way as in ChargesDeductionsProcess, with mode 2 or 1.
        /// This method has no fallback branch, so on any other menu the Pay button does nothing.
        /// </summary>
        private void PaymentsProcess()
        {
            int menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if ((menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.ESalesInvoice)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PSalesReturnNote)) || menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SalesInvoice))))
            {
                using (FPayments _ChargesD = new FPayments(_configData._headerData, 2, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    // The bill value and balance are computed with null in place of the loyalty
                    // card definitions, while the cash/card split below still receives them.
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
            else if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.ESalesReturnInvoice)))
            {
                using (FPayments _ChargesD = new FPayments(_configData._headerData, 1, _configData._editTransDetails))
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                    _cyrarelCalHelper.CalculateBillValueAndBalance(_configData, null);
                    _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                }
            }
        }

        /// <summary>
        /// The window is constructed before the try block and disposed in finally, even if the
        /// recalculation throws. The pending type is passed as the Debit enum's integer value in
        /// text form, not as its name.
        /// </summary>
        private void BAButtonProcess()
        {
            FBillsAdjustments _balsAdj = new FBillsAdjustments(_configData._headerData, Convert.ToInt32(PendingType.Debit).ToString(), _configData._editTransDetails);
            try
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                _cyrarelCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                _cyrarelCalHelper.CalculateBV(_configData);
                _cyrarelCalHelper.AssignCashCardValues(_configData, _LoyalityCardsDefination);
                // Runs after the split is reassigned, so the bills-adjustment columns are set
                // read-only only once the totals are up to date.
                ReadOnlyBARelatedColumns();

            }
            finally
            {
                if (_balsAdj != null)
                { ((IDisposable)_balsAdj).Dispose(); }
            }
        }
    }
}
