/*
 * Builds the General tab for a financial year master. Columns are numbered 1 to 11 by a
 * prefix-incremented counter and tagged with the tabGeneral address. The tab is the only one in
 * these designs that sets WPOrientation to Vertical. The name, parent group, code and description
 * columns are held in variables so their Width can be set to 200. The date, stock value and
 * voucher series columns are added with their defaults. All columns go into HeaderColsList, then
 * the descriptor goes into HfdList, and configData is returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
namespace LanvaTo.Masters
{
    public struct FinancialYearMstDesign
    {
        IFContextMenu _icontextMenu;
        public FinancialYearMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            // Vertical orientation is set only here among these master designs.
            var mh = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabGeneral.ToString(),
                TabItemName = "General",
                WPOrientation = System.Windows.Controls.Orientation.Vertical,
                SPMargin = new System.Windows.Thickness(5)
            };
            int s = 0;
            // Name, group, code and description get Width 200 and take sequence numbers 1 to 4.
            var name = new FIMstName(++s, mh.address).colData;
            name.Width = 200;
            configData.HeaderColsList.Add(name);
            var group = new FIMstParentGroup(++s, mh.address,masterTypeId).colData;
            group.Width = 200;
            configData.HeaderColsList.Add(group);
            // This master uses PCode as its code column instead of the FIMstCode column used
            // elsewhere.
            var pcode = new PCode(++s, mh.address).colData;
            configData.HeaderColsList.Add(pcode);
            pcode.Width = 200;

            var desc = new FIMstDescription(++s, mh.address).colData;
            configData.HeaderColsList.Add(desc);
            desc.Width = 200;
            // The remaining columns follow from 5: from date 5, to date 6, opening stock 7,
            // closing stock 8, voucher series 9, then the enable flag and its label at 10 and 11.
            configData.HeaderColsList.Add(new MstFinYrFromDate(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstFinYrToDate(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstFinYrOpeningStockVal(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstFinYrClosingStockVal(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstFinYrVoucherSeries(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstEnableFinVSwithDefaultVSforallTransactions(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstEnableFinVSwithDefaultVSLabel(++s, mh.address).colData);
          
            configData.HfdList.Add(mh);
            return configData;
        }
    }
}
