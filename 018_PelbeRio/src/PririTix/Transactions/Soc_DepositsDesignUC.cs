/*
 * Builds the layout for a deposits transaction screen and the pending rules that go with it.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with grid sizes, six header groups
 * (HFD) and one body grid (BFD). Every header column is tied to its group by the group's address
 * string and numbered from 1 within that group. Functionality then reads that filled configData
 * and returns one screen-level entry with two pending rules, bound to the address of the first
 * header group. It needs HfdList to be filled already: on a config with no header groups it
 * returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using System.Windows;

namespace PririTix.Transactions
{
    /// <summary>
    /// Holds the context menu and menu-item data given at construction; of these, only the context
    /// menu is read below, to build the body grid's Delete item.
    /// </summary>
    public struct Soc_DepositsDesignUC
    {

        /// <summary>
        /// Null when the constructor's obj does not implement IFContextMenu, and that null is what
        /// the Delete menu item receives.
        /// </summary>
        IFContextMenu _icontextMenu;

        LandevelMenuItemData _fmData;
        //Read Transaction
        public Soc_DepositsDesignUC(Object obj, LandevelMenuItemData fmData)
        {
            // The as-cast yields null rather than throwing when obj is some other type.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        //Get System defined columns list for all the data in the transaction that has to be built.
        //This method does not have data access. Useful for returning standard colums for the specific transaction
        //Complete Transaction returns all the columns.
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "DP";


            // Four layout rows with heights 30, 10, 30 and 30, then two columns of widths 55 and
            // 45. Each entry sets only Row/RowHeight or only Col/ColWidth.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 30 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 55 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 45 });


 

            // Main header group at address H0. headerposition is pre-incremented, so its 16
            // columns get positions 1 to 16 in the order they are added, from the hidden date at 1
            // to remarks at 16.
            var hfd0 = new HFD(0) { GBName = "Header", RowDefinitions = 0 };
            #region Header
            hfd0.address = FTabs.H0.ToString();
            var headerposition = 0;
            hfd0.TOrientation = Orientation.Vertical;
            // The date column is added hidden and read-only, so it belongs to the header data but
            // is neither shown nor edited.
            var headerDate = new FIDate(++headerposition, hfd0.address).colData;
            // Width is changed before the Add, so the stored column carries the 200 width; the
            // same pattern is used for the open date, voucher type, executive, bill and remarks
            // columns.
            headerDate.Width = 200;
            headerDate.IsHidden = true;
            headerDate.IsReadOnly = true;
            

            // HeaderColsList is one flat list shared by all header groups; only each column's
            // address says which group it sits in.
            configData.HeaderColsList.Add(headerDate);


            var headerOpenDate = new Soc_OpenDate(++headerposition, hfd0.address).colData;
            headerOpenDate.Width = 200;
            configData.HeaderColsList.Add(headerOpenDate);


            //10
            configData.HeaderColsList.Add(new Soc_Branch(++headerposition, hfd0.address,200).colData);
            

            
            //30
            configData.HeaderColsList.Add(new Soc_DepositAccIdInDeposits(++headerposition, hfd0.address).colData);

            //31
            configData.HeaderColsList.Add(new Soc_DepositTypeId(++headerposition, hfd0.address, false).colData);

            //32
            configData.HeaderColsList.Add(new Soc_IntTypeId(++headerposition, hfd0.address, false).colData);

            //33
            configData.HeaderColsList.Add(new Soc_InterestAccId(++headerposition, hfd0.address, true).colData);

            //34
            configData.HeaderColsList.Add(new Soc_InterestMethodId(++headerposition, hfd0.address, true).colData);

            //35
            configData.HeaderColsList.Add(new Soc_AfterMaturity(++headerposition, hfd0.address, false).colData);

            //36
            configData.HeaderColsList.Add(new Soc_OperativeTypeId(++headerposition,hfd0.address).colData);
            
            //42
            configData.HeaderColsList.Add(new Soc_TopMemId(++headerposition, hfd0.address).colData);

            //64
            var headerVoucherType = new FIVoucherType(++headerposition, hfd0.address).colData;
            headerVoucherType.Width = 200;
            configData.HeaderColsList.Add(headerVoucherType);
            
            //65
            var headerExecutive = new FIExecutive(++headerposition, hfd0.address).colData;
            headerExecutive.Width = 200;
            configData.HeaderColsList.Add(headerExecutive);

            //104
            var headerRefBillNo = new FIRefBillNo(++headerposition, hfd0.address).colData;
            headerRefBillNo.Width = 200;
            configData.HeaderColsList.Add(headerRefBillNo);
            //105
            var headerRefBillDate = new FIRefBillDate(++headerposition, hfd0.address).colData;
            headerRefBillDate.Width = 200;
            configData.HeaderColsList.Add(headerRefBillDate);

            //115
            var headerRemarks = new FIRemarks(++headerposition, hfd0.address).colData;
            headerRemarks.Width = 200;
            configData.HeaderColsList.Add(headerRemarks);

            // The group is added after its columns; adding it earlier would not change the link,
            // since columns find it by address, not by list membership.
            configData.HfdList.Add(hfd0);

            #endregion
            // Second header group, at address H1, with its own counter starting again at 1: six
            // columns for series, member updates, maturity updating, round-off and photo.
            var hfd2 = new HFD(0) { GBName = "Member Photo", RowDefinitions = 0, ColumnDefinitions = 1 };
            #region MemberPhoto
            hfd2.address = FTabs.H1.ToString();
            hfd2.TOrientation = Orientation.Vertical;
            var L1position = 0;
            hfd0.TOrientation = Orientation.Vertical;

            //37
            configData.HeaderColsList.Add(new Soc_DepositSeries(++L1position, hfd2.address).colData);

            //38
            configData.HeaderColsList.Add(new Soc_DepositSeriesMaxNo(++L1position, hfd2.address).colData);

            //39
            configData.HeaderColsList.Add(new Soc_UpdateMembers(++L1position, hfd2.address).colData);
            //40
            configData.HeaderColsList.Add(new Soc_MaturityAmountUpdation(++L1position, hfd2.address).colData);

            //66
            configData.HeaderColsList.Add(new FIRoundoffType(++L1position, hfd2.address).colData);

            //67
            configData.HeaderColsList.Add(new Soc_DepositMemberPhoto(++L1position, hfd2.address).colData);
           
            configData.HfdList.Add(hfd2);
            #endregion

            // Account Type group at H2, with four columns at positions 1 to 4.
            var hfd4 = new HFD(0) { GBName = "Account Type", RowDefinitions = 1, ColumnDefinitions=0 };
            #region AccountType
            hfd4.address = FTabs.H2.ToString();
            var H2position = 0;

            //41
            configData.HeaderColsList.Add(new Soc_AccountTypeId(++H2position, hfd4.address).colData);

            //108
            configData.HeaderColsList.Add(new Soc_DepositNos(++H2position, hfd4.address).colData);

            //44
            configData.HeaderColsList.Add(new Soc_DepositNosFill(++H2position, hfd4.address).colData);

            //45
            configData.HeaderColsList.Add(new Soc_DepRenewalHistory(++H2position, hfd4.address).colData);

            
            configData.HfdList.Add(hfd4);
            #endregion

            // The only body grid, at BodyTab. Unlike the header groups, its columns take their
            // position from bodyColsList.Count before each Add, so they are numbered from 0:
            // member number 0, member name 1.
            var bfd1 = new BFD(1) {  TabName = "Customer Info" };

            #region Member_Details

            bfd1.address = FTabs.BodyTab.ToString();
            // The Delete item is tied to the body tab's address, so the context menu acts on this
            // grid.
            CustomMenuItem cm = new CustomMenuItem(_icontextMenu, "Delete");
            cm.address = bfd1.address;
            bfd1.RequiredDefaultRow = 1;
            // The menu array holds exactly one item, the Delete entry built above.
            bfd1._menuItemsList = new CustomMenuItem[1] { cm };
            bfd1.RowDefinitions = 2;
            bfd1.ColumnDefinitions = 0;

            //4
            bfd1.bodyColsList.Add(new Soc_MemberNo(bfd1.bodyColsList.Count, bfd1.address).colData);

            //5
            bfd1.bodyColsList.Add(new Soc_DepositMemberName(bfd1.bodyColsList.Count, bfd1.address).colData);

           
            configData.BfdList.Add(bfd1);

                
            #endregion
            // Details group, set up fully in its initializer: address H4, spanning two rows. Its
            // 11 columns take positions 1 to 11, from last interest date to the interest
            // calculation details.
            var hfd3 = new HFD(0) { GBName = "Details", RowDefinitions = 1, address=FTabs.H4.ToString(), ColumnDefinitions = 1, RowSpan=2,DoNotSetMaxHeight = false};

            #region Interest
            var C1position = 0;
  

            //46
            configData.HeaderColsList.Add(new Soc_LastIntDate(++C1position, hfd3.address).colData);

            //47
            configData.HeaderColsList.Add(new Soc_MonthlyInstallments(++C1position, hfd3.address).colData);

            //48
            configData.HeaderColsList.Add(new Soc_Amount(++C1position, hfd3.address).colData);
            
            //53
            configData.HeaderColsList.Add(new Soc_Years(++C1position, hfd3.address).colData);
            
            //54
            configData.HeaderColsList.Add(new Soc_Months(++C1position, hfd3.address).colData);
            
            //55
            configData.HeaderColsList.Add(new Soc_Days(++C1position, hfd3.address).colData);

            //56
            configData.HeaderColsList.Add(new Soc_InterestRate(++C1position, hfd3.address).colData);
            
            //57
            configData.HeaderColsList.Add(new Soc_DPInterestAmount(++C1position, hfd3.address).colData);
            
            //58
            configData.HeaderColsList.Add(new Soc_MaturityDate(++C1position, hfd3.address).colData);
           
            //59
            configData.HeaderColsList.Add(new Soc_MaturityAmount(++C1position, hfd3.address).colData);
            
            //60
            configData.HeaderColsList.Add(new Soc_ShowIntCalculationDetails(++C1position, hfd3.address).colData);
            
                       
            configData.HfdList.Add(hfd3);
            #endregion


            #region InterestAdjustments
            // Interest Adjustments group at H3, added to HfdList after the H4 group. List order is
            // therefore H0, H1, H2, H4, H3, H5, and only the first entry matters to Functionality.
            var hfd5 = new HFD(0) { GBName = "Interest Adjustments", RowDefinitions = 3, ColumnDefinitions = 0 };
            hfd5.address = FTabs.H3.ToString();
            hfd5.TOrientation = Orientation.Vertical;
            var hfd5position = 0;
           

            //61
            configData.HeaderColsList.Add(new Soc_AccountNumber(++hfd5position, hfd5.address).colData);

            // Account name takes position 2, after account number at 1.
            configData.HeaderColsList.Add(new Soc_AccountName(++hfd5position, hfd5.address).colData);

            configData.HfdList.Add(hfd5);
            #endregion

            #region Nomineeinfo



            // Nominee Info group at H5, with six columns at positions 1 to 6 (salutation, name,
            // date of birth, relation, mobile, age).
            var hfd6 = new HFD(0) { GBName = "Nominee Info", RowDefinitions = 3, address= FTabs.H5.ToString(), ColumnDefinitions = 1 };
            hfd6.TOrientation = Orientation.Vertical;
            var hfd6position = 0;
         


            //112
            configData.HeaderColsList.Add(new Soc_Salutation(++hfd6position, hfd6.address).colData);

            //110
            configData.HeaderColsList.Add(new Soc_Name(++hfd6position, hfd6.address).colData);

            //111
            configData.HeaderColsList.Add(new Soc_DOB(++hfd6position, hfd6.address).colData);


            //113
            configData.HeaderColsList.Add(new Soc_RelationType(++hfd6position, hfd6.address).colData);
            
            //114
            configData.HeaderColsList.Add(new Soc_MobileNo(++hfd6position, hfd6.address).colData);

            //123
            configData.HeaderColsList.Add(new Soc_NomineeAge(++hfd6position, hfd6.address).colData);

            configData.HfdList.Add(hfd6);
            #endregion

            // Returns the same configData that was passed in, now filled.
            return configData;
        }

        /// <summary>
        /// Builds the screen-level pending rules from a configData that GetSystemDefinedColumns has
        /// already filled.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelPendingsList = new List<ScreenLevelFunctionalityData>();
            // Guard: without it, HfdList[0] below would throw on an empty list. An empty list is
            // returned instead.
            if (configData.HfdList.Count() > 0)
            {
                // A single screen-level entry carries both rules below.
                var scrPend1 = new ScreenLevelFunctionalityData(0);
                var pend1 = new TransPendingsData(0);

                // First rule: grouped by branch and deposit account, it keys on
                // MonthlyInstallments and only applies where that value is not 0. For example, an
                // installment of 500 triggers this rule with pending value 500.
                pend1.PendingBranch = FCols.BranchId.ToString();
                pend1.PendingBase = SocERPCols.DepositAccountId.ToString();
                pend1.Key = SocERPCols.MonthlyInstallments.ToString();
                pend1.ConditionName = SocERPCols.MonthlyInstallments.ToString();
                pend1.Condition = FConditions.NotEqual.ToString();
                // The condition value is compared as the string 0, and the Equal rule below uses
                // the same string, so each row matches exactly one of the two rules.
                pend1.ConditionValue = "0";
                // Each pending entry is identified by the transaction id.
                pend1.PendingItem = SocERPCols._TransId.ToString();
                pend1.PendingValue = SocERPCols.MonthlyInstallments.ToString();
                // The enum is stored as its integer value.
                pend1.PendingType = Convert.ToInt32(PendingType.Javak);
                // HfdList[0] is the H0 main header group, since GetSystemDefinedColumns adds it
                // first.
                scrPend1.address = configData.HfdList[0].address;
                scrPend1._screenLevelPendingsList.Add(pend1);

                // Second rule: pending balance keyed on Amount, under the same branch and account
                // base, applied only when MonthlyInstallments is zero, so one of the pair posts.
                var pend2 = new TransPendingsData(0);

                pend2.PendingBranch = FCols.BranchId.ToString();
                pend2.PendingBase = SocERPCols.DepositAccountId.ToString();
                pend2.Key = SocERPCols.Amount.ToString();
                pend2.ConditionName = SocERPCols.MonthlyInstallments.ToString();
                pend2.Condition = FConditions.Equal.ToString();
                pend2.ConditionValue = "0";
                pend2.PendingItem = SocERPCols._TransId.ToString();
                pend2.PendingValue = SocERPCols.Amount.ToString();
                pend2.PendingType = Convert.ToInt32(PendingType.Javak);
                scrPend1.address = configData.HfdList[0].address;
                scrPend1._screenLevelPendingsList.Add(pend2);

                // The list holds at most this one entry.
                _screenLevelPendingsList.Add(scrPend1);
            }
            

            return _screenLevelPendingsList;
        }
    }
}
