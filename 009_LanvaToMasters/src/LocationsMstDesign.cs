/*
 * Builds the General tab for a locations master. Five columns are numbered 1 to 5 by a
 * prefix-incremented counter, each is tagged with the tabGeneral address, and all are appended to
 * HeaderColsList. A branch column sits between the parent group and the code. The tab descriptor
 * is then added to HfdList, and configData is returned as the same object.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
namespace LanvaTo.Masters
{
    public struct LocationsMstDesign
    {
        IFContextMenu _icontextMenu;

        public LocationsMstDesign(IFContextMenu contextMenu)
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
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            // The branch column takes 3, pushing code to 4 and description to 5.
            configData.HeaderColsList.Add(new MSTBranch(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            configData.HfdList.Add(mh);
            return configData;
        }
    }
}
