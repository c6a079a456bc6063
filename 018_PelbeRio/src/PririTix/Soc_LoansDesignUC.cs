/*
 * Builds the layout and pending-tracking setup for a loan transaction screen.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData in place: grid sizes, header field
 * groups (HFD) with their columns in one shared HeaderColsList, and body tabs (BFD) that each
 * carry their own column list. Functionality then reads HfdList and BfdList from that same object
 * to build pending rules, so it expects GetSystemDefinedColumns to have run first. The context
 * menu passed to the constructor is shared by every Delete item attached to the editable tabs.
 */
#region NameSpaces

using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion NameSpaces

namespace PririTix
{
    /// <summary>
    /// Holds the context menu handed to the Delete items and the menu data given at construction;
    /// being a struct, copies keep the same references.
    /// </summary>
    public struct Soc_LoansDesignUC
    {
        #region DataMenbers
        /// <summary>
        /// Set by an `as` cast, so it is null when the constructor's object does not implement
        /// IFContextMenu; every CustomMenuItem built below receives this value as it stands.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        #endregion DataMenbers
        #region Constructors
        /// <summary>
        /// Constructer to assign menu data
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fmData"></param>
        public Soc_LoansDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The `as` cast gives null instead of throwing on an object of another type.
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// using to Get SystemDefinedColumns
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The passed object is changed in place and the same instance is returned, so lists it
            // already holds are appended to rather than replaced.
            configData.DefaultVS = "LC";
            // Defines three rows (30, 40, 30) and two columns (75, 25); the header group's ColSpan
            // of 2 below matches this column count.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 75 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 25 });

            configData.HeaderLabelWidth = 90;
            #region HEADER
            // Main header group; its address is the Header tab name, and Functionality uses the
            // first HfdList entry's address for the loan-amount pending rule.
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.ColSpan = 2;
            hfd.address = FTabs.Header.ToString();
            // Pre-increment makes header column indices start at 1: FIDate gets 1,
            // Soc_Loan_OpenDate 2, and so on up to Soc_LinkedTransaction at 27.
            int count = 0;
            // The date column is kept in the header but hidden and read-only, so it is present in
            // the data without being shown or edited.
            TransColumnPropertiesData col = new FIDate(++count, hfd.address).colData;
            col.IsHidden = true;
            col.IsReadOnly = true;
            configData.HeaderColsList.Add(col);
            configData.HeaderColsList.Add(new Soc_Loan_OpenDate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanDate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanAccId(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanTypeId(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_MemberId(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_MemberName(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanSubTypeId(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositSeries(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DepositSeriesMaxNo(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LOANS_InterestType(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanAmount(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanAmountAfterCharges(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanTenure(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LoanInterestRate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_DueDate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIDate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIHAmount(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_EMIRoundoffAmount(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++count, hfd.address).colData);            
            configData.HeaderColsList.Add(new Soc_RefBillNo(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_RefBillDate(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_AdjAccountNo(++count, hfd.address).colData);
            configData.HeaderColsList.Add(new Soc_LinkedTransaction(++count, hfd.address).colData);
            configData.HfdList.Add(hfd);
            #endregion HEADER

            #region FOOTER
            // Footer group at address H0; it is added to HfdList whether or not the attachment
            // column is added, so it may hold no columns.
            HFD footerHFD = new HFD(0);
            footerHFD.address = FTabs.H0.ToString();
            // The document attachment column appears only when the logged-in session has
            // DocumentStatus set.
            if (LoginUserSession.DocumentStatus == true)
            {
                // Its index is the current HeaderColsList count rather than a running counter;
                // starting from an empty list that count is 27 here, and it is told apart from the
                // header's column 27 by its H0 address.
                TransColumnPropertiesData docAttachCol = new FIDocumentAttachment(configData.HeaderColsList.Count(), footerHFD.address).colData;
                // Set explicitly so the attachment column is shown.
                docAttachCol.IsHidden = false;
                configData.HeaderColsList.Add(docAttachCol);
            }
            configData.HfdList.Add(footerHFD);
            #endregion FOOTER

            #region BODY
            #region Installments
            // Installments tab (B1). Body columns are indexed by bodyColsList.Count() before each
            // Add, so they run from 0 (date) to 6 (closing principle), unlike the 1-based header
            // indices.
            BFD insturls = new BFD(1);
            // This tab gets no Delete menu item, no RequiredDefaultRow and no CheckBody setting,
            // unlike the other row tabs.
            insturls.TabName = "Installments";
            insturls.RequiredFooter = 1;
            insturls.address = FTabs.B1.ToString();
            insturls.RowDefinitions = 1;
            insturls.ColumnDefinitions = 0;
            insturls.RowSpan = 3;
            insturls.bodyColsList.Add(new Soc_InstallmentDate(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new Soc_InstallmentPeriod(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new SocOpeningPrinciple(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new SocPrinciple(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new SocInterest(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new SocEMIAmount(insturls.bodyColsList.Count(), insturls.address).colData);
            insturls.bodyColsList.Add(new SocClosingPrinciple(insturls.bodyColsList.Count(), insturls.address).colData);
            #endregion Installments
            #region Charges
            // Charges tab (B2); Functionality finds it by this address to add the debit pending
            // rule for charges.
            BFD charges = new BFD(1);
            charges.TabName = "Charges";
            charges.RequiredFooter = 1;
            charges.address = FTabs.B2.ToString();
            // Each Delete item is bound to its tab's address so the shared context menu can tell
            // which tab it acts on.
            CustomMenuItem cmenuItem111 = new CustomMenuItem(_icontextMenu, "Delete");
            cmenuItem111.address = charges.address;
            charges._menuItemsList = new CustomMenuItem[] { cmenuItem111 };
            charges.RowDefinitions = 1;
            charges.ColumnDefinitions = 0;
            charges.RowSpan = 3;
            charges.CheckBody = false;
            // A default row is requested for charges, gold details, mortgage and guarantor tabs,
            // but not for deposits.
            charges.RequiredDefaultRow = 1;
            charges.RequiredFooter = 1;
            charges.bodyColsList.Add(new Soc_LoanChargesAcc(charges.bodyColsList.Count(), charges.address).colData);
            charges.bodyColsList.Add(new Soc_LoanChargesPer(charges.bodyColsList.Count(), charges.address).colData);
            charges.bodyColsList.Add(new Soc_LoanChargesAmount(charges.bodyColsList.Count(), charges.address).colData);
            #endregion Charges
            #region Ornament Details
            // Gold details tab (B3) with four columns indexed 0 to 3.
            BFD golddeatils = new BFD(1);
            golddeatils.TabName = "Gold Details";
            golddeatils.RequiredFooter = 1;
            golddeatils.address = FTabs.B3.ToString();
            golddeatils.RowDefinitions = 1;
            golddeatils.ColumnDefinitions = 0;
            golddeatils.RequiredDefaultRow = 1;
            CustomMenuItem cmenuItem11 = new CustomMenuItem(_icontextMenu, "Delete");
            cmenuItem11.address = golddeatils.address;
            golddeatils._menuItemsList = new CustomMenuItem[] { cmenuItem11 };
            golddeatils.CheckBody = false;
            golddeatils.RowSpan = 3;
            golddeatils.bodyColsList.Add(new SocOrnament(golddeatils.bodyColsList.Count(), golddeatils.address).colData);
            golddeatils.bodyColsList.Add(new SocGrossWeight(golddeatils.bodyColsList.Count(), golddeatils.address).colData);
            golddeatils.bodyColsList.Add(new SocNetWeight(golddeatils.bodyColsList.Count(), golddeatils.address).colData);
            golddeatils.bodyColsList.Add(new SocNarration(golddeatils.bodyColsList.Count(), golddeatils.address).colData);
            #endregion Ornament Details
            #region Deposits
            // Deposits tab (B4); it has a Delete item but no RequiredDefaultRow.
            BFD deposits = new BFD(1);
            deposits.TabName = "Deposits";
            deposits.RequiredFooter = 1;
            deposits.address = FTabs.B4.ToString();
            deposits.RowDefinitions = 1;
            deposits.ColumnDefinitions = 0;
            CustomMenuItem cmenuItem13 = new CustomMenuItem(_icontextMenu, "Delete");
            cmenuItem13.address = deposits.address;
            deposits._menuItemsList = new CustomMenuItem[] { cmenuItem13 };
            deposits.CheckBody = false;
            // Rows in this tab are keyed by the deposit account id column name.
            deposits.Key = FCols.DepositAccId.ToString();
            deposits.RowSpan = 3;
            deposits.bodyColsList.Add(new SocDepositSelected(deposits.bodyColsList.Count(), deposits.address).colData);
            deposits.bodyColsList.Add(new SocDepositNo(deposits.bodyColsList.Count(), deposits.address).colData);
            deposits.bodyColsList.Add(new SocDepositValue(deposits.bodyColsList.Count(), deposits.address).colData);
            deposits.bodyColsList.Add(new SocDepositStatus(deposits.bodyColsList.Count(), deposits.address).colData);
            #endregion Deposits
            #region Mortgagers
            // Mortgage tab (B5) with two columns, name and description.
            BFD mortgager = new BFD(1);
            mortgager.TabName = "Mortgage";
            mortgager.RequiredFooter = 1;
            mortgager.address = FTabs.B5.ToString();
            mortgager.RowDefinitions = 1;
            mortgager.ColumnDefinitions = 0;
            mortgager.RequiredDefaultRow = 1;
            CustomMenuItem cmenuItem71 = new CustomMenuItem(_icontextMenu, "Delete");
            cmenuItem71.address = mortgager.address;
            mortgager._menuItemsList = new CustomMenuItem[] { cmenuItem71 };
            mortgager.CheckBody = false;
            mortgager.RowSpan = 3;
            mortgager.bodyColsList.Add(new SocMortgageName(mortgager.bodyColsList.Count(), mortgager.address).colData);
            mortgager.bodyColsList.Add(new SocMortgageDescription(mortgager.bodyColsList.Count(), mortgager.address).colData);
            #endregion Mortgagers
            #region Guarantor

            // Guarantor tab (B6), laid out the same way as the mortgage tab.
            BFD Guarantor = new BFD(1);
            Guarantor.TabName = "Guarantor";
            Guarantor.RequiredFooter = 1;
            Guarantor.address = FTabs.B6.ToString();
            Guarantor.RowDefinitions = 1;
            Guarantor.ColumnDefinitions = 0;
            Guarantor.RequiredDefaultRow = 1;
            CustomMenuItem cmenuItem7 = new CustomMenuItem(_icontextMenu, "Delete");
            cmenuItem7.address = Guarantor.address;
            Guarantor._menuItemsList = new CustomMenuItem[] { cmenuItem7 };
            Guarantor.CheckBody = false;
            Guarantor.RowSpan = 3;
            Guarantor.bodyColsList.Add(new SocGuarantorName(Guarantor.bodyColsList.Count(), Guarantor.address).colData);
            Guarantor.bodyColsList.Add(new SocGuarantorDescription(Guarantor.bodyColsList.Count(), Guarantor.address).colData);
            #endregion Guarantor

            // Tabs are added in a different order from their B-numbered addresses (charges B2
            // comes after gold B3); Functionality looks the charges tab up by address, so this
            // order does not affect it.
            configData.BfdList.Add(insturls);
            configData.BfdList.Add(golddeatils);
            configData.BfdList.Add(charges);
            configData.BfdList.Add(deposits);
            configData.BfdList.Add(mortgager);
            configData.BfdList.Add(Guarantor);
            #endregion BODY

            #region Gold Summary
            // Gold summary group at H1; its columns go into the same HeaderColsList as the header
            // but restart at index 1 with their own counter, so address plus index is what
            // distinguishes them.
            HFD gs = new HFD(0);
            gs.GBName = "Gold Summary";
            gs.address = FTabs.H1.ToString();
            gs.RowDefinitions = 1;
            gs.ColumnDefinitions = 1;
            int c = 0;
            configData.HeaderColsList.Add(new SocSummaryGrossWeight(++c, gs.address).colData);
            configData.HeaderColsList.Add(new SocSummaryNetWeight(++c, gs.address).colData);
            configData.HeaderColsList.Add(new SocRatePerGram(++c, gs.address).colData);
            configData.HeaderColsList.Add(new SocLoanSanctioner(++c, gs.address).colData);
            configData.HfdList.Add(gs);
            #endregion Gold Summary

            #region Vehicle Details
            // Vehicle details group at H2, again indexed from 1 with a separate counter.
            HFD vd = new HFD(0);
            vd.GBName = "Vehicle Details";
            vd.address = FTabs.H2.ToString();
            vd.RowDefinitions = 2;
            vd.ColumnDefinitions = 1;
            // Only this group sets a vertical orientation.
            vd.TOrientation = System.Windows.Controls.Orientation.Vertical;
            int cv = 0;
            configData.HeaderColsList.Add(new SocVehicleName(++cv, vd.address).colData);
            configData.HeaderColsList.Add(new SocColor(++cv, vd.address).colData);
            configData.HeaderColsList.Add(new SocVehicleNarration(++cv, vd.address).colData);
            configData.HfdList.Add(vd);
            #endregion Vehicle Details

            #region Member Photo
            // Member photo is a body tab (B7) marked as header-style, holding one 1-based column;
            // it is added last, so with an empty starting list BfdList ends with seven tabs.
            BFD MemberPhoto = new BFD(1);
            MemberPhoto.TabName = "Member Photo";
            MemberPhoto.address = FTabs.B7.ToString();
            MemberPhoto.RowDefinitions = 1;
            MemberPhoto.ColumnDefinitions = 1;
            MemberPhoto.IsHeaderDesign = true;
            int count2 = 0;
            MemberPhoto.bodyColsList.Add(new Soc_LoanMemberPhoto(++count2, MemberPhoto.address).colData);
            configData.BfdList.Add(MemberPhoto);
            #endregion Member Photo

            // Returns the same instance that was passed in, now filled.
            return configData;
        }
        /// <summary>
        /// using to define screen level functionality
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The list stays empty when HfdList is empty and no tab has the B2 address.
            List<ScreenLevelFunctionalityData> listLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            // Guards the HfdList[0] access below.
            if (configData.HfdList.Count() > 0)
            {
                // The user option picks which amount drives loan pendings: LoanAmount when the
                // option is off, LoanAmountAfterCharges when it is on. The two branches differ
                // only in Key and PendingValue.
                if (LoginUserOptions.EnablePendingsOnLoanAmountMinusCharges == false)
                {
                    ScreenLevelFunctionalityData sLevelFunctionality = new ScreenLevelFunctionalityData(0);
                    // Mutual pending on the loan account per branch, tracked by transaction id,
                    // with the condition that the chosen amount column equals "0".
                    var pending = new TransPendingsData(0);
                    pending.PendingBranch = FCols.BranchId.ToString();
                    pending.PendingBase = SocERPCols.LoanAccId.ToString();
                    pending.Key = SocERPCols.LoanAmount.ToString();
                    pending.Condition = FConditions.Equals.ToString();
                    pending.ConditionValue = "0";
                    pending.PendingItem = SocERPCols._TransId.ToString();
                    pending.PendingValue = SocERPCols.LoanAmount.ToString();
                    pending.PendingType = Convert.ToInt32(PendingType.Mutual);
                    // HfdList[0] is the main header group when the list was empty before
                    // GetSystemDefinedColumns ran.
                    sLevelFunctionality.address = configData.HfdList[0].address;
                    sLevelFunctionality._screenLevelPendingsList.Add(pending);
                    listLevelFunctionality.Add(sLevelFunctionality);
                }
                else
                {
                    // Same rule as the branch above, but keyed and valued on the amount after
                    // charges.
                    ScreenLevelFunctionalityData sLevelFunctionality = new ScreenLevelFunctionalityData(0);
                    var pending = new TransPendingsData(0);
                    pending.PendingBranch = FCols.BranchId.ToString();
                    pending.PendingBase = SocERPCols.LoanAccId.ToString();
                    pending.Key = SocERPCols.LoanAmountAfterCharges.ToString();
                    pending.Condition = FConditions.Equals.ToString();
                    pending.ConditionValue = "0";
                    pending.PendingItem = SocERPCols._TransId.ToString();
                    pending.PendingValue = SocERPCols.LoanAmountAfterCharges.ToString();
                    pending.PendingType = Convert.ToInt32(PendingType.Mutual);
                    sLevelFunctionality.address = configData.HfdList[0].address;
                    sLevelFunctionality._screenLevelPendingsList.Add(pending);
                    listLevelFunctionality.Add(sLevelFunctionality);
                }               
            }
            // Looks up the charges tab by its address rather than by position in BfdList.
            var charges = configData.BfdList.Where(x => x.address.Equals(FTabs.B2.ToString())).ToArray();
            if (charges.Count() > 0)
            {
                ScreenLevelFunctionalityData sLevelFunctionality = new ScreenLevelFunctionalityData(0);
                sLevelFunctionality.address = FTabs.B2.ToString();

                // Debit pending for charges: the charges account is the base and the charges
                // amount the value, both read from the B2 tab, with no condition set.
                ScreenLevelFunctionalityData sLevelFunctionality11 = new ScreenLevelFunctionalityData(0);
                var pending11 = new TransPendingsData(0);
                pending11.PendingBranch = FCols.BranchId.ToString();
                pending11.PendingBase = SocERPCols.ChargesAccId.ToString();
                pending11.PendingBaseAddress = FTabs.B2.ToString();
                pending11.PendingItem = SocERPCols._TransId.ToString();
                pending11.PendingValue = SocERPCols.ChargesAmount.ToString();
                pending11.PendingValueAddress = FTabs.B2.ToString();
                pending11.PendingType = Convert.ToInt32(PendingType.Debit);
                // Only the first tab with the B2 address is used; any further matches are ignored.
                sLevelFunctionality11.address = charges[0].address;
                sLevelFunctionality11._screenLevelPendingsList.Add(pending11);
                listLevelFunctionality.Add(sLevelFunctionality11);
            }
            // When both rules apply, the loan-amount rule comes first and the charges rule second.
            return listLevelFunctionality;
        }
 
        #endregion Methods
    }
}
