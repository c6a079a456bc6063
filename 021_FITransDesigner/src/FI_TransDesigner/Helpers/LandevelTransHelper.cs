using BrasaVio.Transactions;
using BrasaVio.Transactions.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using GalveFen.Transactions;
using GarbeVik.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The common work of the transaction screens: product properties, rates and tax rates, the
    /// taxes of the charges and deductions rows, round off, the HSN tax summary, party creation
    /// and the ledger and master menus of the header. A struct like the calculation helpers that
    /// hold it, so a default copy works. Product properties and rates are read as the FMCG
    /// calculation helper reads them and the party details as the finance one does.
    /// </summary>
    public struct LandevelTransHelper
    {
        #region Product properties and rates

        /// <summary>
        /// Writes the product's base unit flags into dict and returns its base unit (the HSN in
        /// TypeName); an empty one when there is no product.
        /// </summary>
        public CommonMstData GetProductProperties(long productId, Dictionary<string, FTransValuesData> dict, FTransDynamicData rowData)
        {
            return new FMCGCalculationHelper().GetProductProperties(productId, dict ?? rowData._MyDict);
        }

        /// <summary>
        /// Reads the properties of the row's product (column productName) into the row; its base
        /// unit goes to CMDT.
        /// </summary>
        public void SetProductProperties(FTransDynamicData rowData, string productName)
        {
            new FMCGCalculationHelper().SetProductProperties(rowData, productName);
        }

        /// <summary>
        /// The latest rates of the product in the price list up to the header's date (CaseRate,
        /// PieceRate, PieceMRP, DiscRate, Disc); empty when there are none.
        /// </summary>
        public Dictionary<string, object> GetProductRates(FTransDynamicData rowData, FTransDynamicData headerData, long productId, long priceListId)
        {
            return new FMCGCalculationHelper().GetProductRates(rowData, headerData, productId, priceListId);
        }

        /// <summary>
        /// The tax rates of the product on the date (yyyyMMdd): SGSTRate, CGSTRate, IGSTRate,
        /// CessRate and TaxRateId, in the tax class of what the caller passes (taxClassId: a tax
        /// class, or a party, ledger or account; see TaxClassOf). The tax rate is the
        /// product's own or its HSN's, as the user option says, unless taxRateId names one. The GST
        /// slab is chosen by the row's value per quantity. Empty when nothing is found.
        /// </summary>
        public Dictionary<string, object> GetProductTaxRates(long taxClassId, string date, long productId, FTransDynamicData rowData, long taxRateId = 0)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (taxRateId <= 0 && productId > 0)
            {
                DataTable dt = LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN
                    ? GetTaxesData(TaxClassOf + " Select top(1) TaxRateId From dbo.MstTaxes Where TaxClassId = @Cls and MstId = @MstId and EffectiveFrom <= @Date Order by EffectiveFrom desc", taxClassId, productId, date)
                    : GetTaxesData(TaxClassOf + " Select top(1) TaxRateId From dbo.MstTaxes Where TaxClassId = @Cls and MstId In (Select HSN From dbo.MstBaseUnit Where MstId = @MstId) and EffectiveFrom <= @Date Order by EffectiveFrom desc", taxClassId, productId, date);
                if (dt.Rows.Count > 0 && dt.Columns.Contains(FCols.TaxRateId.ToString()) && dt.Rows[0][FCols.TaxRateId.ToString()] != DBNull.Value)
                {
                    taxRateId = Convert.ToInt64(dt.Rows[0][FCols.TaxRateId.ToString()]);
                }
            }
            TaxRatesData ratesData = GetTaxRatesData(taxRateId);
            if (ratesData != null)
            {
                TaxClassGstData slab = GetGstSlab(ratesData, GetValuePerQty(rowData));
                decimal sgst = 0, cgst = 0, igst = 0;
                decimal cess = ratesData.EdCessRate;
                if (slab != null && IsGSTTaxType(ratesData))
                {
                    sgst = slab.GSTRate;
                    cgst = slab.CGSTRate;
                }
                else if (slab != null && IsIGSTTaxType(ratesData))
                {
                    igst = slab.IGSTRate;
                }
                else
                {
                    // With no slab the rates of the rate record apply.
                    sgst = ratesData.VATRate;
                    cgst = ratesData.STRate;
                    igst = ratesData.CSTRate;
                }
                dict.Add(FCols.SGSTRate.ToString(), sgst);
                dict.Add(FCols.CGSTRate.ToString(), cgst);
                dict.Add(FCols.IGSTRate.ToString(), igst);
                dict.Add(FCols.CessRate.ToString(), cess);
                dict.Add(FCols.TaxRateId.ToString(), taxRateId);
            }
            return dict;
        }

        /// <summary>
        /// The GST rates of an account (a charge, deduction or contra account) on the date
        /// (yyyyMMdd): CGSTPercent, SGSTPercent and IGSTPercent, from the latest tax row of the
        /// account in the tax class of the delivery address (deliveryLocId; see TaxClassOf): the
        /// rates of its first GST slab, IGST for an IGST rate. Empty when the account has no tax row.
        /// </summary>
        public Dictionary<string, object> GetProductTaxRatesForAccounts(long deliveryLocId, string date, long productId)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (productId <= 0)
            {
                return dict;
            }
            DataTable dt = GetTaxesData(TaxClassOf + " Select top(1) TaxRateId From dbo.MstTaxes Where TaxClassId = @Cls and MstId = @MstId and EffectiveFrom <= @Date Order by EffectiveFrom desc", deliveryLocId, productId, date);
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
            {
                return dict;
            }
            TaxRatesData ratesData = GetTaxRatesData(Convert.ToInt64(dt.Rows[0][0]));
            if (ratesData == null)
            {
                return dict;
            }
            TaxClassGstData slab = GetGstSlab(ratesData, decimal.MaxValue);
            decimal cgst = 0, sgst = 0, igst = 0;
            if (slab != null)
            {
                if (IsIGSTTaxType(ratesData))
                {
                    igst = slab.IGSTRate;
                }
                else
                {
                    sgst = slab.GSTRate;
                    cgst = slab.CGSTRate;
                }
            }
            dict.Add(FCols.CGSTPercent.ToString(), cgst);
            dict.Add(FCols.SGSTPercent.ToString(), sgst);
            dict.Add(FCols.IGSTPercent.ToString(), igst);
            return dict;
        }

        /// <summary>
        /// Sets the barcode name of a row from its barcode name master.
        /// </summary>
        public void SetBarcodeName(FTransDynamicData rowData)
        {
            if (rowData != null && rowData._MyDict.ContainsKey(FCols.BarcodeNameId.ToString()))
            {
                CommonMstData barcode = rowData.GetCMDTValue(FCols.BarcodeNameId.ToString());
                if (barcode != null && barcode.Id > 0)
                {
                    rowData.AssignKeyValue(FCols.BarcodeName.ToString(), barcode.Name);
                }
            }
        }

        #endregion

        #region Charges and deductions

        /// <summary>
        /// The taxes of a charges and deductions row: the net amount is the charge less the
        /// deduction; with taxRates the GST rates of the row's account are read first (from the
        /// parent's delivery address and date). The tax amounts, total and the value that goes to
        /// the balance follow from them.
        /// </summary>
        public void CalculateChargesDeductionsTaxes(FTransDynamicData rowData, bool taxRates, FTransDynamicData parentData)
        {
            if (rowData == null)
            {
                return;
            }
            if (taxRates)
            {
                long accountId = rowData.GetCMDTValue(FCols.AccountId.ToString()).Id;
                long deliveryLocId = parentData != null && parentData._MyDict.ContainsKey(FCols.PartyAddId.ToString()) ? parentData.GetCMDTValue(FCols.PartyAddId.ToString()).Id : 0;
                Dictionary<string, object> rates = GetProductTaxRatesForAccounts(deliveryLocId, GetParentDate(parentData), accountId);
                rowData.AssignKeyValue(FCols.CDCGSTRate.ToString(), rates.ContainsKey(FCols.CGSTPercent.ToString()) ? rates[FCols.CGSTPercent.ToString()] : 0m);
                rowData.AssignKeyValue(FCols.CDSGSTRate.ToString(), rates.ContainsKey(FCols.SGSTPercent.ToString()) ? rates[FCols.SGSTPercent.ToString()] : 0m);
                rowData.AssignKeyValue(FCols.CDIGSTRate.ToString(), rates.ContainsKey(FCols.IGSTPercent.ToString()) ? rates[FCols.IGSTPercent.ToString()] : 0m);
            }
            decimal net = rowData.GetDecimalTValue(FCols.CDCharges.ToString()) - rowData.GetDecimalTValue(FCols.CDDeductions.ToString());
            decimal cgst = Math.Round(net * rowData.GetDecimalTValue(FCols.CDCGSTRate.ToString()) / 100, 2);
            decimal sgst = Math.Round(net * rowData.GetDecimalTValue(FCols.CDSGSTRate.ToString()) / 100, 2);
            decimal igst = Math.Round(net * rowData.GetDecimalTValue(FCols.CDIGSTRate.ToString()) / 100, 2);
            decimal total = net + cgst + sgst + igst;
            rowData.AssignKeyValue(FCols.CDAV.ToString(), net);
            rowData.AssignKeyValue(FCols.CDCGST.ToString(), cgst);
            rowData.AssignKeyValue(FCols.CDSGST.ToString(), sgst);
            rowData.AssignKeyValue(FCols.CDIGST.ToString(), igst);
            rowData.AssignKeyValue(FCols.CDTotalCharges.ToString(), total);
            rowData.AssignKeyValue(FCols.ValueincBal.ToString(), total + rowData.GetDecimalTValue(FCols.BalanceToAdjust.ToString()));
        }

        public void CalculateChargesDeductionsTaxes(FTransDynamicData rowData, FTransDynamicData parentData, bool taxRates)
        {
            CalculateChargesDeductionsTaxes(rowData, taxRates, parentData);
        }

        /// <summary>
        /// Writes the HSN of the row's charge or deduction account to HSNCode (empty when it has
        /// none).
        /// </summary>
        public void AssingHSNCodeCDToRow(FTransDynamicData rowData)
        {
            if (rowData == null)
            {
                return;
            }
            long accountId = rowData.GetCMDTValue(FCols.CDAccount.ToString()).Id;
            string hsn = string.Empty;
            if (accountId > 0)
            {
                DataTable dt = TransParameterQueryHelper.GetDataTable(" Select ISNULL(dbo.MstName(HSN),'') as HSN From dbo.MstAccountGeneral Where MstId = @MstId", command =>
                {
                    command.Parameters.Add("@MstId", SqlDbType.BigInt).Value = accountId;
                });
                if (dt.Rows.Count > 0)
                {
                    hsn = Convert.ToString(dt.Rows[0][0]);
                }
            }
            rowData.AssignKeyValue(FCols.HSNCode.ToString(), hsn);
        }

        #endregion

        #region Round off

        /// <summary>
        /// Rounds value by the header's round off type (nearest, next or lowest rupee, nearest 5
        /// rupees; none or no type leaves it) and writes the difference to Roundoff, and to Roffamt
        /// (which the ERP screens read; no design has it as a column), and the rounded value to colName.
        /// </summary>
        public void SetRounoff(string colName, decimal value, FTransDynamicData headerData)
        {
            decimal rounded = GetRoundedValue(value, headerData);
            headerData.AssignKeyValue(FCols.Roundoff.ToString(), rounded - value);
            headerData.AddMemberToDict(FCols.Roffamt.ToString(), FDataTypes.Decimal.ToString(), rounded - value);
            headerData.AssignKeyValue(colName, rounded);
        }

        /// <summary>
        /// Writes value rounded by the header's round off type to the row's column colName.
        /// </summary>
        public void SetRounoffInRow(string colName, decimal value, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            rowData.AssignKeyValue(colName, GetRoundedValue(value, headerData));
        }

        private static decimal GetRoundedValue(decimal value, FTransDynamicData headerData)
        {
            long typeId = 0;
            if (headerData != null)
            {
                if (headerData._MyDict.ContainsKey(FCols.RoundoffType.ToString()))
                {
                    typeId = headerData.GetCMDTValue(FCols.RoundoffType.ToString()).Id;
                }
                else if (headerData._MyDict.ContainsKey(FCols.RoundoffTypeId.ToString()))
                {
                    typeId = headerData.GetCMDTValue(FCols.RoundoffTypeId.ToString()).Id;
                }
                else if (headerData._MyDict.ContainsKey(FCols.RoundOffTypeId.ToString()))
                {
                    typeId = headerData.GetCMDTValue(FCols.RoundOffTypeId.ToString()).Id;
                }
            }
            if (typeId == Convert.ToInt64(MstIdsEnum.NearestRupee))
            {
                return Math.Round(value, 0, MidpointRounding.AwayFromZero);
            }
            if (typeId == Convert.ToInt64(MstIdsEnum.NearestNextRupee))
            {
                return Math.Ceiling(value);
            }
            if (typeId == Convert.ToInt64(MstIdsEnum.LowestRupee))
            {
                return Math.Floor(value);
            }
            if (typeId == Convert.ToInt64(MstIdsEnum.Nearest5Rupee))
            {
                return Math.Round(value / 5, 0, MidpointRounding.AwayFromZero) * 5;
            }
            return value;
        }

        #endregion

        #region HSN summary

        /// <summary>
        /// The tax summary by HSN: the footer rows are grouped by HSN and GST rates, and the
        /// charges and deductions with a value in the balance are added as their own lines. With
        /// showWindow the summary is shown, else it is kept in the header (HSNSummaryList) for
        /// printing.
        /// </summary>
        public void GetTaxSummaryDetailsByHSN(FTransFeaturesData configData, bool showWindow = true)
        {
            FIDevExpHelper dexph = new FIDevExpHelper();
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            using (FMCGHSNTaxSummaryButtonUC hsnSummaryWindow = new FMCGHSNTaxSummaryButtonUC(configData._headerData))
            {
                BFD bfd = fdh.GetBFD(FTabs.Footer.ToString(), configData);
                BFD fBfd = fdh.GetBFD(FTabs.Footer.ToString(), hsnSummaryWindow._configData);
                dexph.ClearBodyDataSource(fBfd, hsnSummaryWindow._configData._editTransDetails._EditTransId);

                List<FTransDynamicData> itemsList = dexph.GetBodyDataSource(bfd).ToList();
                var hsnList = itemsList.Select(x => new { HSN = x.GetStringTValue(FCols.HSNCode.ToString()), CGSTRate = x.GetDecimalTValue(FCols.CGSTRate.ToString()), SGSTRate = x.GetDecimalTValue(FCols.SGSTRate.ToString()), IGSTRate = x.GetDecimalTValue(FCols.IGSTRate.ToString()) }).Distinct().ToList();
                foreach (var hsn in hsnList)
                {
                    List<FTransDynamicData> rows = itemsList.Where(x => x.GetStringTValue(FCols.HSNCode.ToString()).Equals(hsn.HSN) && x.GetDecimalTValue(FCols.CGSTRate.ToString()).Equals(hsn.CGSTRate) && x.GetDecimalTValue(FCols.SGSTRate.ToString()).Equals(hsn.SGSTRate) && x.GetDecimalTValue(FCols.IGSTRate.ToString()).Equals(hsn.IGSTRate)).ToList();
                    FTransDynamicData fTData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(dexph.GetBodyDict(fBfd)));
                    fTData.AssignKeyValue(FCols.HSNCode.ToString(), hsn.HSN);
                    fTData.AssignKeyValue(FCols.UOMId.ToString(), rows[0].GetCMDTValue(FCols.UOMId.ToString()).Name);
                    fTData.AssignKeyValue(FCols.NetAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.NetAmount.ToString())));
                    fTData.AssignKeyValue(FCols.TaxableAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.TaxableAmount.ToString())));
                    if (fTData._MyDict.ContainsKey("QtyInBU"))
                    {
                        fTData.AssignKeyValue("QtyInBU", rows.Sum(x => x.GetDecimalTValue("QtyInBU")));
                    }
                    else
                    {
                        fTData.AssignKeyValue(FCols.Quantity.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.Quantity.ToString())));
                    }
                    fTData.AssignKeyValue(FCols.CGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.CGSTAmount.ToString())));
                    fTData.AssignKeyValue(FCols.CGSTRate.ToString(), hsn.CGSTRate);
                    fTData.AssignKeyValue(FCols.SGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.SGSTAmount.ToString())));
                    fTData.AssignKeyValue(FCols.SGSTRate.ToString(), hsn.SGSTRate);
                    fTData.AssignKeyValue(FCols.IGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.IGSTAmount.ToString())));
                    fTData.AssignKeyValue(FCols.IGSTRate.ToString(), hsn.IGSTRate);
                    dexph.AddItemsToSource(fBfd, fTData);
                }

                List<FTransDynamicData> cdList = new List<FTransDynamicData>();
                object cdConfig = configData._headerData.GetTValue(FCols.ChargesDeductionsTaxList.ToString());
                if (cdConfig is FTransFeaturesData)
                {
                    cdList = dexph.GetBodyDataSource(fdh.GetBFD(FTabs.Footer.ToString(), (FTransFeaturesData)cdConfig)).ToList();
                }
                var cdHSNList = cdList.Where(x => x.GetDecimalTValue(FCols.ValueincBal.ToString()) > 0).Select(x => new { HSN = x.GetStringTValue(FCols.HSNCode.ToString()), CGSTRate = x.GetDecimalTValue(FCols.CGSTPer.ToString()), SGSTRate = x.GetDecimalTValue(FCols.SGSTPer.ToString()), IGSTRate = x.GetDecimalTValue(FCols.IGSTPer.ToString()) }).Distinct().ToList();
                foreach (var hsn in cdHSNList)
                {
                    List<FTransDynamicData> rows = cdList.Where(x => x.GetStringTValue(FCols.HSNCode.ToString()).Equals(hsn.HSN) && x.GetDecimalTValue(FCols.CGSTPer.ToString()).Equals(hsn.CGSTRate) && x.GetDecimalTValue(FCols.SGSTPer.ToString()).Equals(hsn.SGSTRate) && x.GetDecimalTValue(FCols.IGSTPer.ToString()).Equals(hsn.IGSTRate)).ToList();
                    FTransDynamicData fTData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(dexph.GetBodyDict(fBfd)));
                    fTData.AssignKeyValue(FCols.HSNCode.ToString(), hsn.HSN);
                    fTData.AssignKeyValue(FCols.NetAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.TotalAmt.ToString())));
                    fTData.AssignKeyValue(FCols.TaxableAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.NettAmt.ToString())));
                    fTData.AssignKeyValue(FCols.CGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.CGSTAmt.ToString())));
                    fTData.AssignKeyValue(FCols.CGSTRate.ToString(), hsn.CGSTRate);
                    fTData.AssignKeyValue(FCols.SGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.SGSTAmt.ToString())));
                    fTData.AssignKeyValue(FCols.SGSTRate.ToString(), hsn.SGSTRate);
                    fTData.AssignKeyValue(FCols.IGSTAmount.ToString(), rows.Sum(x => x.GetDecimalTValue(FCols.IGSTAmt.ToString())));
                    fTData.AssignKeyValue(FCols.IGSTRate.ToString(), hsn.IGSTRate);
                    dexph.AddItemsToSource(fBfd, fTData);
                }

                if (showWindow)
                {
                    hsnSummaryWindow.cwin.ShowDialog();
                }
                else
                {
                    configData._headerData.AssignKeyValue(FCols.HSNSummaryList.ToString(), hsnSummaryWindow._configData);
                }
            }
        }

        #endregion

        #region Party

        /// <summary>
        /// Fills the party address, mobile, e-mail and GST of the header from the account.
        /// </summary>
        public void GetHeaderPartyDetails(FTransDynamicData headerData, long accId)
        {
            new FinCalculationHelper().GetHeaderPartyDetails(headerData, accId);
        }

        /// <summary>
        /// Opens the customer creation window for the screen's party column; the created party is
        /// set in the header by the window.
        /// </summary>
        public FTransFeaturesData PartyCreationProcess(FTransFeaturesData configData)
        {
            TransColumnPropertiesData partyCol = null;
            if (configData.HeaderColsList != null)
            {
                foreach (string name in new[] { FCols.AccountId.ToString(), FCols.Account.ToString(), FCols.PartyId.ToString(), FCols.CustomerId.ToString() })
                {
                    partyCol = configData.HeaderColsList.FirstOrDefault(x => x.ColumnName.Equals(name));
                    if (partyCol != null)
                    {
                        break;
                    }
                }
            }
            using (new FCustomerCreation(configData._headerData, partyCol, configData))
            {
            }
            return configData;
        }

        /// <summary>
        /// Party creation from an enquiry: the enquiry's values (first row of dt) go to the header
        /// columns of the same name before the customer creation window opens.
        /// </summary>
        public FTransFeaturesData PartyCreationProcessForCRM(FTransFeaturesData configData, DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataColumn col in dt.Columns)
                {
                    if (configData._headerData._MyDict.ContainsKey(col.ColumnName) && dt.Rows[0][col] != DBNull.Value)
                    {
                        configData._headerData.AssignKeyValue(col.ColumnName, dt.Rows[0][col]);
                    }
                }
            }
            return PartyCreationProcess(configData);
        }

        #endregion

        #region Header menus

        /// <summary>
        /// Opens the ledger summary for the account of the column: the account's name reaches the
        /// report through LastVoucherSeries of its menu entry.
        /// </summary>
        public void LedgerMenuItemClickProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            CommonMstData mst = GetMst(colData, headerDict);
            if (mst == null || mst.Id <= 0)
            {
                return;
            }
            LandevelMenuItemData menu = LoginUserSession._LandevelMenuItemDataList.FirstOrDefault(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.General)));
            if (menu != null)
            {
                menu.LastVoucherSeries = mst.Name;
                new ReportListHelper().AssignScreenToContentPanel(menu.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        /// <summary>
        /// Opens the master screen of the column's master group with the selected master (its
        /// name in Tag); groups below 999, and up to 1040 without their own screen, open in the
        /// general masters screen.
        /// </summary>
        public void MasterEditProcess(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            CommonMstData mst = GetMst(colData, headerDict);
            if (mst == null || mst.Id <= 0 || colData.MstTypeGroup == null || colData.MstTypeGroup.Id <= 0)
            {
                return;
            }
            string grProcId = Convert.ToInt32(MstTypeId.Gr_Proc).ToString();
            LandevelMenuItemData menu = null;
            if (colData.MstTypeGroup.Id >= 999)
            {
                menu = LoginUserSession._LandevelMenuItemDataList.FirstOrDefault(x => x.MenuItemId.ToString().Equals(colData.MstTypeGroup.Id.ToString()));
            }
            if (menu == null && colData.MstTypeGroup.Id < 1041)
            {
                menu = LoginUserSession._LandevelMenuItemDataList.FirstOrDefault(x => x.MenuItemId.ToString().Equals(grProcId));
            }
            if (menu != null && menu.MenuItemId > 0)
            {
                menu.Tag = mst.Name;
                new ReportListHelper().AssignScreenToContentPanel(menu.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
            }
        }

        public V2UpdateTransWindow UpdateTransactionReasonProcess()
        {
            return new FTransUpdateHelper().UpdateTransactionReasonProcess();
        }

        private static CommonMstData GetMst(TransColumnPropertiesData colData, Dictionary<string, FTransValuesData> headerDict)
        {
            if (colData == null || headerDict == null || !headerDict.ContainsKey(colData.ColumnName) || headerDict[colData.ColumnName] == null)
            {
                return null;
            }
            return headerDict[colData.ColumnName].TValue as CommonMstData;
        }

        #endregion

        #region Tax helpers

        /// <summary>
        /// Sets @Cls to the tax class of what the caller passed (@Id). A tax class (one the taxes
        /// name) stands; for a party, ledger, account or address the class is local or central as
        /// its state (its address's) and the branch's, else the company's, compare, and the
        /// branch's tax class when either state is unknown (no address), as the transaction header
        /// chooses it (FTransViewModel.AssignTaxclassAsperAccountState).
        /// </summary>
        private const string TaxClassOf = @"declare @Cls bigint = @Id
if not exists (select 1 from dbo.MstTaxes where TaxClassId = @Id)
begin
declare @state bigint = isnull((select top(1) State from dbo.MstAddress where MstId = @Id), 0)
declare @brState bigint = isnull((select top(1) State from dbo.MstAddress where MstId = @BranchId), 0)
if @brState = 0 set @brState = isnull((select top(1) State from dbo.CompanyDetails), 0)
set @Cls = case when @state = 0 or @brState = 0 then (select top(1) TaxClassId from dbo.MstBranchPreferences where MstId = @BranchId)
when @state = @brState then @Local else @Central end
end
";

        private static DataTable GetTaxesData(string query, long taxClassId, long productId, string date)
        {
            return TransParameterQueryHelper.GetDataTable(query, command =>
            {
                command.Parameters.Add("@Id", SqlDbType.BigInt).Value = taxClassId;
                command.Parameters.Add("@BranchId", SqlDbType.BigInt).Value = LoginUserSession._userWiseBranchPreferences != null ? LoginUserSession._userWiseBranchPreferences.BranchId : 0;
                command.Parameters.Add("@Local", SqlDbType.BigInt).Value = Convert.ToInt64(MstIdsEnum.LocalSalesTaxClass);
                command.Parameters.Add("@Central", SqlDbType.BigInt).Value = Convert.ToInt64(MstIdsEnum.CentralSalesTaxClass);
                command.Parameters.Add("@MstId", SqlDbType.BigInt).Value = productId;
                command.Parameters.Add("@Date", SqlDbType.NVarChar, 20).Value = GetDate(date);
            });
        }

        private static string GetDate(string date)
        {
            return string.IsNullOrEmpty(date) ? DateTime.Today.ToString("yyyyMMdd") : date;
        }

        private static string GetParentDate(FTransDynamicData parentData)
        {
            if (parentData == null)
            {
                return string.Empty;
            }
            if (parentData._MyDict.ContainsKey(FCols.Date.ToString()))
            {
                return parentData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            }
            if (parentData._MyDict.ContainsKey(FCols.DocumentDate.ToString()))
            {
                return parentData.GetDateyyyyMMddTValue(FCols.DocumentDate.ToString());
            }
            return string.Empty;
        }

        private static TaxRatesData GetTaxRatesData(long taxRateId)
        {
            if (taxRateId <= 0 || LoginUserSession._taxRatesDataList == null)
            {
                return null;
            }
            return LoginUserSession._taxRatesDataList.FirstOrDefault(x => x.BaseData != null && x.BaseData.Id == taxRateId);
        }

        /// <summary>
        /// The slab with the highest start that is not above the value per unit.
        /// </summary>
        private static TaxClassGstData GetGstSlab(TaxRatesData ratesData, decimal valuePerQty)
        {
            return ratesData.GSTList == null ? null : ratesData.GSTList.Where(x => x.FromValue1 <= valuePerQty).OrderByDescending(x => x.FromValue1).FirstOrDefault();
        }

        /// <summary>
        /// The row's amount (or GMD) per unit of quantity, as absolute values; 0 without both.
        /// </summary>
        private static decimal GetValuePerQty(FTransDynamicData rowData)
        {
            if (rowData == null)
            {
                return 0;
            }
            decimal value = Math.Abs(rowData._MyDict.ContainsKey(FCols.Amount.ToString()) ? rowData.GetDecimalTValue(FCols.Amount.ToString()) : rowData.GetDecimalTValue(FCols.GMD.ToString()));
            decimal qty = Math.Abs(rowData.GetDecimalTValue(FCols.Quantity.ToString()));
            return value > 0 && qty > 0 ? value / qty : value;
        }

        private static bool IsGSTTaxType(TaxRatesData ratesData)
        {
            return ratesData.TaxTypeId == Convert.ToInt32(TaxType.GST);
        }

        private static bool IsIGSTTaxType(TaxRatesData ratesData)
        {
            return ratesData.TaxTypeId == Convert.ToInt32(TaxType.IGST);
        }

        #endregion
    }
}
