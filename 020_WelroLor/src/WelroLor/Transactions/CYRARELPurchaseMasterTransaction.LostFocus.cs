/*
 * Recalculates dependent values when a field on a transaction form loses keyboard focus.
 * LostKeyboardFocus routes on the column's address: header fields (address starting with "H") and
 * body fields of grid B1 each go through a switch on the column name. Every path then hands the
 * same arguments to the base class handler and returns its result. Most pricing cases run a fixed
 * chain on the shared _configData: row calculations, then the before-roundoff bill value, then
 * bill value and balance, often followed by RateConversionProcess. Body margin, markup and
 * selling-price cases keep pairs of row fields in step, using a row rate read once before the
 * switch. ClearBarcodesForBodyAndHeader empties the header and body barcode data when the bin
 * changes.
 */
#region NameSpaces

using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Windows;

#endregion NameSpaces

namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// Handles lost keyboard focus for header and body columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header columns are recognised by an address beginning with "H", and body columns
            // only by the exact address "B1". A null columnData matches neither branch. In that
            // case, as with any unmatched column name, nothing is recalculated and control falls
            // through to the base handler at the end.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // The B1 body data is fetched once here and shared by every header case that
                // recalculates rows or bill totals. This is why header edits can update all body
                // rows.
                BFD b = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // Column names not listed below match no case. They leave the form unchanged here
                // and only reach the base handler.
                switch (columnData.ColumnName)
                {
                    case "Date":
                        // A date change recalculates every body row with the first flag set, then
                        // recomputes taxes in CD. It then runs the totals chain: the
                        // before-roundoff value first, then bill value and balance, then rate
                        // conversion. Later steps read what earlier ones leave in _configData, so
                        // keep this order.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(b, _configData._headerData, true, true, false, false, FMData);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        RateConversionProcess(_configData);
                        break;
                    case "BranchId":
                        // Changing the branch only reapplies branch preferences. No amounts are
                        // recalculated for this column.
                        SetBranchPreferences();
                        break;
                    case "BinId":
                        // A new bin invalidates barcodes picked so far, so both the header barcode
                        // list and the barcode-type body products are cleared.
                        ClearBarcodesForBodyAndHeader();
                        break;
                    case "ExcessBinId":
                        // A fresh helper instance is created per event, so this code carries no
                        // helper state from one focus change to the next.
                        CYRARELProductionHelper h = new CYRARELProductionHelper();
                        h.ExcessAvlQty(rowData, FMData, _configData._headerData);
                        break;
                    case "LocationId":
                        // One location change refreshes three bin lookups in the header: the WIP
                        // and excess transit bins, and the damaged bins. Each lookup is driven by
                        // the LocationId column.
                        _fdh.GetTransitBinsByLocation(columnData.ColumnName, CYRARELProductionColNames.WIPBinId.ToString(), _configData._headerData);
                        _fdh.GetTransitBinsByLocation(columnData.ColumnName, CYRARELProductionColNames.ExcessBinId.ToString(), _configData._headerData);
                        _fdh.GetDamagedBinsByLocation(columnData.ColumnName, CYRARELProductionColNames.DMBinId.ToString(), _configData._headerData);
                        break;
                    case "AccountId":
                        // The tax class is reassigned from the account first, so the row and
                        // header calculations further down use the new tax class.
                        _viewModel.AssignTaxclassAsperAccountState(_configData._headerData);
                        _fdh.ChangeAccountIdInCDAndPay(_configData);
                        // accColId is declared in this case section but is scoped to the whole
                        // switch block. The ToBranchId case below reuses it after assigning it
                        // again, so moving or renaming this declaration breaks that case.
                        string accColId = FCols.AccountId.ToString();
                        // The check passes if either the menu item or its base menu item is
                        // JobWorkConsumption or TransfertoBranchForSales. For those menus the
                        // e-waybill defaults are keyed on ToBranchId instead of AccountId.
                        if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.JobWorkConsumption)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.JobWorkConsumption))
                                || FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.TransfertoBranchForSales)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.TransfertoBranchForSales)))
                        {
                            accColId = FCols.ToBranchId.ToString();
                        }
                        // The returned dictionary replaces the stored _eWaybillDict outright
                        // rather than merging into it.
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, accColId);
                        // Party details are always looked up by the header's AccountId value, even
                        // when the e-waybill defaults above were keyed on ToBranchId.
                        _fth.GetHeaderPartyDetails(_configData._headerData, _configData._headerData.GetLongTValue(FCols.AccountId.ToString()));
                        // After an account change, rows are recalculated with the first flag off,
                        // unlike Date and PriceListId. The header strip is then recalculated, with
                        // the header data passed as both arguments.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(b, _configData._headerData, false, true, false, false, FMData);
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        RateConversionProcess(_configData);
                        break;
                    case "ToBranchId":
                        // The To-location list is refilled for the newly chosen branch before the
                        // e-waybill defaults are rebuilt.
                        _fdh.GetLocationsByBranch(columnData.ColumnName, CYRARELColNames.ToLocationId.ToString(), _configData._headerData);
                        // This applies the same menu rule as the AccountId case. ToBranchId is the
                        // key only for the JobWorkConsumption or TransfertoBranchForSales menus;
                        // otherwise AccountId is.
                        accColId = FCols.AccountId.ToString();
                        if (FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.JobWorkConsumption)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.JobWorkConsumption))
                                || FMData.MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.TransfertoBranchForSales)) || FMData.BaseMenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.TransfertoBranchForSales)))
                        {
                            accColId = FCols.ToBranchId.ToString();
                        }
                        _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, accColId);
                        break;
                    case "ToLocationId":
                        // Choosing a To-location refills the ToBinId choices with bins of that
                        // location.
                        _fdh.GetBinsByLocation(columnData.ColumnName, CYRARELColNames.ToBinId.ToString(), _configData._headerData);
                        break;
                    case "PriceListId":
                        // A price list change sets the first flag on both the all-rows and header
                        // calculations. It then runs the same totals chain as the Date case.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(b, _configData._headerData, true, true, false, false, FMData);
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, false, FMData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        RateConversionProcess(_configData);
                        break;
                    case "TaxClass":
                        // A tax class change recalculates rows and header with the first flag off.
                        // Taxes in CD are then recalculated before the totals chain, because the
                        // totals are built after the taxes.
                        _cyrarelCalHelper.CYRARELCalculationsForAllRows(b, _configData._headerData, false, true, false, false, FMData);
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                        _viewModel.CalculateTaxesInCDInTaxClassChange(_configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        RateConversionProcess(_configData);
                        break;
                    case "Product":
                        // The product strip's product, quantity and rate (FHeaderProduct, FIWOPQty or
                        // FHQty, FIWOPRate or FHeaderRate). Product changes call the strip's
                        // calculation with the extra flags set, while quantity, rate and discount
                        // edits leave them off.
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                        // The Product header case touches only the header strip. Body rows and
                        // bill totals are not recalculated here.
                        break;
                    // All of these header strip edits share one recalculation with only the second
                    // flag set.
                    case "WOPQTY":
                    case "HQty":
                    case "WOPRATE":
                    case "Rate":
                    case "WOPDISCRATE":
                    case "WOPDISC":
                    case "WOPADDLDISCRATE":
                    case "WOPADDLDISC":
                        // Only the header strip is recalculated here. Bill totals are not
                        // refreshed by these edits.
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, false, true, false, FMData);
                        break;
                    case "ProductAlias":
                        // The alias is resolved first, so the strip calculation that follows runs
                        // with the product-change flags on, as in the Product case.
                        _fdh.ProductAliasProcess(_configData);
                        _cyrarelCalHelper.CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                        break;
                    case "RoundoffType":
                        // The roundoff type only affects bill totals, so no row calculation runs.
                        // The totals chain reuses the body data b fetched at the top of the header
                        // branch.
                        _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        RateConversionProcess(_configData);
                        break;
                    case "BvBfrRoundoff":
                        // Only the last step of the totals chain runs for a typed before-roundoff
                        // value. The row calculation and the before-roundoff step are not
                        // repeated.
                        _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                        break;
                    case "FinishedGoodId":
                        // Choosing a finished good refills the BOM choices.
                        RGFSPBOMHelper r = new RGFSPBOMHelper();
                        r.ComboBOMList(_configData);
                        break;
                    case "FGQty":
                    case "BOMFGQty":
                        // r was declared in the FinishedGoodId section and is visible across the
                        // switch block, so it is assigned a new instance here.
                        r = new RGFSPBOMHelper();
                        r.FGQtyProcess(_configData);
                        break;
                    case "HSectionId":
                        // Choosing a section refills the BOM combo with that section's BOMs.
                        CYRARELProductionHelper rg = new CYRARELProductionHelper();
                        rg.FillSectionWiseBomsInComboBox(_configData, FMData);
                        break;
                    case "BOMId":
                        // Choosing a BOM runs the BOM selection process against the header
                        // configuration and FMData.
                        CYRARELProductionHelper rp = new CYRARELProductionHelper();
                        rp.BOMSelectionChangedProcess(_configData, FMData);
                        break;

                }
            }
            else if (columnData != null && columnData.Address.Equals("B1"))
            {
                // The body data is looked up by the column's own address, which is "B1" in this
                // branch.
                BFD b = _fdh.GetBFD(columnData.Address, _configData);
                // Body edits need the edited row. With a null rowData, no body case runs and only
                // the base handler is called.
                if (rowData != null)
                {
                    // The row rate is read once, before any case changes the row. The MRP, RSP,
                    // WSP and OSP margin and markup cases below all use this captured value.
                    decimal rate = _cyrarelCalHelper.GetRateValue(_configData._headerData, rowData);
                    // Both switches are header-level settings. disableMarginsCalculation gates
                    // every margin update below, and disableMRPValidate gates the RSP-above-MRP
                    // check.
                    bool disableMarginsCalculation = _configData._headerData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString());
                    bool disableMRPValidate = _configData._headerData.GetBooleanTValue(CYRARELColNames.DisableMRPValidate.ToString());
                    // The purchase return and stock transfer to branch grids hold the quantity,
                    // rate, discounts and GMD as MainUnitQty, RATE ... (the FI columns), which the
                    // cases below read through RowName.
                    switch (columnData.ColumnName)
                    {
                        case "Product":
                            // The product is only processed when the column is a combo. For any
                            // other data type, the break skips all of it and goes straight to the
                            // base handler.
                            if (!columnData.DataType.Equals(FDataTypes.Combo.ToString()))
                                break;
                            // A product change is the only body case that sets all four flags on
                            // the row calculation. It then refreshes the before-roundoff value and
                            // the bill value, but does not run rate conversion.
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, true, true, true, true, FMData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);

                            #region RGFCHangesForVirtualBarcode
                            long prdId = rowData.GetLongTValue(FCols.Product.ToString());

                            // The product id is compared with fixed master ids. A serial number
                            // barcode product only has HasEntry1 set on the row.
                            if (prdId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                            {
                                rowData.AssignKeyValue(FCols.HasEntry1.ToString(), true);
                            }
                            else if ((prdId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || prdId.Equals((long)MstIdsEnum.BatchBarcodeProduct)) && _configData._headerData.GetBooleanTValue(CYRARELColNames.DisableSystemBarcode.ToString()))
                            {
                                // Batch barcode products, with or without expiry, go through
                                // MBAddProcess only when the header's DisableSystemBarcode is set.
                                // Otherwise nothing extra happens.
                                MBAddProcess(rowData);
                            }
                            #endregion

                            break;
                        case "UnitId":
                            // Unit conversion values are applied before the row calculation, so
                            // that calculation runs on the converted figures.
                            _cyrarelCalHelper.CalAfterCFValuesByUnit(rowData, b, _configData._headerData);
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            // CalculatePCost reads PDiscPerQty back from the row right after
                            // CalculatePDiscPerQty has been handed that row, so keep these two
                            // calls in this order. Both read Qty, Disc and Rate directly, not
                            // through RowName.
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            // Amounts driven by margins are refreshed after the cost, and only
                            // then are the bill totals rebuilt.
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);

                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            RateConversionProcess(_configData);
                            break;
                        case "Qty":
                        case "MainUnitQty":
                            // A quantity edit runs the standard row chain and the full totals
                            // chain, including rate conversion. Margin-based amounts are not
                            // recalculated here.
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            RateConversionProcess(_configData);

                            // Barcode details are processed after the totals, with the same row
                            // passed as both arguments.
                            BarcodeVersion2Helper bvh = new BarcodeVersion2Helper();
                            bvh.BarcodeDetailsProcess(rowData, rowData);
                            // Only rows that already carry a LinkedQty entry have it overwritten
                            // with the new Qty. Rows without the key are left unchanged.
                            if (rowData._MyDict.ContainsKey(CYRARELColNames.LinkedQty.ToString()))
                            {
                                rowData.AssignKeyValue(CYRARELColNames.LinkedQty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
                            }
                            break;
                        case "Rate":
                        case "RATE":
                            // The excess quantity is worked out first, so the row calculation that
                            // follows sees it.
                            CYRARELProductionHelper h = new CYRARELProductionHelper();
                            h.CalculateExcessQty(rowData, _configData._headerData, FMData);
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            RateConversionProcess(_configData);
                            break;
                        case "DiscRate":
                        case "DISCRATE":
                            // The typed rate is validated first. If it then reads 0, the discount
                            // amount is also set to 0, so the row never keeps an amount beside a
                            // zero rate.
                            _cyrarelCalHelper.CheckDiscRate(rowData, CYRARELCalculationHelper.RowName(rowData, FCols.DiscRate));
                            if (rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.DiscRate)).Equals(0))
                            {
                                rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.Disc), 0m);
                            }
                            // This follows the same order as the Rate case, except that no rate
                            // conversion runs. NetRSP is refreshed at the end instead.
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            // NetRSP is RSP minus RSPDisc, computed inline. For example, RSP 120
                            // with RSPDisc 12 gives NetRSP 108.
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(),
                                rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            break;
                        case "Disc":
                        case "DISC":
                            // The amount is turned back into a rate against the gross LnTotal. For
                            // example, Disc 50 on LnTotal 1000 should give a rate of 5, assuming
                            // the helper works in percent. The rate is then validated like a typed
                            // rate.
                            decimal discRate = _cyrarelHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.Disc)),
                                  rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.LnTotal)));
                            // The derived rate is written to the row before CheckDiscRate runs, so
                            // the check validates it exactly as if it had been typed.
                            rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.DiscRate), discRate);
                            _cyrarelCalHelper.CheckDiscRate(rowData, CYRARELCalculationHelper.RowName(rowData, FCols.DiscRate));
                            // If validation leaves the rate at 0, the typed amount is cleared as
                            // well.
                            if (rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.DiscRate)).Equals(0))
                            {
                                rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.Disc), 0m);
                            }
                            // From here on, the Disc case repeats the DiscRate case's
                            // recalculation step for step.
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(),
                                rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            break;
                        case "AddlDisc_Rate":
                        case "ADDLDISCRATE":
                            // This mirrors the DiscRate case for the additional discount. The rate
                            // is validated, a zero rate clears AddlDisc, and the same row and
                            // totals chain follows.
                            _cyrarelCalHelper.CheckDiscRate(rowData, CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc_Rate));
                            if (rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc_Rate)).Equals(0))
                            {
                                rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc), 0m);
                            }
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(),
                                rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            break;
                        case "AddlDisc":
                        case "ADDLDISC":
                            // Despite their names, discAmt holds the gross LnTotal and discRt holds
                            // the discount amount, not a rate.
                            decimal discAmt = rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.LnTotal));
                            decimal discRt = rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.Disc));
                            // The additional discount is a rate on the amount left after the first
                            // discount. For example, LnTotal 1000 and Disc 100 give a base of 900,
                            // so AddlDisc 45 should give a rate of 5.
                            decimal addlDiscRt = _cyrarelHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc)), discAmt - discRt);
                            // The derived additional rate is stored and validated, and a zero
                            // result clears the typed AddlDisc amount. This matches the first
                            // discount's handling.
                            rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc_Rate), addlDiscRt);
                            _cyrarelCalHelper.CheckDiscRate(rowData, CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc_Rate));
                            if (rowData.GetDecimalTValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc_Rate)).Equals(0))
                            {
                                rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.AddlDisc), 0m);
                            }
                            // The recalculation that follows is identical to the AddlDisc_Rate
                            // case.
                            _cyrarelCalHelper.CYRARELCalculations(b, rowData, _configData._headerData, false, true, false, false, FMData);
                            _cyrarelHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()),
                                rowData.GetDecimalTValue(FCols.Disc.ToString()));
                            _cyrarelHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()),
                                          rowData.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), _configData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                            _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(),
                                rowData.GetDecimalTValue(FCols.RSP.ToString()) - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            break;
                        case "BatchDiscount":
                        case "GMD":
                            // GMD values are recalculated on the row first. Bill totals are
                            // rebuilt only when CheckTransactionType accepts the edit details;
                            // otherwise the bill totals keep their previous values.
                            _cyrarelCalHelper.CalculateAfterGMDValues(rowData, _configData._headerData, b);
                            if (_dexph.CheckTransactionType(_configData._editTransDetails))
                            {
                                _cyrarelCalHelper.CalculateBVBfrRoundoff(b, _configData);
                                _cyrarelCalHelper.CalculateBillValueAndBalance(_configData);
                            }
                            break;
                        case "MRP":
                            if (!disableMarginsCalculation)
                            {
                                // The MRP margin comes from the rate captured before the switch
                                // and the new MRP. It is skipped entirely when margin calculation
                                // is disabled.
                                decimal margin = _cyrarelHelper.MRPMarginCalculation(rate, rowData.GetDecimalTValue(FCols.MRP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), margin);
                            }
                            break;
                        case "MRPMargin":
                            if (!disableMarginsCalculation)
                            {
                                // This runs the reverse of the MRP case: the MRP is derived from
                                // the typed margin and the rate. The argument order here is margin
                                // first, then rate.
                                decimal mrpAmt = _cyrarelHelper.MRPCalculationByMargin(rowData.GetDecimalTValue(CYRARELColNames.MRPMargin.ToString()), rate);
                                // The derived MRP is not assigned directly. It goes through
                                // SetRounoffForBarcodeRates, which receives the MRP column name,
                                // the amount, the header and the row.
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.MRP.ToString(), mrpAmt, _configData._headerData, rowData);
                            }
                            break;
                        case "RSP":
                            // With MRP validation on and an MRP above 0, an RSP higher than MRP is
                            // reset to 0. For example, MRP 100 and RSP 110 give RSP 0. An MRP of 0
                            // skips the check.
                            if (!disableMRPValidate)
                            {
                                if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                                {
                                    if (rowData.GetDecimalTValue(FCols.RSP.ToString()) > rowData.GetDecimalTValue(FCols.MRP.ToString()))
                                    {
                                        rowData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                                    }
                                }
                            }
                            if (!disableMarginsCalculation)
                            {
                                // Every step from here reads RSP back from the row, so an RSP
                                // reset to 0 above flows into the margin, discount, net and markup
                                // values.
                                decimal margin = _cyrarelHelper.RSPMarginCalculation(rate, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), margin);
                            }
                            // The RSP discount amount is rebuilt from the current RSPDiscRate.
                            // This keeps the rate fixed and changes the amount whenever RSP
                            // changes.
                            decimal discAmount = _cyrarelHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()),
                                     rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                            rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), discAmount);
                            decimal netRSP = _cyrarelHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), discAmount);
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netRSP);
                            // Markup is always recalculated, because unlike margin it is not gated
                            // by disableMarginsCalculation.
                            decimal markup = _cyrarelHelper.RSPMarkupCalculation(rate, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                            rowData.AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), markup);

                            break;
                        case "RSPMarkup":
                            // RSP is derived from the typed markup, the captured rate and the MRP,
                            // then stored through the barcode roundoff routine.
                            decimal rspAmt = _cyrarelHelper.RSPCalculationByMarkup(rowData.GetDecimalTValue(CYRARELColNames.RSPMarkup.ToString()), rate,
                                rowData.GetDecimalTValue(FCols.MRP.ToString()));
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), rspAmt, _configData._headerData, rowData);
                            // If the stored RSP ends up 0, the markup is cleared. The margin is
                            // also cleared when margins are enabled.
                            if (rowData.GetDecimalTValue(FCols.RSP.ToString()) == 0)
                            {
                                rowData.AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                                if (!disableMarginsCalculation)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                }
                            }
                            // When margins are enabled, the margin is recalculated from the stored
                            // RSP regardless of the zero check above.
                            if (!disableMarginsCalculation)
                            {
                                decimal margin = _cyrarelHelper.RSPMarginCalculation(rate, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), margin);
                            }
                            // The discount amount and NetRSP are rebuilt from the final stored
                            // RSP, as in the RSP case.
                            decimal markupDiscAmount = _cyrarelHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()),
                                     rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                            rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), markupDiscAmount);
                            decimal markupNetRSP = _cyrarelHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), markupDiscAmount);
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), markupNetRSP);
                            break;
                        case "RSPMargin":
                            // The whole case is skipped when margins are disabled, so a typed
                            // RSPMargin then changes nothing else in the row.
                            if (!disableMarginsCalculation)
                            {
                                // disableMRPValidate is passed to the helper here, whereas the RSP
                                // case applies the MRP check itself.
                                decimal rspMgn = _cyrarelHelper.RSPCalculationByMargin(rowData.GetDecimalTValue(CYRARELColNames.RSPMargin.ToString()), rate,
                                    rowData.GetDecimalTValue(FCols.MRP.ToString()), disableMRPValidate);
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), rspMgn, _configData._headerData, rowData);
                                // If the stored RSP ends up 0, only the margin is cleared, not the
                                // markup. The markup is recalculated from RSP below anyway.
                                if (rowData.GetDecimalTValue(FCols.RSP.ToString()) == 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                }
                                decimal marginDiscAmt = _cyrarelHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()),
                                         rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), marginDiscAmt);
                                decimal marginNetRSP = _cyrarelHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), marginDiscAmt);
                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), marginNetRSP);
                                decimal marginMarkup = _cyrarelHelper.RSPMarkupCalculation(rate, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), marginMarkup);
                            }
                            break;
                        case "RSPDiscRate":

                            // Rows flagged DisableDisc cannot hold an RSP discount. Both the rate
                            // and the amount are forced to 0 instead of being computed.
                            if (!rowData.GetBooleanTValue(FCols.DisableDisc.ToString()))
                            {
                                decimal rateDiscAmount = _cyrarelHelper.RSPDiscCalculation(rowData.GetDecimalTValue(FCols.RSP.ToString()),
                                        rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rateDiscAmount);
                            }
                            else
                            {
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), 0m);
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0m);
                            }
                            // NetRSP is recalculated on both branches, from whatever RSPDisc the
                            // row now holds.
                            decimal netAmount = _cyrarelHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netAmount);
                            break;
                        case "RSPDisc":
                            if (!rowData.GetBooleanTValue(FCols.DisableDisc.ToString()))
                            {
                                // This runs the reverse of RSPDiscRate: the rate is derived from
                                // the typed amount against RSP.
                                decimal discRate2 = _cyrarelHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()),
                                      rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), discRate2);
                                // A derived rate of 0 also clears the typed amount, so the amount
                                // and rate stay consistent.
                                if (discRate2 == 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0m);
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), 0m);
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0m);
                            }
                            decimal netAmt = _cyrarelHelper.CalculateNetRSP(rowData.GetDecimalTValue(FCols.RSP.ToString()), rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), netAmt);
                            break;
                        case "WSP":
                            if (!disableMarginsCalculation)
                            {
                                // The WSP margin comes from the captured rate and WSP. Here the
                                // rate is the first argument.
                                decimal margin = _cyrarelHelper.WSPMarginCalculation(rate, rowData.GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), margin);
                            }
                            break;
                        case "WSPMargin":
                            if (!disableMarginsCalculation)
                            {
                                // The WSP is derived from the rate and the typed margin, with the
                                // rate first, unlike MRPCalculationByMargin. It is stored through
                                // the barcode roundoff routine.
                                decimal wspAmt = _cyrarelHelper.WSPCalculationByMargin(rate, rowData.GetDecimalTValue(CYRARELColNames.WSPMargin.ToString()));
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), wspAmt, _configData._headerData, rowData);
                            }
                            break;
                        case "OSP":
                            if (!disableMarginsCalculation)
                            {
                                // The OSP pair follows the same pattern as WSP: the margin comes
                                // from the price, and the price from the margin, with the rate
                                // always first.
                                decimal margin = _cyrarelHelper.OSPMarginCalculation(rate, rowData.GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), margin);
                            }
                            break;
                        case "OSPMargin":
                            if (!disableMarginsCalculation)
                            {
                                // The derived OSP is stored through the barcode roundoff routine,
                                // like WSP and MRP.
                                decimal ospAmt = _cyrarelHelper.OSPCalculationByMargin(rate, rowData.GetDecimalTValue(CYRARELColNames.OSPMargin.ToString()));
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), ospAmt, _configData._headerData, rowData);
                            }
                            break;
                        case "TokenRate":
                            // TokenRate and TokenAmt exclude each other. A positive TokenRate
                            // clears TokenAmt; for example, TokenRate 2 sets TokenAmt to 0. A zero
                            // or negative value leaves the other field as it is.
                            if (rowData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), 0m);
                            }
                            break;
                        case "TokenAmt":
                            // A positive TokenAmt clears TokenRate in the same way.
                            if (rowData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), 0m);
                            }
                            break;
                        case "Brand":
                            // Brand details are loaded into the row first, so the margin-based
                            // amounts that follow are recalculated with them.
                            _cyrarelCalHelper.GetProductBrandDetails(rowData);
                            _cyrarelHelper.CalculateAmountsByMargins(rowData, _configData._headerData);
                            break;
                    }
                }
            }
            // This line is reached on every path, including a null column, a null row and
            // unmatched names. The base handler's result is what the method returns.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        private void ClearBarcodesForBodyAndHeader()
        {
            // The header barcode list is reset to a new empty list, and the HBarcodes text is
            // emptied, only when the header already has the list key.
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.HBarcodesList.ToString()))
            {
                _configData._headerData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), FDataTypes.List.ToString(), new List<CommonMstData>());
                _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), string.Empty);
            }

            // The body clearing always runs, even when the header has no barcode list. This uses
            // _dexph rather than _fdh to fetch the B1 data.
            BFD b = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyBarcodeTypeProducts(b, _configData);
        }
    }
}
