/*
 * Shows a Close-only window with the leave details of one row of a parent transaction. The
 * constructor keeps the row, employee, date, month and year, and builds the layout from the design
 * class with the role's saved leave-details configuration applied. It then wraps the grid in a
 * window of fixed size. On load it focuses the body grid and fills the combo item sources for the
 * rows already present. After that it copies any leave details stored on the row under the
 * leave-details key into the matching grids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.CustomControls;
using FI_SessionLib.Constants;

namespace EvnoVel.Transactions
{
    public class Payroll_LeaveDetailsSubWindowUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;     
        private FTransDynamicData _rowData;
        private CustomGrid mainGrid;
        /// <summary>
        /// Employee, month, year and date are kept here only so GetConfigData can rebuild the
        /// window with the same arguments.
        /// </summary>
        private long _employeeId;
        private long _monthId;
        private long _yearId;
        private DateTime _date;
        private FIDevExpHelper _dexph;

        public Payroll_LeaveDetailsSubWindowUC(FTransDynamicData rowData, long employeeId, DateTime date, long monthId, long yearId)
        {
            this._dh = new LandevelTransDesigner(this);
            this._rowData = rowData;
            this._employeeId = employeeId;
            this._monthId = monthId;
            this._yearId = yearId;
            this._date = date;
            this.mainGrid = new CustomGrid();
            Payroll_LeaveDetailsSubWindowDesign designUC = new Payroll_LeaveDetailsSubWindowDesign(this);

            this._configData = designUC.GetLeaveDetailsCols();

            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }

            _configData.screenFunctionalityList.AddRange(designUC.GetSalesLedgerFunctionality(_configData));

            // The returned role-adjusted configuration replaces _configData before the grid is
            // built from it.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.LeaveDetails), LoginUserSession._userConfigRoleId, _configData);

            this.mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The first button caption is empty. Size is set directly to 450 by 750 rather than
            // taken from the configuration.
            cwin = new CustomWindow(mainGrid, "", "Close", "Leaves Details", false, this);
            cwin.Height = 450;
            cwin.Width = 750;
            cwin.Loaded += Cwin_Loaded;
        }

        /// <summary>
        /// Combo sources are filled only for rows already in the body at this point. Rows copied in
        /// afterwards by GetExisitingData do not get this pass.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), this._configData);

            this._dexph.FocusToBody(bfd);

            List<FTransDynamicData> rows = _dexph.GetBodyDataSource(bfd).ToList();
            for (int n = 0; n < rows.Count; n++)
            {
                this._dexph.AssignValuesToComboItemSource(bfd, rows[n]);
            }

            this.GetExisitingData();
        }

        /// <summary>
        /// Defaults only a zero height or width, to 280 and 300; used when restoring the layout.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 280;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 300;
            }
            return configdata;
        }

        /// <summary>
        /// Only an FTransFeaturesData stored under the leave-details key is used; null or another
        /// type leaves the grids as built. Exceptions are swallowed, so a failed fill keeps the
        /// window open.
        /// </summary>
        private void GetExisitingData()
        {
            try
            {
                if (this._rowData.GetTValue(PRTansCols.LeaveDetails.ToString()) != null)
                {
                    if (this._rowData.GetTValue(PRTansCols.LeaveDetails.ToString()) is FTransFeaturesData)
                    {
                        FillExistingData(((FTransFeaturesData)this._rowData.GetTValue(PRTansCols.LeaveDetails.ToString())));
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Binds each body in the current configuration that shares an address with a stored body
        /// that has rows to a new collection holding the same row objects. Bodies whose stored
        /// version has no rows keep their current source.
        /// </summary>
        private void FillExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    ObservableCollection<FTransDynamicData> rdata = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (rdata.Count() > 0)
                    {
                        BFD curBfd = _fdh.GetBFD(existConfigData.BfdList[i].address, this._configData);
                        this._dexph.AssignItemSourceToDataGrid(curBfd, new ObservableCollection<FTransDynamicData>(rdata));
                    }
                }
            }
        }

        /// <summary>
        /// When the new configuration is accepted, this window closes and a new one is built with
        /// the same row and parameters, so the new layout is read again.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.LeaveDetails, this._configData, this))
            {
                this.cwin.Close();
                new Payroll_LeaveDetailsSubWindowUC(_rowData, _employeeId, _date, _monthId, _yearId);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new Payroll_LeaveDetailsSubWindowDesign().GetLeaveDetailsCols();
        }

        /// <summary>
        /// Raw design layout with zero height or width replaced by the defaults; no role
        /// configuration is applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata;

            configdata = new Payroll_LeaveDetailsSubWindowDesign().GetLeaveDetailsCols();

            configdata = SetWindowHeightWidth(configdata);

            return configdata;
        }       
    }
}
