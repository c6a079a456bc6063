/*
 * Names the tables and columns for service, appointment, job card and warranty work, along with a
 * print type. PrintMethod and FTransPrintType each define only the value 1, so a default instance
 * of either holds 0, which is not a named member. The other enums count from an explicit 0 in
 * declared order.
 */
using System.ComponentModel;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// FI_Trans_Auto_Products is 0 and FI_Trans_Auto_VehicleCustomerData is 14.
    /// </summary>
    public enum AutoTables
    {
        FI_Trans_Auto_Products = 0,
        FTransReasons,
        FLinkedData,
        FI_Trans_Auto_ServiceHeader,
        FI_Trans_Auto_ServiceAppointmentHeader,
        FI_Trans_Auto_ServiceSalesHeader,
        FI_Trans_Auto_ServiceAppoinmentClose,
        FI_Trans_Auto_ServiceComplaints,
        FI_Trans_Auto_JobcardNoDetails,
        FI_Trans_Auto_SparesIssueTypeInfo,
        FI_Trans_Auto_JobcardNo,
        FI_Trans_Auto_WarrantyClaims,
        FI_Trans_Auto_FeedBackFromCustomerData,
        FI_Trans_Auto_LabourProducts,
        FI_Trans_Auto_VehicleCustomerData
    }

    /// <summary>
    /// LProductId 0 through LNarration 7. AutoTransCols contains the same L-prefixed names at
    /// different positions and lists LIGSTRate before LSGSTRate, so values cannot be cast across
    /// the two enums.
    /// </summary>
    public enum AutoTablescols
    {
        LProductId = 0,
        LIssueTypeId,
        LAmount,
        LAV,
        LCGSTRate,
        LSGSTRate,
        LIGSTRate,
        LNarration
    }

    /// <summary>
    /// Every member after BinId at 0 is positional, so inserting one in the middle renumbers every
    /// later member.
    /// </summary>
    public enum AutoTransCols
    {
        BinId = 0,
        LocationId,
        VehicleDetails,
        VehicleId,
        VehicleTypeId,
        ModelId,
        EngNo,
        ChassisNo,
        Balance,
        PartyBalance,
        MobileNo,
        Code,
        Description,
        Address,
        Address1,
        Address2,
        Address3,
        OfficeNo,
        Email,
        AppointmentTypeId,
        AppointmentDate,
        SACAppointmentDate,
        AppointmentTime,
        SACAppointmentTime,
        ServiceTypeId,
        JobcardServiceTypeId,
        JobcardCouponNo,
        CouponNo,
        TodayPendingApp,
        PendingAppointmentValue,
        VehicleCreation,
        AppointmentCancel,
        AppointmentClose,
        PendingAppointments,
        TransId,
        SATransId,
        PriceListId,
        MakeId,
        InsurancePolicyNo, 
        InsuranceType, 
        InsuranceCompany , 
        InsuranceValue , 
        InsurancePremium , 
        InsuranceDueDate , 
        PUCDueDate , 
        RoadTaxDueDate , 
        WheelAlignment , 
        WheelAlignmentB , 
        WheelBalancing , 
        TyreRoation , 
        EOchange , 
        TOChange,
        RTARegisteredAt,
        InsuranceInfo1,
        InsuranceInfo2,
        NomineeDetails,
        NomineeName,
        NomineeAge,
        NomineeRelation,
        AvgConsumptionPerDay,
        VehicleImage,
        Clear,
        Add,
        VehicleGroupId,
        BillDisc,
        BillDiscRate,
        FuelStatusId,
        CurrentKms,
        NextServiceKms,
        TodayTransCount,
        Advance,
        SubName,
        YrOfManufacture,
        DateofReg,
        LocationOfRTA,
        VehicleKey ,
        ColorId,
        Hypothecation ,
        CubicCapacity,
        FuelUsed,
        Complaint,
        /// <summary>
        /// LIneInfo and LineInfo differ only in letter case. C# treats them as two distinct members
        /// with different values.
        /// </summary>
        LIneInfo,
        JobcardNo,
        GetJobcardData,
        ServiceExecutiveId,
        ComplaintId,
        LineInfo,
        IssueTypeId,
        ClaimId,
        DelAddress1,
        DelAddress2,
        DelAddress3,
        DelOfficeNo,
        DelAltMobileNo,
        DelEmail,
        City,
        DelCity,
        VehicleHistory,
        CustomerDetails,
        JobcardId,
        JbNo,
        JBInvoiceNo,
        WCVehicleId,
        PendingBaseId,
        SchemeRowData,
        IsScheme,
        DiscStructure,
        AddlDiscRate,
        DeliveryDate,
        DeliveryTime,
        AccountId,
        ContraAccId,
        LabourContraAccId,
        CDTotalCharges,
        CDDeductions,
        CDCharges,
        QtyInBase,
        LinkedId,
        JobcardTransId,
        JIRNo,
        JobCardVNo,
        JobcardInvNo,
        GetWCData,
        Send,
        Received,
        Amount,
        Adjustments,
        FeedBack,
        QCRemarks,
        InvoiceNo,
        Fill,
        JIInvNo,
        JIFill,
        JInvVoucherNo,
        JIRDate,
        PartyAccId,
        JobcardLinkedId,
        DocumentType,
        Select,
        EstimatedAmount,
        LabourCharges,
        LabourNet,
        ProductNet,
        WCDelete,
        VoucherNo,
        CustomerName,
        MakeOftheCar,
        DateOfPurchase,
        VehicleNo,
        InsurancePolicyDate,
        InsuranceExpDate,
        InsuranceCompanyName,
        BillDiscAccId,
        LQty,
        LNarration,
        Narration,
        ProductId,
        LProductId,
        LIssueTypeId,
        LAmount,
        LCGSTRate,
        LIGSTRate,
        LSGSTRate,
        LCGST,
        LIGST,
        LSGST,
        LabourGross,
        LGMD,
        LAV,
        LNet,
        LLocalAV,
        PendingBalance,
        JobcardNoSearch,
        NextServiceDate,
        DaysForNextService,
        ServiceScheduleId,
        PartyMobile
    }

    /// <summary>
    /// The print variation the service screens hand the print after a save: 1, the print's
    /// default, as the other screens print.
    /// </summary>
    public enum PrintMethod { Print = 1 }
    /// <summary>
    /// Auto is 1, so an unset field of this type holds 0, which has no name.
    /// </summary>
    public enum FTransPrintType { Auto = 1 }
    /// <summary>
    /// Layout rows of the job card lookup window: the three header rows, then the body row.
    /// </summary>
    public enum FHeaderRow { H_1 = 0, H_2 = 1, H_3 = 2, BodyRow = 3 }
}
