/*
 * Builds the screen layout and ledger-posting settings for a loan interest calculation
 * transaction. GetSystemDefinedColumns adds the design rows, two header groups and one body grid
 * to the lists of the FTransFeaturesData it is given, then returns it. Functionality reads that
 * same object and, once a body grid exists, produces one functionality entry with a single ledger
 * posting tied to the body address. The context menu from the constructor is read only when the
 * body's Delete menu item is built.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using CalveRel.Constants;
using PririTix.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
namespace PririTix.Transactions
{
    public struct Soc_LoanInterestCalculationsDesignUC
    {
        /// <summary>
        /// Set with an 'as' cast, so it is null when the argument does not implement IFContextMenu;
        /// a default struct instance also leaves it null, and the Delete item below then receives
        /// null.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public Soc_LoanInterestCalculationsDesignUC(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = TransScreenTypes.LIC.ToString();

            #region configDesignDatas
            // Row 0 gets height 25 and row 1 gets height 75; the header groups below use
            // RowDefinitions 0 and the body grid uses 1, matching these two entries.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 75 });
            #endregion


            #region Tabs Data

            #region "Header"
            // This group takes the H0 tab address and shows only the loan details column.
            HFD h1 = new HFD(0);
            h1.GBName = "";
            h1.RowDefinitions = 0;
            h1.address = FTabs.H0.ToString();
            // Each group has its own counter that starts at 0 and is pre-incremented, so positions
            // are 1-based within a group; LoanDetails gets position 1.
            int i = 0;
            configData.HeaderColsList.Add(new LoanDetails(++i, h1.address).colData);
            configData.HfdList.Add(h1);
            #endregion
            #region "Transaction"
            HFD h3 = new HFD(0);
            h3.GBName = "Header";
            h3.RowDefinitions = 0;
            h3.address = FTabs.Header.ToString();
            h3.TOrientation = Orientation.Vertical;
            // Counter j gives the fourteen header columns positions 1 to 14 in the order they are
            // added, FIDate at 1 and Soc_DeleteMul at 14; inserting a line shifts every later
            // position.
            int j = 0;
            configData.HeaderColsList.Add(new FIDate(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICLoanAccId(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICFromDate(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICToDate(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_view(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICLoanTypeId(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICInterestAcc(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_LICInterestType(++j, h3.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++j, h3.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_FIRemarks(++j, h3.address).colData);
            configData.HeaderColsList.Add(new Soc_DeleteMul(++j, h3.address).colData);
            configData.HfdList.Add(h3);
            #endregion
            #region "Transaction item"
            BFD bd1 = new BFD(1);
            bd1.TabName = "Body";
            bd1.address = FTabs.B.ToString();
            bd1.RowDefinitions = 1;
            bd1.RequiredFooter = 1;
            // The Delete item carries the body address and is the only entry in the body grid's
            // menu array.
            CustomMenuItem customMenuItemBD = new CustomMenuItem(_icontextMenu, "Delete") { address = bd1.address };
            bd1._menuItemsList = new CustomMenuItem[] { customMenuItemBD };
            // Body columns take positions 1 to 13 through k, Soc_Select at 1 and
            // Soc_ShowIntCalculationDetails at 13.
            int k = 0;
            bd1.bodyColsList.Add(new Soc_Select(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICBLoanNoId(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICMemberId(++k, h3.address).colData);
            bd1.bodyColsList.Add(new Soc_LICMemberName(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICNPLoanAmount(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICNPInterestRate(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICNPTenure(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICBalancePrinciple(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICLastIntCalDate(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICNoofDays(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICIntCalulatedDate(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_LICInterestAmount(++k, bd1.address).colData);
            bd1.bodyColsList.Add(new Soc_ShowIntCalculationDetails(++k, bd1.address).colData);
            configData.BfdList.Add(bd1);
            #endregion

            #region "Small Tab"
            #endregion
            #endregion
            return configData;
        }
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // With no body grid an empty list is returned; after GetSystemDefinedColumns the list
            // holds at least one grid, so this branch runs.
            if (configData.BfdList.Count > 0)
            {
                //Ledger for Body Address
                #region Ledger Postings
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                obj.address = FTabs.B.ToString();
                // The properties hold column names, not values: the debit comes from the
                // InterestAmount column of tab B and goes to the LoanAccId column's account with
                // InterestAccId as contra, dated by FromDate and narrated from the LR column.
                FTransLedgerData ledgerbody = new FTransLedgerData(0);

                ledgerbody.Key = SocERPCols.InterestAmount.ToString();//Debit
                ledgerbody.Date = FCols.FromDate.ToString();
                ledgerbody.BranchId = FCols.BranchId.ToString();
                ledgerbody.AccountId = SocERPCols.LoanAccId.ToString();//Loan Acc Id
                ledgerbody.ContraAccountId = SocERPCols.InterestAccId.ToString();//Interest Acc Id
                ledgerbody.Debit = SocERPCols.InterestAmount.ToString();//Interest Amount
                ledgerbody.DebitTabName = FTabs.B.ToString();
                ledgerbody.Narration = FCols.LR.ToString();
                ledgerbody.NarrationTabName = FTabs.B.ToString();
                ledgerbody.TabId = LedgerTabIds.LoanO.ToString();
                obj._screenLevelLedgerList.Add(ledgerbody);

                screenLevelFunctionalityList.Add(obj);


                #endregion

            }
            return screenLevelFunctionalityList;
        }
    }
}
