/*
 * Runs a modal size-entry dialog for one parent transaction row. The struct at the end builds the
 * grid layout, where one decimal column per size feeds a read-only LessQty total, and the window
 * class shows that layout and reacts to edits. Construction builds the default design, applies the
 * user role's saved screen configuration, writes the requested quantity into the header total,
 * then blocks in ShowDialog until the dialog closes. While the dialog is open, focus loss
 * recomputes cost, discount, MRP, RSP, WSP and token fields on the edited row and refreshes the
 * header balance. OK closes the dialog only when the body LessQty values add up exactly to the
 * header total.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Subwindow that hosts the size grid. Besides drawing it, it overrides the base transaction
    /// hooks for focus loss, check boxes, row creation and context menus, and it implements the
    /// subwindow configuration callback.
    /// </summary>
    public class ERPPVAddProductsWindow : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer bound to this window; it builds the header and body grid and also creates and
        /// deletes body rows.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// Dialog that hosts the grid. After the blocking constructor returns, OKClicked tells a
        /// validated OK apart from Close.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Parent row the sizes are entered for; it is kept so a reopened window gets the same row
        /// and so new body rows can be seeded from it.
        /// </summary>
        private FTransDynamicData _rowData;
        /// <summary>
        /// Requested quantity; it becomes the header BCTotalQty that the body totals are checked
        /// against, and it is passed again when the window is reopened.
        /// </summary>
        private decimal _qty;
        /// <summary>
        /// The size entries and the parent body columns are both kept, so the design can be rebuilt
        /// from the same inputs on reopen, configure and restore.
        /// </summary>
        private List<CommonMstData> _sizesList;
        private List<TransColumnPropertiesData> _bodyColsList;

        private ERPTransHelper _erpHelper;
        private FIDevExpHelper _dexph;

        private MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// The constructor does not return until the dialog closes, because ShowDialog is its last
        /// step, so cwin and its OKClicked flag are only meaningful afterwards.
        /// </summary>
        public ERPPVAddProductsWindow(FTransDynamicData rowData, decimal qty, List<CommonMstData> sizesList, List<TransColumnPropertiesData> bodyColsList)
        {
            _rowData = rowData;
            _qty = qty;
            _sizesList = sizesList;
            _bodyColsList = bodyColsList;

            this._dh = new LandevelTransDesigner(this);

            ERPPVBarcodeAddProductsDesign _barcode = new ERPPVBarcodeAddProductsDesign(this);
            // Default layout; the struct adds a Delete context item only when the object passed in
            // is an IFContextMenu.
            this._configData = _barcode.GetBCAddProductsColumns(sizesList, bodyColsList);
            // ApplyConfiguration receives this object next, so the functionality list is made
            // non-null before it is handed over.
            if (this._configData.screenFunctionalityList == null)
                this._configData.screenFunctionalityList = new List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();
            // The object returned after the current user role's saved settings for this screen are
            // applied replaces the default design; all later steps use it.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.ERPPVAddProductsWindow, LoginUserSession._userConfigRoleId, this._configData);
            Grid grid = Design();
            // The requested quantity is written after the grid is built, into the same header data
            // that OKCLickValidation and the balance calculation read.
            _configData._headerData.AssignKeyValue(FCols.BCTotalQty.ToString(), qty);
            cwin = new CustomWindow(grid, "OK", "Close", "Size Details ", false, this);
            // Window size comes from the configuration, with 600 by 900 used for either dimension
            // that is 0.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // Handlers are attached before ShowDialog, because the modal call blocks and nothing
            // after it runs while the window is open.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        /// <summary>
        /// OK handler: a failed check leaves the dialog open, so only a matching quantity sets
        /// OKClicked and closes it.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Moves focus to the first control defined by the configuration once the window has
        /// loaded.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);
        }

        private Grid Design()
        {
            return _dh.GetHeaderDesignProcess(this._configData);
        }

        /// <summary>
        /// Fills only dimensions that are 0, so saved sizes are kept; for example, height 0 and
        /// width 1200 become 600 and 1200. The same object is modified and returned.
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

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (OKCLickValidation())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Sums LessQty over every body row of tab B1 and requires the sum to equal header
        /// BCTotalQty exactly. For example, a total of 10 passes for rows of 3+2 and 5, but fails
        /// for 3+2 and 4, which shows an information message. With no body rows the sum is 0, so
        /// only a total of 0 passes.
        /// </summary>
        private bool OKCLickValidation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
            decimal bodyQty = 0;
            for (int i = 0; i < bodyDataSource.Count(); i++)
            {
                bodyQty += bodyDataSource[i].GetDecimalTValue(FCols.LessQty.ToString());
            }
            if (this._configData._headerData.GetDecimalTValue(FCols.BCTotalQty.ToString()) == bodyQty)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Enter Valid Quantity");
                return false;
            }
        }

        /// <summary>
        /// Runs when a cell loses focus. Row fields are recomputed only for body cells (address
        /// starting with "B") that have a row. The header balance is refreshed for any column, and
        /// the base handler runs last.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            if (columnData != null && columnData.Address.StartsWith("B") && rowData != null)
            {
                // Both values are read from LandingCost before the switch, so they hold the
                // landing cost as it stood when focus left the cell, even if a case changes fields
                // later.
                decimal pCost = rowData.GetDecimalTValue(FCols.LandingCost.ToString());
                decimal prate = rowData.GetDecimalTValue(FCols.LandingCost.ToString());
                switch (columnData.ColumnName)
                {
                    // Rate: PCost becomes LandingCost less DiscAmount, or 0 when LandingCost is
                    // not positive; for example, 200 and 10 give 190. Margin-based amounts and the
                    // discount from DiscRate are then recalculated.
                    case "Rate":
                        if (rowData.GetDecimalTValue(FCols.LandingCost.ToString()) > 0)
                        {
                            rowData.AssignKeyValue(ERPTransCols.PCost.ToString(), rowData.GetDecimalTValue(FCols.LandingCost.ToString()) - rowData.GetDecimalTValue(FCols.DiscAmount.ToString()));
                        }
                        else
                        {
                            rowData.AssignKeyValue(ERPTransCols.PCost.ToString(), 0);
                        }
                        _erpHelper.CalculateAmountsByMargins(rowData);
                        DiscRateCalculation(rowData, pCost);
                        break;
                    // MRP: the MRP margin is taken against the landing cost. When the header
                    // CopyMRPToRSP box is ticked, RSP (TransRate) follows MRP, and the RSP margin
                    // and NetRSP are recomputed.
                    case "MRP":
                        decimal mrpMargin = _erpHelper.MRPMarginCalculation(prate, rowData.GetDecimalTValue(FCols.MRP.ToString()));
                        rowData.AssignKeyValue(ERPTransCols.MRPMargin.ToString(), mrpMargin);
                        if (this._configData._headerData.GetBooleanTValue(ERPTransCols.CopyMRPToRSP.ToString()))
                        {
                            rowData.AssignKeyValue(FCols.TransRate.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
                            decimal mrpM = _erpHelper.MRPMarginCalculation(rowData.GetDecimalTValue(FCols.LandingCost.ToString()), rowData.GetDecimalTValue(FCols.TransRate.ToString()));
                            rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), mrpM);
                            rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        }
                        break;
                    // MRPMargin: MRP is rebuilt as landing cost plus that percentage, so 200 at 25
                    // gives 250. A non-positive margin or landing cost sets MRP to 0. The copy to
                    // RSP then follows as in the MRP case.
                    case "MRPMargin":
                        decimal mrpM1 = rowData.GetDecimalTValue(ERPTransCols.MRPMargin.ToString());
                        if (mrpM1 > 0 && prate > 0)
                        {
                            decimal mrp = prate + prate * mrpM1 / 100;
                            rowData.AssignKeyValue(FCols.MRP.ToString(), mrp);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.MRP.ToString(), 0);
                        }
                        if (this._configData._headerData.GetBooleanTValue(ERPTransCols.CopyMRPToRSP.ToString()))
                        {
                            rowData.AssignKeyValue(FCols.TransRate.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
                            decimal rspm = _erpHelper.MRPMarginCalculation(rowData.GetDecimalTValue(FCols.LandingCost.ToString()), rowData.GetDecimalTValue(FCols.TransRate.ToString()));
                            rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), rspm);
                            rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        }
                        break;
                    // RSP: when an MRP is set, an RSP above it is not accepted and both RSP and
                    // its margin go to 0; for example, MRP 250 with RSP 260 clears them. Without
                    // an MRP, the margin is computed from any RSP. Every path ends with NetRSP set
                    // to RSP less RSPDisc.
                    case "RSP":
                        decimal m = 0;
                        if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            if (rowData.GetDecimalTValue(FCols.MRP.ToString()) >= rowData.GetDecimalTValue(FCols.TransRate.ToString()))
                            {
                                m = _erpHelper.RSPMarginCalculation(prate, rowData.GetDecimalTValue(FCols.TransRate.ToString()));
                                rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), m);
                            }
                            else
                            {
                                rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0);
                                rowData.AssignKeyValue(FCols.TransRate.ToString(), 0);
                            }
                        }
                        else
                        {
                            m = _erpHelper.RSPMarginCalculation(prate, rowData.GetDecimalTValue(FCols.TransRate.ToString()));
                            rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), m);
                        }
                        rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // RSPDiscRate: the discount amount is that percentage of RSP, so 10 on 250
                    // gives 25. An amount that reaches RSP is set to 0. When RSP is not positive,
                    // the existing RSPDisc is left as it is.
                    case "RSPDiscRate":
                        decimal rspRate = rowData.GetDecimalTValue(FCols.TransRate.ToString());
                        decimal rspDiscRate = rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString());
                        if (rspRate > 0)
                        {
                            decimal rspDisc = rspDiscRate * rspRate / 100;
                            if (rspDisc < rspRate)
                            {
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rspDisc);
                            }
                            else
                            {
                                rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), 0);
                            }
                        }
                        rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // RSPDisc: the rate is derived from the amount and RSP. A zero rate also
                    // clears the amount, which keeps the pair consistent before NetRSP is
                    // recomputed.
                    case "RSPDisc":
                        decimal discRate = _erpHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()), rowData.GetDecimalTValue(FCols.TransRate.ToString()));
                        rowData.AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), discRate);
                        if (discRate == 0)
                        {
                            rowData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), 0);
                        }
                        rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // DiscRate: the discount amount and PCost come from the rate and the landing
                    // cost captured above.
                    case "DiscRate":
                        DiscRateCalculation(rowData, pCost);
                        break;
                    // Disc: the discount rate is derived from DiscAmount against the Rate column,
                    // using the same helper as the RSP discount. A zero rate clears the amount;
                    // PCost, the margin amounts and NetRSP are then recalculated.
                    case "Disc":
                        decimal discRate1 = _erpHelper.RSPDiscRateCalculation(rowData.GetDecimalTValue(FCols.DiscAmount.ToString()), rowData.GetDecimalTValue(FCols.Rate.ToString()));
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), discRate1);
                        if (discRate1 == 0)
                        {
                            rowData.AssignKeyValue(FCols.DiscAmount.ToString(), 0);
                        }
                        _erpHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.LandingCost.ToString()), rowData.GetDecimalTValue(FCols.DiscAmount.ToString()), this._configData);
                        _erpHelper.CalculateAmountsByMargins(rowData);
                        rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // RSPMargin: RSP is rebuilt as landing cost plus the margin percentage and
                    // must not exceed a set MRP. For example, 200 at 20 gives 240, which is kept
                    // with MRP 250 but clears RSP and the margin with MRP 230. A non-positive
                    // margin or landing cost also clears both.
                    case "RSPMargin":
                        decimal rspMargin1 = rowData.GetDecimalTValue(ERPTransCols.RSPMargin.ToString());
                        if (rspMargin1 > 0 && prate > 0)
                        {
                            decimal rate = prate + prate * rspMargin1 / 100;
                            if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                            {
                                if (rowData.GetDecimalTValue(FCols.MRP.ToString()) >= rate)
                                {
                                    rowData.AssignKeyValue(FCols.TransRate.ToString(), rate);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0);
                                    rowData.AssignKeyValue(FCols.TransRate.ToString(), 0);
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(FCols.TransRate.ToString(), rate);
                            }

                        }
                        else
                        {
                            rowData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0);
                            rowData.AssignKeyValue(FCols.TransRate.ToString(), 0);
                        }
                        rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // WSP: only the WSP margin against the landing cost is updated.
                    case "WSP":
                        decimal wspMcty = _erpHelper.WSPMarginCalculation(prate, rowData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        rowData.AssignKeyValue(ERPTransCols.WSPMargin.ToString(), wspMcty);
                        break;
                    // WSPMargin: WSP is rebuilt as landing cost plus the percentage, so 200 at 15
                    // gives 230; it is 0 when either value is not positive.
                    case "WSPMargin":
                        decimal wspMcty1 = rowData.GetDecimalTValue(ERPTransCols.WSPMargin.ToString());
                        if (wspMcty1 > 0 && prate > 0)
                        {
                            decimal wsp = prate + prate * wspMcty1 / 100;
                            rowData.AssignKeyValue(ERPTransCols.WSP.ToString(), wsp);
                        }
                        else
                        {
                            rowData.AssignKeyValue(ERPTransCols.WSP.ToString(), 0);
                        }
                        break;
                    // TokenRate and TokenAmt exclude each other: a positive value in one clears
                    // the other.
                    case "TokenRate":
                        if (rowData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()) > 0)
                        {
                            rowData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), 0);
                        }
                        break;
                    case "TokenAmt":
                        if (rowData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()) > 0)
                        {
                            rowData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), 0);
                        }
                        break;
                }
            }
            // The balance is BCTotalQty less BCSizeTotalQty, so 10 and 7 give 3. It is refreshed
            // after every focus loss that has a column, header fields included.
            if (columnData != null)
            {
                _configData._headerData.AssignKeyValue(FCols.BCBalQty.ToString(),
                              _configData._headerData.GetDecimalTValue(FCols.BCTotalQty.ToString()) -
                              _configData._headerData.GetDecimalTValue(FCols.BCSizeTotalQty.ToString()));
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// The prate argument is the captured landing cost. When it is positive, DiscAmount becomes
        /// DiscRate percent of it, so 5 on 200 gives 10 and a PCost of 190; a discount that reaches
        /// the full cost is set to 0. The margin amounts and NetRSP are recalculated even when the
        /// cost is not positive.
        /// </summary>
        private void DiscRateCalculation(FTransDynamicData rowData,decimal prate)
        {
            decimal discRate = rowData.GetDecimalTValue(FCols.DiscRate.ToString());
            if (prate > 0)
            {
                decimal disc3 = discRate * prate / 100;
                if (disc3 < prate)
                {
                    rowData.AssignKeyValue(FCols.DiscAmount.ToString(), disc3);
                }
                else
                {
                    rowData.AssignKeyValue(FCols.DiscAmount.ToString(), 0);
                }
                rowData.AssignKeyValue(ERPTransCols.PCost.ToString(), rowData.GetDecimalTValue(FCols.LandingCost.ToString()) - rowData.GetDecimalTValue(FCols.DiscAmount.ToString()));
            }
            _erpHelper.CalculateAmountsByMargins(rowData);
            rowData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), rowData.GetDecimalTValue(FCols.TransRate.ToString()) - rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
        }

        /// <summary>
        /// Handles header check boxes only. Ticking CopyMRPToRSP copies MRP into RSP (TransRate) on
        /// every existing body row and recomputes each row's RSP margin against its landing cost;
        /// unticking leaves the rows unchanged.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                if (columnData.ColumnName == ERPTransCols.CopyMRPToRSP.ToString())
                {
                    if (this._configData._headerData.GetBooleanTValue(ERPTransCols.CopyMRPToRSP.ToString()))
                    {
                        List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                        if (bodyData != null && bodyData.Count() > 0)
                        {
                            for (int i = 0; bodyData.Count() > i; i++)
                            {
                                bodyData[i].AssignKeyValue(FCols.TransRate.ToString(), bodyData[i].GetDecimalTValue(FCols.MRP.ToString()));
                                decimal mrpM = _erpHelper.MRPMarginCalculation(bodyData[i].GetDecimalTValue(FCols.LandingCost.ToString()), bodyData[i].GetDecimalTValue(FCols.TransRate.ToString()));
                                bodyData[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), mrpM);
                            }
                        }
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Creates the next grid row through the designer and fills its RequestedQty from the
        /// parent row's "Party" value. A null row from the designer is passed back as null.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowData = _dh.NewRowData(bfd);
            if (rowData != null)
                rowData.AssignKeyValue(FCols.RequestedQty.ToString(), this._rowData.GetCMDTValue("Party"));
            return rowData;
        }

        /// <summary>
        /// Only the Delete context item is handled, by deleting through the designer; any other
        /// sender or caption returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null && item.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(item, this._configData, this, false);
                }
            }
            return null;
        }

        /// <summary>
        /// When the configuration helper reports a change, the dialog is closed and a new window is
        /// built from the same inputs. That constructor blocks in its own ShowDialog, so cwin and
        /// _configData are taken over only after the reopened dialog has closed.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ERPPVAddProductsWindow, this._configData, this))
            {
                cwin.Close();
                ERPPVAddProductsWindow reopened = new ERPPVAddProductsWindow(_rowData, _qty, this._sizesList, this._bodyColsList);
                cwin = reopened.cwin;
                this._configData = reopened._configData;
            }
        }

        /// <summary>
        /// Returns the default design without the user-role settings. The struct built without
        /// arguments has no context menu handler, so this design has no Delete item.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPPVBarcodeAddProductsDesign _barcode = new ERPPVBarcodeAddProductsDesign();
            return _barcode.GetBCAddProductsColumns(this._sizesList, this._bodyColsList);
        }

        /// <summary>
        /// Same default design as the configure button, with 600 by 900 filled in for any window
        /// dimension left at 0.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata = default;
            ERPPVBarcodeAddProductsDesign _barcode = new ERPPVBarcodeAddProductsDesign();
            configdata = _barcode.GetBCAddProductsColumns(this._sizesList, this._bodyColsList);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }

    /// <summary>
    /// Builds the layout definition: a header with the total quantity and the copy-MRP check box,
    /// and a body tab that combines selected parent columns with one column per size.
    /// </summary>
    public struct ERPPVBarcodeAddProductsDesign
    {
        /// <summary>
        /// Handler for the Delete item; it is null when the struct is created without arguments or
        /// from an object that is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public ERPPVBarcodeAddProductsDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetBCAddProductsColumns(List<CommonMstData> sizesList, List<TransColumnPropertiesData> bodyColsList)
        {
            FTransFeaturesData transConfig = new FTransFeaturesData(0);
            transConfig.DefaultVS = FVS.PV.ToString();

            // Two layout rows, for the header and the body grid, with heights of 20 and 80.
            transConfig.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            transConfig.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 80 });

            #region Header Fields

            HFD h = new HFD(0);
            h.address = FTabs.Header.ToString();
            h.RowDefinitions = 0;
            h.ColumnDefinitions = 0;
            // Each header field takes the current list count as its position, so the total
            // quantity is at 0 and the check box at 1.
            transConfig.HeaderColsList.Add(new BCROTotalQty(transConfig.HeaderColsList.Count(), h.address).colData);
            transConfig.HeaderColsList.Add(new ERPCopyMRPToRSP(transConfig.HeaderColsList.Count(), h.address).colData);

            transConfig.HfdList.Add(h);
            #endregion Header Fields

            #region Body
            BFD b = new BFD(1);
            b.TabName = "Add Products";
            b.address = FTabs.B1.ToString();
            b.RequiredFooter = (int)FRadioOptions.Enable;
            b.RowDefinitions = (int)FRadioOptions.Enable;
            b.RequiredDefaultRow = (int)FRadioOptions.Enable;
            b.SetGCMinHeight(400);

            if (this._iContextMenu != null)
            {
                CustomMenuItem menuItem1 = new CustomMenuItem(this._iContextMenu, "Delete");
                menuItem1.address = b.address;
                b._menuItemsList = new CustomMenuItem[1];
                b._menuItemsList[0] = menuItem1;
            }

            // The body starts with the FIAddProduct column; the parent columns are then filtered
            // in their original order.
            b.bodyColsList.Add(new FIAddProduct(0, "B1", false).colData);
            for (int i = 0; i < bodyColsList.Count(); i++)
            {
                TransColumnPropertiesData item = bodyColsList[i];
                // Editable parent columns are copied except LessQty, Batch and MRPWithVat; LessQty
                // is supplied instead by the size section as a computed total.
                if (!bodyColsList[i].IsReadOnly)
                {
                    if (!bodyColsList[i].ColumnName.Equals(FCols.LessQty.ToString()) &&
                            !bodyColsList[i].ColumnName.Equals(FCols.Batch.ToString()) &&
                            !bodyColsList[i].ColumnName.Equals(FCols.MRPWithVat.ToString()))
                        b.bodyColsList.Add(item);
                }
                // PCost and NetRSP are added by name even when read-only, so the calculated
                // results appear in the grid.
                if (bodyColsList[i].ColumnName.Equals(ERPTransCols.PCost.ToString()) || bodyColsList[i].ColumnName.Equals(ERPTransCols.NetRSP.ToString()))
                    b.bodyColsList.Add(item);
                // The size columns and their LessQty total are inserted right after the eighth
                // parent column (index 7) has been handled. With fewer than eight parent columns,
                // they are not added.
                if (i == 7)
                {
                    b.bodyColsList.AddRange(this.AddSizesToDesign(b.bodyColsList.Count(), b.address, sizesList));
                }

            }

            // Positions are renumbered 0 to n-1 in list order, replacing those set earlier. Copied
            // parent columns are the same objects as in the caller's list, so their Position
            // changes there as well.
            for (int i = 0; i < b.bodyColsList.Count(); i++)
            {
                b.bodyColsList[i].Position = i;
            }
            transConfig.BfdList.Add(b);
            #endregion Body

            return transConfig;
        }

        /// <summary>
        /// Returns one decimal column per size, followed by a read-only, required LessQty whose
        /// formula adds them. An empty size list gives no columns at all, not even LessQty.
        /// </summary>
        private List<TransColumnPropertiesData> AddSizesToDesign(int position, string address, List<CommonMstData> sizescmdList)
        {
            List<TransColumnPropertiesData> cols = new List<TransColumnPropertiesData>();
            if (sizescmdList.Count > 0)
            {
                string formulaStr = string.Empty;
                for (int i = 0; i < sizescmdList.Count(); i++)
                {
                    TransColumnPropertiesData col = new TransColumnPropertiesData();
                    // Names derive from the size name, so size M becomes column SizeMId with the
                    // caption Size M.
                    col.ColumnName = "Size" + sizescmdList[i].Name + "Id";
                    col.DataType = FDataTypes.Decimal.ToString();
                    col.Caption = "Size " + sizescmdList[i].Name;
                    // Positions continue from the given start, so a start of 9 gives 10, 11 and so
                    // on; the caller renumbers them afterwards.
                    col.Position = (position += 1);
                    col.Address = address;
                    col.Width = 100;
                    // Builds the sum formula; for example, sizes S, M and L give
                    // SizeSId+SizeMId+SizeLId.
                    if (string.IsNullOrEmpty(formulaStr))
                    {
                        formulaStr = col.ColumnName;
                    }
                    else
                    {
                        formulaStr = formulaStr + "+" + col.ColumnName;
                    }
                    cols.Add(col);
                }

                TransColumnPropertiesData QtyCol = new TransColumnPropertiesData();
                QtyCol.ColumnName = FCols.LessQty.ToString();
                QtyCol.DataType = FDataTypes.Decimal.ToString();
                QtyCol.Position = (position += 1);
                QtyCol.Address = address;
                QtyCol.Width = 100;
                // LessQty holds the row's total over its sizes, and OKCLickValidation compares the
                // sum of these totals with the header quantity.
                QtyCol.FormulaNew = formulaStr;
                QtyCol.IsReadOnly = true;
                QtyCol.IsRequired = true;
                cols.Add(QtyCol);
            }
            return cols;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            int hfdCount = configData.HfdList.Count();
            int bfdCount = configData.BfdList.Count;

            return list;
        }
    }
}
