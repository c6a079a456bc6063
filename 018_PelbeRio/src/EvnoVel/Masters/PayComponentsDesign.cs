/*
 * Defines the pay component master's layout as one large General header tab and one "Slabs" body
 * grid. General stacks the four shared master columns, then nine component settings covering type,
 * basis, formula, sequence and attendance type. All 13 columns go into the shared HeaderColsList
 * with orders 1 to 13. The Slabs grid holds minimum, maximum and limit amounts in its own column
 * list, with a Delete item bound to the stored context menu.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters;

public struct PayComponentsDesign
{
    /// <summary>
    /// Read only for the Slabs grid's Delete item; it is null if the struct was
    /// default-constructed.
    /// </summary>
    IFContextMenu _icontextMenu;
    public PayComponentsDesign(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {
        MstHFD _mstHFD1 = new MstHFD();
        _mstHFD1.RowDefinitions = 0;
        _mstHFD1.address = FTabs.General.ToString();
        _mstHFD1.TabItemName = "General";
        _mstHFD1.SPMargin = new Thickness(5);
        // WPOrientation is set here before the counter, unlike the other layouts, which is
        // harmless because neither value depends on the other.
        _mstHFD1.WPOrientation = Orientation.Vertical;
        int columnOrder = 0;
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD1.address, masterTypeId).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // The component-specific columns continue General's counter, starting at order 5.
        configData.HeaderColsList.Add(new PRMstPayComponentType(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstBasis(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstBasisType(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstComponents(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // DefineFromula, BaseFormula and BaseFormulaWithId take orders 9, 10 and 11.
        configData.HeaderColsList.Add(new PRMstDefineFromula(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstBaseFormula(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstBaseFormulaWithId(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new PRMstSequence(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // The last General column, order 13.
        configData.HeaderColsList.Add(new PCAttendanceType(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HfdList.Add(_mstHFD1);

        // ColumnDefinitions is not set, so MstBFD's default applies. The grid shares the BFDHidden
        // address.
        MstBFD _mstBFD1 = new MstBFD();
        _mstBFD1.RowDefinitions = 1;
        _mstBFD1.TabName = "Slabs";
        _mstBFD1.address = FTabs.BFDHidden.ToString();
        _mstBFD1._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD1.RequiredDefaultRow = 1;
        int columnOrder1 = 0;
        // MinAmount, MaxAmount and MaxLimit get orders 1, 2 and 3 within the grid.
        _mstBFD1.bodyColsList.Add(new PRMstMinAmount(columnOrder1 = columnOrder1 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRMstMaxAmount(columnOrder1 = columnOrder1 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRMstMaxLimit(columnOrder1 = columnOrder1 + 1, _mstBFD1.address).colData);
        configData.BfdList.Add(_mstBFD1);
        
        // Returns configData with one tab added to HfdList and one grid added to BfdList.
        return configData;
    }

}
