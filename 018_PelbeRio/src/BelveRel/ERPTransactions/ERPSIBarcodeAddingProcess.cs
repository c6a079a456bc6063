/*
 * Turns a scanned barcode or QR code into rows on the ERP transaction's body grid.
 * BarcodeAddingProcessNew checks the header, runs the given stored procedure and routes its
 * result. A non-empty result goes through BodyRowsAddingProcess, which either raises the quantity
 * of a matching grid row or hands off to BodyFillingProcessByBarcode. That method builds new rows
 * with FillRow, opens a chooser, or walks the batches in QtyValidationForMultiBIds. An empty
 * result falls back to StaticBarcodeProcess, which looks the code up in the product master and
 * fills the header or adds a quantity-one row. Every path works through the shared _dexHelp and
 * _msgh helpers.
 */
using BelveLin;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using ZenviRex;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        /// <summary>
        /// Grid helper used on every path: it reads the body rows and the default row dictionary,
        /// appends rows, and refreshes the body summary after a scan.
        /// </summary>
        private FIDevExpHelper _dexHelp;
        /// <summary>
        /// Shows the error boxes that end a scan: empty storage bin, empty barcode, exhausted
        /// quantity, or a code not found in the product master.
        /// </summary>
        private FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Entry point for one scan. The storage bin is checked before the barcode, so a scan with
        /// neither reports only the bin. Only spName, configData and _sms affect the result; the
        /// stored procedure reads its inputs from the header data.
        /// </summary>
        internal void BarcodeAddingProcessNew(TransColumnPropertiesData columnData, FTransFeaturesData configData, int menuItemId, string spName, ERPSchemesTypes _sms)
        {
            string _barcode = string.Empty;
            // The product barcode field wins, and the QR code field is read only when it is null
            // or empty, so one scan field serves both kinds of code.
            _barcode = configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString());
            if (string.IsNullOrEmpty(_barcode))
            {
                _barcode = configData._headerData.GetStringTValue(FCols.QrCode.ToString());
            }
            // The bin counts as chosen only when its master id is above zero; an id of 0 stops the
            // scan with the storage-bin error.
            long _rackid = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            string _transdate = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd");
            if (_rackid > 0)
            {
                if (!string.IsNullOrEmpty(_barcode))
                {
                    // The procedure receives the whole header dictionary, so it sees the bin and
                    // barcode read above without their being passed separately.
                    DataTable _resultTable = new LandevelTransProcess().GetResultBySP(spName, configData._headerData);
                    if (_resultTable != null && _resultTable.Rows.Count > 0)
                    {
                        // Rows came back, so the code is known to the procedure and is matched
                        // against the grid or added as new rows.
                        BodyRowsAddingProcess(_resultTable, configData, _barcode, _sms);

                    }
                    else
                    {
                        // No rows from the procedure sends the code to the direct product-master
                        // lookup instead of reporting an error here.
                        StaticBarcodeProcess(_barcode, configData);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Barcode should not be empty.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "StorageBin should not be empty.");
            }
        }

        /// <summary>
        /// Handles a non-empty procedure result. A single row may raise the quantity of a grid row
        /// already holding the same product and barcode. Several rows, an empty grid or no match
        /// all go to BodyFillingProcessByBarcode. The summary refresh at the end runs on every path
        /// once dt has rows. The barcode argument is not read; the match uses the procedure's
        /// Barcodes column.
        /// </summary>
        public void BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData, string barcode, ERPSchemesTypes _sms)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // B1 is the body grid that every branch below edits.
                BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                if (dt.Rows.Count == 1)
                {
                    ObservableCollection<FTransDynamicData> _bodyList = _dexHelp.GetBodyDataSource(_bfd);
                    if (_bodyList != null && _bodyList.Count > 0)
                    {
                        string _productid = dt.Rows[0]["ProductId"].ToString();
                        string _barcodes = dt.Rows[0]["Barcodes"].ToString();
                        string _bid = dt.Rows[0]["BId"].ToString();
                        long _isserial = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);
                        // A grid row matches only if its product id, compared as a string, equals
                        // the procedure's ProductId, its quantity under the grid's quantity name
                        // is above zero, and BARCODE equals Barcodes. A row at quantity 0 is never
                        // reused, so a fresh row is added instead.
                        List<FTransDynamicData> _dbY = _bodyList.Where(x => (x.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString()).Equals(_productid) && x.GetDecimalTValue(ERPCalculationHelper.QtyName(x)) > decimal.Zero && x.GetStringTValue(FCols.BARCODE.ToString()).Equals(_barcodes)).ToList();
                        if (_dbY != null && _dbY.Count() > 0)
                        {
                            // The matched rows' totals give the balance check below. For example,
                            // matched rows at 2 and 3 give _addedQty 5.
                            decimal _editQty = _dbY.Sum(x => Convert.ToDecimal(x.GetEditTValue(ERPCalculationHelper.QtyName(x))));
                            decimal _addedQty = _dbY.Sum(x => x.GetDecimalTValue(ERPCalculationHelper.QtyName(x)));
                            decimal _balqty = Convert.ToDecimal(dt.Rows[0]["BalQty"]);
                            // The scan goes ahead only while |added| minus edit is below BalQty
                            // and BalQty is not zero. With added 5, edit 1 and BalQty 6, 4 < 6
                            // passes. With BalQty 4 it fails and shows the exceeded message. A
                            // zero BalQty always fails.
                            if (Math.Abs(_addedQty) - _editQty < _balqty && (_balqty != decimal.Zero))
                            {

                                // While DNAQWS is false, the scan adds to the existing row. When
                                // it is true, a separate row is filled even though a match exists.
                                if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                                {
                                    // Products whose IsSerialNoProduct equals ThanBarcodeProduct
                                    // get their quantity from a popup instead of a fixed step of
                                    // one.
                                    if (_isserial.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                                    {
                                        using (ERPThanBarcodePopup win = new ERPThanBarcodePopup(_dbY[0], decimal.Zero, _addedQty))
                                        {
                                            if (win.cwin.OKClicked)
                                            {
                                                // Only on OK is the first matched row set to the
                                                // summed quantity of all matches plus the popup's
                                                // Qty. Cancelling leaves the quantity unchanged, but
                                                // the calculation below still runs.
                                                _dbY[0].AssignKeyValue(ERPCalculationHelper.QtyName(_dbY[0]), (_addedQty + win._configData._headerData.GetDecimalTValue(FCols.Qty.ToString())));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The first matched row receives the sum over all matches
                                        // plus one. With matches at 2 and 3, it becomes 6.
                                        _dbY[0].AssignKeyValue(ERPCalculationHelper.QtyName(_dbY[0]), (_addedQty + decimal.One));
                                    }
                                    // Recalculates the changed row against the header with the
                                    // flag set used for existing rows; FillRow passes true in the
                                    // first position for a new row.
                                    new ERPCalculationHelper().ERPBarcodeScanCalculations(_dbY[0], configData._headerData, false, true, false, false, _bfd);
                                }
                                else
                                {
                                    BodyFillingProcessByBarcode(dt, _bfd, configData, _sms);
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                            }
                        }
                        else
                        {
                            BodyFillingProcessByBarcode(dt, _bfd, configData, _sms);
                        }
                    }
                    else
                    {
                        BodyFillingProcessByBarcode(dt, _bfd, configData, _sms);
                    }
                }
                else
                {
                    BodyFillingProcessByBarcode(dt, _bfd, configData, _sms);
                }
                // Refreshes the grid totals after any branch, including when only an error box was
                // shown.
                _dexHelp.UpdateBodySummaryData(_bfd);
            }
        }

        /// <summary>
        /// Fallback for codes the procedure did not return. It reads one product-master row whose
        /// Code matches and whose IsSerialNoProduct equals the MstNoTId value. With FOQFSP set, the
        /// product goes into the header. Otherwise the body grid gets a new row or an existing
        /// row's quantity plus one. Nothing is found on this path without the error box and a
        /// header clear.
        /// </summary>
        public void StaticBarcodeProcess(string barcode, FTransFeaturesData configData)
        {
            #region qry
            // Doubles each single quote so the code stays inside the SQL string literal; a null
            // barcode becomes an empty string.
            string _safeBarcode = (barcode ?? string.Empty).Replace("'", "''");
            // top(1) means only the first matching product is used, even when several master rows
            // share the code.
            System.Data.DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery($" select top(1) a.MstId as ProductId,a.Name as Name,a.Code as Code from dbo.Mst a  join dbo.MstBaseUnit b on a.MstId =b.MstId  where Code like '{_safeBarcode}' and IsSerialNoProduct = {Convert.ToInt64(MstIdsEnum.MstNoTId)}");
            #endregion
            if (dt != null && dt.Rows.Count > 0)
            {
                // FOQFSP selects the header flow: the product is placed in the header and the user
                // goes on from the product box, and no body row is touched here.
                if (configData._headerData.GetBooleanTValue(ERPTransCols.FOQFSP.ToString()))
                {
                    #region NotMultipleViews
                    List<CommonMstData> _ProductIdList = new List<CommonMstData>();
                    // Carries the master id and name; the Code column is written separately into
                    // ProductBarcode below.
                    CommonMstData prodcit = new CommonMstData(Convert.ToInt64(dt.Rows[0]["ProductId"].ToString()), dt.Rows[0]["Name"].ToString());
                    configData._headerData.AssignKeyValue(FCols.Product.ToString(), prodcit);
                    _ProductIdList.Add(prodcit);
                    configData._headerData.AssignKeyValue(FCols.ProductBarcode.ToString(), dt.Rows[0]["Code"].ToString());
                    // Runs after Product and ProductBarcode are assigned so the header
                    // calculations see the new product.
                    new ERPCalculationHelper().ERPHeaderCalculations(configData._headerData, configData._headerData, true, true, true);
                    // NewRow holds a one-item list with the chosen product, the same key the body
                    // rows use.
                    configData._headerData.AddMemberToDict(FCols.NewRow.ToString(), FDataTypes.ArrayCMDT.ToString(), _ProductIdList);
                    TransColumnPropertiesData _productid = new LandevelDesignerHelper().GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Product.ToString());
                    // Focus moves only when the Product column exists and is visible, and only
                    // when its editor is a ComboBox.
                    if (_productid != null && (!_productid.IsHidden))
                    {
                        FTransValuesData _pc = configData._headerData.GetValue(FCols.Product.ToString());
                        if (_pc != null && _pc.Element != null && _pc.Element is ComboBox)
                        {
                            ComboBox _prodpupCmbbx = (ComboBox)_pc.Element;
                            _prodpupCmbbx.Focus();
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Multipleview
                    // The same B1 body grid as BodyRowsAddingProcess. Unlike that path, no BalQty
                    // check applies here.
                    BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                    if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                    {
                        ObservableCollection<FTransDynamicData> _bodyList = _dexHelp.GetBodyDataSource(_bfd);
                        if (_bodyList != null && _bodyList.Count > 0)
                        {
                            // Matching here needs only product id and BARCODE equal to the master
                            // Code, with no positive-quantity condition, so a row at 0 is raised
                            // to 1.
                            List<FTransDynamicData> _dbY = _bodyList.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString().Equals(dt.Rows[0]["ProductId"].ToString())
                            && x.GetStringTValue(FCols.BARCODE.ToString()).Equals(dt.Rows[0]["Code"].ToString())).ToList();
                            if (_dbY != null && _dbY.Count() > 0)
                            {
                                // Adds one to the first match only. For example, a row at 2
                                // becomes 3.
                                _dbY[0].AssignKeyValue(ERPCalculationHelper.QtyName(_dbY[0]), _dbY[0].GetDecimalTValue(ERPCalculationHelper.QtyName(_dbY[0])) + decimal.One);
                                // Uses ERPCalculations with the existing-row flag set, not the
                                // barcode-scan calculation used for procedure rows.
                                new ERPCalculationHelper().ERPCalculations(_dbY[0], configData._headerData, false, true, false, true, _bfd);

                            }
                            else
                            {
                                StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString());
                            }
                        }
                        else
                        {
                            StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString());
                        }
                    }
                    else
                    {
                        // With DNAQWS true, each scan of a master code adds its own row rather
                        // than raising an existing one.
                        StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString());
                    }
                    #endregion
                }
            }
            else
            {
                // Reached only when the master lookup returned no rows.
                _msgh.MessageBox(MessageType.Error, "Barcode invalid or sold.");
                // Clears the header fields under TopTabControl1, so the user starts the next scan
                // from an empty header.
                new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.TopTabControl1.ToString());
            }
        }

        /// <summary>
        /// Builds a new quantity-one B1 row for a master-only product, calculates it, then appends
        /// it to the grid.
        /// </summary>
        private void StaticBarcodeAddingToBody(FTransFeaturesData configData, string productId, string productCode)
        {
            BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            // Starts from the grid's default dictionary, so every column key exists before the
            // values are set.
            FTransDynamicData _data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(_bfd)));
            // The row holds the product's id under ProductName (FIProduct) and the product under
            // ProductId, which the stock rules read.
            _data.AssignKeyValue(FCols.ProductName.ToString(), productId);
            _data.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), new CommonMstData(Convert.ToInt64(productId), productCode));
            // Each row built here always starts at quantity 1.
            _data.AssignKeyValue(ERPCalculationHelper.QtyName(_data), 1);
            List<CommonMstData> _l = new List<CommonMstData>();
            CommonMstData _d = new CommonMstData();
            _d.Id = Convert.ToInt64(productId);
            _d.Name = productCode;
            _l.Add(_d);
            // BARCODE receives the product code, which is what StaticBarcodeProcess matches on for
            // later scans.
            _data.AssignKeyValue(FCols.BARCODE.ToString(), _d.Name);
            _data.AddMemberToDict(FCols.NewRow.ToString(), FDataTypes.ArrayCMDT.ToString(), _l);
            // ProrowIndex is the product id, and ParentId is 0 because a master product has no
            // batch.
            _data.AddMemberToDict(FCols.ProrowIndex.ToString(), FDataTypes.LongType.ToString(), productId);
            _data.AddMemberToDict(FCols.ParentId.ToString(), FDataTypes.LongType.ToString(), 0);
            // Calculates before the append, so the row enters the grid with its derived values
            // already set.
            new ERPCalculationHelper().ERPCalculations(_data, configData._headerData, true, true, true, false, _bfd);
            _dexHelp.AddItemsToSource(_bfd, _data);
        }

        /// <summary>
        /// Tries the procedure rows in order, starting at rowno, until one batch still has quantity
        /// left. A row whose BId matches grid rows is checked against BalQty and, if it passes, its
        /// first grid row is raised. A row with no matching grid rows, or an empty grid, becomes a
        /// new row through FillRow. A row that fails the check moves on to rowno + 1, and passing
        /// the last row shows the exceeded message.
        /// </summary>
        private void QtyValidationForMultiBIds(DataTable dt, BFD _bfd, FTransFeaturesData configData, int rowno)
        {
            if (dt.Rows.Count > rowno)
            {
                int p = rowno;
                ObservableCollection<FTransDynamicData> _bodyList = _dexHelp.GetBodyDataSource(_bfd);
                if (_bodyList != null && _bodyList.Count > 0)
                {
                    long _isserial = Convert.ToInt64(dt.Rows[p]["IsSerialNoProduct"]); long def = 0;
                    // An unparsable BId leaves def at 0, so the lookup uses batch 0.
                    long.TryParse(dt.Rows[p]["BId"].ToString(), out def);
                    // Grid rows are picked by BId alone, not by product or barcode as in
                    // BodyRowsAddingProcess.
                    List<FTransDynamicData> _dbY = new GetVarValue().GetListByBIdValues(_bodyList, def);
                    if (_dbY != null && _dbY.Count() > 0)
                    {
                        decimal _editQty = _dbY.Sum(x => Convert.ToDecimal(x.GetEditTValue(ERPCalculationHelper.QtyName(x))));
                        decimal _addedQty = _dbY.Sum(x => x.GetDecimalTValue(ERPCalculationHelper.QtyName(x)));
                        decimal _balqty = Convert.ToDecimal(dt.Rows[p]["BalQty"]);
                        // Same rule as the single-row path. For example, with row 0 at BalQty 2,
                        // added 2 and edit 0, 2 < 2 fails and row 1 is tried. If row 1 has BalQty
                        // 5, its grid rows are raised.
                        if (Math.Abs(_addedQty) - _editQty < _balqty && (_balqty != decimal.Zero))
                        {

                            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                            {
                                if (_isserial.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                                {
                                    using (ERPThanBarcodePopup win = new ERPThanBarcodePopup(_dbY[0], decimal.Zero, _addedQty))
                                    {
                                        if (win.cwin.OKClicked)
                                        {
                                            _dbY[0].AssignKeyValue(ERPCalculationHelper.QtyName(_dbY[0]), (_addedQty + win._configData._headerData.GetDecimalTValue(FCols.Qty.ToString())));
                                        }
                                    }
                                }
                                else
                                {
                                    _dbY[0].AssignKeyValue(ERPCalculationHelper.QtyName(_dbY[0]), (_addedQty + decimal.One));
                                }
                                new ERPCalculationHelper().ERPBarcodeScanCalculations(_dbY[0], configData._headerData, false, true, false, false, _bfd);
                            }
                            else
                            {
                                // With DNAQWS true, a batch that passes the check gets a new row
                                // instead of an increment.
                                FillRow(dt.Rows[p], _bfd, configData, dt);
                            }
                        }
                        else
                        {
                            // Recursion depth is at most the number of procedure rows, since rowno
                            // grows by one each call.
                            QtyValidationForMultiBIds(dt, _bfd, configData, rowno + 1);
                        }
                    }
                    else
                    {
                        FillRow(dt.Rows[p], _bfd, configData, dt);
                    }
                }
                else
                {
                    FillRow(dt.Rows[p], _bfd, configData, dt);
                }
            }
            else
            {
                // Shown when every batch failed the balance check, or when rowno starts past the
                // last row.
                _msgh.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
            }
        }

        /// <summary>
        /// Chooses how several procedure rows become grid rows. With a single row it is filled
        /// directly. Several rows spread over more than one RackId and BId pair open the
        /// duplicate-barcode chooser. Several rows sharing one pair go through
        /// QtyValidationForMultiBIds from row 0.
        /// </summary>
        public void BodyFillingProcessByBarcode(DataTable dt, BFD bfd, FTransFeaturesData configData, ERPSchemesTypes _sms)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    // Builds one key per rack and batch pair. For example, rows R1/B1, R1/B1 and
                    // R1/B2 give the keys R1_B1 and R1_B2, two in all, so the chooser opens.
                    List<string> _countDistinctid = dt.AsEnumerable().Select(x => x["RackId"].ToString() + "_" + x["BId"].ToString()).Distinct().ToList();
                    if (_countDistinctid != null && _countDistinctid.Count > 1)
                    {
                        using (ERPSIDuplicateBarcodesUC win = new ERPSIDuplicateBarcodesUC(dt, bfd, configData))
                        {
                            // The chooser gets the table, grid and config and runs modally, so the
                            // scan finishes only after it closes.
                            win.cwin.ShowDialog();
                        }
                    }
                    else
                    {
                        QtyValidationForMultiBIds(dt, bfd, configData, 0);
                    }
                }
                else
                {
                    BFDValuesFilling(dt, bfd, configData);
                }
            }
        }

        /// <summary>
        /// Creates one grid row per procedure row, in table order, with no balance check.
        /// </summary>
        public void BFDValuesFilling(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FillRow(dt.Rows[i], bfd, configData, dt);
            }
        }

        /// <summary>
        /// Builds one grid row from a procedure row. The default dictionary is seeded with zero
        /// keys, then every returned column is copied over it by name. The next steps map the
        /// procedure's names onto the grid's. The row is appended, except for a popup product
        /// cancelled by the user, and the scan calculation always runs on it.
        /// </summary>
        private void FillRow(DataRow drow, BFD _bfd, FTransFeaturesData configData, DataTable dt)
        {
            #region  row

            FTransDynamicData _data = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(_bfd)));
            // These zeros exist so the keys are present even when the procedure returns no such
            // column; a returned column of the same name overwrites them.
            _data.AddMemberToDict(FCols.ProrowIndex.ToString(), FDataTypes.ObjectType.ToString(), 0);
            _data.AddMemberToDict(FCols.Deliveryid.ToString(), FDataTypes.IntType.ToString(), 0);
            _data.AddMemberToDict(FCols.Barcodeid.ToString(), FDataTypes.ObjectType.ToString(), 0);
            _data.AddMemberToDict(FCols.RackId.ToString(), FDataTypes.DecType.ToString(), 0);
            // Storageid takes the header's StorageBin master value.
            _data.AssignKeyValue(FCols.Storageid.ToString(), configData._headerData.GetCMDTValue(FCols.StorageBin.ToString()));
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn column = dt.Columns[i];
                // Every procedure column lands in the row under its own name, so a new column in
                // the procedure reaches the row without any change here.
                _data.AssignKeyValue(column.ColumnName, drow[column]);
            }
            // The procedure gives the product as ProductId, the barcode as Barcodes and the
            // quantity as Qty, where it returns them: the row holds the product's id under
            // ProductName (FIProduct), the product under ProductId, which the stock rules read,
            // the barcode under BARCODE (FIBarcodes) and the quantity under the grid's name.
            if (dt.Columns.Contains(FCols.ProductId.ToString()))
            {
                _data.AssignKeyValue(FCols.ProductName.ToString(), drow["ProductId"]);
                _data.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), new CommonMstData { Id = _data.GetLongTValue(FCols.ProductName.ToString()) });
            }
            if (dt.Columns.Contains(FCols.Barcodes.ToString()))
            {
                _data.AssignKeyValue(FCols.BARCODE.ToString(), drow["Barcodes"]);
            }
            if (dt.Columns.Contains(FCols.Qty.ToString()))
            {
                _data.AssignKeyValue(ERPCalculationHelper.QtyName(_data), drow["Qty"]);
            }
            if (dt.Columns.Contains(ERPTransCols.RackId.ToString()))
            {
                // FromRackId takes RackId from the table's first row, not from drow, so every row
                // filled from one table gets the same rack.
                _data.AssignKeyValue(ERPTransCols.FromRackId.ToString(), dt.Rows[0][ERPTransCols.RackId.ToString()]);
            }
            List<CommonMstData> _l = new List<CommonMstData>();
            CommonMstData _d = new CommonMstData();
            // The NewRow entry carries ProrowIndex, either the seeded 0 or the procedure's value,
            // together with the barcode just mapped.
            _d.Id = _data.GetLongTValue(FCols.ProrowIndex.ToString());
            _d.Name = _data.GetStringTValue(FCols.BARCODE.ToString());
            if (dt.Columns.Contains(FCols.ParentId.ToString()))
            {
                long def = 0;
                // BId sets the parent only when the table has a ParentId column. An unparsable BId
                // gives 0, and without the column the parent stays at its default.
                long.TryParse(drow["BId"].ToString(), out def);
                _d.ParentId = def;
            }
            _l.Add(_d);
            _data.AddMemberToDict(FCols.NewRow.ToString(), FDataTypes.ArrayCMDT.ToString(), _l);
            _data.AddMemberToDict(FCols.ParentId.ToString(), FDataTypes.LongType.ToString(), _d.ParentId);
            // Barcodeid here is whatever the procedure returned in that column, or the seeded 0
            // when it has none.
            if (_data.GetLongTValue(FCols.Barcodeid.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (ERPThanBarcodePopup win = new ERPThanBarcodePopup(_data, decimal.Zero, decimal.Zero))
                {
                    if (win.cwin.OKClicked)
                    {
                        // The popup's Qty replaces the quantity outright, since a new row has
                        // nothing to add to. Only on OK is the row appended.
                        _data.AssignKeyValue(ERPCalculationHelper.QtyName(_data), win._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        _dexHelp.AddItemsToSource(_bfd, _data);
                    }
                }
            }
            else
            {
                _dexHelp.AddItemsToSource(_bfd, _data);
            }

            #endregion
            // Runs after the add, with the new-row flag set, and also when a cancelled popup left
            // the row out of the grid.
            new ERPCalculationHelper().ERPBarcodeScanCalculations(_data, configData._headerData, true, true, false, false, _bfd);
        }

        /// <summary>
        /// Variant for the BodyDatagrid1 grid that reads and writes the Qty column directly rather
        /// than the grid's quantity name. It matches on product, barcode, brand, category,
        /// subcategory, type, colour, size, part, style and design. There is no DNAQWS check, so
        /// any match is incremented. The summary refresh runs whenever dt has rows.
        /// </summary>
        public void BodyRowsAddingProcessForSR(DataTable dt, FTransFeaturesData configData, string barcode, ERPSchemesTypes _sms)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.BodyDatagrid1.ToString(), configData);
                ObservableCollection<FTransDynamicData> bodylist = _dexHelp.GetBodyDataSource(bfd);
                if (bodylist != null && bodylist.Count > 0)
                {
                    string _productid = dt.Rows[0]["ProductId"].ToString();
                    string _barcodes = dt.Rows[0]["Barcodes"].ToString();
                    string _brandid = dt.Rows[0]["BrandId"].ToString();
                    string _categoryId = dt.Rows[0]["CategoryId"].ToString();
                    string _subCatId = dt.Rows[0]["SubCategoryId"].ToString();
                    string _typeId = dt.Rows[0]["TypeId"].ToString();
                    string _colorid = dt.Rows[0]["ColourId"].ToString();
                    string _sizeId = dt.Rows[0]["SizeId"].ToString();
                    string _partno = dt.Rows[0]["PartNo"].ToString();
                    string _styleno = string.Empty;
                    // StyleNo and DesignNo are optional columns, and a missing one compares as an
                    // empty string, so it matches only grid rows whose value is also empty.
                    if (dt.Columns.Contains("StyleNo"))
                    {
                        _styleno = dt.Rows[0]["StyleNo"].ToString();
                    }
                    string _designNo = string.Empty;
                    if (dt.Columns.Contains("DesignNo"))
                    {
                        _designNo = dt.Rows[0]["DesignNo"].ToString();
                    }
                    long _isserial = 0;
                    // Without an IsSerialNoProduct column, _isserial stays 0, which leads to the
                    // fixed step of one below unless 0 equals ThanBarcodeProduct.
                    if (dt.Columns.Contains("IsSerialNoProduct"))
                    {
                        _isserial = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);
                    }
                    List<FTransDynamicData> _dbY = bodylist.Where(x => (x.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString()).Equals(_productid) && x.GetDecimalTValue(FCols.Qty.ToString()) > decimal.Zero &&
                    x.GetStringTValue(FCols.Barcode.ToString()).Equals(_barcodes)
                    && (x.GetCMDTValue(FCols.BrandId.ToString()).Id.ToString()).Equals(_brandid)
                    && (x.GetCMDTValue(FCols.Categoryid.ToString()).Id.ToString()).Equals(_categoryId)
                    && (x.GetCMDTValue(FCols.SubCategoryId.ToString()).Id.ToString()).Equals(_subCatId)
                    && (x.GetCMDTValue(FCols.TypeId.ToString()).Id.ToString()).Equals(_typeId)
                    && (x.GetCMDTValue(FCols.ColourId.ToString()).Id.ToString()).Equals(_colorid)
                    && (x.GetCMDTValue(FCols.SizeId.ToString()).Id.ToString()).Equals(_sizeId)
                    && x.GetStringTValue(FCols.PartNo.ToString()).Equals(_partno)
                    && x.GetStringTValue(FCols.StyleNo.ToString()).Equals(_styleno)
                    && x.GetStringTValue(FCols.DesignNo.ToString()).Equals(_designNo)).ToList();
                    if (_dbY != null && _dbY.Count() > 0)
                    {
                        // Only the first match's quantities are read here, whereas the B1 path
                        // sums over all matches.
                        decimal _editQty = Convert.ToDecimal(_dbY[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal _addedQty = _dbY[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal _balqty = Convert.ToDecimal(dt.Rows[0]["BalQty"]);
                        // For example, Qty 3, edit 0 and BalQty 4 give 3 < 4, so the row rises to
                        // 4. The next scan gives 4 < 4, which fails.
                        if (Math.Abs(_addedQty) - _editQty < _balqty && (_balqty != decimal.Zero))
                        {
                            if (_isserial.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                            {
                                using (ERPThanBarcodePopup win = new ERPThanBarcodePopup(_dbY[0], decimal.Zero, _addedQty))
                                {
                                    if (win.cwin.OKClicked)
                                    {
                                        // On OK, the popup's Qty is added to the first match's
                                        // current quantity; on cancel the quantity stays the same.
                                        _dbY[0].AssignKeyValue(FCols.Qty.ToString(), (_addedQty + win._configData._headerData.GetDecimalTValue(FCols.Qty.ToString())));
                                    }
                                }
                            }
                            else
                            {
                                _dbY[0].AssignKeyValue(FCols.Qty.ToString(), (_addedQty + decimal.One));
                            }
                            // Recalculates the changed row whether or not the popup was confirmed.
                            new ERPCalculationHelper().ERPBarcodeScanCalculations(_dbY[0], configData._headerData, false, true, false, false, bfd);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Already scanned or Qty exceeded.");
                        }
                    }
                    else
                    {
                        // No row matched on all eleven attributes, so the table is handed to
                        // BodyFillingProcessByBarcodeForSR to become new rows.
                        BodyFillingProcessByBarcodeForSR(dt, bfd, configData, _sms);
                    }
                }
                else
                {
                    BodyFillingProcessByBarcodeForSR(dt, bfd, configData, _sms);
                }
                _dexHelp.UpdateBodySummaryData(bfd);
            }

        }
    }
}
