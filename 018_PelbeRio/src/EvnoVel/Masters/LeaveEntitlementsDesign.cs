/*
 * Defines the leave entitlement master's layout. It appends one General header tab with the four
 * shared master columns, and one body grid that pairs a leave type with a number of days. The
 * grid's Delete item uses the context menu given to the constructor.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
namespace EvnoVel.Masters;

public struct LeaveEntitlementsDesign
{
    IFContextMenu _icontextMenu;
    public LeaveEntitlementsDesign(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {
        
        MstHFD _mstHFD = new MstHFD();
        // General uses 1 here, where the other layouts give General 0.
        _mstHFD.RowDefinitions = 1;
        _mstHFD.address = FTabs.General.ToString();
        _mstHFD.TabItemName = "General";
        _mstHFD.SPMargin = new Thickness(5);
        // Name, ParentGroup, Code and Description get orders 1 to 4, and only ParentGroup receives
        // masterTypeId.
        int columnOrder = 0;
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD.address).colData);
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD.address, masterTypeId).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD.address).colData);
        configData.HfdList.Add(_mstHFD);

        MstBFD _mstBFD1 = new MstBFD();
        _mstBFD1.RowDefinitions = 1;
        // This grid sets ColSpan to 2 instead of setting ColumnDefinitions as some other grids do.
        _mstBFD1.ColSpan = 2;
        _mstBFD1.TabName = "Leave Types";
        _mstBFD1.address = FTabs.BFDHidden.ToString();
        _mstBFD1._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD1.RequiredDefaultRow = 1;
        int columnOrder1 = 0;
        // LeaveType gets order 1 and NoOfDays gets order 2 in the grid's own bodyColsList.
        _mstBFD1.bodyColsList.Add(new PRBFDLeaveType(columnOrder1 = columnOrder1 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRBFDNoOfDays(columnOrder1 = columnOrder1 + 1, _mstBFD1.address).colData);
        configData.BfdList.Add(_mstBFD1);

        return configData;
    }

}
