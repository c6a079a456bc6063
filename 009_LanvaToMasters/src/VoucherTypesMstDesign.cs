/*
 * Adds the voucher type master's header fields to configData in one General tab and registers that
 * tab. A voucher series text field sits between parent group and code, alongside the common name,
 * code and description fields.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using CalroVio.Enums;
using LanvaTo.Masters.MstColumns;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct VoucherTypesMstDesign
    {
        IFContextMenu _icontextMenu;
        public VoucherTypesMstDesign(IFContextMenu contextMenu)
        {
            this._icontextMenu = contextMenu;
        }

        /// <summary>
        /// The prefix ++col gives name 1, parent group 2, voucher series 3, code 4 and description
        /// 5. masterTypeId is passed only to the parent group column.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfdMfb = new MstHFD(0);
            hfdMfb.RowDefinitions = (int)FTabs.General;
            hfdMfb.address = FTabs.General.ToString();
            hfdMfb.TabItemName = "General";
            hfdMfb.SPMargin = new Thickness(5);
            int col = 0;

            configData.HeaderColsList.Add(new FIMstName(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++col, hfdMfb.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++col, hfdMfb.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++col, hfdMfb.address).colData);
            configData.HfdList.Add(hfdMfb);
            return configData;
        }
    }
}
