/*
 * Builds the payroll years master's header layout: one vertical General tab at Tab0. It holds the
 * four common columns followed by start date, end date and base days. Columns get positions 1 to 7
 * in the order they are added. The tab descriptor is then appended, and configData is returned.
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
    public struct PayrollYearsDesign
    {
        /// <summary>
        /// This field is stored by the constructor and not read by GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        public PayrollYearsDesign(IFContextMenu contextMenu)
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
            // Positions run Name 1, ParentGroup 2, Code 3, Description 4, StartDate 5, EndDate 6,
            // BaseDays 7.
            int position = 0;
            hfd.WPOrientation= Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++position, hfd.address).colData);
            // masterTypeId reaches only the parent group column.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstStartDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstEndDate(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBaseDays(++position, hfd.address).colData);
            // Orientation was set before this point, so the descriptor is vertical when it enters
            // HfdList.
            configData.HfdList.Add(hfd);
            return configData;
        }

    }
}
