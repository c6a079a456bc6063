/*
 * Shows a modal picker that lists barcodes for one product and lets the user choose how much of
 * the required quantity to take from a barcode. The constructor builds the grid from the design
 * and the saved screen configuration, puts the bin and product into the header, and opens the
 * dialog. When the window loads, a stored procedure fills the body with barcodes, and rows
 * matching earlier picks are ticked again. Header buttons then re-run the search, clear the grid,
 * or fill quantities. OK closes the window with OKClicked set only when exactly one row is
 * selected and its quantity equals the required total.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WelroLor.Transactions
{
    public class RGFBOMBodyBarcodeSearchUC : LandevelBaseTrans, IFSubWindowConfig
    {
        FIDevExpHelper _dexph;
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        CustomGrid mainGrid;
        CommonMstData _binId;
        FRGFHelper cyrarelHelper;
        CustomContextMenu _contextMenu = new CustomContextMenu();
        bool _isclose;
        /// <summary>
        /// The total quantity the chosen barcodes must cover; it is shown in the window footer and
        /// drives validation and auto-fill.
        /// </summary>
        decimal _qty;
        CommonMstData _product;
        /// <summary>
        /// Barcodes picked earlier, used to re-tick rows on load; Id, ParentId and Name are matched
        /// against SPId, SPLineId and SPNo, and TypeName holds the quantity as text.
        /// </summary>
        List<CommonMstData> _barcodeList;
        public RGFBOMBodyBarcodeSearchUC(CommonMstData binId, CommonMstData product, decimal qty, List<CommonMstData> barcodeList, long rackId)
        {
            _binId = binId;
            _barcodeList = barcodeList;
            _product = product;
            _qty = qty;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            RGFBOMBodySearchPanelDesign cyrarelBOMBodySearchPanelDesign = new RGFBOMBodySearchPanelDesign(this);
            _configData = cyrarelBOMBodySearchPanelDesign.GetBOMSearchPanelCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The saved configuration for this screen and the user's role is applied over the
            // design returned by GetBOMSearchPanelCols, and it replaces _configData.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.RGFBOMSearchBarcodePanel, LoginUserSession._userConfigRoleId, _configData);
            var b = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            cyrarelHelper.AddContextMenuToGrid(b, _contextMenu);
            // The bin is stored under SPID and the product under ProductName and ProductId, so the
            // stored procedure receives them as header values and GetQuery's ProductId check can
            // pass.
            _configData._headerData.AddMemberToDict(FCols.SPID.ToString(), FDataTypes.CMD.ToString(), binId);
            _configData._headerData.AssignKeyValue(CYRARELColNames.ProductName.ToString(), product);
            // The footer shows the required total with four decimals; for example, 12.5 appears as
            // "12.5000".
            cwin = new CustomWindow(mainGrid, "OK", "Close", "                    Total Qty : " + qty.ToString("0.0000"), false,this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // Loading and the search are tied to the Loaded event, so the grid fills only once the
            // window exists and can be closed from GetQuery.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            _configData._headerData.AssignKeyValue(FCols.ProductId.ToString(), product);
            // The constructor returns only after the dialog is closed, so a caller can read
            // cwin.OKClicked and the grid state as soon as construction ends.
            if(!_isclose)
                cwin.ShowDialog();
        }
        /// <summary>
        /// A zero height becomes 400 and a zero width becomes 900; other values are kept. The
        /// object passed in is changed and then returned.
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
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            QtyAssignToExistsBarcodes();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// Re-ticks rows that match an earlier pick, where SPId, SPLineId and SPNo must all match,
        /// and restores that pick's quantity. For example, TypeName "2.5" gives Qty 2.5. If the
        /// text cannot be parsed, Qty is set to 0 but the row stays ticked. Nothing happens when
        /// the earlier list is null or empty.
        /// </summary>
        private void QtyAssignToExistsBarcodes()
        {
            try
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodyDs = _dexph.GetBodyDataSource(bfd).ToList();
                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    for (int i = 0; i < bodyDs.Count; i++)
                    {
                        for (int j = 0; j < _barcodeList.Count; j++)
                        {
                            if (_barcodeList[j].Id == bodyDs[i].GetLongTValue(FCols.SPId.ToString()))
                            {
                                if (_barcodeList[j].ParentId == bodyDs[i].GetLongTValue(FCols.SPLineId.ToString()))
                                {
                                    if (_barcodeList[j].Name == bodyDs[i].GetStringTValue(FCols.SPNo.ToString()))
                                    {
                                        bodyDs[i].AssignKeyValue(FCols.Select.ToString(), true);
                                        decimal qty = 0;
                                        decimal.TryParse(_barcodeList[j].TypeName.ToString(), out qty);
                                        bodyDs[i].AssignKeyValue(FCols.Qty.ToString(), qty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {

            }
        }
        /// <summary>
        /// If validation fails, the window stays open with the user's entries, and OKClicked stays
        /// as it was.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationForQty())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }
        /// <summary>
        /// Succeeds only when exactly one row is ticked and its Qty equals the required total
        /// exactly. With a total of 10, one ticked row of 10 passes, a row of 9.5 fails, and two
        /// ticked rows fail whatever their sum. Each failure shows a message and returns false.
        /// </summary>
        private bool ValidationForQty()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var bodyDs = _dexph.GetBodyDataSource(bfd).ToList();
            var filterdDs = bodyDs.Where(x => x.GetBooleanTValue(FCols.Select.ToString())).ToList();
            if(filterdDs!=null && filterdDs.Count>0)
            {
                if (filterdDs.Count == 1)
                {
                    if (bodyDs.Where(x => x.GetBooleanTValue(FCols.Select.ToString())).Sum(x => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
                        return true;
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Information, "Qty should be equal to row qty.");
                        return false;
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Information, "Please select Select Only One Barcode.");
                    return false;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select atleast one row");
            }
            return false;
        }
        /// <summary>
        /// Makes a new body row from the grid's default dictionary, fills it from rowData through
        /// AddProducts, adds it to the grid and refreshes the summary totals. The new row is
        /// returned.
        /// </summary>
        FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var b = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            b = AddProducts(rowData, b, configData);
            _dexph.AddItemsToSource(bfd, b);
            _dexph.UpdateBodySummaryData(bfd);
            return b;
        }
        /// <summary>
        /// Copies the product attributes, the numbers and the quantity from rowData into bodyData,
        /// then runs the shared line calculations on the body grid.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.ProductId.ToString(), rowData.GetCMDTValue(FCols.ProductId.ToString()));
            bodyData.AssignKeyValue(FCols.SPNo.ToString(), rowData.GetStringTValue(FCols.SPNo.ToString()));
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData.GetCMDTValue(FCols.Size.ToString()));
            bodyData.AssignKeyValue(FCols.Colour.ToString(), rowData.GetCMDTValue(FCols.Colour.ToString()));
            bodyData.AssignKeyValue(FCols.Design.ToString(), rowData.GetCMDTValue(FCols.Design.ToString()));
            bodyData.AssignKeyValue(FCols.Grade.ToString(), rowData.GetCMDTValue(FCols.Grade.ToString()));
            bodyData.AssignKeyValue(FCols.Finish.ToString(), rowData.GetCMDTValue(FCols.Finish.ToString()));
            bodyData.AssignKeyValue(FCols.Content.ToString(), rowData.GetCMDTValue(FCols.Content.ToString()));
            bodyData.AssignKeyValue(FCols.BRColor.ToString(), rowData.GetCMDTValue(FCols.BRColor.ToString()));
            bodyData.AssignKeyValue(FCols.BRDesign.ToString(), rowData.GetCMDTValue(FCols.BRDesign.ToString()));
            bodyData.AssignKeyValue(FCols.BRGrade.ToString(), rowData.GetCMDTValue(FCols.BRGrade.ToString()));
            bodyData.AssignKeyValue(FCols.BRSize.ToString(), rowData.GetCMDTValue(FCols.BRSize.ToString()));
            bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetStringTValue(FCols.ProductName.ToString()));
            bodyData.AssignKeyValue(FCols.GRNNo.ToString(), rowData.GetStringTValue(FCols.GRNNo.ToString()));
            bodyData.AssignKeyValue(FCols.PrdNo.ToString(), rowData.GetStringTValue(FCols.PrdNo.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            // SPId and SPLineId are read from rowData as strings but stored as LongT, so the reads
            // below depend on that conversion.
            bodyData.AddMemberToDict(FCols.SPId.ToString(), FDataTypes.LongT.ToString(), rowData.GetStringTValue(FCols.SPId.ToString()));
            bodyData.AddMemberToDict(FCols.SPLineId.ToString(), FDataTypes.LongT.ToString(), rowData.GetStringTValue(FCols.SPLineId.ToString()));
            // SPLineDEL gets a one-item list that describes this line: the barcode id, the SPNo
            // text, and the line id as ParentId. This is the same shape as the items in
            // _barcodeList.
            List<CommonMstData> linList = new List<CommonMstData>();
            CommonMstData line = new CommonMstData();
            line.Id = bodyData.GetLongTValue(FCols.SPId.ToString());
            line.Name = bodyData.GetStringTValue(FCols.SPNo.ToString());
            line.ParentId = rowData.GetLongTValue(FCols.SPLineId.ToString());
            linList.Add(line);
            bodyData.AddMemberToDict(FCols.SPLineDEL.ToString(), FDataTypes.CMDT.ToString(), linList);
            var b = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            // The only difference between the two calls is the fourth argument: it is false when
            // rowData has a positive SPFOCQty and true otherwise.
            if (rowData.GetDecimalTValue(FCols.SPFOCQty.ToString()) > 0)
                new CYRARELCalculationHelper().CYRARELCalculations(b, bodyData, configData._headerData, false, true, true, false, FMData);
            else
                new CYRARELCalculationHelper().CYRARELCalculations(b, bodyData, configData._headerData, true, true, true, false, FMData);
            return bodyData;
        }
        /// <summary>
        /// Only header columns, whose Address starts with "H", are sent to the four actions; other
        /// column names do nothing here. The base handler runs in every case, and its result is
        /// returned.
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
                            {
                                FindProcess();
                                break;
                            }
                        case "Refresh":
                            {
                                ClearProcess();
                                break;
                            }
                        case "FillQty":
                            {
                                QtyFillingProcess();
                                break;
                            }
                        case "AutoFill":
                            {
                                AutoFillProcess();
                                break;
                            }
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("B"))
                {
                    var bfd = _fdh.GetBFD(columnData.Address, _configData);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Fills quantities greedily in grid order, and balanceQty counts what has been given out
        /// so far. With a total of 10 and rows available 4, 0 and 8, the first row gets 4, the
        /// second is skipped, and the third gets 6, after which the loop stops. If all rows
        /// together hold less than the total, each row with stock is ticked at its full available
        /// quantity and the total is not reached. Rows after the stopping point keep their earlier
        /// tick and quantity. A total of zero or less does nothing.
        /// </summary>
        private void AutoFillProcess()
        {
            if(_qty>0)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodyDs = _dexph.GetBodyDataSource(bfd).ToList();
                decimal balanceQty = 0;
                for (int i=0;i< bodyDs.Count; i++)
                {
                    if(bodyDs[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) > 0)
                    {
                        bodyDs[i].AssignKeyValue(FCols.Select.ToString(), true);
                        if (bodyDs[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) >= (_qty - balanceQty))
                        {
                            bodyDs[i].AssignKeyValue(FCols.Qty.ToString(), _qty - balanceQty);
                            balanceQty = _qty;
                        }
                        else
                        {
                            bodyDs[i].AssignKeyValue(FCols.Qty.ToString(), bodyDs[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()));
                            balanceQty += bodyDs[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString());
                        }
                        if (balanceQty == _qty)
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Sets Qty to the available quantity on every row, ticked or not, and refreshes the
        /// summary after each row.
        /// </summary>
        private void QtyFillingProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var bodyDs = _dexph.GetBodyDataSource(bfd);
            if (bodyDs!=null && bodyDs.Count()>0)
            {
                for (int i = 0; i < bodyDs.Count(); i++)
                {
                    bodyDs[i].AssignKeyValue(FCols.Qty.ToString(), bodyDs[i].GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }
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
        /// Runs only when a product with a positive Id is in the header. The body is cleared first,
        /// so each search replaces the earlier rows.
        /// </summary>
        private void GetQuery()
        {
            if(_configData._headerData.GetCMDTValue(CYRARELColNames.ProductId.ToString()).Id>0)
            {
                _fdh.BodyClearProcess(_configData);
                // The whole header, which holds the bin and the product, is passed to the stored
                // procedure as its parameters.
                var bodyDt = new LandevelTransProcess().GetResultBySP("FSP_CYRAREL_FG_BodyBarcodeSearch", _configData._headerData);
                if(bodyDt!=null && bodyDt.Rows.Count > 0)
                {
                    var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    BodyFillingProcessByBarcode(bodyDt, bfd);
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                }
                else
                {
                    // With no results, the window closes right away, even during loading, without
                    // OKClicked being set. _isclose marks that this happened.
                    new MSGHelper().MessageBox(MessageType.Information, "There are no barcodes for selected product.");
                    _isclose = true;
                    cwin.Close();
                    return;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select atleast one Attribute.");
                return;
            }
        }
        /// <summary>
        /// Turns each DataTable row into a body row that begins with the grid defaults and zero
        /// values for SPId, RowNo and SPLineId.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var bData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bData.AddMemberToDict(FCols.SPId.ToString(), FDataTypes.LongT.ToString(), 0);
                    bData.AddMemberToDict(FCols.RowNo.ToString(), FDataTypes.IntT.ToString(), 0);
                    bData.AddMemberToDict(FCols.SPLineId.ToString(), FDataTypes.LongT.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // If a grid column's TableColumnName equals the result column's name,
                            // the value is stored as text under that grid column's name. Otherwise
                            // the raw value is stored under the result column's own name. If the
                            // grid defines no body columns, no values are copied.
                            var vl = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (vl != null && vl.Count() > 0)
                            {
                                var assignValue = dt.Rows[i][dc].ToString();
                                bData.AssignKeyValue(vl[0].ColumnName, assignValue);
                            }
                            else
                            {
                                bData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                    // When the search returns a single row that can cover the whole total, it is
                    // ticked with the total as its quantity, so OK can pass at once. The check
                    // uses the result row count, not the number of rows shown.
                    if (dt.Rows.Count == 1 && bData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) >= _qty)
                    {
                        bData.AssignKeyValue(FCols.Select.ToString(), true);
                        bData.AssignKeyValue(FCols.Qty.ToString(), _qty);
                    }
                    // Rows with no available quantity are not shown, even though they were
                    // returned.
                    if(bData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()) > 0)
                    {
                        _dexph.AddItemsToSource(bfd, bData);
                    }
                }
            }
        }

        /// <summary>
        /// If applying the sub-window configuration returns true, this window closes and a new
        /// picker opens with the same bin, product, total and earlier picks. The new window is
        /// modal, so this call returns only when it closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
           if(new FConfigHelper().AssignSubWindowConfiguration((int)FOtherTabs.RGFBOMSearchBarcodePanel, FOtherTabs.RGFBOMSearchBarcodePanel.ToString(), _configData, this))
            {
                cwin.Close();
                RGFBOMBodyBarcodeSearchUC sc = new RGFBOMBodyBarcodeSearchUC(_binId, _product,_qty, _barcodeList, 0);
            }
                
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns the bare design without the default window size. The restore action below
            // does apply that default.
            return new RGFBOMBodySearchPanelDesign().GetBOMSearchPanelCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = new RGFBOMBodySearchPanelDesign().GetBOMSearchPanelCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
