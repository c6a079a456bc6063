/*
 * Builds the screen layout and the pending-amount rules for a deposit account closing transaction.
 * GetSystemDefinedColumns fills the passed FTransFeaturesData and returns the same object. It adds
 * a two-column design, a "Header" group of account, member, balance and voucher fields, and an
 * "Interest Calculations" group of interest and preclosing fields. Functionality reads the groups
 * that call added and attaches three pending rules to the first group's address. It must therefore
 * run after GetSystemDefinedColumns; on a configData with no groups it returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using System.Windows.Controls;
using FI_SessionLib.Constants;
using PririTix.Helpers;

namespace PririTix.Transactions
{
    public struct Soc_AccountClosingDesignUC
    {
        /// <summary>
        /// Set by an as cast, so it is null when the constructor's object does not implement
        /// IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public Soc_AccountClosingDesignUC(object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            this._fmData = fmData;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // A fixed DefaultVS code for this screen, unlike the cash receipts screen, which picks
            // its code from the menu item.
            configData.DefaultVS = "AC";

            // Two layout columns of equal width, 50 each.
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 50 });

            //Header 
            HFD hfdRow1 = new HFD(0);
            hfdRow1.GBName = "Header";
            // Orientation.Horizontal converts to 0, so ColumnDefinitions is 0 here, while the
            // Interest Calculations group gets 1 from Orientation.Vertical.
            hfdRow1.ColumnDefinitions = Convert.ToInt32(Orientation.Horizontal);
            hfdRow1.address = FTabs.H_Row1.ToString();
            // Positions in this group are numbered from 1 because each use is pre-incremented: the
            // date gets 1, the branch 2, and so on in the order added.
            int i1 = 0;
            hfdRow1.TOrientation = Orientation.Vertical;

            FIDate closingDate = new FIDate(++i1, hfdRow1.address);
            // Width is set before the Add call, so the added entry carries the 200 width; the
            // voucher type, executive and remarks columns below follow the same pattern.
            TransColumnPropertiesData dOD = closingDate.colData;
            dOD.Width = 200;
            configData.HeaderColsList.Add(dOD);

            configData.HeaderColsList.Add(new Soc_Branch(++i1, hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositsAccountNo(++i1, hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositTypeId(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_NPDepositAccId(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_DMemberNo(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_DMemberName(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_IntTypeId(++i1, hfdRow1.address, false).colData);
            // The third argument is true only for the interest account and interest method columns
            // and false for the other Soc_ columns in this group.
            configData.HeaderColsList.Add(new Soc_InterestAccId(++i1, hfdRow1.address, true).colData);
            configData.HeaderColsList.Add(new Soc_InterestMethodId(++i1, hfdRow1.address, true).colData);
            configData.HeaderColsList.Add(new Soc_AfterMaturity(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_NPMonthlyInstallments(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_BalanceAmt(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_BalanceMinuNetIntAmount(++i1, hfdRow1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_IntAmountToShow(++i1, hfdRow1.address, false).colData);

            Soc_TotalAMount totalAmt = new Soc_TotalAMount(++i1, hfdRow1.address, false);
            configData.HeaderColsList.Add(totalAmt.colData);

            FIVoucherType voucherType = new FIVoucherType(++i1, hfdRow1.address);
            TransColumnPropertiesData dOVoucher = voucherType.colData;
            dOVoucher.Width = 200;
            configData.HeaderColsList.Add(dOVoucher);

            FIExecutive executive = new FIExecutive(++i1, hfdRow1.address);
            TransColumnPropertiesData dOExecutive = executive.colData;
            dOExecutive.Width = 200;
            configData.HeaderColsList.Add(dOExecutive);

            configData.HeaderColsList.Add(new Soc_RefBillNo(++i1, hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++i1, hfdRow1.address, 200).colData);

            FIRemarks remarks = new FIRemarks(++i1, hfdRow1.address);
            TransColumnPropertiesData dO = remarks.colData;
            dO.Width = 200;
            configData.HeaderColsList.Add(dO);

            configData.HeaderColsList.Add(new Soc_DepositMemberPhoto(++i1, hfdRow1.address).colData);

            // Added to HfdList before the Interest Calculations group, so when the list starts
            // empty this group is HfdList[0], whose address Functionality uses.
            configData.HfdList.Add(hfdRow1);

            //H0 
            HFD u_hfdRow1 = new HFD(0);
            u_hfdRow1.GBName = "Interest Calculations";
            u_hfdRow1.ColumnDefinitions = Convert.ToInt32(Orientation.Vertical);
            u_hfdRow1.address = FTabs.H0.ToString();
            // A separate counter, so this group's positions restart at 1 instead of continuing
            // from the Header's.
            int i2 = 0;
            configData.HeaderColsList.Add(new Soc_DepositDate(++i2, u_hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_ActualAmount(++i2, u_hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_ROI(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_MeturityDate(++i2, u_hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_LICD(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositIntCalDate(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DPACInterestAmount(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_ShowIntCalculationDetails(++i2, u_hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositPreclosingIntRate(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositPreclosingIntAmount(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_ShowPreclosingIntCalculationDetails(++i2, u_hfdRow1.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositTotalPaidIntAmount(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositActualNetInterest(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositNetInterest(++i2, u_hfdRow1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_DepositICRNo(++i2, u_hfdRow1.address, 200).colData);
            configData.HfdList.Add(u_hfdRow1);

            // Select is deferred, and ToList forces it to run so the LabelWidth assignment
            // executes for every entry in HeaderColsList, including any entries present before
            // this call. The list that ToList builds is discarded.
            configData.HeaderColsList.Select(x =>
            {
                x.LabelWidth = 150; //SetCellWidth
                return x;
            }).ToList();
           
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> lsit = new List<ScreenLevelFunctionalityData>();
            // Without any group there is no address to attach the rules to, so an empty list is
            // returned; this is why GetSystemDefinedColumns must run first.
            if (configData.HfdList.Count() > 0)
            {
                var s = new ScreenLevelFunctionalityData(0);
                // A pending rule keyed on BalanceMinuNetIntAmount against the deposit account, per
                // branch and deposit number, with pending type DepositClosingPeniltyAmt.
                var penav = new TransPendingsData(0) { PendingBranch = FCols.BranchId.ToString(), PendingBase = SocERPCols.DepositAccId.ToString(), Key = SocERPCols.BalanceMinuNetIntAmount.ToString() };
                penav.Condition = FConditions.SetDefaultWhenEmpty.ToString();
                penav.ConditionValue = "0";
                penav.PendingItem = SocERPCols.DepositNo.ToString();
                penav.PendingValue = SocERPCols.BalanceMinuNetIntAmount.ToString();
                penav.PendingType = Convert.ToInt32(PendingType.DepositClosingPeniltyAmt);
                // All three rules go into the one ScreenLevelFunctionalityData, and its address is
                // the first group's address.
                s.address = configData.HfdList[0].address;
                s._screenLevelPendingsList.Add(penav);

                var jiav = new TransPendingsData(0) { PendingBranch = FCols.BranchId.ToString(), PendingBase = SocERPCols.InterestAccId.ToString(), Key = SocERPCols.NetInterest.ToString() };
                jiav.Condition = FConditions.SetDefaultWhenEmpty.ToString();
                jiav.ConditionValue = "0";
                jiav.PendingItem = SocERPCols.DepositNo.ToString();
                jiav.PendingValue = SocERPCols.NetInterest.ToString();
                jiav.PendingType = Convert.ToInt32(PendingType.DepositClosingIntDueAmt);
                s.address = configData.HfdList[0].address;
                s._screenLevelPendingsList.Add(jiav);

                // This rule shares base, key, item and value with the previous one; only the
                // condition (SetDefaultWhenNotEmpty instead of SetDefaultWhenEmpty) and the
                // pending type tell them apart.
                var niEx = new TransPendingsData(0) { PendingBranch = FCols.BranchId.ToString(), PendingBase = SocERPCols.InterestAccId.ToString(), Key = SocERPCols.NetInterest.ToString() };
                niEx.Condition = FConditions.SetDefaultWhenNotEmpty.ToString();
                niEx.ConditionValue = "0";
                niEx.PendingItem = SocERPCols.DepositNo.ToString();
                niEx.PendingValue = SocERPCols.NetInterest.ToString();
                niEx.PendingType = Convert.ToInt32(PendingType.DepositClosingNetIntAmtExpired);
                s.address = configData.HfdList[0].address;
                s._screenLevelPendingsList.Add(niEx);

                // Only one entry is ever added, so the returned list has zero or one element.
                lsit.Add(s);
            }
            return lsit;
        }
    }
}
