/*
 * Fills the passed FMstFeaturesData with a column-definition layout: width entries 30 and 70, a
 * header tab of twelve numbered controls, and a nine-column grid. Three of the header controls sit
 * in other controls' LinkedColumnsList rather than directly in HeaderColsList. The grid has a
 * Modify context-menu item that receives the IFContextMenu kept by the constructor. Each control
 * and column gets a running position and the address of its tab or grid, and the method returns
 * the same configData.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Views.MastersProperties
{
    public struct MstColumnCreationDesign
    {
        IFContextMenu _icontextMenu;
        public MstColumnCreationDesign(object obj)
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
            mstHFD.TabItemName = "Create Master Type";
            mstHFD.SPMargin = new Thickness(5);
            // Of the three designs in this document, only this one sets WPOrientation, here to
            // Vertical.
            mstHFD.WPOrientation = Orientation.Vertical;
            // Numbering runs from 1 to 12 across direct and linked controls: FIMstSysTable is 2
            // with links 3 and 4, FIMstColDataType is 6 with link 7, and FIMstClear is 12.
            int index = 0;
            configData.HeaderColsList.Add(new FIMstColumnName(++index, mstHFD.address).colData);
            // Both links are added before config is placed in HeaderColsList, so they reach that
            // list only through config.
            FMstColumnPropertiesData config = new FIMstSysTable(++index, mstHFD.address).colData;
            config.LinkedColumnsList.Add(new FIMstComboTable(++index, mstHFD.address).colData);
            config.LinkedColumnsList.Add(new FIMstSysTableColumn(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(config);
            configData.HeaderColsList.Add(new FIMstNonPostingColumn(++index, mstHFD.address).colData);
            FMstColumnPropertiesData config1 = new FIMstColDataType(++index, mstHFD.address).colData;
            config1.LinkedColumnsList.Add(new FIMstHMstType(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(config1);
            configData.HeaderColsList.Add(new FIMstColumnType(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstEventType(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstSave(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstUpdate(++index, mstHFD.address).colData);
            configData.HeaderColsList.Add(new FIMstClear(++index, mstHFD.address).colData);
            configData.HfdList.Add(mstHFD);
            #endregion



            #region BODY

            MstBFD mstBFD = new MstBFD(0);
            // The grid's address differs from the header's H1, and every body column below is
            // built with this address.
            mstBFD.address = FTabs.TAB_16.ToString();
            mstBFD._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Modify",
                _ifContextmenu = _icontextMenu
            });
            mstBFD.ColumnDefinitions = 1;
            mstBFD.SetShowFilterRow(1);
            mstBFD.RequiredFooter = 0;
            mstBFD.SetGCMinHeight(480);
            // Post-increment gives the nine body columns positions 0 to 8, while the header
            // controls start at 1.
            int index2 = 0;
            mstBFD.bodyColsList.Add(new BFDColumnName(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDColDataType(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDHMstType(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDHTableName(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDHTableColumnName(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDColumnType(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDComboTable(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDNonPostingColumn(index2++, mstBFD.address).colData);
            mstBFD.bodyColsList.Add(new BFDEventType(index2++, mstBFD.address).colData);
            configData.BfdList.Add(mstBFD);
            #endregion
            #region Footer
            #endregion END

            // The appended configData is returned to the caller.
            return configData;
        }
    }
}
