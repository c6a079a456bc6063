/*
 * Opens a modal window for picking barcodes for one sales row: a header dropdown offers the
 * product's barcodes in a bin, and an Add button copies the chosen one into a body grid. The
 * constructor builds the screen layout, fills the dropdown from the database, loads barcodes the
 * row already carries, and blocks in ShowDialog until the window closes. Adds, deletes and the
 * count label all check the barcode type read from the row against its quantity. On OK the grid's
 * barcodes are joined into the row's Barcodes value and collected in barcodesList for the caller.
 */
namespace WelroLor.Transactions
{
    using BelveLin.Helpers;

    using CalroVio.Enums;

    using CalveRel.Constants;

    using FI_TransDesigner.CustomControls;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.TransData;

    using FI_SessionLib.Constants;

    using FI_MessageLib.Default;
    using FI_MessageLib.Helper;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using System.Windows.Controls;

    using System.Data;

    /// <summary>
    /// Serves as the transaction designer's callback target, receiving button, menu and self events
    /// through its overrides, and as the sub-window config host for the settings dialog.
    /// </summary>
    public class CYRARELSalesBarcodeDesign : FusilBaseTrans, IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        private FTransDynamicData _rowData;
        private FCustomLabel serialNolbl;
        /// <summary>
        /// The dialog window; its OKClicked flag is set only when the OK validation passes.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Filled by AssignBarcodesToNarration with every grid row's barcode once OK succeeds; it
        /// starts empty, so it stays empty if the window is closed without OK.
        /// </summary>
        public List<CommonMstData> barcodesList;
        /// <summary>
        /// Backing list for the header dropdown; entries are removed when added to the grid and put
        /// back when a grid row is deleted.
        /// </summary>
        private List<CommonMstData> combobarcodeslist;
        /// <summary>
        /// Key under which the row's required quantity is read, e.g. the picked quantity column of
        /// the calling grid.
        /// </summary>
        private string _qtyName;
        private long _productId;
        private long _binId;
        /// <summary>
        /// Kept so GetConfigData can reopen the window with the same arguments.
        /// </summary>
        private List<CommonMstData> _existedBarcodesList;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Barcode type id taken from the row's IsSerialNoProduct value; it selects between the
        /// serial rules (one grid row per unit of quantity) and the batch rules (exactly one grid
        /// row).
        /// </summary>
        private long _isSerialNoProduct;
        private MSGHelper _msgh;

        /// <summary>
        /// Runs the whole dialog: because ShowDialog is the last step, the constructor returns only
        /// after the window closes, and the caller then reads barcodesList and cwin.OKClicked.
        /// </summary>
        public CYRARELSalesBarcodeDesign(FTransDynamicData rowData, long productId, List<CommonMstData> existedBarcodesList, long binId, string qtyName)
        {
            this._rowData = rowData;
            this._isSerialNoProduct = this._rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString());

            this._productId = productId;
            this._qtyName = qtyName;
            this._existedBarcodesList = existedBarcodesList;


            this._binId = binId;
            // Starts from the built-in layout and then overlays any saved configuration for the
            // user's role, so saved settings take precedence over the defaults.
            this._configData = this.GetSystemDefinedColumns();
            this._configData = new FApplyScreenConfigHelper()
                       .ApplyConfiguration(Convert.ToInt32(FOtherTabs.RewardsPage), LoginUserSession._userConfigRoleId, this._configData);

            this._dh = new FusilTransDesigner(this);

            this.barcodesList = new List<CommonMstData>();

            // The header grid has to be designed before its Barcodes value exists and can be bound
            // to the dropdown list.
            CustomGrid grid = this._dh.GetHeaderDesignProcess(this._configData);
            FTransValuesData TransValData = this._configData._headerData.GetValue(FCols.Barcodes.ToString());
            // Existing barcodes are excluded here so a barcode already used elsewhere on the
            // transaction cannot be offered again.
            this.combobarcodeslist = this.AssignBarcodeComboValues(productId, existedBarcodesList, binId);

            new FIComboBoxEvents().AssignBarcodesListToComboBox(TransValData, this.combobarcodeslist, this);

            // Loaded before the label is set so the "of N" count includes rows the barcode row
            // already had.
            this.GetExistingData(rowData);

            // Finds the NoOfItems header column from GetSystemDefinedColumns; the label is kept
            // only if its element really is an FCustomLabel, otherwise count updates are skipped
            // everywhere.
            List<TransColumnPropertiesData> lableData = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals("NoOfItems")).ToList();

            if ((lableData != null) && (lableData.Count() > 0) && (lableData[0].Element != null) && (lableData[0].Element is FCustomLabel))
            {
                this.serialNolbl = lableData[0].Element as FCustomLabel;
                if (this.serialNolbl != null)
                {
                    this.GetNoOfItemsQty(this.serialNolbl);
                }
            }

            this.cwin = new CustomWindow(grid, "Ok", "Close", "Barcodes", false, this);

            // Size defaults must be applied after configuration, since a saved configuration can
            // leave height or width at zero.
            this._configData = this.SetWindowHeightWidth(this._configData);
            this.cwin.Height = this._configData.WindowHeight;
            this.cwin.Width = this._configData.WindowWidth;

            this.cwin.Loaded += this.cwin_Loaded;
            this.cwin._ButtonOkClickEvent += this.btnOk_Click;

            this.cwin.ShowDialog();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper()
                    .ScreenOpenFirstControlGotFocus(this._configData);
        }

        /// <summary>
        /// Reads every barcode assigned to this product in this bin and drops those whose Id
        /// appears in existedBarcodesList. Example: the query returns Ids 5, 6 and 7 and the
        /// existing list holds 6, so the dropdown gets 5 and 7. An empty or null result gives an
        /// empty list.
        /// </summary>
        private List<CommonMstData> AssignBarcodeComboValues(long productId, List<CommonMstData> existedBarcodesList, long binId)
        {
            List<CommonMstData> combobarcodesList = new List<CommonMstData>();
            string query = "select * from dbo." + FTables.BinBarcodes.ToString() + " a Join dbo.FBarcodeMst b on a.BId = b.BId  Where b.ProductId = " + productId.ToString() + " and a.BinId = " + binId.ToString();
            DataTable barcodes = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if ((barcodes != null) && (barcodes.Rows.Count > 0))
            {
                for (int i = 0; i < barcodes.Rows.Count; i++)
                {
                    CommonMstData cmd = new CommonMstData();
                    // The direct casts need BarcodeId to come back as a 64-bit integer and Barcode
                    // as a string, or the cast throws.
                    cmd.Id = (long)barcodes.Rows[i]["BarcodeId"];
                    cmd.Name = (string)barcodes.Rows[i]["Barcode"];

                    List<CommonMstData> existedRows = existedBarcodesList.Where(x => x.Id.Equals(cmd.Id)).ToList();

                    if ((existedRows != null) && (existedRows.Count() == 0))
                    {
                        combobarcodesList.Add(cmd);
                    }
                }
            }
            return combobarcodesList;
        }

        /// <summary>
        /// Fills in 400 by 500 only for a dimension left at zero; the same object is changed and
        /// returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 500;
            }
            return configdata;
        }

        /// <summary>
        /// The window closes only if validation passes; otherwise it stays open with the message
        /// shown.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (this.OKCLickValidation())
            {
                this.cwin.OKClicked = true;
                // Runs before Close so barcodesList and the row's Barcodes text are in place when
                // ShowDialog returns to the caller.
                this.AssignBarcodesToNarration();
                this.cwin.Close();

            }
        }

        /// <summary>
        /// Joins the names of all grid rows with commas, leaving none after the last. Example: rows
        /// A, B, C give "A,B,C"; an empty grid writes an empty string. The row's Barcodes value is
        /// replaced by this text while the CommonMstData objects go to barcodesList, which is
        /// appended to, not cleared.
        /// </summary>
        public void AssignBarcodesToNarration()
        {
            string barcodeNames = string.Empty;
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);
            List<FTransDynamicData> Data = this._dexph.GetBodyDataSource(bfd).ToList();

            for (int i = 0; i < Data.Count(); i++)
            {
                if (i == (Data.Count() - 1))
                {
                    barcodeNames += Data[i].GetCMDTValue(FCols.Barcodes.ToString()).Name;
                    this.barcodesList.Add(Data[i].GetCMDTValue(FCols.Barcodes.ToString()));
                }
                else
                {
                    barcodeNames = barcodeNames + Data[i].GetCMDTValue(FCols.Barcodes.ToString()).Name + ",";
                    this.barcodesList.Add(Data[i].GetCMDTValue(FCols.Barcodes.ToString()));
                }
            }
            this._rowData.AssignKeyValue(FCols.Barcodes.ToString(), barcodeNames);
        }

        /// <summary>
        /// When the row's PickingType equals the ProductTransfer id as text, OK is allowed with any
        /// number of rows. Otherwise serial and splitable types need at least as many rows as the
        /// quantity (quantity 3 with 2 rows is refused), batch types need exactly one row, and all
        /// other types pass.
        /// </summary>
        private bool OKCLickValidation()
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);

            int rowsCount = this._dexph.GetRowsCountOfBody(bfd);
            // PickingType is compared as a string against the enum's numeric value converted to
            // text, e.g. the id written as digits.
            if(!this._rowData.GetStringTValue(FCols.PickingType.ToString()).Equals(Convert.ToInt64(PendingType.ProductTransfer).ToString())){

            if (this._isSerialNoProduct.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                if (rowsCount < this._rowData.GetDecimalTValue(this._qtyName))
                {
                    //Return Serial/Expiry Items Should be equals to Pickslip Qty.
                    this._msgh.MessageBox(MessageType.Normal, "Add Remaining Serail No's of Qty.");
                    return false;
                }
            }
            else if (this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchWithMultiUnits)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                if (rowsCount == 1)
                {
                    return true;
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Normal, "Add Remaining Serail No's of Qty.");
                    return false;
                }
            }
                  }
                 else
                    {
                return true;

            }
            return true;
        }

        /// <summary>
        /// Rebuilds the grid from barcodes already stored on the row, creating a default-valued
        /// body row for each one, so reopening the dialog shows the earlier selection.
        /// </summary>
        private void GetExistingData(FTransDynamicData rowData)
        {
            List<CommonMstData> barcodesList = this._dexph.GetBarcodeList(rowData);

            if (barcodesList.Count() > 0)
            {
                BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);

                for (int i = 0; i < barcodesList.Count(); i++)
                {
                    FTransDynamicData rowData1 = new FTransDynamicData(new FV2DesignerHelper()
                                                       .GetDefaultDictionary(this._dexph.GetBodyDict(bfd)));

                    rowData1.AssignKeyValue(FCols.Barcodes.ToString(), barcodesList[i]);

                    this._dexph.AddItemsToSource(bfd, rowData1);

                }

            }
        }

        /// <summary>
        /// Writes " No of Items Q of R", where R is the current grid row count. For serial types Q
        /// is the row quantity with a trailing ".00" cut off (5.00 becomes "5"); for batch types Q
        /// is fixed at 1. Other types leave the label unchanged.
        /// </summary>
        public void GetNoOfItemsQty(FCustomLabel lbl)
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);

            string qty = this._rowData.GetDecimalTValue(this._qtyName).ToString();
            if (qty.EndsWith("00"))
            {
                // Removes three characters so that both the zeros and the decimal point go.
                qty = qty.Remove(qty.Length - 3);
            }
            int rowsCount = this._dexph.GetRowsCountOfBody(bfd);

            if (this._isSerialNoProduct.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                lbl.Text = " No of Items " + qty + " of " + rowsCount.ToString();


                // Bold is set on serialNolbl rather than on lbl; every call shown passes
                // serialNolbl, so the two are the same control.
                this.serialNolbl.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchWithMultiUnits)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                lbl.Text = " No of Items " + 1.ToString() + " of " + rowsCount.ToString();


                this.serialNolbl.FontWeight = System.Windows.FontWeights.Bold;
            }
        }

        /// <summary>
        /// Builds the default layout: header H1 holds, in order, the barcode autocomplete, the Add
        /// button and the NoOfItems label, with positions 0, 1 and 2 taken from the list count at
        /// each add. Body B1 is a "General" tab with a Delete context menu and a single read-only
        /// barcode combobox column. It is used at startup, for the config button and for restore.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData _configData = new FTransFeaturesData(0);

            //Below Enterd Default General Page rows and RowHeight.
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 }); //Product Barcode Tab
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 }); //Body New and Edit Tab

            _configData.DefaultVS = "SO";

            HFD hfd = new HFD(1);
            hfd.address = "H1";
            hfd.RowDefinitions = 0;
            _configData.HeaderColsList.Add(new RGFBBarcodes(_configData.HeaderColsList.Count(), hfd.address).colData);

            _configData.HeaderColsList.Add(new CYRARELAdd(_configData.HeaderColsList.Count(), hfd.address, false).colData);

            _configData.HeaderColsList.Add(new CYRARELNoOfItems(_configData.HeaderColsList.Count(), hfd.address).colData);

            _configData.HfdList.Add(hfd);

            BFD bfd = new BFD(1);
            bfd.TabName = "General";
            bfd.address = FTabs.B1.ToString();
            bfd.RowDefinitions = 1;
            bfd.SetGCMinHeight(200);

            CustomMenuItem menuItem = new CustomMenuItem(this, "Delete");
            // The menu item has to carry the body's address so that RowDeleteProcess knows which
            // grid to delete from.
            menuItem.address = bfd.address;

            bfd._menuItemsList = new CustomMenuItem[1];
            bfd._menuItemsList[0] = menuItem;

            //----------------------  Body  -----------------------------

            bfd.bodyColsList.Add(new CYRARELStrBBarcode(bfd.bodyColsList.Count(), bfd.address).colData);


            //Assigned BFD List
            _configData.BfdList.Add(bfd);
            return _configData;
        }

        /// <summary>
        /// Body grid column: shows the row's barcode as a read-only combobox, so rows are changed
        /// only through Add and Delete.
        /// </summary>
        public struct CYRARELStrBBarcode
        {
            public TransColumnPropertiesData colData;
            public CYRARELStrBBarcode(int position, string address)
            {
                this.colData = new TransColumnPropertiesData()
                {
                    ColumnName = FCols.Barcodes.ToString(),
                    DataType = FDataTypes.ComboBox.ToString(),
                    Position = position,
                    Address = address,
                    Width = 150,
                    IsReadOnly = true
                };
            }
        }

        /// <summary>
        /// Header entry column under the same Barcodes name, typed as autocomplete; Enter is
        /// disabled on it.
        /// </summary>
        public struct RGFBBarcodes
        {
            public TransColumnPropertiesData colData;
            public RGFBBarcodes(int position, string address)
            {
                this.colData = new TransColumnPropertiesData()
                {
                    ColumnName = FCols.Barcodes.ToString(),
                    DataType = FDataTypes.AutoComplete.ToString(),
                    DisableEnterKey = true,
                    Width = 250,
                    Position = position,
                    Address = address,
                };
            }
        }

        /// <summary>
        /// A plain string column captioned "Serial No" under the Barcodes name.
        /// </summary>
        public struct CYRARELStrBarcodes
        {
            public TransColumnPropertiesData colData;
            public CYRARELStrBarcodes(int position, string address)
            {
                this.colData = new TransColumnPropertiesData()
                {
                    ColumnName = FCols.Barcodes.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    DisableEnterKey = true,
                    Caption = "Serial No",
                    Width = 250,
                    Position = position,
                    Address = address,
                };
            }
        }

        /// <summary>
        /// Handles only the header button named "Add"; the base handler still runs for every
        /// button, including Add.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && sender is System.Windows.Controls.Button)
            {
                if (columnData.ColumnName == "Add")
                {
                    this.AddButtonClickProcess();
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The type is read again from the row here, although _isSerialNoProduct holds the same
        /// value.
        /// </summary>
        private void AddButtonClickProcess()
        {
            if (this.Validation())
            {
                this.BarcodeAddingProcess(this._rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString()));
            }
        }

        /// <summary>
        /// Both branches call AddSerialNoProducts, so the type does not change the behaviour here;
        /// the limits depending on type are applied later in AddDataToBodyValidation. The false
        /// result is not used by the caller.
        /// </summary>
        private bool BarcodeAddingProcess(long barcodeType)
        {
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);

            if (barcodeType == (long)MstIdsEnum.SerialNoBarcodeProduct)
            {
                this.AddSerialNoProducts(bfd);
            }
            else
            {
                this.AddSerialNoProducts(bfd);
            }
            return false;
        }

        /// <summary>
        /// When the grid is full the header selection is cleared after the message, so the next Add
        /// fails Validation until a new barcode is picked.
        /// </summary>
        private void AddSerialNoProducts(BFD bfd)
        {
            if (this.AddDataToBodyValidation(bfd))
            {
                this.SerialNoAddedToDataGrid(bfd);
                if (this.serialNolbl != null)
                {
                    this.GetNoOfItemsQty(this.serialNolbl);
                }
            }
            else
            {
                //All Barcodes Added
                this._msgh.MessageBox(MessageType.Normal, "All Barcodes Added");
                this.GetSerialNoFocus();
                this._configData._headerData.AssignKeyValue(FCols.Barcodes.ToString(), null);
            }
        }

        /// <summary>
        /// Returns true while another row may be added: serial and splitable types allow rows up to
        /// the quantity (quantity 3 accepts a third row but not a fourth), batch types allow one
        /// row, and other types allow none.
        /// </summary>
        private bool AddDataToBodyValidation(BFD bfd)
        {
            int rowsCount = this._dexph.GetRowsCountOfBody(bfd);
            if (this._isSerialNoProduct.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {

                if (rowsCount < this._rowData.GetDecimalTValue(this._qtyName))
                {
                    //Return Serial/Expiry Items Should be equals to Pickslip Qty.
                    return true;
                }
            }
            else if (this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeProduct) || this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.BatchWithMultiUnits)|| this._isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                if (rowsCount < 1)
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// An empty or unset dropdown selection is expected to give an Id of 0 or less, which shows
        /// the empty message and returns focus to the dropdown.
        /// </summary>
        private bool Validation()
        {
            if (this._configData._headerData.GetCMDTValue(FCols.Barcodes.ToString()).Id > 0)
            {
                return true;
            }
            else
            {
                this._msgh.MessageBox(MessageType.Normal, "Serial Number should not be Empty.");
                this.GetSerialNoFocus();
                return false;
            }
        }

        /// <summary>
        /// Refuses a barcode whose Id is already in the grid; otherwise it appends a default row
        /// holding the header selection and removes that entry from the dropdown source.
        /// </summary>
        public void SerialNoAddedToDataGrid(BFD bfd)
        {
            List<FTransDynamicData> Data = this._dexph.GetBodyDataSource(bfd).ToList();

            if (Data != null)
            {
                FTransDynamicData[] exstedRows = Data.Where(x => x.GetCMDTValue(FCols.Barcodes.ToString()).Id.Equals(this._configData._headerData.GetCMDTValue(FCols.Barcodes.ToString()).Id)).ToArray();
                if ((exstedRows != null) && (exstedRows.Count() == 0))
                {
                    FTransDynamicData rowData = new FTransDynamicData(
                                                        new FV2DesignerHelper()
                                                        .GetDefaultDictionary(this._dexph.GetBodyDict(bfd)));

                    rowData.AssignKeyValue(FCols.Barcodes.ToString(),
                        this._configData._headerData.GetCMDTValue(FCols.Barcodes.ToString()));

                    this._dexph.AddItemsToSource(bfd, rowData);

                    // The value passed to Remove is the same object taken from the header
                    // selection, so the dropdown stops offering it; MenuItemClick adds it back on
                    // delete.
                    this.combobarcodeslist.Remove(rowData.GetCMDTValue(FCols.Barcodes.ToString()));

                    this.GetSerialNoFocus();
                }
                else
                {
                    this._msgh.MessageBox(MessageType.Normal, "Barcode Already Exists");
                    this.GetSerialNoFocus();
                }
            }
        }

        private void GetSerialNoFocus()
        {
            FTransValuesData TransValData = this._configData._headerData.GetValue(FCols.Barcodes.ToString());

            // The current dropdown list is passed along with the focus call, so the control
            // reflects the adds and removes made so far.
            new FIComboBoxEvents().FocusToComboBox(TransValData, this.combobarcodeslist);
        }

        /// <summary>
        /// Every local self event is treated as an Add, the same as clicking the Add button.
        /// </summary>
        public override int ForLocalSelfEventsProcess(object sender, object colData)
        {
            this.AddButtonClickProcess();
            return 0;
        }

        /// <summary>
        /// After a Delete the label is recounted and the deleted row's barcode goes back to the
        /// dropdown source. Returns null in every case.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem MenuItem = sender as CustomMenuItem;

                if ((MenuItem != null) && (MenuItem.Header.Equals("Delete")))
                {
                    FTransDynamicData delrowData = this._dh.RowDeleteProcess(MenuItem, this._configData, this, false);
                    if (this.serialNolbl != null)
                    {
                        this.GetNoOfItemsQty(this.serialNolbl);
                    }
                    if (delrowData != null)
                    {
                        this.combobarcodeslist.Add(delrowData.GetCMDTValue(FCols.Barcodes.ToString()));
                    }
                    this.GetSerialNoFocus();
                }
            }
            return null;
        }

        /// <summary>
        /// When the settings dialog reports a change, the window is closed and a new instance is
        /// built with the same arguments. Its constructor shows a fresh modal window that picks up
        /// the saved configuration.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper()
                   .AssignSubWindowConfiguration(FOtherTabs.RewardsPage, this._configData, this))
            {
                this.cwin.Close();
                new CYRARELSalesBarcodeDesign(this._rowData, this._productId, this._existedBarcodesList, this._binId, this._qtyName);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return this.GetSystemDefinedColumns();
        }

        /// <summary>
        /// Restore returns the defaults with the 400 by 500 size filled in, unlike the config
        /// button, which returns the layout with no size set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = this.GetSystemDefinedColumns();
            configData = this.SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
