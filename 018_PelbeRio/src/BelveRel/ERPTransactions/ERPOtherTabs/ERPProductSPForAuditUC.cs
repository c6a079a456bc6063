/*
 * Runs a modal search panel that lists the barcodes found for a product, lets the user tick rows
 * and enter quantities, and provides helpers that merge a chosen row into a product-barcode grid.
 * The constructor builds the layout from ERPProductSPForAuditDesign, applies the role
 * configuration, attaches the context menu, creates an OK/Close window and shows it modally.
 * Inside ShowDialog the Loaded handler fills the grid from the given DataTable and closes at once
 * when the table has no rows or exactly one. OK closes the window with OKClicked set only after
 * the ticked rows pass a quantity check. Merged rows also track how their quantity differs from
 * the system quantity.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions.ERPOtherTabs
{
    public class ERPProductSPForAuditUC : FusilBaseTrans, IFSubWindowConfig
    {
        FIDevExpHelper _dexph;
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        FERPHelper _erpHelp;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Handed on only to the replacement instance when the window is reopened.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Set when the loaded table has no rows, just before the window closes.
        /// </summary>
        bool _isclose;
        /// <summary>
        /// Assigned to the header's ERPProducts value and passed on when the window is reopened.
        /// </summary>
        CommonMstData _product;
        /// <summary>
        /// Source rows for the grid; each table row becomes one grid row on load.
        /// </summary>
        System.Data.DataTable _dt;
        public ERPProductSPForAuditUC(System.Data.DataTable dt, int menuItemId, CommonMstData product)
        {
            _dt = dt;
            _menuItemId = menuItemId;
            _contextMenu = new CustomContextMenu();
            _product = product;
            _dh = new FusilTransDesigner(this);
            ERPProductSPForAuditDesign d;
            // Passing this lets the design attach the Delete context-menu entry to the grid.
            d = new ERPProductSPForAuditDesign(this);
            _configData = d.GetSearchPanelCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(
                        Convert.ToInt32(FOtherTabs.ERPProductSPForAudit), LoginUserSession._userConfigRoleId, _configData);
            System.Windows.Controls.Grid headerDesigner = _dh.GetHeaderDesignProcess(_configData);
            var bfd = _fdh.GetBFD(FTabs.ERPProductBarcode.ToString(), _configData);
            _erpHelp.AddContextMenuToGrid(bfd, _contextMenu);
            cwin = new CustomWindow(headerDesigner, "OK", "Close", "Search Panel", false, this);
            // Unset sizes fall back to 400 high and 1000 wide.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            // OK is handled by btnOk_Click, which sets OKClicked and closes only when the ticked
            // rows pass validation.
            cwin._ButtonOkClickEvent += btnOk_Click;
            // Stored before the dialog opens, so the chosen product is in the header while the
            // panel is shown.
            _configData._headerData.AssignKeyValue(FCols.ERPProducts.ToString(), product);
            if (!_isclose)
            {
                // Blocks until the window closes, and Loaded, with FindProcess, runs inside this
                // call.
                cwin.ShowDialog();
            }
        }
        ///// <summary>Set Height and Width of Poppu Window</summary>
        /// <param name="configdata"></param>
        /// <returns></returns>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0.00)
            {
                configdata.WindowHeight = 400.00;
            }
            if (configdata.WindowWidth == 0.00)
            {
                configdata.WindowWidth = 1000.00;
            }
            return configdata;
        }

        /// <summary>Window Loaded passing output screen configuration data</summary> .
        /// <param name="sender"></param> .
        /// <param name="e"></param> .
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Filling comes first, and FindProcess may already have closed the window for an empty
            // or single-row table.
            FindProcess();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>Window Ok button Click</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // valid becomes true only when at least one row is ticked and every ticked row has a
            // quantity above zero. With ticked quantities 2, 0 and 5, the first row sets valid,
            // the second resets it, shows the error and stops, so the window stays open. An empty
            // grid shows no message and also stays open.
            bool valid = false;
            var bfd = _fdh.GetBFD(FTabs.ERPProductBarcode.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyData != null && bodyData.Count > 0)
            {
                // Ticked rows; for a single-row table BodyFillingProcessByBarcode has already set
                // this key.
                var selectedProds = bodyData.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                if (selectedProds.Count > 0)
                {
                    for (int i = 0; i < selectedProds.Count; i++)
                    {
                        if (selectedProds[i].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                        {
                            valid = true;
                        }
                        else
                        {
                            valid = false;
                            new MSGHelper().MessageBox(MessageType.Error, "Qty should be greaterthan zero.");
                            break;
                        }
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, "Please select atleast one row");
                }
            }
            if (valid)
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }
        /// <summary>
        /// Adds rowData to the ERPProductBarcode grid of the given configuration. Unless the
        /// header's DNAQWS flag is true, it first looks for a row with the same CId_BarId. When
        /// found, that row gets the incoming quantity added and is recalculated and returned; for
        /// example, 3 existing plus 2 incoming gives 5. Otherwise, or when the flag is set, a new
        /// row is appended and returned.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.ERPProductBarcode.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                var bodyData = _dexph.GetBodyDataSource(bfd);
                if (bodyData != null && bodyData.Count > 0)
                {
                    // Matching uses the incoming row's CId_BarId, and only the first match is
                    // updated.
                    var rData = new GetVarValue().GetListByBIdValues(bodyData, rowData.GetIntTValue(FCols.CId_BarId.ToString()));
                    if (rData != null && rData.Count() > 0)
                    {
                        rData[0].AssignKeyValue(FCols.Qty.ToString(), rData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));
                        // After the quantity changes, the row is recalculated, its difference to
                        // system quantity is refreshed and the grid summary is updated, in that
                        // order.
                        new ERPCalculationHelper().ERPCalculations(rData[0], configData._headerData, false, false, false, true, bfd);
                        CalculateDiffQty(rData[0]);
                        _dexph.UpdateBodySummaryData(bfd);
                        return rData[0];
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
            return AddProductsToBody(bfd, rowData, configData);
        }
        /// <summary>
        /// Creates a row from the grid's default dictionary, fills it from rowData and appends it.
        /// It then computes the row's difference and refreshes the summary, so both run after the
        /// row is in the source.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData rData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            rData = AddProducts(rowData, rData, configData);
            _dexph.AddItemsToSource(bfd, rData);
            CalculateDiffQty(rData);
            _dexph.UpdateBodySummaryData(bfd);
            return rData;
        }
        /// <summary>
        /// Copies product, barcode, quantity, status and system quantity from rowData, adds CId and
        /// CId_BarId as label fields, and stores a one-item composite-barcode lookup.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // Status is added as a lookup member before a value is assigned to it.
            bodyData.AddMemberToDict(FCols.Status.ToString(), FDataTypes.FObjectLookup.ToString(), 0);
            bodyData.AssignKeyValue(FCols.ERPProducts.ToString(), rowData.GetCMDTValue(FCols.ERPProducts.ToString()));
            bodyData.AssignKeyValue(FCols.Barcodes.ToString(), rowData.GetStringTValue(FCols.Barcodes.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            bodyData.AssignKeyValue(FCols.Status.ToString(), rowData.GetLongTValue(FCols.Status.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.SystemQty.ToString(), rowData.GetDecimalTValue(ERPTransCols.SystemQty.ToString()));
            bodyData.AddMemberToDict(FCols.CId.ToString(), FDataTypes.FLabelTextBlock.ToString(), rowData.GetStringTValue(FCols.CId.ToString()));
            bodyData.AddMemberToDict(FCols.CId_BarId.ToString(), FDataTypes.FLabelTextBlock.ToString(), rowData.GetStringTValue(FCols.CId_BarId.ToString()));
            List<CommonMstData> lookupData = new List<CommonMstData>();
            CommonMstData lData = new CommonMstData();
            // The lookup's Id is read back from the CId just added, its Name is the barcode and
            // its ParentId is the incoming CId_BarId.
            lData.Id = bodyData.GetLongTValue(FCols.CId.ToString());
            lData.Name = bodyData.GetStringTValue(FCols.Barcodes.ToString());
            lData.ParentId = rowData.GetLongTValue(FCols.CId_BarId.ToString());
            lookupData.Add(lData);
            bodyData.AddMemberToDict(FCols.CompositeBarcodesId.ToString(), FDataTypes.List_FObjectLookup.ToString(), lookupData);
            return bodyData;
        }
        /// <summary>Manage QoH Qty</summary>
        /// <param name="rowdata"></param>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            // Splits quantity minus system quantity into a non-negative add or less part, copies
            // it into the matching stock-posting in or out field, and zeroes the opposite pair.
            // Quantity 7 against system 10 gives DiffQty -3, DiffLess 3, out posting 3, DiffAdd 0
            // and in posting 0. Equal quantities take the add branch with every value 0.
            decimal qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal sysQty = rowdata.GetDecimalTValue(ERPTransCols.SystemQty.ToString());
            decimal diffQty = qty - sysQty;
            rowdata.AssignKeyValue(ERPTransCols.DiffQty.ToString(), qty - sysQty);
            if (diffQty >= 0)
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), diffQty);
                // The posting field is added on first use and reassigned on later calls.
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyInForStockPosting.ToString(), FDataTypes.PropInt.ToString(), diffQty);
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), diffQty);
                }
                //for DB
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), 0m);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), Math.Abs(diffQty));
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyOutForStockPosting.ToString(), FDataTypes.PropInt.ToString(), Math.Abs(diffQty));
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), Math.Abs(diffQty));
                }
                //for DB
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }
        /// <summary>
        /// Clears the header fields before the body rows.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        private void FindProcess()
        {
            // A missing or empty table shows an error, sets _isclose and closes the window without
            // OKClicked.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.ERPProductBarcode.ToString(), _configData);
                BodyFillingProcessByBarcode(_dt, bfd);
                _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                // A single row was already ticked during filling, so the window closes as accepted
                // without the OK quantity check.
                if (_dt.Rows.Count == 1)
                {
                    cwin.OKClicked = true;
                    cwin.Close();
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Error, "There are no barcodes for selected attributies.");
                _isclose = true;
                cwin.Close();
            }
        }
        /// <summary>
        /// Builds one grid row per table row, seeding CId, ProductId, CId_BarId and Status with 0
        /// before copying the table's columns.
        /// </summary>
        public void BodyFillingProcessByBarcode(System.Data.DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData bodyDataObj = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyDataObj.AddMemberToDict(FCols.CId.ToString(), FDataTypes.FLabelTextBlock.ToString(), 0);
                    bodyDataObj.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.System_Int64.ToString(), 0);
                    bodyDataObj.AddMemberToDict(FCols.CId_BarId.ToString(), FDataTypes.FLabelTextBlock.ToString(), 0);
                    bodyDataObj.AddMemberToDict(FCols.Status.ToString(), FDataTypes.FObjectLookup.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        var dc = dt.Columns[j];
                        // If the grid has no column definitions, no table values are copied and
                        // the row keeps only its seeded values.
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // A table column whose name equals a grid column's TableColumnName is
                            // stored as text under that grid column's ColumnName. Any other table
                            // column is stored raw under its own name.
                            var data = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (data != null && data.Count() > 0)
                            {
                                string item = dt.Rows[i][dc].ToString();
                                bodyDataObj.AssignKeyValue(data[0].ColumnName, item);
                            }
                            else
                            {
                                bodyDataObj.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                    //select first column when only one item came
                    if (dt.Rows.Count == 1)
                    {
                        // "Select" is the same key that ERPTransCols.Select.ToString() gives,
                        // which the OK handler filters on.
                        bodyDataObj.AssignKeyValue("Select", true);
                    }
                    _dexph.AddItemsToSource(bfd, bodyDataObj);
                }
            }
        }
        /// <summary>
        /// When the sub-window configuration is accepted, closes this window and builds a new
        /// instance with the same table, menu id and product. That constructor shows its own
        /// dialog, so this call continues only after the reopened window closes, then takes over
        /// its window and configuration.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper _configHelper;
            _configHelper = new FConfigHelper();
            if (_configHelper.AssignSubWindowConfiguration(FOtherTabs.ERPProductSPForAudit, _configData, this))
            {
                cwin.Close();
                var reopened = new ERPProductSPForAuditUC(_dt, _menuItemId, _product);
                cwin = reopened.cwin;
                _configData = reopened._configData;
            }
        }

        /// <summary>
        /// Uses the parameterless struct, so the returned design has no Delete menu entry, no role
        /// configuration and no size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPProductSPForAuditDesign().GetSearchPanelCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Builds the same fresh design and applies the 400 by 1000 size defaults.
            FTransFeaturesData configData = (new ERPProductSPForAuditDesign()).GetSearchPanelCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

    }
}
