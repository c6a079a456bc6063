/*
 * Gives the buttons that turn CYRAREL features on and off. Each click handler passes its work to
 * one of the helper fields: a features view, a reports view, or a direct enable or disable call.
 * Some disable actions first ask for a Yes/No confirmation and go ahead only on Yes. The
 * constructor shows the WSP, Token, Expiry Date, OSP and party-wise barcode price type panels only
 * when the session version is above FV2.
 */
using CalroVio;
using FI_MessageLib.Helper;
using WelneTor.Helpers;
using WelneTor.CYRARELSetup;
using FI_TransDesigner.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Features
{
    /// <summary>
    /// Interaction logic for CYRARELFeaturesUC.xaml
    /// </summary>
    public partial class CYRARELFeaturesUC : UserControl
    {
        /// <summary>
        /// Gives the description text of a tool column id, which the features view uses as its key.
        /// </summary>
        private MstScript _helper;
        private FeaturesHelper _ftsHelp;
        /// <summary>
        /// Runs the actual enable and disable work for each feature.
        /// </summary>
        CYRARELToolScriptHelpr _rgfhelp;
        FeaturesReportsHelper _reportsHelp;
        public CYRARELFeaturesUC()
        {
            InitializeComponent();
            // At FV2 or below these five panels keep their XAML visibility. The Agent and
            // Transporter buttons are not affected by this check.
            if (FI_SessionLib.Constants.LoginUserSession._FVersion > Convert.ToInt32(Enums.FVersion.FV2))
            {
                spWSP.Visibility = Visibility.Visible;
                spToken.Visibility = Visibility.Visible;
                spExpiryDate.Visibility = Visibility.Visible;
                spOSP.Visibility = Visibility.Visible;
                spEnablePartyWiseBarcodePriceType.Visibility = Visibility.Visible;
            }
            // Sets up module-wise settings from the login session's connection string, module
            // list, integration type, version and database mode.
            FIModuleWIseSetup settingContent = new FIModuleWIseSetup(FI_SessionLib.Constants.LoginUserSession._connectionString, FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList, FI_SessionLib.Constants.LoginUserSession.IntegrationType,
               FI_SessionLib.Constants.LoginUserSession._FVersion, FI_SessionLib.Constants.LoginUserSession._dataBaseMode);
        }
        private void btnRGFPBEnable_Click(object sender, RoutedEventArgs e)
        {
            BackButtonProcess(sender);
        }
        /// <summary>
        /// Collapses the header panel only when a Button raised the event; other senders leave it
        /// as it is.
        /// </summary>
        void BackButtonProcess(object sender)
        {
            if (sender is Button)
            {
                this.wpheader.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Opens the features view for the balance-quantity column under the title "Product Balance
        /// Qty".
        /// </summary>
        private void btnRGFPBQEnable_Click(object sender, RoutedEventArgs e)
        {
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELBalanceQty), "Product Balance Qty");
        }

        private void btnRGFPBQDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msg = new MSGHelper();
            // MessageBox returns true for "Yes"; "No" leaves the feature enabled.
            if (msg.MessageBox(Enums.MessageType.Information, "Are you sure, want to Disable Product Balance Qty'?", "Yes", "No"))
            {
                _rgfhelp.CYRARELProductBalQtyDisable();
            }
        }

        private void btnRGFGVEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.EnableGiftVoucherProcess();
        }

        private void btnRGFGVDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.DisableGiftVoucher();
        }
        /// <summary>
        /// Collects the report files and their stored-procedure files and shows both lists in the
        /// reports view.
        /// </summary>
        private void btnRGFUREnable_Click(object sender, RoutedEventArgs e)
        {
            CYRARELInsertionProcess CYRARELProcess = new CYRARELInsertionProcess();
            var items = CYRARELProcess.ReportFileList(); var StoredProcedureslist = CYRARELProcess.CYRARELReportStoredProceduresFilesList();
            _reportsHelp.GetReportsViewDataNew("CYRAREL Reports", items, StoredProcedureslist);
        }
        private void btnRGFURDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msg = new MSGHelper();
            // The reports are disabled only after the user confirms.
            if (msg.MessageBox(Enums.MessageType.Information, "Are you sure, want to Disable 'CYRAREL Reports'?", "Yes", "No"))
            {
                _rgfhelp.CYRARELDisableUserReport();
            }
        }
        private void btnCYRARELNegEnable_Click(object sender, RoutedEventArgs e)
        {
            _ftsHelp.GetFeaturesViewDataNew(_helper.GetEnumDescription(Enums.TToolColIds.CYRARELNegStk), "Negative Stock Validation");
        }

        private void btnCYRARELNegDisable_Click(object sender, RoutedEventArgs e)
        {
            MSGHelper msg = new MSGHelper();
            // Negative stock validation is disabled only after the user confirms.
            if (msg.MessageBox(Enums.MessageType.Information, "Are you sure, want to Disable 'Negative Stock Validation'?", "Yes", "No"))
            {
                _rgfhelp.CYRARELNegativeStockDisable();
            }
        }
        private void btnCYRARELGenPendingsEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELGenPendingsReportsEnable();
        }

        /// <summary>
        /// In each enable/disable pair below, both calls use the same first string, and the second
        /// string is the caption shown. Enable also passes "CYRAREL".
        /// </summary>
        private void btnWSPEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnableWSP", "WSP", "CYRAREL");
        }

        private void btnWSPDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnableWSP", "WSP");
        }

        private void btnTokenEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnableToken", "Token", "CYRAREL");
        }

        private void btnTokenDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnableToken", "Token");
        }

        private void btnExpiryDateEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnableExpiryDate", "ExpiryDate", "CYRAREL");
        }

        private void btnExpiryDateDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnableExpiryDate", "ExpiryDate");
        }

        private void btnEnableAgentAndTransporter_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnableAgentAndTransporter", "Agent And Transporter", "CYRAREL");
        }

        private void btnDisableAgentAndTransporter_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnableAgentAndTransporter", "Agent And Transporter");
        }
        private void btnOSPEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnableOSP", "OSP", "CYRAREL");
        }

        private void btnOSPDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnableOSP", "OSP");
        }
        private void btnEnablePartyWiseBarcodePriceTypeEnable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureEnable("EnablePartyWiseBarcodePriceType", "Enable Party Wise Barcode Price Type", "CYRAREL");
        }

        private void btnEnablePartyWiseBarcodePriceTypeDisable_Click(object sender, RoutedEventArgs e)
        {
            _rgfhelp.CYRARELFeatureDisable("EnablePartyWiseBarcodePriceType", "Enable Party Wise Barcode Price Type");
        }
    }
}
