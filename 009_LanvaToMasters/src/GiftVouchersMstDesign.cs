/*
 * Builds the General tab for a gift vouchers master. Five columns, numbered 1 to 5 by a
 * prefix-incremented counter and tagged with the tabGeneral address, are appended to
 * configData.HeaderColsList, with GVValidation last. The descriptor is then added to HfdList, and
 * the same configData instance is returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
//ADD System Defined TabItems
namespace LanvaTo.Masters
{
    public struct GiftVouchersMstDesign
    {
        IFContextMenu _icontextMenu;

        public GiftVouchersMstDesign(IFContextMenu contextMenu)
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
            // masterTypeId is passed only to the parent group column, number 2.
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            // GVValidation takes 5. There is no voucher series column, so it follows directly
            // after description.
            configData.HeaderColsList.Add(new GVValidation(++s, mh.address).colData);
            
            configData.HfdList.Add(mh);
            return configData;
        }
    }
}
