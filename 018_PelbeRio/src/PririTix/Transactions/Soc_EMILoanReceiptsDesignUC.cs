/*
 * Defines the screen layout and pending rules for a loan receipt entry transaction.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with row heights, two header
 * groups and one installments grid. The header groups hold the general fields and the receipt
 * amounts, and the method returns the same object it was given. Functionality reads that filled
 * configuration to attach pending entries to the first header group and pending setoff entries to
 * the installments grid. It therefore has to run after the layout is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PririTix.Transactions
{
    public class Soc_EMILoanReceiptsDesignUC
    {
        private IFContextMenu _icontextMenu;
        private readonly FusilMenuItemData _fmData;

        public Soc_EMILoanReceiptsDesignUC(object obj, FusilMenuItemData fmData)
        {
            // The as cast stores null, instead of throwing, if obj is not an IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }

        /// <summary>
        /// Mutates and returns the configData passed in. Its DefaultVS and HeaderLabelWidth are
        /// overwritten, and the rows, groups and columns here are appended after any entries it
        /// already holds.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "EMILR";
            configData.HeaderLabelWidth = 150;
            // Adds three design rows, 0 to 2, with heights 30, 25 and 45. The header group,
            // receipt group and installments tab below set RowDefinitions 0, 1 and 2 respectively.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 30
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 25
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 2,
                RowHeight = 45
            });
            // Both header groups are built with HFD(0) and are told apart by address: Header for
            // this one, H0 for receipt details.
            HFD objHfd00 = new HFD(0);
            objHfd00.GBName = "Header";
            objHfd00.RowDefinitions = 0;
            objHfd00.address = CalroVio.Enums.FTabs.Header.ToString();
            // The pre-increment starts header positions at 1, so FIDate is 1 and LinkedTransaction
            // is 19. The installments grid below numbers its columns from 0 instead.
            int j = 0;
            configData.HeaderColsList.Add(new FIDate(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanNos(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_ROLoanAccId(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanTypeId(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanSubTypeId(++j, objHfd00.address).colData);
            // The nested initializer runs after the Soc_MemberId constructor and overrides its
            // colData, making member id read-only and typed as FIText before the column is added.
            configData.HeaderColsList.Add(new Soc_MemberId(++j, objHfd00.address)
            {
                colData =
                {
                    IsReadOnly = true,
                    DataType = CalroVio.Enums.FDataTypes.FIText.ToString()
                }
            }.colData);
            configData.HeaderColsList.Add(new Soc_LRMemberName(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillNo(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new SocAccountClose(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new SocPreclosingIntrestRate(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_ShowIntCalculationDetails(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_ShowPICDetails(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new SocEmiPaymentDetails(++j, objHfd00.address).colData);
            configData.HeaderColsList.Add(new Soc_LinkedTransaction(++j, objHfd00.address).colData);
            configData.HfdList.Add(objHfd00);

            // Receipt amounts go into a second group with vertical orientation and a counter of
            // their own. Their positions restart at 1 with BalancePrinciple and end at 14 with
            // AdditionalPrinciple.
            HFD objHfd1 = new HFD(0);
            objHfd1.GBName = "Receipt Details";
            objHfd1.address = CalroVio.Enums.FTabs.H0.ToString();
            objHfd1.RowDefinitions = 1;
            objHfd1.TOrientation = System.Windows.Controls.Orientation.Vertical;
            int index = 0;
            configData.HeaderColsList.Add(new Soc_BalancePrinciple(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_ChargesAccount(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_ChargesAmount(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_DeductionAcc(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_DeductionAmount(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_TotalAmountBfrDisc(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_TotalAmount(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedAmount(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedCharges(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedPenalInterest(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedInterest(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjustedPrinciple(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_FinalBalance(++index, objHfd1.address).colData);
            configData.HeaderColsList.Add(new Soc_AdditionalPrinciple(++index, objHfd1.address).colData);
            configData.HfdList.Add(objHfd1);
            // Select is deferred, so ToList is what makes the lambda run over every entry in
            // HeaderColsList, both groups included. The lambda sets Width to 150, overriding the
            // constructor widths, and the list that ToList returns is discarded.
            configData.HeaderColsList.Select(x =>
            {
                x.Width = 150;
                return x;
            }).ToList();
            // The installments grid uses address B and RowDefinitions 2, and Functionality later
            // targets this same B address for its setoffs.
            BFD objBfd = new BFD(1);
            objBfd.TabName = "Installments";
            objBfd.RequiredFooter = 1;
            objBfd.address = CalroVio.Enums.FTabs.B.ToString();
            objBfd.RowDefinitions = 2;
            // Positions come from bodyColsList.Count, so InstallmentDate is 0 and
            // SocEMIExtraAmount, the fourteenth column, is 13.
            objBfd.bodyColsList.Add(new Soc_InstallmentDate(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_InstallmentPeriod(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocInterest(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIAmount(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIPendingPrincipleBal(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIPendingIntBal(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIPrincipleTypeId(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIInterestTypeId(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIPrinciplePendingId(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIInterestPendingId(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIIntAmount(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new SocEMIExtraAmount(objBfd.bodyColsList.Count, objBfd.address).colData);
            configData.BfdList.Add(objBfd);
            return configData;
        }

        /// <summary>
        /// Expects configData to have been built by GetSystemDefinedColumns. With empty HfdList and
        /// BfdList it returns an empty list; otherwise it returns at most two entries, header
        /// pendings first and grid setoffs second.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> lstSLPendingDs = new List<ScreenLevelFunctionalityData>();
            // HfdList[0] is the Header group because it was added before the receipt details
            // group, so all five pendings attach to the Header address.
            if (configData.HfdList.Count > 0)
            {
                ScreenLevelFunctionalityData sLfD = new ScreenLevelFunctionalityData();
                // Each pending entry uses an amount column as both Key and PendingValue, a
                // matching account column as PendingBase and LoanSeriesNo as PendingItem. Each
                // also applies the NullOrEmpty condition with value 0. Charges, penal interest and
                // interest use PendingType Member.
                var tPData = new TransPendingsData
                {
                    PendingBranch = CalroVio.Enums.FCols.BranchId.ToString(),
                    PendingBase = SocERPCols.ChargesAccId.ToString(),
                    Key = SocERPCols.AdjustedCharges.ToString(),
                    Condition = CalroVio.Enums.FConditions.NullOrEmpty.ToString(),
                    ConditionValue = "0",
                    PendingItem = SocERPCols.LoanSeriesNo.ToString(),
                    PendingValue = SocERPCols.AdjustedCharges.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.Member)
                };
                // Each block writes the same HfdList[0] address before its Add, so the order of
                // the blocks changes only the order of the list, not the address.
                sLfD.address = configData.HfdList[0].address;
                sLfD._screenLevelPendingsList.Add(tPData);
                var psData = new TransPendingsData
                {
                    PendingBranch = CalroVio.Enums.FCols.BranchId.ToString(),
                    PendingBase = SocERPCols.PenalAccId.ToString(),
                    Key = SocERPCols.AdjustedPenalInterest.ToString(),
                    Condition = CalroVio.Enums.FConditions.NullOrEmpty.ToString(),
                    ConditionValue = "0",
                    PendingItem = SocERPCols.LoanSeriesNo.ToString(),
                    PendingValue = SocERPCols.AdjustedPenalInterest.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.Member)
                };
                sLfD.address = configData.HfdList[0].address;
                sLfD._screenLevelPendingsList.Add(psData);
                var titleData = new TransPendingsData
                {
                    PendingBranch = CalroVio.Enums.FCols.BranchId.ToString(),
                    PendingBase = SocERPCols.InterestAccId.ToString(),
                    Key = SocERPCols.AdjustedInterest.ToString(),
                    Condition = CalroVio.Enums.FConditions.NullOrEmpty.ToString(),
                    ConditionValue = "0",
                    PendingItem = SocERPCols.LoanSeriesNo.ToString(),
                    PendingValue = SocERPCols.AdjustedInterest.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.Member)
                };
                sLfD.address = configData.HfdList[0].address;
                sLfD._screenLevelPendingsList.Add(titleData);
                // The loan amount pending uses LoanAccId as its base and PendingType Loan, unlike
                // the three Member entries above it.
                var descData = new TransPendingsData
                {
                    PendingBranch = CalroVio.Enums.FCols.BranchId.ToString(),
                    PendingBase = SocERPCols.LoanAccId.ToString(),
                    Key = SocERPCols.AdjustedAmount.ToString(),
                    Condition = CalroVio.Enums.FConditions.NullOrEmpty.ToString(),
                    ConditionValue = "0",
                    PendingItem = SocERPCols.LoanSeriesNo.ToString(),
                    PendingValue = SocERPCols.AdjustedAmount.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.Loan)
                };
                sLfD.address = configData.HfdList[0].address;
                sLfD._screenLevelPendingsList.Add(descData);
                // Deductions use DeductionAccId with PendingType Thrift. This fifth entry
                // completes sLfD's list just before it is added to the result.
                var subTitleData = new TransPendingsData
                {
                    PendingBranch = CalroVio.Enums.FCols.BranchId.ToString(),
                    PendingBase = SocERPCols.DeductionAccId.ToString(),
                    Key = SocERPCols.DeductionAmount.ToString(),
                    Condition = CalroVio.Enums.FConditions.NullOrEmpty.ToString(),
                    ConditionValue = "0",
                    PendingItem = SocERPCols.LoanSeriesNo.ToString(),
                    PendingValue = SocERPCols.DeductionAmount.ToString(),
                    PendingType = Convert.ToInt32(CalroVio.Enums.PendingType.Thrift)
                };
                sLfD.address = configData.HfdList[0].address;
                sLfD._screenLevelPendingsList.Add(subTitleData);
                lstSLPendingDs.Add(sLfD);
            }
            // sLfD is given an address but never added to the result. Only sLfD2 is returned, and
            // it carries the installments grid address.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData sLfD = new ScreenLevelFunctionalityData();
                sLfD.address = CalroVio.Enums.FTabs.B.ToString();
                ScreenLevelFunctionalityData sLfD2 = new ScreenLevelFunctionalityData();
                // Gets the same B address that GetSystemDefinedColumns gives the installments tab.
                sLfD2.address = CalroVio.Enums.FTabs.B.ToString();
                // Principal setoff: PrincipleAmt serves as both key and setoff value, and the
                // pending row is identified by PrinciplePendingId. The interest entry below
                // mirrors it with InterestAmt and InterestPendingId.
                var itemUnitss = new TransPendingsSettoffData(0)
                {
                    Key = SocERPCols.PrincipleAmt.ToString(),
                    PendingSetoffValue = SocERPCols.PrincipleAmt.ToString(),
                    PendingId = SocERPCols.PrinciplePendingId.ToString()
                };
                sLfD2._screenLevelPendingsSetoffList.Add(itemUnitss);
                var amountData = new TransPendingsSettoffData(0)
                {
                    Key = SocERPCols.InterestAmt.ToString(),
                    PendingSetoffValue = SocERPCols.InterestAmt.ToString(),
                    PendingId = SocERPCols.InterestPendingId.ToString()
                };
                sLfD2._screenLevelPendingsSetoffList.Add(amountData);
                // sLfD2 carries its two setoff entries in order, principal first and interest
                // second.
                lstSLPendingDs.Add(sLfD2);
            }
            return lstSLPendingDs;
        }
    }
}
