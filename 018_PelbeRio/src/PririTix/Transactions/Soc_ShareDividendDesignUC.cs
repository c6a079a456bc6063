/*
 * Describes the share dividend screen and its ledger posting. GetSystemDefinedColumns fills a
 * features object with two layout rows, one header group of seventeen fields and one body grid of
 * fifteen columns with a Delete context menu. Functionality turns header values into a single
 * ledger line. Functionality only produces an entry when HfdList already holds a group, so
 * GetSystemDefinedColumns must be called on the same configData first.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PririTix.Helpers;
using System.Windows.Controls;
using FI_SessionLib.Constants;

namespace PririTix.Transactions
{
    public struct Soc_ShareDividendDesignUC
    {
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        /// <summary>
        /// The first argument is cast with "as", so an object that does not implement IFContextMenu
        /// leaves _icontextMenu null. That null value is then given to the Delete menu item.
        /// </summary>
        public Soc_ShareDividendDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SD";
            // Layout row 0 is 30 units high and row 1 is 70.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 30,
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 70,
            });

            configData.HeaderLabelWidth = 100;
            HFD hfd = new HFD(0);
            #region HeaderData

            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.H.ToString();
            hfd.TOrientation = Orientation.Vertical;
            // columnIndex is pre-incremented, so the header fields are numbered 1 to 17 in the
            // order they are added. Inserting a field renumbers every field after it.
            int columnIndex = 0;
            configData.HeaderColsList.Add(new Soc_Date(++columnIndex, hfd.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_FinancialYear(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_FinancialYearFromDate(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_FinancialYearToDate(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DividendPer(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DividendAccount(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_ToAccount(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_view(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DeleteMul(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_SDHNetDividend(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(++columnIndex, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++columnIndex, hfd.address).colData);
            //Remarks
            TransColumnPropertiesData RowData = new Soc_FIRemarks(++columnIndex, hfd.address, 200).colData;
            RowData.IsHidden = false;
            configData.HeaderColsList.Add(RowData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++columnIndex, hfd.address).colData);

            #endregion

            #region BodyData


            BFD bfd = new BFD(1);
            bfd.TabName = "Body";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            bfd.RowDefinitions = 1;
            // The Delete item is tied to the body address, so it acts on the body grid.
            CustomMenuItem _contextMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            _contextMenuItem.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[] { _contextMenuItem };

            // Each body column takes the current list count as its index, which numbers the
            // columns 0 to 14 in add order. Select is 0 and SDNetDividend is 14.
            bfd.bodyColsList.Add(new Soc_Select(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_LICSDMemberId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_LICMemberNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_LICMemberName(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_LICMemberMobileNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_DOJ(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDShareValue(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_BDividendPer(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDActualDividendAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDDividendAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            // The interest-calculation details column is reused here, with its caption changed to
            // "Dividend Details".
            TransColumnPropertiesData InterestCalculation = new Soc_ShowIntCalculationDetails(bfd.bodyColsList.Count(), bfd.address).colData;
            InterestCalculation.Caption = "Dividend Details";
            bfd.bodyColsList.Add(InterestCalculation);
            bfd.bodyColsList.Add(new Soc_SDBContAccId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDAccountNumber(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDRoundoffAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Soc_SDNetDividend(bfd.bodyColsList.Count(), bfd.address).colData);
            configData.BfdList.Add(bfd);

            #endregion

            // The header group is appended after the body group has been added to BfdList.
            configData.HfdList.Add(hfd);
            return configData;
        }


      

        /// <summary>
        /// With at least one header group, builds one header-level entry holding a single ledger
        /// line. The line debits the NetDividend amount to DividendAccId, with ToAccId as the
        /// contra account, and uses the header Date, BranchId and Narration. With no header groups,
        /// the returned list is empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> res = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                #region
                ScreenLevelFunctionalityData slfData_H = new ScreenLevelFunctionalityData(0);
                slfData_H.address = FTabs.H.ToString();
                FTransLedgerData ledgerData1 = new FTransLedgerData(0);
                ledgerData1.Key = SocERPCols.NetDividend.ToString();
                ledgerData1.Date = FCols.Date.ToString();
                ledgerData1.BranchId = FCols.BranchId.ToString();
                ledgerData1.AccountId = SocERPCols.DividendAccId.ToString();
                ledgerData1.ContraAccountId = SocERPCols.ToAccId.ToString();
                ledgerData1.Debit = SocERPCols.NetDividend.ToString();
                ledgerData1.Narration = FCols.Narration.ToString();
                ledgerData1.TabId = LedgerTabIds.Header.ToString();
                slfData_H._screenLevelLedgerList.Add(ledgerData1);
                #endregion
                res.Add(slfData_H);
            }
            return res;
        }
    }
}
