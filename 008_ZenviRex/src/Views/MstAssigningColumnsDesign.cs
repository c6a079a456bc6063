/*
 * Fills a FMstFeaturesData with the fixed layout of the screen that assigns columns to master
 * types. It adds two design columns, one header tab whose fields include master type, column, tab
 * name, position, width and Save, Update and Clear entries, and one body grid of assigned columns
 * whose context menu offers Modify and Delete. The struct keeps only the context-menu handler
 * passed to its constructor and hands it to both menu items.
 */
using DevExpress.Mvvm.Native;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using ZenviRex.Views.MastersProperties;
using System.Windows;

namespace ZenviRex.Views
{
    public struct MstAssigningColumnsDesign
    {
        private IFContextMenu _icontextMenu;
        public MstAssigningColumnsDesign(object obj)
        {
            // The as cast gives null when obj does not implement IFContextMenu; the menu items
            // then carry a null handler.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Getting Details Of Current Screen Design
        /// </summary>
        /// <returns></returns>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // Two design columns, indexes 0 and 1, with widths 30 and 70.
            configData.DesignList.Add(new MstConfigDesignData() { Col = 0, ColWidth = 30 });
            configData.DesignList.Add(new MstConfigDesignData() { Col = 1, ColWidth = 70 });
            var hmst = new MstHFD(0);
            hmst.ColumnDefinitions =0;
            hmst.address = CalroVio.Enums.FTabs.Header.ToString();
            hmst.TabItemName = "Create Master Type";
            hmst.SPMargin = new Thickness(5);
            // index = index + 1 inside each argument increments before the call, so the eight
            // header fields get positions 1 to 8 in the order they are added.
            int index = 0;
            configData.HeaderColsList.Add(new FIMstHMstType(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FMstColumns(index = index + 1, hmst.address).colData);

            configData.HeaderColsList.Add(new FIMstTabName(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FIMstPosition(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FIMstWidth(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FIMstSave(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FIMstUpdate(index = index + 1, hmst.address).colData);
            configData.HeaderColsList.Add(new FIMstClear(index = index + 1, hmst.address).colData);
            // The header tab is added after its columns; those columns are tied to it through
            // hmst.address.
            configData.HfdList.Add(hmst);


            var mAssignedCols = new MstBFD(0);
            mAssignedCols.address = CalroVio.Enums.FTabs.Body.ToString();
            // Menu items are listed with Modify first, then Delete.
            mAssignedCols._customMenuItemsList.Add(new CustomSettings() { Header = "Modify", _ifContextmenu = _icontextMenu });
            mAssignedCols._customMenuItemsList.Add(new CustomSettings() { Header = "Delete", _ifContextmenu = _icontextMenu });
            mAssignedCols.ColumnDefinitions = 1;
            mAssignedCols.SetShowFilterRow(1);
            mAssignedCols.RequiredFooter = 0;
            mAssignedCols.SetGCMinHeight(480);
            // bIndex++ increments after its value is used, so the five body columns get positions
            // 0 to 4, unlike the header fields, which start at 1.
            int bIndex = 0;
            mAssignedCols.bodyColsList.Add(new BFDAssColHMstType(bIndex++, mAssignedCols.address).colData);
            mAssignedCols.bodyColsList.Add(new BFDColumns(bIndex++, mAssignedCols.address).colData);

            mAssignedCols.bodyColsList.Add(new BFDTabName(bIndex++, mAssignedCols.address).colData);
            mAssignedCols.bodyColsList.Add(new BFDPosition(bIndex++, mAssignedCols.address).colData);
            mAssignedCols.bodyColsList.Add(new BFDWidth(bIndex++, mAssignedCols.address).colData);
            configData.BfdList.Add(mAssignedCols);
            return configData;
        }
    }
}
