/*
 * Enums that name master columns, master tables, and the columns and tables of the reusable master
 * definitions. None sets explicit values, so each member's number is its position from zero.
 * Inserting or reordering members therefore shifts the numbers of every later member, and any
 * stored or compared numeric value would then point at a different name.
 */
namespace ZenviRex.Enums
{
    /// <summary>
    /// Fifty-six members numbered by position: Name is 0, Code is 1, and Child2DOB is 55.
    /// </summary>
    public enum FMstTableColumns
    {
        Name,
        Code,
        Description,
        Inactive, 
        VoucherSeriesText, 
        Address1,
        Address2, 
        City,
        PIN, 
        MobileNo,
        OfficeNo,
        ResidenceNo, 
        ContactPerson,
        DLContactPerson, 
        Email, 
        DLEmail, 
        Address3, 
        State, 
        Country,
        AltMobileNo,
        AltEmail,
        PriceListId,
        AgentId,
        TransporterId, 
        ExecutiveId, 
        CreditLimit,
        DueDays,
        SalesAccountId,
        PurchaseAccountId,
        SalesUnitId,
        PurchaseUnitId,
        SalesQty,
        PurchaseQty,
        SalesRate,
        PurchaseRate,
        MRP,
        LeadDays,
        CurrencyId,
        PAN,
        TIN,
        GST,
        CST,
        LicenceNo,
        CENo,
        CEDivision,
        Aadhaar, 
        DisableTCS,
        LoginName,
        LoginPassword,
        DOB,
        MartialStatus,
        MarriageAnniversary,
        WifeOrHusband,
        WifeOrHusbandDOB,
        Child1DOB,
        Child2DOB
    }

    /// <summary>
    /// Sixteen members: Mst is 0 and MstBranches is 15.
    /// </summary>
    public enum FMstTables
    {
        Mst,
        MstAddress,
        MstDeliveryAddress,
        MstPreferences,
        MstGeneralInfo,
        MstRegistrationInfo,
        MstWebLoginInfo,
        MstCustomerCRMInfo,
        MstVoucherSeriesText,
        UniqueMstCode,
        FMstEdit,
        EditedMst,
        UpdatedMst,
        UserBranches,
        MstBranchId,
        MstBranches
    }

    //Reusable Master Tables Column Names
    public enum FTMstCols
    {
        /// <summary>
        /// Many names here come in pairs with an H-prefixed twin, such as HCaption and Caption, and
        /// each twin has its own number; MasterId, for example, is 3.
        /// </summary>
        MstHMasterId,
        MstHTypeName,
        MstHTypeId,
        MasterId,
        Name,
        TypeId,
        HMstType,
        Caption,
        HPosition,
        HCaption,
        HMenuItemId,
        MenuItemId,
        MstType,
        Position,
        HColumnName,
        ColumnName,
        ExistingTable,
        HDataType,
        DataType,
        NonPostingColumn,
        ColumnType,
        EventType,
        HAddress,
        Address,
        HWidth,
        Width,
        Required,
        TabName,
        HIsRequired,
        ReqTabName,
        Hidden,
        HHidden,
        IsHidden,
        HReadOnly,
        ReadOnly,
        HTableName,
        TableName,
        HTableColumnName,
        TableColumnName,
        Help,
        MstTypeId,
        IsSecondaryTable,
        Save,
        Clear,
        Options,
        MstTypeName,
        TypeiId,
        HIsSecondaryTable,
        Table,
        Manual,
        ManualTable,
        Update,
        Columns,
        ColumnId,
        EntityId,
        SystemTable,
        SystemTableColumn
    }

    //Reusable Master Tables Column Names
    public enum FTMstTableColumns
    {
        /// <summary>
        /// Shares many names with FTMstCols, but the numbers differ: MasterId is 1 here and 3
        /// there, so values of the two enums cannot be swapped by number.
        /// </summary>
        RNo,
        MasterId,
        Name,
        TypeId,
        TypeName,
        MstTypeGroupId,
        MstTypeGroupName,
        MenuItemId,
        Caption,
        SubModule,
        Position,
        ColumnName,
        DataType,
        Address,
        Width,
        Required,
        Hidden,
        ReadOnly,
        TableName,
        TableColumnName,
        MstTypeId,
        IsSecondaryTable,
        TabName,
        NonpostingColumn,
        EventType,
        IsHidden,
        EntityId
    }

    //Reusable Master tables
    public enum FTMstTables
    {
        /// <summary>
        /// Ten table names, numbered 0 for FI_Mst_ToolMst through 9 for FI_Mst_DataStructure.
        /// </summary>
        FI_Mst_ToolMst,
        MstType,
        MstTypeGroups,
        FI_Mst_UserMasters,
        FI_Mst_Properties,
        FI_Mst_TabProperties,
        FI_Mst_ColumnMst,
        FI_Mst_ColumnProperties,
        FI_Mst_Tables,
        FI_Mst_DataStructure
    }
}
