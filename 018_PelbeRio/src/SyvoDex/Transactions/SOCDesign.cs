/*
 * Builds the screen layout for the "SOC" voucher series. GetSystemDefinedColumns takes an
 * FTransFeaturesData, adds grid row and column sizes, three header groups and one body grid, and
 * returns the same object. Header columns are numbered by one running counter across the Header,
 * Summary (H1) and other-info (H0) groups. Each body column's number is its position in the body
 * list. Some columns appear only when session or feature flags are set, or when the integration
 * check on _zraHelp passes. The context-menu handler given to the constructor goes to the body's
 * two delete menu items, and Functionality returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TellaDex.Helpers;
using System.Windows.Controls.Primitives;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using ZenviRex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using static CalroVio.Enums.Enums;
using static FI_Acc_TouchLib.Transactions.Models.AccERPTransHelper;
using MessageBox = System.Windows.MessageBox;

namespace SyvoDex.Transactions
{
    public class SOCDesign
    {
        ZRAHelper _zraHelp;
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        /// <summary>
        /// The as cast yields null instead of throwing when obj does not implement IFContextMenu.
        /// The field is read only when the two body menu items are built in
        /// GetSystemDefinedColumns.
        /// </summary>
        public SOCDesign(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Nothing on configData is cleared; every list is only appended to. Entries already
            // present stay ahead of these, and calling this twice on the same object adds every
            // entry twice.
            configData.DefaultVS = "SOC";
            #region Design Data

            ////table1
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            // Row heights 40 and 60 sum to 100. The header groups set RowDefinitions 0 and the
            // body grid sets 1, which matches these two Row numbers.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });

            ////table2
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            // Widths 70 and 30 also sum to 100. The Header group sets ColumnDefinitions 0 and the
            // Summary group 1, while the body grid later sets ColSpan 2.
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            #endregion

            #region Header

            // The address is the FTabs.Header name as a string. Every header column built with
            // configHeader.address is tied to this group through that string.
            HFD configHeader = new HFD(0)
                               {
                                   GBName = "Header",
                                   RowDefinitions = 0,
                                   ColumnDefinitions = 0,
                                   address = FTabs.Header.ToString()

                               };
            // i is pre-incremented before each column, so numbering starts at 1: date 1, time 2,
            // branch 3, location 4, and so on up to FCopyVNoFill at 28. The Summary and other-info
            // groups continue from there instead of restarting.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, configHeader.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The extra columns are built from the address and from i, which is 3 here. This
                // call does not advance i, so FILocation gets 4 whether this branch runs or not.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(configHeader.address, i));
            }
            configData.HeaderColsList.Add(new FILocation(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++i, configHeader.address).colData);
            // FIAccount receives false and the int value of the SundryDebitors group. The contra
            // account below is built the same way, with the caption "Sales A/C" and the
            // SalesAccounts group.
            configData.HeaderColsList.Add(new FIAccount(++i, configHeader.address, false, Convert.ToInt32(MstTypeGroups.SundryDebitors)).colData);

            //Customer Details
            configData.HeaderColsList.Add(new FI_PartyAdd1(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++i, configHeader.address).colData);


            configData.HeaderColsList.Add(new FIContraAccount(++i, configHeader.address, false, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccounts)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++i, configHeader.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, configHeader.address).colData);

            configData.HeaderColsList.Add(new AccERPReason(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, configHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, configHeader.address).colData);

            ////footerGridHeader
            HFD headerFooter = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H1.ToString()
            };
            // The Summary columns keep the shared counter: bill value before roundoff 29, roundoff
            // type 30, roundoff 31 and bill value 32.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, headerFooter.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, headerFooter.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, headerFooter.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, headerFooter.address).colData);

            //Other Info
            HFD headerFillcolumn = new HFD(0)
                                   {
                                       address = FTabs.H0.ToString()
                                   };
            // AccInclusive takes 33 and passes true. If DocumentStatus is false, no attachment
            // column is added, and the last two columns take 34 and 35 instead of 35 and 36.
            configData.HeaderColsList.Add(new AccInclusive(++i, headerFillcolumn.address, true).colData);
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, headerFillcolumn.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++i, headerFillcolumn.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++i, headerFillcolumn.address).colData);

            #endregion

            #region Body
            // The body grid's address is the FTabs.Body name. Both menu items and every body
            // column copy that address.
            var footerdesign = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
            };
            // Both menu items get the constructor's handler, which can be null, and the body
            // address. Only the second sets a Header, so the first keeps whatever caption
            // CustomMenuItem gives it.
            var deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete") { address = footerdesign.address };
            var deleteIvalidRowsMenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = footerdesign.address, Header = "Delete Invalid Rows" };

            // The array is sized for exactly these two items, so a third item would need a larger
            // array.
            footerdesign._menuItemsList = new CustomMenuItem[2];
            footerdesign._menuItemsList[0] = deleteMenuItem;
            footerdesign._menuItemsList[1] = deleteIvalidRowsMenuItem;
            footerdesign.RowDefinitions = 1;
            // ColSpan 2 matches the two column entries added to DesignList above.
            footerdesign.ColSpan = 2;
            // Each body column is numbered with bodyColsList.Count, read just before its own Add,
            // so the numbers are zero-based positions. Product is 0 and base unit 1; with
            // multi-units on, AccBUnitId is 2 and AccBCF 3, which moves FIProductHSN from 2 to 4.
            footerdesign.bodyColsList.Add(new FIProduct(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIBaseUnit(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                footerdesign.bodyColsList.Add(new AccBUnitId(footerdesign.bodyColsList.Count, footerdesign.address).colData);
                footerdesign.bodyColsList.Add(new AccBCF(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            }
            footerdesign.bodyColsList.Add(new FIProductHSN(footerdesign.bodyColsList.Count, footerdesign.address, false).colData);
            footerdesign.bodyColsList.Add(new FPendingVNo(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FPendingVNoDate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FPendingRefBillNo(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FPendingRefBillDate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FPendingQty(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FPendingBalanceQty(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIQty(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                // Quantity in base unit follows FIQty only when multi-units are on, the same flag
                // that adds the unit and conversion columns. Every later column shifts by one when
                // it is present.
                footerdesign.bodyColsList.Add(new AccBQtyInBase(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            }
            footerdesign.bodyColsList.Add(new AccERPNLC(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccGross(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIMRP(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIMRPAmount(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIDiscRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIDisc(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIAddlDiscRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIAddlDisc(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccGMD(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIAV(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FICGSTRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccCGST(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FISGSTRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccSGST(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FIIGSTRate(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccIGST(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new AccNet(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            footerdesign.bodyColsList.Add(new FINarration(footerdesign.bodyColsList.Count, footerdesign.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // AddZRAInCCColumns gets the body list itself, after FINarration has been added,
                // together with the address. The columns it returns are appended at the end.
                footerdesign.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(footerdesign.address, footerdesign.bodyColsList));
            }
            // The body grid is registered in BfdList before any header group is added to HfdList.
            configData.BfdList.Add(footerdesign);

            #endregion

            // The groups go into HfdList in the order other-info, Header, Summary, which is not
            // the order in which they were built.
            configData.HfdList.Add(headerFillcolumn);
            configData.HfdList.Add(configHeader);
            configData.HfdList.Add(headerFooter);
            return configData;
        }
        /// <summary>
        /// No screen-level entries are created, so the list comes back empty whatever configData
        /// holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFuncData = new List<ScreenLevelFunctionalityData>();

            int i = configData.HfdList.Count;
            int j = configData.BfdList.Count;
            return screenLevelFuncData;
        }

    }
}
