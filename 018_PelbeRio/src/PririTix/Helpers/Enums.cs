/*
 * Declares four enums for PririTix.Helpers: one with explicit values 1 to 6 and three long lists
 * numbered implicitly from 0. The lists are independent types, so equal names in two of them, such
 * as Series or AccountNo, do not share values and need a cast to convert. Reordering or inserting
 * a member in any implicit list changes the value of every member after it.
 */
using System.ComponentModel;

namespace PririTix.Helpers
{
    /// <summary>
    /// Values start at 1, so the default value 0 of an unassigned AccountType has no name, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum AccountType
    {
        MemberAcc = 1,
        LoanAcc = 2,
        DepositAcc =3,
        IntAcc=4,
        PenalAcc=5,
        OtherChargesAcc=6
    }

    /// <summary>
    /// Twenty-two members, from Series = 0 through OperativeType = 21. The unindented last line
    /// still belongs to the same sequence.
    /// </summary>
    public enum DepositOpenings { Series, SeriesNo, DepositDate, LastIntCalDate, MonthlyInstallments, Amount, Years, Months, Days, 
        InterestRate, InterestAmount, MaturityDate, MaturityAmount, OpeningBalance, PaidInterest, MemberShipNo,
    Salutation,Name,DOB,RelationType,AccountNo,OperativeType}

    /// <summary>
    /// One sequence runs from General = 0 over all the lines below, with data names and action
    /// names such as Save, LSave and DepositSave interleaved. The value of any member therefore
    /// depends on everything declared before it.
    /// </summary>
    public enum SocERPCols {General, SharesDetails, MemberAccId, Series, StartNo, EachShare, JoiningFeeAccId, JoiningFee, 
        Save, Clear, LoanAcc, BLoanAccId, LoanAccId, LSeries, LStartNo, LoanTypeId, LoanSubTypeId,IntrestTypeId, InterestAccId, 
        PenalTypeId, PenalAccId, PenalInterestRate, PenalAgeDays, PenalGraceDays, LSave, LClear, LUpdate, Get,
        BPenalGraceDays, BPenalInterestRate, BStartNo,SocStartNo,BJoiningFee,SocEachShare,BMemberAccId,BSeries,BJoiningFeeAccId,
        Date, OpeningDate,Salutation,SalutationId,Name,Introducer,Remarks,ShareAccId,MemberShipNo,MemberSeries,No,NoOfShares,
        TotalShareValue, DividendAccId, DividendPayable, Address1, Address2, Address3, CityId, MandalId, PIN, DistrictId, StateId, CountryId,ContactPerson, 
        /// <summary>
        /// PANNo and PANNO are separate members because C# names are case-sensitive. A
        /// case-insensitive parse of either string cannot tell them apart.
        /// </summary>
        OfficeNo, MobileNo, Description,AltMobileNo,Email,DOB,GenderId,AadharCardNo,PANNo,PANNO,FarmerType,Caste,Religion,
        RationNumber,VoterNumber,NomineeName,NomineeDOB,Relation,BankName,AccountNo,BankBranch,GSF,Browse,IFSCCode,Code,
        GroupId, MenuItemId, LoanSeriesNo, LoanAmount, Tenure, InterestRate, OpeningPrinciple, Principle, Interest, EMIAmount, 
        ClosingPrinciple,OrnamentId,GrossWeight,NetWeight,Narration,RatePerGram, LoanSanctioner, VehicleName, Colour, MemberName, MemberNo,BAccountId,
        ContraAccountId,ChargesAccId,Amount,Charges,FinanceType,Debit,Credit,DrCrSum,AccTypeId,InstrumentType,InstrumentNo,
        InstrumentDate,InstrumentDetails,ShareValue,MemberId,EMIDate,Period,
        BAmount,BalancePrinciple,EMIBalance,EMIPrinciple,BalanceInterest,TotalInterest,PreClosingCharges,
        AdjustedPreClosing,AdditionalPrinciple,ChargesAmount,AdjustedAmount,AdjustedPrinciple,AdjustedInterest,AdjustedPenalInterest,
        /// <summary>
        /// InterestAmount here and InterestAmount1 further down are distinct members with different
        /// values.
        /// </summary>
        FinalBalance,NoofDays,IntCalulatedDate,LastIntCalDate,LoanDate,DueDate,EMIHAmount,PenalInterest,InterestAmount,PendingAmount,
        PendingBalance,PendingTypeId,TransId,LoanNo,SlabSave,SlabClear,FromDays,Todays,TotalAmount,ActualEMIDate,
        DepositAccId,DepositAccountId,DepositTypeId,InterestMethodId,AfterMaturity,OperativeTypeId,AccountTypeId,OpeningBalance,LastIntDate,
        Years,Months,Days,MaturityDate,MaturityAmount,
        RelationType,AccountName,PayableAccId,FromDate,ToDate,AddInt,RoundoffAmt,NetInterest,BContraAccountId,BPayableAccId,
        ToAccNo, BalanceAmount, NetAmount, PenalIntCalDate, PenalIntCalculatedDate, MemberUpdate, MemberAccountId,
        DepositSeries, DepositStartNo, DepositSave, DepositClear,DepositUpdate,DepoIntrestTypeId,DepositInterestAccId,
        BDepositAccId,BDepositAccount,DSeries,DStartNo,BDepositType,BIntrestType,BInterest,BInterestMethod,BAfterMaturity,AdjustedCharges,
        VehicleNarration,FirstMemberId,LICToDate,DepositNo,LICD,DepositDate,LoanAmountAfterCharges, AccountClose, Details, LoanNoId, DepositValue,MortgageName,Status, SubWinSource,
        LastPenalIntCalDate,VoucherNo,PenalDetails,ActualInterestAmount,ActualPenalInterestAmount,IOINoOfDays,BIOINoOfDays,
        SlabInterestRate,ActualEMIAmount,ToMemberId,ToMemberName,ToShareAccId,ToNoOfShares,ToEachShare,ToShareValue,WithdrawShares,
        WithdrawValue,NoticeTypeId,AgeDays,AuctionDate,LastPaidDate,EMIsPendingCount,AdditionalShares,RNo,
        TransferShareValue,IsBold,LedgerAccId,PreclosingIntRate,PreclosingIntAmount,TotalPaidIntAmount,InterestAmount1,
        /// <summary>
        /// A leading underscore is legal in a member name, so _TransId is a member apart from
        /// TransId, which is declared earlier with a lower value.
        /// </summary>
        BalanceMinuNetIntAmount,_TransId,Fill, DepositNoDetails,MaturityAmountChbx,MaturityDateChbx,
        PreClosingSubWinSource,PreClosingDetails,MonthlyInstallments,EMIPaymentDetails,ExtraAmount,TotalPayment,BAgeDays,EMIRoundoffAmt,
        MemberImage,Signature,Photo,MemberPhoto,GuarantorName,GuarantorDescription,DMemberImage,DSignature,View,VNo,CreatedDate,CreatedTime,UserName,
        LinkedTransaction,AccountNoId,ContraMemberId,ContraAccountNoId,ContraAccountNo,Select,Delete,ToPreviousShares,
        /// <summary>
        /// This line alone adds dozens of members. Inserting names here or on any later line raises
        /// the values of everything declared after them, up to RoundoffTypeId at the end.
        /// </summary>
        LoanDetails,SeriesMaxNo,TotalAmountBfrDisc,DeductionAmount,DeductionAccId,RenewalHistory,RenewalDepositNoId,RenewalDepositNo,PreRenewalDepositNo,HLoanNo,Add,Balance,ActualEMIPrinciple,AccountDetails,ToAccountPosing,FromAccountPosing,ChargesPer,NomineeAge,Age,CreateManual,ContraAccBal,BAccountBal,
        PrinciplePendingId,PrincipleTypeId,PrincipleValue,PendingPrincipleBal,InterestTypeId,InterestPendingId,InterestValue,PendingIntBal,PrincipleAmt,InterestAmt,ToAccNoBal,ChargesConfig,AdjAccountNo,FinancialYearId,DOJ,
        DividendAmount,NetDividend,DividendPer,BDividendPer, ActualDividendAmount,
        ShareBalance,ToAccId,  MaturityAmountUpdate,
        LedgerBal, OpenDate, BulkDelete, FromAgeDays, RoundoffTypeId
    }

    /// <summary>
    /// Forty-four members, from Soc_MemberConfiguration = 0 through Soc_LoanOutStandings = 43.
    /// </summary>
    public enum SocTables
    {
        Soc_MemberConfiguration,
        Soc_LoanConfiguration,
        Mst_Soc_MemberSharesDetails,
        Mst_Soc_MemberAddressInfo,
        Mst_Soc_MemberPersonalInfo,
        Mst_Soc_MemberNomineeDetails,
        Mst_Soc_MemberBankDetails,
        FI_Trans_Soc_Header,
        FI_Trans_Soc_VehicleDetails,
        FI_Trans_Soc_GoldDetails,
        FI_Trans_Soc_LoanOutStandings,
        FI_Trans_Soc_LRHeader,
        Soc_SlabConfiguration,
        FI_Trans_Soc_SecAccounts,
        Soc_DepositConfiguration,
        FI_Trans_Soc_DepositHeader,
        FI_Trans_Soc_DepositMemberDetails,
        FI_Trans_Soc_DepositNomineeDetails,
        FI_Trans_Soc_DepositOutStandings,
        FI_Trans_Soc_DepositIntCalculations,
        FI_Trans_Soc_LeanDetails,
        FI_Trans_Soc_MortgageDetails,
        FI_Trans_Soc_LRReadOnlyFields,
        FI_Trans_Soc_DepositICHeader,
        FI_Trans_Soc_AdditionalSharesDetails,
        FI_Trans_Soc_ShareWithdrawls,
        FI_Trans_Soc_MemberOutStanding,
        FI_Trans_Soc_MemberSharesLedger,
        FI_Trans_Soc_DepositClosingHeader,
        FI_Trans_Soc_OldOpeningsHistory,
        FI_Trans_Soc_NoticeHeader,
        FI_Trans_Soc_NoticeBody,
        FI_Trans_Soc_LastEMIDate,
        Mst_Soc_MemberPhoto,
        FI_Trans_Soc_ChargesDetails,
        FI_Trans_Soc_GuarantorDetails,
        Soc_ChargesConfiguration,  
        FI_Trans_Soc_ShareDividendHeader,
        FI_Trans_Soc_ShareDividendBody,
        FI_Trans_Soc_LoanTopUpHeader,
        /// <summary>
        /// These Soc_ names sit beside FI_Trans_Soc_ names of similar spelling, such as
        /// FI_Trans_Soc_DepositMemberDetails, but are distinct members with their own values.
        /// </summary>
        Soc_DepositMemberDetails,
        Soc_DepositOutStandings,
        Soc_LeanDetails,
        Soc_LoanOutStandings
    }
}
