/*
 * Assembles the bank reconciliation screen: a layout of two rows and two columns, a Header group
 * of filter fields, a Summary group of balances, and two body tabs, one for as-at statements and
 * one for previous statements. GetSystemDefinedColumns appends everything to the
 * FTransFeaturesData passed in and returns that same object, so calling it twice adds every entry
 * twice. Each column struct is built with its group's running position counter and address, and
 * only its colData is kept. The two body tabs share most column types but save to different tables
 * through the B2 variants.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using System.Collections.Generic;
using System.Linq;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds only the context-menu handler; a default-constructed instance leaves it null, and that
    /// null is then passed to every CustomMenuItem.
    /// </summary>
    public struct FIERPBRSDesign
    {
        IFContextMenu _icontextMenu;
        public FIERPBRSDesign(object obj)
        {
            // The as cast gives null instead of throwing when obj is not an IFContextMenu, so an
            // argument of the wrong type is not caught here and the menu items receive null.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Fills configData in a fixed order: layout rows and columns, Header fields and group,
        /// Summary fields and group, then the two body tabs, with a separate position counter for
        /// each group.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Two rows of height 35 and 65 and two columns of width 55 and 45 form the layout; the
            // groups below set indices into it through RowDefinitions and ColumnDefinitions, and
            // the first tab sets ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 55 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 45 });
            configData.DefaultVS = "BRS";
            // Header group at row 0, column 0, addressed H1; each header field below gets this
            // address to place it in this group.
            var hfd1 = new HFD(0);
            hfd1.GBName = "Header";
            hfd1.address = FTabs.H1.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;
            // i++ hands out 0 to 6, so the check box gets Position 0 and Get gets Position 6.
            var i = 0;
            configData.HeaderColsList.Add(new BRSAsAtDateChecked(i++, hfd1.address).colData);
            configData.HeaderColsList.Add(new BRSAsAtDate(i++, hfd1.address).colData);
            configData.HeaderColsList.Add(new BRSFromDate(i++, hfd1.address).colData);
            configData.HeaderColsList.Add(new BRSToDate(i++, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(i++, hfd1.address).colData);
            // The bank account field is a FinAcc restricted to the BRSAC master-type group and
            // captioned "Bank A/C"; the int cast turns the enum into the id it takes.
            configData.HeaderColsList.Add(new FinAcc(i++, hfd1.address, (int)MstTypeGroups.BRSAC, "Bank A/C").colData);
            configData.HeaderColsList.Add(new BRSGet(i++, hfd1.address).colData);
            // HeaderColsList holds the fields of both header groups, which are told apart only by
            // their address.
            configData.HfdList.Add(hfd1);
            // Summary group at row 0, column 1, addressed H3.
            var hfd2 = new HFD(0);
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 1;
            hfd2.GBName = "Summary";
            hfd2.address = FTabs.H3.ToString();
            // j += 1 increments before use, so Summary positions run from 1 to 6, not from 0 to 5
            // as in the other groups.
            var j = 0;
            configData.HeaderColsList.Add(new BRSBalAsPBooks(j+=1, hfd2.address).colData);
            configData.HeaderColsList.Add(new BRSUnclearedDebits(j += 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new BRSUnclearedCredits(j += 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new BRSPreviousUnclearedDebits(j += 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new BRSPreviousUnclearedCredits(j += 1, hfd2.address).colData);
            configData.HeaderColsList.Add(new BRSBalanceasperBank(j += 1, hfd2.address).colData);
            configData.HfdList.Add(hfd2);
            // First body tab, B1, on row 1 and spanning both columns, with RequiredFooter set to
            // 1.
            var bfd1 = new BFD(1);
            bfd1.TabName = "As At Statements";
            bfd1.RequiredFooter=1;
            bfd1.address = FTabs.B1.ToString();
            // This tab gets two menu items, "Delete" and "DeleteInvalidRows" (shown as "Delete
            // Invalid Rows"), and both carry the tab's address.
            var Menu = new CustomMenuItem(_icontextMenu, "Delete");
            Menu.address = bfd1.address;
            var Menu2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            Menu2.address = bfd1.address;
            Menu2.Header = "Delete Invalid Rows";
            bfd1._menuItemsList = new CustomMenuItem[] { Menu,Menu2 };
            bfd1.RowDefinitions = 1;
            bfd1.ColSpan = 2;
            // The Key is the Status column name, matching the BRSBStatus column added later in
            // this tab.
            bfd1.Key = FinColNames.Status.ToString();
            // k runs from 0 to 13 over fourteen columns; the AgainestTransId, AgainestRNo, Status,
            // ClearDate and LineInfo columns here are the FBRSBody variants.
            var k = 0;
            bfd1.bodyColsList.Add(new BRSDate(k++, bfd1.address,false).colData);
            bfd1.bodyColsList.Add(new BRSBVoucherNo(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSAgainestTransId(k++, bfd1.address).colData);
            // The contra account column gets true here and false in the second tab; that flag is
            // the only difference between the two calls.
            bfd1.bodyColsList.Add(new BRSContraAccount(k++, bfd1.address,true).colData);
            bfd1.bodyColsList.Add(new BRSBDebit(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSBCredit(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSInstrumentType(k++, bfd1.address,false).colData);
            bfd1.bodyColsList.Add(new BRSInstrumentNo(k++, bfd1.address,false).colData);
            bfd1.bodyColsList.Add(new BRSInstrumentDate(k++, bfd1.address,false).colData);
            bfd1.bodyColsList.Add(new BRSInstrumentDetails(k++, bfd1.address,false).colData);
            bfd1.bodyColsList.Add(new BRSBStatus(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSBClearDate(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSBLineInfo(k++, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BRSAgainestRNo(k++, bfd1.address).colData);
            configData.BfdList.Add(bfd1);
            // Second body tab, B2, on row 1 with no ColSpan set and only a "Delete" menu item.
            var bfd2 = new BFD(1);
            bfd2.TabName = "Previous Statements";
            bfd2.RequiredFooter=1;
            bfd2.address = FTabs.B2.ToString();
            var Menu3 = new CustomMenuItem(_icontextMenu, "Delete");
            Menu3.address = bfd2.address;
            bfd2._menuItemsList = new CustomMenuItem[] { Menu3 };
            bfd2.RowDefinitions = 1;
            bfd2.Key = FinColNames.Status.ToString();
            // L runs from 0 to 13 in the same column order as the first tab, with the B2 types for
            // AgainestTransId, Status, ClearDate, LineInfo and AgainestRNo, which map to
            // FBRSBody2.
            var L = 0;
            bfd2.bodyColsList.Add(new BRSDate(L++, bfd2.address, false).colData);
            bfd2.bodyColsList.Add(new BRSBVoucherNo(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSB2AgainestTransId(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSContraAccount(L++, bfd2.address,false).colData);
            bfd2.bodyColsList.Add(new BRSBDebit(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSBCredit(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSInstrumentType(L++, bfd2.address,false).colData);
            bfd2.bodyColsList.Add(new BRSInstrumentNo(L++, bfd2.address,false).colData);
            bfd2.bodyColsList.Add(new BRSInstrumentDate(L++, bfd2.address,false).colData);
            bfd2.bodyColsList.Add(new BRSInstrumentDetails(L++, bfd2.address,false).colData);
            bfd2.bodyColsList.Add(new BRSB2Status(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSB2ClearDate(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSB2LineInfo(L++, bfd2.address).colData);
            bfd2.bodyColsList.Add(new BRSB2AgainestRNo(L++, bfd2.address).colData);
            configData.BfdList.Add(bfd2);
            // Returns the same instance that was passed in, now extended.
            return configData;
        }

        /// <summary>
        /// Returns a new, empty list on every call.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var fun = new List<ScreenLevelFunctionalityData>();
            var cont = configData.BfdList.Count;
            return fun;
        }
    }

}
