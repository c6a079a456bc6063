/*
 * Defines the leave type master's layout as a single General header tab. Its columns are the four
 * shared master columns followed by two leave-specific flags. No body grid is built, so BfdList
 * gets nothing from this method.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;

namespace EvnoVel.Masters;

public struct LeaveTypesDesing
{
    IFContextMenu _icontextMenu;
    public LeaveTypesDesing(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {
        MstHFD _mstHFD1 = new MstHFD();
        // Uses 0, like General in most of the other layouts.
        _mstHFD1.RowDefinitions = 0;
        _mstHFD1.address = FTabs.General.ToString();
        _mstHFD1.TabItemName = "General";
        _mstHFD1.SPMargin = new Thickness(5);
        int columnOrder = 0;
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD1.address, masterTypeId).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // Encashable and CarryForward follow the shared columns with orders 5 and 6, on the same
        // General address.
        configData.HeaderColsList.Add(new PRMstEncashable(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstCarryForward(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HfdList.Add(_mstHFD1);

        // Returns configData with one tab added to HfdList and six columns added to
        // HeaderColsList.
        return configData;
    }
}
