/*
 * Builds the loan receipt screen: a header group, an interest calculation group, a receipt details
 * group and an info group with no columns, all added to the FTransFeaturesData passed in, which is
 * then returned. Functionality reads HfdList from that object, so it depends on
 * GetSystemDefinedColumns having run first. It attaches five pending postings to one functionality
 * entry: charges, penal interest, interest, the adjusted amount on the loan account, and
 * deductions. Every group puts its columns into the shared HeaderColsList, and the groups are told
 * apart only by address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalveRel.Constants;
using PririTix.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
namespace PririTix.Transactions
{
    public class Soc_LoanReceiptsDesignUC
    {
        private IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        public Soc_LoanReceiptsDesignUC(Object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = TransScreenTypes.LR.ToString();
            // The header label width defaults to 150 here, while the Select further down sets
            // LabelWidth to 130 on each column entry itself.
            configData.HeaderLabelWidth = 150;

            #region configDesignDatas
            // Three layout rows (heights 40, 59 and 1) and two columns (widths 55 and 45) are
            // declared. The RowDefinitions, ColumnDefinitions and ColSpan values of the groups
            // below line up with these entries: the header uses row 0 across both columns, the
            // interest and receipt groups use row 1 in columns 0 and 1, and the info group uses
            // row 2.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 59 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 1 });
            //Columns
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 55 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 45 });
            #endregion


            #region Tabs Data

            #region "Header"
            HFD h2 = new HFD(0);
            h2.GBName = "Header";
            h2.RowDefinitions = 0;
            h2.address = FTabs.Header.ToString();
            // A ColSpan of 2 lets the header group cover both declared columns.
            h2.ColSpan = 2;
            // Header positions run from 1 to 19 through the pre-incremented i, FIDate first and
            // Soc_LinkedTransaction last. The member column built on separate lines still takes
            // position 7.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanNos(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_ROLoanAccId(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanTypeId(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanSubTypeId(++i, h2.address).colData);
            // The member id column is set read-only, as the combo of the member master the screen
            // reads, before it is added, which overrides the defaults from its constructor.
            var memberColProperties = new Soc_MemberId(++i, h2.address).colData;
            memberColProperties.IsReadOnly = true;
            memberColProperties.DataType = FDataTypes.Combo.ToString();
            configData.HeaderColsList.Add(memberColProperties);
            configData.HeaderColsList.Add(new Soc_LRMemberName(++i, h2.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, h2.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++i, h2.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, h2.address).colData);
            configData.HeaderColsList.Add(new SocAccountClose(++i, h2.address).colData);
            configData.HeaderColsList.Add(new SocPreclosingIntrestRate(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_ShowIntCalculationDetails(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_ShowPICDetails(++i, h2.address).colData);
            configData.HeaderColsList.Add(new SocEmiPaymentDetails(++i, h2.address).colData);
            configData.HeaderColsList.Add(new Soc_LinkedTransaction(++i, h2.address).colData);
            configData.HfdList.Add(h2);
            #endregion

            #region "Loan Interest Calc"
            //Tab
            HFD bd2 = new HFD(0);
            // This is a header group (HFD) at address H0, so its columns also go into
            // HeaderColsList. The counter j restarts, giving the 35 columns positions 1 to 35,
            // Soc_NPLoanDate first and Soc_LRRno last.
            bd2.GBName = "Interest Calculations";
            bd2.address = FTabs.H0.ToString();
            bd2.RowDefinitions = 1;
            bd2.ColumnDefinitions = 0;
            bd2.TOrientation = Orientation.Vertical;
            int j = 0;
            configData.HeaderColsList.Add(new Soc_NPLoanDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPLoanAmount(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPInterestRate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPTenure(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_BalancePrinciple(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPEMIDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPActualEMIDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIBalance(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIAmount(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_ActualEMIPrinciple(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIPrinciple(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPDueDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_LastIntCalDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_IntCalulatedDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NoofDays(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_NPIOINoOfDays(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_InterestAcc(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_InterestType(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_ROInterestAmount(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_InterestAmount(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_BalanceInterest(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalAcc(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalInterestType(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalInterestRate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalGraceDays(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalAgeDays(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalInterestCalculatedDate(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PostingPICD(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_ActualPenalInterest(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PenalInterest(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_TotalInterest(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_PreclosingCharges(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedPreclosing(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_AdditionalPrinciple(++j, bd2.address).colData);
            configData.HeaderColsList.Add(new Soc_LRRno(++j, bd2.address).colData);
            configData.HfdList.Add(bd2);
            #endregion

            #region "Receipt Details"
            //Small Tab

            HFD h1 = new HFD(0);
            h1.GBName = "Receipt Details";
            h1.address = FTabs.H1.ToString();
            h1.RowDefinitions = 1;
            h1.ColumnDefinitions = 1;
            h1.TOrientation = Orientation.Vertical;
            // Receipt columns take positions 1 to 13, Soc_ChargesAccount first and
            // Soc_DepositMemberPhoto last. Positions restart in each group, so the same number
            // appears under Header, H0 and H1, and only the address tells them apart.
            int k = 0;
            configData.HeaderColsList.Add(new Soc_ChargesAccount(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_ChargesAmount(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_DeductionAcc(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_DeductionAmount(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_TotalAmountBfrDisc(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_TotalAmount(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedAmount(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedCharges(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedPenalInterest(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedInterest(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedPrinciple(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_FinalBalance(++k, h1.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositMemberPhoto(++k, h1.address).colData);
            configData.HfdList.Add(h1);
            // The lambda sets LabelWidth to 130 on every entry already in HeaderColsList, which
            // here means the header, interest and receipt columns but not any column added later.
            // Select is deferred, so ToList is what makes the lambda run at all; the list it
            // returns is dropped.
            configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 130;
                return x;
            }).ToList();
            #endregion

            #endregion
            #region "InfoTab"
            //Tab
            HFD bd6 = new HFD(0);
            // The info group reuses the Receipt Details caption at address H2 and gets no columns.
            // Its RowDefinitions of 2 matches the third design row, which was declared with height
            // 1.
            bd6.GBName = "Receipt Details";
            bd6.address = FTabs.H2.ToString();
            bd6.RowDefinitions = 2;
            bd6.ColumnDefinitions = 0;
            bd6.ColSpan = 2;
            bd6.TOrientation = Orientation.Vertical;
            configData.HfdList.Add(bd6);
            #endregion

            return configData;
        }
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Count() is LINQ over the list. After GetSystemDefinedColumns the list holds at least
            // four groups; when it is empty, the method returns an empty list.
            if (configData.HfdList.Count() > 0)
            {
                 
                // All five pendings go into this one entry, whose address is HfdList[0].address.
                // That is the Header group when the list was empty before GetSystemDefinedColumns
                // ran. Every block assigns that same address, so the repeated assignments agree.
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                #region Pendings in Tab3
                // Each pending follows the same pattern: branch from BranchId, an account column
                // as PendingBase, an amount column as both Key and PendingValue, NotEquals "0" as
                // the condition on that key, and LoanSeriesNo as the item. For charges, the
                // account is ChargesAccId and the amount is AdjustedCharges.
                TransPendingsData chargesPending = new TransPendingsData(0);
                chargesPending.PendingBranch = FCols.BranchId.ToString();
                chargesPending.PendingBase = SocERPCols.ChargesAccId.ToString();
                chargesPending.Key = SocERPCols.AdjustedCharges.ToString();
                chargesPending.Condition = FConditions.NotEquals.ToString();
                chargesPending.ConditionValue = "0";
                chargesPending.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                chargesPending.PendingValue = SocERPCols.AdjustedCharges.ToString();
                // Convert.ToInt32 stores the enum's underlying integer. The charges, penal and
                // interest pendings use AccountwisePosting, the adjusted-amount pending uses
                // LoanwisePosting, and the deduction pending uses Deduction.
                chargesPending.PendingType = Convert.ToInt32( PendingType.AccountwisePosting);
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(chargesPending); 

                TransPendingsData penalPending = new TransPendingsData(0);
                penalPending.PendingBranch = FCols.BranchId.ToString();
                penalPending.PendingBase = SocERPCols.PenalAccId.ToString();
                penalPending.Key = SocERPCols.AdjustedPenalInterest.ToString();
                penalPending.Condition = FConditions.NotEquals.ToString();
                penalPending.ConditionValue = "0";
                penalPending.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                penalPending.PendingValue = SocERPCols.AdjustedPenalInterest.ToString();
                penalPending.PendingType = Convert.ToInt32(PendingType.AccountwisePosting);
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(penalPending);

                TransPendingsData interestPending = new TransPendingsData(0);
                interestPending.PendingBranch = FCols.BranchId.ToString();
                interestPending.PendingBase = SocERPCols.InterestAccId.ToString();
                interestPending.Key = SocERPCols.AdjustedInterest.ToString();
                interestPending.Condition = FConditions.NotEquals.ToString();
                interestPending.ConditionValue = "0";
                interestPending.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                interestPending.PendingValue = SocERPCols.AdjustedInterest.ToString();
                interestPending.PendingType = Convert.ToInt32(PendingType.AccountwisePosting);
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(interestPending);

                // Unlike the three account-wise pendings, this one pairs AdjustedAmount with the
                // loan account column LoanAccId.
                TransPendingsData passivePending = new TransPendingsData(0);
                passivePending.PendingBranch = FCols.BranchId.ToString();
                passivePending.PendingBase = SocERPCols.LoanAccId.ToString();
                passivePending.Key = SocERPCols.AdjustedAmount.ToString();
                passivePending.Condition = FConditions.NotEquals.ToString();
                passivePending.ConditionValue = "0";
                passivePending.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                passivePending.PendingValue = SocERPCols.AdjustedAmount.ToString();
                passivePending.PendingType = Convert.ToInt32(PendingType.LoanwisePosting);
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(passivePending);

                TransPendingsData deductionPending = new TransPendingsData(0);
                deductionPending.PendingBranch = FCols.BranchId.ToString();
                deductionPending.PendingBase = SocERPCols.DeductionAccId.ToString();
                // The deduction pending keys on DeductionAmount rather than an Adjusted column, so
                // its NotEquals "0" condition is tested on DeductionAmount.
                deductionPending.Key = SocERPCols.DeductionAmount.ToString();
                deductionPending.Condition = FConditions.NotEquals.ToString();
                deductionPending.ConditionValue = "0";
                deductionPending.PendingItem = SocERPCols.LoanSeriesNo.ToString();
                deductionPending.PendingValue = SocERPCols.DeductionAmount.ToString();
                deductionPending.PendingType = Convert.ToInt32(PendingType.Deduction );
                obj.address = configData.HfdList[0].address;
                obj._screenLevelPendingsList.Add(deductionPending);
                #endregion
                // The entry is added only after all five pendings, so the returned list has
                // exactly one element whenever HfdList is non-empty.
                screenLevelFunctionalityList.Add(obj);
            }
            return screenLevelFunctionalityList;
        }
    }
}
