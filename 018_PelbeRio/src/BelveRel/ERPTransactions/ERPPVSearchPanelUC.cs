/*
 * Shows a modal search panel in which the user filters barcodes by item attributes, loads the
 * matches into a body grid, sets quantities and confirms a selection. The constructor builds the
 * column layout, overlays the role's screen configuration, builds the header grid, attaches a
 * context menu to the body grid, stores the bin and date in the header data, and then blocks in
 * ShowDialog until the window closes. Header buttons go through ButtonProcess to Find, Refresh or
 * FillQty, and Find runs a stored procedure on the header data and copies each result row into the
 * body. OK closes the window only when some body row has Select ticked. AddAllProductsToBody
 * either adds a picked row's quantity into a matching body row or appends a new row built by
 * AddProducts.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Implements IFSubWindowConfig so that GetConfigData can rebuild and reopen the panel after
    /// its configuration is changed.
    /// </summary>
    public class ERPPVSearchPanelUC : LandevelBaseTrans, IFSubWindowConfig
    {
        FIDevExpHelper _dexph;
        LandevelTransDesigner _dh;
        /// <summary>
        /// Public because ShowDialog runs inside the constructor: once the constructor returns, the
        /// caller can read cwin.OKClicked to learn whether OK closed the window.
        /// </summary>
        public CustomWindow cwin;
        CommonMstData _binId;
        FERPHelper _erpHelp;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// The menu item id, bin and date are kept only so that GetConfigData can build a new panel
        /// with the same arguments.
        /// </summary>
        int _menuItemId;
        DateTime _date;
        /// <summary>
        /// The order of steps matters here. The role configuration must be applied before the
        /// header grid is built, and the body grid must exist before the context menu is attached
        /// to it. Both event handlers must be subscribed before ShowDialog, because that call does
        /// not return until the window closes.
        /// </summary>
        public ERPPVSearchPanelUC(CommonMstData binId, int menuItemId, DateTime date)
        {
            _menuItemId = menuItemId;
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _date = date;
            _dh = new LandevelTransDesigner(this);
            ERPPVSearchPanelDesign d = new ERPPVSearchPanelDesign(this);
            _configData = d.GetSearchPanelCols();

            // Overlays the saved configuration for the current user's role onto the design
            // defaults from ERPPVSearchPanelDesign.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPPV_SEARCHPANEL), LoginUserSession._userConfigRoleId, _configData);

            Grid g1 = _dh.GetHeaderDesignProcess(_configData);
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            GetMenuItem();
            _erpHelp.AddContextMenuToGrid(bfd, _contextMenu);

            // The header data is the object GetQuery passes to the stored procedure, so the bin
            // and date are sent along with the attribute filters.
            _configData._headerData.AddMemberToDict(FCols.BINID.ToString(), FDataTypes.CMD.ToString(), binId);
            _configData._headerData.AddMemberToDict(FCols.DATE.ToString(), FDataTypes.DATETIME.ToString(), date);

            cwin = new CustomWindow(g1, "OK", "Close", "Search Panel", false, this);

            // Fills in default dimensions for any size the configuration left at zero.
            _configData = SetWindowHeightWidth(_configData);

            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;

            // Blocks until the window closes, so nothing after this point runs while the panel is
            // open.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Clears the menu first so that repeated calls do not add duplicate entries.
        /// </summary>
        private void GetMenuItem()
        {
            _contextMenu.Items.Clear();
            MenuItem barRenameMenuItem = new MenuItem();
            barRenameMenuItem.Header = "Barcode Rename";
            barRenameMenuItem.Click += erpbarRenameMi_Click;

            MenuItem barRatesUpdationMenuItem = new MenuItem();
            barRatesUpdationMenuItem.Header = "Barcode Rates Updation";
            barRatesUpdationMenuItem.Click += erpbarRatesUpdationMi_Click;

            MenuItem barAttributesUpdationMenuItem = new MenuItem();
            barAttributesUpdationMenuItem.Header = "Barcode Attributes Updation";
            barAttributesUpdationMenuItem.Click += erpbarAttributesUpdationMi_Click;

            _contextMenu.Items.Add(barRenameMenuItem);
            _contextMenu.Items.Add(barRatesUpdationMenuItem);
            _contextMenu.Items.Add(barAttributesUpdationMenuItem);
        }

        void erpbarAttributesUpdationMi_Click(object sender, RoutedEventArgs e)
        {
        }

        void erpbarRatesUpdationMi_Click(object sender, RoutedEventArgs e)
        {
        }

        void erpbarRenameMi_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Replaces only the dimensions that are zero and returns the same object it was given. For
        /// example, a height of 0 and a width of 800 become 650 by 800.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == default(double))
            {
                configdata.WindowHeight = 650;
            }
            if (configdata.WindowWidth == default(double))
            {
                configdata.WindowWidth = 1000;
            }
            return configdata;
        }

        /// <summary>
        /// Runs once the window is loaded, so the focus helper can reach controls that have been
        /// rendered.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Reads the body again on every click. With no row ticked, a message is shown and the
        /// window stays open with OKClicked unchanged.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyData != null)
            {
                if (bodyData.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).Count() > default(int))
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.INFO, "Please select atleast one row");
                }
            }
        }

        /// <summary>
        /// Adds a picked row to the body grid found through the configData argument, which comes
        /// from the caller rather than this panel's own _configData. When the header flag DNAQWS is
        /// false and GetListByBIdValues returns rows for the picked row's PROID, the quantity is
        /// added to the first of those rows. Otherwise a new row is appended. The method returns
        /// the row that changed, or null after a message when the quantity check fails.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            // A new helper instance is used here because the target configuration is passed in as
            // an argument.
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                var bodySource = _dexph.GetBodyDataSource(bfd);
                if ((bodySource != null) && (bodySource.Count > default(int)))
                {
                    var bodyRows = new GetVarValue().GetListByBIdValues(bodySource, rowData.GetLongTValue(FCols.PROID.ToString()));
                    if (bodyRows != null && bodyRows.Count() > default(int))
                    {
                        // qty is the value currently being edited in the cell and tQty is the
                        // stored quantity. (|tQty| - qty) is the amount already committed to the
                        // row. Example: stored 5, editing 2, adding 1, available 4 gives 4 <= 4, so
                        // the merge is allowed.
                        decimal qty = Convert.ToDecimal(bodyRows[0].GetEditTValue(FCols.QTY.ToString()));
                        decimal tQty = bodyRows[0].GetDecimalTValue(FCols.QTY.ToString());
                        decimal avlQty = rowData.GetDecimalTValue("SPAvlQty");
                        // Merging also requires avlQty to be nonzero. With no available quantity
                        // recorded, the row is refused even when the sum on the left is zero or
                        // negative.
                        if (((Math.Abs(tQty) - qty + rowData.GetDecimalTValue(FCols.QTY.ToString())) <= avlQty) && (avlQty != default(int)))
                        {
                            // The stored quantity grows by the picked quantity, for example 5 plus
                            // 1 gives 6. The row is then recalculated and the summary totals are
                            // refreshed so they match the new quantity.
                            bodyRows[0].AssignKeyValue(FCols.QTY.ToString(), bodyRows[0].GetDecimalTValue(FCols.QTY.ToString()) + rowData.GetDecimalTValue(FCols.QTY.ToString()));
                            new ERPCalculationHelper().ERPCalculations(bodyRows[0], configData._headerData, default(bool), default(bool), default(bool), true, bfd);
                            _dexph.UpdateBodySummaryData(bfd);
                            return bodyRows[0];
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.INFO, "Already scanned or Qty exceeded.");
                            // A null return tells the caller that nothing was added.
                            return default(FTransDynamicData);
                        }
                    }
                    else
                        return AddProductsToBody(bfd, rowData, configData);
                }
                else
                    return AddProductsToBody(bfd, rowData, configData);
            }
            else
                return AddProductsToBody(bfd, rowData, configData);
        }

        /// <summary>
        /// Starts from the body dictionary's default values so the new row carries a key for every
        /// grid column before AddProducts fills it. The row is then added to the grid source and
        /// the totals are refreshed.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(rowData, bodyData, configData);
            _dexph.AddItemsToSource(bfd, bodyData);
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        /// <summary>
        /// Copies the item attributes, rates, discounts, token values and quantity from the picked
        /// row into the new body row. WSP is copied only when that feature is enabled for the
        /// logged-in user. The row is then recalculated.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.ITEM.ToString(), rowData.GetCMDTValue(FCols.ITEM.ToString()));
            bodyData.AssignKeyValue(FCols.BARCODE.ToString(), rowData.GetStringTValue(FCols.BARCODE.ToString()));
            bodyData.AssignKeyValue(FCols.SIZE.ToString(), rowData.GetCMDTValue(FCols.SIZE.ToString()));
            bodyData.AssignKeyValue(FCols.BRAND.ToString(), rowData.GetCMDTValue(FCols.BRAND.ToString()));
            bodyData.AssignKeyValue(FCols.DESIGN.ToString(), rowData.GetCMDTValue(FCols.DESIGN.ToString()));
            bodyData.AssignKeyValue(FCols.COLOR.ToString(), rowData.GetCMDTValue(FCols.COLOR.ToString()));
            bodyData.AssignKeyValue(FCols.CLASS.ToString(), rowData.GetCMDTValue(FCols.CLASS.ToString()));
            bodyData.AssignKeyValue(FCols.CATEGORY.ToString(), rowData.GetCMDTValue(FCols.CATEGORY.ToString()));
            bodyData.AssignKeyValue(FCols.UOM.ToString(), rowData.GetStringTValue(FCols.UOM.ToString()));
            bodyData.AssignKeyValue(FCols.TRADERTYPE.ToString(), rowData.GetStringTValue(FCols.TRADERTYPE.ToString()));
            bodyData.AssignKeyValue(FCols.REMARKS.ToString(), rowData.GetStringTValue(FCols.REMARKS.ToString()));
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.MRP.ToString()));
            bodyData.AssignKeyValue(FCols.PRATE.ToString(), rowData.GetDecimalTValue(FCols.PRATE.ToString()));
            bodyData.AssignKeyValue(FCols.SRATE.ToString(), rowData.GetDecimalTValue(FCols.SRATE.ToString()));
            bodyData.AssignKeyValue(FCols.DISC.ToString(), rowData.GetDecimalTValue(FCols.DISC.ToString()));
            bodyData.AssignKeyValue(FCols.DISCRATE.ToString(), rowData.GetDecimalTValue(FCols.DISCRATE.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RSPDiscRate.ToString(), rowData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RSPDisc.ToString(), rowData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), rowData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), rowData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()));
            if (LoginUserFeatures.EnableWSP)
            {
                bodyData.AssignKeyValue(ERPTransCols.WSP.ToString(), rowData.GetDecimalTValue(ERPTransCols.WSP.ToString()));
            }
            bodyData.AssignKeyValue(FCols.QTY.ToString(), rowData.GetDecimalTValue(FCols.QTY.ToString()));
            // BARID is added as a new member rather than assigned, so the row has the key even
            // when the grid layout lacks it.
            bodyData.AddMemberToDict(FCols.BARID.ToString(), FDataTypes.INT.ToString(), rowData.GetTValue(FCols.BARID.ToString()));

            // Builds a one-entry list holding the barcode id, the barcode text and the product id
            // as parent, and stores it under CMDSEARCH.
            List<CommonMstData> databinList = new List<CommonMstData>();
            CommonMstData binData = new CommonMstData();
            binData.Id = bodyData.GetLongTValue(FCols.BARID.ToString());
            binData.Name = bodyData.GetStringTValue(FCols.BARCODE.ToString());
            binData.ParentId = rowData.GetLongTValue(FCols.PROID.ToString());
            databinList.Add(binData);

            bodyData.AddMemberToDict(FCols.CMDSEARCH.ToString(), FDataTypes.OCOLLMSTDATA.ToString(), databinList);

            BFD g2BFD = _dexph.GetBFD(FTabs.B1.ToString(), configData);
            // The first calculation flag is false only when MRP is above zero. A row with an MRP
            // of 0 or less is calculated with that flag set to true.
            if (rowData.GetDecimalTValue(FCols.MRP.ToString()) > default(int))
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, false, true, true, false, g2BFD);
            }
            else
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, true, true, true, false, g2BFD);
            }
            return bodyData;
        }

        /// <summary>
        /// Acts only on header buttons, whose Address starts with "H", and matches them by column
        /// name. Other names fall through. The base handler runs for every call whether or not a
        /// case matched.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Find":
                            FindProcess();
                            break;
                        case "Refresh":
                            ClearProcess();
                            break;
                        case "FillQty":
                            QtyFillingProcess();
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// When a body Qty cell loses focus, a quantity above the row's SPAvlQty is reset to 0
        /// instead of being capped. For example, with 3 available, typing 5 gives 0, while typing 3
        /// is kept.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if ((rowData != null) && columnData.ColumnName == "Qty")
                    {
                        if (rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) < rowData.GetDecimalTValue(FCols.QTY.ToString()))
                        {
                            rowData.AssignKeyValue(FCols.QTY.ToString(), 0);
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Sets each body row's quantity to that row's available quantity. The summary totals are
        /// refreshed after every row inside the loop.
        /// </summary>
        private void QtyFillingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var bodySource = _dexph.GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count() > 0)
            {
                for (int i = 0; i < bodySource.Count(); i++)
                {
                    bodySource[i].AssignKeyValue(FCols.QTY.ToString(), bodySource[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }

        /// <summary>
        /// Clears the header filters first and then the body rows.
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
        /// Runs only when at least one filter is set: any of the seven master-data Ids is above
        /// zero, or the UOM or HSN code text is non-empty. Otherwise the user is asked to pick an
        /// attribute.
        /// </summary>
        private void GetQuery()
        {
            if (_configData._headerData.GetCMDTValue(FCols.ITEM.ToString()).Id > 0 || _configData._headerData.GetCMDTValue(FCols.SIZE.ToString()).Id > 0 ||
                _configData._headerData.GetCMDTValue(FCols.BRAND.ToString()).Id > 0 || _configData._headerData.GetCMDTValue(FCols.DESIGN.ToString()).Id > 0 ||
                _configData._headerData.GetCMDTValue(FCols.COLOR.ToString()).Id > 0 || _configData._headerData.GetCMDTValue(FCols.CLASS.ToString()).Id > 0 ||
                _configData._headerData.GetCMDTValue(FCols.CATEGORY.ToString()).Id > 0 || !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.UOM.ToString())) ||
                !string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.HSNCODE.ToString())))
            {
                // Clears the body before the query, so each Find replaces the previous results
                // instead of adding to them. An empty result still leaves the body cleared.
                _fdh.BodyClearProcess(_configData);
                DataTable dt = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.ERPPVBARCODESEARCH.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    BodyFillingProcessByBarcode(dt, bfd);
                    // Puts focus on the first loaded row.
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.INFO, "There are no barcodes for selected attributies.");
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.INFO, "Please select atleast one Attribute.");
            }
        }

        /// <summary>
        /// Adds one body row per result row. Each row starts from the grid defaults, plus BARID,
        /// PCS and PROID set to zero so these keys always exist. For each result column, when a
        /// body column has the same TableColumnName, the value is stored as a string under that
        /// column's ColumnName. Otherwise the raw value is stored under the result column's own
        /// name. When bodyColsList is empty, no column values are copied, but default rows are
        /// still added.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyData.AddMemberToDict(FCols.BARID.ToString(), FDataTypes.INT.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.PCS.ToString(), FDataTypes.DECIMAL.ToString(), 0);
                    bodyData.AddMemberToDict(FCols.PROID.ToString(), FDataTypes.INT.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            var filter = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (filter != null && filter.Count() > 0)
                            {
                                // Only the first matching grid column receives the value, even if
                                // several columns share the same TableColumnName.
                                string srcColName = dt.Rows[i][dc].ToString();
                                bodyData.AssignKeyValue(filter[0].ColumnName, srcColName);
                            }
                            else
                            {
                                bodyData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                    _dexph.AddItemsToSource(bfd, bodyData);
                }
            }
        }

        /// <summary>
        /// When AssignSubWindowConfiguration reports a change, the current window is closed and a
        /// new panel is built with the same bin, menu item and date, so the new configuration takes
        /// effect.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ERPPV_SEARCHPANEL, _configData, this))
            {
                cwin.Close();
                new ERPPVSearchPanelUC(_binId, _menuItemId, _date);
            }
        }

        /// <summary>
        /// Returns the design defaults from ERPPVSearchPanelDesign without the role overlay that
        /// the constructor applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPPVSearchPanelDesign searchDesign = new ERPPVSearchPanelDesign(this);
            return searchDesign.GetSearchPanelCols();
        }

        /// <summary>
        /// Returns the design defaults like GetTransConfigBtnClick, with the default window size
        /// filled in for any zero dimension.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            ERPPVSearchPanelDesign searchDesign = new ERPPVSearchPanelDesign(this);
            FTransFeaturesData configdata = searchDesign.GetSearchPanelCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
