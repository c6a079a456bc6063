/*
 * Builds the General tab for a cash accounts master. Five columns are numbered 1 to 5 by a
 * prefix-incremented counter, each is tagged with the tab's tabGeneral address, and all are
 * appended to configData.HeaderColsList. The tab descriptor then goes into HfdList, and the same
 * configData instance is returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
//ADD System Defined TabItems
namespace LanvaTo.Masters
{
    public struct CashAccountsMstDesign
    {
        IFContextMenu _icontextMenu;

        public CashAccountsMstDesign(IFContextMenu contextMenu)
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

            // masterTypeId reaches the layout only through the parent group column, number 2.
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            // The descriptor is added after its columns, the same order the other master designs
            // use.
            configData.HfdList.Add(mh);
            return configData;
        }
    }
}
