/*
 * Opens a modal barcode picker for one sales-invoice body line. The constructor builds a header
 * search panel and a body grid from screen configuration, then shows a dialog whose title carries
 * the required total quantity. On load it runs the stored-procedure search for the header product,
 * marks the barcodes already chosen for the line as selected with their saved quantities, and in
 * edit mode re-adds saved barcodes the grid lacks. OK closes the dialog only when the selected
 * rows share one rack, their quantities add up to the required total, and no selected barcode is
 * over-used by other lines of the main grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Controls;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using MessageBox = System.Windows.MessageBox;
using Button = System.Windows.Controls.Button;

namespace BelveRel.ERPTransactions
{
    public class ERPSIBodyBarcodeSearchUC : FusilBaseTrans, IFSubWindowConfig
    {
        private FIDevExpHelper _dexph;
        private FusilTransDesigner _dh;
        /// <summary>
        /// The dialog hosting the panel; btnOk_Click sets its OKClicked before closing, so a caller
        /// can tell OK from Close.
        /// </summary>
        public CustomWindow cwin;
        private CommonMstData _binId;
        private FERPHelper _erpHelp;
        private CustomContextMenu _contextMenu;
        /// <summary>
        /// Set by GetQuery when the search returns nothing and the dialog closes itself; the
        /// constructor skips ShowDialog when it is already true.
        /// </summary>
        private bool _isclose;
        /// <summary>
        /// The total that the selected rows' Qty must equal exactly in ValidationForQty; it is also
        /// put on the only row when the search returns a single row outside edit mode.
        /// </summary>
        private decimal _qty;
        CommonMstData _product;
        /// <summary>
        /// Barcodes already chosen for the main line: Id is the barcode id, ParentId the BId, Name
        /// the part number, and TypeName carries the quantity as text.
        /// </summary>
        private List<CommonMstData> _barcodeList;
        /// <summary>
        /// A value above zero means a saved transaction is being edited; it enables
        /// AssignZeroStockInEditMode and disables the single-row auto select.
        /// </summary>
        private long _editTransId = 0;
        /// <summary>
        /// Main transaction grid and the line this dialog was opened for; ValidationForBarcode
        /// compares the other lines of that grid against this dialog's selection.
        /// </summary>
        private BFD _mainbfd;
        private FTransDynamicData _mainrowData;

        /// <summary>
        /// Order matters: the base columns are loaded, then replaced by the BarcodeSearch
        /// configuration for the user's role, and only then is the panel built from them. Bin id
        /// and product go into the header data before ShowDialog, because the Loaded handler's
        /// search reads that header data. Handlers are attached before the dialog is shown.
        /// </summary>
        public ERPSIBodyBarcodeSearchUC(CommonMstData binId, CommonMstData product, decimal qty, List<CommonMstData> barcodeList, long editTransId,BFD mainbfd, FTransDynamicData mainRowData)
        {
            _contextMenu = new CustomContextMenu();
            _binId = binId;
            _mainbfd = mainbfd;
            _mainrowData = mainRowData;
            _barcodeList = barcodeList;
            _product = product;
            _qty = qty;
            _editTransId = editTransId;
            _dh = new FusilTransDesigner(this);
            var dbh = new ERPSIBodySearchPanelDesign(this);
            _configData = dbh.GetSISearchPanelCols();
            // Replaces the default columns with the version configured for the logged-in user's
            // role on the BarcodeSearch screen.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeSearch),
                LoginUserSession._userConfigRoleId, _configData);
            var panel = _dh.GetHeaderDesignProcess(_configData);
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _erpHelp.AddContextMenuToGrid(bfd, _contextMenu);
            // Stored in the header data, which GetQuery passes whole to the search stored
            // procedure.
            _configData._headerData.AddMemberToDict(FCols.BinId.ToString(), FDataTypes.Boolean.ToString(), binId);
            // The title shows the required total, e.g. "Total Qty : 5" after the padding.
            cwin = new CustomWindow(panel, "OK", "Close", "                    Total Qty : " + qty, false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // GetQuery refuses to search unless this product's Id is above zero, so it must be set
            // before the dialog loads.
            _configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
            if (_isclose)
                return;
            cwin.ShowDialog();
        }
        private void erpbararAttributesUpdationMi_Click(object sender, RoutedEventArgs e)
        {

        }

        private void erpbararRatesUpdationMi_Click(object sender, RoutedEventArgs e)
        {

        }

        private void erpbararRenameMi_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// A zero height or width counts as unset and gets the default of 400 by 850; saved
        /// non-zero sizes are kept. The same object is changed and returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0) configdata.WindowHeight = 400;
            if (configdata.WindowWidth == 0) configdata.WindowWidth = 850;
            return configdata;
        }

        /// <summary>
        /// The search runs first because GetQuery clears and refills the body; marking the saved
        /// barcodes before it would be wiped out. The edit-mode step runs after the marking so that
        /// rows it already added are recognised and not duplicated.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FindProcess();
            QtyAssignToExistsBarcodes();
            AssignZeroStockInEditMode();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// For each saved barcode it looks for a grid row with the same barcode id in the main
        /// line's rack. A match is selected and given the saved quantity; otherwise a new selected
        /// row is added. The grid is then reordered so selected rows come first.
        /// </summary>
        void QtyAssignToExistsBarcodes()
        {
            try
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                List<FTransDynamicData> allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                if (_barcodeList != null && _barcodeList.Count > 0)
                {
                    // Only rows in the main line's rack count as a match, so the same barcode in
                    // another rack gets a new row.
                    long rackId = _mainrowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id;

                    for (int k = 0; k < _barcodeList.Count; k++)
                    {
                        string numbersOnly = string.Empty;                        
                        if (_barcodeList[k].Name.EndsWith(","))
                        {
                            numbersOnly = _barcodeList[k].Name;
                        }
                        else
                        {
                            numbersOnly = _barcodeList[k].Name + ",";
                        }
                        
                        // BarcodeId is compared as text, so the saved long Id is turned into a
                        // string for the match.
                        var singleRow = allbarcodeInBodyDataSource.Where(x => x.GetStringTValue(FCols.BarcodeId.ToString()).Equals(_barcodeList[k].Id.ToString()) && x.GetCMDTValue(ERPTransCols.RackId.ToString()).Id.Equals(rackId)).FirstOrDefault();
                        if (singleRow != null)
                        {
                                singleRow.AssignKeyValue(ERPTransCols.Select.ToString(), true);
                                decimal val2;
                                // TryParse leaves 0 when TypeName is not numeric, e.g. "3" gives
                                // Qty 3 and "abc" gives Qty 0.
                                decimal.TryParse(_barcodeList[k].TypeName.ToString(), out val2);
                                singleRow.AssignKeyValue(FCols.Qty.ToString(), val2);
                        }
                        else
                        {
                            var dynTrans = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                            dynTrans.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[k].Id);
                            dynTrans.AddMemberToDict(FCols.BId.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[k].ParentId);
                            // The part number is always stored with one trailing comma: "A12"
                            // becomes "A12," and "A12," stays as it is. AssignZeroStockInEditMode
                            // relies on this form when it checks for rows that are already
                            // present.
                            if (_barcodeList[k].Name.EndsWith(","))
                                dynTrans.AddMemberToDict(FCols.PartNo.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[k].Name);
                            else
                                dynTrans.AddMemberToDict(FCols.PartNo.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[k].Name + ",");
                            decimal val2;
                            decimal.TryParse(_barcodeList[k].TypeName.ToString(), out val2);
                            dynTrans.AssignKeyValue(FCols.Qty.ToString(), val2);
                            dynTrans.AssignKeyValue(FCols.Select.ToString(), true);
                            _dexph.AddItemsToSource(bfd, dynTrans);

                        }
                    }
                    // Select is turned into 1 or 0 and sorted descending, so selected rows come
                    // first; OrderByDescending is stable, so the search order is kept within each
                    // group.
                    var allData =
                        _dexph.GetBodyDataSource(bfd)
                            .ToList().OrderByDescending(x => Convert.ToInt32(x.GetBooleanTValue(FCols.Select.ToString()))).ToList();

                    // A new collection is assigned so the grid shows the new order, not just the
                    // changed values.
                    _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(allData));
                }
            }
            catch (Exception e)
            {
            }

        }
        /// <summary>
        /// Only in edit mode: each saved barcode that the grid lacks is added back as a selected
        /// row. Qty and SPAvlQty are both set to the saved quantity, so LostKeyboardFocus does not
        /// reset Qty to zero and ValidationForBarcode has a non-zero available quantity.
        /// </summary>
        void AssignZeroStockInEditMode()
        {
            if (_editTransId > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
                for (int i = 0; i < _barcodeList.Count; i++)
                {
                    // A row counts as present only when barcode Id, BId and part number all match.
                    // A part number that equals the saved name with a trailing comma added also matches.
                    if (allbarcodeInBodyDataSource.Where(x => x.GetLongTValue(FCols.BarcodeId.ToString()) == _barcodeList[i].Id
                    && x.GetLongTValue(FCols.BId.ToString()) == _barcodeList[i].ParentId
                        && (x.GetStringTValue(FCols.PartNo.ToString()) == _barcodeList[i].Name || x.GetStringTValue(FCols.PartNo.ToString()) == _barcodeList[i].Name + ",")).ToList().Count == 0)
                    {
                        // The new row takes the product from the header, not from the search
                        // result, because the search did not return this barcode.
                        var dynTrans = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        dynTrans.AssignKeyValue(FCols.Product.ToString(), _configData._headerData.GetCMDTValue(FCols.Product.ToString()));
                        dynTrans.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[i].Id);
                        dynTrans.AddMemberToDict(FCols.PartNo.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[i].Name);
                        dynTrans.AddMemberToDict(FCols.BId.ToString(), FDataTypes.CommonMstData.ToString(), _barcodeList[i].ParentId);
                        dynTrans.AssignKeyValue(FCols.Qty.ToString(), Convert.ToDecimal(_barcodeList[i].TypeName));
                        dynTrans.AssignKeyValue(ERPTransCols.SPAvlQty.ToString(), Convert.ToDecimal(_barcodeList[i].TypeName));
                        dynTrans.AssignKeyValue(ERPTransCols.Select.ToString(), true);

                        // Looks up the barcode's PartNo in FBarcodeMst by id; a non-empty result
                        // is stored as the row's BatchNo.
                        var sql = "select PartNo from dbo.FBarcodeMst where BarcodeId = " + _barcodeList[i].Id.ToString() + "";
                        var partNo =
                               new GetDataBaseResultHelper().GetResultFromDB(sql);
                        if (!string.IsNullOrEmpty(partNo))
                            dynTrans.AssignKeyValue(FCols.BatchNo.ToString(), partNo);
                       
                        _dexph.AddItemsToSource(bfd, dynTrans);
                    }
                }
            }
        }
        /// <summary>
        /// The dialog stays open when validation fails; the validators show their own message.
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
        /// Runs three checks in order. First, the selected rows must have exactly one distinct
        /// rack, so selecting nothing gives zero racks and fails with the rack message. Second,
        /// their Qty must add up to _qty exactly. Third, ValidationForBarcode must pass. Example:
        /// _qty 5 with selected rows of 2 and 3 in one rack goes on to the barcode check; 2 and 2
        /// fails the quantity check.
        /// </summary>
        private bool ValidationForQty()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();
            var selectedrow = allbarcodeInBodyDataSource.Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
            var rackList = selectedrow.Select(x => x.GetCMDTValue(ERPTransCols.RackId.ToString()).Id).Distinct().ToList();
            if (rackList != null && rackList.Count == 1)
            {
                if (selectedrow.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString())) == _qty)
                {
                    if (ValidationForBarcode())
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Information, "Qty should be equal to row qty.");
                    return false;
                }
            }
            else
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Information, "Rack should be same.");
                return false;
            }
        }

        /// <summary>
        /// Checks the selected barcodes against the other lines of the main grid whose
        /// SelectedBarcodes contain the same BId and barcode Id. Every selected barcode found on
        /// another line must pass. A selected barcode found on no other line does
        /// not decide it.
        /// </summary>
        private bool ValidationForBarcode()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            var allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(_mainbfd).ToList();

            // Rows are compared by reference, so only the exact row object for this line is
            // excluded.
            var otherSelectedRows = allbarcodeInBodyDataSource.Where(mainRowData => mainRowData != _mainrowData);

            if (otherSelectedRows != null)
            {
                var otherSelectedDynRows = otherSelectedRows.ToList();

                var allbarcodeInViewSelectedList = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                for (int i = 0; i < allbarcodeInViewSelectedList.Count; i++)
                {
                    if (allbarcodeInViewSelectedList[i] != null)
                    {
                        long bid = 0;
                        // BId is read as text and parsed; a failed parse leaves 0, which then
                        // matches only barcode entries with ParentId 0.
                        Int64.TryParse(allbarcodeInViewSelectedList[i].GetStringTValue("BId"), out bid);
                        long barcodeid = 0;
                        Int64.TryParse(allbarcodeInViewSelectedList[i].GetStringTValue(FCols.BarcodeId.ToString()), out barcodeid);
                        // The filter is lazy and runs when ToList is called below; a line matches
                        // only if it has a SelectedBarcodes entry with the same BId and barcode
                        // id.
                        var c = otherSelectedDynRows.Where(mainRowData =>
                        { 
                        if (mainRowData._MyDict != null)
                            {                                
                                if(mainRowData._MyDict.ContainsKey(FCols.SelectedBarcodes.ToString()))
                                {          
                                    var y = _dexph.GetBarcodeList(mainRowData).ToList().Where(x => x.ParentId.Equals(bid) && x.Id.Equals(barcodeid)).ToList();

                                    if (y.ToList().Count > 0)
                                    {
                                        return true;
                                    }
                                    else { return false; }
                                }
                            }
                            return false;
                        });

                        if (c != null)
                        {
                            var dynSelectedRows = c.ToList();
                            if (dynSelectedRows != null && dynSelectedRows.Count > 0)
                            {
                                // Across the matching lines, stockAvailabile sums the Qty values
                                // read through GetEditTValue and bodyQty sums their current Qty.
                                decimal stockAvailabile = dynSelectedRows.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));

                                decimal bodyQty = dynSelectedRows.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));

                                var selectedBarcodeRow = allbarcodeInViewSelectedList[i];

                                decimal spAvl = Convert.ToDecimal(selectedBarcodeRow.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));

                                // Passes when |bodyQty| minus stockAvailabile is below this row's
                                // SPAvlQty and SPAvlQty is non-zero. Example: other lines now hold
                                // 4, read 1 through GetEditTValue, SPAvlQty 5 gives 3 < 5 and
                                // passes; with SPAvlQty 3 it fails. The quantity selected in this
                                // dialog is not added into the sum.
                                if (Math.Abs(bodyQty) - stockAvailabile < spAvl && spAvl != 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    MSGHelper mSGHelper = new MSGHelper();
                                    mSGHelper.MessageBox(MessageType.Information,
                                        "Barcode ''" + allbarcodeInViewSelectedList[i].GetStringTValue(FCols.PartNo.ToString()) + "'' Already scanned or Qty exceeded.");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Uses the configData passed in, not this dialog's own. When the header flag DNAQWS is
        /// false and a body row with rowData's BId exists, the incoming Qty is merged into the
        /// first such row under the same limit as ValidationForBarcode. Otherwise a new row is
        /// added. Returns the changed or new row, or null after the message when the limit fails.
        /// Example: existing Qty 2, edit-time Qty 0, SPAvlQty 5, incoming 1 gives 2 - 0 &lt; 5, so
        /// Qty becomes 3.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                var allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(bfd);
                if (allbarcodeInBodyDataSource != null && allbarcodeInBodyDataSource.Count > 0)
                {
                    var resa = new GetVarValue().GetListByBIdValues(allbarcodeInBodyDataSource, rowData.GetLongTValue(FCols.BId.ToString()));
                    if (resa != null && resa.Count() > 0)
                    {
                        decimal stockAvailabile = Convert.ToDecimal (resa[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal bodyQty = resa[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal spAvl = rowData.GetDecimalTValue("SPAvlQty");
                        if (Math.Abs(bodyQty) - stockAvailabile < spAvl && spAvl != 0)
                        {
                            resa[0].AssignKeyValue(FCols.Qty.ToString(),
                                    resa[0].GetDecimalTValue(FCols.Qty.ToString()) +
                                    rowData.GetDecimalTValue(FCols.Qty.ToString()));
                        // The merged row is recalculated before the body summary is refreshed, so
                        // the totals include the new quantity.
                        new ERPCalculationHelper().ERPCalculations(resa[0], configData._headerData, false, false, false, true,bfd);
                        _dexph.UpdateBodySummaryData(bfd);
                        return resa[0];
                        }
                        else
                        {
                            MSGHelper mSGHelper = new MSGHelper();
                            mSGHelper.MessageBox(MessageType.Information,
                                "Already scanned or Qty exceeded.");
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
        /// Starts from the body's default dictionary so every column exists, fills it, adds it to
        /// the grid, then refreshes the summary totals.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            var bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(rowData, bodyData, configData);
            _dexph.AddItemsToSource(bfd, bodyData);
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        /// <summary>
        /// Copies the product attributes and quantity from rowData. It then builds a one-entry
        /// SelectedBarcodes list from barcode id, part number and BId; this is the key
        /// ValidationForBarcode checks for before reading a line's barcodes.
        /// </summary>
        FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AssignKeyValue(FCols.PartNo.ToString(), rowData.GetStringTValue(FCols.PartNo.ToString()));
            bodyData.AssignKeyValue(FCols.Unit.ToString(), rowData.GetCMDTValue(FCols.Unit.ToString()));
            bodyData.AssignKeyValue(FCols.Process.ToString(), rowData.GetCMDTValue(FCols.Process.ToString()));
            bodyData.AssignKeyValue(FCols.Flavour.ToString(), rowData.GetCMDTValue(FCols.Flavour.ToString()));
            bodyData.AssignKeyValue(FCols.Model.ToString(), rowData.GetCMDTValue(FCols.Model.ToString()));
            bodyData.AssignKeyValue(FCols.Brand.ToString(), rowData.GetCMDTValue(FCols.Brand.ToString()));
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData.GetCMDTValue(FCols.Size.ToString()));
            bodyData.AssignKeyValue(FCols.BatchNo.ToString(), rowData.GetStringTValue(FCols.BatchNo.ToString()));
            bodyData.AssignKeyValue(FCols.Serial1.ToString(), rowData.GetStringTValue(FCols.Serial1.ToString()));
            bodyData.AssignKeyValue(FCols.Remarks.ToString(), rowData.GetStringTValue(FCols.Remarks.ToString()));
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            bodyData.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.CommonMstData.ToString(), rowData.GetStringTValue(FCols.BarcodeId.ToString()));
            bodyData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.CommonMstData.ToString(), rowData.GetStringTValue(FCols.BId.ToString()));

            List<CommonMstData> selectedBarcodes = new List<CommonMstData>();
            CommonMstData selectedBarcode = new CommonMstData();
            // The Id is read back from bodyData after the copy above, while ParentId comes
            // straight from rowData.
            selectedBarcode.Id = bodyData.GetLongTValue(FCols.BarcodeId.ToString());
            selectedBarcode.Name=bodyData.GetStringTValue(FCols.PartNo.ToString());
            selectedBarcode.ParentId = rowData.GetLongTValue(FCols.BId.ToString());
            selectedBarcodes.Add(selectedBarcode);
            bodyData.AddMemberToDict(FCols.SelectedBarcodes.ToString(), FDataTypes.BarcodeDetails.ToString(), selectedBarcodes);
            var bfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            // Only the first flag passed to ERPCalculations changes, depending on whether rowData
            // has a positive ActualQty.
            if (rowData.GetDecimalTValue(FCols.ActualQty.ToString()) > 0)
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfd);
            }
            else
            {
                new ERPCalculationHelper().ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfd);
            }
            return bodyData;
        }

        /// <summary>
        /// Only buttons whose Address starts with "H", the first letter of the Header tab name, are
        /// dispatched here. The base handler is always called afterwards, and its result is
        /// returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.Header.ToString().Substring(0, 1)))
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
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// When focus leaves a body Qty cell, a Qty above the row's SPAvlQty is reset to 0.
        /// Example: with SPAvlQty 4, typing 6 gives 0 and typing 4 stays.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.Body.ToString().Substring(0, 1)))
                {
                    var bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "Qty")
                        {
                            if (rowData.GetDecimalTValue(ERPTransCols.SPAvlQty.ToString())
                                < rowData.GetDecimalTValue(FCols.Qty.ToString()))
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
        /// Sets every row's Qty to its SPAvlQty, whether the row is selected or not; the summary is
        /// refreshed after each row.
        /// </summary>
        void QtyFillingProcess()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var allbarcodeInBodyDataSource = _dexph.GetBodyDataSource(bfd);
            if (allbarcodeInBodyDataSource != null && allbarcodeInBodyDataSource.Count() > 0)
            {
                for (int i = 0; i < allbarcodeInBodyDataSource.Count(); i++)
                {
                    allbarcodeInBodyDataSource[i].AssignKeyValue(FCols.Qty.ToString(),
                        allbarcodeInBodyDataSource[i].GetDecimalTValue(ERPTransCols.SPAvlQty.ToString()));
                    _dexph.UpdateBodySummaryData(bfd);
                }
            }
        }
        /// <summary>
        /// Clears the header inputs and the body grid through the designer.
        /// </summary>
        void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        void FindProcess()
        {

            GetQuery();
        }
        /// <summary>
        /// Needs a product with Id above zero. It clears the body before running
        /// FSP_ERP_SI_BodyBarcodeSearch with the whole header data. When the result is null or has
        /// no rows, it shows a message, sets _isclose and closes the dialog; otherwise it fills the
        /// grid and focuses the first row.
        /// </summary>
        void GetQuery()
        {
            if (_configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                _fdh.BodyClearProcess(_configData);
                var dtBody = new FusilTransProcess().GetResultBySP("FSP_ERP_SI_BodyBarcodeSearch", _configData._headerData);
                if (dtBody != null)
                {
                    if (dtBody.Rows.Count > 0)
                    {
                        var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        BodyFillingProcessByBarcode(dtBody, bfd);
                        _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                    }
                    else
                    {
                        MSGHelper mSGHelper = new MSGHelper();
                        mSGHelper.MessageBox(MessageType.Information,
                            "There are no barcodes for selected product.");
                        _isclose = true;
                        cwin.Close();
                    }
                }
                else
                {
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.MessageBox(MessageType.Information,
                        "There are no barcodes for selected product.");
                    _isclose = true;
                    cwin.Close();
                }
            }
            else
            {
                MSGHelper mSGHelper = new MSGHelper();
                mSGHelper.MessageBox(MessageType.Information,
                    "Please select atleast one Attribute.");
            }
        }
        /// <summary>
        /// Turns each DataTable row into a grid row. BarcodeId, DiffQty and BId are first created
        /// with 0, so they exist even when the result lacks those columns.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd)
        {

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var bodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));


                        bodyRow.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.CommonMstData.ToString(), 0);
                        bodyRow.AddMemberToDict(FCols.DiffQty.ToString(), FDataTypes.Int.ToString(), 0);
                        bodyRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.CommonMstData.ToString(), 0);
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                DataColumn dc = dt.Columns[j];
                                if (bfd.bodyColsList.Count() > 0)
                                {

                                    // A result column whose TableColumnName matches a grid column
                                    // is stored under that grid ColumnName as a string; any other
                                    // column is stored under its own name with its raw value. When
                                    // bodyColsList is empty, no columns are copied.
                                    var colData = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                                    if (colData != null && colData.Count() > 0)
                                    {
                                        var dat = dt.Rows[i][dc].ToString();
                                        bodyRow.AssignKeyValue(colData[0].ColumnName, dat);
                                    }
                                    else
                                    {
                                        bodyRow.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);
                                    }
                                }
                            }
                            // With exactly one result row outside edit mode, that row is selected
                            // and given the whole required quantity, so OK can pass without manual
                            // entry.
                            if (dt.Rows.Count == 1 && _editTransId == 0)
                            {
                                bodyRow.AssignKeyValue("Select", true);
                                bodyRow.AssignKeyValue(FCols.Qty.ToString(), _qty);
                            }
                        }
                        _dexph.AddItemsToSource(bfd, bodyRow);
                    }
                }
            }

        }
        /// <summary>
        /// When the sub-window configuration is saved, this dialog closes and a fresh instance with
        /// the same arguments is created, so the new layout takes effect. That constructor shows
        /// its own dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeSearch),
                FOtherTabs.BarcodeSearch.ToString(), _configData, this))
            {
                this.cwin.Close();
                new ERPSIBodyBarcodeSearchUC(_binId, _product, _qty, _barcodeList, _editTransId, _mainbfd, _mainrowData);
            }
        }
        /// <summary>
        /// Returns the default design columns, without the user's saved configuration, to the
        /// configuration editor.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var dbh = new ERPSIBodySearchPanelDesign();
            return dbh.GetSISearchPanelCols();
        }
        /// <summary>
        /// Restore returns the default columns with the default window size applied, because those
        /// defaults leave height and width at zero only if not set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new ERPSIBodySearchPanelDesign().GetSISearchPanelCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
