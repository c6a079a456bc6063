/*
 * Adds the GSTIN lookup fields, from legal name through e-invoice status, to configData's header
 * columns and registers one General tab that holds them. Every column is placed in that tab's
 * address, and the values are set on the configData passed in, which is returned.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct SearchGSTINDesignUC
    {
        /// <summary>
        /// Set by the constructor but not read in this struct.
        /// </summary>
        IFContextMenu _icontextMenu;
        public SearchGSTINDesignUC(IFContextMenu contextMenu)
        {
            this._icontextMenu = contextMenu;
        }

        /// <summary>
        /// The prefix ++col numbers the columns from 1, so legal name gets 1, trade name 2, and
        /// e-invoice status, the thirteenth, gets 13. Reordering the lines changes the positions.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            MstHFD hfdMfb = new MstHFD(0);
            hfdMfb.RowDefinitions = (int)FTabs.General;
            hfdMfb.address = FTabs.General.ToString();
            hfdMfb.TabItemName = "General";
            hfdMfb.SPMargin = new Thickness(5);
            // Stacks the tab's fields vertically.
            hfdMfb.WPOrientation = Orientation.Vertical;
            int col = 0;
            configData.HeaderColsList.Add(new GSTINLegalNameofBusiness(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINTradeName(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINGST(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINConstitutionofBusiness(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINTaxpayerType(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINStatus(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINAddress1(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINAddress2(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINAddress3(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINCity(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINState(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINPincode(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new GSTINEInvStatus(++col, hfdMfb.address).colData);
            // The tab is added after its columns, and it is the only entry this method adds to
            // HfdList.
            configData.HfdList.Add(hfdMfb);
            return configData;
        }
    }
}
