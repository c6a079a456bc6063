/*
 * Builds a popup listing the details of one jobcard and copies those details into the caller's row
 * data. The constructor designs the columns, applies the role's saved configuration and builds the
 * header grid. It then puts the jobcard id into the header, loads one row through a stored
 * procedure and creates the window. The row data receives the configuration under "Jobcard
 * Details" every time, and under GetJobcardData when details are loaded or OK is pressed. When
 * showpopUp is false the window is built but never shown, so the caller still gets the loaded
 * data.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.CustomControls;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
    public class Auto_JobcardDetialsWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid=new CustomGrid();
        private long _jobcardId;
        public MSGHelper _msgh;

        //screen initial declaration
        private FTransDynamicData _rowData;
        private bool _showpopUp;
        public Auto_JobcardDetialsWinUC(long jobcarId,FTransDynamicData rowData, bool showpopUp)
        {
            _dh = new LandevelTransDesigner(this);
            _rowData = rowData;
            _showpopUp = showpopUp;
            _jobcardId = jobcarId;
            Auto_JobcardDetialsDesignWinUC _designer = new Auto_JobcardDetialsDesignWinUC(this);
            _configData =_designer.GetJobcardDetailsCols();
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(
                   Convert.ToInt32(FOtherTabs.JOBCARD_DETAILS_WINDOW), LoginUserSession._userConfigRoleId, _configData);

            /******Header Grid***********************/
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // GetJobcardDetials passes the header data to the stored procedure, so the jobcard id
            // has to be added to the header first.
            _configData._headerData.AddMemberToDict(AutoTransCols.JobcardId.ToString(), FDataTypes.System64.ToString(), jobcarId);
            GetJobcardDetials();
            cwin = new CustomWindow(this.mainGrid, "", "Close", "Jobcard Details", false, this);

            // Caps the window at 200 units less than the primary screen in each direction, so a
            // 1920x1080 screen allows at most 1720x880. The content decides the actual size within
            // those limits.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.Loaded += Cwin_Loaded;
            this.cwin._ButtonOkClickEvent += (sender, e) => { this.btnOk_Click(sender, e,rowData); };
            rowData.AssignKeyValue("Jobcard Details", _configData);
            // ShowDialog blocks here until the window closes, so the constructor returns only
            // after the user is done.
            if (showpopUp)
            {
                this.cwin.ShowDialog();
            }
        }
        /// <summary>
        /// Marks the window as confirmed, stores the configuration (header values included) on the
        /// row under GetJobcardData, then closes the window.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e, FTransDynamicData rowData)
        {
            this.cwin.OKClicked = true;
            rowData.AssignKeyValue(AutoTransCols.GetJobcardData.ToString(), 
                _configData);
            this.cwin.Close();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Does nothing for a jobcard id of 0 or less. Only the first result row is used: each
        /// column is copied under its column name into both the header and the caller's row. The
        /// configuration is stored under GetJobcardData even when no row came back.
        /// </summary>
        private void GetJobcardDetials()
        {
            if (_jobcardId > 0)
            {
                DataTable jobcardList;
                LandevelTransProcess ft= new LandevelTransProcess();
                jobcardList = ft.GetResultBySP(SPName.FI_SP_GetJobcardAndDetailsCols.ToString(), _configData._headerData);
                if (jobcardList != null && jobcardList.Rows.Count > 0)
                {
                    for (int i = 0; i < jobcardList.Columns.Count; i++)
                    {
                        string key = jobcardList.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(key, jobcardList.Rows[0][key]);
                        _rowData.AssignKeyValue(key, jobcardList.Rows[0][key]);
                    }
                }
                _rowData.AssignKeyValue(AutoTransCols.GetJobcardData.ToString(), _configData);
            }
            
            
        }

        /// <summary>
        /// When the sub-window configuration is saved, this window is closed and a fresh instance
        /// is built with the same jobcard, row and popup flag, so the new layout is applied. The
        /// new instance reloads the details and shows again if showpopUp was true.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.JOBCARD_DETAILS_WINDOW, _configData, this))
            {
                cwin.Close();
                new Auto_JobcardDetialsWinUC(_jobcardId,_rowData,_showpopUp);
               
            }
        }
        /// <summary>
        /// The configure and restore actions both return the designer's default column set, built
        /// by a designer that has no window attached.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            Auto_JobcardDetialsDesignWinUC _designer = new Auto_JobcardDetialsDesignWinUC();
            return _designer.GetJobcardDetailsCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            Auto_JobcardDetialsDesignWinUC _designer = new Auto_JobcardDetialsDesignWinUC();
            return _designer.GetJobcardDetailsCols();
        }
    }
}
