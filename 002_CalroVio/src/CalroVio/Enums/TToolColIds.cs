/*
 * Maps named column, function and lookup-query entries to fixed integer ids, and most of them also
 * carry a DescriptionAttribute text. Ids 501 to 717 are set explicitly and grouped in regions.
 * Many lookups come as consecutive Getting, Filling and Setoff triples for one document kind. The
 * members after Net carry no text and mostly take implicit ids that count on from the member
 * above, so their position fixes their number. Regions only group lines for the editor and change
 * no value.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// The underlying type is int and the lowest id is 501, so default(TToolColIds), which is 0,
    /// matches no member. Several members share one Description text, so only the number tells
    /// those members apart.
    /// </summary>
    public enum TToolColIds
    {
        /// <summary>
        /// Ids 501 to 514 are the plain column entries. No member holds 507 or 508, so
        /// AccNegativeStock follows RGFTBal with a jump of three.
        /// </summary>
        [Description("AccBalQty")]
        AccBalQty = 501,
        [Description("CYRARELBalQty")]
        CYRARELBalQty = 502,
        [Description("AccEBalQty")]
        AccEBalQty = 503,
        [Description("RGFEBalQty")]
        RGFEBalQty = 504,
        [Description("AccTBal")]
        AccTBal = 505,
        [Description("RGFTBal")]
        RGFTBal = 506,
        [Description("AccNegativeStock")]
        AccNegativeStock = 509,
        [Description("CYRARELNegativeStock")]
        CYRARELNegativeStock = 510,
        [Description("CreditLimit")]
        CreditLimit = 511,
        [Description("CreditLimitVal")]
        CreditLimitVal = 512,
        [Description("PartyBalance")]
        PartyBalance = 513,
        [Description("BuyerType")]
        BuyerType = 514,
        /// <summary>
        /// The Fun members 515 to 524 follow the same order as the columns in 501 to 514, except
        /// that AccEBalQty and RGFEBalQty have no Fun member. The step from a column to its Fun
        /// member is not constant: 501 goes to 515, but 505 goes to 517.
        /// </summary>
        [Description("AccBalQtyFun")]
        AccBalQtyFun = 515,
        [Description("CYRARELBalQtyFun")]
        CYRARELBalQtyFun = 516,
        [Description("AccTBalFun")]
        AccTBalFun = 517,
        [Description("RGFTBalFun")]
        RGFTBalFun = 518,
        [Description("AccNegativeStockValFun")]
        AccNegativeStockValFun = 519,
        [Description("CYRARELNegativeStockValFun")]
        CYRARELNegativeStockValFun = 520,
        [Description("CreditLimitFun")]
        CreditLimitFun = 521,
        [Description("CreditLimitValiFun")]
        CreditLimitValiFun = 522,
        [Description("PartyBalanceFun")]
        PartyBalanceFun = 523,
        [Description("EFRISBuyerTypeFun")]
        EFRISBuyerTypeFun = 524,
        /// <summary>
        /// Ids 525 to 539 hold five document kinds, PO, MR, SO, DL and SRFB, with three ids each in
        /// the order Getting, Filling, Setoff. A kind's Getting id is 525 plus three times its
        /// position, so SO, at position 2, starts at 531.
        /// </summary>
        [Description("PO Getting Query")]
        AccPOGettingQuery = 525,
        [Description("PO Filling Query")]
        AccPOFillingQuery = 526,
        [Description("PO Qty Setoff")]
        AccPOQtySetoff = 527,
        [Description("MR Getting Query")]
        AccMRGettingQuery = 528,
        [Description("MR Filling Query")]
        AccMRFillingQuery = 529,
        [Description("MR Qty Setoff")]
        AccMRQtySetoff = 530,
        [Description("SO Getting Query")]
        AccSOGettingQuery = 531,
        [Description("SO Filling Query")]
        AccSOFillingQuery = 532,
        [Description("SO Qty Setoff")]
        AccSOQtySetoff = 533,
        [Description("DL Getting Query")]
        AccDLGettingQuery = 534,
        [Description("DL Filling Query")]
        AccDLFillingQuery = 535,
        [Description("DL Qty Setoff")]
        AccDLQtySetoff = 536,
        [Description("SRFB Getting Query")]
        AccSRFBGettingQuery = 537,
        [Description("SRFB Filling Query")]
        AccSRFBFillingQuery = 538,
        [Description("DL Qty Setoff")]
        AccSRFBQtySetoff = 539,
        /// <summary>
        /// The CYRAREL lookups follow the same Getting, Filling and Setoff order as the Acc block, from
        /// 540 to 554.
        /// </summary>
        [Description("CYRAREL PO Getting Query")]
        RGFPOGettingQuery = 540,
        [Description("CYRAREL PO Filling Query")]
        RGFPOFillingQuery = 541,
        [Description("CYRAREL PO Qty Setoff")]
        RGFPOQtySetoff = 542,
        [Description("CYRAREL MR Getting Query")]
        RGFMRGettingQuery = 543,
        [Description("CYRAREL MR Filling Query")]
        RGFMRFillingQuery = 544,
        [Description("CYRAREL MR Qty Setoff")]
        RGFMRQtySetoff = 545,
        [Description("CYRAREL SO Getting Query")]
        RGFSOGettingQuery = 546,
        [Description("CYRAREL SO Filling Query")]
        RGFSOFillingQuery = 547,
        [Description("CYRAREL SO Qty Setoff")]
        RGFSOQtySetoff = 548,
        [Description("CYRAREL DL Getting Query")]
        RGFDLGettingQuery = 549,
        [Description("CYRAREL DL Filling Query")]
        RGFDLFillingQuery = 550,
        [Description("CYRAREL DL Qty Setoff")]
        RGFDLQtySetoff = 551,
        [Description("CYRAREL SRFB Getting Query")]
        RGFSRFBGettingQuery = 552,
        [Description("CYRAREL SRFB Filling Query")]
        RGFSRFBFillingQuery = 553,
        [Description("CYRAREL SRFB Qty Setoff")]
        RGFSRFBQtySetoff = 554,
        /// <summary>
        /// RefBillNoVal and RefBillNoValFun sit together at 555 and 556, just before the multi-unit
        /// block.
        /// </summary>
        [Description("RefBillNoVal")]
        RefBillNoVal = 555,
        [Description("RefBillNoValFun")]
        RefBillNoValFun = 556,
        /// <summary>
        /// Ids 557 to 562 are Fun entries and 563 to 572 are column entries. The H-prefixed and
        /// plain forms get separate ids, for example HUnitId 563 against UnitId 566, and HQtyInBase
        /// 565 against QtyInBase 568.
        /// </summary>
        [Description("HCFQInBaseInboundFun")]
        HCFQInBaseInboundFun = 557,
        [Description("CFQInBaseInboundFun")]
        CFQInBaseInboundFun = 558,
        [Description("HQtyInBaseFun")]
        HQtyInBaseFun = 559,
        [Description("QtyInBaseFun")]
        QtyInBaseFun = 560,
        [Description("MultiUnitColsCopyToBodyFun")]
        MultiUnitColsCopyToBodyFun = 561,
        [Description("RateInboundFun")]
        RateInboundFun = 562,
        [Description("HUnitId")]
        HUnitId = 563,
        [Description("HCF")]
        HCF = 564,
        [Description("HQtyInBase")]
        HQtyInBase = 565,

        [Description("UnitId")]
        UnitId = 566,
        [Description("CF")]
        CF = 567,
        [Description("QtyInBase")]
        QtyInBase = 568,

        /// <summary>
        /// IHQtyInBase, IQtyInBase and DHUnitId reuse the texts of HQtyInBase, QtyInBase and
        /// HUnitId, and IRate carries Rate. So one text can belong to two ids, as HQtyInBase does
        /// with 565 and 569.
        /// </summary>
        [Description("HQtyInBase")]
        IHQtyInBase = 569,
        [Description("QtyInBase")]
        IQtyInBase = 570,
        [Description("Rate")]
        IRate = 571,
        [Description("HUnitId")]
        DHUnitId = 572,

        /// <summary>
        /// FreeQty at 573 is followed by the production ids 574 to 595, which run without gaps
        /// across the nested regions.
        /// </summary>
        [Description("FreeQty")]
        FreeQty = 573,
        #region Production Transactions
        #region Production
        #region ProductionView
        [Description("ProductionView")]
        ProductionView = 574,
        [Description("ProductionViewFilling")]
        ProductionViewFilling = 575,
        #endregion
        #region Production Planning
        [Description("ProductionPlanning")]
        ProductionPlanning = 576,
        [Description("ProductionSPPendingType")]
        ProductionSPPendingType = 577,
        #endregion
        #region Issues To Production
        [Description("IssuesToProduction")]
        IssuesToProduction = 578,
        [Description("Get Pending Plannings For Issues")]
        GetPendingPlanningsForIssues = 579,
        /// <summary>
        /// DBOMId and DFinishedGoodId share their texts with BOMId at 590 and FinishedGoodId at
        /// 589, which appear in the reverse order.
        /// </summary>
        [Description("BOMId")]
        DBOMId = 580,
        [Description("FinishedGoodId")]
        DFinishedGoodId = 581,
        [Description("SectionId")]
        SectionId = 582,
        [Description("GetBOM")]
        GetBOM = 583,
        [Description("IssuesProductionGetBOMFilling")]
        IssuesProductionGetBOMFilling = 584,
        #endregion
        #region Receipts From Production
        [Description("ReceiptsFromProduction")]
        ReceiptsFromProduction = 585,
        [Description("Get Pending Issues For Receipts")]
        GetPendingIssuesForReceipts = 586,
        [Description("HSectionId")]
        HSectionId = 587,
        #endregion
        #region Production FG BOM
        [Description("ProductionFGBOMQtyFunction")]
        ProductionFGBOMQtyFunction = 588,
        [Description("FinishedGoodId")]
        FinishedGoodId = 589,
        [Description("BOMId")]
        BOMId = 590,
        [Description("FGQty")]
        FGQty = 591,
        #endregion
        #region Production Closing
        [Description("ProductionClosing")]
        ProductionClosing = 592,
        [Description("ProductionClosingGetting")]
        ProductionClosingGetting = 593,
        [Description("ProductionClosingFillingQuery")]
        ProductionClosingFillingQuery = 594,
        [Description("Production Planning Setoff")]
        ProductionPlanningSetoff = 595,
        #endregion
        #endregion
        #endregion
        #region SOC CP
        /// <summary>
        /// The two SOC blocks, 596 to 598 and 599 to 601, keep the Getting, Filling order but end
        /// in an AmountSetoff instead of a Qty setoff.
        /// </summary>
        [Description("Soc_CP_GettingQuery")]
        Soc_CP_GettingQuery = 596,
        [Description("Soc_CP_FillingQuery")]
        Soc_CP_FillingQuery = 597,
        [Description("Soc_CP_AmountSetoff")]
        Soc_CP_AmountSetoff = 598,
        #endregion
        #region SOC CR
        [Description("Soc_CR_GettingQuery")]
        Soc_CR_GettingQuery = 599,
        [Description("Soc_CR_FillingQuery")]
        Soc_CR_FillingQuery = 600,
        [Description("Soc_CR_AmountSetoff")]
        Soc_CR_AmountSetoff = 601,
        #endregion
        #region Tax Reversal
        /// <summary>
        /// Unlike the other blocks, these four put both Filling ids first (602 and 603) and then
        /// both Getting ids (604 and 605), each pair in CP then CR order. So here a Getting id is
        /// not the Filling id minus one.
        /// </summary>
        [Description("Soc_TR_CP_FillingQuery")]
        Soc_TR_CP_FillingQuery = 602,
        [Description("Soc_TR_CR_FillingQuery")]
        Soc_TR_CR_FillingQuery = 603,
        [Description("Soc_TR_CP_GettingQuery")]
        Soc_TR_CP_GettingQuery = 604,
        [Description("Soc_TR_CR_GettingQuery")]
        Soc_TR_CR_GettingQuery = 605,
        #endregion
        #region Production Indent
        /// <summary>
        /// Production Indent goes back to the Getting, Filling, Setoff order at 606 to 608.
        /// </summary>
        [Description("Production Indent Getting Query")]
        Production_ProductionIndentGettingQuery = 606,
        [Description("Production Indent Filling Query")]
        Production_ProductionIndentFillingQuery = 607,
        [Description("Production Indent Setoff")]
        Production_ProductionIndentSetoff = 608,
        #endregion

        #region Auto Transactions
        #region ServiceAppointment
        /// <summary>
        /// The Auto ids run from 609 to 616: a pair for service appointments, then an SR triple and
        /// an SI triple. No member holds 617 to 619, and the ERP block starts at 620.
        /// </summary>
        [Description("Service Appointmnets")]
        Auto_ServiceAppointments = 609,
        [Description("Get SA Pending Filling Query")]
        Auto_SAPendingFillingQuery = 610,
        #endregion 
        #region Sales Return
        [Description("SR Getting Query")]
        Auto_SRGettingQuery = 611,
        [Description("SR Filling Query")]
        Auto_SRFillingQuery = 612,
        [Description("SR Qty Setoff")]
        Auto_SRQtySetOff= 613,
        #endregion
        #region Sales Invoice
        [Description("SI Getting Query")]
        Auto_SIGettingQuery = 614,
        [Description("SI Filling Query")]
        Auto_SIFillingQuery = 615,
        [Description("SI Qty Setoff")]
        Auto_SIQtySetOff = 616,
        #endregion 
        #endregion

        #region ERP - PO
        /// <summary>
        /// The ERP triples 620 to 634 repeat the document order of 525 to 539 with every id raised
        /// by 95, so ERP_SOGettingQuery is 531 plus 95, which is 626.
        /// </summary>
        [Description("ERP PO Getting Query")]
        ERP_POGettingQuery = 620,
        [Description("ERP PO Filling Query")]
        ERP_POFillingQuery = 621,
        [Description("ERP PO Qty Setoff")]
        ERP_POQtySetoff = 622,
        #endregion 

        #region ERP - MR
        [Description("ERP MR Getting Query")]
        ERP_MRGettingQuery = 623,
        [Description("ERP MR Filling Query")]
        ERP_MRFillingQuery = 624,
        [Description("ERP MR Qty Setoff")]
        ERP_MRQtySetoff = 625,
        #endregion

        #region ERP - SO
        [Description("ERP SO Getting Query")]
        ERP_SOGettingQuery = 626,
        [Description("ERP SO Filling Query")]
        ERP_SOFillingQuery = 627,
        [Description("ERP SO Qty Setoff")]
        ERP_SOQtySetoff = 628,
        #endregion

        #region  ERP - DL
        [Description("ERP DL Getting Query")]
        ERP_DLGettingQuery = 629,
        [Description("ERP DL Filling Query")]
        ERP_DLFillingQuery = 630,
        [Description("ERP DL Qty Setoff")]
        ERP_DLQtySetoff = 631,
        #endregion

        #region ERP - SRFB
        [Description("ERP SRFB Getting Query")]
        ERPSRFBGettingQuery = 632,
        [Description("ERP SRFB Filling Query")]
        ERPSRFBFillingQuery = 633,
        [Description("ERP SRFB Qty Setoff")]
        ERPSRFBQtySetoff = 634,
        #endregion
        #region Pending Plan Issues
        /// <summary>
        /// ProductionGetIssues and its Getting query take 635 and 636, between the ERP triples and
        /// the ERP functions.
        /// </summary>
        [Description("Get Issues")]
        ProductionGetIssues = 635,
        [Description("Get Pending Planning issues Getting Query")]
        ProductionGetPendingPlanningissuesGettingQuery = 636,
        #endregion
        #region ERP Functions
        /// <summary>
        /// In 637 to 643 the columns and Fun entries are interleaved instead of sitting in two runs
        /// as in 501 to 524. Each Fun entry follows its column, except ERPBalQtyFun, which comes
        /// after ERPEBalQty.
        /// </summary>
        [Description("ERPBalQty")]
        ERPBalQty = 637,
        [Description("ERPEBalQty")]
        ERPEBalQty = 638,
        [Description("ERPBalQtyFun")]
        ERPBalQtyFun = 639,
        [Description("ERPTBal")]
        ERPTBal = 640,
        [Description("ERPTBalFun")]
        ERPTBalFun = 641,
        [Description("ERPNegativeStock")]
        ERPNegativeStock = 642,
        [Description("ERPNegativeStockValFun")]
        ERPNegativeStockValFun = 643,
        #endregion
        #region inbuild summary
        [Description("CYRAREL Customer Summary Data")]
        CYRARELCustomerSummaryData = 644,
        [Description("CYRAREL Customer Data")]
        CYRARELCustomerData = 645,
        #endregion

        #region Automobile
        #region ASM VR
        /// <summary>
        /// The Automobile block holds eight triples from 646 to 669, each in Getting, Filling,
        /// Setoff order. Kind n, counting from 0, starts at 646 plus 3n, so PDI, with n = 6, starts
        /// at 664.
        /// </summary>
        [Description("VR Getting Query")]
        ASMVRGettingQuery = 646,
        [Description("VR Filling Query")]
        ASMVRFillingQuery = 647,
        [Description("VR Qty Setoff")]
        ASMVRQtySetoff = 648,
        #endregion
        #region ASM VPO
        [Description("VPO Getting Query")]
        ASMVPOGettingQuery = 649,
        [Description("VPO Filling Query")]
        ASMVPOFillingQuery = 650,
        [Description("VPO Qty Setoff")]
        ASMVPOQtySetoff = 651,
        #endregion
        #region ASM VB
        [Description("VB Getting Query")]
        ASMVBGettingQuery = 652,
        [Description("VB Filling Query")]
        ASMVBFillingQuery = 653,
        [Description("VB Qty Setoff")]
        ASMVBQtySetoff = 654,
        #endregion
        #region ASM VDL
        [Description("VDL Getting Query")]
        ASMVDGettingQuery = 655,
        [Description("VDL Filling Query")]
        ASMVDFillingQuery = 656,
        [Description("VDL Qty Setoff")]
        ASMVDQtySetoff = 657,
        #endregion
        #region ASM RFB
        [Description("ASM VRFB Getting Query")]
        ASMVRFBGettingQuery = 658,
        [Description("ASM VRFB Filling Query")]
        ASMVRFBFillingQuery = 659,
        [Description("ASM VRFB Qty Setoff")]
        ASMVRFBQtySetoff = 660,
        #endregion
        #region VGP
        [Description("ASM VGP Getting Query")]
        ASMVGPGettingQuery = 661,
        [Description("ASM VGP Filling Query")]
        ASMVGPFillingQuery = 662,
        [Description("ASM VGP Qty Setoff")]
        ASMVGPQtySetoff = 663,
        #endregion
        #region PDI
        [Description("ASM PDI Getting Query")]
        ASMPDIGettingQuery = 664,
        [Description("ASM PDI Filling Query")]
        ASMPDIFillingQuery = 665,
        [Description("ASM PDI Qty Setoff")]
        ASMPDIQtySetoff = 666,
        #endregion
        #region PDI WC
        [Description("ASM PDI  WC Getting Query")]
        ASMPDIWCGettingQuery = 667,
        [Description("ASM PDI WC Filling Query")]
        ASMPDIWCFillingQuery = 668,
        [Description("ASM PDI WC Qty Setoff")]
        ASMPDIWCQtySetoff = 669,
        #endregion
        #endregion

        #region FMCG

        #region PO
        /// <summary>
        /// The FMCG triples 670 to 681 cover only PO, MR, SO and DL. Their texts equal those of 525
        /// to 536, so the number, not the text, separates an FMCG lookup from the Acc one.
        /// </summary>
        [Description("PO Getting Query")]
        FMCGPOGettingQuery = 670,
        [Description("PO Filling Query")]
        FMCGPOFillingQuery = 671,
        [Description("PO Qty Setoff")]
        FMCGPOQtySetoff = 672,
        #endregion

        #region MR
        [Description("MR Getting Query")]
        FMCGMRGettingQuery = 673,
        [Description("MR Filling Query")]
        FMCGMRFillingQuery = 674,
        [Description("MR Qty Setoff")]
        FMCGMRQtySetoff = 675,
        #endregion

        #region SO
        [Description("SO Getting Query")]
        FMCGSOGettingQuery = 676,
        [Description("SO Filling Query")]
        FMCGSOFillingQuery = 677,
        [Description("SO Qty Setoff")]
        FMCGSOQtySetoff = 678,
        #endregion

        #region DL
        [Description("DL Getting Query")]
        FMCGDLGettingQuery = 679,
        [Description("DL Filling Query")]
        FMCGDLFillingQuery = 680,
        [Description("DL Qty Setoff")]
        FMCGDLQtySetoff = 681,

        #endregion

        #endregion

        #region Raw Rate Planning

        /// <summary>
        /// Ids 682 to 686 continue straight on from the FMCG block with no gap.
        /// </summary>
        [Description("Get RFP Body Filling query")]
        Production_GetRFPBodyFillingQuery = 682,
        [Description("Get RFP Header Filling query")]
        Production_GetRFPHeaderFillingQuery = 683,
        [Description("Get Pending Plannings For FGR")]
        Production_GetPendingPlanningsForFGR = 684,
        [Description("PView")]
        Production_PView = 685,
        [Description("Get FGR Body Filling query")]
        Production_GetFGRBodyFillingquery = 686,

        #endregion

        #region CYRAREL Service
        #region CardAndUPI
        [Description("Pending Card Settlements")]
        CYRAREL_PendingCardSettlements = 687,
        [Description("CardAndUPISettlementFillingQuery")]
        CYRAREL_CardAndUPISettlementFillingQuery = 688,
        #endregion
        #region PreSales
        /// <summary>
        /// RGFPSQtySetoff is set to 700 instead of 691, so 691 to 699 name nothing. In this triple
        /// the Setoff id is Getting plus 11, not Getting plus 2.
        /// </summary>
        [Description("CYRAREL PS Getting Query")]
        RGFPSGettingQuery = 689,
        [Description("CYRAREL PS Filling Query")]
        RGFPSFillingQuery = 690,
        [Description("CYRAREL PS Qty Setoff")]
        RGFPSQtySetoff = 700,
        #endregion
        #region POS
        /// <summary>
        /// The POS triple starts at 704, so 701 to 703 are unused.
        /// </summary>
        [Description("CYRAREL DL Agnst POS Getting")]
        RGFDLAgnstPOSGetting = 704,
        [Description("CYRAREL DL Agnst POS Filling")]
        RGFDLAgnstPOSFilling = 705,
        [Description("CYRAREL DL AG POS Qty Setoff")]
        RGFDLAGPOSQtySetOff = 706,
        #endregion
        #endregion

        #region TCS 


        /// <summary>
        /// The TCS ids run from 707 to 717 with no gaps. TCSAVinbound and TCSAmtinbound reuse the
        /// texts TCSAV and TCSAmt of 710 and 709.
        /// </summary>
        [Description("TCSAmtFunction")]
        TCSAmtFunction = 707,
         [Description("TCSAccount")]
        TCSAccount = 708,
        [Description("TCSAmt")]
        TCSAmt = 709,        
        [Description("TCSAV")]
        TCSAV = 710,
        [Description("TCSRate")]
        TCSRate = 711,
        [Description("TCSAVFunction")]
        TCSAVFunction = 712,
        [Description("PartyPrvSalesFun")]
        PartyPrvSalesFun = 713,
        [Description("PartyPrvSal")]
        PartyPrvSal = 714,
        [Description("TCSAV")]
        TCSAVinbound = 715,
        [Description("TCSAmt")]
        TCSAmtinbound = 716,
        [Description("Net")]
        Net = 717,
        #endregion

        // Named by the setup and release-update parts.
        AccBalanceQty,
        /// <summary>
        /// There is no initializer after Net at 717, so AccBalanceQty becomes 718 and this member
        /// 719. Each following member adds one, up to SInvRowUnitQtyInBase at 749. None of these
        /// carries a Description, so only the name and number identify them.
        /// </summary>
        AccNagativeQty,
        AccountingFreeQty,
        AccRowAccBalQty,
        AccROwEBalQty,
        AccROwTBalQty,
        AccTBalQty,
        BuyerTypeId,
        CreditAmount,
        CreditLimitValidation,
        CreditLimitValidationFun,
        CreditLimttFun,
        PartyPrvSales,
        Pendings,
        RefBIllNOValidationFUn,
        RefbillValidation,
        SInvCopyProductCF,
        SInvCopyProductUnit,
        SInvCopyQtyInBase,
        SInvCopyRowCF,
        SInvCopyRowQtyBase,
        SInvCopyRowUnitId,
        SInvInboundHQtyInBase,
        SInvInboundQtyInBase,
        SInvInboundRate,
        SInvProductUnitCF,
        SInvProductUnitId,
        SInvProductUnitQtyInBase,
        SInvRowDependencyHUnitId,
        SInvRowUnitCF,
        SInvRowUnitId,
        SInvRowUnitQtyInBase,
        // These ids are written to the tool tables, so they keep their numbers: no member holds
        // 750, 751 or 753.
        TCSAmtFun = 752,
        /// <summary>
        /// TCSAVFun is pinned at 754, so the implicit run starts again from it. TcsAvFunction is
        /// 755, and the run ends with RGFIBTAddScriptView at 774.
        /// </summary>
        TCSAVFun = 754,
        TcsAvFunction,
        TCSFun,
        TcsFunction,
        TCSNetAmt,
        CYRARELBlncQtyCol,
        CYRARELBlncQtyFn,
        CYRARELNegBlncQtyCol,
        CYRARELNegBlncQtyCol1,
        CYRARELNegBlncQtyFn1,
        CYRARELNegNegBlncQtyCol,
        CYRARELNegNegBlncQtyFn,
        ERPBalanceQtyFunction,
        ERPBalanceQtyLabel,
        ERPEBalanceQty,
        ERPNegativeStockValFunctions,
        ERPNegativeStocks,
        ERPPendingSOVNo,
        ERPTBalFunctions,
        ERPTBalances,
        /// <summary>
        /// After 774, the values 775 and 776 stay free before ScheduleBackups at 777. If more than
        /// two members are inserted in the run above, its implicit ids reach 777 or higher. C#
        /// accepts such duplicate values without a warning, and the two names then compare equal.
        /// </summary>
        RGFIBTAddScriptView,
        // Named by callers in the other parts.
        ScheduleBackups = 777,
        ScheduleNotifications = 778,
        CYRARELBalanceQty = 779,
        CYRARELNegStk = 780,
        PartyBalances = 781,
        RefBillNoValidation = 782
    }
}
