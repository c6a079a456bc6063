/*
 * Calculates the money values of an ERP transaction and fills barcode data into its rows. Per row
 * it works out gross, discounts, GMD, GST taxes, assessable value and NET. On the header it works
 * out the bill value, round off, balance, refund, payment split and loyalty points. Every value
 * lives in FTransDynamicData dictionaries keyed by column-name strings, so each step reads what
 * the step before it wrote. ERPCalculations runs gross → discount → GMD → additional discount →
 * tax rates → CalculateAfterGMDValues, and ERPHeaderCalculations runs the same chain on the WOP
 * strip columns. Header totals follow a similar chain from CalculateBVBfrRoundoff through
 * CalculateBV to the balance and payment methods, and the two helper fields are shared by several
 * methods.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERPTransactions.ERPModels;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Declared as a struct, so passing it by value copies the two helper field references rather
    /// than the helper objects behind them.
    /// </summary>
    public struct ERPCalculationHelper
    {
        /// <summary>
        /// Helper for product rates, tax rates, product properties and the round off step.
        /// AssignProductRates, AssignTaxes, CalculateBV, ERPHeaderCalculations, ERPCalculations and
        /// ERPBarcodeScanCalculations all call it.
        /// </summary>
        FI_TransDesigner.Helpers.LandevelTransHelper _fth;
        /// <summary>
        /// Grid helper for body data sources, body dictionaries and adding rows.
        /// CalculateLineWiseCosts, AssignBarcodeDetailsProperties, AssignCashCardValues and
        /// ERPManualBarcodeProcess use it. CalculateBVBfrRoundoff, ERPCalculationsForAllRows and
        /// CalculateBalanceForSIInEditMode create their own instances instead.
        /// </summary>
        FI_TransDesigner.Helpers.FIDevExpHelper _dexph;

        /// <summary>
        /// Gross is qty × rate, read from the named columns and written to grossName without
        /// rounding. Callers pass QtyName or StripQtyName so the quantity column matches the grid.
        /// Example: qty 3 at rate 12.50 gives 37.50.
        /// </summary>
        public void GetGrossValue(FI_TransDesigner.TransData.FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            decimal gross = rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName);
            rowData.AssignKeyValue(grossName, gross);
        }

        /// <summary>
        /// The row's quantity column: MainUnitQty (FIQty), or Qty on the grids that take their
        /// quantity by unit and conversion factor (ERPQty, the quantity in base units).
        /// </summary>
        internal static string QtyName(FTransDynamicData rowData)
        {
            // Only the key's presence decides, not its value. A row whose MainUnitQty is 0 still
            // uses MainUnitQty, and Qty is returned without checking that it exists.
            return rowData._MyDict.ContainsKey(FCols.MainUnitQty.ToString()) ? FCols.MainUnitQty.ToString() : FCols.Qty.ToString();
        }

        /// <summary>
        /// The product strip's quantity: WOPQTY (FIWOPQty), or HQty (FHQty) on the strips that hold
        /// it (the orders, deliveries, delivery returns and sales returns).
        /// </summary>
        internal static string StripQtyName(FTransDynamicData stripData)
        {
            // The presence of the WOPQTY key decides, even when its value is 0. HQty is the
            // fallback without any check that the strip holds it.
            return stripData._MyDict.ContainsKey(FCols.WOPQTY.ToString()) ? FCols.WOPQTY.ToString() : FCols.HQty.ToString();
        }

        /// <summary>
        /// The product strip's rate: WOPRATE (FIWOPRate), or Rate (FHeaderRate) on the strips that
        /// hold it (the orders, deliveries, delivery returns and stock transfers).
        /// </summary>
        internal static string StripRateName(FTransDynamicData stripData)
        {
            // As with the quantity, the test is on the key alone, so a WOPRATE of 0 still wins
            // over Rate.
            return stripData._MyDict.ContainsKey(FCols.WOPRATE.ToString()) ? FCols.WOPRATE.ToString() : FCols.Rate.ToString();
        }

        /// <summary>
        /// Turns a discount percentage into an amount on the base column grossName, which callers
        /// set to GROSS for the first discount and to GMD for the additional one. When the rate
        /// column is absent from the row, nothing happens and the amount column keeps whatever it
        /// held.
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName);
                if (discRate != 0)
                {
                    // User id 1 is capped at 99 percent, and every other user at
                    // LoginUserSession._userMaxDiscRate. A rate above the cap is not clamped: both
                    // the rate and the amount are reset to 0. Example: rate 99 on gross 200 gives
                    // 198, while rate 100 clears both columns.
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= 99)
                        {
                            rowData.AssignKeyValue(discName, rowData.GetDecimalTValue(grossName) * discRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(discRateName, 0M);
                            rowData.AssignKeyValue(discName, 0M);
                        }
                    }
                    else
                    {
                        // The cap comes from LoginUserSession, while the user id above is read
                        // from LoginUserSessionForDataLib. Example: with a cap of 15, rate 15 on
                        // gross 400 gives 60, and rate 16 clears both columns.
                        if (discRate <= LoginUserSession._userMaxDiscRate)
                        {
                            rowData.AssignKeyValue(discName, rowData.GetDecimalTValue(grossName) * discRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(discRateName, 0M);
                            rowData.AssignKeyValue(discName, 0M);
                        }
                    }
                }
                else
                {
                    // A zero rate clears the amount, so a discount worked out earlier does not
                    // stay on the row after its rate is set back to 0.
                    rowData.AssignKeyValue(discName, 0M);
                }
            }
        }

        /// <summary>
        /// BvBfrRoundoff = sum of NET + Charges - Deductions - BillDisc; the sale value (TotalValue)
        /// comes from the total-sale sum. Nothing is written when the grid has no body data.
        /// </summary>
        public void CalculateBVBfrRoundoff(BFD bfd, FTransFeaturesData configData)
        {
            // This local helper hides the _dexph field for the rest of the method. The body check
            // comes first so that the two sums below only run on a grid that has rows.
            var _dexph = new FIDevExpHelper();
            if (_dexph.CheckBodyData(bfd))
            {
                _dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();
                // Plain NET sum over the body rows. It feeds the charges, deductions and bill
                // discount chain.
                decimal net = _dexph.GetSumValue(bfd, FCols.NET.ToString());
                _dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();
                // A separate NET sum through GetSumValueForTotalSale. Its result goes only to
                // TotalValue and takes no part in BvBfrRoundoff.
                decimal grandtotal = _dexph.GetSumValueForTotalSale(bfd, FCols.NET.ToString());
                // Charges and deductions are applied before the bill discount, so BillDiscRate
                // works on the adjusted net. Example: NET 1000, charges 50, deductions 30 and
                // BillDiscRate 10 give val1 1020, BillDisc 102 and BvBfrRoundoff 918.
                decimal val1 = CalculateNetWithCD(net, configData);
                // CalculateBillDisc writes BillDisc only when the rate is above 0. With rate 0,
                // the line below subtracts whatever BillDisc already holds.
                CalculateBillDisc(configData, val1);
                decimal val = val1 - configData._headerData.GetDecimalTValue(ERPTransCols.BillDisc.ToString());
                configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), val);
                configData._headerData.AssignKeyValue(FCols.TotalValue.ToString(), grandtotal);
            }
        }

        /// <summary>
        /// CalculateBV runs first so that BillValue and BalanceAmt are current. CalculateBalance
        /// then reads BillValue for both the return points and Balance.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            CalculateBV(configData);
            CalculateBalance(configData, loyaltiCardsDefination);
        }
        /// <summary>
        /// The unrounded BvBfrRoundoff is the base. Both branches come to BvBfrRoundoff + Roffamt.
        /// Example: 100.40 with Roffamt -0.40 gives BillValue 100.00.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            var minimumValue = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            // Called before Roffamt is read. Whatever it writes into the header, BillValue is
            // overwritten just below from BvBfrRoundoff and Roffamt.
            _fth.SetRounoff(FCols.BillValue.ToString(), minimumValue, configData._headerData);

            decimal rOff = configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString());
            if (rOff < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), minimumValue - Math.Abs(rOff));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (minimumValue + rOff));
            }
            // BalanceAmt is then recomputed from the BillValue just written, so the two never
            // disagree after this call.
            CalculateTotalValue(configData);
        }
        /// <summary>
        /// BalanceAmt = BillValue minus cash, CV amount and (when enabled) loyalty points;
        /// CardAmt is not counted here. A zero or negative BillValue gives 0.
        /// </summary>
        private void CalculateTotalValue(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            decimal bv1 = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal cash1 = configData._headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
            decimal card1 = configData._headerData.GetDecimalTValue(ERPTransCols.CVAmount.ToString());
            decimal total1;
            total1 = 0;
            // The loyalty switch is a global user option, not a per-voucher flag. When it is off,
            // any LoyalityPoints value in the header is ignored here.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal pts = configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                total1 = cash1 + card1 + pts;
            }
            else
            {
                total1 = cash1 + card1;
            }
            // Example: BillValue 1000, cash 700, CV 200 and points 50 with loyalty on give
            // BalanceAmt 50. BalanceAmt goes negative when payments exceed a positive bill.
            if (bv1 > 0)
            {
                configData._headerData.AssignKeyValue(FCols.BalanceAmt.ToString(), bv1 - total1);
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BalanceAmt.ToString(), 0M);
            }
        }

        /// <summary>
        /// Loads the barcodes stored for one product row of a voucher straight from the database
        /// and puts them on the row. The barcode text goes to PCode, the list to CList, and the
        /// first entry's Id and ParentId to CId and CParentId.
        /// </summary>
        public void AssignERPBarcodesList(long transId, int rno, FTransDynamicData rowData, int tabId, long pendingId, string columnName, bool editClicked, long binId, string transactionType)
        {
            // The numeric ids are concatenated into a T-SQL batch. A pendingId above 0 replaces
            // the voucher and row with the ones its Pending record names. For
            // SerialNoPdtWithVariations and SingleBarcodeWithMultipleSerialNopdt products, it then
            // drops barcode lines whose BId already appears in a voucher set off against that
            // pending id. With pendingId 0, every stored line of the row is returned with its
            // stored Qty.
            var qery = @"declare @pendingId bigint set @pendingId = " + pendingId + @"
declare @transId bigint set @transId = " + transId + @"
declare @rno int set @rno = " + rno + @"
if(@pendingId > 0)
 begin 
 set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)
 set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)
 end
select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,a.Qty 
FROM dbo.FI_Trans_ERPProductBarcodeDetails a
join dbo.FProducts p on a.TransId = p.TransId and a.RNo = p.RNo
join dbo.MstBaseUnit bu on p.ProductId = bu.MstId
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.TransId =@transId   and a.RNo = @rno
and (@pendingId = 0 or(bu.IsSerialNoProduct not in(" + Convert.ToUInt64(MstIdsEnum.SerialNoPdtWithVariations) + "," + Convert.ToUInt64(MstIdsEnum.SingleBarcodeWithMultipleSerialNopdt) + @") or a.BId not in(select BId from dbo.FI_Trans_ERPProductBarcodeDetails 
where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId))))";

            // When dt is null or empty, the row keeps its earlier barcode columns, apart from the
            // PCode reset at the end.
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(qery);

            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                // The designer helper builds the CommonMstData list and, through the out
                // parameter, the barcode text written to PCode.
                var barcodesList = new LandevelDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes);

                rowData.AssignKeyValue(FCols.PCode.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.CList.ToString(), FDataTypes.CommonDataList.ToString(), barcodesList);
                // CList holds the whole list. CId and CParentId come from the first entry only,
                // and they are not touched when the list is empty.
                if (barcodesList.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.CId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].Id);
                    rowData.AddMemberToDict(FCols.CParentId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].ParentId);
                }
                // In edit mode, the CList cell's TEditValue gets a new List holding the same
                // entries, as a list object separate from the one stored in the row.
                if (editClicked)
                {
                    var data = rowData.GetValue(FCols.CList.ToString());
                    var list = new List<CommonMstData>();
                    for (int i = 0; i < barcodesList.Count(); i++)
                    {
                        list.Add(barcodesList[i]);
                    }
                    data.TEditValue = list;
                }
            }
            // A row without a product (ProductId 0) always ends with an empty PCode, even when
            // barcodes were found above.
            if (rowData.GetLongTValue(FCols.ProductId.ToString()).Equals(0L))
            {
                rowData.AssignKeyValue(FCols.PCode.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Fills the barcode popup grid from a product row and stores the popup's config data in
        /// the row's BarcodeDetails column. Only rows whose design has BarcodeDetails are touched.
        /// With more than one selected barcode, each gets quantity 1; with exactly one, it gets the
        /// row's ProdQty; with none, a single popup row is built from the row's own columns.
        /// </summary>
        public void AssignBarcodeDetailsProperties(FTransDynamicData barcodepopuprowData,FTransDynamicData rowdata)
        {
            if (rowdata._MyDict.ContainsKey(ERPTransCols.BarcodeDetails.ToString()))
            {
                var barcodepopupvaluelist = new List<CommonMstData>();
                // In this method the window is used for its _configData: its BarcodePopupScreen
                // grid receives the rows, and the config is stored on the product row at the end.
                var barcdepopup = new ERPBarcodeDetailsWindow(barcodepopuprowData,false);
               var bfd = new LandevelDesignerHelper().GetBFD(FTabs.BarcodePopupScreen.ToString(), barcdepopup._configData);
                if (barcodepopuprowData.GetTValue(FCols.CList.ToString()) != null)
                {
                    if(barcodepopuprowData.GetTValue(FCols.CList.ToString()) is List<CommonMstData> )
                    {
                        // CList is used only when it holds a List<CommonMstData>. Any other type
                        // leaves the empty list, which sends control to the single-row branch.
                        barcodepopupvaluelist=barcodepopuprowData.GetTValue(FCols.CList.ToString()) as List<CommonMstData>;
                    }

                }
                if (barcodepopupvaluelist != null && barcodepopupvaluelist.Count > 0)
                {
                    for (int i = 0; i < barcodepopupvaluelist.Count; i++)
                    {
                        // Each new popup row starts from the default dictionary of the popup
                        // grid's body columns, so columns not set here keep their defaults.
                        FTransDynamicData bodrow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        bodrow.AssignKeyValue(FCols.CId.ToString(), barcodepopupvaluelist[i].Id);
                        bodrow.AssignKeyValue(FCols.CParentId.ToString(), barcodepopupvaluelist[i].ParentId);
                        bodrow.AssignKeyValue(ERPTransCols.BarcodeName.ToString(), barcodepopupvaluelist[i].Name);
                        decimal qty = 0;
                        // Example: three barcodes on a row with ProdQty 3 give three popup rows of
                        // 1 each, and one barcode on ProdQty 5 gives one row of 5. The per-barcode
                        // 1 is used even when ProdQty differs from the number of barcodes.
                        if (barcodepopupvaluelist.Count > 1)
                        {
                            qty = 1;
                        }
                        else
                        {
                            qty = barcodepopuprowData.GetDecimalTValue(FCols.ProdQty.ToString());
                        }
                        bodrow.AssignKeyValue(FCols.ProdQty.ToString(), qty);
                        _dexph.AddItemsToSource(bfd, bodrow);
                    }

                }
                else
                {
                    // Fallback with no list: CId and CParentId are copied through their string
                    // values, the barcode name comes from PCode, and the quantity is the row's
                    // ProdQty.
                    FTransDynamicData bodrow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodrow.AssignKeyValue(FCols.CId.ToString(), barcodepopuprowData.GetStringTValue(FCols.CId.ToString()));
                    bodrow.AssignKeyValue(FCols.CParentId.ToString(), barcodepopuprowData.GetStringTValue(FCols.CParentId.ToString()));
                    bodrow.AssignKeyValue(ERPTransCols.BarcodeName.ToString(), barcodepopuprowData.GetStringTValue(FCols.PCode.ToString()));
                    bodrow.AssignKeyValue(FCols.ProdQty.ToString(), barcodepopuprowData.GetDecimalTValue(FCols.ProdQty.ToString()));
                    _dexph.AddItemsToSource(bfd, bodrow);
                }
                // The whole popup config, including the grid just filled, becomes the row's
                // BarcodeDetails value.
                rowdata.AssignKeyValue(ERPTransCols.BarcodeDetails.ToString(), barcdepopup._configData);

            }
        }
        /// <summary>
        /// Same flow as AssignERPBarcodesList, with the same pending-id and serial-number filtering
        /// and the same row filling. The only change is in the quantity the query returns.
        /// </summary>
        public void BarcodeListrecepitfromprodection(int MenuItemId, long transId, int rno, FTransDynamicData rowData, int tabId, long pendingId, string columnName, bool editClicked, long binId, string transactionType)
        {
            // The only difference from AssignERPBarcodesList's batch: Qty is the constant 0 for
            // every barcode line, not the stored quantity.
            var qery = @"declare @pendingId bigint set @pendingId = " + pendingId + @"
declare @transId bigint set @transId = " + transId + @"
declare @rno int set @rno = " + rno + @"
if(@pendingId > 0)
 begin 
 set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)
 set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)
 end
select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,0 as Qty 
FROM dbo.FI_Trans_ERPProductBarcodeDetails a
join dbo.FProducts p on a.TransId = p.TransId and a.RNo = p.RNo
join dbo.MstBaseUnit bu on p.ProductId = bu.MstId
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.TransId =@transId   and a.RNo = @rno
and (@pendingId = 0 or(bu.IsSerialNoProduct not in(" + Convert.ToUInt64(MstIdsEnum.SerialNoPdtWithVariations) + "," + Convert.ToUInt64(MstIdsEnum.SingleBarcodeWithMultipleSerialNopdt) + @") or a.BId not in(select BId from dbo.FI_Trans_ERPProductBarcodeDetails 
where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId))))";

            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(qery);

            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                // As in AssignERPBarcodesList, the helper returns the list and the PCode text. The
                // same first-entry and edit-mode handling follows.
                var barcodesList = new LandevelDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes);

                rowData.AssignKeyValue(FCols.PCode.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.CList.ToString(), FDataTypes.CommonDataList.ToString(), barcodesList);
                if (barcodesList.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.CId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].Id);
                    rowData.AddMemberToDict(FCols.CParentId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].ParentId);
                }
                if (editClicked)
                {
                    var data = rowData.GetValue(FCols.CList.ToString());
                    var list = new List<CommonMstData>();
                    for (int i = 0; i < barcodesList.Count(); i++)
                    {
                        list.Add(barcodesList[i]);
                    }
                    data.TEditValue = list;
                }
            }
            // As in the other barcode loaders, a row with ProductId 0 ends with an empty PCode.
            if (rowData.GetLongTValue(FCols.ProductId.ToString()).Equals(0L))
            {
                rowData.AssignKeyValue(FCols.PCode.ToString(), string.Empty);
            }
        }
        /// <summary>
        /// Return points are worked out first. Balance = BillValue - cash - card - points -
        /// cheque - on-account, and it is left alone when AmountReturn is set.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            // With no card definitions passed in, return points are skipped and ReductionLP keeps
            // its earlier value.
            if (loyaltiCardsDefination != null)
            {
                CalculateLoyalityPointsForReturn(configData, loyaltiCardsDefination);
            }
            decimal totalAmt;
            totalAmt = 0;
            decimal cash = configData._headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
            decimal card = configData._headerData.GetDecimalTValue(ERPTransCols.CardAmt.ToString());
            decimal chq = configData._headerData.GetDecimalTValue(FCols.ChequeAmount.ToString());
            decimal adv = configData._headerData.GetDecimalTValue(FCols.OnAccount.ToString());
            // Unlike CalculateTotalValue, this counts CardAmt rather than CVAmount. Loyalty points
            // are added only when the header design has a LoyalityPoints key.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.LoyalityPoints.ToString()))
                {
                    decimal pts = configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                    totalAmt = cash + card + pts;
                }
                else
                {
                    totalAmt = cash + card;
                }
            }
            else
            {
                totalAmt = cash + card;
            }
            // Example: BillValue 1000, cash 400, card 200, cheque 100 and on account 50 give
            // Balance 250. Payments above the bill make Balance negative.
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.AmountReturn.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - totalAmt - (chq + adv));
            }
        }
        /// <summary>
        /// BillDisc is netBV × BillDiscRate / 100, unrounded. A rate of 0 or below leaves BillDisc
        /// as it is. Example: netBV 1020 at rate 5 gives 51.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV)
        {
            if (configData._headerData.GetDecimalTValue(ERPTransCols.BillDiscRate.ToString()) > 0)
            {
                configData._headerData.AssignKeyValue(ERPTransCols.BillDisc.ToString(), netBV * configData._headerData.GetDecimalTValue(ERPTransCols.BillDiscRate.ToString()) / 100);
            }
        }
        /// <summary>
        /// Each GST part is Taxable × its rate / 100, rounded to two places on its own, so the
        /// parts may not sum to the rounded total tax. Math.Round on decimal rounds halves to even,
        /// so 0.125 becomes 0.12. Example: Taxable 847.4576 at 9 percent gives 76.27.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            var taxableVal = rowData.GetDecimalTValue(FCols.Taxable.ToString());
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.IGSTRATE.ToString()) / 100, 2));
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.SGSTRATE.ToString()) / 100, 2));
            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.CGSTRATE.ToString()) / 100, 2));
        }

        /// <summary>
        /// Strip version of CalculateTaxes. It reads TTaxable and the WOP rate columns and rounds
        /// each part to two places in the same way.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            var taxableVal = rowData.GetDecimalTValue(FCols.TTaxable.ToString());
            rowData.AssignKeyValue(FCols.WOPSGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.WOPSGSTRATE.ToString()) / 100, 2));
            rowData.AssignKeyValue(FCols.WOPCGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.WOPCGSTRATE.ToString()) / 100, 2));
            rowData.AssignKeyValue(FCols.WOPIGST.ToString(), Math.Round(taxableVal * rowData.GetDecimalTValue(FCols.WOPIGSTRATE.ToString()) / 100, 2));
        }

        /// <summary>
        /// Derives the taxable base, written to localAVName, from the GMD column. In inclusive mode
        /// GMD is treated as tax-inclusive and the GST is backed out. Otherwise GMD is the taxable
        /// value as it stands. The result is unrounded.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive, string gmdName, string sgstRateName, string cgstRateName, string igstRateName, string localAVName)
        {
            // These three percentages stay 0 in this method, so the inclusive divisor reduces to
            // 100 plus the CGST, SGST and IGST rates.
            decimal vatOnGivenDiscountPerc;
            vatOnGivenDiscountPerc = 0;
            decimal vatOnNetDiscountPerc;
            vatOnNetDiscountPerc = 0;
            decimal cessOnGivenDiscountPerc;
            cessOnGivenDiscountPerc = 0;

            decimal gmd = rowData.GetDecimalTValue(gmdName);
            decimal cgstRate = rowData.GetDecimalTValue(cgstRateName);
            decimal sgstRate = rowData.GetDecimalTValue(sgstRateName);
            decimal igstRate = rowData.GetDecimalTValue(igstRateName);
            decimal locAv;
            locAv = 0;
            if (inclusive)
            {
                // Example: GMD 1180 with CGST 9, SGST 9 and IGST 0 gives 1180 × 100 / 118 = 1000.
                // When all three rates are zero, locAv equals GMD.
                locAv = (((gmd * 100) / ((100 + cgstRate) + ((cgstRate * (vatOnGivenDiscountPerc + vatOnNetDiscountPerc)) / 100) + sgstRate + igstRate + (cessOnGivenDiscountPerc))));
            }
            else
            {
                locAv = gmd;
            }
            rowData.AddMemberToDict(localAVName, FDataTypes.DecimalValueType.ToString(), locAv);
        }

        /// <summary>
        /// Sets AV and NET from Taxable and the three rounded tax columns, so CalculateLocalAV and
        /// CalculateTaxes must have run first, as in CalculateAfterGMDValues. totalTax holds GMD,
        /// and the variable named cess holds IGST.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal totalTax = rowData.GetDecimalTValue(FCols.GMD.ToString());
            decimal cgst = rowData.GetDecimalTValue(FCols.CGST.ToString());
            decimal sgst = rowData.GetDecimalTValue(FCols.SGST.ToString());
            decimal cess = rowData.GetDecimalTValue(FCols.IGST.ToString());
            decimal locAv = rowData.GetDecimalTValue(FCols.Taxable.ToString());
            if (inclusive)
            {
                // Inclusive mode: the gap between GMD and (taxable + rounded taxes) is put back
                // into the assessable value, so AV + taxes always adds back to GMD. Example:
                // GMD 1000 at 9% + 9%: taxable 847.4576, CGST 76.27, SGST 76.27, gap 0.0024,
                // AV 847.46, NET 1000.00.
                decimal bvactualtax = totalTax - (locAv + cgst + sgst + cess);
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(locAv + bvactualtax, 2));
                rowData.AssignKeyValue(FCols.NET.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString()) + cgst + sgst + cess, 2));
            }
            else
            {
                // Exclusive mode: AV is Taxable rounded to two places, and NET adds the taxes to
                // the unrounded Taxable before rounding. Example: Taxable 1000 with taxes 90 and
                // 90 gives AV 1000.00 and NET 1180.00.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(locAv, 2));
                rowData.AssignKeyValue(FCols.NET.ToString(), Math.Round(locAv + cgst + sgst + cess, 2));
            }
        }
        /// <summary>
        /// Strip version of GetAssasbleValue. It reads WOPGMD, TTaxable and the WOP tax columns,
        /// and writes WOPAV and WOPNET. In inclusive mode the same adjustment makes WOPAV plus the
        /// taxes add back to WOPGMD.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal totalTax = rowData.GetDecimalTValue(FCols.WOPGMD.ToString());
            decimal cgst = rowData.GetDecimalTValue(FCols.WOPCGST.ToString());
            decimal sgst = rowData.GetDecimalTValue(FCols.WOPSGST.ToString());
            decimal cess = rowData.GetDecimalTValue(FCols.WOPIGST.ToString());
            decimal locAv = rowData.GetDecimalTValue(FCols.TTaxable.ToString());
            if (inclusive)
            {
                decimal bvactualtax = totalTax - (locAv + cgst + sgst + cess);
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(locAv + bvactualtax, 2));
                rowData.AssignKeyValue(FCols.WOPNET.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.WOPAV.ToString()) + cgst + sgst + cess, 2));
            }
            else
            {
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(locAv, 2));
                rowData.AssignKeyValue(FCols.WOPNET.ToString(), Math.Round(locAv + cgst + sgst + cess, 2));
            }
        }
        /// <summary>
        /// GMD is gross minus discount, unrounded. Example: gross 500 less discount 50 gives 450.
        /// </summary>
        public void GetGMDValue(FI_TransDesigner.TransData.FTransDynamicData rowData, string grossName, string discName, string gmdName)
        {
            var gross = rowData.GetDecimalTValue(grossName);
            var disc = rowData.GetDecimalTValue(discName);
            var gmd = gross - disc;
            rowData.AddMemberToDict(gmdName, FDataTypes.DecimalValueType.ToString(), gmd);
        }

        /// <summary>
        /// Takes the additional discount off the GMD column in place, so a second call subtracts it
        /// again. The callers run GetGMDValue first, which rebuilds GMD from gross. Example: GMD
        /// 800 less 80 gives 720.
        /// </summary>
        public void GetGMDLessAddlDiscValue(FI_TransDesigner.TransData.FTransDynamicData rowData, string gmdName, string addldiscName)
        {
            var gmd = rowData.GetDecimalTValue(gmdName);
            var addldisc = rowData.GetDecimalTValue(addldiscName);
            gmd = gmd - addldisc;
            rowData.AssignKeyValue(gmdName, gmd);
        }

        /// <summary>
        /// Rates come back as strings from the lookup; a key missing from a non-empty result gives
        /// an empty string. An empty result sets all three to 0. The lookup gives the MRP as
        /// PieceMRP and the discount rate as DiscRate.
        /// </summary>
        private void AssignProductRates(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransDynamicData headerData, string productName, string nlcName, string rateName, string mrpName, string discRateName)
        {
            var productId = rowData.GetLongTValue(productName);
            // The header's PriceListId chooses the price list for the lookup. The lookup also gets
            // the row and header data.
            var priceListId = headerData.GetCMDTValue(ERPTransCols.PriceListId.ToString()).Id;
            var lpobj = _fth.GetProductRates(rowData, headerData, productId, priceListId);
            if (lpobj.Count > 0)
            {
                string rateStr = string.Empty;
                if (lpobj.ContainsKey(FCols.Rate.ToString()))
                {
                    rateStr = lpobj[FCols.Rate.ToString()].ToString();
                }

                string mrpStr = string.Empty;
                if (lpobj.ContainsKey(BrasaVio.Transactions.FMCGCols.PieceMRP.ToString()))
                {
                    mrpStr = lpobj[BrasaVio.Transactions.FMCGCols.PieceMRP.ToString()].ToString();
                }
                string discrateStr = string.Empty;
                if (lpobj.ContainsKey(FCols.DiscRate.ToString()))
                {
                    discrateStr = lpobj[FCols.DiscRate.ToString()].ToString();
                }
                // Found values keep their string form. Later steps in this file read these columns
                // through GetDecimalTValue.
                rowData.AssignKeyValue(rateName, rateStr);
                rowData.AssignKeyValue(mrpName, mrpStr);
                rowData.AssignKeyValue(discRateName, discrateStr);
            }
            else
            {
                rowData.AssignKeyValue(rateName, 0M);
                rowData.AssignKeyValue(mrpName, 0M);
                rowData.AssignKeyValue(discRateName, 0M);
            }
        }

        /// <summary>
        /// Looks up the SGST, CGST and IGST rates for the row's product and writes them to the
        /// named rate columns. As in AssignProductRates, found rates stay strings, a missing key
        /// gives an empty string, and an empty lookup sets all three to 0.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string sgstRateName, string cgstRateName, string igstRateName)
        {
            var productId = rowData.GetLongTValue(productName);
            // Tax rates depend on the header's tax class and date, so changing either calls for a
            // fresh lookup.
            var taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            var taxDate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            var taxDict = _fth.GetProductTaxRates(taxClassId, taxDate, productId, rowData);

            if (taxDict.Count > 0)
            {
                string sgstRateStr = string.Empty;
                if (taxDict.ContainsKey(FCols.SGSTRate.ToString()))
                {
                    sgstRateStr = taxDict[FCols.SGSTRate.ToString()].ToString();
                }

                string cgstRateStr = string.Empty;
                if (taxDict.ContainsKey(FCols.CGSTRate.ToString()))
                {
                    cgstRateStr = taxDict[FCols.CGSTRate.ToString()].ToString();
                }
                string igstRateStr = string.Empty;
                if (taxDict.ContainsKey(FCols.IGSTRate.ToString()))
                {
                    igstRateStr = taxDict[FCols.IGSTRate.ToString()].ToString();
                }
                rowData.AssignKeyValue(sgstRateName, sgstRateStr);
                rowData.AssignKeyValue(cgstRateName, cgstRateStr);
                rowData.AssignKeyValue(igstRateName, igstRateStr);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0M);
                rowData.AssignKeyValue(cgstRateName, 0M);
                rowData.AssignKeyValue(igstRateName, 0M);
            }
        }
        /// <summary>
        /// Runs the full calculation on the WOP strip columns of one row. Optional product
        /// properties and rates come first, then gross, discount, GMD, additional discount,
        /// optional tax rates, taxable value, taxes, and finally WOPAV and WOPNET. Unlike
        /// ERPCalculations, it stops there, with no line-wise costs and no inclusive fields.
        /// </summary>
        public void ERPHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties)
            {
                _fth.SetProductProperties(rowData, FCols.Product.ToString());
            }
            if (productRates)
            {
                AssignProductRates(rowData, headerData, FCols.Product.ToString(), FCols.WOPNLC.ToString(), FCols.WOPRATE.ToString(), FCols.WOPMRP.ToString(), FCols.WOPDISCRATE.ToString());
            }

            // Gross uses the strip quantity column chosen by StripQtyName together with the
            // WOPRATE column.
            GetGrossValue(rowData, StripQtyName(rowData), FCols.WOPRATE.ToString(), FCols.WOPGROSS.ToString());
            GetDiscValue(rowData, headerData, FCols.WOPDISCRATE.ToString(), FCols.WOPDISC.ToString(), FCols.WOPGROSS.ToString());
            GetGMDValue(rowData, FCols.WOPGROSS.ToString(), FCols.WOPDISC.ToString(), FCols.WOPGMD.ToString());
            // The additional discount rate is applied to the already discounted GMD, so the two
            // discounts compound. Example: 1000 at 10% then 5% gives 855.
            GetDiscValue(rowData, headerData, FCols.WOPADDLDISCRATE.ToString(), FCols.WOPADDLDISC.ToString(), FCols.WOPGMD.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.WOPGMD.ToString(), FCols.WOPADDLDISC.ToString());
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.Product.ToString(), FCols.WOPSGSTRATE.ToString(), FCols.WOPCGSTRATE.ToString(), FCols.WOPIGSTRATE.ToString());
            }
            // The taxable value goes to TTaxable, which CalculateHTaxes and GetHAssasbleValue then
            // read. Reordering these three calls would compute taxes and WOPAV from stale values.
            CalculateLocalAV(rowData, inclusive, FCols.WOPGMD.ToString(), FCols.WOPSGSTRATE.ToString(), FCols.WOPCGSTRATE.ToString(), FCols.WOPIGSTRATE.ToString(), FCols.TTaxable.ToString());
            CalculateHTaxes(rowData);
            GetHAssasbleValue(rowData, inclusive);
        }

        /// <summary>
        /// Recalculates every non-null body row, in order, through ERPCalculations. Each row's
        /// CalculateAfterGMDValues reruns CalculateLineWiseCosts over the whole grid, so line-wise
        /// costs are worked out once per row. Only the pass after the last row sees every row's
        /// fresh NET.
        /// </summary>
        public void ERPCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            var bodyData = new FIDevExpHelper().GetBodyDataSource(bfd);
            // ToList copies the row references, so the loop runs over a snapshot of the
            // collection.
            List<FTransDynamicData> dataList = bodyData.ToList();
            if (dataList != null && dataList.Count > 0)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    FTransDynamicData rowData = dataList[i];
                    if (rowData != null)
                    {
                        ERPCalculations(rowData, headerData, productRates, taxRates, productProperties, discStructure, bfd);
                    }
                }
            }
        }
        /// <summary>
        /// Body-row chain: product properties and rates when asked, then gross as quantity × RATE,
        /// DISC on GROSS, GMD, ADDLDISC on GMD, GMD less ADDLDISC, tax rates when asked, and
        /// CalculateAfterGMDValues. Example: qty 4 × 250 = 1000, DISCRATE 20 gives GMD 800, and
        /// ADDLDISCRATE 10 then gives 720.
        /// </summary>
        public void ERPCalculations(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure, BFD bfd)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties)
            {
                _fth.SetProductProperties(rowData, FCols.ProductName.ToString());
            }
            if (productRates)
            {
                AssignProductRates(rowData, headerData, FCols.ProductName.ToString(), FCols.NLC2.ToString(), FCols.RATE.ToString(), FCols.MRP.ToString(), FCols.DISCRATE.ToString());
            }

            GetGrossValue(rowData, QtyName(rowData), FCols.RATE.ToString(), FCols.GROSS.ToString());
            GetDiscValue(rowData, headerData, FCols.DISCRATE.ToString(), FCols.DISC.ToString(), FCols.GROSS.ToString());
            GetGMDValue(rowData, FCols.GROSS.ToString(), FCols.DISC.ToString(), FCols.GMD.ToString());
            // The additional discount takes GMD as its base, so it runs after GetGMDValue and
            // before GetGMDLessAddlDiscValue.
            GetDiscValue(rowData, headerData, FCols.ADDLDISCRATE.ToString(), FCols.ADDLDISC.ToString(), FCols.GMD.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.ADDLDISC.ToString());
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.ProductName.ToString(), FCols.SGSTRATE.ToString(), FCols.CGSTRATE.ToString(), FCols.IGSTRATE.ToString());
            }

            // Everything after GMD, including taxes, AV, NET and grid costs, is done in one call
            // so that this path and the barcode-scan path share it.
            CalculateAfterGMDValues(rowData, headerData, bfd);
        }
        /// <summary>
        /// Same chain as ERPCalculations, except that the first discount goes through
        /// GetDiscValueForBarcodeScan. That method applies a flat 99 percent cap and keeps the
        /// existing discount amount when the rate is out of range or zero.
        /// </summary>
        public void ERPBarcodeScanCalculations(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure, BFD bfd)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties)
            {
                _fth.SetProductProperties(rowData, FCols.ProductName.ToString());
            }
            if (productRates)
            {
                AssignProductRates(rowData, headerData, FCols.ProductName.ToString(), FCols.NLC2.ToString(), FCols.RATE.ToString(), FCols.MRP.ToString(), FCols.DISCRATE.ToString());
            }

            GetGrossValue(rowData, QtyName(rowData), FCols.RATE.ToString(), FCols.GROSS.ToString());
            GetDiscValueForBarcodeScan(rowData, headerData, FCols.DISCRATE.ToString(), FCols.DISC.ToString(), FCols.GROSS.ToString());
            GetGMDValue(rowData, FCols.GROSS.ToString(), FCols.DISC.ToString(), FCols.GMD.ToString());
            GetDiscValue(rowData, headerData, FCols.ADDLDISCRATE.ToString(), FCols.ADDLDISC.ToString(), FCols.GMD.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.ADDLDISC.ToString());
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.ProductName.ToString(), FCols.SGSTRATE.ToString(), FCols.CGSTRATE.ToString(), FCols.IGSTRATE.ToString());
            }

            CalculateAfterGMDValues(rowData, headerData, bfd);
        }

        /// <summary>
        /// Differs from GetDiscValue in three ways. The user id check leads to the same 99 percent
        /// cap either way. A rate over 99 clears only the rate and leaves the amount as it was. A
        /// zero rate or an absent column leaves the amount untouched.
        /// </summary>
        public void GetDiscValueForBarcodeScan(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName);
                if (discRate != 0)
                {
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= 99)
                        {
                            // Example: rate 12 on gross 250 gives 30, and rate 120 resets the rate
                            // to 0 but keeps the earlier amount.
                            rowData.AssignKeyValue(discName, rowData.GetDecimalTValue(grossName) * discRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(discRateName, 0M);
                        }
                    }
                    else
                    {
                        if (discRate <= 99)
                        {
                            rowData.AssignKeyValue(discName, rowData.GetDecimalTValue(grossName) * discRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(discRateName, 0M);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Line-wise costs run after NET is set, because they sum NET over the whole grid.
        /// </summary>
        public void CalculateAfterGMDValues(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransDynamicData headerData, BFD bfd)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // Order matters: Taxable from GMD, then taxes on Taxable, then AV and NET, then the
            // grid-wide costs from NET, then InclRate and InclDisc.
            CalculateLocalAV(rowData, inclusive, FCols.GMD.ToString(), FCols.SGSTRATE.ToString(), FCols.CGSTRATE.ToString(), FCols.IGSTRATE.ToString(), FCols.Taxable.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, inclusive);
            CalculateLineWiseCosts(headerData, bfd);
            // SetInclFields reads only this row's quantity, RATE, DISC, GROSS and GST rates, so
            // the line-wise costs just computed do not feed into it.
            SetInclFields(rowData, inclusive);
        }
        /// <summary>
        /// Spreads the header's NetTotal and MinBillValue over the body rows in proportion to each
        /// row's NET. For each row it writes LWC, LWIC, LC as NET + LWC + LWIC, and LCPU as LC per
        /// unit. It runs only when the first row's design has an LWC column. Earlier LWC, LWIC, LC
        /// and LCPU values are read but do not feed the results.
        /// </summary>
        public void CalculateLineWiseCosts(FTransDynamicData headerData, BFD bfd)
        {
            ObservableCollection<FTransDynamicData> bdata = _dexph.GetBodyDataSource(bfd);
            if (bdata != null && bdata.Count() > 0)
            {
                if (bdata[0]._MyDict.ContainsKey(ERPTransCols.LWC.ToString()))
                {
                    // sumnet is taken once over all rows before the loop. The rate and ratio
                    // worked out inside the loop depend only on grid totals, so every row gets the
                    // same multipliers.
                    decimal sumnet = bdata.Sum(x => x.GetDecimalTValue(FCols.NET.ToString()));
                    decimal grndTot = headerData.GetDecimalTValue(FCols.NetTotal.ToString());
                    decimal minBv = headerData.GetDecimalTValue(FCols.MinBillValue.ToString());
                    decimal rate = 0;
                    decimal ratio = 0;
                    foreach (FTransDynamicData drow in bdata)
                    {
                        decimal netVal = drow.GetDecimalTValue(FCols.NET.ToString());
                        decimal lwc = drow.GetDecimalTValue(ERPTransCols.LWC.ToString());
                        decimal lwic = drow.GetDecimalTValue(ERPTransCols.LWIC.ToString());
                        decimal lc = drow.GetDecimalTValue(ERPTransCols.LC.ToString());
                        decimal lcpu = drow.GetDecimalTValue(ERPTransCols.LCPU.ToString());
                        decimal qty = drow.GetDecimalTValue(QtyName(drow));
                        if (grndTot > 0)
                        {
                            rate = sumnet / grndTot;
                        }
                        else
                        {
                            rate = 0;
                        }
                        if (minBv > 0)
                        {
                            ratio = sumnet / minBv;
                        }
                        else
                        {
                            ratio = 0;
                        }
                        decimal lwcCalc = 0;
                        decimal lwiCalc = 0;
                        if (rate > 0 && netVal > 0)
                        {
                            // Algebraically this is 1 / rate, so lwcAmount = netVal * NetTotal /
                            // sum of NET. Example: rows summing to 1000, NetTotal 1100, a row
                            // with NET 200: rate 0.90909, lwcCalc 1.1, LWC 220.
                            lwcCalc = netVal / (netVal * (rate / 100)) / 100;
                        }
                        else
                        {
                            lwcCalc = 0;
                        }
                        if (ratio > 0 && netVal > 0)
                        {
                            // Same shape as the LWC step, reducing to 1 / ratio, so LWIC = netVal
                            // * MinBillValue / sum of NET. Zero or negative MinBillValue
                            // gives 0.
                            lwiCalc = netVal / (netVal * (ratio / 100)) / 100;
                        }
                        else
                        {
                            lwiCalc = 0;
                        }
                        decimal lwcAmount = netVal * lwcCalc;
                        decimal lwiAmount = netVal * lwiCalc;
                        decimal lvCost = netVal + lwcAmount + lwiAmount;
                        // LCPU is 0 for a zero or negative quantity. Example continuing the LWC
                        // case: LWC 220 with MinBillValue 0 gives LC 420, and a quantity of 4
                        // gives LCPU 105.
                        decimal nonFinalCost = qty > 0 ? lvCost / qty : 0;
                        drow.AssignKeyValue(ERPTransCols.LWC.ToString(), lwcAmount);
                        drow.AssignKeyValue(ERPTransCols.LWIC.ToString(), lwiAmount);
                        drow.AssignKeyValue(ERPTransCols.LC.ToString(), lvCost);
                        drow.AssignKeyValue(ERPTransCols.LCPU.ToString(), nonFinalCost);
                        // Runs per row, right after that row's LC and LCPU are written. It gets
                        // the grid, the header's TDType and the row.
                        new LandevelDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.TDType.ToString()), drow);
                    }
                }
            }
        }

        /// <summary>
        /// Writes InclRate and InclDisc. In exclusive mode they copy RATE and DISC. In inclusive
        /// mode they are the per-unit rate and the discount with tax taken out of GROSS. In
        /// inclusive mode with a quantity of 0 or below nothing is written, so earlier InclRate and
        /// InclDisc values stay.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            decimal lwc;
            lwc = 0;
            decimal lwic;
            lwic = 0;
            decimal lcost;
            lcost = 0;
            decimal qty = rowData.GetDecimalTValue(QtyName(rowData));
            decimal basicrate = rowData.GetDecimalTValue(FCols.RATE.ToString());
            decimal discamt = rowData.GetDecimalTValue(FCols.DISC.ToString());
            decimal taxableamt = rowData.GetDecimalTValue(FCols.GROSS.ToString());
            decimal cgstrate = rowData.GetDecimalTValue(FCols.CGSTRATE.ToString());
            decimal sgstrate = rowData.GetDecimalTValue(FCols.SGSTRATE.ToString());
            decimal igstrate = rowData.GetDecimalTValue(FCols.IGSTRATE.ToString());
            decimal taxableutamt;
            taxableutamt = 0;
            if (inclusive)
            {
                if (qty > 0)
                {
                    // lwc, lwic and lcost stay 0 in this method, so the divisor is just 100 plus
                    // the three GST rates and GROSS is treated as tax inclusive. Example: GROSS
                    // 1180, qty 2, 9% + 9%: taxable 1000, InclRate 500; DISC 118 gives
                    // InclDisc 100.
                    taxableutamt = taxableamt * 100 / (100 + cgstrate + (cgstrate * (lwc + lwic) / 100) + sgstrate + igstrate + lcost);
                    if (qty > 0)
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.PercentType.ToString(), taxableutamt / qty);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.PercentType.ToString(), basicrate);
                    }
                    // InclDisc scales DISC by the same taxable-to-GROSS ratio. A GROSS of 0 or
                    // below copies DISC unchanged.
                    if (taxableamt > 0)
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.PercentType.ToString(), taxableutamt * discamt / taxableamt);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.PercentType.ToString(), discamt);
                    }
                }
            }
            else
            {
                // Exclusive mode copies the base RATE and DISC without any tax adjustment.
                taxableutamt = taxableamt;
                rowData.AddMemberToDict("InclRate", FDataTypes.PercentType.ToString(), basicrate);
                rowData.AddMemberToDict("InclDisc", FDataTypes.PercentType.ToString(), discamt);
            }
        }

        /// <summary>
        /// Loyalty points are worked out first so AddLP reflects the current BillValue. The
        /// split runs only when the cash payment grid has rows.
        /// </summary>
        public void AssignCashCardValues(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (loyalityCardsDefination != null)
            {
                CalculateLoyalityPoints(configData, loyalityCardsDefination);
            }
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (_dexph.GetBodyDataSource(bfd).Count > 0)
            {
                decimal gt = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal cash = configData._headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
                decimal card = configData._headerData.GetDecimalTValue(ERPTransCols.CardAmt.ToString());
                decimal cardamt = configData._headerData.GetDecimalTValue(ERPTransCols.CVAmount.ToString());

                decimal totalAmt;
                totalAmt = 0;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal pts = configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                    // Both CardAmt and CVAmount count as paid here.
                    totalAmt = cash + card + cardamt + pts;
                }
                else
                {
                    totalAmt = cash + card + cardamt;
                }
                // val is the unpaid remainder. The header flags decide where it goes: ROff first,
                // then, for a positive remainder, RPay sends it to OnAccount, Advance to
                // AdvanceAmt, and otherwise ChequeAmount.
                decimal val = gt - totalAmt;
                // With ROff set, the remainder stays in Balance, and may be negative.
                // ChequeAmount, OnAccount, AdvanceAmt and Refund are all cleared.
                if (configData._headerData.GetBooleanTValue(FCols.ROff.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0M);
                    configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), 0M);
                    configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), 0M);
                    configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), gt - totalAmt);
                }
                else
                {
                    // Example: bill 1000 with cash 600 and card 100 leaves 300. It goes to
                    // OnAccount with RPay set, to AdvanceAmt with Advance set, and to ChequeAmount
                    // otherwise, and Balance becomes 0 in all three cases.
                    if (val > 0)
                    {
                        if (configData._headerData.GetBooleanTValue(FCols.RPay.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), gt - totalAmt);
                            configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), 0M);
                            configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
                        }
                        else if (configData._headerData.GetBooleanTValue(FCols.Advance.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), gt - totalAmt);
                            configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), gt - totalAmt);
                            configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), 0M);
                            configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
                        }
                    }
                    else
                    {
                        // Zero or overpayment: with RF set, the excess becomes Refund. Example:
                        // bill 950, paid 1000, Refund 50.
                        if (configData._headerData.GetBooleanTValue(ERPTransCols.RF.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), 0M);
                            configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), Math.Abs(val));
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.OnAccount.ToString(), 0M);
                            configData._headerData.AssignKeyValue(FCols.AdvanceAmt.ToString(), 0M);
                            configData._headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                            // With CB set, Balance takes the remainder, which in this branch is 0
                            // or negative. Example: bill 950, paid 1000, CB set gives Balance -50.
                            // Without CB, Balance is not written in this branch.
                            if (configData._headerData.GetBooleanTValue(ERPTransCols.CB.ToString()))
                            {
                                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), val);
                            }
                            else if (val > 0)
                            {
                                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), Math.Abs(val));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Works out the points to add (AddLP) for the bill. It runs only when loyalty is on, a
        /// loyalty card is entered and a definition matches the header's LoyalityType; otherwise
        /// AddLP keeps its value. A result of 0 or less is stored as 0. The collection must not be
        /// null, since its Count is read.
        /// </summary>
        public void CalculateLoyalityPoints(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.LoyalityCard.ToString())) && loyalityCardsDefination.Count > 0)
                {
                    List<LoyalityCardsDefinationData> cardsList = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LoyalityType.ToString()).Id)).ToList();
                    if (cardsList.Count > 0)
                    {
                        // Points = BillValue * Points / ForSaleValue of the first definition
                        // whose card type matches. Example: bill 1000, 1 point per 100 gives 10. A
                        // ForSaleValue of 0 makes decimal division throw DivideByZeroException.
                        decimal pointsAmt = (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * cardsList[0].Points) / cardsList[0].ForSaleValue;
                        if (pointsAmt > 0)
                        {
                            configData._headerData.AssignKeyValue(FCols.AddLP.ToString(), pointsAmt);
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.AddLP.ToString(), 0M);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same points formula as CalculateLoyalityPoints, but written to ReductionLP and with no
        /// floor at 0. It runs only for a positive BillValue. Example: BillValue 500 with 2 points
        /// per 100 gives ReductionLP 10.
        /// </summary>
        public void CalculateLoyalityPointsForReturn(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.LoyalityCard.ToString())) && loyalityCardsDefination.Count > 0)
                    {
                        List<LoyalityCardsDefinationData> cardsList = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LoyalityType.ToString()).Id)).ToList();
                        if (cardsList.Count > 0)
                        {
                            decimal pointsAmt = (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * cardsList[0].Points) / cardsList[0].ForSaleValue;
                            configData._headerData.AssignKeyValue(FCols.ReductionLP.ToString(), pointsAmt);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The header's charges (CDCharges) are added and its deductions (CDDeductions) taken off.
        /// Example: net 1000, charges 50, deductions 30 gives 1020.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {
            // pctdiscrate holds the CDDeductions amount and lpcharges the CDCharges amount. Both
            // are used as plain amounts, not as rates.
            decimal pctdiscrate = configData._headerData.GetDecimalTValue(FCols.CDDeductions.ToString());
            decimal lpcharges = configData._headerData.GetDecimalTValue(FCols.CDCharges.ToString());
            return (((net + lpcharges) - pctdiscrate));
        }
        /// <summary>
        /// Splits what the credit modes (cheque, on account and advance) hold against the part of
        /// the bill left after cash, card, CV and loyalty points. The result goes into Refund and
        /// Balance.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            var gt = headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal cash = headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
            decimal card = headerData.GetDecimalTValue(ERPTransCols.CardAmt.ToString());
            decimal chq = headerData.GetDecimalTValue(FCols.ChequeAmount.ToString());
            decimal adv = headerData.GetDecimalTValue(FCols.OnAccount.ToString());
            decimal adv1 = headerData.GetDecimalTValue(FCols.AdvanceAmt.ToString());
            decimal cvAmount = headerData.GetDecimalTValue(ERPTransCols.CVAmount.ToString());

            decimal totalAmt;
            totalAmt = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal pts = headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                totalAmt = cash + card + cvAmount + pts;
            }
            else
            {
                totalAmt = cash + card + cvAmount;
            }
            // Example: bill 1000, cash 600, cheque 500: gap 400, credit 500 covers it, Refund
            // 100, Balance 0. With cheque 300 instead: Balance 100.
            var gtMinusPayMode = gt - totalAmt;
            // A gap of exactly 0 also takes this branch. With all credit modes at 0, it writes
            // Refund 0 and Balance 0.
            if (gtMinusPayMode >= 0)
            {
                if ((chq + adv + adv1) >= gtMinusPayMode)
                {
                    // Credit beyond the gap is refunded, and the bill counts as fully settled.
                    headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), chq + adv + adv1 - gtMinusPayMode);
                    headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
                }
                else
                {
                    // When the credit modes neither cover the gap nor fall below the bill value,
                    // neither Refund nor Balance is written.
                    if ((chq + adv + adv1) < gt)
                    {
                        headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), 0M);
                        headerData.AssignKeyValue(FCols.Balance.ToString(), gtMinusPayMode - (chq + adv + adv1));
                    }
                }
            }
            else
            {
                // When cash, card, CV and points already exceed the bill, only the credit modes
                // are refunded; the excess from those paid modes is not added to Refund.
                headerData.AssignKeyValue(ERPTransCols.Refund.ToString(), chq + adv + adv1);
                headerData.AssignKeyValue(FCols.Balance.ToString(), 0M);
            }
        }
        /// <summary>
        /// Loads barcodes through GetBarcodesInfo and fills the row the same way as
        /// AssignERPBarcodesList. Held barcodes are used for the EntryPos interface and ERP
        /// barcodes otherwise. transactionType must not be null, since Equals is called on it.
        /// </summary>
        public void AssignERPBarcodes(long transId, int rno, FTransDynamicData rowData, int tabId, long pendingId, string columnName, bool editClicked, long binId, string transactionType)
        {
            DataTable barcodesDt = null;
            if (transactionType.Equals(TypeOfInterface.EntryPos.ToString()))
            {
                barcodesDt = new GetBarcodesInfo().GetERPHoldBarcodes(transId, rno, 0, tabId, pendingId, binId);
            }
            else
            {
                barcodesDt = new GetBarcodesInfo().GetERPBarcodes(transId, rno, 0, tabId, pendingId, binId);
            }
            // When a lookup for a specific tab returns no rows, it is repeated with tab 0.
            // Example: tabId 3 with no rows re-queries with tabId 0, while tabId 0 never retries.
            if (barcodesDt.Rows != null && barcodesDt.Rows.Count == 0)
            {
                if (tabId > 0)
                {
                    if (transactionType.Equals(TypeOfInterface.EntryPos.ToString()))
                    {
                        barcodesDt = new GetBarcodesInfo().GetERPHoldBarcodes(transId, rno, 0, 0, pendingId, binId);
                    }
                    else
                    {
                        barcodesDt = new GetBarcodesInfo().GetERPBarcodes(transId, rno, 0, 0, pendingId, binId);
                    }
                }
            }
            if (barcodesDt != null && barcodesDt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                // Uses GetBarcodesListByVoucher on the GetBarcodesInfo table. The row filling that
                // follows matches the two query-based loaders.
                var barcodesList = new LandevelDesignerHelper().GetBarcodesListByVoucher(barcodesDt, transId, rno, out barcodes);

                rowData.AssignKeyValue(FCols.PCode.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.CList.ToString(), FDataTypes.CommonDataList.ToString(), barcodesList);
                if (barcodesList.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.CId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].Id);
                    rowData.AddMemberToDict(FCols.CParentId.ToString(), FDataTypes.LongValueType.ToString(), barcodesList[0].ParentId);
                }
                if (editClicked)
                {
                    var data = rowData.GetValue(FCols.CList.ToString());
                    var list = new List<CommonMstData>();
                    for (int i = 0; i < barcodesList.Count(); i++)
                    {
                        list.Add(barcodesList[i]);
                    }
                    data.TEditValue = list;
                }
            }
            if (rowData.GetLongTValue(FCols.ProductId.ToString()).Equals(0L))
            {
                rowData.AssignKeyValue(FCols.PCode.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Rebuilds BillValue and Balance for a loaded voucher without rerunning the line or round
        /// off steps. Balance is BillValue minus cash, card and points when present, and is skipped
        /// when AmountReturn is set. Unlike CalculateBalance, cheque and on-account amounts are not
        /// taken off.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(FTransFeaturesData configData)
        {
            // A voucher loaded from the database holds its round off in Roundoff (no design has Roffamt).
            configData._headerData.AddMemberToDict(FCols.Roffamt.ToString(), FDataTypes.TBig_Decimal.ToString(), configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
            // Both branches give BvBfrRoundoff + Roffamt. Example: 1234.60 with Roundoff -0.60
            // gives BillValue 1234.00, and with 0.40 gives 1235.00.
            if (configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString()));
            }
            decimal cash = configData._headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
            decimal card = configData._headerData.GetDecimalTValue(ERPTransCols.CardAmt.ToString());
            decimal totalAmt;
            totalAmt = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.LoyalityPoints.ToString()))
                {
                    decimal pts = configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                    totalAmt = cash + card + pts;
                }
                else
                {
                    totalAmt = cash + card;
                }
            }
            else
            {
                totalAmt = cash + card;
            }
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.AmountReturn.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - totalAmt);
            }
        }
        /// <summary>
        /// Edit-mode balance using the cash payment grid. It rebuilds BillValue from BvBfrRoundoff
        /// and Roundoff, sets TotalValue from that grid, and reruns CalculateTotalValue for
        /// BalanceAmt. Unless a Refund is recorded, it sets Balance to BillValue less the paid
        /// modes and less cheque, on account and advance.
        /// </summary>
        public void CalculateBalanceForSIInEditMode(FTransFeaturesData configData)
        {
            var cashPaymentBFD = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            // A voucher loaded from the database holds its round off in Roundoff (no design has Roffamt).
            configData._headerData.AddMemberToDict(FCols.Roffamt.ToString(), FDataTypes.TBig_Decimal.ToString(), configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));

            if (configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roffamt.ToString()));
            }

            var helper = new FIDevExpHelper();
            // The sale value (TotalValue) is taken from the cash payment grid.
            var total = helper.GetSumValueForTotalSale(cashPaymentBFD, FCols.NET.ToString());
            configData._headerData.AssignKeyValue(FCols.TotalValue.ToString(), total);
            // Read after BillValue is rebuilt above, so gt holds the new bill value.
            decimal gt = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal cash = configData._headerData.GetDecimalTValue(ERPTransCols.CashAmt.ToString());
            decimal card = configData._headerData.GetDecimalTValue(ERPTransCols.CardAmt.ToString());
            decimal chq = configData._headerData.GetDecimalTValue(FCols.ChequeAmount.ToString());
            decimal adv = configData._headerData.GetDecimalTValue(FCols.OnAccount.ToString());
            decimal adv1 = configData._headerData.GetDecimalTValue(FCols.AdvanceAmt.ToString());
            decimal cvAmount = configData._headerData.GetDecimalTValue(ERPTransCols.CVAmount.ToString());
            decimal exchAmt = configData._headerData.GetDecimalTValue(ERPTransCols.ExchangeAmt.ToString());
            decimal totalAmt;
            totalAmt = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal pts = configData._headerData.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                // ExchangeAmt counts as paid here; no other method in this struct reads it.
                totalAmt = cash + card + cvAmount + exchAmt + pts;
            }
            else
            {
                totalAmt = cash + card + cvAmount + exchAmt;
            }
            // CalculateTotalValue uses only BillValue, cash, CVAmount and points. BalanceAmt
            // therefore ignores the card, exchange and credit amounts that Balance below includes.
            CalculateTotalValue(configData);
            // Example: BillValue 1000, cash 500, CV 100, exchange 200 and cheque 200 give Balance
            // 0. A nonzero Refund leaves Balance as already stored.
            if (configData._headerData.GetDecimalTValue(ERPTransCols.Refund.ToString()) == 0)
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), gt - totalAmt - (chq + adv + adv1));
            }
        }

        /// <summary>
        /// For rows whose ProductId equals one of four barcode product ids from MstIdsEnum, creates
        /// the manual barcode process control. It passes the row, the ProdQty column name, the B1
        /// body rows, the product id and the header. The control lives in a using block and is
        /// disposed when the block ends. A null row or any other ProductId does nothing.
        /// </summary>
        public void ERPManualBarcodeProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (rowData != null)
            {
                long prodid = rowData.GetLongTValue(FCols.ProductId.ToString());
                if (prodid.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || prodid.Equals((long)MstIdsEnum.SplitableBarcodeProduct) || prodid.Equals((long)MstIdsEnum.BatchBarcodeProduct) || prodid.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

                    ObservableCollection<FTransDynamicData> bdata = _dexph.GetBodyDataSource(bfd);
                    using (WelroLor.Transactions.CYRARELManualBarcodeProcessUC bdWin = new WelroLor.Transactions.CYRARELManualBarcodeProcessUC(rowData, FCols.ProdQty.ToString(), bdata, prodid, configData._headerData))
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Copies barcode attributes onto the row. The BrandId, CategoryId, SubCategoryId,
        /// ColourId, SizeId and TypeId come from a single row picked with TOP(1). PartNo, StyleNo
        /// and DesignNo are the non-empty values of all given barcodes, joined with commas.
        /// </summary>
        public void FillingBarcodeAttributes(FTransDynamicData rowData, string barcodeIdsString)
        {
            // Keeps only the trimmed comma-separated tokens that parse as long, then rejoins them.
            // Null input becomes an empty string. Example: "12, x,34" becomes "12,34".
            var safeIds = string.Join(",", (barcodeIdsString ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => { long id; return long.TryParse(x, out id); }));
            // The batch copies the barcodes into a temp table numbered by BarcodeId, so the joined
            // values follow BarcodeId order. A WHILE loop appends each non-empty value, and
            // COALESCE starts each list without a leading comma. The final select returns one row
            // with ISNULL turning an empty list into '', then drops the temp table.
            var qry = @"Declare @partno varchar(max) Set @partno=null
Declare @styNo varchar(max) Set @styNo=null
Declare @desno varchar(max) Set @desno=null
select b.*,ROW_NUMBER() over(order by b.BarcodeId) as RNo into #bartempatt 
FROM FBarcodeMst b Where b.BarcodeId IN(" + safeIds + @")
Declare @rowNo int Set @rowNo=1
Declare @rowcount int Set @rowcount=(select count(*) from #bartempatt)
While (@rowNo <= @rowcount) 
begin
if(select PartNo from #bartempatt  where RNo = @rowNo)!=''
SELECT @partno= COALESCE(@partno + ',', '') + (select PartNo from #bartempatt  where RNo = @rowNo)
if (select StyleNo from #bartempatt  where RNo = @rowNo)!=''
begin
SELECT @styNo= COALESCE(@styNo + ',', '') +  (select StyleNo from #bartempatt  where RNo = @rowNo)
end
if (select DesignNo from #bartempatt  where RNo = @rowNo)!=''
begin
SELECT @desno= COALESCE(@desno + ',', '') +  (select DesignNo from #bartempatt  where RNo = @rowNo)
end
set @rowNo = @rowNo + 1
end

select top(1) BrandId,CategoryId,SubCategoryId,ColourId,SizeId,TypeId,
ISNULL(@partno,'') as PartNo,ISNULL(@styNo,'') as StyleNo,ISNULL(@desno,'') as DesignNo from #bartempatt

drop table #bartempatt";
            var dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            // Each column of the result is assigned to the row key of the same name. An empty
            // result table leaves the row untouched.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j];
                    // The raw DataRow value is passed on, so a NULL database column arrives as
                    // DBNull.Value.
                    rowData.AssignKeyValue(column.ColumnName,dataTable.Rows[i][column]);
                }
            }
        }
    }

}
