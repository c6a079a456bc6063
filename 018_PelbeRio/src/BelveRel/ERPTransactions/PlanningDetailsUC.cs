/*
 * Shows a modal 900×500 "Planning Details" window whose grid is built from the system-defined
 * columns of PlanningDetailsDesignUC. Once the window has loaded, it fills two body grids, tabs B1
 * and B2, with issue rows for one planning id and section id. The constructor does not return
 * until the dialog closes, because ShowDialog blocks inside it.
 */
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class PlanningDetailsUC : LandevelBaseTrans
    {
        #region Controls

        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FIDevExpHelper _dexph;

        #endregion

        #region Constructors

        public PlanningDetailsUC(long planningId, long secId)
        {
            _dh = new LandevelTransDesigner(this);
            PlanningDetailsDesignUC designUC = new PlanningDetailsDesignUC();

            // Starts from an empty feature set with id 0, then replaces it with the design class's
            // result so the grid has its fixed columns.
            _configData = new FTransFeaturesData(0);
            _configData = designUC.GetSystemDefinedColumns(_configData);

            // The header grid is built before the window exists because CustomWindow takes it as
            // its content.
            Grid g = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(g, "OK", "Close", "Planning Details", false);
            cwin.Height = 500;
            cwin.Width = 900;
            // Subscribing before ShowDialog is required, since ShowDialog blocks and Loaded fires
            // while the dialog is open.
            cwin.Loaded += (sender, e) => { LoadedProcess(planningId, secId); };
            cwin.ShowDialog();
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both tabs are filled by the same helper call with the same planning, section and edit
        /// ids; only the grid and the menu item id passed differ.
        /// </summary>
        private void LoadedProcess(long planningId, long secId)
        {
            ProductionHelper _helper = new ProductionHelper();

            BFD _issuesGrid = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _helper.GetIssuesBodyData(_issuesGrid, planningId, secId,(int)CalroVio.Enums.MenuItemId.ProductionIssueMI, _configData._editTransDetails._EditTransId);

            BFD _issuesGrid1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            _helper.GetIssuesBodyData(_issuesGrid1, planningId, secId, (int)CalroVio.Enums.MenuItemId.ProductionIssueM2PI, _configData._editTransDetails._EditTransId);

        }

        #endregion
    }


}
