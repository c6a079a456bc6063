/*
 * Defines the pay component type master's layout as two header tabs and no body grids. General
 * holds the four shared master columns, and Properties holds five component-type settings. All
 * nine columns go into the shared HeaderColsList, tied to their tab by address, with orders
 * restarting at 1 on each tab. Both tabs set a vertical WPOrientation.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters;

public struct PayComponentTypesDesign
{
    IFContextMenu _icontextMenu;
    public PayComponentTypesDesign(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {
        MstHFD _mstHFD1 = new MstHFD();

        // General gets 0, while Properties below gets 1.
        _mstHFD1.RowDefinitions = 0;
        _mstHFD1.address = FTabs.General.ToString();
        _mstHFD1.TabItemName = "General";
        _mstHFD1.SPMargin = new Thickness(5);
        int columnOrder = 0;
        _mstHFD1.WPOrientation = Orientation.Vertical;
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // The only column here that receives masterTypeId.
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD1.address, masterTypeId).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD1.address).colData);

        configData.HfdList.Add(_mstHFD1);

        MstHFD _mstHFD2 = new MstHFD();
        _mstHFD2.RowDefinitions = 1;
        // Properties has its own address, so its columns stay separate from General's even though
        // both use orders starting at 1.
        _mstHFD2.address = FTabs.Properties.ToString();
        _mstHFD2.TabItemName = "Properties";
        _mstHFD2.SPMargin = new Thickness(5);
        _mstHFD2.WPOrientation = Orientation.Vertical;
        int columnOrder1 = 0;
        // ComponentType, TimeDependant, RoundOffType, Monetary and PCTDescription take orders 1 to
        // 5.
        configData.HeaderColsList.Add(new PRMstComponentType(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstTimeDependant(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstRoundOffType(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstMonetary(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstPCTDescription(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HfdList.Add(_mstHFD2);

        // Adds two entries to HfdList and none to BfdList.
        return configData;
    }

}
