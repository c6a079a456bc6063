/*
 * Fills the FMstFeaturesData it is given with a master-data screen layout and returns it. It adds
 * width entries 25 and 75, one header tab with eleven controls, and one grid with ten columns and
 * two context-menu items. The constructor keeps its argument as an IFContextMenu, and
 * GetSystemDefinedColumns passes that object to each menu item. Every header control and grid
 * column is created with a running position number and the address of the tab or grid it belongs
 * to.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Views.MastersProperties
{
    public struct LandevelAssignMstDesign
    {
        /// <summary>
        /// Menu handler shared by each context-menu item this struct creates; it is null when the
        /// constructor's argument does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        public LandevelAssignMstDesign(object obj)
        {
            // The as cast gives null instead of throwing when obj is not an IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // The two widths, 25 and 75, add up to 100 and are recorded for layout columns 0 and
            // 1.
            configData.DesignList.Add(new MstConfigDesignData() { Col = 0, ColWidth = 25 });
            configData.DesignList.Add(new MstConfigDesignData() { Col = 1, ColWidth = 75 });
            #region HEADER  
            MstHFD mstHFD = new MstHFD(0);
            mstHFD.ColumnDefinitions = 0;
            // The screen's handlers take header controls by an address starting with "H" (header tab
            // H1).
            mstHFD.address = FTabs.H1.ToString();
            mstHFD.TabItemName = "General";
            mstHFD.SPMargin = new Thickness(5);
            // Pre-increment numbers the header controls from 1 in the order they are added:
            // FIMstHMenuItemId gets 1 and FIMstClear gets 11.
            int index = 0;
            configData.HeaderColsList.Add(new FIMstHMenuItemId(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHModule(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHSubModule(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHMasterId(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHMstType(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHCaption(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHPosition(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new MstIsHidden(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstSave(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstUpdate(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstClear(++index, mstHFD.address).colData);
            configData.HfdList.Add(mstHFD);
            #endregion



            #region BODY

            MstBFD mstBFD = new MstBFD(0);
            // The screen looks its grid up by this address.
            mstBFD.address = FTabs.FIMstToolMaster.ToString();
            // Both menu items carry the same handler object and differ only in Header.
            mstBFD._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Modify",
                _ifContextmenu = _icontextMenu
            });
            mstBFD._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            // Passes 0 to the filter-row setter, where the other two designs in this document pass
            // 1.
            mstBFD.SetShowFilterRow(0);
            mstBFD.ColumnDefinitions = 1;
            mstBFD.RequiredFooter = 0;
            mstBFD.SetGCMinHeight(480);
            // Body columns are also numbered from 1 here through ++index2, running from 1 to 10.
            int index2 = 0;
            mstBFD.bodyColsList.Add(new FIMstMenuItemId(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstModuleId(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstModule(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstSubModuleId(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstSubModule(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstMasterId(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstMstTyepId(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstMstTyep(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstCaption(++index2, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstPosition(++index2, mstBFD.address).colData);
            configData.BfdList.Add(mstBFD);
            #endregion
            #region Footer
            #endregion END


            // The configData passed in is returned with the two width entries, the header tab and
            // the grid appended.
            return configData;
        }
    }
}
