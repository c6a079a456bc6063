/*
 * Code-behind for a WPF user control whose buttons switch optional features on and off, with each
 * Click handler handing the work to a helper object. For most features, Enable passes a feature
 * key and a display title to FeaturesHelper.GetFeaturesViewDataNew; the key is either a
 * TToolColIds enum description or a literal string. Disable first asks a Yes/No question through
 * MSGHelper and calls the matching TransToolScript method only when the answer comes back true.
 * The two report sections instead gather report and stored-procedure file lists from an
 * insertion-process object and pass them to FeaturesReportsHelper. Loyalty, dashboard, e-way and
 * multi currency toggle at once with no confirmation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using WelneTor.AccSetup;
using WelneTor.FinanceSetup;
using WelneTor.Helpers;
using WelneTor.Dashboard;

namespace JalveRio.Features
{
    /// <summary>
    /// Interaction logic for General.xaml
    /// </summary>
    public partial class General : UserControl
    {
        /// <summary>
        /// Supplies GetEnumDescription, which turns a TToolColIds value into the key string that
        /// the features view is opened with.
        /// </summary>
        MstScript _helper;
        /// <summary>
        /// Runs the direct enable and disable actions; every confirmed Disable handler in this
        /// control ends in a call on this object.
        /// </summary>
        TransToolScript _fetHelp;
        /// <summary>
        /// Opens the features view for a key and title; its IsCloudConnString property is assigned
        /// only in the pending-notifications handler.
        /// </summary>
        FeaturesHelper _ftsHelp;
        /// <summary>
        /// Receives a report title together with the report file list and the stored-procedure file
        /// list.
        /// </summary>
        FeaturesReportsHelper _reportsHelp;

        public General()
        {
            InitializeComponent();
            // Builds a module-wise setup object from the login session's connection string,
            // configured module list, integration type, version and database mode.
            WelneTor.Helpers.FIModuleWIseSetup fis1 = new WelneTor.Helpers.FIModuleWIseSetup(LoginUserSession._connectionString, LoginUserSession._AppConfigModulesList, LoginUserSession.IntegrationType, LoginUserSession._FVersion, LoginUserSession._dataBaseMode);
            
        }

        #region Loyality
        private void btnGenLEnable_Click(object sender, RoutedEventArgs e)
        {
             // Loyalty card enable and disable run straight away, without the Yes/No prompt used
             // by the guarded disables below.
             _fetHelp.EnableLoyalityCardProcess();
        }
        private void btnGenLDisable_Click(object sender, RoutedEventArgs e)
        {
            _fetHelp.DisableLoyalityCard();
        }
        #endregion
        #region Party Balance
        private void btnPartyBalEnable_Click(object sender, RoutedEventArgs e)
        {
            // The enum value becomes its description string, which serves as the feature key; the
            // second argument is only the title shown for it.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.PartyBalances), "Party Balance");
        }
        private void btnPartyBalDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            // The disable goes ahead only when the question returns true; a false answer leaves
            // the feature as it is. Every confirmed disable below repeats this guard with its own
            // message text.
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'PartyBalances'?", "Yes", "No"))
            {
                _fetHelp.PartyBalanceDisable();
            }
        }
        #endregion
        #region Credit Limit
        private void btnGenCLEnable_Click(object sender, RoutedEventArgs e)
        {
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.CreditLimit), "Credit Limit");

        }
        private void btnGenCLDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Credit Limit'?", "Yes", "No"))
            {
                _fetHelp.CreditLimitDisable();
            }
        }
        private void btnCLVEnable_Click(object sender, RoutedEventArgs e)
        {
            // Credit limit validation has its own key, separate from Credit Limit, so each can be
            // enabled on its own.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.CreditLimitValidation), "Credit Limit Validation");
        }
        private void btnCLVDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Credit Limit Validation'?", "Yes", "No"))
            {
                _fetHelp.CreditLimitValidationDisable();
            }
        }
        #endregion
        #region AccountsReports
        private void btnAMEnable_Click(object sender, RoutedEventArgs e)
        {
            AccInsertionProcess ai = new AccInsertionProcess();
            // Both the report files and the stored-procedure files for all masters are collected
            // here, so the reports view gets the two lists under one title.
            List<string> rptList = ai.AllMastersReportFileList();
            List<string> proceFiles = ai.AllMastersStoredProceduresFilesList();
            _reportsHelp.GetReportsViewDataNew("All Masters User Reports",rptList,proceFiles);
        }
        private void btnAMDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'All Master User Reports'?", "Yes", "No"))
            {
                _fetHelp.DisableAllMastersUSerReportsFeature();                
            }
        }
       

        #endregion
        #region Finance User Reports
        private void btnFUREnable_Click(object sender, RoutedEventArgs e)
        {
            FinanceInsertionProcess acci = new FinanceInsertionProcess();
            // Same flow as the all-masters reports, but both lists come from
            // FinanceInsertionProcess.
            List<string> rptList = acci.ReportFileList();
            List<string> proceFiles = acci.FinanceStoredProceduresFilesList();
            _reportsHelp.GetReportsViewDataNew("Finance Reports", rptList,proceFiles);
        }
        private void btnFURDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Finance Reports'?", "Yes", "No"))
            {
                _fetHelp.DisableProcessForFinanceReport();
            }
        }
        #endregion
        #region Dashboard
        private void btnDBEnable_Click(object sender, RoutedEventArgs e)
        {
            // A new DashboardHelper is created on each click, so this control keeps no dashboard
            // state between enable and disable.
            DashboardHelper dh = new DashboardHelper();
            dh.EnableDashboardProcess();
        }
        private void btnDBDisable_Click(object sender, RoutedEventArgs e)
        {
            DashboardHelper dh = new DashboardHelper();
            dh.DisableDashboardProcess();
        }
        #endregion
        #region CYRAREL Lock
        private void btnRGFLDisable_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        #region E-Way
        private void btnEIEnable_Click(object sender, RoutedEventArgs e)
        {
            // E-way bill enable and disable call the helper directly, with no confirmation in
            // either direction.
            _fetHelp.EnableEWayBillFeature();
        }


        private void btnEIDisable_Click(object sender, RoutedEventArgs e)
        {
            _fetHelp.DisableEWayBillFeature();
        }
        #endregion

        #region RefBillNoValidation
        private void btnRefBillNoEnable_Click(object sender, RoutedEventArgs e)
        {
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.RefBillNoValidation), "RefBillNo Validation");
        }

        private void btnRefBillNoDisable_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'RefBillNo Validation'?", "Yes", "No"))
            {
                _fetHelp.RefBillNoValidationDisable();
            }
        }
        #endregion
      
        #region Multi Currency
        private void btnMCIndEnable_Click(object sender, RoutedEventArgs e)
        {
            // Multi currency also toggles without a prompt, unlike most other disables on this
            // control.
            _fetHelp.MultiCurrencyEnableProcess();
        }
        private void btnMCIndDisable_Click(object sender, RoutedEventArgs e)
        {
            _fetHelp.DisableMultiCurrency();
        }
        #endregion
        #region TCSFunction
        private void btnTCSEnable_Click(object sender, RoutedEventArgs e)
        {
            // The key here is TCSAccount, while the disable prompt calls the same feature 'TCS
            // Calculation Function'.
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(TToolColIds.TCSAccount), "TCS Account");
        }
        private void btnTCSDisable_click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'TCS Calculation Function'?", "Yes", "No"))
            {
                _fetHelp.TCSFunctionDisableProcess();
            }
        }
        #endregion

        #region Pendings Notifications
        private void btnEnablePendingNotifications_Click(object sender, RoutedEventArgs e)
        {
            // The session's cloud flag is copied onto the helper before GetFeaturesViewDataNew, so
            // the helper already holds it when that call runs.
            _ftsHelp.IsCloudConnString = LoginUserSession.ConnStr1IsCloud;
            // A literal string is used as the key here instead of an enum description.
            _ftsHelp.GetFeaturesViewDataNew("PendingsNotifications", "Pendings Notifications");
        }

        private void btnDisablePendingNotifications_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Pendings Notifications'?", "Yes", "No"))
            {
                // The disable receives the same session flag as an argument, so both directions
                // work from one cloud setting.
                _fetHelp.PendingsNotificationsDisable(LoginUserSession.ConnStr1IsCloud);
            }
        }
        private void btnAllowMultiDataBaseForSingleBranchInOffline_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Enable 'Enable Multi DataBase For Single Branch In Offline'?", "Yes", "No"))
            {
                // After the confirmation this handler enables rather than disables, through a new
                // helper given a key, a display title and the "General" group.
                CYRARELToolScriptHelpr rghr = new CYRARELToolScriptHelpr();
                rghr.CYRARELFeatureEnable("EnableMultiDataBaseForSingleBranchInOffline", "Enable Multi DataBase For Single Branch In Offline", "General");
            }
        }
        #endregion
        #region Edit Authentication 


        private void btnEditAuthentication_Click(object sender, RoutedEventArgs e)
        {
            // Edit and delete authentication each open the features view under their own literal
            // key.
            _ftsHelp.GetFeaturesViewDataNew("EditAuthentication", "Edit Authentication");
        }

        private void btnDisableEditAuthentication_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Edit Authentication'?", "Yes", "No"))
            {
                _fetHelp.EditAuthenticationDisable();
            }
        }
        #endregion
        #region Delete Authentication


        private void btnEnableDeleteAuthentication_Click(object sender, RoutedEventArgs e)
        {
            _ftsHelp.GetFeaturesViewDataNew("DeleteAuthentication", "Delete Authentication");
        }
        private void btnDisableDeleteAuthentication_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Delete Authentication'?", "Yes", "No"))
            {
                _fetHelp.DeleteAuthenticationDisable();
            }
        }
        #endregion

        #region Mob App Notifications
        private void btnEnableMobAppNotification_Click(object sender, RoutedEventArgs e)
        {
            // Mobile app notifications follow the same pattern: enable opens the view under a
            // literal key, and disable waits for a Yes answer.
            _ftsHelp.GetFeaturesViewDataNew("MobAppNotifications", "Mob App Notifications");
        }

        private void btnDisableMobAppNotification_Click(object sender, RoutedEventArgs e)
        {
            var ctrlMessage = new MSGHelper();
            if (ctrlMessage.MessageBox(MessageType.Question, "Are you sure, want to Disable 'Mobile App Notifications'?", "Yes", "No"))
            {
                _fetHelp.MobAppNotificationsDisable();
            }
        }
        #endregion
    }
}
