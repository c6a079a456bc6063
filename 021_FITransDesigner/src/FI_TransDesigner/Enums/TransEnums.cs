/*
 * Declares name sets for the transaction designer's tables, table columns, column kinds, screen
 * fields and tool columns. No member has an explicit value, so each number is its position in
 * declaration order. Inserting a member shifts every later number, and renaming one changes the
 * text its ToString returns.
 */
namespace FI_TransDesigner.Enums
{
    public enum FTransTables
    {
        StandingInstructions,
        FStockValuation
    }
    /// <summary>
    /// Cost center, details and amount of a table row; FTransCols carries the same three names with
    /// an SI prefix.
    /// </summary>
    public enum FTransTableColumns
    {
        CostCenterId,
        Details,
        Amount
    }
    public enum FTransColumnType
    {
        Dynamic_Column
    }


    /// <summary>
    /// Screen field names. They include five numbered sets of document path, dated document, image
    /// and clear entries, and the Doc1 to Doc5 names. They also cover party contact and tax fields,
    /// standing-instruction and sale-value discount fields, and buttons such as Save, Refresh and
    /// Update.
    /// </summary>
    public enum FTransCols
    {
        Document1FilePath,
        Document2FilePath,
        Document3FilePath,
        Document4FilePath,
        Document5FilePath,
        Document1WithDateTime,
        Document2WithDateTime,
        Document3WithDateTime,
        Document4WithDateTime,
        Document5WithDateTime,
        DocumentLocation,
        Image1,
        Image2,
        Image3,
        Image4,
        Image5,
        Clear1,
        Clear2,
        Clear3,
        Clear4,
        Clear5,
        CDCGSTAccId,
        CDSGSTAccId,
        CDIGSTAccId,
        _EditTransId,
        _MenuItemId,
        _SubMenuItemId,
        HPendingId,
        EditPendingId,
        HIsUnique,
        RackId,
        StandingInstructions,
       
        StandingInstructionsCheckBox,
        SICostCenterId,
        SIDetails,
        SIAmount,
        ByDiscRate,
        SaleValueDetails,
        FromSaleValue,
        ToSaleValue,
        DiscRate,
        FLoyalitySaleValuesByDiscRate,
        Save,
        Refresh,
        Configuration,
        SaleValuesByDiscRate,
        EntityId,
        Update,
        Doc1,
        Doc2,
        Doc3,
        Doc4,
        Doc5,
        PartyAdd1,
        PartyAdd2,
        PartyMobile,
        PartyEmail,
        PartyGST,
        PryContraAccId,
        PartyTIN,
        PartyBranchId,
        MstString,
        OSP,
        BRSP1,
        BRSP2,
        FBBranchRates,
        // Named by the finance screens' standing instructions.
        SICheck,
        ConformedAmount
    }

    /// <summary>
    /// Several value columns have a matching Functions name, e.g. PartyBalances with
    /// PartyBalFunctions and TCSAmount with TCSAmtFunctions. TCSAmount and TCSAV also have InBound
    /// forms.
    /// </summary>
    public enum FToolColumns
    {
        PartyBalFunctions,
        PartyBalances,
        CreditLimitFunctions,
        CreditLim,       
        CreditLimitValFunctions,
        CreditLimitValidations,
        RefBillNoValFunctions,
        RefBillNoValidations,
        TCSAmtFunctions,
        TCSAVFunctions,
        PartyPrvSalesFunctions,      
        TCSAmount,
        TCSAV,
        TCSAmountInBound,
        TCSAVInBound,
        NetAmount,
        TCSRates,
        TCSAccounts,
        PartyPrvSales,
        


    }
}
