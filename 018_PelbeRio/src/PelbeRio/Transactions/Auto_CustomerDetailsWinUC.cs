/*
 * Shows a customer's details in a popup window built from a designer column layout, and hands the
 * filled layout back to the caller's row. The constructor builds the layout, applies the user's
 * role settings, puts the customer Id into the header as AccountId, and fills the header from a
 * stored procedure. It then creates the window. When showpopUp is false, the data is still loaded
 * and stored on the row, but no window is shown. The row's CustomerDetails entry holds the
 * configuration object and is assigned again when OK is clicked.
 */
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using ENums = CalroVio.Enums;

namespace PelbeRio.Transactions
{
    public class Auto_CustomerDetailsWinUC : FusilBaseTrans, ENums.IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid;
        long _customerId;
        public MSGHelper _msgh;
        FI_TransDesigner.TransData.FTransDynamicData _rowData;
        bool _showpopUp;
        public Auto_CustomerDetailsWinUC(long customerId, FI_TransDesigner.TransData.FTransDynamicData rowData, bool showpopUp)
        {
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _rowData = rowData;
            _showpopUp = showpopUp;
            _customerId = customerId;

            Auto_CustomerDetailsDesignWinUC T_CustomerDetailsDesignWinUC = new Auto_CustomerDetailsDesignWinUC(this);
            _configData = T_CustomerDetailsDesignWinUC.GetCustomerDetailsCols();

            // ApplyConfiguration needs a non-null functionality list, so an empty one is put in
            // place when the design supplies none.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new System.Collections.Generic.List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData>();
            }
            _configData = new FI_TransDesigner.Helpers.FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(ENums.FOtherTabs.TransactionsConfigF), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // AccountId must be in the header before GetCustomerDetials runs, because the stored
            // procedure is given the whole header data.
            _configData._headerData.AddMemberToDict(
    AutoTransCols.AccountId.ToString(), ENums.FDataTypes.CMID.ToString(), customerId);

            GetCustomerDetials();

            cwin = new CustomWindow(mainGrid, "", "Close", "Customer Details", false, this);

            // The window grows to fit its content but stays 200 pixels smaller than the primary
            // screen in each direction.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.Loaded += Cwin_Loaded;
            // The details are stored on the row right away, so a caller that never shows the popup
            // still gets them. Clicking OK stores them again and closes the window.
            cwin._ButtonOkClickEvent += (sender, e) => { btnOk_Click(sender, e, rowData); }; rowData.AssignKeyValue(AutoTransCols.CustomerDetails.ToString(), _configData);
            if (showpopUp)
            {
                // ShowDialog blocks, so the constructor returns only after the window is closed.
                cwin.ShowDialog();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e,FI_TransDesigner.TransData.FTransDynamicData _rowData)
        {
            cwin.OKClicked = true;
           
            _rowData.AssignKeyValue(AutoTransCols.CustomerDetails.ToString(), _configData);

            cwin.Close();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void GetCustomerDetials()
        {
            // A customer Id of zero or less skips the lookup and leaves the header as designed.
            if (_customerId > 0)
            {
                var P_Result = new FI_TransDesigner.Helpers.LandevelTransProcess().GetResultBySP(ENums.SPName.spGetCustomerDetailsByCustomer.ToString(), _configData._headerData);
                if (P_Result != null && P_Result.Rows.Count > 0)
                {
                    // Only the first result row is used. Each column is copied into the header key
                    // that has the same name.
                    for (int i = 0; i < P_Result.Columns.Count; i++)
                    {
                        string ConfigKey = P_Result.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(ConfigKey, P_Result.Rows[0][ConfigKey]);
                    }
                }
            }
        }

        public void GetConfigData(object sender)
        {
            // When the configuration is saved, the window is closed and a new instance is built
            // with the same customer, row and popup flag. The details are then reloaded under the
            // new layout.
            if (new FI_TransDesigner.Helpers.FConfigHelper().AssignSubWindowConfiguration(ENums.FOtherTabs.TransactionsConfigF, _configData, this))
            {
                cwin.Close();
                // After the configuration is applied, this opens a new customer window.
                new Auto_CustomerDetailsWinUC(_customerId, _rowData, _showpopUp);
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Both the configuration button and the restore button get a fresh, unconfigured
            // layout from the design class.
            Auto_CustomerDetailsDesignWinUC T_CustomerDetailsDesignWinUC = new Auto_CustomerDetailsDesignWinUC(this);
            return T_CustomerDetailsDesignWinUC.GetCustomerDetailsCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            Auto_CustomerDetailsDesignWinUC T_CustomerDetailsDesignWinUC = new Auto_CustomerDetailsDesignWinUC(this);
            return T_CustomerDetailsDesignWinUC.GetCustomerDetailsCols();
        }
    }
}
