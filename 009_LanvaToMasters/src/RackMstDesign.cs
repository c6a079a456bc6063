/*
 * Describes the rack master screen as a single General header tab holding name, parent group, rack
 * type, code and description, each given width 200. When EFRIS validation passes, the code column
 * narrows to 145 and an EFRIS search column is inserted after it, so the description moves from
 * number 5 to 6. No grid is built here.
 */
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;

namespace LanvaTo.Masters
{
    public struct RackMstDesign
    {
        IFContextMenu _icontextMenu;
        public RackMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD tabGeneral = new MstHFD(0);
            tabGeneral.RowDefinitions = 0;
            tabGeneral.address = CalroVio.Enums.FTabs.General.ToString();
            tabGeneral.TabItemName = "General";
            tabGeneral.SPMargin = new Thickness(5);

            var sn = 0;

            // Widths are set on each column's data right after it is taken from its helper.
            FMstColumnPropertiesData colFIMstName = new FIMstName(++sn, tabGeneral.address).colData;
            colFIMstName.Width = 200;
            configData.HeaderColsList.Add(colFIMstName);

            FMstColumnPropertiesData colFIMstParentGroup = new FIMstParentGroup(++sn, tabGeneral.address,masterTypeId).colData;
            colFIMstParentGroup.Width = 200;
            configData.HeaderColsList.Add(colFIMstParentGroup);

            // Rack type sits between parent group and code, taking number 3. No other master
            // design here uses this column.
            FMstColumnPropertiesData colPRackType = new PRackType(++sn, tabGeneral.address).colData;
            colPRackType.Width = 200;
            configData.HeaderColsList.Add(colPRackType);

            FMstColumnPropertiesData colPCode = new PCode(++sn, tabGeneral.address).colData;
            configData.HeaderColsList.Add(colPCode);
            colPCode.Width = 200;

            ZRAHelper _zra = new ZRAHelper();
            if (_zra.EFRISValidation())
            {
                colPCode.Width = 145;
                configData.HeaderColsList.Add(new EFRISSearch(++sn, tabGeneral.address).colData);
            }

            FMstColumnPropertiesData colPDescription = new FIMstDescription(++sn, tabGeneral.address).colData;
            configData.HeaderColsList.Add(colPDescription);
            colPDescription.Width = 200;

            configData.HfdList.Add(tabGeneral);
            return configData;
        }
        #endregion Design System Defined

    }
}
