/*
 * Describes the salesman master screen as two header tabs. General holds name, parent group,
 * voucher series text, code, description and commission, numbered 1 to 6. Web Login Info holds
 * login name and password, numbered 1 and 2. The second tab reuses the Preferences address, so its
 * columns are bound to that address while its caption reads Web Login Info. No grids are built.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct SalesManMstDesign
    {
        IFContextMenu _icontextMenu;
        public SalesManMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            #region Tabpage_General
            //Header Tab General
            MstHFD _generalHfd = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.General.ToString(),
                
                TabItemName = "General",
                SPMargin = new Thickness(5),
            };

            var sn = 0;
            configData.HeaderColsList.Add(new FIMstName(++sn, _generalHfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++sn, _generalHfd.address, masterTypeId).colData);
            //Header-ZenviRex.Helpers
            configData.HeaderColsList.Add(new MstVoucherseriestext(++sn, _generalHfd.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++sn, _generalHfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++sn, _generalHfd.address).colData);
            //Header-Sepcial
            configData.HeaderColsList.Add(new MstCommission(++sn, _generalHfd.address).colData);

            configData.HfdList.Add(_generalHfd);

            #endregion Tabpage_General

            #region Tabpage_LoginInfo
            //Header
            MstHFD _webLogInfoHfd = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.Preferences.ToString(),
                TabItemName = "Web Login Info",
                SPMargin = new Thickness(5),
            };

            // The counter restarts because each tab numbers its own columns from 1.
            sn = 0;
            //Header
            configData.HeaderColsList.Add(new MstLoginName(++sn, _webLogInfoHfd.address).colData);
            configData.HeaderColsList.Add(new MstLoginPassword(++sn, _webLogInfoHfd.address).colData);
            // This tab is registered after General, so the login tab follows it in HfdList.
            configData.HfdList.Add(_webLogInfoHfd);
            #endregion Tabpage_LoginInfo

            return configData;
        }
        #endregion Design System Defined
    }
}
