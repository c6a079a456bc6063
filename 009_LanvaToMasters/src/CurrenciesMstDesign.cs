/*
 * Builds the General tab for a currencies master. It has the common name, parent group, voucher
 * series, code and description columns plus a currency symbol and a currency country column,
 * numbered 1 to 7 by a prefix-incremented counter. Every column carries the tabGeneral address.
 * Columns go into HeaderColsList, the descriptor goes into HfdList afterwards, and configData is
 * returned as the same object that was passed in.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
//ADD System Defined TabItems
namespace LanvaTo.Masters
{
    public struct CurrenciesMstDesign
    {
        IFContextMenu _icontextMenu;

        public CurrenciesMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var mh = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabGeneral.ToString(),
                TabItemName = "General",
                SPMargin = new System.Windows.Thickness(5)
            };
            int s = 0;
            configData.HeaderColsList.Add(new FIMstName(++s, mh.address).colData);

            // masterTypeId is passed only to the parent group column.
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            // The currency-specific columns follow the shared ones, so the symbol takes 6 and the
            // country takes 7.
            configData.HeaderColsList.Add(new MstCurrencySymbol(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstCurrencyCountry(++s, mh.address).colData);
            configData.HfdList.Add(mh);
            return configData;
        }
    }
}
