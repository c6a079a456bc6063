/*
 * Builds the layout of a notices screen by filling the FTransFeaturesData it receives and
 * returning the same object. The layout has a two-row, two-column grid, a vertical main header and
 * a small horizontal H1 group with the loan number and an add control. It also has one body tab of
 * loan rows that spans both columns and has a Delete context item. Every list is appended to, not
 * replaced. Functionality defines no screen-level rules and returns an empty list whatever it is
 * given.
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
    public struct Soc_NoticesDesignUC
    {
        private IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public Soc_NoticesDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The cast gives null when obj is not an IFContextMenu, and that value is handed to
            // the Delete item on the body tab.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "NTS";
            // Row heights are 40 and 60, and column widths are 60 and 40.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 60 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 0, ColWidth = 60 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Col = 1, ColWidth = 40 });
            configData.HeaderLabelWidth = 120;
            HFD headerData = new HFD(0);
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            headerData.ColumnDefinitions = 0;
            // The main header has row 0 and column 0 and lays its fields out vertically.
            headerData.address = FTabs.Header.ToString();
            headerData.TOrientation = Orientation.Vertical;
            int g = 0;

            // The date column gets index 1 and a width argument of 200.
            configData.HeaderColsList.Add(new Soc_Date(g += 1, headerData.address, 200).colData);
            // The branch index comes from the list's current count, not from g. On a list that was
            // empty on entry the count is 1, the same number the date got. With earlier entries it
            // is larger. g stays at 1, so the loan account column below still gets 2.
            configData.HeaderColsList.Add(new Soc_Branch(configData.HeaderColsList.Count(), headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_NoticeLoanAccId(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_NoticeLoanTypeId(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_InterestType(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_NoticeTypeId(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_AgeDays(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_AuctionDate(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(g += 1, headerData.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(g += 1, headerData.address).colData);
            // Remarks gets width 200 and is shown because IsHidden is set to false. It is numbered
            // 12, and NoticeView follows as 13.
            var remarks1 = new Soc_FIRemarks(g += 1, headerData.address, 200).colData;
            remarks1.IsHidden = false;
            configData.HeaderColsList.Add(remarks1);
            configData.HeaderColsList.Add(new Soc_NoticeView(g += 1, headerData.address).colData);
            configData.HfdList.Add(headerData);
            // The second header group (H1) holds only the loan number and the add control, in
            // row 0, column 1.
            HFD headerData2 = new HFD(0);
            headerData2.RowDefinitions = 0;
            headerData2.ColumnDefinitions = 1;
            headerData2.address = FTabs.H1.ToString();
            headerData2.TOrientation = Orientation.Horizontal;
            int g2 = 0;
            configData.HeaderColsList.Add(new Soc_NoticeLoanNo(g2 += 1, headerData2.address).colData);
            configData.HeaderColsList.Add(new Soc_NoticeAdd(g2 += 1, headerData2.address).colData);
            configData.HfdList.Add(headerData2);
            //body - Notices
            BFD bodyD = new BFD(1);
            bodyD.TabName = "Notice(One Time)";
            bodyD.RequiredFooter = 1;
            // The body tab is in row 1 and spans both grid columns through ColSpan 2.
            bodyD.address = FTabs.Body.ToString();
            bodyD.RowDefinitions = 1;
            bodyD.ColSpan = 2;
            // The Delete item is tagged with the Body address of this tab.
            var ic = new CustomMenuItem(_icontextMenu, "Delete");
            ic.address = bodyD.address;
            bodyD._menuItemsList = new CustomMenuItem[]
            {
                ic
            };
            // b is never advanced, so every body column is built with index 0 and only its
            // position in bodyColsList separates it from the others.
            int b = 0;
            bodyD.bodyColsList.Add(new Soc_LoanNo(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_NoticeMemberId(b, bodyD.address).colData); bodyD.bodyColsList.Add(new Soc_NoticeMemberName(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_NoticeLoanAmount(b, bodyD.address).colData);
            
            // Interest rate and tenure get their Width set to 80 after construction, before they
            // are added. The actual EMI date column below gets 100 the same way.
            var y = new Soc_NPInterestRate(b, bodyD.address).colData;
            y.Width = 80;
            bodyD.bodyColsList.Add(y);
            var t = new Soc_NPTenure(b, bodyD.address).colData;
            t.Width = 80; 
            bodyD.bodyColsList.Add(t);
            bodyD.bodyColsList.Add(new Soc_NoticeBalPrinciple(b, bodyD.address).colData); 
            bodyD.bodyColsList.Add(new Soc_BDueDate(b, bodyD.address).colData);
            bodyD.bodyColsList.Add(new Soc_LastPaidDate(b, bodyD.address).colData); bodyD.bodyColsList.Add(new Soc_BAgeDays(b, bodyD.address).colData);
           
            bodyD.bodyColsList.Add(new Soc_EMIPending(b, bodyD.address).colData);
            
             var r = new Soc_NPActualEMIDate(b, bodyD.address).colData;
            r.Width =100;
            bodyD.bodyColsList.Add(r);
            configData.BfdList.Add(bodyD);
            return configData;
        }

        /// <summary>
        /// Always returns a new empty list and does not read configData.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
