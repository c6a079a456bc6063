/*
 * Shows a modal sub-window that turns one parent row into body rows, one per size or one per
 * colour and size, and then spreads purchase rate, purchase cost, MRP, RSP, WSP and token values
 * across those rows. The constructor loads the design, applies role configuration, seeds the
 * header total quantity from the parent row and then blocks in ShowDialog. Header buttons route
 * through ButtonProcess. Generate fills sizesList and the grid, and the rate methods later read
 * sizesList as the order of sizes. Header field edits are recalculated in LostKeyboardFocus. OK
 * closes the window only when header and body validation pass and the grid quantity sum equals the
 * seeded total.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner.Rules;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Overrides the base transaction hooks (MenuItemClick, ButtonProcess, LostKeyboardFocus and
    /// the config button handlers). _configData and _fdh are used throughout but are not declared
    /// in this class, so they are reached through FusilBaseTrans. GetConfigData is the public entry
    /// that rebuilds the window after a saved layout change. Every rate method reads the header
    /// values in _configData._headerData and writes the rows of the B1 body grid, so header edits
    /// take effect on rows only when a calculate button is pressed.
    /// </summary>
    public class ERPGarmentsAddProductsWindow : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        /// <summary>
        /// Created once in ConstructorProcess. btnOk_Click sets OKClicked to true just before
        /// closing it, so a holder of this instance can read cwin.OKClicked after ShowDialog
        /// returns to tell an OK close from a Close-button close.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// The parent row this window expands. Three values are read from it: fQty seeds the
        /// required total quantity, the iRate column becomes each generated row's Item, and
        /// StockingStatusId decides the IsRestricted flag on each generated row.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// The parent grid's rows. Only the last entry is read, and only when CopyLastRow is set.
        /// The same collection is passed again when GetConfigData reopens the window, so the
        /// reopened window copies from the same source.
        /// </summary>
        private ObservableCollection<FTransDynamicData> _copyBodyDataSource;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// The sizes between the chosen From and To sizes, replaced on each Generate. The RoleId of
        /// each entry serves as that size's sequence number, and every rate method compares row
        /// sizes against the base size through these RoleId values, so the rate buttons depend on
        /// Generate having filled this list.
        /// </summary>
        private List<CommonMstData> sizesList;
        /// <summary>
        /// Supplies the margin, discount-rate and purchase-cost calculations that the rate methods
        /// and LostKeyboardFocus call; their formulas live in ERPTransHelper.
        /// </summary>
        private ERPTransHelper _erpHelper;
        /// <summary>
        /// Shows the error box raised when an increment or decrement is entered without a base
        /// size.
        /// </summary>
        private MSGHelper _msgh;

        /// <summary>
        /// All setup, including ShowDialog, happens in ConstructorProcess, so the constructor
        /// returns only after ShowDialog returns.
        /// </summary>
        public ERPGarmentsAddProductsWindow(FTransDynamicData rowData, ObservableCollection<FTransDynamicData> copyBodyDataSource)
        {
            this.ConstructorProcess(rowData, copyBodyDataSource);
        }

        /// <summary>
        /// The steps depend on their order. The design is loaded, then the role configuration is
        /// applied, then values are seeded into the header, then the window is built and sized, and
        /// handlers are attached last before the window is shown. Each later step reads _configData
        /// as replaced by the earlier ones.
        /// </summary>
        void ConstructorProcess(FTransDynamicData rowData, ObservableCollection<FTransDynamicData> copyBodyDataSource)
        {
            _rowData = rowData;
            _copyBodyDataSource = copyBodyDataSource;
            _dh = new FusilTransDesigner(this);
            ERPGarmentsBarcodeAddProductsDesign _configDesign = new ERPGarmentsBarcodeAddProductsDesign(this);
            _configData = _configDesign.GetBCAddProductsColumns();

            // ApplyConfiguration receives this list through _configData, so a design that returns
            // no screen functionality is given an empty list before the call instead of passing
            // null.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            // The result replaces _configData entirely. Everything after this line, including the
            // header design and the window size, uses the role-adjusted copy for the logged-in
            // user's config role.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPGarmentsAddProductsDesign), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);

            // Seeds BCTotalQty with the parent row's fQty. OKCLickValidation later requires the
            // grid's Qty sum to equal this value exactly. For example, a parent quantity of 12
            // with four sizes at 3 each passes.
            _configData._headerData.AssignKeyValue(ERPTransCols.BCTotalQty.ToString(), rowData.GetDecimalTValue(FCols.fQty.ToString()));
            // The header layout comes from the configured data, with OK and Close as the two
            // buttons and Size Details as the caption.
            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "OK", "Close", "Size Details ", false, this);

            // When the CopyLastRow option is set in the header, the attributes of the parent
            // grid's last row are pre-filled so the user does not re-enter them.
            if (_configData._headerData.GetBooleanTValue(ERPTransCols.CopyLastRow.ToString()))
            {
                this.BodyLastRowAttributiesFillingProcess();
            }

            // Zero dimensions from the configuration are replaced with 700 by 1100 before they are
            // applied to the window.
            _configData = this.SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            // Both handlers must be attached before ShowDialog, because code after ShowDialog runs
            // only once the window has closed. Attaching them later would miss the Loaded event
            // and every OK click.
            cwin.Loaded += new RoutedEventHandler(cwin_Loaded);
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
            cwin.ShowDialog();
        }

        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once the window is loaded, so the first configured header control can take
            // focus after the controls exist.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Treats a zero height or width as unset and fills only that dimension. For example,
        /// height 0 and width 900 become 700 by 900. The same object is changed in place and also
        /// returned.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 700;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1100;
            }

            return configdata;
        }

        /// <summary>
        /// Copies fabric, pattern, season, colour search, online, stocking status, discontinue and
        /// colour from the parent grid's last row into the header, so a new batch starts with the
        /// previous row's attributes. A null or empty source leaves the header unchanged.
        /// </summary>
        private void BodyLastRowAttributiesFillingProcess()
        {
            if (_copyBodyDataSource != null && _copyBodyDataSource.Count > 0)
            {
                // The last row is at Count - 1. The Count > 0 check above keeps this index from
                // being -1.
                FTransDynamicData CopiedLastRowData = _copyBodyDataSource[_copyBodyDataSource.Count - 1];
                if (CopiedLastRowData != null)
                {
                    _configData._headerData.AssignKeyValue(FCols.Fabric.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Fabric.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Pattern.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Pattern.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Season.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Season.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.ColSearch.ToString(), CopiedLastRowData.GetCMDTValue(FCols.ColSearch.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Online.ToString(), CopiedLastRowData.GetStringTValue(FCols.Online.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.StockingStatus.ToString(), CopiedLastRowData.GetStringTValue(FCols.StockingStatus.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Discontinue.ToString(), CopiedLastRowData.GetStringTValue(FCols.Discontinue.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Colour.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Colour.ToString()));
                    // FromSize and ToSize both take the last row's Size, so pressing Generate
                    // without changing them produces a range that starts and ends at that one
                    // size.
                    _configData._headerData.AssignKeyValue(ERPTransCols.FromSize.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Size.ToString()));
                    _configData._headerData.AssignKeyValue(ERPTransCols.ToSize.ToString(), CopiedLastRowData.GetCMDTValue(FCols.Size.ToString()));
                }
            }
        }

        /// <summary>
        /// Handles only a context menu item whose header equals Delete, passing it to the row
        /// delete process and returning that result. Any other sender, a null sender or a sender
        /// that is not a CustomMenuItem returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                if (mi != null && mi.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(mi, _configData, this, false);
                }
            }
            return null;
        }

        /// <summary>
        /// The checks run in order: header validation, then body validation, then the quantity
        /// total. The window is marked OK and closed only if all three pass. Any failure returns
        /// with the window still open and nothing changed here.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                if (new FusilTransValidationHelper().BodyValidation(_configData))
                {
                    if (OKCLickValidation())
                    {
                        cwin.OKClicked = true;
                        cwin.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Compares the header BCTotalQty, seeded from the parent fQty, with the sum of the Qty
        /// column in the B1 grid. Equality is exact. For example, a total of 10 against five rows
        /// of 2 returns true, while five rows of 3 (sum 15) returns false and keeps the window
        /// open.
        /// </summary>
        bool OKCLickValidation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_configData._headerData.GetDecimalTValue(ERPTransCols.BCTotalQty.ToString()) == _dexph.GetSumValue(bfd, FCols.Qty.ToString()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatches the header buttons by column name, and handles the MBAdd button on non-header
        /// addresses through the manual barcode process. Unknown names do nothing here. In every
        /// case, including a null columnData, the base ButtonProcess result is what gets returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Header controls have addresses starting with H. Only those reach the calculation
                // switch.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Generate":
                            {
                                DataAddToBodyProcess();
                            }
                            break;
                        // The purchase rate button also refreshes purchase cost, so PCost on each
                        // row follows a change to the header Rate or Disc without a separate
                        // button.
                        case "PRateCalculate":
                            {
                                PRateCalculation();
                                PCostCalculation();
                            }
                            break;
                        case "RSPCalculate":
                            {
                                SRateCalculation();
                            }
                            break;
                        case "WSPCalculate":
                            {
                                WSPCalculation();
                            }
                            break;
                        case "MRPCalculate":
                            {
                                MRPCalculation();
                            }
                            break;
                        case "TokenCalculate":
                            {
                                TokenCalculate();
                            }
                            break;
                        case "AllCalculate":
                            {
                                AllCalculation();
                            }
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.ColumnName == "MBAdd")
                {
                    // Runs only when the column is not a header column, and receives the clicked
                    // row together with the configuration.
                    new ERPCalculationHelper().ERPManualBarcodeProcess(rowData, _configData);
                }
            }
            // Called after any handling above, so base behaviour runs for every button, handled or
            // not.
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Runs every rate step in a fixed order. SRateCalculation runs before MRPCalculation, so
        /// its RSP cap uses the row MRP values that were present before this MRP pass. When
        /// CopyMRPToRSP is set, MRPCalculation runs SRateCalculation again against the new MRPs.
        /// </summary>
        private void AllCalculation()
        {
            PRateCalculation();
            PCostCalculation();
            SRateCalculation();
            WSPCalculation();
            MRPCalculation();
            TokenCalculate();
        }

        /// <summary>
        /// Copies the header TokenRate and TokenAmt unchanged onto every B1 row, then refreshes the
        /// grid summary. There is no size stepping and no rounding. An empty or null grid returns
        /// before anything is written.
        /// </summary>
        private void TokenCalculate()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal TokenRate = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString());
            decimal TokenAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }
            else
            {
                for (int i = 0; i < bodySource.Count(); i++)
                {
                    bodySource[i].AssignKeyValue(ERPTransCols.TokenRate.ToString(), TokenRate);
                    bodySource[i].AssignKeyValue(ERPTransCols.TokenAmt.ToString(), TokenAmt);
                }
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        /// <summary>
        /// Sets each row's MRP from the header MRP, stepping by size around the base size, then
        /// stores each row's margin against its own Rate. For example, with base M (sequence 2),
        /// rows S, M, L, XL, header MRP 500, increment 50 and decrement 30, the rows become S 470,
        /// M 500, L 550 and XL 600, before rounding. A negative increment or decrement matches none
        /// of the three passes below, so no row is written.
        /// </summary>
        private void MRPCalculation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal IncrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.MRPIncBy.ToString());
            decimal DecrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.MRPDecBy.ToString());
            CommonMstData BaseSize = _configData._headerData.GetCMDTValue(ERPTransCols.BaseSize.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }

            // The base size's RoleId is its sequence number. It stays 0 when sizesList is empty or
            // does not contain the chosen base size, and then every row with a positive sequence
            // counts as above the base.
            int BaseSizeSequenceNo = 0;
            if (sizesList != null && sizesList.Count > 0)
            {
                List<CommonMstData> BaseSizeList = sizesList.Where(x => x.Id.Equals(BaseSize.Id)).ToList();
                if (BaseSizeList != null && BaseSizeList.Count > 0)
                {
                    BaseSizeSequenceNo = BaseSizeList[0].RoleId;
                }
            }

            decimal GeneratedValueForAll = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
            decimal margin = 0;
            // The increment pass walks the rows in grid order. Each row above the base adds one
            // more step to a running value carried over from the previous such row. Rows at or
            // below the base get the plain header MRP.
            if ((BaseSize.Id > 0) && IncrementAmt > 0)
            {
                decimal IncrementTempRateValue = GeneratedValueForAll;
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    int bodyListSequenceNo = 0;
                    // A row whose size is not found in sizesList keeps sequence 0, so it falls
                    // into the at-or-below-base branch.
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo > BaseSizeSequenceNo)
                    {
                        IncrementTempRateValue = IncrementTempRateValue + IncrementAmt;
                        SetRounoffForBarcodeRates(FCols.MRP.ToString(), IncrementTempRateValue, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.MRP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.MRPMargin.ToString(), margin);
                    }
                    else if (bodyListSequenceNo <= BaseSizeSequenceNo)
                    {
                        SetRounoffForBarcodeRates(FCols.MRP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.MRP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.MRPMargin.ToString(), margin);
                    }
                }
            }

            // The decrement pass walks the rows from last to first. Each row below the base
            // subtracts one more step from a running value. The loop stops through the i < 0
            // break, not through its own condition.
            if ((BaseSize.Id > 0) && DecrementAmt > 0)
            {
                decimal DecrementTempRateValue = GeneratedValueForAll;
                for (int i = bodySource.Count - 1; i < bodySource.Count(); i--)
                {
                    if (i < 0)
                    {
                        break;
                    }

                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    // Rows above the base are skipped in this pass. When both steps are set, they
                    // keep what the increment pass gave them, while base and below-base rows are
                    // overwritten here.
                    if (bodyListSequenceNo < BaseSizeSequenceNo)
                    {
                        DecrementTempRateValue = DecrementTempRateValue - DecrementAmt;
                        // SetRounoffForBarcodeRates writes nothing when the value is zero or less.
                        // A decrement that drives the running value to zero or below therefore
                        // leaves that row's MRP as it was, and the margin is then taken from the
                        // old MRP.
                        SetRounoffForBarcodeRates(FCols.MRP.ToString(), DecrementTempRateValue, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.MRP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.MRPMargin.ToString(), margin);
                    }
                    else if (bodyListSequenceNo == BaseSizeSequenceNo)
                    {
                        SetRounoffForBarcodeRates(FCols.MRP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.MRP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.MRPMargin.ToString(), margin);
                    }
                }
            }

            // With no increment and no decrement, every row gets the header MRP regardless of size
            // or base size.
            if (IncrementAmt == 0 && DecrementAmt == 0)
            {
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    SetRounoffForBarcodeRates(FCols.MRP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                    margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.MRP.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.MRPMargin.ToString(), margin);
                }
            }

            // With a positive step and no base size, none of the passes above ran and the rows are
            // unchanged. Only the error box appears, and the copy to RSP in the else branch is
            // skipped.
            if (BaseSize.Id == 0 && (IncrementAmt > 0 || DecrementAmt > 0))
            {
                _msgh.MessageBox(MessageType.Error, "Increment, Decrement will calculate on Base size. Base Size required.");
            }
            else if (_configData._headerData.GetBooleanTValue(ERPTransCols.CopyMRPToRSP.ToString()))
            {
                // Copies the header MRP into RSP, recomputes the header RSP margin from the header
                // Rate, and copies the MRP steps into the RSP steps. The SRateCalculation call
                // then spreads RSP over the rows with the same stepping as MRP.
                _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()));
                decimal marginPercent = _erpHelper.MRPMarginCalculation(_configData._headerData.GetDecimalTValue(FCols.Rate.ToString()), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), marginPercent);
                _configData._headerData.AssignKeyValue(ERPTransCols.RSPIncBy.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.MRPIncBy.ToString()));
                _configData._headerData.AssignKeyValue(ERPTransCols.RSPDecBy.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.MRPDecBy.ToString()));

                this.SRateCalculation();
            }

            // Refreshes the grid summary after all row writes, including any writes made by the
            // nested RSP pass.
            _dexph.UpdateBodySummaryData(bfd);
        }

        /// <summary>
        /// Repeats the MRP stepping for the wholesale price. It reads the header WSP and the WSP
        /// increment and decrement, writes WSP on each row and stores WSPMargin from the same
        /// margin calculation that MRP uses. There is no copy step and no cap.
        /// </summary>
        private void WSPCalculation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal IncrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.WSPIncBy.ToString());
            decimal DecrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.WSPDecBy.ToString());
            CommonMstData BaseSize = _configData._headerData.GetCMDTValue(ERPTransCols.BaseSize.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }

            int BaseSizeSequenceNo = 0;
            if (sizesList != null && sizesList.Count > 0)
            {
                List<CommonMstData> BaseSizeList = sizesList.Where(x => x.Id.Equals(BaseSize.Id)).ToList();
                if (BaseSizeList != null && BaseSizeList.Count > 0)
                {
                    BaseSizeSequenceNo = BaseSizeList[0].RoleId;
                }
            }

            // The header WSP is the value that base-size rows receive, and it is the starting
            // point for both running values.
            decimal GeneratedValueForAll = _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString());
            decimal margin = 0;
            if ((BaseSize.Id > 0) && IncrementAmt > 0)
            {
                decimal IncrementTempRateValue = GeneratedValueForAll;
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo > BaseSizeSequenceNo)
                    {
                        IncrementTempRateValue = IncrementTempRateValue + IncrementAmt;
                        SetRounoffForBarcodeRates(ERPTransCols.WSP.ToString(), IncrementTempRateValue, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.WSPMargin.ToString(), margin);
                    }
                    else if (bodyListSequenceNo <= BaseSizeSequenceNo)
                    {
                        SetRounoffForBarcodeRates(ERPTransCols.WSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.WSPMargin.ToString(), margin);
                    }
                }
            }

            if ((BaseSize.Id > 0) && DecrementAmt > 0)
            {
                decimal DecrementTempRateValue = GeneratedValueForAll;
                for (int i = bodySource.Count - 1; i < bodySource.Count(); i--)
                {
                    if (i < 0)
                    {
                        break;
                    }

                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo < BaseSizeSequenceNo)
                    {
                        DecrementTempRateValue = DecrementTempRateValue - DecrementAmt;
                        SetRounoffForBarcodeRates(ERPTransCols.WSP.ToString(), DecrementTempRateValue, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.WSPMargin.ToString(), margin);
                    }
                    else if (bodyListSequenceNo == BaseSizeSequenceNo)
                    {
                        SetRounoffForBarcodeRates(ERPTransCols.WSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.WSPMargin.ToString(), margin);
                    }
                }
            }

            if (IncrementAmt == 0 && DecrementAmt == 0)
            {
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    SetRounoffForBarcodeRates(ERPTransCols.WSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                    margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(ERPTransCols.WSP.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.WSPMargin.ToString(), margin);
                }
            }

            // The message is shown after the passes. With a positive step and no base size, no
            // pass wrote any row, so the rows keep their earlier WSP.
            if (BaseSize.Id == 0)
            {
                if (IncrementAmt > 0 || DecrementAmt > 0)
                {
                    _msgh.MessageBox(MessageType.Error, "Increment, Decrement will calculate on Base size. Base Size required.");
                }
            }

            _dexph.UpdateBodySummaryData(bfd);
        }

        /// <summary>
        /// Spreads the header RSP over the rows with the same base-size stepping as MRP, but caps
        /// it by each row's MRP. When a row has a positive MRP and the computed RSP is above it,
        /// that row's RSP and RSPMargin are set to 0. Rows with no MRP take the RSP uncapped. The
        /// header RSP discount rate and amount are copied onto each row.
        /// </summary>
        private void SRateCalculation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal IncrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPIncBy.ToString());
            decimal DecrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDecBy.ToString());
            CommonMstData BaseSize = _configData._headerData.GetCMDTValue(ERPTransCols.BaseSize.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }

            int BaseSizeSequenceNo = 0;
            if (sizesList != null && sizesList.Count > 0)
            {
                List<CommonMstData> BaseSizeList = sizesList.Where(x => x.Id.Equals(BaseSize.Id)).ToList();
                if (BaseSizeList != null && BaseSizeList.Count > 0)
                {
                    BaseSizeSequenceNo = BaseSizeList[0].RoleId;
                }
            }

            decimal GeneratedValueForAll = _configData._headerData.GetDecimalTValue(FCols.RSP.ToString());
            decimal margin = 0;
            if ((BaseSize.Id > 0) && IncrementAmt > 0)
            {
                decimal IncrementTempRateValue = GeneratedValueForAll;
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    // Row above the base: the running value grows by one step. For example, with
                    // header RSP 400, step 40 and row MRP 430, the first row above the base
                    // becomes 440, which exceeds 430, so that row's RSP and margin are zeroed.
                    if (bodyListSequenceNo > BaseSizeSequenceNo)
                    {
                        IncrementTempRateValue = IncrementTempRateValue + IncrementAmt;

                        if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) >= IncrementTempRateValue)
                            {
                                SetRounoffForBarcodeRates(FCols.RSP.ToString(), IncrementTempRateValue, _configData._headerData, bodySource[i]);
                                margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                            }
                            else
                            {
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                bodySource[i].AssignKeyValue(FCols.RSP.ToString(), 0m);
                            }
                        }
                        else
                        {
                            // Without a positive row MRP there is nothing to cap against, so the
                            // stepped value is written through the rounding rules.
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), IncrementTempRateValue, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                    }
                    else if (bodyListSequenceNo <= BaseSizeSequenceNo)
                    {
                        if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            // For rows at or below the base, this compares the row MRP against the
                            // header RSP that is then assigned.
                            if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) >= GeneratedValueForAll)
                            {
                                SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                                margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                            }
                            else
                            {
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                bodySource[i].AssignKeyValue(FCols.RSP.ToString(), 0m);
                            }
                        }
                        else
                        {
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                    }

                    // The discount values are copied from the header on every row of this pass,
                    // whichever branch set the RSP.
                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                }
            }

            if ((BaseSize.Id > 0) && DecrementAmt > 0)
            {
                // The running value starts at the header RSP and drops by one step for each
                // below-base row met while walking backward from the last row.
                decimal DecrementTempRateValue = GeneratedValueForAll;
                for (int i = bodySource.Count - 1; i < bodySource.Count(); i--)
                {
                    if (i < 0)
                    {
                        break;
                    }

                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo < BaseSizeSequenceNo)
                    {
                        DecrementTempRateValue = DecrementTempRateValue - DecrementAmt;
                        if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) >= DecrementTempRateValue)
                            {
                                SetRounoffForBarcodeRates(FCols.RSP.ToString(), DecrementTempRateValue, _configData._headerData, bodySource[i]);
                                margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                            }
                            else
                            {
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                bodySource[i].AssignKeyValue(FCols.RSP.ToString(), 0m);
                            }
                        }
                        else
                        {
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), DecrementTempRateValue, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                    }
                    else if (bodyListSequenceNo == BaseSizeSequenceNo)
                    {
                        if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) >= GeneratedValueForAll)
                            {
                                SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                                margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                            }
                            else
                            {
                                bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                bodySource[i].AssignKeyValue(FCols.RSP.ToString(), 0m);
                            }
                        }
                        else
                        {
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                    }

                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                    // NetRSP is RSP minus the RSP discount on the row. It is read after the RSP
                    // was written, so a zeroed RSP with a 20 discount gives a NetRSP of -20.
                    bodySource[i].AssignKeyValue(ERPTransCols.NetRSP.ToString(), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()) - bodySource[i].GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));

                }
            }

            // Flat path. Every row gets the header RSP. A row whose positive MRP is below the
            // header RSP is still given it when a rounding option is chosen in the header, and is
            // zeroed otherwise.
            if (IncrementAmt == 0 && DecrementAmt == 0)
            {
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) > 0)
                    {
                        if (bodySource[i].GetDecimalTValue(FCols.MRP.ToString()) >= GeneratedValueForAll)
                        {
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                        else if ((_configData._headerData.GetCMDTValue(ERPTransCols.RoundoffBarcodeRates.ToString()).Id > 0))
                        {
                            SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                            margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                        }
                        else
                        {
                            bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                            bodySource[i].AssignKeyValue(FCols.RSP.ToString(), 0m);
                        }
                    }
                    else
                    {
                        SetRounoffForBarcodeRates(FCols.RSP.ToString(), GeneratedValueForAll, _configData._headerData, bodySource[i]);
                        margin = _erpHelper.MRPMarginCalculation(bodySource[i].GetDecimalTValue(FCols.Rate.ToString()), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()));
                        bodySource[i].AssignKeyValue(ERPTransCols.RSPMargin.ToString(), margin);
                    }

                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                    bodySource[i].AssignKeyValue(ERPTransCols.NetRSP.ToString(), bodySource[i].GetDecimalTValue(FCols.RSP.ToString()) - bodySource[i].GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                }
            }

            if (BaseSize.Id == 0)
            {
                if (IncrementAmt > 0 || DecrementAmt > 0)
                {
                    _msgh.MessageBox(MessageType.Error, "Increment, Decrement will calculate on Base size. Base Size required.");
                }
            }

            _dexph.UpdateBodySummaryData(bfd);
        }

        /// <summary>
        /// Spreads the header purchase Rate over the rows with the same base-size stepping as MRP,
        /// writing Rate directly without rounding. The header DiscRate and Disc are copied onto
        /// each visited row. The MRP, RSP and WSP margin calculations read this row Rate, so
        /// running this first gives them the new rates.
        /// </summary>
        private void PRateCalculation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal IncrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.PRateIncBy.ToString());
            decimal DecrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.PRateDecBy.ToString());
            CommonMstData BaseSize = _configData._headerData.GetCMDTValue(ERPTransCols.BaseSize.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }

            int BaseSizeSequenceNo = 0;
            if (sizesList != null && sizesList.Count > 0)
            {
                List<CommonMstData> BaseSizeList = sizesList.Where(x => x.Id.Equals(BaseSize.Id)).ToList();
                if (BaseSizeList != null && BaseSizeList.Count > 0)
                {
                    BaseSizeSequenceNo = BaseSizeList[0].RoleId;
                }
            }

            decimal GeneratedValueForAll = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
            if ((BaseSize.Id > 0) && IncrementAmt > 0)
            {
                decimal IncrementTempRateValue = GeneratedValueForAll;
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo > BaseSizeSequenceNo)
                    {
                        IncrementTempRateValue = IncrementTempRateValue + IncrementAmt;
                        // Rate is assigned directly, so zero or negative results from the steps
                        // are written as they are, unlike the barcode rates, which go through
                        // SetRounoffForBarcodeRates.
                        bodySource[i].AssignKeyValue(FCols.Rate.ToString(), IncrementTempRateValue);
                    }
                    else if (bodyListSequenceNo <= BaseSizeSequenceNo)
                    {
                        bodySource[i].AssignKeyValue(FCols.Rate.ToString(), GeneratedValueForAll);
                    }

                    // The discount is copied as a fixed amount and a rate from the header, not
                    // recomputed against the stepped row rate.
                    bodySource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscRate.ToString()));
                    bodySource[i].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
                }
            }

            if ((BaseSize.Id > 0) && DecrementAmt > 0)
            {
                decimal DecrementTempRateValue = GeneratedValueForAll;
                for (int i = bodySource.Count - 1; i < bodySource.Count(); i--)
                {
                    if (i < 0)
                    {
                        break;
                    }

                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo < BaseSizeSequenceNo)
                    {
                        DecrementTempRateValue = DecrementTempRateValue - DecrementAmt;
                        bodySource[i].AssignKeyValue(FCols.Rate.ToString(), DecrementTempRateValue);
                    }
                    else if (bodyListSequenceNo == BaseSizeSequenceNo)
                    {
                        bodySource[i].AssignKeyValue(FCols.Rate.ToString(), GeneratedValueForAll);
                    }

                    bodySource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscRate.ToString()));
                    bodySource[i].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
                }
            }

            if (IncrementAmt == 0 && DecrementAmt == 0)
            {
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    bodySource[i].AssignKeyValue(FCols.Rate.ToString(), GeneratedValueForAll);
                    bodySource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.DiscRate.ToString()));
                    bodySource[i].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
                }
            }

            if (BaseSize.Id == 0)
            {
                if (IncrementAmt > 0 || DecrementAmt > 0)
                {
                    _msgh.MessageBox(MessageType.Error, "Increment, Decrement will calculate on Base size. Base Size required.");
                }
            }

            _dexph.UpdateBodySummaryData(bfd);
        }

        /// <summary>
        /// Sets each row's PCost from the header Rate minus the header Disc, using the
        /// purchase-rate increment and decrement with the same base-size stepping. No discount
        /// fields are written here and no rounding applies.
        /// </summary>
        private void PCostCalculation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodySource = _dexph.GetBodyDataSource(bfd);
            decimal IncrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.PRateIncBy.ToString());
            decimal DecrementAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.PRateDecBy.ToString());
            CommonMstData BaseSize = _configData._headerData.GetCMDTValue(ERPTransCols.BaseSize.ToString());
            if (bodySource == null || bodySource.Count() <= 0)
            {
                return;
            }

            int BaseSizeSequenceNo = 0;
            if (sizesList != null && sizesList.Count > 0)
            {
                List<CommonMstData> BaseSizeList = sizesList.Where(x => x.Id.Equals(BaseSize.Id)).ToList();
                if (BaseSizeList != null && BaseSizeList.Count > 0)
                {
                    BaseSizeSequenceNo = BaseSizeList[0].RoleId;
                }
            }
            // The base cost is the header Rate less the header discount amount. For example, Rate
            // 400 and Disc 40 give 360, and with increment 20 the sizes above the base become 380,
            // 400 and so on.
            decimal GeneratedValueForAll = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) - _configData._headerData.GetDecimalTValue(FCols.Disc.ToString());
            if ((BaseSize.Id > 0) && IncrementAmt > 0)
            {
                decimal IncrementTempRateValue = GeneratedValueForAll;
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo > BaseSizeSequenceNo)
                    {
                        IncrementTempRateValue = IncrementTempRateValue + IncrementAmt;
                        bodySource[i].AssignKeyValue(ERPTransCols.PCost.ToString(), IncrementTempRateValue);
                    }
                    else if (bodyListSequenceNo <= BaseSizeSequenceNo)
                    {
                        bodySource[i].AssignKeyValue(ERPTransCols.PCost.ToString(), GeneratedValueForAll);
                    }
                }
            }

            if ((BaseSize.Id > 0) && DecrementAmt > 0)
            {
                decimal DecrementTempRateValue = GeneratedValueForAll;
                for (int i = bodySource.Count - 1; i < bodySource.Count(); i--)
                {
                    if (i < 0)
                    {
                        break;
                    }

                    int bodyListSequenceNo = 0;
                    List<CommonMstData> matchingSizes = sizesList.Where(x => x.Id.Equals(bodySource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                    if (matchingSizes != null && matchingSizes.Count > 0)
                    {
                        bodyListSequenceNo = matchingSizes[0].RoleId;
                    }

                    if (bodyListSequenceNo < BaseSizeSequenceNo)
                    {
                        DecrementTempRateValue = DecrementTempRateValue - DecrementAmt;
                        bodySource[i].AssignKeyValue(ERPTransCols.PCost.ToString(), DecrementTempRateValue);
                    }
                    else if (bodyListSequenceNo == BaseSizeSequenceNo)
                    {
                        bodySource[i].AssignKeyValue(ERPTransCols.PCost.ToString(), GeneratedValueForAll);
                    }
                }
            }

            if (IncrementAmt == 0 && DecrementAmt == 0)
            {
                for (int i = 0; bodySource.Count() > i; i++)
                {
                    bodySource[i].AssignKeyValue(ERPTransCols.PCost.ToString(), GeneratedValueForAll);
                }
            }

            if (BaseSize.Id == 0)
            {
                if (IncrementAmt > 0 || DecrementAmt > 0)
                {
                    _msgh.MessageBox(MessageType.Error, "Increment, Decrement will calculate on Base size. Base Size required.");
                }
            }

            _dexph.UpdateBodySummaryData(bfd);
        }

        /// <summary>
        /// Writes beforeRoundOffValue into the row member named by finalAmountMenmber after
        /// applying the header's rounding choice. The choice is taken from the RoundoffBarcodeRates
        /// Id: 1 rounds to tens, 2 to the value ending in 5, 3 to the value ending in 9, and any
        /// other Id writes the value unrounded.
        /// </summary>
        private void SetRounoffForBarcodeRates(string finalAmountMenmber, decimal beforeRoundOffValue, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            // A zero or negative value writes nothing, so the row keeps its previous amount in
            // that member.
            if (beforeRoundOffValue > 0)
            {
                CommonMstData RoundoffBarcodeRates = new CommonMstData();
                // The key is checked first so a header without a rounding choice does not get read
                // for a missing entry. The freshly created CommonMstData is switched on in that
                // case.
                if ((headerData._MyDict.ContainsKey(ERPTransCols.RoundoffBarcodeRates.ToString())))
                {
                    RoundoffBarcodeRates = headerData.GetCMDTValue(ERPTransCols.RoundoffBarcodeRates.ToString());
                }
                decimal roundoff = 0;
                switch (RoundoffBarcodeRates.Id)
                {
                    // For example, 123.40 becomes 120 and 125 becomes 130. The value passes
                    // through double and int, so any fraction is lost.
                    case 1://Round Off to 10's
                        roundoff = Convert.ToDecimal(this.RoundOffToTen(Convert.ToDouble(beforeRoundOffValue)));
                        rowData.AssignKeyValue(finalAmountMenmber, roundoff);
                        break;
                    // For example, 121 and 128 both become 125, and 130 becomes 135.
                    case 2://Round Off to 5's
                        roundoff = Convert.ToDecimal(this.RoundOffToFive(beforeRoundOffValue));
                        rowData.AssignKeyValue(finalAmountMenmber, roundoff);
                        break;
                    // For example, 123 becomes 119 and 124 becomes 129.
                    case 3://Round Off to 9's
                        roundoff = Convert.ToDecimal(this.RoundOffToNine(Convert.ToDouble(beforeRoundOffValue)));
                        rowData.AssignKeyValue(finalAmountMenmber, Math.Floor(roundoff));
                        break;
                    // Any other Id, including no choice, writes the value exactly as computed.
                    default:
                        rowData.AssignKeyValue(finalAmountMenmber, beforeRoundOffValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Divides by ten, adds 0.6 and truncates, then multiplies back and subtracts 1. For 123:
        /// 12.3 + 0.6 = 12.9, truncated to 12, giving 120 - 1 = 119. For 124: 12.4 + 0.6 = 13.0,
        /// giving 129. Values ending in 4 or above therefore move up to the next value ending in 9.
        /// </summary>
        private int RoundOffToNine(double value)
        {
            return ((int)((value / 10) + 0.6) * 10) - 1;
        }

        /// <summary>
        /// Adds 5 and truncates to tens, which rounds half up for the positive values passed in.
        /// For 124: 129 / 10 = 12.9, truncated to 12, giving 120. For 125: 130 / 10 = 13, giving
        /// 130.
        /// </summary>
        private int RoundOffToTen(double value)
        {
            return ((int)((value + 5) / 10) * 10);
        }

        /// <summary>
        /// Floors the value divided by 5. An even count moves up one step and an odd count stays,
        /// so every result is an odd multiple of 5 within the same ten. For 123: 24.6 floors to 24,
        /// which is even, giving 125. For 127: 25, which is odd, giving 125. For 130: 26, which is
        /// even, giving 135.
        /// </summary>
        private int RoundOffToFive(decimal value)
        {
            int valDiv5 = Convert.ToInt32(Math.Floor(value / 5));
            if (valDiv5 % 2 == 0)
            {
                return ((valDiv5 + 1) * 5);
            }
            else
            {
                return (valDiv5 * 5);
            }
        }

        /// <summary>
        /// Runs on Generate. It needs both a From and a To size; if either Id is 0, nothing happens
        /// and sizesList keeps its earlier contents. Otherwise it reloads sizesList, clears the B1
        /// grid and adds one row per colour and size, colour-major. For example, two colours and
        /// sizes S to L give six rows: three for the first colour, then three for the second.
        /// </summary>
        private void DataAddToBodyProcess()
        {
            long FromSize = _configData._headerData.GetCMDTValue(ERPTransCols.FromSize.ToString()).Id;
            long ToSize = _configData._headerData.GetCMDTValue(ERPTransCols.ToSize.ToString()).Id;
            if (FromSize > 0 && ToSize > 0)
            {
                // sizesList is replaced here and nowhere else, and the rate buttons read their
                // size sequence numbers from it.
                this.sizesList = new ERPPVAddProductsProcess().GetSizesBySequence(FromSize, ToSize);
                List<CommonMstData> colors = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
                // A leading All entry is removed from the colour list taken from the header, so
                // All does not become a row colour of its own and only the real colours produce
                // rows.
                if (colors != null && colors.Count() > 0 && colors[0].Name == "All")
                {
                    colors.Remove(colors[0]);
                }
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // The grid is cleared before any rows are added, so pressing Generate again
                // replaces the rows instead of appending to them.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                // With colours, the Colour column is shown and each colour gets the full size run.
                // Without colours, the column is collapsed and a single size run is added with no
                // colour set.
                if (colors != null && colors.Count() > 0)
                {
                    _dexph.SetVisibilityVisibleToColumns(bfd, new string[] { FCols.Colour.ToString() });
                    for (int colorI = 0; colors.Count() > colorI; colorI++)
                    {
                        this.AddBodyDataToSourceUsingSizesList(bfd, colors[colorI]);
                    }
                }
                else
                {
                    _dexph.SetVisibilityCollapseToColumns(bfd, new string[] { FCols.Colour.ToString() });
                    this.AddBodyDataToSourceUsingSizesList(bfd, null);
                }
            }
        }

        /// <summary>
        /// Builds one row per entry in sizesList and appends it to the grid. Each row carries the
        /// size, the optional colour, the fill quantity, the parent item and the header attributes.
        /// An empty or null sizesList adds nothing.
        /// </summary>
        private void AddBodyDataToSourceUsingSizesList(BFD bfd, CommonMstData colour)
        {
            if (sizesList != null && sizesList.Count() > 0)
            {
                for (int sizesI = 0; sizesList.Count() > sizesI; sizesI++)
                {
                    // Each row starts from a default dictionary built from the grid's body
                    // definition, so every body column exists before the values below are
                    // assigned.
                    FTransDynamicData fddn = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    fddn.AssignKeyValue(FCols.Size.ToString(), sizesList[sizesI]);
                    if (colour != null)
                    {
                        fddn.AssignKeyValue(FCols.Colour.ToString(), colour);
                    }
                    // Every row gets the same BCQtyToFill quantity. For example, with a fill of 2
                    // and six rows, the Qty sum is 12, which must equal BCTotalQty for OK to close
                    // the window.
                    fddn.AssignKeyValue(FCols.Qty.ToString(), _configData._headerData.GetDecimalTValue(ERPTransCols.BCQtyToFill.ToString()));
                    // Item is added as a CMD member holding the parent row's iRate column value.
                    fddn.AddMemberToDict(FCols.Item.ToString(), FDataTypes.CMD.ToString(), _rowData.GetCMDTValue(FCols.iRate.ToString()));
                    fddn.AssignKeyValue(FCols.Fabric.ToString(), _configData._headerData.GetCMDTValue(FCols.Fabric.ToString()));
                    fddn.AssignKeyValue(FCols.Pattern.ToString(), _configData._headerData.GetCMDTValue(FCols.Pattern.ToString()));
                    fddn.AssignKeyValue(FCols.Season.ToString(), _configData._headerData.GetCMDTValue(FCols.Season.ToString()));
                    fddn.AssignKeyValue(FCols.ColSearch.ToString(), _configData._headerData.GetCMDTValue(FCols.ColSearch.ToString()));
                    fddn.AssignKeyValue(FCols.Online.ToString(), _configData._headerData.GetStringTValue(FCols.Online.ToString()));
                    fddn.AssignKeyValue(FCols.Discontinue.ToString(), _configData._headerData.GetStringTValue(FCols.Discontinue.ToString()));
                    fddn.AssignKeyValue(FCols.StockingStatus.ToString(), _configData._headerData.GetStringTValue(FCols.StockingStatus.ToString()));
                    // The stocking status Id comes from the parent row, not from the header, so
                    // every generated row shares the parent's value.
                    long stockingStatusId = _rowData.GetLongTValue(FCols.StockingStatusId.ToString());
                    fddn.AddMemberToDict(FCols.StockingStatusId.ToString(), FDataTypes.LNG.ToString(), stockingStatusId);
                    // Serial-number and splittable barcode products get IsRestricted true, and
                    // batch and than products get false. Any other status adds no IsRestricted
                    // member.
                    if (stockingStatusId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || stockingStatusId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                    {
                        fddn.AddMemberToDict(FCols.IsRestricted.ToString(), FDataTypes.BLN.ToString(), true);
                    }
                    else if (stockingStatusId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || stockingStatusId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        fddn.AddMemberToDict(FCols.IsRestricted.ToString(), FDataTypes.BLN.ToString(), false);
                    }
                    _dexph.AddItemsToSource(bfd, fddn);
                }
            }
        }

        /// <summary>
        /// Builds one INT grid column per colour, with positions counting up from position + 1, all
        /// at the given address and 100 wide. An empty or null colour list yields a single Qty
        /// column instead.
        /// </summary>
        private List<TransColumnPropertiesData> AddSizesToDesign(int position, string address, List<CommonMstData> colorscmdList)
        {
            List<TransColumnPropertiesData> TCPDs = new List<TransColumnPropertiesData>();
            string Formula = string.Empty;
            if (colorscmdList != null && colorscmdList.Count() > 0)
            {
                for (int colorI = 0; colorI < colorscmdList.Count(); colorI++)
                {
                    TransColumnPropertiesData tcpd = new TransColumnPropertiesData();
                    // The column name is the colour name with all whitespace removed, while the
                    // caption keeps the name as entered. For example, Navy Blue gives the column
                    // name NavyBlue and the caption Navy Blue.
                    tcpd.ColumnName = string.Concat(colorscmdList[colorI].Name.Where(x => !char.IsWhiteSpace(x)));
                    tcpd.DataType = FDataTypes.INT.ToString();
                    tcpd.Caption = colorscmdList[colorI].Name;
                    tcpd.Position = ++position;
                    tcpd.Address = address;
                    tcpd.Width = 100;

                    if (string.IsNullOrEmpty(Formula))
                    {
                        Formula = tcpd.ColumnName;
                    }
                    else
                    {
                        Formula = Formula + "+" + tcpd.ColumnName;
                    }
                    TCPDs.Add(tcpd);
                }
            }
            else
            {
                // With no colours, the single column is Qty, placed at position + 1.
                TransColumnPropertiesData tcpd = new TransColumnPropertiesData();
                tcpd.ColumnName = FCols.Qty.ToString();
                tcpd.DataType = FDataTypes.INT.ToString();
                tcpd.Caption = "Qty";
                tcpd.Position = ++position;
                tcpd.Address = address;
                tcpd.Width = 100;

                if (string.IsNullOrEmpty(Formula))
                {
                    Formula = tcpd.ColumnName;
                }
                else
                {
                    Formula = Formula + "+" + tcpd.ColumnName;
                }
                TCPDs.Add(tcpd);
            }

            return TCPDs;
        }

        /// <summary>
        /// Recalculates related header fields when a header field loses focus, and only when
        /// rowData is non-null. The grid summary refresh and the base call run for every field,
        /// header or not.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            if (columnData != null && columnData.Address.StartsWith("H") && rowData != null)
            {
                // Rate and iRate both hold the header Rate. The margin and markup formulas below
                // use one or the other, but they carry the same value.
                decimal Rate = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
                decimal iRate = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
                switch (columnData.ColumnName)
                {
                    // A positive Rate sets PCost to Rate minus Disc, otherwise PCost becomes 0.
                    // The helper then recalculates amounts from the margins for the row.
                    case "Rate":
                        if (_configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) > 0)
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.PCost.ToString(), _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) - _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.PCost.ToString(), 0m);
                        }
                        _erpHelper.CalculateAmountsByMargins(rowData);
                        break;
                    // Recomputes the MRP margin from the header Rate and the new MRP, then
                    // refreshes NetRSP as RSP minus the RSP discount.
                    case "MRP":
                        decimal marginPercent = _erpHelper.MRPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()));
                        _configData._headerData.AssignKeyValue(ERPTransCols.MRPMargin.ToString(), marginPercent);
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // Derives MRP from the margin. For example, Rate 200 and margin 25 give 200 +
                    // 50 = 250. A margin or Rate of zero or less sets MRP to 0.
                    case "MRPMargin":
                        decimal mrpMarginToCheck = _configData._headerData.GetDecimalTValue(ERPTransCols.MRPMargin.ToString());
                        if ((mrpMarginToCheck > 0) && (iRate > 0))
                        {
                            decimal mrpValue = iRate + ((iRate * mrpMarginToCheck) / 100);
                            _configData._headerData.AssignKeyValue(FCols.MRP.ToString(), mrpValue);
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(FCols.MRP.ToString(), 0m);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // With a positive MRP, an RSP above it zeroes both RSP and its margin.
                    // Otherwise the margin is recomputed from the header Rate. Without an MRP, the
                    // margin is always recomputed.
                    case "RSP":
                        decimal rspMarginPercent = 0;
                        if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                        {
                            if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) >= _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()))
                            {
                                rspMarginPercent = _erpHelper.RSPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), rspMarginPercent);
                            }
                            else
                            {
                                _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                            }
                        }
                        else
                        {
                            rspMarginPercent = _erpHelper.RSPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                            _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), rspMarginPercent);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // The discount amount is the rate's share of RSP. For example, RSP 500 at 10
                    // gives 50 and NetRSP 450. An amount equal to or above RSP is stored as 0.
                    // With no RSP, the discount is left as it was.
                    case "RSPDiscRate":
                        decimal RSPGross = _configData._headerData.GetDecimalTValue(FCols.RSP.ToString());
                        decimal RSPDiscRate = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString());
                        if (RSPGross > 0)
                        {
                            decimal rspDiscAmt = (RSPDiscRate * RSPGross) / 100;
                            if (rspDiscAmt < RSPGross)
                                _configData._headerData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rspDiscAmt);
                            else
                                _configData._headerData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), 0m);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // Converts the entered discount amount back into a rate against RSP. When the
                    // helper returns a rate of 0, the amount is cleared too, so the two stay
                    // consistent.
                    case "RSPDisc":
                        decimal rspDRate = _erpHelper.RSPDiscRateCalculation(_configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                        _configData._headerData.AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), rspDRate);
                        if (rspDRate == 0)
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), 0m);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // The discount amount is the rate's share of the header Rate, and PCost
                    // becomes Rate minus that amount. For example, Rate 400 at 5 gives Disc 20 and
                    // PCost 380. An amount equal to or above Rate is stored as 0, and with no Rate
                    // neither value changes.
                    case "DiscRate":
                        decimal discRate = _configData._headerData.GetDecimalTValue(FCols.DiscRate.ToString());
                        if (Rate > 0)
                        {
                            decimal discAmt = (discRate * Rate) / 100;
                            if (discAmt < Rate)
                            {
                                _configData._headerData.AssignKeyValue(FCols.Disc.ToString(), discAmt);
                            }
                            else
                            {
                                _configData._headerData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                            }
                            _configData._headerData.AssignKeyValue(ERPTransCols.PCost.ToString(), _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) - _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()));
                        }
                        _erpHelper.CalculateAmountsByMargins(rowData);
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // Turns the entered amount into a rate against the header Rate using the same
                    // helper as the RSP discount. A zero rate clears the amount. PCost is then
                    // recalculated from Rate and Disc.
                    case "Disc":
                        decimal discRate1 = _erpHelper.RSPDiscRateCalculation(_configData._headerData.GetDecimalTValue(FCols.Disc.ToString()), _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()));
                        _configData._headerData.AssignKeyValue(FCols.DiscRate.ToString(), discRate1);
                        if (discRate1 == 0)
                        {
                            _configData._headerData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                        }
                        _erpHelper.CalculatePCost(_configData._headerData, _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()),
                            _configData._headerData.GetDecimalTValue(FCols.Disc.ToString()), _configData);
                        _erpHelper.CalculateAmountsByMargins(rowData);
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // RSP is Rate plus the margin percentage. For example, Rate 200 and margin 30
                    // give 260. When the header has a positive MRP below that result, both RSP and
                    // the margin are zeroed.
                    case "RSPMargin":
                        decimal rspMarginToCheck = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPMargin.ToString());
                        if ((rspMarginToCheck > 0) && (iRate > 0))
                        {
                            decimal rspValue = iRate + ((iRate * rspMarginToCheck) / 100);
                            if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                            {
                                if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) >= rspValue)
                                    _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), rspValue);
                                else
                                {
                                    _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), rspValue);
                            }
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                            _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // Markup is taken on the selling price. For example, Rate 100 and markup 20
                    // give 100 × 100 / 80 = 125. The RSP is written only when there is no MRP or
                    // when it does not exceed the MRP, otherwise RSP, margin and markup are all
                    // zeroed.
                    case "RSPMarkup":
                        decimal mark = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPMarkup.ToString());
                        if (mark > 0 && iRate > 0)
                        {
                            decimal rspValue = 0;
                            decimal fnlValue = 0;
                            // A markup of 100 or more would divide by zero or give a negative
                            // price, so the value stays 0 in that case.
                            if (100 - mark > 0)
                            {
                                rspValue = (Rate * 100) / (100 - mark);
                            }
                            if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                            {
                                if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) >= rspValue)
                                {
                                    _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), rspValue);
                                    fnlValue = _erpHelper.RSPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                                    _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), fnlValue);
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(ERPTransCols.RSPMarkup.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), rspValue);
                                fnlValue = _erpHelper.RSPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()));
                                _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), fnlValue);
                            }
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.RSPMargin.ToString(), 0m);
                            _configData._headerData.AssignKeyValue(ERPTransCols.RSPMarkup.ToString(), 0m);
                            _configData._headerData.AssignKeyValue(FCols.RSP.ToString(), 0m);
                        }
                        _configData._headerData.AssignKeyValue(ERPTransCols.NetRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.RSP.ToString()) - _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
                        break;
                    // Only the WSP margin is recomputed here. The WSP itself is left as entered.
                    case "WSP":
                        decimal wspMarginPercent = _erpHelper.WSPMarginCalculation(iRate, _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
                        _configData._headerData.AssignKeyValue(ERPTransCols.WSPMargin.ToString(), wspMarginPercent);
                        break;
                    // WSP is Rate plus the margin percentage. For example, Rate 200 and margin 10
                    // give 220. A margin or Rate of zero or less sets WSP to 0.
                    case "WSPMargin":
                        decimal wspMarginToCheck = _configData._headerData.GetDecimalTValue(ERPTransCols.WSPMargin.ToString());
                        if ((wspMarginToCheck > 0) && (iRate > 0))
                        {
                            decimal wspValue = iRate + ((iRate * wspMarginToCheck) / 100);
                            _configData._headerData.AssignKeyValue(ERPTransCols.WSP.ToString(), wspValue);
                        }
                        else
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.WSP.ToString(), 0m);
                        }
                        break;
                    // A positive token rate clears the token amount, so only one of the two is set
                    // when TokenCalculate copies them to the rows.
                    case "TokenRate":
                        if (_configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()) > 0)
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), 0m);
                        }
                        break;
                    // A positive token amount clears the token rate, mirroring the case above.
                    case "TokenAmt":
                        if (_configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()) > 0)
                        {
                            _configData._headerData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), 0m);
                        }
                        break;
                    default:
                        break;
                }
            }

            // Runs for every focus change, including non-header fields and a null rowData, so the
            // grid summary is recomputed each time.
            _dexph.UpdateBodySummaryData(bfd);

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// When the layout dialog saves a new configuration, this window closes and a new one is
        /// built from the same parent row and grid rows. A false result leaves the current window
        /// open and unchanged.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ERPGarmentsAddProductsDesign, _configData, this))
            {
                cwin.Close();
                // The new window's constructor calls ShowDialog, so this call returns only after
                // the reopened window has closed.
                new ERPGarmentsAddProductsWindow(_rowData, _copyBodyDataSource);
            }
        }

        /// <summary>
        /// Returns a freshly built default design rather than the role-configured _configData,
        /// giving the layout dialog the full column set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPGarmentsBarcodeAddProductsDesign _configDesign = new ERPGarmentsBarcodeAddProductsDesign(this);
            return _configDesign.GetBCAddProductsColumns();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            ERPGarmentsBarcodeAddProductsDesign _configDesign = new ERPGarmentsBarcodeAddProductsDesign(this);
            // This local hides the _configData field, so restoring defaults returns a new object
            // and leaves the open window's configuration untouched. Zero dimensions in the result
            // get the 700 by 1100 defaults.
            FTransFeaturesData _configData = _configDesign.GetBCAddProductsColumns();
            _configData = this.SetWindowHeightWidth(_configData);

            return _configData;
        }
    }
}
