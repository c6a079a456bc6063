/*
 * Builds a new transaction features object for a customer details window. It holds two design rows
 * of height 40, a General group on H0 with four columns, and a Delivery Address group on H1 with
 * six. The context menu is stored but neither method reads it, and GetSalesLedgerFunctionality
 * always returns an empty list.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public struct Auto_CustomerDetailsDesignWinUC
    {
        IFContextMenu _iContextMenu;
        public Auto_CustomerDetailsDesignWinUC(object iContextMenu)
        {
            // The as cast stores null for an argument that is not an IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetCustomerDetailsCols()
        {
            var configData = new FTransFeaturesData(0);

            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 40 });
            HFD HFD = new HFD(0);
            HFD.GBName = "General";
            HFD.RowDefinitions = 0;
            HFD.address = FTabs.H0.ToString();
            // Positions start from 1 in each group, so the General columns run 1 to 4.
            int position = 0;
            configData.HeaderColsList.Add(new AutoSr_Add1(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_Add2(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_City(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_Email(++position, HFD.address).colData);
            configData.HfdList.Add(HFD);

            HFD = new HFD(0);
            HFD.GBName = "Delivery Address";
            HFD.RowDefinitions = 1;
            HFD.address = FTabs.H1.ToString();
            // Reset so the Delivery Address columns take positions 1 to 6.
            position = 0;
            configData.HeaderColsList.Add(new AutoSr_DelAdd1(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_DelAdd2(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_DelCity(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_DelMobileNo(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_DelAltMobileNo(++position, HFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_DelEmail(++position, HFD.address).colData);
            configData.HfdList.Add(HFD);

            return configData;
        }
        /// <summary>
        /// Ignores configData and returns a new empty list on each call.
        /// </summary>
        internal List<TransData.ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<TransData.ScreenLevelFunctionalityData>();
        }
    }
}
