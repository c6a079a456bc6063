/*
 * Appends a two-part master-data layout to the passed FMstFeaturesData and returns it. The layout
 * has width entries 30 and 70, a header tab in which the type-id control is nested under the
 * manual type-id control, and a three-column grid. The grid has a single Modify menu item, which
 * receives the IFContextMenu kept by the constructor.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Views.MastersProperties
{
    public struct LandevelCreateMstTypeDesign
    {
        IFContextMenu _icontextMenu;
        public LandevelCreateMstTypeDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            configData.DesignList.Add(new MstConfigDesignData() { Col = 0, ColWidth = 30 });
            configData.DesignList.Add(new MstConfigDesignData() { Col = 1, ColWidth = 70 });
            #region HEADER  
            MstHFD mstHFD = new MstHFD(0);
            mstHFD.ColumnDefinitions = 0;
            // The screen's handlers take header controls by an address starting with "H" (header tab
            // H1).
            mstHFD.address = FTabs.H1.ToString();
            mstHFD.TabItemName = "General";
            mstHFD.SPMargin = new Thickness(5);
            int index = 0;
            // Pre-increment numbers the header from 1; the linked FIMstHTypeId takes 4 even though
            // it is not added to HeaderColsList, so FIMstSave gets 5 and FIMstClear gets 7.
            configData.HeaderColsList.Add(new FIMstHMasterId(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstHTypeName(++index, mstHFD.address).colData);
            // The linked column is attached to config before config joins the header list, so it
            // reaches HeaderColsList only through config's LinkedColumnsList.
            FMstColumnPropertiesData config = new FIMstManualTypeId(++index, mstHFD.address).colData;
            config.LinkedColumnsList.Add(new FIMstHTypeId(++index, mstHFD.address, true).colData);
            configData.HeaderColsList.Add(config);
            configData.HeaderColsList.Add(new FIMstSave(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstUpdate(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstClear(++index, mstHFD.address).colData);
            configData.HfdList.Add(mstHFD);
            #endregion



            #region BODY
            MstBFD mstBFD = new MstBFD(0);
            // The screen looks its grid up by this address.
            mstBFD.address = FTabs.MstType.ToString();
            mstBFD._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Modify",
                _ifContextmenu = _icontextMenu
            });
            mstBFD.ColumnDefinitions = 1;
            mstBFD.SetShowFilterRow(1);
            mstBFD.RequiredFooter = 0;
            mstBFD.SetGCMinHeight(480);
            // Post-increment numbers these body columns from 0, giving 0, 1 and 2, while the
            // header controls count from 1.
            int index2 = 0;
            mstBFD.bodyColsList.Add(new FIMstMasterId(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstTypeName(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new FIMstTypeId(index2++, mstBFD.address).colData);
            configData.BfdList.Add(mstBFD);
            #endregion
            #region Footer
            #endregion END

            return configData;
        }
    }
}
