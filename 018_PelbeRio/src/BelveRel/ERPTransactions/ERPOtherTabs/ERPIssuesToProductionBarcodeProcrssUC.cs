/*
 * Shows a modal dialog for choosing which barcode or batch rows of one product, taken from one
 * bin, make up a required issue quantity. The constructor builds the grid from the BOM search
 * panel columns and applies the screen configuration for this tab and the user's role. It stores
 * the bin and product in the header data, then opens the window. When the window loads, a stored
 * procedure fills the body rows and barcodes passed in by the caller are marked again or appended.
 * An AutoFill header button spreads the quantity over rows in grid order, and OK closes the dialog
 * only when the selected rows share one rack and add up exactly to that quantity.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace BelveRel.ERPTransactions.ERPOtherTabs
{
    public class ERPIssuesToProductionBarcodeProcrssUC : FusilBaseTrans
    {
        private FIDevExpHelper _dexph;
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid;
        private CommonMstData _binId;
        FERPHelper erpHelp;
        private CustomContextMenu _contextMenu;
        private bool _isclose;
        /// <summary>
        /// Total quantity the selected rows must add up to; it is also shown in the window caption.
        /// </summary>
        private decimal _qty;
        private CommonMstData _product;
        /// <summary>
        /// Barcodes the caller passes in: Id, ParentId and Name identify a row, and TypeName holds
        /// its quantity as text.
        /// </summary>
        private List<CommonMstData> _barcodeList;
        private long _rackid;

        public ERPIssuesToProductionBarcodeProcrssUC(CommonMstData binId, CommonMstData product, decimal qty, List<CommonMstData> barcodeList, long rackId)
        {
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _barcodeList = barcodeList;
            _product = product;
            _qty = qty;
            _rackid = rackId;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            ERPBOMBodySearchPanelDesign pd = new ERPBOMBodySearchPanelDesign(this);
            this._configData = pd.GetBOMSearchPanelCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Screen configuration is applied after the grid is designed from the panel columns,
            // so role-specific settings replace the panel defaults in _configData.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(CalroVio.Enums.FOtherTabs.ERPIssuesToProdBarcodeProcess), LoginUserSession._userConfigRoleId, this._configData);
            BFD conf = _fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            erpHelp.AddContextMenuToGrid(conf, _contextMenu);
            // The bin goes into the header as FromWareHouseObj so the barcode search procedure
            // receives it with the rest of the header data.
            _configData._headerData.AddMemberToDict(FCols.FromWareHouseObj.ToString(), FDataTypes.CMDT.ToString(), binId);
            _configData._headerData.AssignKeyValue(ERPTransCols.ProductName.ToString(), product);
            // Caption shows the required quantity to four decimals, so 12.5 appears as "Total Qty
            // : 12.5000".
            cwin = new CustomWindow(mainGrid, "OK", "Close", "                    Total Qty : " + qty.ToString("0.0000"), false);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // The product is stored as AttrGroupObj as well, because GetQuery runs the search only
            // when that entry has an Id above zero.
            _configData._headerData.AssignKeyValue(FCols.AttrGroupObj.ToString(), product);
            if (!_isclose)
            {
                // During ShowDialog the Loaded handler runs the search and prefill, and OK sets
                // OKClicked before closing, so the caller can read the result from cwin.
                cwin.ShowDialog();
            }
        }

        /// <summary>
        /// A width or height of zero means none was configured, so it is replaced by a default of
        /// 900 wide or 400 high; non-zero values are kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }
            return configdata;
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            QtyAssignToExistsBarcodes();
            // Focus is set after the grid is filled so the first control is ready once the rows
            // exist.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);
        }

        private void FindProcess()
        {
            GetQuery();
        }

        private void GetQuery()
        {
            if (_configData._headerData.GetCMDTValue(CalroVio.Enums.FCols.AttrGroupObj.ToString()).Id > 0)
            {
                // Old body rows are cleared first so a repeated search does not add to earlier
                // results.
                _fdh.BodyClearProcess(_configData);
                DataTable dt = new FusilTransProcess().GetResultBySP("FSP_ERP_FG_BodyBarcodeSearch", _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD conf = _fdh.GetBFD(FTabs.Body.ToString(), this._configData);
                    BodyFillingProcessByBarcode(dt, conf);
                    _dexph.AssignGridControlRowFocusByIndex(conf, 0);
                }
                else
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Warning, "There are no barcodes for selected product.");
                    // Marks the dialog as closing and shuts it, since there is nothing to choose
                    // when the product has no barcodes.
                    _isclose = true;
                    cwin.Close();
                }
            }
            else
            {
                new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Warning, "Please select atleast one Attribute.");
            }
        }

        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each result row becomes a grid row seeded from the body's default
                    // dictionary. BatchId, BatchQty and StockBatchId are added as zero, so these
                    // keys exist even if the procedure returns no such columns.
                    FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    dynamicData.AddMemberToDict(FCols.BatchId.ToString(), FDataTypes.Long.ToString(), 0);
                    dynamicData.AddMemberToDict(FCols.BatchQty.ToString(), FDataTypes.DecimalNo.ToString(), 0);
                    dynamicData.AddMemberToDict(FCols.StockBatchId.ToString(), FDataTypes.Long.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // A result column is matched to a grid column through TableColumnName
                            // and stored under that grid column's ColumnName as text. Unmatched
                            // columns keep their own name and raw value. When the body defines no
                            // columns, nothing is copied.
                            TransColumnPropertiesData[] columnData = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (columnData != null && columnData.Count() > 0)
                            {
                                string value = dt.Rows[i][dc].ToString();
                                dynamicData.AssignKeyValue(columnData[0].ColumnName, value);
                            }
                            else
                            {
                                dynamicData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                    // With exactly one batch there is no choice to make, so that row is
                    // preselected with the full required quantity when its stock covers it.
                    if (dt.Rows.Count == 1 && dynamicData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= _qty)
                    {
                        dynamicData.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                        dynamicData.AssignKeyValue(FCols.Qty.ToString(), _qty);
                    }
                    _dexph.AddItemsToSource(bfd, dynamicData);
                }
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationForQty())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        private void QtyAssignToExistsBarcodes()
        {
            try
            {
                // Reads the rows GetQuery just loaded, so this must run after FindProcess.
                BFD conf = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> BodyList = _dexph.GetBodyDataSource(conf).ToList();
                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    for (int i = 0; i < _barcodeList.Count; i++)
                    {
                        // A barcode matches a row only when BatchId, StockBatchId and
                        // StockBatchName all equal the barcode's Id, ParentId and Name.
                        FTransDynamicData data = BodyList.Where(x => x.GetLongTValue(FCols.BatchId.ToString()).Equals(_barcodeList[i].Id) &&
                        x.GetLongTValue(FCols.StockBatchId.ToString()).Equals(_barcodeList[i].ParentId) &&
                        x.GetStringTValue(FCols.StockBatchName.ToString()).Equals(_barcodeList[i].Name)
                        ).FirstOrDefault();
                        if (data != null)
                        {
                            data.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            decimal cbQty = 0;
                            // TryParse leaves cbQty at 0 when TypeName is not a number, so such a
                            // barcode is selected with zero quantity.
                            decimal.TryParse(_barcodeList[i].TypeName.ToString(), out cbQty);
                            data.AssignKeyValue(FCols.Qty.ToString(), cbQty);
                        }
                        else
                        {
                            // A barcode with no matching row is appended as a new selected row,
                            // carrying the rack id given to the constructor.
                            FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(conf)));
                            dynamicData.AddMemberToDict(FCols.BatchId.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].Id);
                            dynamicData.AddMemberToDict(FCols.StockBatchId.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].ParentId);
                            dynamicData.AddMemberToDict(FCols.StockBatchName.ToString(), FDataTypes.Long.ToString(), _barcodeList[i].Name);
                            decimal cbQty = 0;
                            decimal.TryParse(_barcodeList[i].TypeName.ToString(), out cbQty);
                            dynamicData.AssignKeyValue(FCols.Qty.ToString(), cbQty);
                            dynamicData.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            dynamicData.AssignKeyValue(ERPTransCols.RackId.ToString(), _rackid);
                            _dexph.AddItemsToSource(conf, dynamicData);
                        }
                    }
                }
            }
            catch (System.Exception)
            { }
        }

        private bool ValidationForQty()
        {
            BFD conf = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var body = _dexph.GetBodyDataSource(conf).ToList();
            var selbody = body.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
            if (selbody != null && selbody.Count > 0)
            {
                // Every selected row must carry the same rack id. Rows from two racks produce two
                // distinct ids and fail this check.
                var rackids = selbody.Select(x => x.GetCMDTValue(ERPTransCols.RackId.ToString()).Id).Distinct().ToList();
                if (rackids != null && rackids.Count == 1)
                {
                    // The sum must equal _qty exactly. With _qty 5, selected quantities 2 and 3
                    // pass, while 2 and 2.5 raise the warning.
                    if (selbody.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).Sum(x => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
                    {
                        return true;
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Warning, "Qty should be equal to row qty.");
                        return false;
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Warning, "Rack should be same.");
                    return false;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Warning, "Please select atleast one row");
                return false;
            }
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header controls, whose Address starts with "H", named AutoFill are handled
                // here. The base handler still runs for every button.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "AutoFill")
                    {
                        AutoFillProcess();
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void AutoFillProcess()
        {
            // Rows are taken in grid order. Each row with stock is selected and given the smaller
            // of its available quantity and what remains. With _qty 10 and rows of 4, 0 and 8, the
            // first gets 4, the second is skipped, and the third gets 6. The loop then stops.
            if (_qty > 0)
            {
                BFD conf = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var body = _dexph.GetBodyDataSource(conf).ToList();
                decimal fillqty = 0;
                for (int i = 0; i < body.Count; i++)
                {
                    // Rows with no available quantity, and rows after the loop stops, keep
                    // whatever Select and Qty they already had.
                    if (body[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) > 0)
                    {
                        body[i].AssignKeyValue(ERPTransCols.Select.ToString(), true);
                        if (body[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= (_qty - fillqty))
                        {
                            body[i].AssignKeyValue(FCols.Qty.ToString(), (_qty - fillqty));
                            // Setting fillqty straight to _qty ends the loop through the equality
                            // check below.
                            fillqty = _qty;
                        }
                        else
                        {
                            body[i].AssignKeyValue(FCols.Qty.ToString(), body[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                            fillqty += body[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString());
                        }
                        if (fillqty == _qty)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
}
