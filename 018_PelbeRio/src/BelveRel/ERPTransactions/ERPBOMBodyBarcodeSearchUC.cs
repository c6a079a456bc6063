/*
 * Shows a modal dialog where the user picks which barcodes of a bin and product make up a required
 * quantity. The constructor builds the header grid from the BOM search panel design and applies
 * the role's screen configuration. It writes the bin and product into the header and then blocks
 * on ShowDialog. When the window loads, a stored procedure search fills the body with candidate
 * barcodes, and barcodes chosen earlier are marked again with their quantities. Header buttons
 * re-run the search, clear the grid, copy available quantities, or auto-allocate. OK closes the
 * dialog only when the selected rows share one rack and their quantities add up to exactly the
 * required quantity.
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
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Sub-window whose constructor does all of the setup and shows the dialog, so creating an
    /// instance opens the window and returns only after it closes.
    /// </summary>
    public class ERPBOMBodyBarcodeSearchUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Variables

        FIDevExpHelper _dexph;
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid;
        private CommonMstData _binId;
        FERPHelper erpHelp;
        CustomContextMenu _contextMenu = new CustomContextMenu();
        /// <summary>
        /// Set to true only when the search finds no barcodes. The constructor calls ShowDialog
        /// only while this is still false.
        /// </summary>
        private bool _isclose = false;
        /// <summary>
        /// Required total. The selected rows must sum to exactly this value on OK, and it is also
        /// the target for auto fill and for single-row preselection.
        /// </summary>
        private decimal _qty;
        private CommonMstData _product;
        /// <summary>
        /// Earlier selections. In each entry, Id matches FromBrId, ParentId matches FromBinId, Name
        /// matches FromBarcode, and TypeName holds the quantity as text.
        /// </summary>
        private List<CommonMstData> _barcodeList;
        /// <summary>
        /// Rack written into the rows that are created for earlier selections the search did not
        /// return.
        /// </summary>
        private long _rackid = 0;
        #endregion

        public ERPBOMBodyBarcodeSearchUC(CommonMstData binId, CommonMstData product, decimal qty, List<CommonMstData> barcodeList, long rackId)
        {
            _binId = binId;
            _barcodeList = barcodeList;
            _product = product;
            _qty = qty;
            _rackid = rackId;
            _dh = new LandevelTransDesigner(this);

            #region Custom methods

            mainGrid = new CustomGrid();

            ERPBOMBodySearchPanelDesign erpBOMDesign = new ERPBOMBodySearchPanelDesign(this);
            // The configuration starts from the search panel design, and the header grid is built
            // from it before the role configuration replaces _configData.
            this._configData = erpBOMDesign.GetBOMSearchPanelCols();

            mainGrid = _dh.GetHeaderDesignProcess(this._configData);

            #region BODY

            // Role-specific configuration for BillToBillForBom replaces _configData, so the header
            // keys below are written into the result of this call.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BillToBillForBom), LoginUserSession._userConfigRoleId, this._configData);
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            erpHelp.AddContextMenuToGrid(bfd, _contextMenu);
            #endregion

            // Puts the bin into the header so that the stored procedure search, which receives the
            // header data, can filter by it.
            this._configData._headerData.AddMemberToDict(FCols.FromRackId.ToString(), FDataTypes.CommonMasterData.ToString(), binId);
            this._configData._headerData.AssignKeyValue(ERPTransCols.ProductName.ToString(), product);

            #endregion
            // Footer text shows the required quantity with four decimals; for example, 5 is shown
            // as "5.0000".
            cwin = new CustomWindow(mainGrid, "OK", "Close", "                    Total Qty : " + qty.ToString("0.0000"), false, this);

            // Size is taken from the configuration, and zero values fall back to the defaults.
            this._configData = SetWindowHeightWidth(this._configData);
            this.cwin.Height = this._configData.WindowHeight;
            this.cwin.Width = this._configData.WindowWidth;
            // The search runs on Loaded, after the window exists, so that GetQuery can close it
            // when no barcodes are found.
            this.cwin.Loaded += cwin_Loaded;
            this.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);

            // GetQuery searches only when the Part id in the header is greater than zero, so this
            // assignment has to come before the window loads.
            this._configData._headerData.AssignKeyValue(FCols.Part.ToString(), product);

            if (!_isclose)
            {
                // ShowDialog blocks until the window closes, so the code that created this control
                // resumes only after OK or Close.
                cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Replaces only zero height or width with 400 or 900 and keeps nonzero configured sizes.
        /// It changes the instance it is given and returns that same instance.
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

        /// <summary>
        /// The search must run first, because GetQuery clears the body; applying the earlier
        /// selections before it would wipe them out.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            QtyAssignToExistsBarcodes();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// For each earlier selection, looks for a body row that matches on all three keys:
        /// FromBrId, FromBinId and barcode. A matching row is selected and gets the saved quantity.
        /// Without a match, a new selected row carrying _rackid is appended. For example, an entry
        /// with Id 12, ParentId 4, Name "B1" and TypeName "2.5" selects or adds the row with those
        /// keys and sets its quantity to 2.5.
        /// </summary>
        private void QtyAssignToExistsBarcodes()
        {
            try
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    for (int i = 0; i < _barcodeList.Count; i++)
                    {
                        FTransDynamicData td = bodyList.Where(x => x.GetLongTValue(FCols.FromBrId.ToString()).Equals(_barcodeList[i].Id) && x.GetLongTValue(FCols.FromBinId.ToString()).Equals(_barcodeList[i].ParentId) && x.GetStringTValue(FCols.FromBarcode.ToString()).Equals(_barcodeList[i].Name)).FirstOrDefault();
                        if (td != null)
                        {
                            td.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            decimal qty = default(decimal);
                            // TryParse leaves the quantity at 0 when TypeName is not a number, so
                            // the row is still selected but with zero quantity.
                            decimal.TryParse(_barcodeList[i].TypeName.ToString(), out qty);
                            td.AssignKeyValue(FCols.Qty.ToString(), qty);
                        }
                        else
                        {
                            // The new row starts from the body column defaults, so every grid
                            // column has a key before the identifying values are added.
                            FTransDynamicData trd1 = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(bfd)));
                            trd1.AddMemberToDict(FCols.FromBrId.ToString(), FDataTypes.Int64.ToString(), _barcodeList[i].Id);
                            trd1.AddMemberToDict(FCols.FromBinId.ToString(), FDataTypes.Int64.ToString(), _barcodeList[i].ParentId);
                            trd1.AddMemberToDict(FCols.FromBarcode.ToString(), FDataTypes.Int64.ToString(), _barcodeList[i].Name);
                            decimal qty = default(decimal);
                            decimal.TryParse(_barcodeList[i].TypeName.ToString(), out qty);
                            trd1.AssignKeyValue(FCols.Qty.ToString(), qty);
                            trd1.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                            trd1.AssignKeyValue(ERPTransCols.RackId.ToString(), _rackid);
                            this._dexph.AddItemsToSource(bfd, trd1);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Matches earlier selections against existing body rows only, by comparing every row with
        /// every entry. Unlike QtyAssignToExistsBarcodes, it never appends rows for entries that
        /// are not found.
        /// </summary>
        private void QtyAssignToExistsBarcodes1()
        {
            try
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    for (int i = 0; i < bodyList.Count; i++)
                    {
                        for (int j = 0; j < _barcodeList.Count; j++)
                        {
                            if (_barcodeList[j].Id == bodyList[i].GetLongTValue(FCols.FromBrId.ToString()))
                            {
                                if (_barcodeList[j].ParentId == bodyList[i].GetLongTValue(FCols.FromBinId.ToString()))
                                {
                                    if (_barcodeList[j].Name == bodyList[i].GetStringTValue(FCols.FromBarcode.ToString()))
                                    {
                                        bodyList[i].AssignKeyValue(ERPTransCols.Select.ToString(), true);
                                        decimal qty = default(decimal);
                                        decimal.TryParse(_barcodeList[j].TypeName.ToString(), out qty);
                                        bodyList[i].AssignKeyValue(FCols.Qty.ToString(), qty);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open with an alert when validation fails, so the user can correct
            // the selection.
            if (ValidationForQty())
            {
                // OKClicked is set before Close so that the owner can tell an OK close from a
                // plain Close.
                this.cwin.OKClicked = true;
                this.cwin.Close();
            }
        }

        /// <summary>
        /// Checks three things in order: at least one row is selected, every selected row has the
        /// same RackId, and the selected quantities sum exactly to _qty. For example, with _qty 10
        /// and one rack, selected rows of 6 and 4 pass, while 6 and 3 raise the quantity alert.
        /// </summary>
        private bool ValidationForQty()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
            List<FTransDynamicData> selectedList = bodyList.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
            if (selectedList != null && selectedList.Count > 0)
            {
                List<long> rackIdsCount = selectedList.Select(x => x.GetCMDTValue(ERPTransCols.RackId.ToString()).Id).Distinct().ToList();
                if (rackIdsCount != null && rackIdsCount.Count == 1)
                {
                    // Uses exact decimal equality, so any shortfall or excess, however small, is
                    // rejected.
                    if (bodyList.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).Sum(x => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
                    {
                        return true;
                    }
                    else
                    {
                        new MSGHelper().MessageBox(MessageType.Alert, "Qty should be equal to row qty.");
                        return false;
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Alert, "Rack should be same.");
                    return false;
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Alert, "Please select atleast one row");
                return false;
            }
        }

        /// <summary>
        /// Works on the configData that is passed in, not on this dialog's own configuration. When
        /// the header flag DNAQWS is false and the body has rows for the incoming FromBinId, it
        /// tries to merge into the first such row. Otherwise it appends a new row. Returns the
        /// merged or added row, or null when the merge is refused.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            BFD bodyDesignData = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                ObservableCollection<FTransDynamicData> bodyCollection = _dexph.GetBodyDataSource(bodyDesignData);

                if (bodyCollection != null && bodyCollection.Count > 0)
                {
                    // Only the first row in the returned list is merged into; any others are left
                    // as they are.
                    List<FTransDynamicData> targetData = new GetVarValue().GetListByBIdValues(bodyCollection, rowData.GetLongTValue(FCols.FromBinId.ToString()));

                    if (targetData != null && targetData.Count() > 0)
                    {
                        decimal editQty = Convert.ToDecimal(targetData[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal qty = targetData[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal avlqty = rowData.GetDecimalTValue("SPAvlQty");

                        // A merge is allowed only while the quantity already taken, less the
                        // edited quantity, plus the incoming quantity, does not exceed the
                        // available SPAvlQty and some stock is available. Example: qty 8, edit 3,
                        // incoming 1 and avl 6 gives 6 <= 6, which is allowed.
                        if (Math.Abs(qty) - editQty + rowData.GetDecimalTValue(FCols.Qty.ToString()) <= avlqty && avlqty != 0)
                        {
                            // Adds the incoming quantity onto the existing row, then recalculates
                            // that row and refreshes the body totals, so the summary stays in step
                            // with the merge.
                            targetData[0].AssignKeyValue(FCols.Qty.ToString(), (targetData[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString())));

                            new ERPCalculationHelper().ERPCalculations(targetData[0], configData._headerData, false, false, false, true, bodyDesignData);
                            _dexph.UpdateBodySummaryData(bodyDesignData);

                            return targetData[0];
                        }
                        else
                        {
                            new MSGHelper().MessageBox(MessageType.Alert, "Already scanned or Qty exceeded.");
                            return null;
                        }
                    }
                    else
                    {
                        return AddProductsToBody(bodyDesignData, rowData, configData);
                    }
                }
                else
                {
                    return AddProductsToBody(bodyDesignData, rowData, configData);
                }
            }
            else
            {
                return AddProductsToBody(bodyDesignData, rowData, configData);
            }
        }

        /// <summary>
        /// Builds a new row from the body's default dictionary and fills it from rowData. It then
        /// appends the row and refreshes the totals before returning it, so the caller receives the
        /// same instance that is now in the grid.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            FTransDynamicData newrowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            newrowData = AddProducts(rowData, newrowData, configData);

            _dexph.AddItemsToSource(bfd, newrowData);

            _dexph.UpdateBodySummaryData(bfd);

            return newrowData;
        }

        /// <summary>
        /// Copies part, pack, location and barcode fields from the scanned row into the body row.
        /// It records the source barcode as a one-entry SelectedBarocde list and runs the ERP
        /// calculations on the row.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.Part.ToString(), rowData.GetCMDTValue(FCols.Part.ToString()));
            bodyData.AssignKeyValue(FCols.FromBarcode.ToString(), rowData.GetStringTValue(FCols.FromBarcode.ToString()));
            bodyData.AssignKeyValue(FCols.PackName.ToString(), rowData.GetCMDTValue(FCols.PackName.ToString()));
            bodyData.AssignKeyValue(FCols.BrName.ToString(), rowData.GetCMDTValue(FCols.BrName.ToString()));
            bodyData.AssignKeyValue(FCols.BinName.ToString(), rowData.GetCMDTValue(FCols.BinName.ToString()));
            bodyData.AssignKeyValue(FCols.ToRackId.ToString(), rowData.GetCMDTValue(FCols.ToRackId.ToString()));
            bodyData.AssignKeyValue(FCols.ToBrId.ToString(), rowData.GetCMDTValue(FCols.ToBrId.ToString()));
            bodyData.AssignKeyValue(FCols.ToBinId.ToString(), rowData.GetCMDTValue(FCols.ToBinId.ToString()));
            bodyData.AssignKeyValue(FCols.ToLotNo.ToString(), rowData.GetStringTValue(FCols.ToLotNo.ToString()));
            bodyData.AssignKeyValue(FCols.ToLayoutNo.ToString(), rowData.GetStringTValue(FCols.ToLayoutNo.ToString()));
            bodyData.AssignKeyValue(FCols.ToBarcode.ToString(), rowData.GetStringTValue(FCols.ToBarcode.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            // FromBrId and FromBinId are added as Int64 members from the string values of the
            // scanned row.
            bodyData.AddMemberToDict(FCols.FromBrId.ToString(), FDataTypes.Int64.ToString(), rowData.GetStringTValue(FCols.FromBrId.ToString()));
            bodyData.AddMemberToDict(FCols.FromBinId.ToString(), FDataTypes.Int64.ToString(), rowData.GetStringTValue(FCols.FromBinId.ToString()));
            // The one-entry list has the same shape as _barcodeList: Id is FromBrId, Name is the
            // barcode, and ParentId is FromBinId.
            List<CommonMstData> barcodeIdList = new List<CommonMstData>();
            CommonMstData data = new CommonMstData();
            data.Id = bodyData.GetLongTValue(FCols.FromBrId.ToString());
            data.Name = bodyData.GetStringTValue(FCols.FromBarcode.ToString());
            data.ParentId = rowData.GetLongTValue(FCols.FromBinId.ToString());
            barcodeIdList.Add(data);
            bodyData.AddMemberToDict(FCols.SelectedBarocde.ToString(), FDataTypes.CommonMasterDatas.ToString(), barcodeIdList);

            BFD bfdBdy = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            // The first calculation flag is false when the scanned row's AvlQty is positive and
            // true otherwise; the other flags are the same in both calls.
            if (rowData.GetDecimalTValue(FCols.AvlQty.ToString()) > 0)
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfdBdy);
            }
            else
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfdBdy);
            }

            return bodyData;
        }

        #region Events

        

        /// <summary>
        /// Only header columns, whose Address starts with "H", are dispatched by column name, and
        /// unknown names do nothing here. The base handler is called after the switch in every
        /// case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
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
                    case "AutoFill":
                        AutoFillProcess();
                        break;

                    default:
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                BFD bfd = _fdh.GetBFD(columnData.Address, _configData);

            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Walks the body in grid order and skips rows whose SPAvlQty is not positive. Each
        /// eligible row is selected and given the smaller of its available quantity and what
        /// remains. For example, with _qty 10 and available quantities 4, 0 and 8, the rows get 4,
        /// are skipped, and get 6, and the walk stops once 10 is assigned. Rows after the stopping
        /// point keep whatever selection and quantity they already had.
        /// </summary>
        private void AutoFillProcess()
        {
           
            if (_qty > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
               
                decimal assignedQty = default(decimal);
                for (int i = 0; i < bodyList.Count; i++)
                {
                    if (bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) > 0)
                    {
                        bodyList[i].AssignKeyValue(ERPTransCols.Select.ToString(), true);
                    
                        // Taking only the remaining quantity keeps the running total from going
                        // past _qty. After that assignment the total equals _qty, so the break
                        // below ends the loop.
                        if (bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= _qty - assignedQty)
                        {
                            bodyList[i].AssignKeyValue(FCols.Qty.ToString(), _qty - assignedQty);
                            assignedQty = _qty;
                        }
                        else
                        {
                            bodyList[i].AssignKeyValue(FCols.Qty.ToString(), bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                            assignedQty = assignedQty + bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString());
                        }
                        if(assignedQty == _qty)
                        {
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets each row's quantity to its SPAvlQty without changing which rows are selected, and
        /// refreshes the totals as it goes.
        /// </summary>
        private void QtyFillingProcess()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
            if (bodyList != null && bodyList.Count() > 0)
            {
                for (int i = 0; i < bodyList.Count(); i++)
                {
                    bodyList[i].AssignKeyValue(FCols.Qty.ToString(), bodyList[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }

        /// <summary>
        /// Clears both the header and the body, including the Part and bin keys that GetQuery
        /// depends on.
        /// </summary>
        private void ClearProcess()
        {
            //HEADER
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        private void FindProcess()
        {
            GetQuery();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Searches only when a part is set in the header. The body is cleared first, so repeated
        /// Find presses replace the rows instead of adding to them. When the search returns no
        /// rows, the dialog alerts, sets _isclose and closes itself; on load this means the window
        /// closes right after opening.
        /// </summary>
        private void GetQuery()
        {

            if (_configData._headerData.GetCMDTValue(FCols.Part.ToString()).Id > 0)
            {
                this._fdh.BodyClearProcess(this._configData);
                DataTable dt = new LandevelTransProcess().GetResultBySP("FSP_ERP_FG_BodyBarcodeSearch", _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    BFD bfdBdy = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    BodyFillingProcessByBarcode(dt, bfdBdy);
                    // Puts focus on the first result row, so the keyboard starts in the grid.
                    _dexph.AssignGridControlRowFocusByIndex(bfdBdy, 0);
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Alert, "There are no barcodes for selected product.");
                    _isclose = true;
                    cwin.Close();
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Alert, "Please select atleast one Attribute.");
            }
        }

        /// <summary>
        /// Adds one body row per DataRow. FromBrId, TransId and FromBinId are seeded to zero, so
        /// those keys exist even when the result set has no matching columns.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData trd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    trd.AddMemberToDict(FCols.FromBrId.ToString(), FDataTypes.Int64.ToString(), 0);
                    trd.AddMemberToDict(FCols.TransId.ToString(), FDataTypes.Int32.ToString(), 0);
                    trd.AddMemberToDict(FCols.FromBinId.ToString(), FDataTypes.Int64.ToString(), 0);
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // A result column that matches a grid column's TableColumnName is
                            // stored as text under that grid column's name. Any other column is
                            // stored with its raw value under the DataTable column name.
                            TransColumnPropertiesData[] arr = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                            if (arr != null && arr.Count() > 0)
                            {
                                string strData = dt.Rows[i][dc].ToString();
                                trd.AssignKeyValue(arr[0].ColumnName, strData);
                            }
                            else
                            {
                                trd.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                            }
                        }
                    }
                        // When there is exactly one barcode with enough stock, it is preselected
                        // with the full required quantity.
                        if (dt.Rows.Count == 1 && trd.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()) >= _qty)
                        {
                            trd.AssignKeyValue("Select", true);
                        trd.AssignKeyValue(FCols.Qty.ToString(), _qty);
                        }
                    // Each row is added as soon as it is built, so rows from earlier iterations
                    // are already in the grid.
                    _dexph.AddItemsToSource(bfd, trd);
                }
            }
        }

        /// <summary>
        /// When saving the sub-window configuration succeeds, closes this dialog and opens a new
        /// instance with the same arguments so the saved configuration takes effect. The new
        /// instance's constructor shows its own dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {
            //Getting grid configuration
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BillToBillForBom), FOtherTabs.BillToBillForBom.ToString(), this._configData, this))
            {
               this.cwin.Close();
               new ERPBOMBodyBarcodeSearchUC(_binId, _product, _qty, _barcodeList, _rackid);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns a fresh design without the role configuration or the default size.
            return new ERPBOMBodySearchPanelDesign().GetBOMSearchPanelCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the plain design with zero sizes replaced by the 400 by 900
            // defaults.
            FTransFeaturesData configdata = new ERPBOMBodySearchPanelDesign().GetBOMSearchPanelCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        #endregion
    }
}
