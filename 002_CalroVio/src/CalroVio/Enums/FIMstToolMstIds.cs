/*
 * Holds two id tables for one list of masters: FIMstToolMstIds numbers tool masters from 100001,
 * and FIMstUserMastersIds numbers user masters from 6000001. Entries 1 to 47 pair up by name and
 * Description, so a user-master id is the tool-master id plus 5900000; for example, Hamali is
 * 100043 and 6000043. Both tables then run on with thirty implicit ids in matching order. Each
 * table ends with numbered names that reuse values from its first block, so those names are
 * aliases of earlier members.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Member values are the ids themselves. The Description text is the only display name
    /// attached, and only the first block and _100032 carry one.
    /// </summary>
    public enum FIMstToolMstIds
    {
        /// <summary>
        /// PriceLists opens the block at 100001, and each following member adds one, up to 100047.
        /// </summary>
        [Description("Price Lists")]
        PriceLists = 100001,
        [Description("Tax Classes")]
        TaxClasses = 100002,
        [Description("Divisions")]
        Divisions = 100003,
        [Description("Cost Centres")]
        CostCentres = 100004,
        [Description("Reasons")]
        Reasons = 100005,
        [Description("Branch Zones")]
        BranchZones = 100006,
        [Description("Transporters")]
        Transporters = 100007,
        [Description("Exchange Rate Types")]
        ExchangeRateTypes = 100008,
        [Description("Paymodes")]
        Paymodes = 100009,
        [Description("DocumentTypes")]
        DocumentTypes = 100010,
        [Description("Units")]
        Units = 100011,
        [Description("Product Brands")]
        ProductBrands = 100012,
        [Description("Product Categories")]
        ProductCategories = 100013,
        [Description("Product Sub Categories")]
        ProductSubCategories = 100014,
        [Description("Product Types")]
        ProductTypes = 100015,
        [Description("Product Sub Types")]
        ProductSubTypes = 100016,
        [Description("Product Styles")]
        ProductStyles = 100017,
        [Description("Product Variants")]
        ProductVariants = 100018,
        [Description("Product Colors")]
        ProductColors = 100019,
        [Description("HSN")]
        HSN = 100020,
        [Description("Racks")]
        Racks = 100021,
        /// <summary>
        /// Prefixed names such as Soc_, PayRoll_ and Auto_ stay in the same continuous run; the
        /// prefixes change nothing in the numbering.
        /// </summary>
        [Description("Ornaments")]
        Soc_Ornaments = 100022,
        [Description("Notice Types")]
        Soc_NoticeType = 100023,
        [Description("PayLocations Types")]
        PayRoll_PayLocationsTypes = 100024,
        [Description("Departments")]
        PayRoll_Departments = 100025,
        [Description("Employment Types")]
        PayRoll_EmploymentTypes = 100026,
        [Description("Employee Types")]
        PayRoll_EmployeeTypes = 100027,
        [Description("Loan Types")]
        PayRoll_LoanTypes = 100028,
        [Description("Advance Types")]
        PayRoll_AdvanceTypes = 100029,
        [Description("Visa Types")]
        PayRoll_VisaTypes = 100030,
        [Description("Gratuity types")]
        PayRoll_GratuityTypes = 100031,
        [Description("Production Sections")]
        Production_ProductionSections = 100032,
        [Description("Vehicle Types")]
        Auto_VehicleTypes = 100033,
        [Description("Enquiry Levels")]
        Auto_EnquiryLevels = 100034,
        [Description("Complaints")]
        Auto_Complaints = 100035,
        [Description("Claims")]
        Auto_Claims = 100036,
        [Description("Appointment Types")]
        Auto_AppointmentTypes = 100037,
        /// <summary>
        /// Numbering carries on unbroken after the prefixed run: Soc_Salutation is 100038, and the
        /// unprefixed product masters follow from 100039.
        /// </summary>
        [Description("Salutation")]
        Soc_Salutation = 100038,
        [Description("Product Fits")]
        ProductFits = 100039,
        [Description("Product Fashions")]
        ProductFashions = 100040,
        [Description("Product Patterns")]
        ProductPatterns = 100041,
        [Description("SubLedgers")]
        SubLedgers = 100042,
        [Description("Hamali")]
        Hamali = 100043,
        [Description("Followup Mode")]
        FollowupMode = 100044,
        [Description("Followup Result")]
        FollowupResult = 100045,
        [Description("Followup Type")]
        FollowupType = 100046,
        /// <summary>
        /// CustomerCategory at 100047 is the last explicit value here, so the implicit members
        /// below count on from it.
        /// </summary>
        [Description("Customer Category")]
        CustomerCategory = 100047,

        // Named by the setup and release-update parts.
        AgentTypeMstIds,
        /// <summary>
        /// AgentTypeMstIds above is 100048 and this member is 100049. Each following line adds one,
        /// so BADORDERRETURN_VOUCHERTYPE is 100050.
        /// </summary>
        AutoCalcServiceMst,
        BADORDERRETURN_VOUCHERTYPE,
        BADORDER_VOUCHERTYPE,
        BRSCASH_VOUCHERTYPE,
        CASHESTIMATE_VOUCHERTYPE,
        CASHSALES_VOUCHERTYPE,
        /// <summary>
        /// Counting on, Comments is 100055 and FluidStatusMstIds is 100059.
        /// </summary>
        Comments,
        CREDITESTIMATE_VOUCHERTYPE,
        CREDITSALES_VOUCHERTYPE,
        FAVORITY_VOUCHERTYPE,
        FluidStatusMstIds,
        GRANDSALES_VOUCHERTYPE,
        OTHERPAYMENTS_VOUCHERTYPE,
        OTHERRECEIPTS_VOUCHERTYPE,
        OTHERVOUCHERS_VOUCHERTYPE,
        Paymenttolerance,
        PURCHASES_VOUCHERTYPE,
        /// <summary>
        /// Rights is 100066 and SALES_VOUCHERTYPE is 100067 by the same count.
        /// </summary>
        Rights,
        SALES_VOUCHERTYPE,
        ScreenBasedGroupMstIds,
        SJV_VOUCHERTYPE,
        SPREADSHEETJOURNAL_VOUCHERTYPE,
        SPREADSHEETPAYMENT_VOUCHERTYPE,
        SPREADSHEETRECEIPT_VOUCHERTYPE,
        SRDEPOSIT_VOUCHERTYPE,
        SRITNRETURN_VOUCHERTYPE,
        SROUTOFSALES_VOUCHERTYPE,
        ToolMstMasterKeys,
        /// <summary>
        /// CYRAREL_ProductionMst_Masters closes the implicit run at 100077. None of the implicit
        /// members has a Description.
        /// </summary>
        CYRAREL_ProductionMst_Masters,
        /// <summary>
        /// From here the values are explicit again and reuse ids 100024 to 100031, so each name is
        /// an alias of a PayRoll_ member above; for example, _100024_Payroll_ManageLeaveTypes
        /// equals PayRoll_PayLocationsTypes. Because the values match, a switch cannot list both
        /// names of one value as case labels. Enum.GetName or ToString for such a value may return
        /// either name.
        /// </summary>
        _100024_Payroll_ManageLeaveTypes = 100024,
        _100025_Payroll_ManageComponents = 100025,
        _100026_Payroll_ManageBasis = 100026,
        _100027_Payroll_ManageBasisType = 100027,
        _100028_Payroll_ManageComponentTypes = 100028,
        _100029_Payroll_ManageEmployeeTypes = 100029,
        _100030_Payroll_EmployeeMaster = 100030,
        _100031_Payroll_ManageSalaryRevision = 100031,
        /// <summary>
        /// _100032 is an alias of Production_ProductionSections and repeats its Description, so a
        /// Description lookup gives Production Sections whichever of the two names it reaches.
        /// </summary>
        [Description("Production Sections")]
        _100032 = 100032,
        // Named by callers in the other parts.
        CommommastersParties = 100086,
        CommommastersSalesStaff = 100087,
        CommommastersArea = 100088,
        CommommastersAssignArea = 100089,
        CommommastersAlterNativeFirm = 100090,
        CommommastersPartyMappingWithDeliveryRelationship = 100091,
        CommommastersCircle = 100092,
        CommommastersPartyArea = 100093,
        CommommastersBranchMaster = 100094,
        CommommastersLoyaltyCardMaster = 100095,
        CommommastersProducts = 100096,
        CommommastersProductGroup = 100097,
        CommommastersProductCategory = 100098,
        CommommastersPartyProducts = 100099,
        CommommastersPartyProductsGroup = 100100,
        CommommastersPartProductsCategory = 100101,
        CommommastersPartyDispatchProducts = 100102,
        CommommastersPartyCategory = 100103,
        CommommastersPartyGroup = 100104,
        CommommastersAreaCode = 100105,
        /// <summary>
        /// CommommastersAreaCategory at 100106 is the largest value in this enum.
        /// </summary>
        CommommastersAreaCategory = 100106
    }
    /// <summary>
    /// Mirrors the first 47 entries of FIMstToolMstIds, with the same names and Descriptions
    /// shifted up by 5900000; PriceLists is 6000001 here and 100001 there.
    /// </summary>
    public enum FIMstUserMastersIds
    {
        [Description("Price Lists")]
        PriceLists = 6000001,
        [Description("Tax Classes")]
        TaxClasses = 6000002,
        [Description("Divisions")]
        Divisions = 6000003,
        [Description("Cost Centres")]
        CostCentres = 6000004,
        [Description("Reasons")]
        Reasons = 6000005,
        [Description("Branch Zones")]
        BranchZones = 6000006,
        [Description("Transporters")]
        Transporters = 6000007,
        [Description("Exchange Rate Types")]
        ExchangeRateTypes = 6000008,
        [Description("Paymodes")]
        Paymodes = 6000009,
        [Description("DocumentTypes")]
        DocumentTypes = 6000010,
        [Description("Units")]
        Units = 6000011,
        [Description("Product Brands")]
        ProductBrands = 6000012,
        [Description("Product Categories")]
        ProductCategories = 6000013,
        [Description("Product Sub Categories")]
        ProductSubCategories = 6000014,
        [Description("Product Types")]
        ProductTypes = 6000015,
        [Description("Product Sub Types")]
        ProductSubTypes = 6000016,
        [Description("Product Styles")]
        ProductStyles = 6000017,
        [Description("Product Variants")]
        ProductVariants = 6000018,
        [Description("Product Colors")]
        ProductColors = 6000019,
        [Description("HSN")]
        HSN = 6000020,
        [Description("Racks")]
        Racks = 6000021,
        /// <summary>
        /// As in the tool-master table, prefixes do not affect numbering; Soc_Ornaments is 6000022.
        /// </summary>
        [Description("Ornaments")]
        Soc_Ornaments = 6000022,
        [Description("Notice Types")]
        Soc_NoticeType = 6000023,
        [Description("PayLocations Types")]
        PayRoll_PayLocationsTypes = 6000024,
        [Description("Departments")]
        PayRoll_Departments = 6000025,
        [Description("Employment Types")]
        PayRoll_EmploymentTypes = 6000026,
        [Description("Employee Types")]
        PayRoll_EmployeeTypes = 6000027,
        [Description("Loan Types")]
        PayRoll_LoanTypes = 6000028,
        [Description("Advance Types")]
        PayRoll_AdvanceTypes = 6000029,
        [Description("Visa Types")]
        PayRoll_VisaTypes = 6000030,
        [Description("Gratuity types")]
        PayRoll_GratuityTypes = 6000031,
        /// <summary>
        /// Production_ProductionSections is 6000032, the value that _6000032 at the end of this
        /// enum reuses.
        /// </summary>
        [Description("Production Sections")]
        Production_ProductionSections = 6000032,
        [Description("Vehicle Types")]
        Auto_VehicleTypes = 6000033,
        [Description("Enquiry Levels")]
        Auto_EnquiryLevels = 6000034,
        [Description("Complaints")]
        Auto_Complaints = 6000035,
        [Description("Claims")]
        Auto_Claims = 6000036,
        [Description("Appointment Types")]
        Auto_AppointmentTypes = 6000037,
        [Description("Salutation")]
        Soc_Salutation = 6000038,
        [Description("Product Fits")]
        ProductFits = 6000039,
        [Description("Product Fashions")]
        ProductFashions = 6000040,
        [Description("Product Patterns")]
        ProductPatterns = 6000041,
        [Description("SubLedgers")]
        SubLedgers = 6000042,
        [Description("Hamali")]
        Hamali = 6000043,
        [Description("Followup Mode")]
        FollowupMode = 6000044,
        [Description("Followup Result")]
        FollowupResult = 6000045,
        [Description("Followup Type")]
        FollowupType = 6000046,
        /// <summary>
        /// CustomerCategory at 6000047 is the last explicit value before the implicit run.
        /// </summary>
        [Description("Customer Category")]
        CustomerCategory = 6000047,

        // Named by the setup and release-update parts.
        AgentTypeMstIds,
        /// <summary>
        /// AgentTypeMstIds above takes 6000048, so this member is 6000049. Some names differ from
        /// the tool-master table, such as the _USERMASTER suffixes, yet the positions line up, so
        /// matching entries again differ by 5900000.
        /// </summary>
        AutoCalcSvcMstId,
        BADORDERRETURN_USERMASTER,
        BADORDER_USERMASTER,
        BRSCASH_USERMASTER,
        CASHESTIMATE_USERMASTER,
        CASHSALES_USERMASTER,
        Comments,
        CREDITESTIMATE_USERMASTER,
        CREDITSALES_USERMASTER,
        FAVORITY_USERMASTER,
        FluidStatusMstIds,
        GRANDSALES_USERMASTER,
        OTHERPAYMENTS_USERMASTER,
        OTHERRECEIPTS_USERMASTER,
        OTHERVOUCHERS_USERMASTER,
        Paymenttolerance,
        PURCHASES_USERMASTER,
        Rights,
        SALES_USERMASTER,
        ScreenBasedGroupMstIds,
        SJV_USERMASTER,
        SPREADSHEETJOURNAL_USERMASTER,
        SPREADSHEETPAYMENT_USERMASTER,
        SPREADSHEETRECEIPT_USERMASTER,
        SRDEPOSIT_USERMASTER,
        SRITNRETURN_USERMASTER,
        SROUTOFSALES_USERMASTER,
        ToolMstMasterKeys,
        /// <summary>
        /// CYRAREL_ProductionUserMasters_Group ends the implicit run at 6000077, the highest value
        /// in this enum.
        /// </summary>
        CYRAREL_ProductionUserMasters_Group,
        /// <summary>
        /// These are explicit aliases again: 6000024 to 6000031 reuse the PayRoll_ ids, so the same
        /// switch and naming rules as in the tool-master table apply.
        /// </summary>
        _6000024_Payroll_ManageLeaveTypes = 6000024,
        _6000025_Payroll_ManageComponents = 6000025,
        _6000026_Payroll_ManageBasis = 6000026,
        _6000027_Payroll_ManageBasisType = 6000027,
        _6000028_Payroll_ManageComponentTypes = 6000028,
        _6000029_Payroll_ManageEmployeeTypes = 6000029,
        _6000030_Payroll_EmployeeMaster = 6000030,
        _6000031_Payroll_ManageSalaryRevision = 6000031,
        /// <summary>
        /// _6000032 shares the value 6000032 and its Description with
        /// Production_ProductionSections.
        /// </summary>
        [Description("Production Sections")]
        _6000032 = 6000032
    }
}
