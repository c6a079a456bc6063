/*
 * Builds an employee header layout with one General tab at Tab0 and five columns. It differs from
 * the other single-tab designs in two ways: it places a branch zone column between code and
 * description, and it leaves WPOrientation at its default. The tab descriptor is appended after
 * the columns, and configData is returned.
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
    public struct PayrollEmployess
    {
        /// <summary>
        /// This field is stored by the constructor and not read by GetSystemDefinedColumns.
        /// </summary>
        IFContextMenu _icontextMenu;
        public PayrollEmployess(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var hfd = new MstHFD
            {
                RowDefinitions = 0,
                address = FTabs.Tab0.ToString(),
                TabItemName = "General",
                SPMargin = new Thickness(5),
            };
            // Positions are Name 1, ParentGroup 2, Code 3, BranchZone 4 and Description 5.
            int position = 0;
            configData.HeaderColsList.Add(new FIMstName(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstBranchZone(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hfd.address).colData);

            // The descriptor is added after its columns, which carry its Tab0 address string.
            configData.HfdList.Add(hfd);
            return configData;
        }

    }
}
