/*
 * Builds the pay periods master's header layout: one vertical General tab at Tab0 with nine
 * columns. The four common fields (name, parent group, code, description) come first, followed by
 * periodicity, the from and to dates, PRMstResetBaseDays and PRMstDays. Columns are appended to
 * configData's header list with positions 1 to 9. The tab descriptor is appended last, and the
 * same object is returned.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public struct PayPeriodsDesign
    {
        /// <summary>
        /// This field is stored by the constructor and not read by GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        public PayPeriodsDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var hfd = new MstHFD
            {
                RowDefinitions=0,
                address = FTabs.Tab0.ToString(),
                TabItemName = "General",
                SPMargin = new Thickness(5),
            };
            int position = 0;
            // The orientation is set on the descriptor before the descriptor is added to HfdList.
            hfd.WPOrientation= Orientation.Vertical;
            // Positions run from Name 1 to Days 9, with FromDate at 6, ToDate at 7 and
            // ResetBaseDays at 8.
            configData.HeaderColsList.Add(new FIMstName(++position, hfd.address).colData);
            // masterTypeId reaches only the parent group column.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstPeriodicity(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstFromDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstToDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstResetBaseDays(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstDays(++position, hfd.address).colData);
            configData.HfdList.Add(hfd);
            return configData;
        }

    }
}
