/*
 * Declares field names for the set-prices screen. These cover current and new unit rate, disc rate
 * and MRP, with a modifier and value pair for each, and old and new price lists. They also cover
 * round-off, action buttons and reference bill fields. The file also holds the
 * FI_Trans_SetPricesHeader table name.
 */
namespace FI_TransDesigner.SetPrices
{
    public enum SetPricesCols
    {
        CurrentUnitRate,
        CurrentDicRate,
        CurrentMRP,
        NewUnitRate,
        NewDiscRate,
        NewMRP,
        ProductGroup,
        Save,
        Configuration,
        Refresh,
        Update,
        EffectiveDate,
        PriceListId,
        OldPriceListId,
        NewPriceListId,
        SPGetProducts,
        UnitRateModifierId,
        UnitRateModifier,
        UnitRateValue,
        MRPModifier,
        MRPValue,
        DiscRateModifier,
        DiscRateValue,
        SetPricesbtn,
        RoundoffNewURate,
        RoundoffNewMRP,
        SetRoundOffbtn,
        Remarks,
        ExecutiveId,
        RefBillNo,
        RefBillDate
    }
    public enum SetpriceTables
    {
        FI_Trans_SetPricesHeader
    }
}
