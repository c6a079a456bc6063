/*
 * Builds the employee master's screen layout by appending column definitions and tab descriptors
 * to the caller's FMstFeaturesData and handing it back. Eight header tabs (MstHFD) go into HfdList
 * and two body grids (MstBFD) into BfdList. Every header column from every tab shares the single
 * HeaderColsList; a column is linked to its tab only by the address string it is constructed with
 * and by its order within that tab. Body columns go into their own grid's bodyColsList instead.
 * The stored context menu is passed to the Delete item of each body grid. The method adds and
 * never clears, so a second call on the same configData adds everything again.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using EvnoVel.Masters.PayrollColumns;
using System.Windows;
using System.Windows.Controls;

namespace EvnoVel.Masters;

/// <summary>
/// A struct, so default(EmployeesMstDesignUc) or new EmployeesMstDesignUc() skips the constructor
/// and leaves _icontextMenu null; the Delete items built later would then carry a null menu.
/// </summary>
public struct EmployeesMstDesignUc
{
    /// <summary>
    /// Context menu copied into the CustomSettings of each body grid's Delete item; it is read only
    /// when those grids are built.
    /// </summary>
    IFContextMenu _icontextMenu;
    public EmployeesMstDesignUc(IFContextMenu contextMenu)
    {
        _icontextMenu = contextMenu;
    }
    /// <summary>
    /// Runs top to bottom with no branches. For each tab it sets the descriptor's fields,
    /// constructs each column with a fresh 1-based order and the tab's address, reads colData, and
    /// finally adds the descriptor to its list. masterTypeId is passed only to FIMstParentGroup.
    /// The result is 55 header columns across 8 tabs, plus 2 body grids holding 3 and 2 columns.
    /// </summary>
    public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
    {
        MstHFD _mstHFD1 = new MstHFD();

        // General is the only tab here set to 0; every later header tab and body grid uses 1.
        _mstHFD1.RowDefinitions = 0;
        // The address must be assigned before the columns below, because each column constructor
        // reads _mstHFD1.address.
        _mstHFD1.address = FTabs.General.ToString();
        _mstHFD1.TabItemName = "General";
        _mstHFD1.SPMargin = new Thickness(5);
        // Each tab has its own counter starting at 0. Name, ParentGroup, Code and Description
        // therefore get orders 1, 2, 3 and 4.
        int columnOrder = 0;
        _mstHFD1.WPOrientation = Orientation.Vertical;
        // An assignment expression returns the assigned value, so columnOrder = columnOrder + 1
        // raises the counter and passes the new value. The first call passes 1, not 0.
        configData.HeaderColsList.Add(new FIMstName(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        // The only column constructor that receives masterTypeId.
        configData.HeaderColsList.Add(new FIMstParentGroup(columnOrder = columnOrder + 1, _mstHFD1.address, masterTypeId).colData);
        configData.HeaderColsList.Add(new FIMstCode(columnOrder = columnOrder + 1, _mstHFD1.address).colData);
        configData.HeaderColsList.Add(new FIMstDescription(columnOrder = columnOrder + 1, _mstHFD1.address).colData);

        // The tab is added only after its columns. The columns themselves are in HeaderColsList,
        // not inside the MstHFD.
        configData.HfdList.Add(_mstHFD1);

        MstHFD _mstHFD2 = new MstHFD();
        _mstHFD2.RowDefinitions = 1;
        _mstHFD2.address = FTabs.PersonalInfo.ToString();
        _mstHFD2.TabItemName = "Personal Info";
        _mstHFD2.SPMargin = new Thickness(5);
        // The counter restarts, so FirstName also gets order 1, the same as Name on General. Order
        // values repeat across tabs, and only the address tells them apart.
        int columnOrder1 = 0;
        configData.HeaderColsList.Add(new PRMstFirstName(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstLastName(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstEmployeeType(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstDOB(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstFatherName(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstGenderId(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstBloodGroup(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstMartialStatus(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstSpouse(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstNationality(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstResidentialStatus(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstPlaceOfBirth(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        configData.HeaderColsList.Add(new PRMstMobileNo(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);
        // The last Personal Info column, order 14.
        configData.HeaderColsList.Add(new PRMstEmail(columnOrder1 = columnOrder1 + 1, _mstHFD2.address).colData);

        configData.HfdList.Add(_mstHFD2);

        MstHFD _mstHFD3 = new MstHFD();
        _mstHFD3.RowDefinitions = 1;
        _mstHFD3.address = FTabs.Address.ToString();
        _mstHFD3.TabItemName = "Address";
        _mstHFD3.SPMargin = new Thickness(5);
        int columnOrder2 = 0;
        configData.HeaderColsList.Add(new PRMstAddress1(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstAddress2(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstCity(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstState(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstCountry(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstPinCode(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HeaderColsList.Add(new PRMstPhone(columnOrder2 = columnOrder2 + 1, _mstHFD3.address).colData);
        configData.HfdList.Add(_mstHFD3);

        MstHFD _mstHFD4 = new MstHFD();
        _mstHFD4.RowDefinitions = 1;
        _mstHFD4.address = FTabs.Joining.ToString();
        _mstHFD4.TabItemName = "Joining Details";
        _mstHFD4.SPMargin = new Thickness(5);
        int columnOrder3 = 0;
        configData.HeaderColsList.Add(new PRMstJoinedOn(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstConfirmationDate(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstDepartment(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstDesigination(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstStatus(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstProbationPeriod(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HeaderColsList.Add(new PRMstNoticePeriod(columnOrder3 = columnOrder3 + 1, _mstHFD4.address).colData);
        configData.HfdList.Add(_mstHFD4);

        // This grid is built between the Joining and Bank Account tabs but goes into BfdList, so
        // the order of HfdList is unchanged: Joining is still followed directly by Bank Account.
        MstBFD _mstBFD1 = new MstBFD();
        _mstBFD1.RowDefinitions = 1;
        _mstBFD1.ColumnDefinitions = 1;
        _mstBFD1.TabName = "Pay Structure";
        // Pay Structure uses the shared BFDHidden address, while Leaves Structure below uses its
        // own FTabs value.
        _mstBFD1.address = FTabs.BFDHidden.ToString();
        // Gives this grid a Delete menu item tied to the context menu stored by the constructor.
        _mstBFD1._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu});
        _mstBFD1.RequiredDefaultRow = 1;
        int columnOrder6 = 0;
        // Body columns go into this grid's own bodyColsList with their own counter, giving
        // Category, EffectiveFrom and PayStructre the orders 1, 2 and 3.
        _mstBFD1.bodyColsList.Add(new PRMstCategory(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRMstEffectiveFrom(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        _mstBFD1.bodyColsList.Add(new PRMstPayStructre(columnOrder6 = columnOrder6 + 1, _mstBFD1.address).colData);
        configData.BfdList.Add(_mstBFD1);

        MstHFD _mstHFD5 = new MstHFD();
        _mstHFD5.RowDefinitions = 1;
        _mstHFD5.address = FTabs.BankAccount.ToString();
        _mstHFD5.TabItemName = "Bank Account";
        _mstHFD5.SPMargin = new Thickness(5);
        int columnOrder4 = 0;
        configData.HeaderColsList.Add(new PRMstAccountNo(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstAccountName(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstBankName(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstBankBranch(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstIFSCCode(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstMICRCode(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HeaderColsList.Add(new PRMstBranchDetails(columnOrder4 = columnOrder4 + 1, _mstHFD5.address).colData);
        configData.HfdList.Add(_mstHFD5);

        MstHFD _mstHFD6 = new MstHFD();
        _mstHFD6.RowDefinitions = 1;
        _mstHFD6.address = FTabs.ESIAccount.ToString();
        _mstHFD6.TabItemName = "ESI Account";
        _mstHFD6.SPMargin = new Thickness(5);
        // Only General, ESI Account and PF Account set WPOrientation; the other tabs keep whatever
        // MstHFD defaults to.
        _mstHFD6.WPOrientation = Orientation.Vertical;
        int columnOrder5 = 0;
        configData.HeaderColsList.Add(new PRMstNoNeedESI(columnOrder5 = columnOrder5 + 1, _mstHFD6.address).colData);
        configData.HeaderColsList.Add(new PRMstESINO(columnOrder5 = columnOrder5 + 1, _mstHFD6.address).colData);
        configData.HeaderColsList.Add(new PRMstESIName(columnOrder5 = columnOrder5 + 1, _mstHFD6.address).colData);
        configData.HeaderColsList.Add(new PRMstESIDOB(columnOrder5 = columnOrder5 + 1, _mstHFD6.address).colData);
        configData.HeaderColsList.Add(new PRMstESIDetails(columnOrder5 = columnOrder5 + 1, _mstHFD6.address).colData);
        configData.HfdList.Add(_mstHFD6);

        MstHFD _mstHFD7 = new MstHFD();
        _mstHFD7.RowDefinitions = 1;
        _mstHFD7.address = FTabs.PFAccount.ToString();
        _mstHFD7.TabItemName = "PF Account";
        _mstHFD7.SPMargin = new Thickness(5);
        _mstHFD7.WPOrientation = Orientation.Vertical;
        int columnOrder7 = 0;
        configData.HeaderColsList.Add(new PRMstUAN(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HeaderColsList.Add(new PRMstPAN(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HeaderColsList.Add(new PRMstNoNeedPF(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HeaderColsList.Add(new PRMstPFNumber(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HeaderColsList.Add(new PRMstPFJoiningDate(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HeaderColsList.Add(new PRMstfamPFNumber(columnOrder7 = columnOrder7 + 1, _mstHFD7.address).colData);
        configData.HfdList.Add(_mstHFD7);


        MstHFD _mstHFD8 = new MstHFD();
        _mstHFD8.RowDefinitions = 1;
        _mstHFD8.address = FTabs.LWFAccount.ToString();
        _mstHFD8.TabItemName = "LWF Account";
        _mstHFD8.SPMargin = new Thickness(5);
        int columnOrder8 = 0;
        configData.HeaderColsList.Add(new PRMstLWFCateogry(columnOrder8 = columnOrder8 + 1, _mstHFD8.address).colData);
        configData.HeaderColsList.Add(new PRMstLWFPeriodicity(columnOrder8 = columnOrder8 + 1, _mstHFD8.address).colData);
        configData.HeaderColsList.Add(new PRMstLWFEffectivedate(columnOrder8 = columnOrder8 + 1, _mstHFD8.address).colData);
        configData.HeaderColsList.Add(new PRMstLWFPayment(columnOrder8 = columnOrder8 + 1, _mstHFD8.address).colData);
        configData.HeaderColsList.Add(new PRMstLWFOtherDetails(columnOrder8 = columnOrder8 + 1, _mstHFD8.address).colData);
        configData.HfdList.Add(_mstHFD8);

        MstBFD _mstBFD2 = new MstBFD();
        _mstBFD2.RowDefinitions = 1;
        _mstBFD2.ColumnDefinitions = 1;
        _mstBFD2.TabName = "Leaves Structure";
        // Addressed by PRBFDLeaveStructure rather than BFDHidden, so its two columns carry a
        // different address from the Pay Structure columns.
        _mstBFD2.address = FTabs.PRBFDLeaveStructure.ToString();
        _mstBFD2._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
        _mstBFD2.RequiredDefaultRow = 1;

        int columnOrder9 = 0;
        // Orders 1 and 2 within this grid.
        _mstBFD2.bodyColsList.Add(new PRMstLeaveEffectiveFrom(columnOrder9 = columnOrder9 + 1, _mstBFD2.address).colData);
        _mstBFD2.bodyColsList.Add(new PRMstLeaveStructureId(columnOrder9 = columnOrder9 + 1, _mstBFD2.address).colData);

       // BfdList now holds Pay Structure first and Leaves Structure second.
       configData.BfdList.Add(_mstBFD2);

        // Returns the same configData that came in, now extended. Nothing already in its lists is
        // removed or reordered.
        return configData;
    }

}
