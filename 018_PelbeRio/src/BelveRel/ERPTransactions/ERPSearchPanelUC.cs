/*
 * Shows a modal search window where the user filters barcodes by product attributes, lists the
 * matching rows from a stored procedure in a grid, and accepts only once at least one row is
 * ticked. The constructor builds the layout from the search-panel column definitions and overlays
 * the role-specific screen configuration. It seeds the header with the barcode and date it was
 * given, then blocks in ShowDialog, so all interaction happens during construction. Header buttons
 * and the Return key lead through FindProcess to GetQuery, which clears the body and fills it row
 * by row from the returned DataTable. AddAllProductsToBody copies a chosen row into the body grid
 * of a passed configuration, either adding its quantity to an existing row with the same BId or
 * appending a new row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using BelveRel.ERPTransactions;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Helper;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Screen events reach this class through the LandevelBaseTrans overrides (ButtonProcess,
    /// TextBoxPreviewKeyDown, LostKeyboardFocus and the config button handlers), and
    /// IFSubWindowConfig through GetConfigData.
    /// </summary>
    public class ERPSearchPanelUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Grid helper through which every body read and write in this class goes: data source, row
        /// dictionary, added rows, summaries and row focus.
        /// </summary>
        private FIDevExpHelper _dexph;
        private LandevelTransDesigner _dh;
        /// <summary>
        /// btnOk_Click sets this window's OKClicked flag before closing it, and GetConfigData
        /// closes it before rebuilding the panel.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin;
        /// <summary>
        /// Kept together with _menuItemId and _date so that GetConfigData can construct a new panel
        /// with the same arguments.
        /// </summary>
        private CommonMstData _binId;
        private FERPHelper _erpHelp;
        /// <summary>
        /// Filled by GetMenuItem and attached to the B1 body grid in the constructor.
        /// </summary>
        private FI_TransDesigner.CustomControls.CustomContextMenu _contextMenu;
        private int _menuItemId;
        private DateTime _date;
        /// <summary>
        /// The steps run in a fixed order. The configuration is loaded and overridden before the
        /// header grid is built from it, and the menu is filled before it is attached. Handlers are
        /// wired before ShowDialog, which blocks, so the constructor returns only after the window
        /// has closed.
        /// </summary>
        public ERPSearchPanelUC(CommonMstData binId, int menuItemId, DateTime date)
        {
            _menuItemId = menuItemId;
            _contextMenu = new FI_TransDesigner.CustomControls.CustomContextMenu();

            _binId = binId;
            _date = date;

            _dh = new LandevelTransDesigner(this);
            ERPSearchPanelDesign d = new ERPSearchPanelDesign(this);

            // The default column set comes first, then ApplyConfiguration overlays the saved
            // layout for the current user's config role on this tab.
            _configData = d.GetSearchPanelCols();
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPSearchPanel), LoginUserSession._userConfigRoleId, _configData);
            Grid _gridControl = _dh.GetHeaderDesignProcess(_configData);

            // The B1 body descriptor is taken from the configuration just built, so the context
            // menu attaches to the grid that this layout defines.
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            GetMenuItem();
            _erpHelp.AddContextMenuToGrid(bfd, _contextMenu);
            // The incoming barcode is stored as master data under the Barcode key with type CS,
            // and the date under Date with type DT.
            _configData._headerData.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.CS.ToString(), binId);
            _configData._headerData.AddMemberToDict(FCols.Date.ToString(), FDataTypes.DT.ToString(), date);

            cwin = new FI_MessageLib.Default.CustomWindow(_gridControl, "OK", "Close", "Search Panel", false, this);
            // Must run before the window is sized: a zero height or width in the saved
            // configuration would otherwise give a zero-sized window.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = this._configData.WindowHeight;
            cwin.Width = this._configData.WindowWidth;
            // Both handlers must be attached here, since ShowDialog does not return until the
            // window closes.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
            cwin.ShowDialog();
        }

        private void GetMenuItem()
        {
            // Clearing first keeps repeated calls from adding the three items twice.
            _contextMenu.Items.Clear();
            MenuItem erpbarRenameMi = new MenuItem();
            erpbarRenameMi.Header = "Barcode Rename";
            erpbarRenameMi.Click += erpbarRenameMi_Click;
            MenuItem erpbarRatesUpdationMi = new MenuItem();
            erpbarRatesUpdationMi.Header = "Barcode Rates Updation";
            erpbarRatesUpdationMi.Click += erpbarRatesUpdationMi_Click;
            MenuItem erpbarAttributesUpdationMi = new MenuItem();
            erpbarAttributesUpdationMi.Header = "Barcode Attributes Updation";
            erpbarAttributesUpdationMi.Click += erpbarAttributesUpdationMi_Click;
            _contextMenu.Items.Add(erpbarRenameMi);
            _contextMenu.Items.Add(erpbarRatesUpdationMi);
            _contextMenu.Items.Add(erpbarAttributesUpdationMi);

        }

        private void erpbarAttributesUpdationMi_Click(object sender, RoutedEventArgs e)
        {

        }

        private void erpbarRatesUpdationMi_Click(object sender, RoutedEventArgs e)
        {

        }

        private void erpbarRenameMi_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Replaces a zero height with 650 and a zero width with 1000 and keeps any nonzero value.
        /// It changes the object passed in and returns that same object.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 650;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }
            return configdata;
        }

        /// <summary>
        /// When AssignSubWindowConfiguration returns true, the current window is closed and a new
        /// panel is constructed with the stored bin, menu item and date. That rebuilds the layout
        /// from the changed configuration and shows it as a new modal dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper configHelper = new FConfigHelper();
            if (configHelper.AssignSubWindowConfiguration(FOtherTabs.ERPSearchPanel, _configData, this))
            {
                this.cwin.Close();
                new ERPSearchPanelUC(_binId, _menuItemId, _date);
            }
        }


        /// <summary>
        /// After the window has loaded, focus moves to the first control that the configuration
        /// marks as the opening control.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// The window closes with OKClicked set only when some body row has its Select flag true.
        /// With no ticked rows, including an empty grid, an information message is shown and the
        /// window stays open.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            List<FTransDynamicData> rowData = _dexph.GetBodyDataSource(bfd).ToList();
            if (rowData != null)
            {
                if (rowData.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).Count() > 0)
                {
                    this.cwin.OKClicked = true;
                    this.cwin.Close();
                }
                else
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Please select atleast one row");
                }
            }
        }

        /// <summary>
        /// Returns the row that received the quantity, or null when a merge is rejected. If the
        /// header flag DNAQWS is false and the target body has a row with the incoming BId, the
        /// quantity is added to the first such row. In every other case a new row is appended. The
        /// BFD comes from the configData argument, not from this panel's own configuration.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()) == false)
            {
                ObservableCollection<FTransDynamicData> olddata = _dexph.GetBodyDataSource(bfd);
                if (olddata != null && olddata.Count > 0)
                {
                    List<FTransDynamicData> newdata = new GetVarValue().GetListByBIdValues(olddata, rowData.GetLongTValue(FCols.BId.ToString()));
                    if (newdata != null && newdata.Count() > 0)
                    {
                        // Two readings of the same Qty column: stkqty is its edit value and qty
                        // its decimal value, and the check below uses both.
                        decimal stkqty = Convert.ToDecimal(newdata[0].GetEditTValue(FCols.Qty.ToString()));

                        decimal qty = newdata[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal avlqty = rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString());
                        // The merge is allowed only while the absolute row quantity minus the Qty
                        // edit value, plus the incoming Qty, does not exceed the available
                        // quantity, and the available quantity is not zero. Example: qty 3, edit
                        // value 1, incoming 2, available 5 gives 4 <= 5, so the row becomes 3 plus
                        // the incoming Qty. If available is 0, the pick is always rejected.
                        if (Math.Abs(qty) - stkqty + rowData.GetDecimalTValue(FCols.Qty.ToString()) <= avlqty && avlqty != decimal.Zero)
                        {
                            // The merged row keeps its own fields and only its Qty grows, by the
                            // incoming Qty. It is then recalculated against the header data and
                            // the body summary is refreshed.
                            newdata[0].AssignKeyValue(FCols.Qty.ToString(), newdata[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));
                            ERPCalculationHelper ch = new ERPCalculationHelper();
                            ch.ERPCalculations(newdata[0], configData._headerData, false, false, false, true, bfd);
                            _dexph.UpdateBodySummaryData(bfd);
                            return newdata[0];
                        }
                        else
                        {
                            new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Already scanned or Qty exceeded.");
                            return null;
                        }
                    }
                    else
                    {
                        return AddProductsToBody(bfd, rowData, configData);
                    }
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, configData);
                }
            }
            else
            {
                return AddProductsToBody(bfd, rowData, configData);
            }
        }

        /// <summary>
        /// A new row starts from the body grid's default dictionary, so every body column exists
        /// before AddProducts fills it. The row is then appended and the summaries are refreshed.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData dyndata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            dyndata = AddProducts(rowData, dyndata, configData);

            _dexph.AddItemsToSource(bfd, dyndata);
            _dexph.UpdateBodySummaryData(bfd);
            return dyndata;
        }

        /// <summary>
        /// Copies the attribute, name, reason, code, price, discount and token fields from the
        /// source row onto the body row. WSP is copied only when the EnableWSP feature is on, and
        /// Qty is copied as given.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.ProductId.ToString(), rowData.GetCMDTValue(FCols.ProductId.ToString()));
            bodyData.AssignKeyValue(FCols.Name.ToString(), rowData.GetStringTValue(FCols.Name.ToString()));
            bodyData.AssignKeyValue(FCols.Color.ToString(), rowData.GetCMDTValue(FCols.Color.ToString()));
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData.GetCMDTValue(FCols.Size.ToString()));
            bodyData.AssignKeyValue(FCols.WeaveType.ToString(), rowData.GetCMDTValue(FCols.WeaveType.ToString()));
            bodyData.AssignKeyValue(FCols.FitType.ToString(), rowData.GetCMDTValue(FCols.FitType.ToString()));
            bodyData.AssignKeyValue(FCols.Grade.ToString(), rowData.GetCMDTValue(FCols.Grade.ToString()));
            bodyData.AssignKeyValue(FCols.RLP_BRP.ToString(), rowData.GetCMDTValue(FCols.RLP_BRP.ToString()));
            bodyData.AssignKeyValue(FCols.RLPName_BRPName.ToString(), rowData.GetStringTValue(FCols.RLPName_BRPName.ToString()));
            bodyData.AssignKeyValue(FCols.RLPReason_BRPReason.ToString(), rowData.GetStringTValue(FCols.RLPReason_BRPReason.ToString()));
            bodyData.AssignKeyValue(FCols.RLPCode_BRPCode.ToString(), rowData.GetStringTValue(FCols.RLPCode_BRPCode.ToString()));
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
            bodyData.AssignKeyValue(FCols.DiscRate.ToString(), rowData.GetDecimalTValue(FCols.DiscRate.ToString()));
            bodyData.AssignKeyValue(FCols.DiscAmt.ToString(), rowData.GetDecimalTValue(FCols.DiscAmt.ToString()));
            bodyData.AssignKeyValue(FCols.SRP.ToString(), rowData.GetDecimalTValue(FCols.SRP.ToString()));
            bodyData.AssignKeyValue(FCols.PRate.ToString(), rowData.GetDecimalTValue(FCols.PRate.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), rowData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), rowData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()));
            if (LoginUserFeatures.EnableWSP)
            {
                bodyData.AssignKeyValue(ERPTransCols.WSP.ToString(), rowData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
            }
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            bodyData.AddMemberToDict(FCols.ColorSizeDetails.ToString(), FDataTypes.IEnumerableCMD.ToString(), rowData.GetTValue(FCols.ColorSizeDetails.ToString()));

            // ErpBarcodeDetails is a one-item list that links the body row to its source barcode.
            // Id is read from the ColorSizeDetails value just stored on the body row, Name from
            // the copied name, and ParentId from the source BId.
            List<CommonMstData> itemLst = new List<CommonMstData>();
            CommonMstData item = new CommonMstData()
            {
                Id = bodyData.GetLongTValue(FCols.ColorSizeDetails.ToString()),
                Name = bodyData.GetStringTValue(FCols.Name.ToString()),
                ParentId = rowData.GetLongTValue(FCols.BId.ToString())
            };
            itemLst.Add(item);
            bodyData.AddMemberToDict(FCols.ErpBarcodeDetails.ToString(), FDataTypes.IEnumerableSM.ToString(), itemLst);

            // The body row also gets the source BId. A later AddAllProductsToBody call looks rows
            // up by BId, so it will find this row and merge into it.
            bodyData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.L.ToString(), item.ParentId);
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);

            ERPCalculationHelper erpCal = new ERPCalculationHelper();
            // The two calls differ only in the first flag. It is false when the source MRP is
            // positive and true when MRP is zero or negative.
            if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > decimal.Zero)
            {
                erpCal.ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfd);
            }
            else
            {
                erpCal.ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfd);
            }
            return bodyData;
        }

        /// <summary>
        /// Only buttons whose address starts with H are handled here, dispatched by column name:
        /// Find searches, Refresh clears header and body, FillQty copies available quantities. Any
        /// other name or address falls through, and the base handler runs in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {

                    case "Find":
                        this.FindProcess();
                        break;
                    case "Refresh":
                        this.ClearProcess();
                        break;

                    case "FillQty":
                        this.QtyFillingProcess();
                        break;
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Return in the ProductId or BarCode field starts a search. Other keys and columns go
            // straight to the base handler.
            if (e.Key == Key.Return)
            {

                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName.Equals(FCols.ProductId.ToString()) || columnData.ColumnName.Equals(FCols.BarCode.ToString()))
                {
                    FindProcess();
                }

            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
        /// <summary>
        /// When a body Qty cell loses focus with a value above the row's SPAvlQty, the value is
        /// reset to 0. Example: available 5 and typed 7 gives 0, while a typed 5 is kept.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "Qty")
                        {
                            if (rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) < rowData.GetDecimalTValue(FCols.Qty.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Qty.ToString(), 0);
                            }
                        }

                    }
                }

            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Sets each body row's Qty to its SPAvlQty, refreshing the body summary after every
        /// assignment.
        /// </summary>
        private void QtyFillingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> rowData = _dexph.GetBodyDataSource(bfd);
            if (rowData != null && rowData.Count() > 0)
            {
                for (int i = 0; i < rowData.Count(); i++)
                {
                    rowData[i].AssignKeyValue(FCols.Qty.ToString(), rowData[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }

            }
        }

        /// <summary>
        /// Refresh empties both the filter header and the result grid.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        private void FindProcess()
        {
            GetQuery();
        }

        /// <summary>
        /// The query runs only if some filter is set: any of the seven master-data attributes with
        /// an Id above zero, or a non-empty RLPName_BRPName or BarCode. The whole header data is
        /// passed to the stored procedure. The body is cleared first, so a result with no rows
        /// leaves the grid empty and shows a message.
        /// </summary>
        private void GetQuery()
        {

            if (_configData._headerData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.Color.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.Size.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.WeaveType.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.FitType.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.Grade.ToString()).Id > 0
                         || _configData._headerData.GetCMDTValue(FCols.RLP_BRP.ToString()).Id > 0
                         || !(string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.RLPName_BRPName.ToString())))
                         || !(string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.BarCode.ToString()))))
            {
                _fdh.BodyClearProcess(_configData);
                DataTable dt = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.usp_zen_ERPTrans_GetBarcodeData.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    BodyFillingProcessByBarcode(dt, bfd);
                    // After filling, focus goes to the first result row.
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                }

                else
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "There are no barcodes for selected attributies.");
                }
            }
            else
            {
                new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Please select atleast one Attribute.");
            }
        }

        /// <summary>
        /// For each result row it starts from the body's default dictionary and adds zero-valued
        /// ColorSizeDetails, Rate and BId entries. Each DataTable column whose name matches a body
        /// column's TableColumnName is stored as a string under that grid column name. Any other
        /// column is stored raw under its own name. If the body has no columns, the row keeps its
        /// defaults but is still added.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    FTransDynamicData rowdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    rowdata.AddMemberToDict(FCols.ColorSizeDetails.ToString(), FDataTypes.IEnumerableCMD.ToString(), 0);
                    rowdata.AddMemberToDict(FCols.Rate.ToString(), FDataTypes.D.ToString(), 0);
                    rowdata.AddMemberToDict(FCols.BId.ToString(), FDataTypes.IEnumerableCMD.ToString(), 0);

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        DataColumn dc = dt.Columns[i];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // If several body columns share the same table column name, only the
                            // first one receives the value.
                            TransColumnPropertiesData[] colHaders = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (colHaders != null && colHaders.Count() > 0)
                            {
                                string name = Convert.ToString(dt.Rows[j][dc]);
                                rowdata.AssignKeyValue(colHaders[0].ColumnName, name);
                            }
                            else
                            {
                                rowdata.AssignKeyValue(dc.ColumnName, dt.Rows[j][dc]);
                            }
                        }
                    }
                    _dexph.AddItemsToSource(bfd, rowdata);
                }
            }
        }

        /// <summary>
        /// The config button returns a fresh default column set without applying the window size
        /// defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPSearchPanelDesign d = new ERPSearchPanelDesign();
            return d.GetSearchPanelCols();
        }

        /// <summary>
        /// Restore returns the default column set with the 650 by 1000 window size filled in for
        /// zero dimensions.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            ERPSearchPanelDesign d = new ERPSearchPanelDesign();
            FTransFeaturesData configdata = d.GetSearchPanelCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
