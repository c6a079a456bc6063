/*
 * Declares four enums for the BrasaVio.Transactions namespace. Two are long lists numbered
 * implicitly from 0, and two have explicit values. One of the explicit enums carries a Description
 * attribute from System.ComponentModel, which is the only use of the import above; nothing else
 * here depends on anything.
 */
using System.ComponentModel;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Members are numbered 0 upward as one sequence across all the lines below, and line breaks
    /// and blank lines do not restart the count. Moving a name anywhere in the list changes its
    /// value and the value of every name after it.
    /// </summary>
    public enum FMCGCols
    {
        BatchId, LocationId, BinId, PriceListId, BG, SP, EFW, DisableMarginsWindow, DNAQWS, IneligibleITC, MarginCalculateOnPCost, Article,
        BillDiscAccId, CashAccId, CardAccId, UPIAccId, CustomerId, CustName, CustMobileNo, CustAddress1, CustAddress2, CustAddress3, CustGSTN,
        CashAmt, CardAmt, UPI, Refund,
        CVNo, CVAmount, ExchangeAmt,
        BillDiscRate, BillDisc,
        CV, CB, RF, AmountReturn, GetData,
        PRate, ExQty, LinkedTransId, LinkedRNo,
        CaseQty,PieceQty,PieceRate,CaseRate,Gross,ProductId,BatchNo,LWC,LWIC,LC,LCPU,
        CVAmt,
        PendingSetoffValue,
        Reason,
        CaseFreeQty, PieceFreeQty,CopyVNo,
        CF,

        GenerateBatch,
        DonotAllowNegativeStock,
        CDiffLess, PDiffLess,CDiffAdd, PDiffAdd,
        CDiffQty, PDiffQty,CaseSystemQty, PSystemQty, PQty,
        CDiffQtyInForStockPosting, PDiffQtyInForStockPosting,CDiffQtyOutForStockPosting, PDiffQtyOutForStockPosting,
        AccountAreaId,
        MRP, PieceMRP,
        MRPAmount, PieceMRPAmount,
        QtyInBU,PieceSRate, PiecePRate, CaseSRate, CasePRate, PDiscRate, SDiscRate,

        

        /// <summary>
        /// Action-like names such as Save, Clear and Browse share the sequence with the data names
        /// above, so they take values after the last member of the previous line.
        /// </summary>
        ImportSave, Save, SaveAdd, Clear, GSF, Browse, New, All, Find,FreeQtyInBU,
        BatchBalQty, Import, ShowOnlyBatchesHavingStock, PartyAddress1,PartyAddress2,PartyMobile,PartyEmail,PartyGSTN,
        RefBillNoVal,PartyBalance,CreditLimit,SchDisc,SchDiscRate,
        SplDiscAmountFill, SplDiscAmount, SplDiscPercentage, SplDiscPersFill, ProductGroupId,
        FromVNo,ToVNo,PartyGroup,ProductGroup,Executive,FromDate,ToDate,PDiscPerPiece,SDiscPerPiece,DiscPerPiece,PiecePDiscRate,ChbxCreditLimit,Month,
         CalcAllDiscByGross,TotalQty,PartyGroupId,
         OtherInfo1, OtherInfo2, OtherInfo3,OtherInfo4,OtherInfo5,
          MFGDate, ExpiryDate,
         ToBinId, ToLocationId,ToBranchId,
        LastPCaseRate,LastPPieceRate,LastSCaseRate,LastSPieceRate,ApplySchemes ,SchemeTypeId,IsScheme,SchemeName,
        AddlDiscAmountFill, AddlDiscPersFill, CC, CopyVNoFill, CS, DA, DiscPersFill, EWaybillDetails, GMD,
        Inclusive, IsEInvoice, IsEWaybill, PC, TaxRateOnMRP
    }

    /// <summary>
    /// Eleven members, from Mst_FMCG_BatchesMstRates = 0 to FTransReasons = 10.
    /// </summary>
    public enum FMCGTables
    {
        Mst_FMCG_BatchesMstRates,
        Mst_FMCG_BatchesMst,
        FI_Trans_FMCG_Header,
        FI_Trans_FMCG_Products,
        FI_Trans_FMCG_SalesHeader,
        FI_Trans_FMCG_CurrentStock,
        FI_Trans_FMCG_BatchDetails,
        FI_Trans_FMCG_StockLedger,
        FI_Trans_FMCG_StockValuation,
        FI_Trans_OtherInfo,
        FTransReasons
    }

    /// <summary>
    /// The single member is pinned to 7 instead of the default 0, and its Description text can be
    /// read through reflection. default(FMCGVersion) is 0, which has no name here.
    /// </summary>
    public enum FMCGVersion {
    [Description("FMCGERP")]
     FMCGERP = 7,
    }

    /// <summary>
    /// Which rates of a product's batches are listed (GetBatchesListbyProduct's purchaseOrSale: 1
    /// purchase, 2 sales); the sales screens list them at the sales rates of the product's unit.
    /// </summary>
    public enum AliasType
    {
        /// <summary>
        /// Only 2 is named, so the value 1 is still a legal AliasType but turns into the digits
        /// rather than a name when converted to a string.
        /// </summary>
        ProdUnit = 2
    }
}
