/*
 * Opens a modal dialog that turns one incoming product row into grid rows by size and colour, then
 * fills their purchase, MRP, RSP, WSP, OSP and token values from header fields. The constructor
 * builds the role-configured screen, seeds header values from the incoming row, wires the Loaded
 * and OK handlers and ends with ShowDialog. The Generate button fills sizesList from the header's
 * FromSize to ToSize range and adds one row per size for each selected colour. Each calculation
 * button goes through a *Process method that groups rows by colour and hands each group to a
 * *Calculation method; that method steps the header value up or down around the base size, ranking
 * sizes by their RoleId in sizesList. Header edits are recomputed in LostKeyboardFocus, and OK
 * closes the window only when validation passes and the body quantities add up to the total
 * carried in from the row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using CalroVio;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Extends FusilBaseTrans, which supplies _configData and _fdh; neither is declared here, so
    /// every method in this class reads and writes the inherited configuration object and its
    /// _headerData. The ButtonProcess, LostKeyboardFocus and MenuItemClick overrides are how header
    /// buttons, field edits and the grid context menu reach this class.
    /// </summary>
    public class CYRARELGarmentsAddProductsWindow : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer bound to this instance. It produces the header layout that becomes the window
        /// content and carries out row deletion from the context menu.
        /// </summary>
        FusilTransDesigner _dh;
        /// <summary>
        /// The dialog itself. btnOk_Click sets its OKClicked flag only after every check passes,
        /// and GetConfigData closes it before building a replacement window.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// The product row the dialog was opened for. It supplies TotalQty, the item stored as each
        /// new row's ArticleCode, the barcode type and the two disable flags, and it is passed to
        /// every rate lookup that margins are measured against.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// Rows of the calling grid. Only the last element is read, to prefill header attributes
        /// when CopyLastRow is set, and the collection is passed on unchanged when the window is
        /// rebuilt.
        /// </summary>
        ObservableCollection<FTransDynamicData> _copyBodyDataSource;
        /// <summary>
        /// Grid helper used to read, clear, fill, show or hide columns of, and summarise the B1
        /// body rows.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Sizes between FromSize and ToSize, filled only by DataAddToBodyProcess. Every
        /// calculation matches a row's Size Id against this list to get a RoleId and compares it
        /// with the base size's RoleId; a size missing from the list counts as RoleId 0.
        /// </summary>
        List<CommonMstData> sizesList;
        /// <summary>
        /// _cyrarelHelper computes margins, markups and discount rates from two amounts, while
        /// _cyrarelCalHelper resolves the rate a row's margin is measured against and writes a rate
        /// into a row through SetRounoffForBarcodeRates.
        /// </summary>
        CYRARELTransHelper _cyrarelHelper = new CYRARELTransHelper();
        CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// _dmc mirrors DisableMarginsCalculation and _dmv mirrors DisableMRPValidate, both read
        /// once from the incoming row. With _dmc set, margin fields are left as they are. With _dmv
        /// set, an SRP or HRSP above the MRP-side value is accepted instead of being zeroed.
        /// </summary>
        bool _dmc = false, _dmv = false;

        /// <summary>
        /// All the work happens in ConstructorProcess, which ends by showing the dialog.
        /// roundoffType is stored in the header as RSPMRPRoundoffType, where SRateCalculation and
        /// the rate-writing helper can read it.
        /// </summary>
        public CYRARELGarmentsAddProductsWindow(FTransDynamicData rowData, ObservableCollection<FTransDynamicData> copyBodyDataSource, int roundoffType)
        {
            ConstructorProcess(rowData, copyBodyDataSource, roundoffType);
        }

        void ConstructorProcess(FTransDynamicData rowData, ObservableCollection<FTransDynamicData> copyBodyDataSource, int roundoffType)
        {
            _rowData = rowData;
            _copyBodyDataSource = copyBodyDataSource;
            _dh = new FusilTransDesigner(this);
            CYRARELGarmentsBarcodeAddProductsDesign bcAddProducts = new CYRARELGarmentsBarcodeAddProductsDesign(this);
            // _configData starts as the built-in layout from the design class and is replaced by
            // the role-configured version below. The header values set further down are therefore
            // written into the configured object.
            _configData = bcAddProducts.GetBCAddProductsColumns();

            // ApplyConfiguration always receives a non-null screen functionality list, which is
            // empty when the design supplied none.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }

            // Merges the saved configuration for the garments barcode window and the logged-in
            // user's role into the default layout, and the result replaces _configData.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.FGarmentsBarcodeWindow), LoginUserSession._userConfigRoleId, _configData);

            // The incoming row's TotalQty becomes BCTotalQty. The body Quantity column must add up
            // to exactly this figure before OK can close the window.
            _configData._headerData.AssignKeyValue(CYRARELColNames.BCTotalQty.ToString(), rowData.GetDecimalTValue(FCols.TotalQty.ToString()));

            // The header design built from _configData becomes the window content, with OK and
            // Close as the button captions. The roundoff type is then added to the header
            // dictionary through AddMemberToDict as a Long value.
            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "OK", "Close", "Margins Window", false, this);
            _configData._headerData.AddMemberToDict(CYRARELColNames.RSPMRPRoundoffType.ToString(), FDataTypes.Long.ToString(), roundoffType);
            // CopyLastRow is read from the configured header defaults. The prefill from the last
            // grid row therefore happens once, before the window appears; ticking the box later
            // does not re-run it.
            if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyLastRow.ToString()))
            {
                BodyLastRowAttributiesFillingProcess();
            }
            // Both flags are read from the incoming row only here and are not changed while the
            // window is open.
            _dmc = rowData.GetBooleanTValue(CYRARELColNames.DisableMarginsCalculation.ToString());
            _dmv = rowData.GetBooleanTValue(CYRARELColNames.DisableMRPValidate.ToString());
            // A width or height of 0 in the configuration falls back to the defaults filled in by
            // SetWindowHeightWidth.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // Both handlers are attached before ShowDialog, which is the final step. OK is routed
            // through btnOk_Click, which decides whether the window actually closes.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Once the window is on screen, focus goes to the first control of the configured
            // layout.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            // When the layout has an ExpiryDate field, every load resets it to 1 January 1800,
            // overwriting any value set earlier. Each row that Generate creates copies this header
            // date unless the user changes it first.
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
        }

        /// <summary>
        /// Fills in only missing dimensions: a height of 0 becomes 700 and a width of 0 becomes
        /// 1100, while any other value is kept. The argument is changed and then returned.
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
        /// Calling this method when if "Copy Last Attributes" checkbox is checked in Header
        /// </summary>
        void BodyLastRowAttributiesFillingProcess()
        {
            // Copies the last grid row's attributes into the header so that Generate can reuse
            // them. Reference values come through GetCMDTValue and text values through
            // GetStringTValue. FromSize and ToSize both receive that row's single Size, so the
            // range starts and ends at it until the user edits it. An empty or null source, or a
            // null last entry, leaves the header untouched.
            if (_copyBodyDataSource != null && _copyBodyDataSource.Count > 0)
            {
                FTransDynamicData dt = _copyBodyDataSource[_copyBodyDataSource.Count - 1];
                if (dt != null)
                {
                    _configData._headerData.AssignKeyValue(FCols.Brand.ToString(), dt.GetCMDTValue(FCols.Brand.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Category.ToString(), dt.GetCMDTValue(FCols.Category.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Season.ToString(), dt.GetCMDTValue(FCols.Season.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.ProdGroup.ToString(), dt.GetCMDTValue(FCols.ProdGroup.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.OM1.ToString(), dt.GetCMDTValue(FCols.OM1.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.OM2.ToString(), dt.GetCMDTValue(FCols.OM2.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.OM3.ToString(), dt.GetCMDTValue(FCols.OM3.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.OM4.ToString(), dt.GetCMDTValue(FCols.OM4.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.HSNCode.ToString(), dt.GetStringTValue(FCols.HSNCode.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.ModelName.ToString(), dt.GetStringTValue(FCols.ModelName.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.ItemName.ToString(), dt.GetStringTValue(FCols.ItemName.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.DefaultRSP.ToString(), dt.GetStringTValue(FCols.DefaultRSP.ToString()));
                    _configData._headerData.AssignKeyValue(FCols.Colour.ToString(), dt.GetCMDTValue(FCols.Colour.ToString()));
                    _configData._headerData.AssignKeyValue(CYRARELColNames.FromSize.ToString(), dt.GetCMDTValue(FCols.Size.ToString()));
                    _configData._headerData.AssignKeyValue(CYRARELColNames.ToSize.ToString(), dt.GetCMDTValue(FCols.Size.ToString()));
                }

            }
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            // Only a context-menu item captioned "Delete" is handled, and it removes the row
            // through the designer. Any other sender, including null or an object that is not a
            // CustomMenuItem, returns null.
            if (sender != null)
            {
                CustomMenuItem cmi = sender as CustomMenuItem;
                if (cmi != null && cmi.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(cmi, _configData, this, false);
                }
            }
            return null;
        }

        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Three checks run in order and each must pass: header validation, body validation,
            // then the quantity total. On any failure the window stays open and OKClicked is not
            // set.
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

        bool OKCLickValidation()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Compares BCTotalQty, taken from the incoming row's TotalQty, with the sum of the
            // body Quantity column. For example, a total of 12 is met by two colours times three
            // sizes at 2 each. Any difference, above or below, shows the message and blocks OK.
            if (_configData._headerData.GetDecimalTValue(CYRARELColNames.BCTotalQty.ToString()) != _dexph.GetSumValue(bfd, FCols.Quantity.ToString()))
            {
                _msgh.MessageBox(MessageType.Info, "Total Qty should be equal to Qty to Fill.");
                return false;
            }
            return true;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Header buttons are recognised by an Address starting with "H", and their
                // ColumnName selects the calculation. PRateCalculate runs PRateProcess before
                // PCostProcess because PCostCalculation subtracts the Disc that the PRate step has
                // just written to each row.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Generate":
                            DataAddToBodyProcess();
                            break;
                        case "PRateCalculate":
                            PRateProcess();
                            PCostProcess();
                            break;
                        case "RSPCalculate":
                            SRateProcess();
                            break;
                        case "WSPCalculate":
                            WSPProcess();
                            break;
                        case "OSPCalculate":
                            OSPProcess();
                            break;
                        case "MRPCalculate":
                            MRPProcess();
                            break;
                        case "TokenCalculate":
                            TokenProcess();
                            break;
                        case "AllCalculate":
                            AllCalculation();
                            break;
                    }
                    // Runs after every header button, including names the switch does not match,
                    // and moves focus to the next element.
                    new KeyDownEventsHelper().MoveToNextUIElement(null);
                }
                else if (columnData.ColumnName == "MBAdd")
                {
                    // A fresh calculation helper is created for the manual barcode add, separate
                    // from _cyrarelCalHelper.
                    new CYRARELCalculationHelper().CYRARELManualBarcodeProcess(rowData, _configData);
                }

            }
            // The base handler runs on every call after the local handling, including calls with
            // null columnData.
            return base.ButtonProcess(sender, columnData, rowData);
        }

        void AllCalculation()
        {
            // Runs in the same order as the individual buttons: purchase price and cost first,
            // then RSP (which ends with the token step), WSP, OSP and MRP. Because MRPProcess runs
            // last, SRateProcess checks new SRP values against the RSP the rows held before this
            // pass. MRPProcess recomputes SRP afterwards only when CopyMRPToRSP is set.
            PRateProcess();
            PCostProcess();

            SRateProcess();
            WSPProcess();
            OSPProcess();
            MRPProcess();
        }

        void TokenProcess()
        {
            decimal _hTokenRate = _configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenRate.ToString());
            decimal _htokenAmt = _configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenAmt.ToString());
            // Does nothing unless the header has a positive token rate or amount.
            // LostKeyboardFocus clears one of the two whenever the other is set positive.
            if (_hTokenRate > 0 || _htokenAmt > 0)
            {
                int i;
                // An "All" entry in first position is dropped so that only real colours are used
                // as filters. A list that is null or empty after that falls through to processing
                // every row as one group.
                List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
                if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
                {
                    colorsList.Remove(colorsList[0]);
                }
                if (colorsList != null && colorsList.Count > 0)
                {
                    // Each colour is handled on its own: rows whose Colour equals that entry are
                    // collected and passed on, and the grid summary is refreshed after each group.
                    for (i = 0; colorsList.Count() > i; i++)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                        TokenCalculate(bodyDataSource);
                        _dexph.UpdateBodySummaryData(bfd);
                    }
                }
                else
                {
                    // Without a colour list, the whole body is treated as a single group.
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                    TokenCalculate(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }

        void TokenCalculate(List<FTransDynamicData> bodyDataSource)
        {
            decimal _hTokenRate = _configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenRate.ToString());
            decimal _htokenAmt = _configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenAmt.ToString());
            // Copies both header token fields onto every row in the group, so each row ends up
            // with the same rate and amount as the header. An empty or null group is ignored.
            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                for (int k = 0; k < bodyDataSource.Count(); k++)
                {
                    bodyDataSource[k].AssignKeyValue(CYRARELColNames.TokenRate.ToString(), _hTokenRate);
                    bodyDataSource[k].AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), _htokenAmt);
                }
            }
        }

        void MRPProcess()
        {
            int i;
            // Uses the same colour grouping as TokenProcess. Grouping matters here because
            // MRPCalculation restarts its running step value for every group, so each colour steps
            // from the header MRP on its own.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    MRPCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                MRPCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        void MRPCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // The steps come from MRPIncBy and MRPDecBy. The header's BaseSize decides which rows
            // receive the header MRP unchanged.
            decimal _mrpIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.MRPIncBy.ToString());
            decimal _mrpDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.MRPDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());
            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                // rolId is the RoleId of the base size within sizesList. It stays 0 when the list
                // is null or empty or does not contain the base size, and every row is ranked
                // against it by its own size's RoleId.
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                decimal hMRP = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
                decimal marginAmt = 0;
                // Increment pass, forward through the rows. value starts at the header MRP and
                // grows by MRPIncBy at each row whose size ranks above the base, so steps build up
                // in row order; rows at or below the base get the header MRP. Example: MRP 500,
                // step 20, base RoleId 3 and rows ranked 1 to 5 give 500, 500, 500, 520, 540.
                if (baseSize.Id > 0 && _mrpIncBy > 0)
                {
                    decimal value = hMRP;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        // rateValue is the rate the row's margin is measured against, resolved
                        // from the incoming row together with this row.
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size > rolId)
                        {
                            value = value + _mrpIncBy;
                            // The stepped MRP is written to the row's RSP column through the rate
                            // helper. The margin then reads the stored RSP back, so it reflects
                            // what was actually written rather than value itself.
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size <= rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), marginAmt);
                            }
                        }

                    }

                }
                // Decrement pass, backward from the last row. value starts at the header MRP and
                // drops by MRPDecBy at each row ranked below the base. Rows equal to the base get
                // the header MRP, and rows above it keep what the increment pass set. Example: MRP
                // 500, step 10, base RoleId 3 and rows ranked 1 to 5 leave the lower three at 480,
                // 490, 500.
                if (baseSize.Id > 0 && _mrpDecBy > 0)
                {
                    decimal value = hMRP;
                    // The loop condition stays true as i falls, so the break on a negative index
                    // is what ends the loop after row 0.
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size < rolId)
                        {
                            value = value - _mrpDecBy;
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size == rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), marginAmt);
                            }
                        }

                    }
                }
                // With neither step set, every row gets the header MRP whatever its size and
                // whether or not a base size is chosen.
                if (_mrpIncBy == 0 && _mrpDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.RSP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                        if (!_dmc)
                        {
                            marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()));
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.MRPMargin.ToString(), marginAmt);
                        }

                    }
                }
                // A step without a base size updates no rows, because both step passes need a
                // positive base Id and the no-step pass needs both steps at zero. The message is
                // shown and the method returns, which also skips the CopyMRPToRSP step below.
                if (baseSize.Id == 0)
                {
                    if (_mrpIncBy > 0 || _mrpDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                        return;
                    }
                }
                // With CopyMRPToRSP set, the header MRP and its two step sizes become the header
                // RSP settings, and SRateCalculation reruns on the same group so that SRP is
                // derived from the MRP just written. The header RSP margin is recomputed from the
                // header rate unless margins are disabled.
                if (_configData._headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRSP.ToString()))
                {
                    decimal hrsp = _cyrarelCalHelper.GetHRateValue(_rowData, _configData._headerData);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()));
                    if (!_dmc)
                    {
                        decimal hrspmrg = _cyrarelHelper.MRPMarginCalculation(hrsp, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                        _configData._headerData.AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), hrspmrg);
                    }
                    _configData._headerData.AssignKeyValue(CYRARELColNames.RSPIncBy.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.MRPIncBy.ToString()));
                    _configData._headerData.AssignKeyValue(CYRARELColNames.RSPDecBy.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.MRPDecBy.ToString()));
                    SRateCalculation(bodyDataSource);
                }

            }
        }

        void WSPProcess()
        {
            int i;
            // Uses the same colour grouping as MRPProcess and feeds each group to WSPCalculation,
            // so WSP steps restart for every colour.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    WSPCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                WSPCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        void OSPProcess()
        {
            int i;
            // Uses the same colour grouping as MRPProcess and feeds each group to OSPCalculation,
            // so OSP steps restart for every colour.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    OSPCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                OSPCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        void OSPCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // Mirrors MRPCalculation for OSP: the header HOSP is stepped forward by OSPIncBy over
            // sizes above the base and backward by OSPDecBy over sizes below it, and OSPMargin is
            // recomputed unless margins are disabled. Example: HOSP 300, increment 15, base RoleId
            // 2 and rows ranked 1 to 3 give 300, 300, 315.
            decimal _ospIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.OSPIncBy.ToString());
            decimal _ospDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.OSPDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());

            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                decimal hOSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSP.ToString());
                decimal marginAmt = 0;
                // In this pass, rows at or below the base receive the plain header HOSP. When a
                // decrement is also set, the pass below then lowers the rows that rank below the
                // base.
                if (baseSize.Id > 0 && _ospIncBy > 0)
                {
                    decimal value = hOSP;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size > rolId)
                        {
                            value = value + _ospIncBy;
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size <= rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), hOSP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), marginAmt);
                            }
                        }
                    }

                }
                if (baseSize.Id > 0 && _ospDecBy > 0)
                {
                    decimal value = hOSP;
                    // Walks from the last row down to row 0, and the break on a negative index
                    // ends it. Rows ranked above the base are not touched in this pass.
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size < rolId)
                        {
                            value = value - _ospDecBy;
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size == rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), hOSP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), marginAmt);
                            }
                        }
                    }
                }
                // With no steps, every row gets HOSP and, when margins are enabled, a fresh
                // OSPMargin.
                if (_ospIncBy == 0 && _ospDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.OSP.ToString(), hOSP, _configData._headerData, bodyDataSource[i]);
                        if (!_dmc)
                        {
                            marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.OSP.ToString()));
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.OSPMargin.ToString(), marginAmt);
                        }
                    }
                }
                // A step without a base size leaves the rows untouched and only shows this
                // message, which is the last step of the method.
                if (baseSize.Id == 0)
                {
                    if (_ospIncBy > 0 || _ospDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                    }
                }

            }
        }

        void WSPCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // Applies the same scheme to WSP from the header HWSP with WSPIncBy and WSPDecBy,
            // writing WSP and WSPMargin. Example with only a decrement: HWSP 450, step 25, base
            // RoleId 3 and rows ranked 1 to 4 give 400, 425, 450 for the lower three, while row 4
            // keeps whatever WSP it already had.
            decimal _wspIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.WSPIncBy.ToString());
            decimal _wspDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.WSPDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());

            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                decimal hWSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSP.ToString());
                decimal marginAmt = 0;
                // Increment pass. value carries forward, so the first and second rows ranked above
                // the base get HWSP plus one and two steps.
                if (baseSize.Id > 0 && _wspIncBy > 0)
                {
                    decimal value = hWSP;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size > rolId)
                        {
                            value = value + _wspIncBy;
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size <= rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), hWSP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), marginAmt);
                            }
                        }
                    }

                }
                if (baseSize.Id > 0 && _wspDecBy > 0)
                {
                    decimal value = hWSP;
                    // Decrement pass from the last row back to row 0, ended by the break on a
                    // negative index. Only rows at or below the base are written.
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size < rolId)
                        {
                            value = value - _wspDecBy;
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), marginAmt);
                            }
                        }
                        else if (size == rolId)
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), hWSP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), marginAmt);
                            }
                        }
                    }
                }
                // With no steps, every row receives the header HWSP.
                if (_wspIncBy == 0 && _wspDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        _cyrarelCalHelper.SetRounoffForBarcodeRates(CYRARELColNames.WSP.ToString(), hWSP, _configData._headerData, bodyDataSource[i]);
                        if (!_dmc)
                        {
                            marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(CYRARELColNames.WSP.ToString()));
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.WSPMargin.ToString(), marginAmt);
                        }
                    }
                }
                // A step without a base size writes nothing and only shows the message.
                if (baseSize.Id == 0)
                {
                    if (_wspIncBy > 0 || _wspDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                    }
                }

            }
        }

        void SRateProcess()
        {
            int i;
            // Uses the same colour grouping as MRPProcess and feeds each group to
            // SRateCalculation.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    SRateCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                SRateCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
            // Every RSP run ends with the token step, so RSPCalculate and AllCalculation also copy
            // the token values onto the rows whenever the header has any.
            TokenProcess();
        }

        void SRateCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // Derives each row's SRP from the header HRSP with RSPIncBy and RSPDecBy, using the
            // same base-size ranking as MRPCalculation. The row's RSP column, which MRPCalculation
            // fills from the header MRP, acts as a ceiling. When RSP is positive and _dmv is off,
            // an SRP above it is set to zero, and its margin is also zeroed when margins are
            // enabled.
            decimal _rspIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.RSPIncBy.ToString());
            decimal _rspDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.RSPDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());
            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                // hMRP holds the header HRSP here, which is the starting value for SRP.
                decimal hMRP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString());
                decimal marginAmt = 0, discAmt = 0;
                if (baseSize.Id > 0 && _rspIncBy > 0)
                {
                    decimal value = hMRP;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size > rolId)
                        {
                            value = value + _rspIncBy;

                            // The ceiling check applies only when the row already has a positive
                            // RSP; a row with RSP 0 takes the stepped value unchecked. Example:
                            // value 620 against RSP 600 zeroes SRP unless _dmv is set, while RSP
                            // 650 accepts it and computes margin and markup from the stored SRP.
                            if (bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                            {
                                if (_dmv || bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) >= value)
                                {
                                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                                    if (!_dmc)
                                    {
                                        marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                    }
                                    decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                    }
                                    bodyDataSource[i].AssignKeyValue(FCols.SRP.ToString(), 0m);
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                                if (!_dmc)
                                {
                                    marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                }
                                decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                            }
                        }
                        else if (size <= rolId)
                        {
                            // Rows at or below the base are given the header HRSP, but the ceiling
                            // test uses the running value, which equals HRSP until a row above the
                            // base has been passed.
                            if (bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                            {
                                if (_dmv || bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) >= value)
                                {
                                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                                    if (!_dmc)
                                    {
                                        marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                    }
                                    decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                    }
                                    bodyDataSource[i].AssignKeyValue(FCols.SRP.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                                if (!_dmc)
                                {
                                    marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                }
                                decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                            }
                        }

                        // When DefaultRSP is off, a positive header discount rate is applied to
                        // each row as a percentage of that row's SRP: rate 10 on SRP 600 gives
                        // RSPDisc 60. Otherwise the row keeps the RSPDisc it had.
                        if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()) > 0)
                        {
                            if (!_configData._headerData.GetBooleanTValue(FCols.DefaultRSP.ToString()))
                            {
                                discAmt = (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()) * (bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()))) / 100;
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), discAmt);
                            }
                        }
                        // NetRSP is SRP less RSPDisc, so 600 less 60 gives 540.
                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()) - bodyDataSource[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                    }

                }
                // Decrement pass, backward from the last row. value drops by RSPDecBy at each row
                // ranked below the base. Rows equal to the base are offered HRSP and checked
                // against HRSP itself, and rows above the base are left as they were.
                if (baseSize.Id > 0 && _rspDecBy > 0)
                {
                    decimal value = hMRP;
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }

                        if (size < rolId)
                        {
                            value = value - _rspDecBy;
                            if (bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                            {
                                if (_dmv || bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) >= value)
                                {
                                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                                    if (!_dmc)
                                    {
                                        marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                    }
                                    decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                    }
                                    bodyDataSource[i].AssignKeyValue(FCols.SRP.ToString(), 0m);
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), value, _configData._headerData, bodyDataSource[i]);
                                if (!_dmc)
                                {
                                    marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                }
                                decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                            }
                        }
                        else if (size == rolId)
                        {
                            if (bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                            {
                                // The base-size row is checked against the unstepped header HRSP,
                                // not against the running value.
                                if (_dmv || bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) >= hMRP)
                                {
                                    _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                                    if (!_dmc)
                                    {
                                        marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                    }
                                    decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                    }
                                    bodyDataSource[i].AssignKeyValue(FCols.SRP.ToString(), 0m);
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                                }
                            }
                            else
                            {
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                                if (!_dmc)
                                {
                                    marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                }
                                decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                            }
                        }

                        if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()) > 0)
                        {
                            if (!_configData._headerData.GetBooleanTValue(FCols.DefaultRSP.ToString()))
                            {
                                discAmt = (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()) * (bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()))) / 100;
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), discAmt);
                            }
                        }
                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()) - bodyDataSource[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                    }
                }
                // With no steps, every row is offered HRSP. In this pass only, a positive
                // RSPMRPRoundoffType, passed in when the window opened, also skips the ceiling
                // check.
                if (_rspIncBy == 0 && _rspDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        decimal rateValue = _cyrarelCalHelper.GetRateValue(_rowData, bodyDataSource[i]);
                        if (bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                        {
                            if (_dmv || bodyDataSource[i].GetDecimalTValue(FCols.RSP.ToString()) >= hMRP
                                || _configData._headerData.GetIntTValue(CYRARELColNames.RSPMRPRoundoffType.ToString()) > 0)
                            {
                                _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                                if (!_dmc)
                                {
                                    marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                                }
                                decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                            }
                            else
                            {
                                if (!_dmc)
                                {
                                    bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), 0m);
                                }
                                bodyDataSource[i].AssignKeyValue(FCols.SRP.ToString(), 0m);
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                            }
                        }
                        else
                        {
                            _cyrarelCalHelper.SetRounoffForBarcodeRates(FCols.SRP.ToString(), hMRP, _configData._headerData, bodyDataSource[i]);
                            if (!_dmc)
                            {
                                marginAmt = _cyrarelHelper.MRPMarginCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                                bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMargin.ToString(), marginAmt);
                            }
                            decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rateValue, bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()));
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), mkupAmt);
                        }

                        // Here the header discount rate and the header discount amount are copied
                        // as they are rather than recomputed from each row's SRP. With DefaultRSP
                        // set, the row keeps its existing discount.
                        if (!_configData._headerData.GetBooleanTValue(FCols.DefaultRSP.ToString()))
                        {
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()));
                        }

                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), bodyDataSource[i].GetDecimalTValue(FCols.SRP.ToString()) - bodyDataSource[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                    }
                }
                if (baseSize.Id == 0)
                {
                    if (_rspIncBy > 0 || _rspDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                    }
                }
            }
        }

        void PRateProcess()
        {
            int i;
            // Uses the same colour grouping as MRPProcess and feeds each group to
            // PRateCalculation.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    PRateCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                PRateCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        void PRateCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // Sets each row's PPrice from the header Rate, using PRateIncBy and PRateDecBy around
            // the base size, and then derives the purchase discount: the header Cost is used as
            // the percentage and the resulting amount goes to Disc. Example: PPrice 400 and Cost 5
            // give DiscRate 5 and Disc 20.
            decimal _prIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.PRateIncBy.ToString());
            decimal _prDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.PRateDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());
            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                decimal hPRate = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
                // Increment pass: moving forward, PPrice steps up from the header Rate for rows
                // above the base. The discount is recomputed for every row in this pass, even when
                // Cost is 0, in which case Disc becomes 0.
                if (baseSize.Id > 0 && _prIncBy > 0)
                {
                    decimal value = hPRate;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size > rolId)
                        {
                            value = value + _prIncBy;
                            bodyDataSource[i].AssignKeyValue(FCols.PPrice.ToString(), value);
                        }
                        else if (size <= rolId)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.PPrice.ToString(), hPRate);
                        }

                        decimal amt = (bodyDataSource[i].GetDecimalTValue(FCols.PPrice.ToString()) * _configData._headerData.GetDecimalTValue(FCols.Cost.ToString())) / 100;
                        bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.Cost.ToString()));
                        bodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), amt);

                    }

                }
                // Decrement pass: moving backward, PPrice steps down for rows below the base. Here
                // the discount is refreshed only when Cost is positive, so with Cost 0 the rows
                // keep the Disc they had.
                if (baseSize.Id > 0 && _prDecBy > 0)
                {
                    decimal value = hPRate;
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size < rolId)
                        {
                            value = value - _prDecBy;
                            bodyDataSource[i].AssignKeyValue(FCols.PPrice.ToString(), value);
                        }
                        else if (size == rolId)
                        {
                            bodyDataSource[i].AssignKeyValue(FCols.PPrice.ToString(), hPRate);
                        }

                        if (_configData._headerData.GetDecimalTValue(FCols.Cost.ToString()) > 0)
                        {
                            decimal amt = (bodyDataSource[i].GetDecimalTValue(FCols.PPrice.ToString()) * _configData._headerData.GetDecimalTValue(FCols.Cost.ToString())) / 100;
                            bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.Cost.ToString()));
                            bodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), amt);
                        }
                    }
                }
                // With no steps, every row gets the header Rate as PPrice, the header Cost as
                // DiscRate, and as Disc the header PCost, which is the amount the HDiscRate case
                // computes from Cost and Rate.
                if (_prIncBy == 0 && _prDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        bodyDataSource[i].AssignKeyValue(FCols.PPrice.ToString(), hPRate);
                        bodyDataSource[i].AssignKeyValue(FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.Cost.ToString()));
                        bodyDataSource[i].AssignKeyValue(FCols.Disc.ToString(), _configData._headerData.GetDecimalTValue(FCols.PCost.ToString()));
                    }
                }
                // A step without a base size changes no PPrice or discount and only shows the
                // message.
                if (baseSize.Id == 0)
                {
                    if (_prIncBy > 0 || _prDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                    }
                }

            }
        }

        void PCostProcess()
        {
            int i;
            // ButtonProcess and AllCalculation call this right after PRateProcess, because
            // PCostCalculation subtracts the Disc that PRateCalculation left on each row. The
            // grouping is the same as in PRateProcess.
            List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
            if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
            {
                colorsList.Remove(colorsList[0]);
            }
            if (colorsList != null && colorsList.Count > 0)
            {
                for (i = 0; colorsList.Count() > i; i++)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).Where(x => x.GetCMDTValue(FCols.Colour.ToString()).Equals(colorsList[i])).ToList();
                    PCostCalculation(bodyDataSource);
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                PCostCalculation(bodyDataSource);
                _dexph.UpdateBodySummaryData(bfd);
            }
        }

        void PCostCalculation(List<FTransDynamicData> bodyDataSource)
        {
            // Recomputes the same stepped purchase value as PRateCalculation, from the same PRate
            // step settings, and stores it less the row's Disc as PCost. Example: Rate 400, step
            // 20, base RoleId 2 and Cost 5 on rows ranked 1 to 3 give PPrice 400, 400, 420, then
            // Disc 20, 20, 21 and PCost 380, 380, 399.
            decimal _prIncBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.PRateIncBy.ToString());
            decimal _prDecBy = _configData._headerData.GetDecimalTValue(CYRARELColNames.PRateDecBy.ToString());
            CommonMstData baseSize = _configData._headerData.GetCMDTValue(CYRARELColNames.BaseSize.ToString());
            if (bodyDataSource != null && bodyDataSource.Count() > 0)
            {
                int rolId = 0;
                if (sizesList != null && sizesList.Count > 0)
                {
                    List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(baseSize.Id)).ToList();
                    if (fModel != null && fModel.Count > 0)
                    {
                        rolId = fModel[0].RoleId;
                    }
                }
                decimal hPRate = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
                if (baseSize.Id > 0 && _prIncBy > 0)
                {
                    decimal value = hPRate;
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        int size = 0;
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size > rolId)
                        {
                            value = value + _prIncBy;
                            decimal pvamt = value - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.PCost.ToString(), pvamt);
                        }
                        else if (size <= rolId)
                        {
                            // Rows at or below the base use the running value, which is still the
                            // header Rate until a row above the base has been stepped.
                            decimal pvamt = value - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.PCost.ToString(), pvamt);
                        }

                    }

                }
                if (baseSize.Id > 0 && _prDecBy > 0)
                {
                    decimal value = hPRate;
                    for (int i = bodyDataSource.Count() - 1; bodyDataSource.Count() >= i; i--)
                    {
                        if (i < 0)
                        {
                            break;
                        }
                        int size = 0;
                        List<CommonMstData> fModel = sizesList.Where(x => x.Id.Equals(bodyDataSource[i].GetCMDTValue(FCols.Size.ToString()).Id)).ToList();
                        if (fModel != null && fModel.Count > 0)
                        {
                            size = fModel[0].RoleId;
                        }
                        if (size < rolId)
                        {
                            value = value - _prDecBy;
                            decimal pvamt = value - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.PCost.ToString(), pvamt);
                        }
                        else if (size == rolId)
                        {
                            // The base-size row uses the running value, which is the header Rate
                            // unless a row ranked below the base sits after it in the list.
                            decimal pvamt = value - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString());
                            bodyDataSource[i].AssignKeyValue(CYRARELColNames.PCost.ToString(), pvamt);
                        }
                    }
                }
                // With no steps, PCost is the header Rate less each row's Disc.
                if (_prIncBy == 0 && _prDecBy == 0)
                {
                    for (int i = 0; bodyDataSource.Count() > i; i++)
                    {
                        bodyDataSource[i].AssignKeyValue(CYRARELColNames.PCost.ToString(), hPRate - bodyDataSource[i].GetDecimalTValue(FCols.Disc.ToString()));
                    }
                }
                if (baseSize.Id == 0)
                {
                    if (_prIncBy > 0 || _prDecBy > 0)
                    {
                        _msgh.MessageBox(MessageType.Info, "Increment, Decrement will calculate on Base size. Base Size required.");
                    }
                }

            }
        }

        void DataAddToBodyProcess()
        {
            // Generate needs both FromSize and ToSize. When either Id is 0, nothing changes, and
            // the existing rows stay as they are.
            long fromsizeid = _configData._headerData.GetCMDTValue(CYRARELColNames.FromSize.ToString()).Id;
            long tosizeId = _configData._headerData.GetCMDTValue(CYRARELColNames.ToSize.ToString()).Id;

            if (fromsizeid > 0 && tosizeId > 0)
            {
                // sizesList is replaced here and nowhere else, so the rows generated below and the
                // size ranking used by every calculation come from the same range.
                sizesList = new RGFPVAddProductsProcess().GetSizesBySequence(fromsizeid, tosizeId);

                List<CommonMstData> colorsList = _configData._headerData.GetTValue(FCols.Colour.ToString()) as List<CommonMstData>;
                if (colorsList != null && colorsList.Count() > 0 && colorsList[0].Name == "All")
                {
                    colorsList.Remove(colorsList[0]);
                }

                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // All existing body rows are cleared before new ones are generated, and the edited
                // transaction's Id is passed to the helper for that.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                // With colours, the Colour column is shown and rows are added colour by colour,
                // one row per size. Two colours and three sizes give six rows: the three sizes of
                // the first colour, then those of the second. This is the order the step passes
                // walk through.
                if (colorsList != null && colorsList.Count > 0)
                {
                    _dexph.SetVisibilityVisibleToColumns(bfd, new string[] { FCols.Colour.ToString() });
                    for (int i = 0; colorsList.Count() > i; i++)
                    {
                        AddBodyDataToSourceUsingSizesList(bfd, colorsList[i]);
                    }
                }
                else
                {
                    // Without colours, the Colour column is hidden and one row per size is added
                    // with no colour set.
                    _dexph.SetVisibilityCollapseToColumns(bfd, new string[] { FCols.Colour.ToString() });
                    AddBodyDataToSourceUsingSizesList(bfd, null);
                }

            }
        }

        /// <summary>
        /// In This method Creatig Dict by using above creted colums to bodu dict creating and add it to body source.
        /// </summary>
        void AddBodyDataToSourceUsingSizesList(BFD bfd, CommonMstData colour)
        {
            // Each new row starts from the body's default dictionary and then gets its size, the
            // optional colour, the header QtyToFill as Quantity, the incoming item as ArticleCode,
            // and the header's descriptive attributes, expiry date and DefaultRSP. A null or empty
            // sizesList adds nothing.
            if (sizesList != null && sizesList.Count > 0)
            {
                for (int j = 0; sizesList.Count() > j; j++)
                {
                    FTransDynamicData dt = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    dt.AssignKeyValue(FCols.Size.ToString(), sizesList[j]);
                    if (colour != null)
                    {
                        dt.AssignKeyValue(FCols.Colour.ToString(), colour);
                    }
                    // Every generated row gets the same Quantity, so OK passes only when QtyToFill
                    // times the row count equals the total. For example, 2 per row over six rows
                    // meets a total of 12.
                    dt.AssignKeyValue(FCols.Quantity.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.BCQtyToFill.ToString()));
                    dt.AddMemberToDict(FCols.ArticleCode.ToString(), FDataTypes.String.ToString(), _rowData.GetCMDTValue(FCols.Item.ToString()));
                    dt.AssignKeyValue(FCols.Brand.ToString(), _configData._headerData.GetCMDTValue(FCols.Brand.ToString()));
                    dt.AssignKeyValue(FCols.Category.ToString(), _configData._headerData.GetCMDTValue(FCols.Category.ToString()));
                    dt.AssignKeyValue(FCols.Season.ToString(), _configData._headerData.GetCMDTValue(FCols.Season.ToString()));
                    dt.AssignKeyValue(FCols.ProdGroup.ToString(), _configData._headerData.GetCMDTValue(FCols.ProdGroup.ToString()));
                    dt.AssignKeyValue(FCols.OM1.ToString(), _configData._headerData.GetCMDTValue(FCols.OM1.ToString()));
                    dt.AssignKeyValue(FCols.OM2.ToString(), _configData._headerData.GetCMDTValue(FCols.OM2.ToString()));
                    dt.AssignKeyValue(FCols.OM3.ToString(), _configData._headerData.GetCMDTValue(FCols.OM3.ToString()));
                    dt.AssignKeyValue(FCols.OM4.ToString(), _configData._headerData.GetCMDTValue(FCols.OM4.ToString()));
                    dt.AssignKeyValue(FCols.HSNCode.ToString(), _configData._headerData.GetStringTValue(FCols.HSNCode.ToString()));
                    dt.AssignKeyValue(FCols.ModelName.ToString(), _configData._headerData.GetStringTValue(FCols.ModelName.ToString()));
                    dt.AssignKeyValue(FCols.ItemName.ToString(), _configData._headerData.GetStringTValue(FCols.ItemName.ToString()));
                    dt.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), _configData._headerData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
                    dt.AssignKeyValue(FCols.DefaultRSP.ToString(), _configData._headerData.GetStringTValue(FCols.DefaultRSP.ToString()));

                    // The barcode type comes from the incoming row. SerialNoBarcodeProduct and
                    // SplitableBarcodeProduct set ReadOnlyPPrice to true, the four Batch values
                    // and ThanBarcodeProduct set it to false, and any other type adds no
                    // ReadOnlyPPrice member at all.
                    long toID = _rowData.GetLongTValue(FCols.BarCodeType.ToString());
                    dt.AddMemberToDict(FCols.BarCodeType.ToString(), FDataTypes.Long.ToString(), toID);
                    if (toID.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || toID.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                    {
                        dt.AddMemberToDict(FCols.ReadOnlyPPrice.ToString(), FDataTypes.Boolean.ToString(), true);
                    }
                    else if (toID.Equals((long)MstIdsEnum.BatchBarcodeProduct) || toID.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)
                       || toID.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || toID.Equals((long)MstIdsEnum.BatchWithMultiUnits) ||
                       toID.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                    {
                        dt.AddMemberToDict(FCols.ReadOnlyPPrice.ToString(), FDataTypes.Boolean.ToString(), false);
                    }

                    // Rows are appended in the order they are built, which keeps the sizesList
                    // order within each colour.
                    _dexph.AddItemsToSource(bfd, dt);
                }
            }
        }

        /// <summary>
        /// This methode is used to Create a Body Columns with selected colours List.
        /// </summary>
        List<TransColumnPropertiesData> AddSizesToDesign(int position, string address, List<CommonMstData> colorscmdList)
        {
            // Returns one decimal column per colour, named after the colour with its whitespace
            // removed, captioned with the full name, placed at consecutive positions after
            // position and 100 wide. For example, "Navy Blue" with position 4 becomes column
            // NavyBlue at position 5. With no colours, a single Quantity column captioned Qty is
            // returned.
            List<TransColumnPropertiesData> cols = new List<TransColumnPropertiesData>();
            string totSum = string.Empty;

            if (colorscmdList != null && colorscmdList.Count > 0)
            {
                for (int i = 0; i < colorscmdList.Count(); i++)
                {
                    TransColumnPropertiesData tcpd = new TransColumnPropertiesData();
                    tcpd.ColumnName = string.Concat(colorscmdList[i].Name.Where(x => !char.IsWhiteSpace(x)));
                    tcpd.DataType = FDataTypes.Decimal.ToString();
                    tcpd.Caption = colorscmdList[i].Name;
                    tcpd.Position = ++position;
                    tcpd.Address = address;
                    tcpd.Width = 100;
                    if (string.IsNullOrEmpty(totSum))
                    {
                        totSum = tcpd.ColumnName;
                    }
                    else
                    {
                        totSum = totSum + "+" + tcpd.ColumnName;
                    }
                    cols.Add(tcpd);
                }
            }
            else
            {
                TransColumnPropertiesData tcpd = new TransColumnPropertiesData();
                tcpd.ColumnName = FCols.Quantity.ToString();
                tcpd.DataType = FDataTypes.Decimal.ToString();
                tcpd.Caption = "Qty";
                tcpd.Position = ++position;
                tcpd.Address = address;
                tcpd.Width = 100;
                if (string.IsNullOrEmpty(totSum))
                {
                    totSum = tcpd.ColumnName;
                }
                else
                {
                    totSum = totSum + "+" + tcpd.ColumnName;
                }
                cols.Add(tcpd);
            }
            return cols;
        }
        #region LostKeyboardFocus

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // The body grid is fetched up front because its summary is refreshed at the end of
            // every call, whatever field lost focus.
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // Header recalculation needs rowData. When it is null, only the summary
                    // refresh and the base handler run.
                    if (rowData != null)
                    {
                        // rate is read once, after the edit, from the incoming row and the header.
                        // The margin and markup cases below are all measured against it.
                        decimal rate = _cyrarelCalHelper.GetHRateValue(_rowData, _configData._headerData);
                        switch (columnData.ColumnName)
                        {

                            // HPCost is Rate less the PCost amount, or 0 when Rate is not
                            // positive; for example, Rate 400 with PCost 20 gives 380.
                            // CalculateAmountsByMarginsForH then runs with the edited row and the
                            // incoming row.
                            case "HRate":

                                if (_configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) > 0)
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HPCost.ToString(), (_configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) - _configData._headerData.GetDecimalTValue(FCols.PCost.ToString())));
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HPCost.ToString(), 0m);
                                }
                                _cyrarelHelper.CalculateAmountsByMarginsForH(rowData, _rowData);
                                break;
                            // A new MRP updates its margin against rate unless margins are
                            // disabled. Every RSP-related case also refreshes HNetRSP as HRSP less
                            // HRSPDisc.
                            case "HMRP":
                                if (!_dmc)
                                {
                                    decimal mrgAmt = _cyrarelHelper.MRPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()));
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HMRPMargin.ToString(), mrgAmt);
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // Works the other way from HMRP: MRP becomes rate plus the margin
                            // percentage, so rate 400 and margin 25 give 500. A margin or rate
                            // that is not positive sets MRP to 0, and with margins disabled MRP is
                            // left untouched.
                            case "HMRPMargin":
                                if (!_dmc)
                                {
                                    decimal hmrpMarg = _configData._headerData.GetDecimalTValue(CYRARELColNames.HMRPMargin.ToString());
                                    if ((hmrpMarg > 0) && (rate > 0))
                                    {
                                        decimal mrpAmt = (rate + (rate * hmrpMarg) / 100);
                                        _configData._headerData.AssignKeyValue(FCols.MRP.ToString(), mrpAmt);
                                    }
                                    else
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.MRP.ToString(), 0m);
                                    }
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // With a positive MRP and _dmv off, an HRSP above MRP is refused:
                            // HRSP, its margin and its markup are zeroed. Otherwise the margin and
                            // markup are computed from rate and HRSP. When MRP is 0 there is no
                            // ceiling.
                            case "HRSP":
                                decimal rspAmt = 0;

                                if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) > 0)
                                {
                                    if (_dmv || _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) >= _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()))
                                    {
                                        if (!_dmc)
                                        {
                                            rspAmt = _cyrarelHelper.RSPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                            _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), rspAmt);
                                        }
                                        decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMarkup.ToString(), mkupAmt);
                                    }
                                    else
                                    {
                                        if (!_dmc)
                                        {
                                            _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), 0m);
                                        }
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), 0m);
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMarkup.ToString(), 0m);
                                    }
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        rspAmt = _cyrarelHelper.RSPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), rspAmt);
                                    }
                                    decimal mkupAmt = _cyrarelHelper.RSPMarkupCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMarkup.ToString(), mkupAmt);
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // The discount amount is the rate percentage of HRSP and is kept only
                            // while it stays below HRSP: 10 on 600 gives 60, while 100 or more
                            // gives 0. With HRSP at 0 the amount is left as it was. With
                            // DefaultRSP set, both the rate and the amount are cleared.
                            case "HRSPDiscRate":
                                if (!_configData._headerData.GetBooleanTValue(FCols.DefaultRSP.ToString()))
                                {
                                    decimal rmve = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString());
                                    decimal ratedisc = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString());
                                    if (rmve > 0)
                                    {
                                        decimal discAmt = ((ratedisc) * (rmve)) / 100;
                                        if (discAmt < rmve)
                                        {
                                            _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), discAmt);
                                        }
                                        else
                                        {
                                            _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), 0m);
                                        }
                                    }
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), 0m);
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // Works the other way from HRSPDiscRate: the percentage is derived
                            // from the entered amount and HRSP, and when it comes out 0 the amount
                            // is cleared too. With DefaultRSP set, both are cleared.
                            case "HRSPDisc":
                                if (!_configData._headerData.GetBooleanTValue(FCols.DefaultRSP.ToString()))
                                {
                                    decimal discT = _cyrarelHelper.RSPDiscRateCalculation(_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), discT);
                                    if (discT == 0)
                                    {
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), 0m);
                                    }
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), 0m);
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // mrp holds the header Rate and drate the header Cost percentage.
                            // PCost becomes Cost percent of Rate while that stays below Rate,
                            // otherwise 0, and HPCost is Rate less PCost; Rate 400 with 5 gives
                            // PCost 20 and HPCost 380. When Rate is 0 neither is computed, but the
                            // margin-based amounts are still refreshed.
                            case "HDiscRate":
                                decimal mrp = _configData._headerData.GetDecimalTValue(FCols.Rate.ToString());
                                decimal drate = _configData._headerData.GetDecimalTValue(FCols.Cost.ToString());

                                if (mrp > 0)
                                {
                                    decimal discAmt = (drate * mrp) / 100;
                                    if (discAmt < mrp)
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.PCost.ToString(), discAmt);
                                    }
                                    else
                                    {
                                        _configData._headerData.AssignKeyValue(FCols.PCost.ToString(), 0m);
                                    }
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HPCost.ToString(), (_configData._headerData.GetDecimalTValue(FCols.Rate.ToString()) - (_configData._headerData.GetDecimalTValue(FCols.PCost.ToString()))));
                                }
                                _cyrarelHelper.CalculateAmountsByMarginsForH(rowData, _rowData);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // Works the other way from HDiscRate: Cost is derived from the PCost
                            // amount and Rate, and a 0 result also clears PCost. CalculatePCost
                            // then updates the header from Rate and PCost before the margin-based
                            // amounts and HNetRSP are refreshed.
                            case "HDisc":
                                decimal hDisc = _cyrarelHelper.RSPDiscRateCalculation(_configData._headerData.GetDecimalTValue(FCols.PCost.ToString()), _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()));
                                _configData._headerData.AssignKeyValue(FCols.Cost.ToString(), hDisc);
                                if (hDisc == 0)
                                {
                                    _configData._headerData.AssignKeyValue(FCols.PCost.ToString(), 0m);
                                }
                                _cyrarelHelper.CalculatePCost(_configData._headerData, _configData._headerData.GetDecimalTValue(FCols.Rate.ToString()),
                                    _configData._headerData.GetDecimalTValue(FCols.PCost.ToString()), _configData);
                                _cyrarelHelper.CalculateAmountsByMarginsForH(rowData, _rowData);
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // Unless margins are disabled, HRSP is derived from the margin, rate,
                            // MRP and _dmv. The markup and HNetRSP are then recomputed from
                            // whatever HRSP now holds.
                            case "HRSPMargin":
                                decimal rspMargi = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPMargin.ToString());
                                if (!_dmc)
                                {
                                    decimal hrspAmt = _cyrarelHelper.RSPCalculationByMargin(rspMargi, rate, _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()), _dmv);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), hrspAmt);
                                }
                                decimal mkupamt = _cyrarelHelper.RSPMarkupCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMarkup.ToString(), mkupamt);

                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));
                                break;
                            // A positive markup and a positive rate give an HRSP computed from the
                            // markup, rate and MRP, plus its margin when margins are enabled.
                            // Otherwise HRSP is zeroed, and so is the margin unless margins are
                            // disabled.
                            case "HRSPMarkup":
                                if ((_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPMarkup.ToString()) > 0) && (rate > 0))
                                {
                                    decimal rsp = _cyrarelHelper.RSPCalculationByMarkup(_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPMarkup.ToString()), rate,
                                         _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()));
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), rsp);
                                    if (!_dmc)
                                    {
                                        decimal mrgnamt = _cyrarelHelper.RSPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), mrgnamt);
                                    }
                                }
                                else
                                {
                                    if (!_dmc)
                                    {
                                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), 0m);
                                    }
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.RSPMarkup.ToString(), 0m);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), 0m);
                                }
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HNetRSP.ToString(), (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) - (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()))));

                                break;
                            // With margins disabled, the WSP and OSP cases do nothing. HWSP sets
                            // its margin from rate, and HWSPMargin sets HWSP to rate plus that
                            // percentage, so rate 400 and 10 give 440; it becomes 0 when either
                            // value is not positive.
                            case "HWSP":
                                if (_dmc)
                                {
                                    break;
                                }
                                decimal wsp2 = _cyrarelHelper.WSPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSP.ToString()));
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HWSPMargin.ToString(), wsp2);
                                break;
                            case "HWSPMargin":
                                if (_dmc)
                                {
                                    break;
                                }
                                decimal wg = _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSPMargin.ToString());
                                if ((wg > 0) && (rate > 0))
                                {
                                    decimal wsp22 = (rate + (rate * wg) / 100);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HWSP.ToString(), wsp22);
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HWSP.ToString(), 0m);
                                }
                                break;
                            // OSP follows the same pair of rules as WSP: HOSP updates HOSPMargin,
                            // and HOSPMargin sets HOSP to rate grown by the percentage, or to 0.
                            case "HOSP":
                                if (_dmc)
                                {
                                    break;
                                }
                                decimal osp2 = _cyrarelHelper.OSPMarginCalculation(rate, _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSP.ToString()));
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HOSPMargin.ToString(), osp2);
                                break;
                            case "HOSPMargin":
                                if (_dmc)
                                {
                                    break;
                                }
                                decimal wg2 = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSPMargin.ToString());
                                if ((wg2 > 0) && (rate > 0))
                                {
                                    decimal osp22 = (rate + (rate * wg2) / 100);
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HOSP.ToString(), osp22);
                                }
                                else
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HOSP.ToString(), 0m);
                                }
                                break;
                            // Token rate and token amount exclude each other: a positive value in
                            // one clears the other, and TokenCalculate later copies both onto the
                            // rows.
                            case "HTokenRate":
                                if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenRate.ToString()) > 0)
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HTokenAmt.ToString(), 0m);
                                }
                                break;
                            case "HTokenAmt":
                                if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HTokenAmt.ToString()) > 0)
                                {
                                    _configData._headerData.AssignKeyValue(CYRARELColNames.HTokenRate.ToString(), 0m);
                                }

                                break;
                            // Choosing a brand loads that brand's stored margins into the header.
                            case "BrandId":
                                GetProductBrandDetails();
                                break;

                        }
                    }
                }
            }

            _dexph.UpdateBodySummaryData(bfd);
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        void GetProductBrandDetails()
        {
            // Nothing happens until a brand with a positive Id is selected.
            var BrandId = _configData._headerData.GetCMDTValue(FCols.Brand.ToString()).Id;
            if (BrandId > 0)
            {
                // Each selected column is aliased to a header key, and the first row's values are
                // assigned by column name, so any column added here needs an alias that matches a
                // header field. Only brand records with at least one positive margin, markup or
                // discount rate are returned.
                string query = " select RSPMargin as HRSPMargin, RSPMarkUp as HRSPMarkup, RSPDiscRate as HRSPDiscRate, MRPMargin as HMRPMargin,\r\n" +
                "WSPMargin as HWSPMargin\r\n" +
                "from dbo.Mst_BrandMarginProperties  where MstId = " + BrandId + " and (RSPMargin > 0 or RSPMarkUp > 0 or RSPDiscRate > 0 or MRPMargin > 0 or WSPMargin > 0)";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                // A match overwrites only the five margin and rate fields; the header RSP, MRP and
                // WSP amounts keep their values until they are recalculated.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string columnName = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(columnName, dt.Rows[0][columnName]);
                    }
                }
                else
                {
                    // When no brand record qualifies, the margin fields are cleared together with
                    // the listed price keys, including Rate, MRP and HPCost.
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMargin.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPMarkup.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.NetRSP.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HMRPMargin.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(FCols.MRP.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HWSPMargin.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.WSP.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(FCols.Rate.ToString(), 0m);
                    _configData._headerData.AssignKeyValue(CYRARELColNames.HPCost.ToString(), 0m);
                }
            }
        }

        #endregion LostKeyboardFocus
        #region GetConfigData

        public void GetConfigData(object sender)
        {
            // When AssignSubWindowConfiguration returns true, the open dialog is closed and a new
            // one is built with the same incoming row, copy source and roundoff type, so the new
            // layout takes effect. The replacement window is not stored in any field.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.FGarmentsBarcodeWindow, _configData, this))
            {
                cwin.Close();
                new CYRARELGarmentsAddProductsWindow(_rowData, _copyBodyDataSource, _configData._headerData.GetIntTValue(CYRARELColNames.RSPMRPRoundoffType.ToString()));
            }
        }

        /// <summary>
        /// Returns the built-in layout, without the role configuration and without the default
        /// height and width.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELGarmentsBarcodeAddProductsDesign().GetBCAddProductsColumns();
        }

        /// <summary>
        /// Returns the same built-in layout as GetTransConfigBtnClick, but with 700 high and 1100
        /// wide filled in for any dimension that is 0.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData tfd = new CYRARELGarmentsBarcodeAddProductsDesign().GetBCAddProductsColumns();
            tfd = SetWindowHeightWidth(tfd);
            return tfd;
        }

        #endregion GetConfigData
    }
}
