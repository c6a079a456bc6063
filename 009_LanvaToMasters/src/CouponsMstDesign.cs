/*
 * Builds the coupon master's entry layout: one vertical "General" tab whose header holds the name,
 * parent group, age-in-days, coupon value and minimum-sale-to-redeem columns, all added to the
 * config object the caller passes in.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Views;
using LanvaTo.CouponsMaster;
using FI_SessionLib.Constants;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct CouponsMstDesign
    {

        #region --Private Member Variables--
        /// <summary>
        /// Context menu handed in by the screen-config switch, which casts the owning control with
        /// "as", so this is null when that control does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        #endregion

        #region --Public Constructor--
        public CouponsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #endregion

        #region --Column Names--

        /// <summary>
        /// Changes and returns the same configData instance. Each `count += 1` yields the new
        /// value, so the columns get positions 1 to 5 in the order they are added, and moving a
        /// line reorders them. All columns share the tab's address, and the tab descriptor is
        /// appended after its columns.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfd = new MstHFD(0);
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.General.ToString();
            hfd.TabItemName = "General";
            hfd.SPMargin = new Thickness(5);
            int count = 0;
            hfd.WPOrientation = System.Windows.Controls.Orientation.Vertical;

            configData.HeaderColsList.Add(new FIMstName(count += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(count += 1, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstCouponAgeDays(count += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new MstCouponValue(count += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new MstCouponMinSalevalToRedeem(count += 1, hfd.address).colData);
            configData.HfdList.Add(hfd);

            return configData;
        }
        #endregion
    }
}
