/*
 * Shows a modal grid window where the user splits a given total quantity of one parent row across
 * several product lines and edits each line's price, discount and margin figures. The constructor
 * builds the layout from a design helper and the saved role configuration, seeds the header with
 * the expected total, and blocks in ShowDialog until the window closes. While it is open, the
 * grid's focus, checkbox, row and menu events feed edited rows through a chain of price and margin
 * recalculations that read and write the same row dictionary. OK closes the window only when the
 * grid quantities add up to the seeded total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using Newtonsoft.Json.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Callers build it with the parent row and the quantity to distribute; because the constructor
    /// shows the window modally, cwin.OKClicked can be read as soon as construction returns.
    /// </summary>
    public class RGFPVAddProductsWindow : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Declaration

        /// <summary>
        /// Design helper built around this window; it lays out the header, creates new grid rows
        /// and runs row deletion.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// The modal window hosting the layout; GetConfigData swaps it for the window of a reopened
        /// instance.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Parent transaction row this window works for; its Party value seeds new rows and it is
        /// passed to every margin-based amount calculation.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// Kept with the sizes and column lists so the window can be rebuilt with the same inputs
        /// after a configuration change.
        /// </summary>
        decimal _qty;
        List<CommonMstData> _sizesList;
        List<TransColumnPropertiesData> _bodyColsList;
        CYRARELTransHelper _cyrarelHelper;

        FIDevExpHelper _dexph;
        MSGHelper _msgh;

        /// <summary>
        /// Copied once from the parent row in the constructor; when true, the margin cases in
        /// LostKeyboardFocus either skip entirely or leave margin columns untouched while still
        /// updating prices.
        /// </summary>
        bool _dmc;// disable margins calulation

        #endregion

        #region Constructors

        /// <summary>
        /// The steps run in order: design columns, role configuration, layout, header seeding, then
        /// window creation, because each step reads the _configData produced by the one before it.
        /// </summary>
        public RGFPVAddProductsWindow(FTransDynamicData rowData, decimal qty, List<CommonMstData> sizesList, List<TransColumnPropertiesData> bodyColsList)
        {
            _rowData = rowData;
            _qty = qty;
            _sizesList = sizesList;
            _bodyColsList = bodyColsList;

            _dh = new LandevelTransDesigner(this);

            RGFPVBarcodeAddProductsDesign design = new RGFPVBarcodeAddProductsDesign(this);

            _configData = design.GetBCAddProductsColumns(sizesList, bodyColsList);

            // ApplyConfiguration receives this list, so a null one is replaced with an empty list
            // before the configuration is applied.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }

            // Overlays the role's saved settings for the barcode quick-add screen on the default
            // columns and replaces _configData with the result.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.Transaction_Body_QuickAdd_With_Barcode), LoginUserSession._userConfigRoleId, _configData);
            Grid mainPanel = Design();

            // BCTotalQty is the target the grid quantities must sum to in OKCLickValidation.
            this._configData._headerData.AssignKeyValue("BCTotalQty", qty);

            _dmc = rowData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString());

            cwin = new CustomWindow(mainPanel, "OK", "Close", "Margins Window ", false, this);

            // Fills in the 600 by 900 default for any size the configuration left at zero before
            // the window is sized.
            _configData = SetWindowHeightWidth(_configData);

            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            // Blocks until the window closes, so the constructor does not return while the window
            // is open.
            cwin.ShowDialog();
        }

        /// <summary>
        /// OK only sets OKClicked and closes when the quantity check passes; otherwise the window
        /// stays open after the error message.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                this.cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Moves focus to the first configured control once the window has loaded and its controls
        /// exist.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper focusHelper = new FControlsFocusHelper();
            focusHelper.ScreenOpenFirstControlGotFocus(_configData);
        }

        #endregion

        #region Controls

        Grid Design()
        {
            return _dh.GetHeaderDesignProcess(this._configData);
        }
        #endregion

        #region window

        /// <summary>
        /// Only zero values are replaced, so a configured height or width is kept; for example a
        /// height of 450 and width of 0 becomes 450 by 900.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }
            return configdata;
        }
        #endregion
        #region Events

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                this.cwin.OKClicked = true;
                this.cwin.Close();
            }
        }

        /// <summary>
        /// Sums Qty over every row of body tab B1 and requires an exact match with BCTotalQty. With
        /// a total of 10, rows of 4 and 6 pass, while 4 and 5 show the error and return false; an
        /// empty grid sums to 0 and passes only when the total is 0.
        /// </summary>
        bool OKCLickValidation()
        {
            BFD bd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);

            List<FTransDynamicData> bods = _dexph.GetBodyDataSource(bd).ToList();

            decimal tq = 0;
            for (int i = 0; i < bods.Count(); i++)
            {
                tq += bods[i].GetDecimalTValue(FCols.Qty.ToString());
            }

            if (_configData._headerData.GetDecimalTValue("BCTotalQty") == tq)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Enter Valid Quantity");
                return false;
            }
        }
        #region Grid events

        /// <summary>
        /// Recalculates dependent columns of a body row after one of its cells loses focus,
        /// choosing the work by the edited column's name, then refreshes the header balance and
        /// hands on to the base handler.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            if (columnData != null)
            {
                // Only addresses starting with B are body columns; header columns skip the switch
                // but still get the balance update below.
                if (columnData.Address.StartsWith("B"))
                {
                    if (rowData != null)
                    {
                        // Both locals hold the row's Rate as read on entry; pcost is the base for
                        // the purchase discount and margin is the base for every MRP, RSP and WSP
                        // margin calculation in the cases below.
                        decimal pcost = rowData.GetDecimalTValue(FCols.Rate.ToString());
                        decimal margin = rowData.GetDecimalTValue(FCols.Rate.ToString());
                        switch (columnData.ColumnName)
                        {
                            case "Rate":
                                // PCost is Rate minus Disc when Rate is positive, otherwise 0;
                                // DiscRateCalculation then recomputes Disc from DiscRate and
                                // overwrites PCost whenever pcost is positive.
                                if (rowData.GetDecimalTValue(FCols.Rate.ToString()) > 0)
                                    rowData.AssignKeyValue(CYRARELColNames.PCost.ToString()
                                        , rowData.GetDecimalTValue(FCols.Rate.ToString()) - rowData.GetDecimalTValue(FCols.Disc.ToString()));
                                else
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.PCost.ToString(), 0);
                                }

                                _cyrarelHelper.CalculateAmountsByMargins(rowData, this._rowData);
                                DiscRateCalculation(rowData, pcost);
                                break;

                            // MRP
                            case "MRP":
                                // MRP Margin

                                if (!_dmc)
                                {
                                    // The MRP margin percentage is worked out from the Rate and
                                    // the newly entered MRP.
                                    decimal mrpm = _cyrarelHelper.MRPMarginCalculation(margin, rowData.GetDecimalTValue(FCols.MRP.ToString()));
                                    rowData.AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), mrpm);
                                }


                                // With the header CopyMRPToRSP flag set, the new MRP also becomes
                                // the RSP, so its margin and the net RSP after RSP discount are
                                // brought in line too.
                                if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRSP.ToString()))
                                {
                                    rowData.AssignKeyValue(FCols.RSP.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));

                                    if (!_dmc)
                                    {
                                        decimal rspm = _cyrarelHelper.MRPMarginCalculation(rowData.GetDecimalTValue(FCols.Rate.ToString()), rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                        rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), rspm);
                                    }


                                    rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString())
                                        - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                                }
                                break;

                            // Turns an entered MRP margin percentage into an MRP. With Rate 200
                            // and 25 percent, MRP = 200 + 200 * 25 / 100 = 250; a zero percentage
                            // or zero Rate sets MRP to 0.
                            case "MRPMargin":

                                if (_dmc)
                                {
                                    break;
                                }

                                decimal margPercent = rowData.GetDecimalTValue(CYRARELColNames.MRPMargin.ToString());
                                if (margPercent > 0 && margin > 0)
                                {
                                    decimal newMargAmt = margin + ((margin * margPercent) / 100);
                                    rowData.AssignKeyValue(FCols.MRP.ToString(), newMargAmt);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(FCols.MRP.ToString(), 0);
                                }

                                if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRSP.ToString()))
                                {
                                    rowData.AssignKeyValue(FCols.RSP.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
                                    decimal rspm = _cyrarelHelper.MRPMarginCalculation(rowData.GetDecimalTValue(FCols.Rate.ToString()), rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                    rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), rspm);

                                    rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString())
                                        - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                                }

                                break;

                            // When an MRP exists the RSP may not exceed it: an RSP of 120 with MRP
                            // 100 is reset to 0 along with its margin, while an RSP at or below
                            // MRP gets a margin worked out. With no MRP the RSP is not capped.
                            case "RSP":
                                decimal rspmargin = 0;
                                if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                                {

                                    if (rowData.GetDecimalTValue(FCols.MRP.ToString()) >= rowData.GetDecimalTValue(FCols.RSP.ToString()))
                                    {
                                        if (!_dmc)
                                        {
                                            rspmargin = _cyrarelHelper.RSPMarginCalculation(margin, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                            rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), rspmargin);
                                        }

                                    }
                                    else if (rowData.GetDecimalTValue(FCols.MRP.ToString()) < rowData.GetDecimalTValue(FCols.RSP.ToString()))
                                    {
                                        if (!_dmc)
                                        {
                                            rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0);
                                        }

                                        rowData.AssignKeyValue(FCols.RSP.ToString(), 0);
                                    }
                                }
                                else if (!_dmc)
                                {
                                    rspmargin = _cyrarelHelper.RSPMarginCalculation(margin, rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                    rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), rspmargin);
                                }

                                // NetRSP is refreshed on every path, including when margins are
                                // disabled, so it tracks any reset of RSP above.
                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString())
                                    - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                                break;

                            #region RSP Disc

                            // Converts the RSP discount percentage into an amount. With RSP 500
                            // and 10 percent the discount is 50 and NetRSP 450; at 100 percent the
                            // amount 500 is not below RSP, so the discount becomes 0. When RSP is
                            // 0 the discount amount is left as it was.
                            case "RSPDiscRate":

                                decimal rsp = rowData.GetDecimalTValue(FCols.RSP.ToString());
                                decimal newdiscount = rowData.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());

                                if (rsp > 0)
                                {
                                    decimal amt = (newdiscount * rsp) / 100;
                                    if (amt < rsp)
                                    {
                                        rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), amt);
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0);
                                    }
                                }

                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) -
                                    rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                                break;

                            // Works the other way from RSPDiscRate: the percentage is derived from
                            // the entered amount and the RSP, and a zero percentage also clears
                            // the amount.
                            case "RSPDisc":

                                decimal getPercentageValue = _cyrarelHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()), rowData.GetDecimalTValue(FCols.RSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), getPercentageValue);
                                if (getPercentageValue == 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0);
                                }

                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) -
                                    rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));

                                break;

                            #endregion

                            // Pdisc & PCost Calculaion

                            case "DiscRate":
                                DiscRateCalculation(rowData, pcost);
                                break;

                            case "Disc":

                                // Same conversion for the purchase discount, measured against the
                                // line Amount; a zero result clears Disc before PCost and the
                                // margin-based amounts are recalculated.
                                decimal getDiscPercentage = _cyrarelHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()), rowData.GetDecimalTValue(FCols.Amount.ToString()));
                                rowData.AssignKeyValue(FCols.DiscRate.ToString(), getDiscPercentage);
                                if (getDiscPercentage == 0)
                                {
                                    rowData.AssignKeyValue(FCols.Disc.ToString(), 0);
                                }

                                _cyrarelHelper.CalculatePCost(rowData, Convert.ToDecimal(rowData.GetDecimalTValue(FCols.Rate.ToString())),
                              Convert.ToDecimal(rowData.GetDecimalTValue(FCols.Disc.ToString())), _configData);
                                _cyrarelHelper.CalculateAmountsByMargins(rowData, this._rowData);
                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) -
                                    rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));

                                break;


                            // RSP Margin

                            case "RSPMargin":

                                if (_dmc)
                                {
                                    break;
                                }

                                decimal rspmPer = rowData.GetDecimalTValue(CYRARELColNames.RSPMargin.ToString());
                                if (rspmPer > 0 && margin > 0)
                                {
                                    decimal amt = margin + ((margin * rspmPer) / 100);
                                    if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                                    {
                                        decimal _amt = margin + ((margin * rspmPer) / 100);
                                        if (rowData.GetDecimalTValue(FCols.MRP.ToString()) >= _amt)
                                        {
                                            rowData.AssignKeyValue(FCols.RSP.ToString(), _amt);
                                        }
                                        else
                                        {
                                            rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0);
                                            rowData.AssignKeyValue(FCols.RSP.ToString(), 0);
                                        }
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(FCols.RSP.ToString(), amt);
                                    }
                                }
                                else
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0);
                                    rowData.AssignKeyValue(FCols.RSP.ToString(), 0);
                                }

                                rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString())
                                    - rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));

                                break;

                            // WSP
                            case "WSP":

                                if (_dmc)
                                {
                                    break;
                                }

                                // Unlike the RSP case, the WSP margin is computed without
                                // comparing WSP to MRP.
                                decimal _wspMargin = _cyrarelHelper.WSPMarginCalculation(margin, rowData.GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                rowData.AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), _wspMargin);
                                break;

                            case "WSPMargin":

                                if (_dmc)
                                {
                                    break;
                                }

                                // Same percentage rule as the other margins: Rate 80 at 25 percent
                                // gives WSP 100, and a zero percentage or Rate clears WSP.
                                decimal _wptmargin = rowData.GetDecimalTValue(CYRARELColNames.WSPMargin.ToString());
                                if (_wptmargin > 0 && margin > 0)
                                {
                                    decimal _wspamt = margin + ((margin * _wptmargin) / 100);
                                    rowData.AssignKeyValue(CYRARELColNames.WSP.ToString(), _wspamt);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.WSP.ToString(), 0);
                                }
                                break;

                            #region Token Checking

                            // TokenRate and TokenAmt exclude each other: entering a positive value
                            // in one clears the other.
                            case "TokenRate":
                                if (rowData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), 0);
                                }
                                break;

                            case "TokenAmt":
                                if (rowData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString()) > 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), 0);
                                }
                                break;

                            #endregion


                            // it will ckeck whether product is unique or not
                            case "ProductId":

                                #region  Is Unique Product

                                // Runs when the product column changes so the row carries the
                                // uniqueness flag for the newly chosen product.
                                AssignIsUniqueProperty(rowData);

                                #endregion

                                break;


                            default:
                                break;

                        }
                    }

                }

                // BalQty is refreshed for every non-null column, header or body, as TotalQty minus
                // TransferredQty from the header.
                this._configData._headerData.AssignKeyValue(FCols.BalQty.ToString(), this._configData._headerData.GetDecimalTValue(FCols.TotalQty.ToString()) - this._configData._headerData.GetDecimalTValue(FCols.TransferredQty.ToString()));

            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Loads the product's properties from its ProductCode and then classifies the row by the
        /// ProductId value left on it.
        /// </summary>
        private void AssignIsUniqueProperty(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                LandevelTransHelper h = new LandevelTransHelper();
                h.SetProductProperties(rowData, FCols.ProductCode.ToString());

                long prodKeyId = rowData.GetLongTValue(FCols.ProductId.ToString());

                // Serial-number and splittable barcode kinds mark the row as unique; the batch and
                // than kinds below mark it as not unique; any other value adds no IsUniqueProduct
                // entry.
                if (prodKeyId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || prodKeyId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    rowData.AddMemberToDict(FCols.IsUniqueProduct.ToString(), FDataTypes.Boolean.ToString(), true);
                }
                else if (prodKeyId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || prodKeyId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || prodKeyId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry)
                    || prodKeyId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || prodKeyId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    rowData.AddMemberToDict(FCols.IsUniqueProduct.ToString(), FDataTypes.Boolean.ToString(), false);
                }
            }
        }

        /// <summary>
        /// Derives Disc from DiscRate against prate and PCost as Rate minus Disc. With prate 200
        /// and 5 percent, Disc is 10 and PCost 190; a rate of 100 percent or more gives Disc 0.
        /// When prate is not positive, Disc and PCost are left alone, but margin-based amounts and
        /// NetRSP are still recalculated.
        /// </summary>
        private void DiscRateCalculation(FTransDynamicData rowData, decimal prate)
        {
            decimal dicRate = rowData.GetDecimalTValue(FCols.DiscRate.ToString());
            if (prate > 0)
            {
                decimal amt = ((dicRate * prate) / 100);
                if (amt < prate)
                {
                    rowData.AssignKeyValue(FCols.Disc.ToString(), amt);
                }
                else
                {
                    rowData.AssignKeyValue(FCols.Disc.ToString(), 0);
                }

                rowData.AssignKeyValue(CYRARELColNames.PCost.ToString()
                    , rowData.GetDecimalTValue(FCols.Rate.ToString()) - rowData.GetDecimalTValue(FCols.Disc.ToString()));
            }

            _cyrarelHelper.CalculateAmountsByMargins(rowData, this._rowData);
            rowData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.RSP.ToString()) -
                rowData.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
        }

        /// <summary>
        /// Reacts to header checkboxes; only turning CopyMRPToRSP on changes data, and turning it
        /// off leaves the copied RSP values in place.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                if (columnData.Address.StartsWith("H"))// for header level
                {
                    BFD bd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);

                    if (columnData.ColumnName == CYRARELColNames.CopyMRPToRSP.ToString())
                    {

                        if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRSP.ToString()))
                        {
                            // copy mrp to rsp
                            List<FTransDynamicData> bodsdata = _dexph.GetBodyDataSource(bd).ToList();

                            // Every grid row gets RSP = MRP and, unless margins are disabled, an
                            // RSP margin computed from its Rate and the new RSP.
                            if (bodsdata != null && bodsdata.Count() > 0)
                            {
                                for (int x = 0; bodsdata.Count() > x; x++)
                                {
                                    bodsdata[x].AssignKeyValue(FCols.RSP.ToString(), bodsdata[x].GetDecimalTValue(FCols.MRP.ToString()));

                                    if (!_dmc)
                                    {
                                        decimal rspm = _cyrarelHelper.MRPMarginCalculation(bodsdata[x].GetDecimalTValue(FCols.Rate.ToString()), bodsdata[x].GetDecimalTValue(FCols.RSP.ToString()));
                                        bodsdata[x].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), rspm);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Creates the next grid row through the design helper and copies the parent row's Party
        /// value into its Dept_Cat_SubCat column.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowdata = _dh.NewRowData(bfd);

            if (rowdata != null)
            {
                rowdata.AssignKeyValue(FCols.Dept_Cat_SubCat.ToString(), this._rowData.GetCMDTValue("Party"));
            }

            return rowdata;
        }
        #endregion

        #region menu click

        /// <summary>
        /// Only the Delete menu item is handled, returning the result of the row delete; any other
        /// sender returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            FTransDynamicData _rData = null;

            if (sender != null)
            {
                CustomMenuItem cm = sender as CustomMenuItem;
                if (cm != null)
                {
                    if (cm.Header.Equals("Delete"))
                    {
                        return _dh.RowDeleteProcess(cm, _configData, this, false);
                    }
                }
            }

            return _rData;
        }
        #endregion
        #region Menu Item Start
        /// <summary>
        /// When the sub-window configuration is saved, this window is closed and a new instance is
        /// built with the same inputs. That constructor shows its own modal window, so the lines
        /// after it run only once the reopened window has closed, and then copy its window and
        /// configuration here.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper helper = new FConfigHelper();
            if (helper.AssignSubWindowConfiguration(FOtherTabs.Transaction_Body_QuickAdd_With_Barcode, this._configData, this))
            {
                this.cwin.Close();
                RGFPVAddProductsWindow reopened = new RGFPVAddProductsWindow(this._rowData, this._qty, this._sizesList, this._bodyColsList);
                this.cwin = reopened.cwin;
                this._configData = reopened._configData;
            }
        }
        #endregion

        #region Sub window
        /// <summary>
        /// Returns the default column layout from the design helper, without the saved role
        /// configuration applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            RGFPVBarcodeAddProductsDesign design = new RGFPVBarcodeAddProductsDesign(this);
            return design.GetBCAddProductsColumns(_sizesList, _bodyColsList);
        }

        /// <summary>
        /// Restoring defaults rebuilds the same default layout and also sets the 600 by 900 window
        /// size when none is given.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData;
            RGFPVBarcodeAddProductsDesign design = new RGFPVBarcodeAddProductsDesign(this);
            configData = design.GetBCAddProductsColumns(_sizesList, _bodyColsList);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
        #endregion
        #endregion
    }

}
