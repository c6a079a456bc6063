/*
 * Shows a modal planning-details window built from CYRARELPlanningDetailsDesignUC's configuration,
 * with OK and Close buttons. The constructor blocks on ShowDialog, so the instance returns to the
 * caller only after the window closes, and cwin can then be read for the result. Body rows are
 * filled through CYRARELProductionHelper once the window has loaded.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions.Production.Views
{
    public class CYRARELPlanningDetailsUC : FusilBaseTrans
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        FIDevExpHelper _dexph = new FIDevExpHelper();

        public CYRARELPlanningDetailsUC(long planningId, long secId)
        {
            _dh = new FusilTransDesigner(this);
            CYRARELPlanningDetailsDesignUC hd = new CYRARELPlanningDetailsDesignUC();
            // GetSystemDefinedColumns fills the new object and returns that same instance, so the
            // reassignment keeps one configuration.
            _configData = new FTransFeaturesData();
            _configData = hd.GetSystemDefinedColumns(_configData);
            Grid sp = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(sp, "OK", "Close", "Planning Details");
            cwin.Height = 500;
            cwin.Width = 900;
            // Body data is loaded on Loaded, after the grids exist. It fills B1 from the BOM
            // menu and B2 from the Receipt menu for the same planning and section.
            cwin.Loaded += delegate
            {
                LoadedProcess(planningId, secId);
            };
            // The call blocks until the window is closed.
            cwin.ShowDialog();
        }
        void LoadedProcess(long planningId, long secId)
        {
            CYRARELProductionHelper prd_h = new CYRARELProductionHelper();
            var bodyDetails = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            // The same helper fills each tab and differs only in the menu item id passed.
            prd_h.GetIssuesBodyData(bodyDetails, planningId, secId, Convert.ToInt32(Enums.MenuItemId.PwithBOM), _configData._editTransDetails._EditTransId);
            var bodyDetails1 = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            prd_h.GetIssuesBodyData(bodyDetails1, planningId, secId, Convert.ToInt32(Enums.MenuItemId.Receipt), _configData._editTransDetails._EditTransId);
        }
    }
}
