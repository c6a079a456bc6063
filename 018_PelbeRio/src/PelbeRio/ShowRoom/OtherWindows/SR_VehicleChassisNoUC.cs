using System;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.CustomControls;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Diagnostics;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using System.Collections.ObjectModel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_MessageLib.Default;

namespace PelbeRio.ShowRoom.OtherWindows
{
    public class SR_VehicleChassisNoUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        FI_MessageLib.Helper.MSGHelper _msgh;
        FIDevExpHelper _dexph;
        bool _isPurchase;//if Purchase is true else Sales is false
        long _binId;
        LandevelMenuItemData _fmdata;
        public SR_VehicleChassisNoUC(FTransDynamicData rowData, long binId, bool isPurchase, LandevelMenuItemData fmdata, bool showpopup = true)
        {
            //This popup used in Show Room VehicleMaster and in SR_Purchase Invoice
            //VehicleMaster is using to configure columns for this window .
            //using fmdata we are find the requestwindow MenuItemId and based on that we are Allowing textboxes will be enable or disable.(POP3)
            _fmdata = fmdata;
            _binId = binId;
            _rowData = rowData;
            _isPurchase = isPurchase;
            _dh = new LandevelTransDesigner(this);
            AutoSR_VehicleChassisNoDesignUC auto = new AutoSR_VehicleChassisNoDesignUC(this);
            this._configData = auto.GetSystemDefinedColumns(isPurchase);
            // Role-specific screen configuration is applied over the system-defined columns.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.VehicleChassisNo), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid grdHeader = _dh.GetHeaderDesignProcess(_configData);
            string msg = "Ok";

            // For inherited forms, the base menu id decides the pending-screen check below.
            int checkfrommenuId = fmdata.MenuItemId;
            if (fmdata.BaseMenuItemId > 0)
            {
                //BaseMenuItemId is will be assigned only when the forms are inherit the other form.
                checkfrommenuId = fmdata.BaseMenuItemId;
            }

            if (checkfrommenuId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PostedPendingforPO)) ||
                checkfrommenuId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PostedPendingforSL)))
            {
                string pendingtype = rowData.GetStringTValue(FCols.PendingType.ToString());
                // On those pending screens, and only for those two pending types, the Ok caption
                // is left empty.
                if (pendingtype.Equals(Convert.ToInt32(PendingType.PostedPendingForSales).ToString()) ||
                    pendingtype.Equals(Convert.ToInt32(PendingType.PostedPendingForPurchase).ToString()))
                {
                    //when the popup openby menuitemId is 2910 or 2935 means "Posted pending for PO" OR "Posted pending for Sales" screen is open
                    //then pendingtpe will have 2032908 & 2042933 (posted pendingfor sales in that screen confusing on the control grid part (action and rowtype)
                    //so yeh is releted to control grid action.so in this case the join from action not happen.here join is from rowtype so has to enable the control grid.
                    msg = string.Empty;
                }
            }

            cwin = new CustomWindow(grdHeader, msg, "Close", "Chassis No",false,this);
            // The size is applied after the window exists, and caps it through MaxHeight and
            // MaxWidth.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MaxHeight = _configData.WindowHeight;
            cwin.MaxWidth = _configData.WindowWidth;
            // Handlers are attached before ShowDialog, because ShowDialog blocks until the window
            // closes.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
            cwin.Loaded += Cwin_Loaded;
            if (showpopup)
            {
                cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Event for set the textbox & combobox values.
        /// </summary>        
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            decimal qty = _rowData.GetDecimalTValue(AutoSR_TransCols.Qty.ToString());
            // HQty is copied from the invoice line; every count check here compares against it.
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.HQty.ToString(), qty);
            CommonMstData vehicleColor = _rowData.GetCMDTValue(AutoSR_TransCols.VehicleColorId.ToString());
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.HVehicleColorId.ToString(),
                vehicleColor);
            CommonMstData vehicleModel = _rowData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString());
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.HVehicleModelId.ToString(),
                vehicleModel);

            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);

            // Only a stored FTransFeaturesData is restored. A plain value in ChassisNo leaves the
            // grid empty.
            if (_rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()) != null)
            {
                //this condition existingChassisNoOREngineNo values from stock_txport excel.
                if (_rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()));
                }
            }
        }

        /// <summary>
        /// To decide the Window Height and Width of Chassis No window
        /// </summary>
        /// <param name="configData"></param>
        /// <returns>returns the ColumnData POCO with window height</returns>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                // A zero size falls back to the primary screen less 200. For example, a 1080-high
                // screen gives 880.
                configdata.WindowHeight = SystemParameters.PrimaryScreenHeight - 200;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = SystemParameters.PrimaryScreenWidth - 200;
            }
            return configdata;
        }

        /// <summary>
        /// This event for after clicking the Ok button ,the data will be saved in datagrid.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            //before saving some validations has to pass.
            LandevelTransValidationHelper validator = new LandevelTransValidationHelper();
            if (validator.BodyValidation(_configData))
            {
                //the popup saved button is clicked.
                cwin.OKClicked = true;
                BFD bodyBFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                //the datagrid data source List<Tdata> (dynamic data)
                List<FTransDynamicData> dataList = _dexph.GetBodyDataSource(bodyBFD).ToList();
                if (dataList != null)
                {
                    //sum the qty of datagrid rows values
                    decimal sum = dataList.Sum(x => x.GetDecimalTValue(AutoSR_TransCols.Qty.ToString()));
                    //Get the existing qty of row
                    decimal qty = _configData._headerData.GetDecimalTValue(
                        AutoSR_TransCols.HQty.ToString());
                    // The window closes only on an exact match. With HQty 3 and two rows of Qty 1,
                    // the sum is 2, so the message shows and the window stays open.
                    if (sum == qty)
                    {
                        // The whole config, body grid included, is stored on the invoice row under
                        // both ChassisNo and EngineNo. On the next open, Cwin_Loaded finds it as
                        // FTransFeaturesData and GetExistingData restores the rows.
                        _rowData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), _configData);
                        _rowData.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(), _configData);
                        string chassisno = string.Empty;
                        string engineno = string.Empty;
                        // Join the grid values in row order, comma separated. For example, rows
                        // "C1"/"E1" and "C2"/"E2" give ChassisNos "C1,C2" and EngineNos "E1,E2".
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(chassisno))
                            {
                                chassisno += "," + dataList[i].GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                                engineno += "," + dataList[i].GetStringTValue(AutoSR_TransCols.EngineNo.ToString());
                            }
                            else
                            {
                                chassisno = dataList[i].GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                                engineno = dataList[i].GetStringTValue(AutoSR_TransCols.EngineNo.ToString());
                            }
                        }
                        _rowData.AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), chassisno);
                        _rowData.AssignKeyValue(AutoSR_TransCols.EngineNos.ToString(), engineno);
                        //when the datagrid qty & remaining sum of qty equal then popup will close & save the data
                        cwin.Close();
                    }
                    else
                    {
                        //if not then enter the remaining qty of chassisno's
                        _msgh.MessageBox(MessageType.Information, "Enter Remaining ChassisNo's.");
                    }
                }
            }
        }

        /// <summary>
        /// To assign the existing Chassis No & Engine No custom columns typed as List<FTransFeaturesData>
        /// </summary>
        /// <param name="existConfigData"></param>
        private void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                //Row Count
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    BFD bfdBinding = existConfigData.BfdList[i];
                    ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfdBinding);
                    //Datagrid Row Count
                    if (bodyDataSource.Count() > 0)
                    {
                        //get the existing datagrid address,it's bfd based on that bfd get the current sreen bfd
                        //using same address getting current bfd will help to avoid mis match(like current screen body columns )
                        BFD currBfdBinding = _fdh.GetBFD(bfdBinding.address, _configData);
                        //assign the existing values to new BFD
                        _dexph.AssignItemSourceToDataGrid(currBfdBinding, new ObservableCollection<FTransDynamicData>(bodyDataSource));
                    }
                }
            }
        }

        /// <summary>
        /// <overrideModifier>override</overrideModifier>
        /// <summary>
        /// This event operate the Add and comboBox AddButton and selected row/s Delete button.
        /// </summary>
        /// <param name="sender">the button object</param> 
        /// <param name="columnData">the button name</param>
        /// <param name="rowData">the Header textbox data</param>        
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header buttons are dispatched here. The base handler still runs for every
                // button.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Add":
                            AddButtonProcess();
                            break;
                        case "ComboChassisAdd":
                            ComboChassisNoAddButtonProcess();
                            break;
                        case "DSItems":
                            DeleteSelectedRows();
                            break;
                        default:
                            break;
                    }
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Method to Delete Selected Rows
        /// </summary>
        private void DeleteSelectedRows()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> dataList = _dexph.GetBodyDataSource(bfd);
            if (dataList != null && dataList.Count > 0)
            {
                // Walk backwards so that RemoveAt only shifts rows already visited; a forward loop
                // would skip the row after each one removed.
                for (int i = dataList.Count - 1; i >= 0; i--)
                {
                    bool selected = dataList[i].GetBooleanTValue(AutoSR_TransCols.Select.ToString());
                    if (selected)
                    {
                        // Record the row in the deleted-rows list before removing it from the
                        // source, while the reference is still in the grid.
                        _dexph.AddRowToDeletedRowsList(bfd, _configData._editTransDetails._EditTransId, dataList[i]);
                        //here if any row selection is true then this will be deleted from datagrid
                        dataList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// <overrideModifier>override</overrideModifier>
        /// This method used to populate the header combobox sorce.
        /// here this for populate the ChassisNo combobox.
        /// <summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == "ComboChassisNo")
                    {
                        //Get the Existing data VehicleModel and VehicleColor control values
                        CommonMstData vehicleModel = _rowData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString());

                        CommonMstData vehicleColor = _rowData.GetCMDTValue(AutoSR_TransCols.VehicleColorId.ToString());
                        //populate the Chassis combobox
                        GetChassisNosList(vehicleModel.Id, vehicleColor.Id, sender);
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Method to Get Chassis No List from database
        /// </summary>
        /// <param name="vehicleModelId">ExistingValue of vehicleModelId</param>
        /// <param name="vehicleColorId">ExistingValue of vehicleColorId</param>
        /// <param name="sender">comboBox object,need to typecast as combobox</param>
        private void GetChassisNosList(long vehicleModelId, long vehicleColorId, object sender)
        {
            TransColumnPropertiesData columnData =
                _configData.HeaderColsList.Where(x => x.ColumnName.Equals(AutoSR_TransCols.ComboChassisNo.ToString()))
                .FirstOrDefault();
            // All three ids must be positive and the column visible. Otherwise the combo's items
            // are left as they are.
            if (columnData != null && !columnData.IsHidden && vehicleColorId > 0 && vehicleModelId > 0 &&
                _binId > 0 && sender != null && sender is ComboBox)
            {
                ComboBox cmbBox = sender as ComboBox;
                List<CommonMstData> ItemList = new List<CommonMstData>();
                if (cmbBox.ItemsSource != null)
                {
                    ItemList = cmbBox.ItemsSource as List<CommonMstData>;
                }
                // Query only while the list is empty. Each ComboBox Loaded would otherwise append
                // the same stock rows again.
                if (ItemList.Count == 0)//to avoid of data dupliction
                {
                    //this is query function of ChassisNo ,joined with the current stock of the bin.
                    string query = "declare @vehicleModelId bigint set @vehicleModelId =" + vehicleModelId.ToString() +
                        "\r\ndeclare @vehicleColorId bigint set @vehicleColorId =" + vehicleColorId.ToString() +
                        "\r\ndeclare @binId bigint set @binId =" + _binId.ToString() +
                        "\r\nbegin\r\nSelect a.ChassisNoId as MstId,a.ChassisNo as Name\r\n" +
                        "from dbo.FI_Trans_ASM_ChassisNoMst a\r\njoin dbo." +
                        "FI_Trans_ASM_CurrentStock c on a.ChassisNoId = c.ChassisNoId\r\n" +
                        "Where a.VehicleModelId IN(@vehicleModelId) and a.VehicleColorId in(@vehicleColorId)" +
                        " and c.BinId in(@binId)\r\nend";
                    DataTable _dtChassisNos = new BelveLin.Helpers.GetDataBaseResultHelper()
                        .GetDataTableByQuery(query);
                    if (_dtChassisNos != null && _dtChassisNos.Rows.Count > 0)
                    {
                        for (int i = 0; i < _dtChassisNos.Rows.Count; i++)
                        {
                            CommonMstData item = new CommonMstData();
                            item.MstId = Convert.ToInt64(_dtChassisNos.Rows[i]["MstId"]);
                            item.Name = _dtChassisNos.Rows[i]["Name"].ToString();
                            item.Id = item.MstId;
                            ItemList.Add(item);
                        }
                        //Assign ItemList to ItemSource.
                        cmbBox.ItemsSource = ItemList;
                    }
                }
            }
        }

        /// <summary>
        /// Method to add the Combo ChassisNoToBody
        /// </summary>
        private void ComboChassisNoAddButtonProcess()
        {
            CommonMstData hchassiNo = _configData._headerData.GetCMDTValue(AutoSR_TransCols.ComboChassisNo.ToString());
            if (hchassiNo.Id > 0)
            {
                BFD bodyBFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                //get datagrid binding ItemSource
                List<FTransDynamicData> dataList = _dexph.GetBodyDataSource(bodyBFD).ToList();
                if (dataList != null && dataList.Count > 0)
                {
                    decimal sum = dataList.Sum(x => x.GetDecimalTValue(AutoSR_TransCols.Qty.ToString()));
                    decimal qty = _configData._headerData.GetDecimalTValue(
                        AutoSR_TransCols.HQty.ToString());
                    // New rows are accepted only while the grid's Qty sum is below HQty. With HQty
                    // 2 and two rows of Qty 1, the add is refused with "All Chassis No Added."
                    if (sum < qty)
                    {
                        //avoid duplicate value of chassisno in datagrid
                        if (dataList.Where(x => x.GetStringTValue(
                            AutoSR_TransCols.ChassisNo.ToString()).Equals(hchassiNo.Name)).FirstOrDefault() == null)
                        {
                            //add combochassisno row to body 
                            ChassisComboAddRowToBody(bodyBFD, hchassiNo);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Chassis No already exists in Source.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "All Chassis No Added.");
                    }
                }
                else
                {
                    //if the combo chassisno is  added to body when no value in datasource
                    ChassisComboAddRowToBody(bodyBFD, hchassiNo);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Plese Select ChassisNo.");
            }
        }

        /// <summary>
        /// This method for add the comnochassiNo to datagrid.
        /// </summary>
        private void ChassisComboAddRowToBody(BFD bfd, CommonMstData hchassiNo)
        {
            FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(
                _dexph.GetBodyDict(bfd)));
            rowData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), hchassiNo.Name);
            rowData.AssignKeyValue(AutoSR_TransCols.ChassisNoId.ToString(), hchassiNo.Id);

            //get the ChassisNoid related remaining data like EngineNo,KeyNo,...
            string query = "declare @ChassisNoId bigint set @ChassisNoId =" + hchassiNo.Id.ToString() +
                   "\r\nbegin\r\nSelect top(1) a.ChassisNoId as Name,b.Qty as Qty,\r\n" +
                    "EngineNo as EngineNo,KeyNo as KeyNo,\r\nBatteryNo as BatteryNo,BatteryMake as BatteryMake," +
                    "WheelType as WheelType,\r\nconvert (nvarchar,MFGDate,105) as MFGDate," +
                    "Disk as Disk,AutoStart as AutoStart,\r\nBatteryNo2 as BatteryNo2,ChargerNo as ChargerNo," +
                    "ControllerNo as ControllerNo\r\nFrom dbo.FI_Trans_ASM_ChassisNoProperties a \r\n" +
                    "join dbo.FI_Trans_ASM_CurrentStock b on a.ChassisNoId = b.ChassisNoId\r\n" +
                    "Where a.ChassisNoId IN (@ChassisNoId)\r\nend";
            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                //assign related result values.
                rowData.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(), dt.Rows[0]["EngineNo"]);
                rowData.AssignKeyValue(AutoSR_TransCols.KeyNo.ToString(), dt.Rows[0]["KeyNo"]);
                rowData.AssignKeyValue(AutoSR_TransCols.BatteryNo.ToString(), dt.Rows[0]["BatteryNo"]);
                rowData.AssignKeyValue(AutoSR_TransCols.BatteryMake.ToString(), dt.Rows[0]["BatteryMake"]);
                rowData.AssignKeyValue(AutoSR_TransCols.WheelType.ToString(), dt.Rows[0]["WheelType"]);
                rowData.AssignKeyValue(AutoSR_TransCols.MFGDate.ToString(), dt.Rows[0]["MFGDate"]);
                rowData.AssignKeyValue(AutoSR_TransCols.Disk.ToString(), dt.Rows[0]["Disk"]);
                rowData.AssignKeyValue(AutoSR_TransCols.AutoStart.ToString(), dt.Rows[0]["AutoStart"]);
                rowData.AssignKeyValue(AutoSR_TransCols.BatteryNo2.ToString(), dt.Rows[0]["BatteryNo2"]);
                rowData.AssignKeyValue(AutoSR_TransCols.ChargerNo.ToString(), dt.Rows[0]["ChargerNo"]);
                rowData.AssignKeyValue(AutoSR_TransCols.ControllerNo.ToString(), dt.Rows[0]["ControllerNo"]);
            }
            _dexph.AddItemsToSource(bfd, rowData);
            //chassisno combobox will clear after add to grid
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.HThird.ToString());
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.HFirst.ToString());
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData); 
        }

        /// <summary>
        /// To Add Button Process
        /// </summary>
        void AddButtonProcess()
        {
            //by Add buttonClick validate the header datas
            LandevelTransValidationHelper validator = new LandevelTransValidationHelper();
            if (validator.HeaderValidation(_configData, _configData._headerData))
            {
                //Get Header Values
                string existChassisNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.HChassisNo.ToString());
                //this query to check typed common chassisNo is already exist or not in DB.
                string IsExistquery = "if exists(select ChassisNoId from FI_Trans_ASM_ChassisNoMst where ChassisNo = '"
                    + (existChassisNo ?? string.Empty).Replace("'", "''") + "')\r\nselect 1\r\nelse \r\nselect 0";
                string isAlreadyPresent = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(IsExistquery);

                // Typed numbers must be new to the database. Numbers already in stock are meant to
                // be added through the chassis combo instead.
                if (isAlreadyPresent.Equals("0"))//0 chassisNo is not available.
                {
                    BFD bodyBFD = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                    //Get Datagrid data.
                    List<FTransDynamicData> dataList = _dexph.GetBodyDataSource(bodyBFD).ToList();
                    if (dataList != null && dataList.Count > 0)
                    {
                        decimal sum = dataList.Sum(x => x.GetDecimalTValue(AutoSR_TransCols.Qty.ToString()));
                        decimal qty = _configData._headerData.GetDecimalTValue(
                            AutoSR_TransCols.HQty.ToString());
                        if (sum < qty)
                        {
                            //if everything fine, then check whether the ChassisNo is already in datagrid or not
                            if (dataList.Where(x => x.GetStringTValue(AutoSR_TransCols.ChassisNo.ToString()).Equals(existChassisNo)).FirstOrDefault() == null)
                            {
                                //add row to Datagrid
                                AddRowToBody(bodyBFD, existChassisNo);
                                //then clear the header Controls.
                                _fdh.HeaderClearProcessByAddress(_configData, FTabs.ComboChassisNo.ToString());
                                new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Chassis No already exists in Source.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "All Chassis No Added.");
                        }
                    }
                    else
                    {
                        //add row to Datagrid
                        AddRowToBody(bodyBFD, existChassisNo);
                        //then clear the header Controls.
                        _fdh.HeaderClearProcessByAddress(_configData, FTabs.ComboChassisNo.ToString());
                        new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                    }
                }
                else
                {
                    //the chassis is existing one
                    _msgh.MessageBox(MessageType.Information, "Chassis No already exists in DataBase.");
                }
            }
        }

        /// <summary>
        /// To Add the Row to datagrid
        /// </summary>
        /// <param name="bfd">current screen datagrid bfd,bodyBFD?</param>
        /// <param name="chassisno"></param>
        private void  AddRowToBody(BFD bfd, string chassisno)
        {
            FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(
              _dexph.GetBodyDict(bfd)));
            rowData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), chassisno);
            //get the Header values and assign to datagrid custom columns
            rowData.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(),
                _configData._headerData.GetStringTValue(AutoSR_TransCols.HEngineNo.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.KeyNo.ToString(),
                _configData._headerData.GetStringTValue(AutoSR_TransCols.HKeyNo.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.MFGDate.ToString(),
                _configData._headerData.GetStringTValue(AutoSR_TransCols.HMFGDate.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.BatteryNo.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HBatteryNo.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.BatteryMake.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HBatteryMake.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.WheelType.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HWheelType.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.Disk.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HDisk.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.AutoStart.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HAutoStart.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.BatteryNo2.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HBatteryNo2.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.ChargerNo.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HChargerNo.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.ControllerNo.ToString(),
               _configData._headerData.GetStringTValue(AutoSR_TransCols.HControllerNo.ToString()));
            rowData.AssignKeyValue(AutoSR_TransCols.Narration.ToString(),
              _configData._headerData.GetStringTValue(AutoSR_TransCols.HNarration.ToString()));
            _dexph.AddItemsToSource(bfd, rowData);
        }

        /// <summary>
        /// <overrideModifier>override</overrideModifier>
        /// <summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                // Only the "Delete" menu item is handled; any other item returns null.
                if (item != null && item.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(item, _configData, this, false);
                }
            }
            return null;
        }

        /// <summary>
        /// To Fetch the GridConfiguration data prior to popup ascreen
        /// </summary>
        /// <param name="sender">Button object</param>
        public void GetConfigData(object sender)
        {
            
            FConfigHelper configHelper = new FConfigHelper();
            bool CreateNewScreen = configHelper.AssignSubWindowConfiguration(FOtherTabs.VehicleChassisNo, _configData, this);
            if (CreateNewScreen)
            {
                //To Close the current Popup and create new screen
                cwin.Close();
                // The new instance rebuilds its configuration and shows itself modally, because
                // showpopup is true.
                new SR_VehicleChassisNoUC(_rowData, _binId, _isPurchase, _fmdata,true);
            }
        }

        /// <summary>
        /// <overrideModifier>override</overrideModifier>
        /// To Fetch the GridConfiguration data prior to button click
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            AutoSR_VehicleChassisNoDesignUC auto = new AutoSR_VehicleChassisNoDesignUC(this);           
            return auto.GetSystemDefinedColumns(_isPurchase);
        }

        /// <summary>
        ///<overrideModifier>override</overrideModifier>
        ///Restore this instance.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            AutoSR_VehicleChassisNoDesignUC auto = new AutoSR_VehicleChassisNoDesignUC(this);            
            FTransFeaturesData configData = auto.GetSystemDefinedColumns(_isPurchase);
            // Restore also fills in a default window size. The plain config button path returns
            // the columns without one.
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

    }
}
