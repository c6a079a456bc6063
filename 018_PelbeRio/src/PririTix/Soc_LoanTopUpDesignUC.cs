/*
 * Builds the layout of a loan top-up screen by filling the FTransFeaturesData it is given. The
 * layout has a three-row, three-column grid, a main header, an ornaments summary group (H2) and a
 * deposits summary group (H3). It also adds three body tabs: ornaments (B1), old deposits (B2) and
 * new deposits (B3). GetSystemDefinedColumns only appends to the lists it receives, so calling it
 * twice on the same object adds every entry twice. Functionality reads HfdList to attach two
 * pending rules to the first header group, so it must run after the layout is built or it returns
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Windows.Controls;
using PririTix.Helpers;

namespace PririTix
{
    /// <summary>
    /// Holds the context menu and menu data passed in by the caller; being a struct, each copy
    /// carries its own two fields.
    /// </summary>
    public struct Soc_LoanTopUpDesignUC
    {
        private IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public Soc_LoanTopUpDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The "as" cast gives null when obj does not implement IFContextMenu, and that value
            // is what the Delete item on the New Deposits tab is built with.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        /// <summary>
        /// Changes configData in place and returns that same object. The order of the Add calls
        /// sets the final order of the groups: Header, H2, H3 in HfdList and B1, B2, B3 in BfdList,
        /// after any entries already there.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "LT";
            // Row heights are 30, 40 and 30, and column widths are 70, 2 and 30, so column 1 is
            // only 2 wide and nearly all width goes to columns 0 and 2.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 40 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 2});
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 2, ColWidth = 30 });
            configData.HeaderLabelWidth = 110;
            HFD headerData = new HFD(0);
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            // The main header has row 0 and spans all three columns.
            headerData.ColSpan = 3;
            headerData.address = FTabs.Header.ToString();
            // Because g += 1 increments before use, the first header column (date) gets 1 and the
            // thirteenth (remarks) gets 13.
            int g = 0;

            configData.HeaderColsList.Add(new FIDate(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanAccNo(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanMemberId(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanMemberName(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanAcc(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanSubtypeId(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_Tenure(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(g += 1, headerData.address).colData);

            configData.HfdList.Add(headerData);
            //body - Ornaments
            BFD bodyD = new BFD(1);
            bodyD.TabName = "Ornaments";
            bodyD.RequiredFooter = 1;
            bodyD.address = FTabs.B1.ToString();
            bodyD.RowDefinitions = 1;
            bodyD.ColumnDefinitions = 0;
            // The ornaments tab is in row 1, column 0, and spans three rows.
            bodyD.RowSpan = 3;
            // b is never advanced, so all four ornament columns are built with index 0 and differ
            // only by their position in bodyColsList.
            int b = 0;
            bodyD.bodyColsList.Add(new Soc_OrnamentName(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_LoanGrossWeight(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_LoanNetWeight(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_Release(b, bodyD.address).colData);
            configData.BfdList.Add(bodyD);

            HFD header2d = new HFD(0);
            header2d.GBName = "Ornaments Summary";
            header2d.address = FTabs.H2.ToString();
            header2d.RowDefinitions = 1;
            // This group is placed at row 1, column 2, beside the ornaments tab in column 0.
            header2d.ColumnDefinitions = 2;
            // Summary fields still go into HeaderColsList. The address (H2) decides which
            // panel shows them, not the list they are stored in.
            int c = 0;
            // Numbering restarts at 1 here, so the six summary columns are numbered 1 to 6 and are
            // told apart from header columns 1 to 6 only by the H2 address.
            configData.HeaderColsList.Add(new Soc_LoanSumNetWeight(c += 1, header2d.address).colData);
            configData.HeaderColsList.Add(new Soc_RatePerGram(c += 1, header2d.address).colData);
            configData.HeaderColsList.Add(new Soc_ActualValue(c += 1, header2d.address).colData);
            configData.HeaderColsList.Add(new Soc_LedgerBalance(c += 1, header2d.address).colData);
            configData.HeaderColsList.Add(new Soc_NetValue(c += 1, header2d.address).colData);
            configData.HeaderColsList.Add(new Soc_SanctionedValue(c += 1, header2d.address).colData);
            configData.HfdList.Add(header2d);

            // deposits -body2  
            BFD bodyD2 = new BFD(1);
            bodyD2.TabName = "Old Deposits";
            bodyD2.address = FTabs.B2.ToString();
            bodyD2.RowDefinitions = 1;
            bodyD2.ColumnDefinitions = 0;
            // As on the ornaments tab, all three old-deposit columns get index 0. Soc_Release is
            // built again with the B2 address, as a separate column from the one on B1.
            int bi2 = 0;
            bodyD2.bodyColsList.Add(new Soc_LDepositNo(bi2, bodyD2.address).colData);
            bodyD2.bodyColsList.Add(new Soc_LAmount(bi2, bodyD2.address).colData);
            bodyD2.bodyColsList.Add(new Soc_Release(bi2, bodyD2.address).colData);
            configData.BfdList.Add(bodyD2);


            BFD bodyD3 = new BFD(1);
            bodyD3.TabName = "New Deposits";
            bodyD3.address = FTabs.B3.ToString();
            bodyD3.RowDefinitions = 1;
            bodyD3.ColumnDefinitions = 0;
            // Of the three tabs, only this one sets RequiredDefaultRow, clears CheckBody and
            // carries the Delete context item, which is tagged with the B3 address.
            bodyD3.RequiredDefaultRow = 1;
            var ic = new CustomMenuItem(_icontextMenu, "Delete");
            ic.address = bodyD3.address;
            bodyD3._menuItemsList = new CustomMenuItem[]
            {
                ic
            };
            bodyD3.CheckBody = false;
            int bi3 = 0;
            // Unlike the other two tabs, these two columns are numbered 1 and 2.
            bodyD3.bodyColsList.Add(new Soc_NewDepositNo(bi3 += 1, bodyD3.address).colData);
            bodyD3.bodyColsList.Add(new Soc_NewDepositValue(bi3 += 1, bodyD3.address).colData);
            configData.BfdList.Add(bodyD3);

            // The deposit summary is addressed to H3 so it stays apart from the ornament
            // summary on H2.
            HFD header3d = new HFD(0);
            header3d.GBName = "Deposits Summary";
            header3d.address = FTabs.H3.ToString();
            header3d.RowDefinitions = 1;
            header3d.ColumnDefinitions = 2;
            int i = 0;
            // The four deposit summary columns are numbered 1 to 4 under the H3 address.
            configData.HeaderColsList.Add(new Soc_DepActualValue(i += 1, header3d.address).colData);
            configData.HeaderColsList.Add(new Soc_DepLedgerBalance(i += 1, header3d.address).colData);
            configData.HeaderColsList.Add(new Soc_DepNetValue(i += 1, header3d.address).colData);
            configData.HeaderColsList.Add(new Soc_DepSanctionedValue(i += 1, header3d.address).colData);

            configData.HfdList.Add(header3d);


            return configData;
        }
        /// <summary>
        /// Returns an empty list when HfdList is empty, for example when called before
        /// GetSystemDefinedColumns. Otherwise it returns one functionality entry placed at the
        /// address of HfdList[0], which is Header when the layout was built on an empty config.
        /// That entry holds two pending rules.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> data = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData slflist = new ScreenLevelFunctionalityData(0);
                // First rule, for DSanctionedValue: it is scoped by BranchId and LoanAccId,
                // applies where DSanctionedValue equals "0", is tracked by LoanSeriesNo, takes its
                // value from the same DSanctionedValue column and has type Add.
                TransPendingsData slpItem = new TransPendingsData(0);
                slpItem.PendingBranch = FCols.BranchId.ToString();
                slpItem.PendingBase = SocERPCols.LoanAccId.ToString();
                slpItem.Key = SocLoanCols.DSanctionedValue.ToString();
                slpItem.Condition = FConditions.Equal.ToString();
                slpItem.ConditionValue = "0";
                slpItem.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                slpItem.PendingValue = SocLoanCols.DSanctionedValue.ToString();
                // Convert.ToInt32 stores the underlying integer of the PendingType enum value.
                slpItem.PendingType = Convert.ToInt32(PendingType.Add);
                slflist.address = configData.HfdList[0].address;
                slflist._screenLevelPendingsList.Add(slpItem);
                // Second rule, built the same way for SanctionedValue; the two rules differ only
                // in Key and PendingValue.
                TransPendingsData slpItem2 = new TransPendingsData(0);
                slpItem2.PendingBranch = FCols.BranchId.ToString();
                slpItem2.PendingBase = SocERPCols.LoanAccId.ToString();
                slpItem2.Key = SocLoanCols.SanctionedValue.ToString();
                slpItem2.Condition = FConditions.Equal.ToString();
                slpItem2.ConditionValue = "0";
                slpItem2.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                slpItem2.PendingValue = SocLoanCols.SanctionedValue.ToString();
                slpItem2.PendingType = Convert.ToInt32(PendingType.Add);
                // This sets the address again to the same value as before, so the two rules share
                // one entry at the first header group.
                slflist.address = configData.HfdList[0].address;
                slflist._screenLevelPendingsList.Add(slpItem2);
                data.Add(slflist);
            }
            return data;
        }
    }
}
