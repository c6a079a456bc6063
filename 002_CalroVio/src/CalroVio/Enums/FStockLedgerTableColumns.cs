/*
 * Defines constants numbered implicitly from zero in declaration order: TransId is 0 and PieceCost
 * 19, and the appended PRow and Row are 20 and 21.
 */
namespace CalroVio.Enums
{
    public enum FStockLedgerTableColumns
    {
        TransId,
        BarcodeId,
        RNo,
        PRNo,
        CRNo,
        TabId,
        InputQty,
        OutputQty,
        BinId,
        Rate,
        BId,
        BatchId,
        InputCaseQty,
        InputPieceQty,
        OutputCaseQty,
        OutputPieceQty,
        CaseRate,
        PieceRate,
        CaseCost,
        PieceCost,

        // Named by callers in the other parts.
        PRow,
        Row
    }
}
