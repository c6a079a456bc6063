/*
 * Defines the holiday list master's layout using the same pattern as the other master designs. Two
 * header tabs (General and Weekly Holidays) are appended to HfdList, with their columns in the
 * shared HeaderColsList. Three body grids (weekly holiday data, public holidays and bulk holidays)
 * are appended to BfdList. Each grid gets its own column list and a Delete item bound to the
 * stored context menu. Column orders start at 1 within each tab or grid.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters;

public struct HolidayListsDesign
{
    /// <summary>
    /// Passed to the Delete item of all three body grids. A default-constructed struct leaves it
    /// null.
    /// </summary>
    IFContextMenu _icontextMenu;
    public HolidayListsDesign(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    /// <summary>
    /// Adds 13 header columns over 2 tabs and 11 body columns over 3 grids, then returns
    /// configData. masterTypeId reaches only FIMstParentGroup.
    /// </summary>
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {

        MstHFD _mstHFD1 = new MstHFD();
        _mstHFD1.RowDefinitions = 0;
        _mstHFD1.address = FTabs.General.ToString();
        _mstHFD1.TabItemName = "General";
        _mstHFD1.SPMargin = new Thickness(5);
        int columnOrder = 0;
        _mstHFD1.WPOrientation = Orientation.Vertical;
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD1.address, masterTypeId).colData);
        // PayRollYear sits third on General, so Code and Description move to orders 4 and 5,
        // instead of the 3 and 4 they have in the employee layout.
        configData.HeaderColsList.Add(new PRMstPayRollYear(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HfdList.Add(_mstHFD1);

        MstHFD _mstHFD2 = new MstHFD();
        _mstHFD2.RowDefinitions = 1;
        _mstHFD2.address = FTabs.WeeklyHolidays.ToString();
        _mstHFD2.TabItemName = "Weekly Holidays";
        _mstHFD2.SPMargin = new Thickness(5);
        int columnOrder1 = 0;
        _mstHFD2.WPOrientation = Orientation.Vertical;
        // The year comes first, so the days run from Sunday at order 2 to Saturday at order 8.
        configData.HeaderColsList.Add(new PRMstWeeklyPayRollYear(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstSunday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstMonday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstTuesday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstWednesday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstThursday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstFriday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstSaturday(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HfdList.Add(_mstHFD2);

        // All three grids in this method share the BFDHidden address and are told apart only by
        // their position in BfdList and their TabName.
        MstBFD _mstBFD1 = new MstBFD();
        _mstBFD1.RowDefinitions = 1;
        _mstBFD1.ColumnDefinitions = 1;
        _mstBFD1.TabName = " Weekly Holidays Data";
        _mstBFD1.address = FTabs.BFDHidden.ToString();
        _mstBFD1._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD1.RequiredDefaultRow = 1;
        int columnOrder6 = 0;
        // Date, Day, Enable and Description get orders 1 to 4.
        _mstBFD1.bodyColsList.Add(new PRBFDDate(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRBFDDay(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRBFDEnable(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRBFDDescription(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        configData.BfdList.Add(_mstBFD1);

        // Unlike the first grid, this one and the bulk grid leave ColumnDefinitions at MstBFD's
        // default.
        MstBFD _mstBFD2 = new MstBFD();
        _mstBFD2.RowDefinitions = 1;
        _mstBFD2.TabName = "Public Holidays";
        _mstBFD2.address = FTabs.BFDHidden.ToString();
        _mstBFD2._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD2.RequiredDefaultRow = 1;
        int columnOrder7 = 0;
        _mstBFD2.bodyColsList.Add(new PRBFDHolidayName(columnOrder7 = columnOrder7 + 1, _mstBFD2.address).colData);
        _mstBFD2.bodyColsList.Add(new PRBFDPublicDate(columnOrder7 = columnOrder7 + 1, _mstBFD2.address).colData);
        _mstBFD2.bodyColsList.Add(new PRBFDPublicDay(columnOrder7 = columnOrder7 + 1, _mstBFD2.address).colData);
        _mstBFD2.bodyColsList.Add(new PRBFDPublicDescription(columnOrder7 = columnOrder7 + 1, _mstBFD2.address).colData);
        configData.BfdList.Add(_mstBFD2);

        MstBFD _mstBFD3 = new MstBFD();
        _mstBFD3.RowDefinitions = 1;
        _mstBFD3.TabName = "Bulk Holidays";
        _mstBFD3.address = FTabs.BFDHidden.ToString();
        _mstBFD3._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD3.RequiredDefaultRow = 1;
        int columnOrder8 = 0;
        // The bulk grid has three columns: FromDate, ToDate and BulkDescription, with orders 1 to
        // 3.
        _mstBFD3.bodyColsList.Add(new PRBFDFromDate(columnOrder8 = columnOrder8 + 1, _mstBFD3.address).colData);
        _mstBFD3.bodyColsList.Add(new PRBFDToDate(columnOrder8 = columnOrder8 + 1, _mstBFD3.address).colData);
        _mstBFD3.bodyColsList.Add(new PRBFDBulkDescription(columnOrder8 = columnOrder8 + 1, _mstBFD3.address).colData);
        configData.BfdList.Add(_mstBFD3);

        // configData leaves with 2 tabs added to HfdList and 3 grids added to BfdList.
        return configData;
    }

}
