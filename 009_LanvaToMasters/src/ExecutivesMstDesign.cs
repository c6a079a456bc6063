/*
 * Builds the header layout for an executives master as two tabs. The General tab has the common
 * identity columns plus a commission column, numbered 1 to 6. The second tab holds login name and
 * password columns numbered 1 and 2 by a separate counter. Each tab's columns carry that tab's
 * address and are added to HeaderColsList before the tab descriptor is added to HfdList.
 * configData is returned as the same object it came in as.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
namespace LanvaTo.Masters
{
    public struct ExecutivesMstDesign
    {
        IFContextMenu _icontextMenu;
        public ExecutivesMstDesign(IFContextMenu contextMenu)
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
            // The prefix increment gives Name 1 and ParentGroup 2, and places MstCommission last
            // at 6.
            int s = 0;
            configData.HeaderColsList.Add(new FIMstName(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstCommission(++s, mh.address).colData);
            configData.HfdList.Add(mh);

            // Login fields are built under the tabContactInfo address and captioned "Web Login
            // Info".
            var mh1 = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabContactInfo.ToString(),
                TabItemName = "Web Login Info",
                SPMargin = new System.Windows.Thickness(5)
            };
            // The counter restarts for the second tab, so login name is 1 and password is 2.
            int s1 = 0;
            configData.HeaderColsList.Add(new MstLoginName(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstLoginPassword(++s1, mh1.address).colData);
            // The second descriptor follows General in HfdList.
            configData.HfdList.Add(mh1);
            return configData;
        }
    }
}
