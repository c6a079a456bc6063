/*
 * Opens a modal dialog for editing the chassis attributes held in one grid row, and writes the
 * edits to the FI_Trans_ASM_ChassisNoProperties table. The constructor builds the default field
 * layout and overlays the role-specific screen configuration. It then renders the header grid,
 * seeds it from the passed DataRow and blocks in ShowDialog until the window closes. The Update
 * button validates the header and runs one UPDATE keyed by ChassisNoId. On success the same
 * DataRow receives the new values, so the caller sees them once the constructor returns.
 * GetConfigData rebuilds the dialog after a layout change, and the two config overrides return the
 * default layout.
 */
using PelbeRio.ShowRoom.SRHelper;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace PelbeRio.ShowRoom.SRPurchase
{
    #region AutoSR_VChassisNoUpdationUC

    public class AutoSR_VChassisNoUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Assignments
        /// <summary>
        /// Designer bound to this control; GetHeaderDesignProcess turns _configData into the grid
        /// that is placed inside cwin.
        /// </summary>
        LandevelTransDesigner _dh = null;
        /// <summary>
        /// Assigned in the constructor before ShowDialog, and closed both after a successful update
        /// and by GetConfigData before the dialog is rebuilt.
        /// </summary>
        public CustomWindow cwin;//Window in which the display panel needs to be shown
        /// <summary>
        /// The caller's row: read to seed the form and overwritten after a successful update. Its
        /// ChassisNoId cell goes through Convert.ToInt64, which throws InvalidCastException when
        /// the cell holds DBNull.
        /// </summary>
        private DataRow _rowData;
        /// <summary>
        /// Builds the UPDATE statement and formats string values before they are placed in it.
        /// </summary>
        PrepareQueryHelper _pqh = new PrepareQueryHelper();
        MSGHelper _msgh = new MSGHelper();
        #endregion Assignments

        #region Constructor
        /// <summary>
        /// Order matters here. The layout must exist and carry the role configuration before the
        /// grid is rendered from it. Header values are assigned after rendering but before
        /// ShowDialog. Because ShowDialog blocks, this constructor returns only after the window is
        /// closed, and by then _rowData holds any saved values.
        /// </summary>
        public AutoSR_VChassisNoUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            _configData = GetchassisNoUpdationCols(false);
            // Replaces the default layout with the one stored for CHASSISDETAILUPDATEWINDOW and
            // the logged-in user's role id. This result drives both the grid and the header
            // validation on Update.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(System.Convert.ToInt32(FOtherTabs.CHASSISDETAILUPDATEWINDOW), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid gridPanel = _dh.GetHeaderDesignProcess(_configData);
            AssignAttributesToWindow();
            #region cwin
            cwin = new CustomWindow(gridPanel, "Update", "Close", "Chassis Details Updation", false, this);
            // The size is fixed here; the WindowHeight and WindowWidth defaults from
            // SetWindowHeightWidth apply only to the restored configuration.
            cwin.Height = 500;
            cwin.Width = 450;
            // Subscribed before ShowDialog, since nothing after that call runs until the window
            // closes.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.ShowDialog();
            #endregion cwin
        }
        /// <summary>
        /// Fills in a default only for a dimension that is zero and leaves set values alone. For
        /// example, height 0 and width 600 become 500 and 600.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }
        #endregion Constructor

        #region Form Process
        /// <summary>
        /// Method to AssignAttributesToWindow in Edit Mode
        /// </summary>
        private void AssignAttributesToWindow()
        {
            // ChassisNo is assigned as a string, while the attributes below are passed as the raw
            // cell objects, so a DBNull cell reaches the header as DBNull.
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), _rowData[AutoSR_TransCols.ChassisNo.ToString()].ToString());
            // Throws InvalidCastException if the row has no ChassisNoId, before any query runs.
            Int64 _chassisNoId = Convert.ToInt64(_rowData[AutoSR_TransCols.ChassisNoId.ToString()]);
            // Only the ChassisNoId of the first returned row is read below; the form's other
            // values come from _rowData.
            string sqlQuery = "select ChassisNoId,EngineNo,KeyNo,BatteryNo,BatteryMake,WheelType,MFGDate,AutoStart,Disk,BatteryNo2,ChargerNo,ControllerNo from dbo.FI_Trans_ASM_ChassisNoProperties where ChassisNoId = " + _chassisNoId.ToString() + "";
            GetDataBaseResultHelper _dbHelpers = new GetDataBaseResultHelper();
            DataTable _dataTable = _dbHelpers.GetDataTableByQuery(sqlQuery);
            // With no properties row, the ChassisNoId key stays unassigned in the header; the
            // update still works because it takes the id from _rowData.
            if (_dataTable != null && _dataTable.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue(AutoSR_TransCols.ChassisNoId.ToString(), _dataTable.Rows[0][AutoSR_TransCols.ChassisNoId.ToString()]);
            }
            // These values come from the caller's row, not from the query result, so the form
            // shows what the grid currently holds.
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.EngineNo.ToString(), _rowData[AutoSR_TransCols.EngineNo.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.KeyNo.ToString(), _rowData[AutoSR_TransCols.KeyNo.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.BatteryNo.ToString(), _rowData[AutoSR_TransCols.BatteryNo.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.BatteryMake.ToString(), _rowData[AutoSR_TransCols.BatteryMake.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.WheelType.ToString(), _rowData[AutoSR_TransCols.WheelType.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.MFGDate.ToString(), _rowData[AutoSR_TransCols.MFGDate.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.AutoStart.ToString(), _rowData[AutoSR_TransCols.AutoStart.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.Disk.ToString(), _rowData[AutoSR_TransCols.Disk.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.BatteryNo2.ToString(), _rowData[AutoSR_TransCols.BatteryNo2.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.ChargerNo.ToString(), _rowData[AutoSR_TransCols.ChargerNo.ToString()]);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.ControllerNo.ToString(), _rowData[AutoSR_TransCols.ControllerNo.ToString()]);
        }
        #region Button Events
        /// <summary>
        ///  Method to handle the 'Update' button click of the chassis details updation panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // Validates against the active configuration's header rules. When this returns false,
            // nothing else happens and the dialog stays open for correction.
            LandevelTransValidationHelper _transValHelper = new LandevelTransValidationHelper();
            if (_transValHelper.HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeAttributesUpdationProcess();
            }
        }
        #endregion Button Events
        /// <summary>
        /// Method to update chassis attributes.......!
        /// </summary>
        private void BarcodeAttributesUpdationProcess()
        {
            // The id comes from _rowData rather than the header, so the WHERE clause targets the
            // row that opened the dialog.
            Int64 _chassisNoId = Convert.ToInt64(_rowData[AutoSR_TransCols.ChassisNoId.ToString()]);
            string _engineNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.EngineNo.ToString());
            string _keyNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.KeyNo.ToString());
            string _batteryNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.BatteryNo.ToString());
            string _batteryNo2 = _configData._headerData.GetStringTValue(AutoSR_TransCols.BatteryNo2.ToString());
            string _chargerNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.ChargerNo.ToString());
            string _controllerNo = _configData._headerData.GetStringTValue(AutoSR_TransCols.ControllerNo.ToString());
            string _batteryMake = _configData._headerData.GetStringTValue(AutoSR_TransCols.BatteryMake.ToString());
            string _wheelType = _configData._headerData.GetStringTValue(AutoSR_TransCols.WheelType.ToString());
            // The manufacturing date is read from the header as a string, and that string, not a
            // DateTime, is both posted and written back to the row.
            string _mfg_date = _configData._headerData.GetDateyyyyMMddTValue(AutoSR_TransCols.MFGDate.ToString());
            // Convert.ToInt32 on a bool gives 1 for true and 0 for false, which is what AutoStart
            // and Disk receive.
            int _auto = Convert.ToInt32(_configData._headerData.GetBooleanTValue(AutoSR_TransCols.AutoStart.ToString()));
            int _disk = Convert.ToInt32(_configData._headerData.GetBooleanTValue(AutoSR_TransCols.Disk.ToString()));
            // Keys are column names; string values pass through GetStringValueForPosting, while
            // the id and the two flags go in as numbers. Dictionary.Add throws ArgumentException
            // on a repeated key, so each column may be listed only once.
            Dictionary<string, object> ColumnNameAndValues = new Dictionary<string, object>();
            ColumnNameAndValues.Add("ChassisNoId", _chassisNoId);
            ColumnNameAndValues.Add("EngineNo", _pqh.GetStringValueForPosting(_engineNo));
            ColumnNameAndValues.Add("KeyNo", _pqh.GetStringValueForPosting(_keyNo));
            ColumnNameAndValues.Add("BatteryNo", _pqh.GetStringValueForPosting(_batteryNo));
            ColumnNameAndValues.Add("BatteryNo2", _pqh.GetStringValueForPosting(_batteryNo2));
            ColumnNameAndValues.Add("ChargerNo", _pqh.GetStringValueForPosting(_chargerNo));
            ColumnNameAndValues.Add("ControllerNo", _pqh.GetStringValueForPosting(_controllerNo));
            ColumnNameAndValues.Add("BatteryMake", _pqh.GetStringValueForPosting(_batteryMake));
            ColumnNameAndValues.Add("WheelType", _pqh.GetStringValueForPosting(_wheelType));
            ColumnNameAndValues.Add("MFGdate", _pqh.GetStringValueForPosting(_mfg_date));
            ColumnNameAndValues.Add("AutoStart", _auto);
            ColumnNameAndValues.Add("Disk", _disk);
            // The WHERE text limits the update to the one ChassisNoId taken from _rowData, which
            // is also in the column dictionary with the same value.
            string query = _pqh.PrepareUpdateQuery(AutoSR_Tables.FI_Trans_ASM_ChassisNoProperties.ToString(), ColumnNameAndValues, "where ChassisNoId = " + _chassisNoId.ToString() + "");
            GetDataBaseResultHelper _dbResults = new GetDataBaseResultHelper();
            // An empty or null result is taken as success; any other text is shown to the user as
            // the error.
            string _result = _dbResults.GetResultFromDB(query);
            if (string.IsNullOrEmpty(_result))
            {
                _msgh.MessageBox(MessageType.Success, "Chassis Attributes updated successfully.");
                // Writing back to the caller's row lets the grid show the saved values without
                // re-reading the table. The flags are stored as 0 or 1 and the date as the posted
                // string.
                _rowData[AutoSR_TransCols.ChassisNoId.ToString()] = _chassisNoId;
                _rowData[AutoSR_TransCols.EngineNo.ToString()] = _engineNo;
                _rowData[AutoSR_TransCols.KeyNo.ToString()] = _keyNo;
                _rowData[AutoSR_TransCols.BatteryNo.ToString()] = _batteryNo;
                _rowData[AutoSR_TransCols.BatteryNo2.ToString()] = _batteryNo2;
                _rowData[AutoSR_TransCols.ChargerNo.ToString()] = _chargerNo;
                _rowData[AutoSR_TransCols.ControllerNo.ToString()] = _controllerNo;
                _rowData[AutoSR_TransCols.BatteryMake.ToString()] = _batteryMake;
                _rowData[AutoSR_TransCols.WheelType.ToString()] = _wheelType;
                _rowData[AutoSR_TransCols.MFGDate.ToString()] = _mfg_date;
                _rowData[AutoSR_TransCols.AutoStart.ToString()] = _auto;
                _rowData[AutoSR_TransCols.Disk.ToString()] = _disk;
                // Closing ends ShowDialog, which lets the constructor return to its caller.
                cwin.Close();
            }
            else
            {
                // The dialog stays open, so the user can correct the values and press Update
                // again.
                _msgh.MessageBox(MessageType.Error, _result);
            }
        }
        #endregion Form Process

        #region FTransFeaturesData
        /// <summary>
        /// To initialize the FTransFeaturesData Properties
        /// </summary>
        /// <param name="isMultiple"></param>
        /// <returns></returns>
        private FTransFeaturesData GetchassisNoUpdationCols(bool isMultiple)
        {
            // Builds one header group, "Chassis Details" on Tab1, holding eleven attribute fields.
            FTransFeaturesData _configData = new FTransFeaturesData(0);

            #region Header Side
            HFD _headerData = new HFD(0);
            _headerData.GBName = "Chassis Details";
            _headerData.address = FTabs.Tab1.ToString();
            _headerData.RowDefinitions = 0; _headerData.ColumnDefinitions = 0;

            // Each field's position is the list count before it is added, so EngineNo gets 0,
            // KeyNo 1, and so on up to Disk at 10. Reordering these lines reorders the form.
            _configData.HeaderColsList.Add(new AutoSR_EngineNo(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_KeyNo(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_BatteryNo(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_BatteryNo2(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_ChargerNo(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_ControllerNo(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_BatteryMake(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_WheelType(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_MFGDate(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_AutoStart(_configData.HeaderColsList.Count(), _headerData.address, false).colData);
            _configData.HeaderColsList.Add(new AutoSR_Disk(_configData.HeaderColsList.Count(), _headerData.address, false).colData);

            // The group is registered after its columns; the columns carry the group's address,
            // which ties them to it.
            _configData.HfdList.Add(_headerData);
            #endregion Header Side
            return _configData;
        }
        /// <summary>
        /// Method to Get Label 
        /// </summary>
        /// <param name="position"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            // Returns a fixed 350 by 50 label definition with column name "Text" and DataType
            // LABEL at the given position and address.
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                DataType = FDataTypes.LABEL.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50
            };
        }
        #endregion FTransFeaturesData

        #region Implementing navigation methods
        /// <summary>
        /// When the configuration helper reports a change, the current dialog closes and a new
        /// instance is built from the same row, so its constructor reapplies the stored
        /// configuration. The new instance shows its own modal dialog, so this call returns only
        /// after that dialog closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.CHASSISDETAILUPDATEWINDOW), FOtherTabs.CHASSISDETAILUPDATEWINDOW.ToString(), _configData, this))
            {
                cwin.Close();
                new AutoSR_VChassisNoUpdationUC(_rowData);
            }
        }
        #endregion
        #region FTransFeaturesData
        /// <summary>
        /// To initialize the FTransFeaturesData Properties
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Hands back a fresh default layout rather than the role-adjusted _configData.
            return GetchassisNoUpdationCols(true);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Returns the default layout, with the default window size filled in for any dimension
            // left at zero.
            FTransFeaturesData _configData = GetchassisNoUpdationCols(true);
            _configData = SetWindowHeightWidth(_configData);
            return _configData;
        }
        #endregion
    }
    #endregion AutoSR_VChassisNoUpdationUC
}
