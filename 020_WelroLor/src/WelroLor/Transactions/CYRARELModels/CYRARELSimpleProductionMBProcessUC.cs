/*
 * Gathers the barcodes for one row of a larger transaction in a modal dialog, then writes them
 * back into that row. The constructor builds a header (barcode entry, Add button, item-count
 * label, unique check box) and one body grid, reloads barcodes saved earlier, and blocks in
 * ShowDialog until the window closes. Pressing Enter in the barcode box or clicking Add runs
 * Validation, an option-dependent database lookup and then BarcodeAddingProcess. That method
 * limits the grid to the row quantity when the header Status flag is set, and to a single entry
 * otherwise. OK checks the grid count by the same rule, then stores the names, the list and the
 * flag in the row, where GetExistingData reads them the next time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.Enums;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_MessageLib.Helper;
using BelveLin.Helpers;
using System.Data;
using System.Windows.Input;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions.CYRARELModels
{
    public class CYRARELSimpleProductionMBProcessUC : LandevelBaseTrans
    {
        /// <summary>
        /// Builds the header and body controls from _configData and deletes body rows for the
        /// context menu.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The caller's row: it supplies the quantity, the barcode type and the product id, and on
        /// OK it receives the barcodes and the Status flag.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// The label for the NoOfItems column. It stays null if that column's element is not an
        /// FCustomLabel, and then SetSerialNoText does nothing.
        /// </summary>
        FCustomLabel serialNolbl;

        FIDevExpHelper _dexph;
        /// <summary>
        /// Key in _rowData of the decimal quantity. In counted mode it is the upper limit on grid
        /// rows, and it is also shown in the label.
        /// </summary>
        string _qtyName;
        /// <summary>
        /// Filled only when OK is accepted, then stored in the row under HBarcodesList.
        /// </summary>
        List<CommonMstData> barcodesList;
        MSGHelper _msgh;
        public CYRARELSimpleProductionMBProcessUC(FTransDynamicData rowData, string qtyName)
        {
            _qtyName = qtyName;
            _rowData = rowData;
            barcodesList = new List<CommonMstData>();
            _dh = new LandevelTransDesigner(this);
            // _configData must be set before the header is designed, because the designer, the
            // focus helper and every later lookup of the General body read it.
            _configData = GetManualBarcodeColsDesignForHeader();

            // The designer attaches the created controls to the column data, so the lookup of the
            // NoOfItems element below has to come after this call.
            Grid HeaderControl = _dh.GetHeaderDesignProcess(_configData);
            FControlsFocusHelper fhelper = new FControlsFocusHelper();
            fhelper.ScreenOpenFirstControlGotFocus(_configData);
            // Runs before the label is set, so the count already includes the reloaded barcodes
            // and the Status flag restored from the row.
            GetExistingData();

            // Takes the first header column named NoOfItems; this column is added once in
            // GetManualBarcodeColsDesignForHeader.
            List<TransColumnPropertiesData> cols = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.NoOfItems.ToString())).ToList();

            if (cols != null && cols.Count > 0 && cols[0].Element !=null && cols[0].Element is FCustomLabel)
            {
                serialNolbl = cols[0].Element as FCustomLabel;
                if(serialNolbl !=null)
                {
                    SetSerialNoText();
                }
            }
           
            FRGFHelper _helper = new FRGFHelper();
            _helper.BarcodeCommaAdding(_configData);
            // ShowDialog is modal, so the constructor returns only after the window closes. By
            // then an accepted OK has already written its results into the row data passed in.
            cwin = new CustomWindow(HeaderControl, "OK", "Close", "MB", false);
            cwin.Height = 500;
            cwin.Width = 500;
            // The OK handler is attached before ShowDialog, because ShowDialog does not return
            // until the window closes.
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        private void GetExistingData()
        {
            // Restores the unique/counted choice from the row's HIsUnique value into the header
            // Status flag, which selects the counting rule in the label, the add path and the OK
            // check.
            _configData._headerData.AssignKeyValue(FCols.Status.ToString(), _rowData.GetBooleanTValue(CYRARELColNames.HIsUnique.ToString()));

            // Reloads only when the row has a non-empty HBarcodes string and its HBarcodesList
            // value really is a List<CommonMstData>. Otherwise the grid starts empty.
            if (!String.IsNullOrEmpty(_rowData.GetStringTValue(CYRARELColNames.HBarcodes.ToString())))
            {
                List<CommonMstData> listData = new List<CommonMstData>();

                if (_rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) != null)
                {
                    if (_rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString()) is List<CommonMstData>)
                    {
                        listData = (_rowData.GetTValue(CYRARELColNames.HBarcodesList.ToString())) as List<CommonMstData>;
                    }
                }

                if (listData != null && listData.Count() > 0)
                {
                    FI_TransDesigner.TransData.BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.General.ToString(), _configData);

                    for (int i = 0; i < listData.Count(); i++)
                    {
                        // Each saved entry becomes a new body row built from the body's default
                        // dictionary, with its Barcode value set to the stored entry.
                        FTransDynamicData fd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        fd.AssignKeyValue(FCols.Barcode.ToString(), listData[i]);
                        _dexph.AddItemsToSource(bfd, fd);
                    }
                }
            }
        }

        /// <summary>
        /// Set Serial No
        /// </summary>
        private void SetSerialNoText()
        {
            if(serialNolbl !=null)
            {
                FI_TransDesigner.TransData.BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.General.ToString(), _configData);
                // The type comes from BarcodeType, or from HIsSerialNoProduct when BarcodeType is
                // missing. If neither key exists it stays 0, no branch below matches, and the
                // label is left unchanged.
                long barcodeType = 0L;
                if (_rowData._MyDict.ContainsKey(FCols.BarcodeType.ToString()))
                {
                    barcodeType = _rowData.GetLongTValue(FCols.BarcodeType.ToString());
                }
                else if (_rowData._MyDict.ContainsKey(CYRARELColNames.HIsSerialNoProduct.ToString()))
                {
                    barcodeType = _rowData.GetLongTValue(CYRARELColNames.HIsSerialNoProduct.ToString());
                }

                int bodySourcecount = _dexph.GetBodyDataSource(bfd).Count();
                // The decimal text keeps its scale, so 5.00 gives "5.00", which the trim below
                // turns into "5". A value such as 5.50 keeps its decimals.
                string qty = _rowData.GetDecimalTValue(_qtyName).ToString();

                if (qty.EndsWith(".00"))
                {
                    qty = qty.Remove((qty.Length - 3));
                }

                // Both type groups build the same text: with Status set the label reads "No of
                // Items : 5 of 3" (quantity, then rows); without it, "No of Items : 1 of 3".
                if (barcodeType.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || barcodeType.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (_configData._headerData.GetBooleanTValue(FCols.Status.ToString()))
                    {
                        serialNolbl.Text = "No of Items : " + qty + " of " + bodySourcecount.ToString();
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        serialNolbl.Text = "No of Items : " + 1.ToString() + " of " + bodySourcecount.ToString();
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                }
                else if (barcodeType.Equals((long)MstIdsEnum.BatchBarcodeProduct) || barcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || barcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || barcodeType.Equals((long)MstIdsEnum.BatchWithMultiUnits) || barcodeType.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (!_configData._headerData.GetBooleanTValue(FCols.Status.ToString()))
                    {
                        serialNolbl.Text = "No of Items : " + 1.ToString() + " of " + bodySourcecount.ToString();
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        serialNolbl.Text = "No of Items : " + qty + " of " + bodySourcecount.ToString();
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                }
            }
        }

        /// <summary>
        /// Right Click Menu Item Click
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            // A click counts only when its sender is a CustomMenuItem whose header is the Delete
            // name. The base handler runs in every case.
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                if (item != null)
                {
                    if (item.Header.Equals(CustomMenuName.Delete.ToString()))
                    {
                        // After the row is removed, the label is refreshed so the row count
                        // matches the grid.
                        _dh.RowDeleteProcess(item, _configData, this, false);
                        SetSerialNoText();
                    }
                }
            }
            return base.MenuItemClick(sender);
        }

        /// <summary>
        /// manual barcode cols design for head
        /// </summary>
        private FTransFeaturesData GetManualBarcodeColsDesignForHeader()
        {
            // Two layout rows are defined, 30 and 70 units high. The header controls are placed in
            // the first, which has address H1.
            FTransFeaturesData feature = new FTransFeaturesData(0);
            feature.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 30
            });
            feature.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 70
            });
            HFD hfd2 = new HFD(1);
            hfd2.address = "H1";
            hfd2.RowDefinitions = 0;
            // Each header column takes the current list count as its index, so the four columns
            // get indices 0 to 3 in the order they are added here.
            feature.HeaderColsList.Add(new CYRARELStrBarcodes(feature.HeaderColsList.Count, hfd2.address).colData);
            feature.HeaderColsList.Add(new CYRARELAdd(feature.HeaderColsList.Count, hfd2.address,false).colData);
            feature.HeaderColsList.Add(new CYRARELNoOfItems(feature.HeaderColsList.Count, hfd2.address).colData);
            feature.HeaderColsList.Add(new CYRARELIsUnique(feature.HeaderColsList.Count, hfd2.address).colData);
            feature.HfdList.Add(hfd2);

            FI_TransDesigner.TransData.BFD bfd = new FI_TransDesigner.TransData.BFD(1);
            bfd.TabName = "General";
            // GetBFD is later called with this address to find the grid, so the two must stay the
            // same.
            bfd.address = FTabs.General.ToString();
            bfd.RowDefinitions = 1;
            bfd.SetGCMinHeight(200);
            // The single context-menu item is Delete, and MenuItemClick matches it by that header
            // text.
            CustomMenuItem menuItem = new CustomMenuItem(this, CustomMenuName.Delete.ToString()); ;
            menuItem.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[1];
            bfd._menuItemsList[0] = menuItem;
            // The body has one column, which holds each barcode as a CommonMstData value.
            bfd.bodyColsList.Add(new CYRARELStrBBarcode(bfd.bodyColsList.Count, bfd.address).colData);
            feature.BfdList.Add(bfd);
            return feature;
        }

        void cwin__ButtonOkClickEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            // If validation fails, a message has already been shown and the window stays open for
            // more input.
            if (ButtonOkClickValidation())
            {
                // The row is updated and the window closed only after validation has passed.
                cwin.OKClicked = true;
                AssignBarcodesToNarration();
                cwin.Close();
            }
        }

        /// <summary>
        /// Button Ok Click Validation
        /// </summary>
        /// <returns></returns>
        public bool ButtonOkClickValidation()
        {
            // Rules for OK: an empty grid is always refused. Otherwise both type groups follow the
            // Status flag.
            FI_TransDesigner.TransData.BFD BFD = new LandevelDesignerHelper().GetBFD(FTabs.General.ToString(), _configData);
            bool serialNo = _configData._headerData.GetBooleanTValue(FCols.Status.ToString());
            int bodySourcecount = _dexph.GetBodyDataSource(BFD).Count();
            // Zero rows gives the "Add Serail No of Qty." error at once, before the barcode type
            // is read.
            if (bodySourcecount > 0)
            {
                long barcodeType = 0L;
                // The type is resolved in the same way as in SetSerialNoText. A type outside both
                // groups falls through to return false with no message, so OK cannot close the
                // window.
                if (_rowData._MyDict.ContainsKey(FCols.BarcodeType.ToString()))
                {
                    barcodeType = _rowData.GetLongTValue(FCols.BarcodeType.ToString());
                }
                else if (_rowData._MyDict.ContainsKey(CYRARELColNames.HIsSerialNoProduct.ToString()))
                {
                    barcodeType = _rowData.GetLongTValue(CYRARELColNames.HIsSerialNoProduct.ToString());
                }

                if (barcodeType.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || barcodeType.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (serialNo)
                    {
                        return SerialNoBarcodeValidation(bodySourcecount);
                    }
                    else
                    {
                        return BarchBarcodeValidation(bodySourcecount);
                    }
                }
                else if (barcodeType.Equals((long)MstIdsEnum.BatchBarcodeProduct) || barcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || barcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || barcodeType.Equals((long)MstIdsEnum.BatchWithMultiUnits) || barcodeType.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (serialNo)
                    {
                        return SerialNoBarcodeValidation(bodySourcecount);
                    }
                    else
                    {
                        return BarchBarcodeValidation(bodySourcecount);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Add Serail No of Qty.");
                return false;
            }

            return false;
        }

        /// <summary>
        /// Serial No Barcode Validation
        /// </summary>
        /// <returns></returns>
        bool SerialNoBarcodeValidation(int bodySourcecount)
        {
            // The integer row count is compared with the decimal quantity. With quantity 3, three
            // rows pass and two rows show the remaining-count error.
            if (Convert.ToInt32(bodySourcecount) >= _rowData.GetDecimalTValue(_qtyName))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Add Remaining Serail No's of Qty.");
                return false;
            }
        }

        /// <summary>
        /// Barch No Barcode Validation
        /// </summary>
        /// <returns></returns>
        bool BarchBarcodeValidation(int bodySourcecount)
        {
            // In batch mode exactly one grid row is accepted, whatever the quantity; for example,
            // one barcode covers a quantity of 10.
            if (bodySourcecount == 1)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Mismatch of Qty.");
                return false;
            }
        }

        /// <summary>
        /// Assign Barcodes to Narration
        /// </summary>
        public void AssignBarcodesToNarration()
        {
            // Joins the grid's barcode names with commas and no trailing comma: rows A, B and C
            // give "A,B,C".
            string strAndSerial = string.Empty;
            FI_TransDesigner.TransData.BFD BFD = new LandevelDesignerHelper().GetBFD(FTabs.General.ToString(), _configData);
            List<FTransDynamicData> ftdyn = _dexph.GetBodyDataSource(BFD).ToList();
            for (int i = 0; i < ftdyn.Count; i++)
            {
                CommonMstData cmd = ftdyn[i].GetCMDTValue(FCols.Barcode.ToString());
                // A single row carries the whole quantity as its TypeName (10.00 gives "10.00").
                // With several rows, each one is given "1".
                if (ftdyn.Count == 1)
                {
                    decimal qty = _rowData.GetDecimalTValue(_qtyName);
                    // TypeName is set on the CommonMstData object held by the grid row, and that
                    // same object is then added to barcodesList.
                    cmd.TypeName = qty.ToString();
                }
                else
                {
                    cmd.TypeName = "1";
                }

                if (i == ftdyn.Count - 1)
                {
                    strAndSerial = strAndSerial + cmd.Name;
                    barcodesList.Add(cmd);
                }
                else
                {
                    strAndSerial = strAndSerial + cmd.Name + ",";
                    barcodesList.Add(cmd);
                }
            }
            // These three keys are the ones GetExistingData and the constructor read, so reopening
            // the dialog on this row restores the grid and the Status flag.
            _rowData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), strAndSerial);
            _rowData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), FDataTypes.LIST_2.ToString(), barcodesList);
            _rowData.AddMemberToDict(CYRARELColNames.HIsUnique.ToString(), FDataTypes.BOOLEAN.ToString(), _configData._headerData.GetBooleanTValue(FCols.Status.ToString()));
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            // Only the Add column starts an add. The base handler runs for every button.
            if (columnData != null && columnData.ColumnName == CYRARELColNames.Add.ToString())
            {
                // The typed barcode text is read from the header value named Barcode.
                string Barcode = _configData._headerData.GetStringTValue(FCols.Barcode.ToString());
                AddButtonClickProcess(Barcode);

            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // The literal "IsUnique" must match the check box column's name. Toggling it switches
            // counting mode, so the label text is rebuilt.
            if (columnData != null && columnData.ColumnName == "IsUnique")
            {
                SetSerialNoText();
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        private void AddButtonClickProcess(string barcode)
        {
            // Validation shows its own messages and stops the add. Otherwise one of four paths
            // runs, chosen by the two login options.
            if (Validation())
            {
                if (LoginUserOptions.AllowBarcodeMultipleInputs)
                {
                    // With barcode creation disabled, the barcode must already exist in
                    // FBarcodeMst and belong to this row's product. Its stored BarcodeId is passed
                    // on so the new grid row refers to it.
                    if (LoginUserOptions.DisableBarcodeCreation)
                    {
                        long productId = 0;
                        if (_rowData._MyDict.ContainsKey(FCols.Product.ToString()))
                        {
                            productId = _rowData.GetCMDTValue(CYRARELColNames.FinishedGoodId.ToString()).Id;
                        }
                        else
                        {
                            productId = _rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                        }

                        // Only the first returned row is used. ISNULL gives an empty product name
                        // when the name lookup returns null.
                        string getBarcodesById = "Select BarcodeId,ProductId,ISNULL(dbo.MstName(ProductId),'') as ProductName from dbo.FBarcodeMst where Barcode='" + EscapeSqlValue(barcode) + "'";
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(getBarcodesById);
                        if (result != null && result.Rows.Count > 0)
                        {
                            long barcodeId = 0L, barprodId = 0L;
                            // TryParse leaves 0 when a column cannot be parsed, so a barcode with
                            // no parsable product id matches only a product id of 0.
                            long.TryParse(result.Rows[0]["BarcodeId"].ToString(), out barcodeId);
                            long.TryParse(result.Rows[0]["ProductId"].ToString(), out barprodId);
                            if (productId.Equals(barprodId))
                            {
                                BarcodeAddingProcess(_rowData.GetLongTValue(FCols.BarcodeType.ToString()), barcodeId);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Barcode already exists to another product '" + result.Rows[0]["ProductName"]?.ToString() + "'.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Barcode doesnot exists in database. Please create barcode.");
                        }
                    }
                    else
                    {
                        // When creation is allowed and multiple inputs are enabled, the barcode is
                        // added as new (id 0) without any lookup.
                        BarcodeAddingProcess(_rowData.GetLongTValue(FCols.BarcodeType.ToString()), 0);
                    }
                }
                else
                {
                    // Same lookup as the multiple-input branch above: the barcode must already
                    // exist for this product.
                    if (LoginUserOptions.DisableBarcodeCreation)
                    {
                        long productId = 0;
                        if (_rowData._MyDict.ContainsKey(FCols.Product.ToString()))
                        {
                            productId = _rowData.GetCMDTValue(CYRARELColNames.FinishedGoodId.ToString()).Id;
                        }
                        else
                        {
                            productId = _rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                        }

                        string getBarcodesById = "Select BarcodeId,ProductId,ISNULL(dbo.MstName(ProductId),'') as ProductName from dbo.FBarcodeMst where Barcode='" + EscapeSqlValue(barcode) + "'";
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(getBarcodesById);
                        if (result != null && result.Rows.Count > 0)
                        {
                            long barcodeId = 0L, barprodId = 0L;
                            long.TryParse(result.Rows[0]["BarcodeId"].ToString(), out barcodeId);
                            long.TryParse(result.Rows[0]["ProductId"].ToString(), out barprodId);
                            if (productId.Equals(barprodId))
                            {
                                BarcodeAddingProcess(_rowData.GetLongTValue(FCols.BarcodeType.ToString()), barcodeId);

                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "Barcode already exists to another product '" + result.Rows[0]["ProductName"]?.ToString() + "'.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Barcode doesnot exists in database. Please create barcode.");
                        }
                    }
                    else
                    {
                        // When creation is allowed but multiple inputs are not, the barcode is
                        // added as new only if no FBarcodeMst row has that text. Any id returned
                        // blocks it.
                        string getBarcodesById = "Select BarcodeId from dbo.FBarcodeMst where Barcode='" + EscapeSqlValue(barcode) + "'";
                        string result = new GetDataBaseResultHelper().GetResultFromDB(getBarcodesById);
                        if (String.IsNullOrEmpty(result))
                        {
                            BarcodeAddingProcess(_rowData.GetLongTValue(FCols.BarcodeType.ToString()), 0);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Barcode already exists in database.");
                        }
                    }
                }
                // After any path that passed Validation, even one that showed an error, the label
                // is refreshed and the entry box is cleared for the next scan.
                SetSerialNoText();
                _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), string.Empty);
            }
        }

        private bool BarcodeAddingProcess(long barcodeType, long barcodeId)
        {
            // Resolves the row's barcode type the same way as the label and OK check do. The
            // barcodeType argument is not read here.
            long rowBarcodeType = 0;
            if (_rowData._MyDict.ContainsKey(FCols.BarcodeType.ToString()))
            {
                rowBarcodeType = _rowData.GetLongTValue(FCols.BarcodeType.ToString());
            }
            else if (_rowData._MyDict.ContainsKey(CYRARELColNames.HIsSerialNoProduct.ToString()))
            {
                rowBarcodeType = _rowData.GetLongTValue(CYRARELColNames.HIsSerialNoProduct.ToString());
            }

            bool serialNo = _configData._headerData.GetBooleanTValue(FCols.Status.ToString());
            FI_TransDesigner.TransData.BFD BFD = new LandevelDesignerHelper().GetBFD(FTabs.General.ToString(), _configData);
            int sourceCount = _dexph.GetBodyDataSource(BFD).Count();

            // Both type groups add in the same way: with Status set, up to the row quantity;
            // otherwise only into an empty grid. Any other type adds nothing and returns false
            // without a message.
            if (rowBarcodeType.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || rowBarcodeType.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                if (serialNo)
                {
                    return SerialNoProductsAddProcess(sourceCount, BFD, barcodeId);
                }
                else
                {
                    return BarchProductsAddProcess(sourceCount, BFD, barcodeId);
                }
            }
            else if (rowBarcodeType.Equals((long)MstIdsEnum.BatchBarcodeProduct) || rowBarcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || rowBarcodeType.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || rowBarcodeType.Equals((long)MstIdsEnum.BatchWithMultiUnits) || rowBarcodeType.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                if (serialNo)
                {
                    return SerialNoProductsAddProcess(sourceCount, BFD, barcodeId);
                }
                else
                {
                    return BarchProductsAddProcess(sourceCount, BFD, barcodeId);
                }
            }
            return false;
        }

        /// <summary>
        /// Serial No Products Add Process
        /// </summary>
        /// <param name="sourceCount"></param>
        /// <param name="bfd"></param>
        /// <returns></returns>
        bool SerialNoProductsAddProcess(int sourceCount, BFD bfd , long barcodeId)
        {
            // Adds while rows are fewer than the quantity. With quantity 3 and two rows the third
            // is added; at three rows it shows "All Barcodes Added" and clears the box.
            if (Convert.ToInt32(sourceCount) < _rowData.GetDecimalTValue(_qtyName))
            {
                SerialNoAddedToDataGrid(bfd, barcodeId);
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "All Barcodes Added");
                GetSerialNoFocus();
                _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Barch Products Add Process
        /// </summary>
        /// <param name="sourceCount"></param>
        /// <param name="bfd"></param>
        /// <returns></returns>
        bool BarchProductsAddProcess(int sourceCount, BFD bfd,long barcodeId)
        {
            // Batch mode allows one barcode: it adds only when the grid is empty, and a second
            // scan shows "All Barcodes Added".
            if (sourceCount < 1)
            {
                SerialNoAddedToDataGrid(bfd,barcodeId);
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "All Barcodes Added");
                GetSerialNoFocus();
                _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), string.Empty);
                return false;
            }
        }

        public void SerialNoAddedToDataGrid(BFD bfd, long barcodeId)
        {
            List<FTransDynamicData> ftdyn = _dexph.GetBodyDataSource(bfd).ToList<FTransDynamicData>();
            if (ftdyn != null)
            {
                // Looks for duplicates by comparing each row's barcode name with the typed text
                // using exact string equality, so a name that differs only in case counts as new.
                FTransDynamicData[] ftdyarray = ftdyn.Where(x => x.GetCMDTValue(FCols.Barcode.ToString()).Name.Equals(_configData._headerData.GetStringTValue(FCols.Barcode.ToString()))).ToArray();

                if (ftdyarray != null && ftdyarray.Count() == 0)
                {
                    FTransDynamicData ftdyn1 = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // The new row stores the barcode id with the typed text; the id is 0 when the
                    // add path did not look one up.
                    ftdyn1.AssignKeyValue(FCols.Barcode.ToString(), new CommonMstData(barcodeId, _configData._headerData.GetStringTValue(FCols.Barcode.ToString())));
                    _dexph.AddItemsToSource(bfd, ftdyn1);
                    // After adding, the label is refreshed, the box cleared and focus returned, so
                    // the next scan can follow straight away.
                    SetSerialNoText();
                    _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), string.Empty);
                    GetSerialNoFocus();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Barcode Already Exists");
                    GetSerialNoFocus();
                }
            }
        }

        private void GetSerialNoFocus()
        {
            // Moves focus to the header element stored under HBarcode, but only when that element
            // is a TextBox.
            FTransValuesData cData = _configData._headerData.GetValue(CYRARELColNames.HBarcode.ToString());
            if (cData != null && cData.Element != null && cData.Element is TextBox)
            {
                TextBox tBox = cData.Element as TextBox;
                if (tBox != null)
                {
                    tBox.Focus();
                }
            }
        }

        private bool Validation()
        {
            long productId = 0;
            if (_rowData._MyDict.ContainsKey(FCols.Product.ToString()))
            {
                productId = _rowData.GetCMDTValue(CYRARELColNames.FinishedGoodId.ToString()).Id;
            }
            else
            {
                productId = _rowData.GetCMDTValue(FCols.Product.ToString()).Id;
            }

            string barcode = _configData._headerData.GetStringTValue(FCols.Barcode.ToString());
            // The batch returns 0 when the barcode is unknown (ISNULL gives 0) or belongs to this
            // product; otherwise it returns the other product's id. For product 42: unmapped gives
            // "0", mapped to 42 gives "0", mapped to 57 gives "57".
            string getBarcodesById = "Declare @barProductId bigint set @barProductId = ISNULL((select ProductId from dbo.FBarcodeMst where Barcode like '" + EscapeSqlValue(barcode) + "'),0) if(@barProductId = " + productId.ToString() + ") select 0 else if (@barProductId = 0) select 0  else  select @barProductId";

            string result = new GetDataBaseResultHelper().GetResultFromDB(getBarcodesById);

            // Only the "0" result goes on to the empty-text, document and grid checks. Each
            // failure shows its own message and returns false.
            if (!String.IsNullOrEmpty(result) && result.Equals("0"))
            {
                if (!String.IsNullOrEmpty(barcode))
                {
                    // BarcodeValidation returns false when the barcode is already recorded in
                    // product documents.
                    if (BarcodeValidation(barcode))
                    {
                        if (CheckBarcodeInBodyDataSource(barcode))
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Barcode Already Exists In Current Souce. Please enter new barcode.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Barcode Already Exists. Please enter new barcode.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Serial Number should not be Empty.");
                    GetSerialNoFocus();
                }
            }
            else
            {
                // A non-zero id is turned into that product's name for the message. A null or
                // empty result shows the message with an empty name.
                string strbarprodName = string.Empty;
                if (!string.IsNullOrEmpty(result))
                {
                    string getBarProdNameById = "select Name from dbo.Mst where MstId = " + result;
                    strbarprodName = new GetDataBaseResultHelper().GetResultFromDB(getBarProdNameById);
                }
                _msgh.MessageBox(MessageType.Error, "Barcode already exist for this product '" + strbarprodName +"'");
            }
            return false;
        }

        private bool CheckBarcodeInBodyDataSource(string barcode)
        {
            return true;
        }

        /// <summary>
        /// Get Barcode Array
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        string[] GetBarcodeArray(string barcode)
        {
            string[] array = null;
            if (!String.IsNullOrEmpty(barcode))
            {
                array = barcode.Split(',');
            }
            else
            {
                array = new string[] { string.Empty };
            }
            return array;
        }

        private bool BarcodeValidation(string barcode)
        {
            // Finds a BarcodeId that appears both in FBarcodeMst and among the FProductDocs rows
            // with this barcode text.
            string result = " Select top(1) BarcodeId from dbo." + FTables.FBarcodeMst.ToString() + " Where BarcodeId in ( " + Environment.NewLine +
                            " Select BarcodeId as BarcodeId from dbo." + FTables.FProductDocs.ToString() + " Where Barcode ='" + EscapeSqlValue(barcode) + "')";

            string barcodeId = new GetDataBaseResultHelper().GetResultFromDB(result);
            // A positive id means the barcode is already in use and gives false. No row, a value
            // that does not parse, or zero gives true.
            if (!string.IsNullOrEmpty(barcodeId))
            {
                long barId = 0L;
                long.TryParse(barcodeId, out barId);
                if (barId > 0)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Escape value for a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Null or empty input is returned as it is. Otherwise each single quote is doubled so
            // the value stays inside a quoted SQL literal: ab'c becomes ab''c.
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Pressing Enter in the barcode box does the same as clicking Add. The base handler
            // runs for every key.
            if (e.Key == Key.Return)
            {
                if (columnData.ColumnName.Equals(FCols.Barcode.ToString()))
                {
                    string Barcode = _configData._headerData.GetStringTValue(FCols.Barcode.ToString());
                    AddButtonClickProcess(Barcode);
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }
    }
}
