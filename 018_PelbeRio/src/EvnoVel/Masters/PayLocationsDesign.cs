/*
 * Supplies the pay locations master's fixed header layout: a single vertical General tab at Tab0
 * with six columns. The columns are numbered 1 to 6 in the order they are added. The caller passes
 * in the configuration to fill and gets the same object back, with the columns and then the tab
 * descriptor appended.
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
    public struct PayLocationsDesign
    {
        /// <summary>
        /// This field is kept from construction, but GetSystemDefinedColumns does not read it here.
        /// </summary>
        IFContextMenu _icontextMenu;
        public PayLocationsDesign(IFContextMenu contextMenu)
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
            // The prefix increment makes the first position 1: Name 1, ParentGroup 2, Code 3,
            // Description 4, PayrollColumns 5, ApplicableBranch 6.
            int position = 0;
            hfd.WPOrientation= Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstName(++position, hfd.address).colData);
            // masterTypeId reaches only the parent group column.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, hfd.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstPayrollColumns(++position, hfd.address).colData);
            configData.HeaderColsList.Add(new PRMstApplicableBranch(++position, hfd.address).colData);
            // The tab descriptor is appended after its columns. Each column carries the same Tab0
            // address string as this descriptor.
            configData.HfdList.Add(hfd);
            return configData;
        }

    }
}
