/*
 * Shows one vehicle's details in a configurable header form and passes the configuration data back
 * to the caller's row. The constructor builds the column configuration and applies the settings
 * for the logged-in user's config role. It then lays out the header grid, adds the vehicle id to
 * the header data, and loads the vehicle record through a stored procedure, copying some fields
 * into the caller's row. The configuration data is assigned to the row both during construction
 * and when OK is clicked. The window is shown modally only if requested, and saving a new
 * sub-window configuration closes it and builds a fresh one with the same arguments.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.Rules;
using FI_MessageLib.Helper;
using CalroVio;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using FI_MessageLib.Default;

namespace PelbeRio.Transactions
{
    public class Auto_VehicleDetailsWinUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        CustomGrid mainGrid;
        private long _vehicleId;
        public MSGHelper _msgh;
        /// <summary>
        /// The caller's row, which receives AccountId, ModelId, PartyMobile and the configuration
        /// data.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// Kept so that a window rebuilt after reconfiguration opens the same way as this one.
        /// </summary>
        bool _showpopUp;

        public Auto_VehicleDetailsWinUC(long vehicleeId, FTransDynamicData rowData, bool showpopUp)
        {
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _rowData = rowData;
            _showpopUp = showpopUp;
            _vehicleId = vehicleeId;
            Auto_VehicleDetailsDesignWinUC aio = new Auto_VehicleDetailsDesignWinUC(this);
            _configData = aio.GetVehicleDetailsCols();
            if (_configData.screenFunctionalityList == null)
            {
                // Null is replaced with an empty list before the role settings are applied.
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.VehicleDetailsWindow, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // VehicleId must be in the header data before GetVehicelDetials runs, because that
            // header data is what the stored procedure receives.
            _configData._headerData.AddMemberToDict(AutoTransCols.VehicleId.ToString(), FDataTypes.Number.ToString(), vehicleeId);
            GetVehicelDetials();
            cwin = new CustomWindow(mainGrid, "", "Close", "Vehicle Details", false, this);
            // The window sizes to its content but never grows beyond the primary screen size minus
            // 100 units in each direction.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 100;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 100;
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.Loaded += new RoutedEventHandler(Cwin_Loaded);
            // The lambda captures the constructor's rowData, so OK writes to the same row passed
            // in here.
            cwin._ButtonOkClickEvent += (sender, e) => btnOk_Click(sender, e, rowData);
            // Assigning here as well as on OK means the row holds the configuration even when no
            // popup is shown or the window closes without OK.
            rowData.AssignKeyValue(AutoTransCols.VehicleDetails.ToString().ToString(), _configData);
            if (showpopUp)
            {
                // ShowDialog blocks until the window closes, so the constructor returns only after
                // that when showpopUp is true.
                cwin.ShowDialog();
            }
        }

        void btnOk_Click(object sender, RoutedEventArgs e, FTransDynamicData rowData)
        {
            cwin.OKClicked = true;
            rowData.AssignKeyValue(AutoTransCols.VehicleDetails.ToString().ToString(), _configData);
            cwin.Close();
        }

        void Cwin_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void GetVehicelDetials()
        {
            // A vehicle id of 0 or less skips the lookup and leaves both header data and row
            // untouched.
            if (_vehicleId > 0)
            {
                DataTable dt_Parameters;
                dt_Parameters = new FusilTransProcess().GetResultBySP(SPName.GetVehicleDetailsForPopUp.ToString(), _configData._headerData);
                if (dt_Parameters != null)
                {
                    if (dt_Parameters.Rows.Count > 0)
                    {
                        // Each column of the first result row is copied into the header data under
                        // the same name, so a column named ModelId sets header key ModelId. Any
                        // further rows are ignored.
                        for (int i = 0; i < dt_Parameters.Columns.Count; i++)
                        {
                            string dc = dt_Parameters.Columns[i].ColumnName;
                            _configData._headerData.AssignKeyValue(dc, dt_Parameters.Rows[0][dc]);
                        }
                        // DataRow indexing throws if the result has no AccountId, ModelId or
                        // PartyMobile column.
                        _rowData.AssignKeyValue(AutoTransCols.AccountId.ToString(), dt_Parameters.Rows[0]["AccountId"]);
                        _rowData.AssignKeyValue(AutoTransCols.ModelId.ToString(), dt_Parameters.Rows[0]["ModelId"]);
                        _rowData.AssignKeyValue(AutoTransCols.PartyMobile.ToString(), dt_Parameters.Rows[0]["PartyMobile"]);
                    }
                }
            }
        }

        public void GetConfigData(object sender)
        {
            // Once the new sub-window configuration is assigned, this window closes. A new
            // instance with the same vehicle id, row and popup flag then reapplies the
            // configuration.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.VehicleDetailsWindow, _configData, this))
            {
                cwin.Close();
                new Auto_VehicleDetailsWinUC(_vehicleId, _rowData, _showpopUp);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Both configuration buttons return fresh column definitions from the design class,
            // without the role settings the constructor applies.
            Auto_VehicleDetailsDesignWinUC aio = new Auto_VehicleDetailsDesignWinUC(this);
            return aio.GetVehicleDetailsCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            Auto_VehicleDetailsDesignWinUC aio = new Auto_VehicleDetailsDesignWinUC(this);
            return aio.GetVehicleDetailsCols();
        }

    }
}
