/*
 * Maps a menu item id to the short default voucher-series prefix for that screen, and returns an
 * empty string for any id it does not list. The single method is a flat switch in which every case
 * assigns one literal and breaks, so there is no fall-through and no shared state between calls.
 * Most case labels are MenuItemId members cast to int, and a handful are raw integers. Many
 * different menus receive the same prefix, so the mapping works only from menu to prefix and
 * cannot be reversed.
 */
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Stateless value type with a single lookup method; because it has no fields, `new
    /// DefaultVSHelper()` and `default(DefaultVSHelper)` behave identically, and copies of an
    /// instance cannot diverge.
    /// </summary>
    public struct DefaultVSHelper
    {
        /// <summary>
        /// Finds the prefix by matching menuItemId against the case labels below. At most one case
        /// can match, because C# rejects duplicate case constants, so every listed id is distinct
        /// even where prefixes repeat. Example: passing (int)MenuItemId.CashReceipts selects the
        /// CashReceipts case and returns "CR". Passing 0, a negative number or any other unlisted
        /// id matches nothing and returns the empty string set before the switch. An empty result
        /// is the only sign that an id is unmapped; nothing is thrown.
        /// </summary>
        public string GetDefaultVoucherSeries(int menuItemId)
        {
            // Starts as empty rather than null, so an unmatched id yields "" and the result can be
            // used without a null check; with no default branch, this initial value is the
            // fallback.
            string str = string.Empty;
            // The parameter is a plain int, so each enum label is cast with (int). Integers that
            // are not defined in MenuItemId are accepted and simply fall through to the empty
            // result.
            switch (menuItemId)
            {
                // The first four cases (SetPrices, AssignExchangeRates, LoyalityPointsDefination,
                // SalesPriceMarkUpMarkDown) give SP, EXR, LPD and SPM. EXR differs from EXF, which
                // BookExchangeFluctuation gets further down.
                case (int)MenuItemId.SetPrices:
                    str = "SP";
                    break;
                case (int)MenuItemId.AssignExchangeRates:
                    str = "EXR";
                    break;
                case (int)MenuItemId.LoyalityPointsDefination:
                    str = "LPD";
                    break;
                case (int)MenuItemId.SalesPriceMarkUpMarkDown:
                    str = "SPM";
                    break;
                // PartyReceipts gets PRT, the same text that RetailPurchaseReturns returns in the
                // retail cases, so a lookup from prefix back to menu would find two ids.
                case (int)MenuItemId.PartyReceipts:
                    str = "PRT";
                    break;
                case (int)MenuItemId.PartyPayments:
                    str = "PPT";
                    break;
                // CashReceipts and CashPayments give CR and CP. CRTC, CRB and CRD elsewhere are
                // longer strings and are not equal to CR.
                case (int)MenuItemId.CashReceipts:
                    str = "CR";
                    break;
                case (int)MenuItemId.CashPayments:
                    str = "CP";
                    break;
                case (int)MenuItemId.BankReceipts:
                    str = "BR";
                    break;
                // BankPayments gets BP, which BonusPoints also returns near the end of the switch,
                // so both menus share one series prefix.
                case (int)MenuItemId.BankPayments:
                    str = "BP";
                    break;
                // Each MultiBr variant takes the single-branch prefix plus a trailing M:
                // BookExpenses BE becomes BEM, and BookIncomes BI becomes BIM. This keeps the two
                // forms distinguishable.
                case (int)MenuItemId.BookExpenses:
                    str = "BE";
                    break;
                case (int)MenuItemId.BookExpensesMultiBr:
                    str = "BEM";
                    break;
                case (int)MenuItemId.BookIncomes:
                    str = "BI";
                    break;
                case (int)MenuItemId.BookIncomesMultiBr:
                    str = "BIM";
                    break;
                // JournalEntries and ContraEntries give JE and CE. MJE, returned later for
                // ImportDerivedScreen, is a different string and does not equal JE.
                case (int)MenuItemId.JournalEntries:
                    str = "JE";
                    break;
                case (int)MenuItemId.ContraEntries:
                    str = "CE";
                    break;
                // ClosingStockEntry gets CLE, a three-letter code that does not clash with CE for
                // ContraEntries.
                case (int)MenuItemId.ClosingStockEntry:
                    str = "CLE";
                    break;
                // DebitNotes and CreditNotes give DN and CN. DNJI, returned later for
                // DeliveryNoteJBIn, is a separate string.
                case (int)MenuItemId.DebitNotes:
                    str = "DN";
                    break;
                case (int)MenuItemId.CreditNotes:
                    str = "CN";
                    break;
                // PointOfSalesPartyReceipts gets PSPRT, which differs from both PRT and POS even
                // though it contains parts of them.
                case (int)MenuItemId.PointOfSalesPartyReceipts:
                    str = "PSPRT";
                    break;
                // OpeningBalances gets OB, the same prefix that HSPOperationBookings receives in
                // the hospital cases. BillWiseOpeningBalance's BWOB and LoyalityOpeningBalance's
                // LOB are distinct.
                case (int)MenuItemId.OpeningBalances:
                    str = "OB";
                    break;
                case (int)MenuItemId.OpeningLoyalityPoints:
                    str = "OLP";
                    break;
                // The BRS label maps to the identical text BRS, which BooksReceivedfromStudent
                // also returns.
                case (int)MenuItemId.BRS:
                    str = "BRS";
                    break;
                case (int)MenuItemId.BillWiseOpeningBalance:
                    str = "BWOB";
                    break;
                // BookExchangeFluctuation, DepositPDCCheques, ChequeReturnToCustomer and
                // ReceivablesPayablesSetOff get EXF, DPC, CRTC and RPS, none of which is reused
                // elsewhere in the switch.
                case (int)MenuItemId.BookExchangeFluctuation:
                    str = "EXF";
                    break;
                case (int)MenuItemId.DepositPDCCheques:
                    str = "DPC";
                    break;
                case (int)MenuItemId.ChequeReturnToCustomer:
                    str = "CRTC";
                    break;
                case (int)MenuItemId.ReceivablesPayablesSetOff:
                    str = "RPS";
                    break;
                // OS, EX, SH, IC and ST here are the base codes that the ProductionFWR, Retail, SM
                // and Production menus reuse unchanged. For example, OpeningStock,
                // ProductionFWROpeningStock, RetailOpeningStock, SMOpeningStock and
                // ProductionOpeningStock all return OS.
                case (int)MenuItemId.OpeningStock:
                    str = "OS";
                    break;
                // EX is returned for Excess, Expenditure, SMExcess and ProductionExcess.
                // ProductionFWRExcess gets EXP instead, and EXP in turn equals the prefix for
                // Expenses.
                case (int)MenuItemId.Excess:
                    str = "EX";
                    break;
                // SH is shared by Shortages, ProductionFWRShortages, SMShortages and
                // ProductionShortages.
                case (int)MenuItemId.Shortages:
                    str = "SH";
                    break;
                case (int)MenuItemId.InternalConsumption:
                    str = "IC";
                    break;
                // SRAIC is five characters long. Returned prefixes range from two to six
                // characters, such as OBFECG and PDICLS, so a fixed width cannot be assumed.
                case (int)MenuItemId.StockReturnedAgainestInternalConsumption:
                    str = "SRAIC";
                    break;
                // ST is also returned for the raw id 2296, RetailStockTransfer and
                // ProductionStockTransfers.
                case (int)MenuItemId.StockTransfers:
                    str = "ST";
                    break;
                case (int)MenuItemId.StockConversion:
                    str = "SC";
                    break;
                // Packaging gets PA, shared with SMPackaging and PayrollAdvances.
                case (int)MenuItemId.Packaging:
                    str = "PA";
                    break;
                // ShortageAdv and ExcessAdv give SHA and EXA, the base SH and EX codes with a
                // trailing A, so they stay separate from plain shortages and excess.
                case (int)MenuItemId.ShortageAdv:
                    str = "SHA";
                    break;
                case (int)MenuItemId.ExcessAdv:
                    str = "EXA";
                    break;
                // StockTransferPickList gets STPL. PSC for PhysicalStockCheck is also returned for
                // RetailPhysicalStockCheck and PhysicalStockCheckForBarcodes.
                case (int)MenuItemId.StockTransferPickList:
                    str = "STPL";
                    break;
                case (int)MenuItemId.PhysicalStockCheck:
                    str = "PSC";
                    break;
                case (int)MenuItemId.PhysicalStockEntry:
                    str = "PSE";
                    break;
                case (int)MenuItemId.StockAudit:
                    str = "STA";
                    break;
                // The requisition cancellation code appends C to the base code (PRQ becomes PRQC).
                // The same pattern appears in PO/POC, SO/SOC, VPO/VPOC and VB/VBC.
                case (int)MenuItemId.PurchaseRequisitions:
                    str = "PRQ";
                    break;
                case (int)MenuItemId.PurchaseRequisitionsCancellation:
                    str = "PRQC";
                    break;
                // ProformaPurchases gets PP, the prefix also returned for
                // ProductionPlanningPFWRSingle, ProductionFWRProductionPlanning,
                // ProductionProductionPlanning and ProductionProformaPurchases, which makes five
                // menus in all.
                case (int)MenuItemId.ProformaPurchases:
                    str = "PP";
                    break;
                case (int)MenuItemId.PurchaseIndents:
                    str = "PI";
                    break;
                // PurchaseOrders gets PO, also returned for ProductionProductionOrder and
                // ProductionPurchaseOrders. POA for the advance variant is distinct.
                case (int)MenuItemId.PurchaseOrders:
                    str = "PO";
                    break;
                case (int)MenuItemId.PurchaseOrdersAdvance:
                    str = "POA";
                    break;
                // MR is shared by MaterialReceipts, ProductionFWRMaterialReceipts,
                // ProductionFWRMaterialReceiptsFromProduction and ProductionMaterialReceipts.
                case (int)MenuItemId.MaterialReceipts:
                    str = "MR";
                    break;
                // PV is shared by PurchaseVouchers, ProductionFWRPurchaseVoucher,
                // RetailPurchaseVouchers and ProductionPurchaseVouchers. SMPurchaseVouchers alone
                // gets SMPV.
                case (int)MenuItemId.PurchaseVouchers:
                    str = "PV";
                    break;
                case (int)MenuItemId.PurchaseOrdersCancellation:
                    str = "POC";
                    break;
                case (int)MenuItemId.MaterialReturns:
                    str = "MRT";
                    break;
                // PR is shared by PurchaseReturns, ProductionFWRPurchaseReturns and
                // ProductionPurchaseReturns. RetailPurchaseReturns gets PRT and SMPurchaseReturns
                // gets SMPR instead.
                case (int)MenuItemId.PurchaseReturns:
                    str = "PR";
                    break;
                case (int)MenuItemId.DefineInventoryLevels:
                    str = "DIL";
                    break;
                case (int)MenuItemId.DefinePurchasePrices:
                    str = "DPP";
                    break;
                // DefinePreferredVendors gets PVDR, a four-letter string that differs from PV.
                case (int)MenuItemId.DefinePreferredVendors:
                    str = "PVDR";
                    break;
                // The rejected-stock cases give RSHO, RSRB and PRRS. PRRS is not equal to PRR,
                // which HSPPatientReceiptsRequest returns.
                case (int)MenuItemId.RejectedStockSentToHO:
                    str = "RSHO";
                    break;
                case (int)MenuItemId.RejectedStockReceivedFromBranches:
                    str = "RSRB";
                    break;
                case (int)MenuItemId.PurchaseReturnsAgainstRejectedStock:
                    str = "PRRS";
                    break;
                case (int)MenuItemId.TokenSystem:
                    str = "TS";
                    break;
                // PurchaseCFormIssues gets CFI, the same text as CFormIssues further down.
                case (int)MenuItemId.PurchaseCFormIssues:
                    str = "CFI";
                    break;
                // The base sales codes PS, SO, DL, SI, SOC, DR and SR recur in the ProductionFWR
                // and Production sales menus. CaptiveInvoices also gets SI.
                case (int)MenuItemId.ProformaSales:
                    str = "PS";
                    break;
                case (int)MenuItemId.SalesOrders:
                    str = "SO";
                    break;
                case (int)MenuItemId.LoadSheet:
                    str = "LS";
                    break;
                case (int)MenuItemId.Deliveries:
                    str = "DL";
                    break;
                case (int)MenuItemId.SalesInvoices:
                    str = "SI";
                    break;
                // AccountingPOS gets POS and AccountingPOSReturns gets POSRT.
                // RetailPOSUC/RetailPOSReturns and SMPOS/SMPOSReturns return the same pair.
                case (int)MenuItemId.AccountingPOS:
                    str = "POS";
                    break;
                case (int)MenuItemId.SalesOrdersCancellation:
                    str = "SOC";
                    break;
                case (int)MenuItemId.DeliveryReturns:
                    str = "DR";
                    break;
                case (int)MenuItemId.SalesReturns:
                    str = "SR";
                    break;
                case (int)MenuItemId.AccountingPOSReturns:
                    str = "POSRT";
                    break;
                // TripSheet gets RS, which RoomShift and RoomServices also return.
                case (int)MenuItemId.TripSheet:
                    str = "RS";
                    break;
                // Matched by the raw value 2141 rather than by a MenuItemId member. Because case
                // labels must be distinct, this only compiles while no enum member used in another
                // case equals 2141. Renaming enum members cannot move this case.
                case 2141:
                    str = "ODE";
                    break;
                case (int)MenuItemId.SalesInvoicesNI:
                    str = "SINI";
                    break;
                // RootPlan gets RP, the same text as the raw id 2191 further down.
                case (int)MenuItemId.RootPlan:
                    str = "RP";
                    break;
                case (int)MenuItemId.StockReplacement:
                    str = "SRP";
                    break;
                // The approval screen adds a leading A to the request code, so STR becomes ASTR.
                case (int)MenuItemId.StockTransferRequest:
                    str = "STR";
                    break;
                case (int)MenuItemId.ApproveStockTransferRequest:
                    str = "ASTR";
                    break;
                case (int)MenuItemId.ShopPerformanceScoring:
                    str = "SPS";
                    break;
                // MonthlyIncentives gets MI, shared with ProductionFWRMaterialIssuesToProduction
                // and MaterialIssuesForProduction.
                case (int)MenuItemId.MonthlyIncentives:
                    str = "MI";
                    break;
                case (int)MenuItemId.MonthlyCommissionStructure:
                    str = "MCS";
                    break;
                // AccShiftSystem, AddSanctionedWorks, CloseSanctionedWorks and Refund give ASI,
                // ASW, CSW and REX. Expenditure between them reuses EX.
                case (int)MenuItemId.AccShiftSystem:
                    str = "ASI";
                    break;
                case (int)MenuItemId.AddSanctionedWorks:
                    str = "ASW";
                    break;
                case (int)MenuItemId.Expenditure:
                    str = "EX";
                    break;
                case (int)MenuItemId.CloseSanctionedWorks:
                    str = "CSW";
                    break;
                case (int)MenuItemId.Refund:
                    str = "REX";
                    break;
                // The ProductionFWR block mostly reuses the base inventory, purchase and sales
                // codes. For example, ProductionFWRShortages returns SH exactly as Shortages does,
                // so the prefix alone does not show which module a voucher belongs to.
                case (int)MenuItemId.ProductionFWROpeningStock:
                    str = "OS";
                    break;
                case (int)MenuItemId.ProductionFWRExcess:
                    str = "EXP";
                    break;
                case (int)MenuItemId.ProductionFWRShortages:
                    str = "SH";
                    break;
                // Raw value 2296 rather than an enum member; it maps to ST, and no enum member
                // used in another case can equal 2296 without a duplicate-label compile error.
                case 2296:
                    str = "ST";
                    break;
                // STB and SRB here are also returned for
                // StockTransferToBranch/StockReceivedFromBranch and
                // ProductionStockTransferToBranch/ProductionStockReceivedFromBranch.
                case (int)MenuItemId.ProductionFWRStockTransferToBranch:
                    str = "STB";
                    break;
                case (int)MenuItemId.ProductionFWRStockReceivedFromBranch:
                    str = "SRB";
                    break;
                // SA is the most widely shared prefix. It is returned for
                // ProductionFWRStockAdjustments, ProductionStockAdjustments, StudentAdmission,
                // StockAdjustment and Auto_ServiceAppointment.
                case (int)MenuItemId.ProductionFWRStockAdjustments:
                    str = "SA";
                    break;
                case (int)MenuItemId.ProductionFWRMaterialReceipts:
                    str = "MR";
                    break;
                case (int)MenuItemId.ProductionFWRPurchaseVoucher:
                    str = "PV";
                    break;
                case (int)MenuItemId.ProductionFWRPurchaseReturns:
                    str = "PR";
                    break;
                // Two different ProductionFWR planning ids both yield PP; both labels must still
                // have distinct numeric values for the switch to compile.
                case (int)MenuItemId.ProductionPlanningPFWRSingle:
                    str = "PP";
                    break;
                case (int)MenuItemId.ProductionFWRProductionPlanning:
                    str = "PP";
                    break;
                case (int)MenuItemId.ProductionFWRMaterialIssuesToProduction:
                    str = "MI";
                    break;
                // SE is shared with Auto_ServiceEstimations.
                case (int)MenuItemId.ProductionFWRStagesExecution:
                    str = "SE";
                    break;
                case (int)MenuItemId.ProductionFWRMaterialReceiptsFromProduction:
                    str = "MR";
                    break;
                case (int)MenuItemId.ProductionFWRSalesOrder:
                    str = "SO";
                    break;
                case (int)MenuItemId.ProductionFWRSalesInvoices:
                    str = "SI";
                    break;
                case (int)MenuItemId.ProductionFWRSalesOrderCancellation:
                    str = "SOC";
                    break;
                case (int)MenuItemId.ProductionFWRSalesReturns:
                    str = "SR";
                    break;
                // MachineBreakDownRegister gets MBR.
                case (int)MenuItemId.MachineBreakDownRegister:
                    str = "MBR";
                    break;
                // Every Import case starts with I. IST is a leading substring of ISTI, so the two
                // differ only by the final character.
                case (int)MenuItemId.ImportVehicleTransferIn:
                    str = "ISTI";
                    break;
                case (int)MenuItemId.ImportVehicleTransfer:
                    str = "IST";
                    break;
                case (int)MenuItemId.ImportVehicleOpeningStock:
                    str = "IOP";
                    break;
                case (int)MenuItemId.ImportMaterialReceipts:
                    str = "IMR";
                    break;
                case (int)MenuItemId.ImportVehiclePurchaseVouchers:
                    str = "IPV";
                    break;
                case (int)MenuItemId.ImportVehicleSalesInvoices:
                    str = "IVS";
                    break;
                case (int)MenuItemId.ImportCustomerReceipts:
                    str = "ICR";
                    break;
                case (int)MenuItemId.ImportSparesInvoices:
                    str = "ISI";
                    break;
                case (int)MenuItemId.ImportServiceReceipts:
                    str = "ISR";
                    break;
                case (int)MenuItemId.FootwearSalesInvoices:
                    str = "FSI";
                    break;
                // Retail reuses OS, ST and PSC but gets its own RSAD for adjustments, unlike the
                // SA used by the production adjustment menus.
                case (int)MenuItemId.RetailOpeningStock:
                    str = "OS";
                    break;
                case (int)MenuItemId.RetailStockTransfer:
                    str = "ST";
                    break;
                case (int)MenuItemId.RetailStockAdjustments:
                    str = "RSAD";
                    break;
                case (int)MenuItemId.RetailPhysicalStockCheck:
                    str = "PSC";
                    break;
                // Raw value 2516 rather than an enum member, mapped to RBSI.
                case 2516:
                    str = "RBSI";
                    break;
                // Raw value 2518 rather than an enum member, mapped to RBSR.
                case 2518:
                    str = "RBSR";
                    break;
                case (int)MenuItemId.RetailPurchaseVouchers:
                    str = "PV";
                    break;
                case (int)MenuItemId.RetailPurchaseReturns:
                    str = "PRT";
                    break;
                // RetailSalesInvoices gets RSI, which differs from SI, so retail invoices can be
                // told apart from the other sales invoices by prefix.
                case (int)MenuItemId.RetailSalesInvoices:
                    str = "RSI";
                    break;
                case (int)MenuItemId.RetailPOSUC:
                    str = "POS";
                    break;
                case (int)MenuItemId.RetailPOSReturns:
                    str = "POSRT";
                    break;
                // Raw value 2191 rather than an enum member. It returns RP, the same prefix as
                // RootPlan, while its numeric value must still differ from every enum label in the
                // switch.
                case 2191:
                    str = "RP";
                    break;
                case (int)MenuItemId.SevaServices:
                    str = "SS";
                    break;
                // ProductionProductionPlanning and ProductionProductionOrder reuse PP and PO. The
                // order-linked material screens get the longer MIAPO and MRAPO.
                case (int)MenuItemId.ProductionProductionPlanning:
                    str = "PP";
                    break;
                case (int)MenuItemId.ProductionProductionOrder:
                    str = "PO";
                    break;
                case (int)MenuItemId.MaterialIndentAgainstProductionOrder:
                    str = "MIAPO";
                    break;
                case (int)MenuItemId.MaterialIssuesForProduction:
                    str = "MI";
                    break;
                case (int)MenuItemId.MaterialReceiptsAgainstProductionOrder:
                    str = "MRAPO";
                    break;
                case (int)MenuItemId.CloseProductionOrder:
                    str = "CPO";
                    break;
                case (int)MenuItemId.ProductionMaterialIndentCancellation:
                    str = "CMI";
                    break;
                // The two standard-rate assignments get ASRTI and ASRFG, both five characters.
                case (int)MenuItemId.AssignStandardRatesToInventory:
                    str = "ASRTI";
                    break;
                case (int)MenuItemId.AssignStandardRatesToFinishedProducts:
                    str = "ASRFG";
                    break;
                case (int)MenuItemId.ProductionStockAdjustments:
                    str = "SA";
                    break;
                // CommissionBooking through LoadingAndUnloading give CB, BTC, GP, LR, TC, RH and
                // LAU. LR is also returned for LaundryReceipts.
                case (int)MenuItemId.CommissionBooking:
                    str = "CB";
                    break;
                case (int)MenuItemId.BillToCustomer:
                    str = "BTC";
                    break;
                case (int)MenuItemId.GatePass:
                    str = "GP";
                    break;
                case (int)MenuItemId.LorryReceipts:
                    str = "LR";
                    break;
                case (int)MenuItemId.TransportContract:
                    str = "TC";
                    break;
                case (int)MenuItemId.RakeHandling:
                    str = "RH";
                    break;
                case (int)MenuItemId.LoadingAndUnloading:
                    str = "LAU";
                    break;
                // The SM block reuses OS, PA, POS, POSRT, EX and SH. GR is shared with
                // GroupReservation, while SMPV and SMPR carry an SM lead that keeps them unique.
                case (int)MenuItemId.SMOpeningStock:
                    str = "OS";
                    break;
                case (int)MenuItemId.SMGoodsReceipts:
                    str = "GR";
                    break;
                case (int)MenuItemId.SMPurchaseVouchers:
                    str = "SMPV";
                    break;
                case (int)MenuItemId.SMPackaging:
                    str = "PA";
                    break;
                case (int)MenuItemId.SMPOS:
                    str = "POS";
                    break;
                case (int)MenuItemId.SMPOSReturns:
                    str = "POSRT";
                    break;
                case (int)MenuItemId.SMPurchaseReturns:
                    str = "SMPR";
                    break;
                case (int)MenuItemId.SMGoodsReturns:
                    str = "GRR";
                    break;
                case (int)MenuItemId.SMExcess:
                    str = "EX";
                    break;
                case (int)MenuItemId.SMShortages:
                    str = "SH";
                    break;
                case (int)MenuItemId.SMStockTransferOut:
                    str = "STO";
                    break;
                // SMStockTransferOut and SMStockTranferIN give STO and STI, which are distinct
                // from the shared ST.
                case (int)MenuItemId.SMStockTranferIN:
                    str = "STI";
                    break;
                case (int)MenuItemId.PhysicalStockCheckForBarcodes:
                    str = "PSC";
                    break;
                // VehicleIn and VehicleOut give VIN and VO.
                case (int)MenuItemId.VehicleIn:
                    str = "VIN";
                    break;
                case (int)MenuItemId.VehicleOut:
                    str = "VO";
                    break;
                // AdditionalFeeReceivables gets AFS. The timetable and exam-structure cases that
                // follow give CTT, TTT, ABT, AGC, AMS and AETT.
                case (int)MenuItemId.AdditionalFeeReceivables:
                    str = "AFS";
                    break;
                case (int)MenuItemId.ClassTimeTable:
                    str = "CTT";
                    break;
                case (int)MenuItemId.TeacherTimeTable:
                    str = "TTT";
                    break;
                case (int)MenuItemId.AssignClassesforAbsentTeachers:
                    str = "ABT";
                    break;
                case (int)MenuItemId.AssignAggregateGradeStructurestoClasses:
                    str = "AGC";
                    break;
                case (int)MenuItemId.AssignMarksStructures:
                    str = "AMS";
                    break;
                case (int)MenuItemId.AssignExamTimeTables:
                    str = "AETT";
                    break;
                // StudentRegistrationForm gets SRF. StudentAdmission reuses SA, and FeeCollections
                // gets FC, which ECMFeeCollection also returns.
                case (int)MenuItemId.StudentRegistrationForm:
                    str = "SRF";
                    break;
                case (int)MenuItemId.StudentAdmission:
                    str = "SA";
                    break;
                case (int)MenuItemId.ExamFeeCollections:
                    str = "EFC";
                    break;
                case (int)MenuItemId.FeeCollections:
                    str = "FC";
                    break;
                case (int)MenuItemId.SchoolMaterialIssue:
                    str = "SMI";
                    break;
                case (int)MenuItemId.StudentClassTransfer:
                    str = "SCT";
                    break;
                case (int)MenuItemId.IssueTC:
                    str = "ITC";
                    break;
                // FeeCancellation gets FCAN, four letters, which is not FC with a C suffix as in
                // the purchase and sales cancellations.
                case (int)MenuItemId.FeeCancellation:
                    str = "FCAN";
                    break;
                case (int)MenuItemId.IssueBonafied:
                    str = "IBF";
                    break;
                case (int)MenuItemId.StudentSectionTransfer:
                    str = "SST";
                    break;
                case (int)MenuItemId.NoticeBoard:
                    str = "NB";
                    break;
                // The attendance cases give SFAD, SAD, SAP and EWA; IssueHallTickets gets IHT.
                case (int)MenuItemId.StaffAttendanceDaily:
                    str = "SFAD";
                    break;
                case (int)MenuItemId.StudentsAttendanceDaily:
                    str = "SAD";
                    break;
                case (int)MenuItemId.StudentsAttendancePeriodic:
                    str = "SAP";
                    break;
                case (int)MenuItemId.ExamwiseAttendance:
                    str = "EWA";
                    break;
                case (int)MenuItemId.IssueHallTickets:
                    str = "IHT";
                    break;
                // The marks and books cases give SWGE, SWE, MS and BIS. BooksReceivedfromStudent
                // reuses BRS from the BRS label.
                case (int)MenuItemId.GradesEntrySubjectWise:
                    str = "SWGE";
                    break;
                case (int)MenuItemId.MarksEntrySubjectWise:
                    str = "SWE";
                    break;
                case (int)MenuItemId.MarksEntryStudentWise:
                    str = "MS";
                    break;
                case (int)MenuItemId.BooksIssuetoStudent:
                    str = "BIS";
                    break;
                case (int)MenuItemId.BooksReceivedfromStudent:
                    str = "BRS";
                    break;
                // The ECM cases give EQ, AS, ADM and FC. AS is shared with AgrementsStatus, and FC
                // with FeeCollections.
                case (int)MenuItemId.ECMEnquiry:
                    str = "EQ";
                    break;
                case (int)MenuItemId.ECMAdmissionStatus:
                    str = "AS";
                    break;
                case (int)MenuItemId.ECMApplication:
                    str = "ADM";
                    break;
                case (int)MenuItemId.ECMFeeCollection:
                    str = "FC";
                    break;
                // The Payroll cases begin with EOI and ERS.
                case (int)MenuItemId.Payroll_EmployeeOpeningInfo:
                    str = "EOI";
                    break;
                case (int)MenuItemId.Payroll_EmploymentRevisions:
                    str = "ERS";
                    break;
                // Raw value 2705 rather than an enum member, mapped to AEP.
                case 2705:
                    str = "AEP";
                    break;
                case (int)MenuItemId.Payroll_EmployeeDailyAttendance:
                    str = "EDA";
                    break;
                case (int)MenuItemId.Payroll_PeriodicAttendanceLeaves:
                    str = "EPA";
                    break;
                case (int)MenuItemId.Payroll_GeneratePayslip:
                    str = "GPS";
                    break;
                // Bulk payslip generation adds a trailing B to the single-payslip code, so GPS
                // becomes GPSB.
                case (int)MenuItemId.Payroll_GenerateBulkPayslip:
                    str = "GPSB";
                    break;
                case (int)MenuItemId.Payroll_OverTimeAttendance:
                    str = "OTA";
                    break;
                case (int)MenuItemId.Payroll_UnHoldPaySlip:
                    str = "UHT";
                    break;
                case (int)MenuItemId.Payroll_AdhocEarningsAndDeductions:
                    str = "AED";
                    break;
                case (int)MenuItemId.Payroll_OpeningLoans:
                    str = "PL";
                    break;
                case (int)MenuItemId.Payroll_LoansPreClosure:
                    str = "LPC";
                    break;
                // PayrollAdvances gets PA, shared with Packaging and SMPackaging.
                case (int)MenuItemId.PayrollAdvances:
                    str = "PA";
                    break;
                // KOT maps to the identical text KOT.
                case (int)MenuItemId.KOT:
                    str = "KOT";
                    break;
                // This prefix and the Bill and Coll values below are mixed-case words rather than
                // upper-case codes, as is Leave for Payroll_ProcessLeaveApplications. Results
                // therefore do not all share one letter case.
                case (int)MenuItemId.KOTCancellations:
                    str = "Cancel";
                    break;
                case (int)MenuItemId.ImageWiseKitchenDisplay:
                    str = "IWKD";
                    break;
                case (int)MenuItemId.KOTBills:
                    str = "Bill";
                    break;
                case (int)MenuItemId.KOTBillCollections:
                    str = "Coll";
                    break;
                // TakeAway gets TA, the same as ProductionTaxAdjustments. StockAdjustment reuses
                // SA.
                case (int)MenuItemId.TakeAway:
                    str = "TA";
                    break;
                case (int)MenuItemId.HomeDelivery:
                    str = "HD";
                    break;
                case (int)MenuItemId.StockAdjustment:
                    str = "SA";
                    break;
                case (int)MenuItemId.TableTransfer:
                    str = "TT";
                    break;
                // The room cases give RCI, RCO, RSU and RR. RoomReservationCancellation gets RRC.
                case (int)MenuItemId.RoomCheckIn:
                    str = "RCI";
                    break;
                case (int)MenuItemId.RoomCheckOut:
                    str = "RCO";
                    break;
                case (int)MenuItemId.RoomStatusUpdation:
                    str = "RSU";
                    break;
                case (int)MenuItemId.RoomReservation:
                    str = "RR";
                    break;
                case (int)MenuItemId.RoomReservationCancellation:
                    str = "RRC";
                    break;
                case (int)MenuItemId.RoomTransfer:
                    str = "RT";
                    break;
                // RoomShift and RoomServices both return RS, the same as TripSheet.
                case (int)MenuItemId.RoomShift:
                    str = "RS";
                    break;
                case (int)MenuItemId.RoomServices:
                    str = "RS";
                    break;
                // RoomReceipts also returns RRC, the same text as RoomReservationCancellation
                // above, even though the two are separate ids.
                case (int)MenuItemId.RoomReceipts:
                    str = "RRC";
                    break;
                case (int)MenuItemId.RoomRetrieval:
                    str = "RRT";
                    break;
                // The group, laundry and conference-hall cases give GCI, GCO, GR, LR, LC, CHB, CHI
                // and CHO. GR and LR are each shared with another menu.
                case (int)MenuItemId.GroupCheckIn:
                    str = "GCI";
                    break;
                case (int)MenuItemId.GroupCheckOut:
                    str = "GCO";
                    break;
                case (int)MenuItemId.GroupReservation:
                    str = "GR";
                    break;
                case (int)MenuItemId.LaundryReceipts:
                    str = "LR";
                    break;
                case (int)MenuItemId.LaundryCancellation:
                    str = "LC";
                    break;
                case (int)MenuItemId.ConferenceHallBooking:
                    str = "CHB";
                    break;
                case (int)MenuItemId.ConferenceHallCheckIn:
                    str = "CHI";
                    break;
                case (int)MenuItemId.ConferenceHallCheckOut:
                    str = "CHO";
                    break;
                // The HSP appointment cases give HAB and HABC, following the trailing-C
                // cancellation pattern; HSPOutPatients gets OP.
                case (int)MenuItemId.HSPAppointmentsBooking:
                    str = "HAB";
                    break;
                case (int)MenuItemId.HSPAppointmentBookingCancellation:
                    str = "HABC";
                    break;
                case (int)MenuItemId.HSPOutPatients:
                    str = "OP";
                    break;
                // Raw value 2805 rather than an enum member, mapped to OPR.
                case 2805:
                    str = "OPR";
                    break;
                case (int)MenuItemId.HSPIPRegistration:
                    str = "IPRG";
                    break;
                case (int)MenuItemId.HSPOPOtherServicesReceipts:
                    str = "OPOS";
                    break;
                // HSPIPSearch gets PS, shared with ProformaSales and ProductionProformaSales.
                case (int)MenuItemId.HSPIPSearch:
                    str = "PS";
                    break;
                // The investigation cases all start with IN (INRQ, INRC, INRE, INPB, INR).
                // InvestigationsRegistration later gets INV, which is not equal to any of them.
                case (int)MenuItemId.HSPInvestigationRequests:
                    str = "INRQ";
                    break;
                case (int)MenuItemId.HSPInvestigationsRequestsCancellations:
                    str = "INRC";
                    break;
                case (int)MenuItemId.HSPInvestigationReceipts:
                    str = "INRE";
                    break;
                case (int)MenuItemId.HSPInvestigationPendingBillsCollection:
                    str = "INPB";
                    break;
                case (int)MenuItemId.HSPInvestigationsResult:
                    str = "INR";
                    break;
                // The medicines cases start with M (MOS, MPV, MPR, MRQ, MRC, MRE, MRR). They do
                // not collide with the MR or MRT used by material receipts and returns.
                case (int)MenuItemId.HSPMedicinesOpeningStock:
                    str = "MOS";
                    break;
                case (int)MenuItemId.HSPMedicinesPurchaseVouchers:
                    str = "MPV";
                    break;
                case (int)MenuItemId.HSPMedicinesPurchaseReturns:
                    str = "MPR";
                    break;
                case (int)MenuItemId.HSPMedicinesRequests:
                    str = "MRQ";
                    break;
                case (int)MenuItemId.HSPMedicinesRequestsCancellations:
                    str = "MRC";
                    break;
                case (int)MenuItemId.HSPMedicinesSales:
                    str = "MRE";
                    break;
                case (int)MenuItemId.HSPMedicinesReturn:
                    str = "MRR";
                    break;
                // The patient receipt cases give PRR, HPR, PRRC and HPP. PRRC is PRR with a
                // trailing C for the cancellation.
                case (int)MenuItemId.HSPPatientReceiptsRequest:
                    str = "PRR";
                    break;
                case (int)MenuItemId.HSPPatientReceipts:
                    str = "HPR";
                    break;
                case (int)MenuItemId.HSPPatientReceiptsRequestCancellations:
                    str = "PRRC";
                    break;
                case (int)MenuItemId.HSPPatientPayment:
                    str = "HPP";
                    break;
                // The room allocation and transfer cases give HRA and HRT. HSPOperationBookings
                // reuses OB, and its cancellation gets OBC.
                case (int)MenuItemId.HSPRoomAllocation:
                    str = "HRA";
                    break;
                case (int)MenuItemId.HSPRoomTransfer:
                    str = "HRT";
                    break;
                case (int)MenuItemId.HSPOperationBookings:
                    str = "OB";
                    break;
                case (int)MenuItemId.HSPOperationBookingsCancellation:
                    str = "OBC";
                    break;
                case (int)MenuItemId.HSPOperationReceipts:
                    str = "OR";
                    break;
                // The doctor visit, other services, final bill and discharge cases give DVR, DVC,
                // DV, OSRQ, OSRC, OSRE, HFB and HDS.
                case (int)MenuItemId.HSPDoctorVisitsRequest:
                    str = "DVR";
                    break;
                case (int)MenuItemId.HSPDoctorVisitsCancellation:
                    str = "DVC";
                    break;
                case (int)MenuItemId.HSPDoctorVisits:
                    str = "DV";
                    break;
                case (int)MenuItemId.HSPOtherServicesRequests:
                    str = "OSRQ";
                    break;
                case (int)MenuItemId.HSPOtherServicesRequestsCancellations:
                    str = "OSRC";
                    break;
                case (int)MenuItemId.HSPOtherServicesReceipts:
                    str = "OSRE";
                    break;
                case (int)MenuItemId.HSPFinalBill:
                    str = "HFB";
                    break;
                case (int)MenuItemId.HSPDischargeSummery:
                    str = "HDS";
                    break;
                case (int)MenuItemId.InvestigationsRegistration:
                    str = "INV";
                    break;
                case (int)MenuItemId.Bookings:
                    str = "BKNG";
                    break;
                // Raw value 2865 rather than an enum member, mapped to JWA.
                case 2865:
                    str = "JWA";
                    break;
                case (int)MenuItemId.TmsDeliveries:
                    str = "DELV";
                    break;
                // Expenses gets EXP, shared with ProductionFWRExcess.
                case (int)MenuItemId.Expenses:
                    str = "EXP";
                    break;
                // The finance agreement and receipt cases give AG, FR, FRM, AS, APC and FRS.
                // FundsReceivedFromBranch later gets FRB, a different string.
                case (int)MenuItemId.Agreements:
                    str = "AG";
                    break;
                case (int)MenuItemId.FinanceReceipts:
                    str = "FR";
                    break;
                case (int)MenuItemId.FinanceReceiptsMultiple:
                    str = "FRM";
                    break;
                case (int)MenuItemId.AgrementsStatus:
                    str = "AS";
                    break;
                case (int)MenuItemId.AgreementPenaltiesandCharges:
                    str = "APC";
                    break;
                case (int)MenuItemId.FinanceReceiptsSettlement:
                    str = "FRS";
                    break;
                // The chit fund cases give CFO, CFA, CFAC and CFR. CFR is also returned for
                // CFormReceipts.
                case (int)MenuItemId.ChitFundopening:
                    str = "CFO";
                    break;
                case (int)MenuItemId.ChitFundAgreements:
                    str = "CFA";
                    break;
                case (int)MenuItemId.ChitFundAuction:
                    str = "CFAC";
                    break;
                case (int)MenuItemId.ChitFundReceipts:
                    str = "CFR";
                    break;
                case (int)MenuItemId.PaymentToMember:
                    str = "PTM";
                    break;
                case (int)MenuItemId.AgentCommissionPayment:
                    str = "ACMP";
                    break;
                // The Auto service cases reuse SA and SE and add JB, SPR, SPI and SPRR. SPRR
                // extends SPR with a trailing R for returns.
                case (int)MenuItemId.Auto_ServiceAppointment:
                    str = "SA";
                    break;
                case (int)MenuItemId.Auto_ServiceEstimations:
                    str = "SE";
                    break;
                case (int)MenuItemId.Auto_JobcardBookings:
                    str = "JB";
                    break;
                case (int)MenuItemId.Auto_SparesRequest:
                    str = "SPR";
                    break;
                case (int)MenuItemId.Auto_SparesIssues:
                    str = "SPI";
                    break;
                case (int)MenuItemId.Auto_SparesReturns:
                    str = "SPRR";
                    break;
                case (int)MenuItemId.Auto_JobcardInvoices:
                    str = "JI";
                    break;
                case (int)MenuItemId.Auto_ServiceAppointmentsCancelation:
                    str = "SAC";
                    break;
                // Auto_VehicleServiceReceipts gets VR, the same as Auto_VehicleReceipts further
                // down.
                case (int)MenuItemId.Auto_VehicleServiceReceipts:
                    str = "VR";
                    break;
                case (int)MenuItemId.Auto_WarrantyClaims:
                    str = "WC";
                    break;
                case (int)MenuItemId.Auto_WarrantyClaimsReceipts:
                    str = "WCR";
                    break;
                case (int)MenuItemId.Auto_CustomerData:
                    str = "CD";
                    break;
                case (int)MenuItemId.Auto_FeedBackFromCustomer:
                    str = "FBC";
                    break;
                // ProductionProcessManual sits among the Auto cases but is matched like any other
                // label; case order has no effect on the result.
                case (int)MenuItemId.ProductionProcessManual:
                    str = "PPM";
                    break;
                case (int)MenuItemId.Auto_ReceiveDocuments:
                    str = "RD";
                    break;
                case (int)MenuItemId.Auto_InsuranceCompanyEstimation:
                    str = "ICE";
                    break;
                case (int)MenuItemId.JobWorkExecution:
                    str = "JWE";
                    break;
                case (int)MenuItemId.Auto_JobcardProformaInvoice:
                    str = "ICPI";
                    break;
                case (int)MenuItemId.Auto_JobcardBookingCancellation:
                    str = "JBC";
                    break;
                case (int)MenuItemId.Auto_JobcardInvoicesReturns:
                    str = "JIR";
                    break;
                // The Auto vehicle purchase cases start with V (VOS, VPO, VTB, VRB, VR, VPV, VPOC,
                // VRT, VPRT). Only VR is shared with another menu.
                case (int)MenuItemId.Auto_VehicleOpeningStock:
                    str = "VOS";
                    break;
                case (int)MenuItemId.Auto_VehiclePurchaseOrders:
                    str = "VPO";
                    break;
                case (int)MenuItemId.Auto_VehicleTransferToBranch:
                    str = "VTB";
                    break;
                case (int)MenuItemId.Auto_VehicleReceivedFromBranch:
                    str = "VRB";
                    break;
                case (int)MenuItemId.Auto_VehicleReceipts:
                    str = "VR";
                    break;
                case (int)MenuItemId.Auto_VehiclePurchaseVouchers:
                    str = "VPV";
                    break;
                case (int)MenuItemId.Auto_VehiclePurchaseOrdersCancellation:
                    str = "VPOC";
                    break;
                case (int)MenuItemId.Auto_VehicleReceiptsReturns:
                    str = "VRT";
                    break;
                case (int)MenuItemId.Auto_VehiclePurchaseReturns:
                    str = "VPRT";
                    break;
                // The PDI cases use a PDI lead; PDICLS is six characters.
                case (int)MenuItemId.Auto_PDIJobcardBookings:
                    str = "PDIJB";
                    break;
                case (int)MenuItemId.Auto_PDISparesIssues:
                    str = "PDISI";
                    break;
                case (int)MenuItemId.Auto_PDISparesReturns:
                    str = "PDISR";
                    break;
                case (int)MenuItemId.Auto_ClosePDIJobcard:
                    str = "PDICLS";
                    break;
                case (int)MenuItemId.Auto_PDIClaimSent:
                    str = "PDICS";
                    break;
                case (int)MenuItemId.Auto_PDIClaimReceived:
                    str = "PDICR";
                    break;
                // The vehicle sales cases give VP, VB, VD, VSI, VBC, VDR and VSRT.
                case (int)MenuItemId.Auto_VehicleProforma:
                    str = "VP";
                    break;
                case (int)MenuItemId.Auto_VehicleBookings:
                    str = "VB";
                    break;
                case (int)MenuItemId.Auto_VehicleAllotment:
                    str = "VD";
                    break;
                case (int)MenuItemId.Auto_VehicleSalesInvoices:
                    str = "VSI";
                    break;
                case (int)MenuItemId.Auto_VehicleBookingsCancellation:
                    str = "VBC";
                    break;
                case (int)MenuItemId.Auto_VehicleAllotmentReturns:
                    str = "VDR";
                    break;
                case (int)MenuItemId.Auto_VehicleSalesReturns:
                    str = "VSRT";
                    break;
                // The branch transfer cases give STBB and FTB/FRB. STB and SRB here are the values
                // also returned for the ProductionFWR and Production branch transfers.
                case (int)MenuItemId.StockTransfersBetweenBins:
                    str = "STBB";
                    break;
                case (int)MenuItemId.StockTransferToBranch:
                    str = "STB";
                    break;
                case (int)MenuItemId.StockReceivedFromBranch:
                    str = "SRB";
                    break;
                case (int)MenuItemId.FundsTransferToBranch:
                    str = "FTB";
                    break;
                case (int)MenuItemId.FundsReceivedFromBranch:
                    str = "FRB";
                    break;
                // The deposit slip cases give CQDS and CDS.
                case (int)MenuItemId.ChequeDepositSlip:
                    str = "CQDS";
                    break;
                case (int)MenuItemId.CashDepositSlip:
                    str = "CDS";
                    break;
                // ImportDerivedScreen and ImportMCPControl give MJE and MCPC.
                case (int)MenuItemId.ImportDerivedScreen:
                    str = "MJE";
                    break;
                case (int)MenuItemId.ImportMCPControl:
                    str = "MCPC";
                    break;
                // GiftVouchersIssue, GoldFinanceAgreements and InterestCollection give GVI, GFA
                // and GFR.
                case (int)MenuItemId.GiftVouchersIssue:
                    str = "GVI";
                    break;
                case (int)MenuItemId.GoldFinanceAgreements:
                    str = "GFA";
                    break;
                case (int)MenuItemId.InterestCollection:
                    str = "GFR";
                    break;
                // Raw value 2872 rather than an enum member, mapped to HLR.
                case 2872:
                    str = "HLR";
                    break;
                // The hand loan, daily finance and settlement cases give HLA, HLC, DFA, DFC and
                // AGS.
                case (int)MenuItemId.HandLoanAgreements:
                    str = "HLA";
                    break;
                case (int)MenuItemId.HandLoanClosing:
                    str = "HLC";
                    break;
                case (int)MenuItemId.DailyFinanceAgreements:
                    str = "DFA";
                    break;
                case (int)MenuItemId.DailyFinanceClosing:
                    str = "DFC";
                    break;
                case (int)MenuItemId.AgreementsSettlement:
                    str = "AGS";
                    break;
                // The Production inventory block returns the same base codes as the plain
                // inventory menus (OS, EX, SH, IC, ST, STB, SRB).
                case (int)MenuItemId.ProductionOpeningStock:
                    str = "OS";
                    break;
                case (int)MenuItemId.ProductionExcess:
                    str = "EX";
                    break;
                case (int)MenuItemId.ProductionShortages:
                    str = "SH";
                    break;
                case (int)MenuItemId.ProductionInternalConsumption:
                    str = "IC";
                    break;
                case (int)MenuItemId.ProductionStockTransfers:
                    str = "ST";
                    break;
                case (int)MenuItemId.ProductionStockTransferToBranch:
                    str = "STB";
                    break;
                case (int)MenuItemId.ProductionStockReceivedFromBranch:
                    str = "SRB";
                    break;
                // The Production purchase cases reuse PP, PO, MR, PV, POC, MRT and PR. PE, PQ,
                // PADP and EC are new.
                case (int)MenuItemId.ProductionProformaPurchases:
                    str = "PP";
                    break;
                case (int)MenuItemId.ProductionPurchaseEnquiry:
                    str = "PE";
                    break;
                case (int)MenuItemId.ProductionPurchaseQuotations:
                    str = "PQ";
                    break;
                case (int)MenuItemId.ProductionCompareQuotations:
                    str = "CQ";
                    break;
                case (int)MenuItemId.ProductionPurchaseOrders:
                    str = "PO";
                    break;
                case (int)MenuItemId.ProductionMaterialReceipts:
                    str = "MR";
                    break;
                case (int)MenuItemId.ProductionPurchaseVouchers:
                    str = "PV";
                    break;
                case (int)MenuItemId.ProductionAdditionalDiscAndPurchase:
                    str = "PADP";
                    break;
                case (int)MenuItemId.ProductionPurchaseEnquiryCancellation:
                    str = "EC";
                    break;
                // ProductionPurchaseQuotationsCancellation returns CQ, the same text as
                // ProductionCompareQuotations above.
                case (int)MenuItemId.ProductionPurchaseQuotationsCancellation:
                    str = "CQ";
                    break;
                case (int)MenuItemId.ProductionPurchaseOrderCancellation:
                    str = "POC";
                    break;
                case (int)MenuItemId.ProductionMaterialReturns:
                    str = "MRT";
                    break;
                case (int)MenuItemId.ProductionPurchaseReturns:
                    str = "PR";
                    break;
                // AdditionalDiscountReceived, OpeningBalanceForExciseCG and
                // OpeningBalanceMouldWise give ADR, OBFECG and OBMW; OBFECG is one of the
                // six-character prefixes.
                case (int)MenuItemId.AdditionalDiscountReceived:
                    str = "ADR";
                    break;
                case (int)MenuItemId.OpeningBalanceForExciseCG:
                    str = "OBFECG";
                    break;
                case (int)MenuItemId.OpeningBalanceMouldWise:
                    str = "OBMW";
                    break;
                // The Production sales block returns the base sales codes unchanged (PS, SO, DL,
                // SI, SOC, DR, SR).
                case (int)MenuItemId.ProductionProformaSales:
                    str = "PS";
                    break;
                case (int)MenuItemId.ProductionSalesOrders:
                    str = "SO";
                    break;
                case (int)MenuItemId.ProductionDeliveries:
                    str = "DL";
                    break;
                case (int)MenuItemId.ProductionSalesInvoices:
                    str = "SI";
                    break;
                case (int)MenuItemId.ProductionSalesOrdersCancellation:
                    str = "SOC";
                    break;
                case (int)MenuItemId.ProductionDeliveryReturns:
                    str = "DR";
                    break;
                case (int)MenuItemId.ProductionSalesReturns:
                    str = "SR";
                    break;
                // CaptiveInvoices also gets SI, making four menus with that prefix.
                case (int)MenuItemId.CaptiveInvoices:
                    str = "SI";
                    break;
                // ProductionTaxPayments gets TP. ProductionTaxAdjustments gets TA, shared with
                // TakeAway.
                case (int)MenuItemId.ProductionTaxPayments:
                    str = "TP";
                    break;
                case (int)MenuItemId.ProductionTaxAdjustments:
                    str = "TA";
                    break;
                // CFormReceipts and CFormIssues give CFR and CFI, each shared with another menu
                // (ChitFundReceipts and PurchaseCFormIssues).
                case (int)MenuItemId.CFormReceipts:
                    str = "CFR";
                    break;
                case (int)MenuItemId.CFormIssues:
                    str = "CFI";
                    break;
                // The outbound jobwork cases give JP, MIJ, MRJ, IAJ, CJO and MRFJW.
                case (int)MenuItemId.JobworkPlanning:
                    str = "JP";
                    break;
                case (int)MenuItemId.MaterialIssuestoJobwork:
                    str = "MIJ";
                    break;
                case (int)MenuItemId.MaterialReceiptsfromJobwork:
                    str = "MRJ";
                    break;
                case (int)MenuItemId.InvoiceAgainstJobwork:
                    str = "IAJ";
                    break;
                case (int)MenuItemId.CloseJobworkOrder:
                    str = "CJO";
                    break;
                case (int)MenuItemId.MaterialReturnFromJobwork:
                    str = "MRFJW";
                    break;
                // The inbound jobwork cases give JPI, RMRJI, MIPJI, MRPJI, MRTJW, DNJI, IJI and
                // CJPI; several are five characters.
                case (int)MenuItemId.JobworkPlanningIn:
                    str = "JPI";
                    break;
                case (int)MenuItemId.RMReceivedForJWIn:
                    str = "RMRJI";
                    break;
                case (int)MenuItemId.MaterialIssuesToProductionForJWIn:
                    str = "MIPJI";
                    break;
                case (int)MenuItemId.MaterialReceiptsFromProductionForJWIn:
                    str = "MRPJI";
                    break;
                case (int)MenuItemId.MaterialReturnToJobwork:
                    str = "MRTJW";
                    break;
                case (int)MenuItemId.DeliveryNoteJBIn:
                    str = "DNJI";
                    break;
                case (int)MenuItemId.JobworkInvoice:
                    str = "IJI";
                    break;
                case (int)MenuItemId.CloseJobworkPlanningIn:
                    str = "CJPI";
                    break;
                // The form, service tax and delivery cases give FFR, FFI, STP, PDS and GRAD.
                case (int)MenuItemId.FFormReceiptsUC:
                    str = "FFR";
                    break;
                case (int)MenuItemId.FFormIssuesUC:
                    str = "FFI";
                    break;
                case (int)MenuItemId.SeviceTaxPaymentsUC:
                    str = "STP";
                    break;
                case (int)MenuItemId.ProductionDeliveriesNewUC:
                    str = "PDS";
                    break;
                case (int)MenuItemId.GoodsReturnedAgainestDeliveryUC:
                    str = "GRAD";
                    break;
                // Returns the mixed-case word Leave rather than an upper-case code.
                case (int)MenuItemId.Payroll_ProcessLeaveApplications:
                    str = "Leave";
                    break;
                // The luggage and cloak room cases give LBK, LD, CRB and CRD.
                case (int)MenuItemId.LuggageBooking:
                    str = "LBK";
                    break;
                case (int)MenuItemId.LuggageDelivery:
                    str = "LD";
                    break;
                case (int)MenuItemId.CloakRoomAndLockerBookings:
                    str = "CRB";
                    break;
                case (int)MenuItemId.CloakRoomAndLockerDeliveries:
                    str = "CRD";
                    break;
                // FinancialYearEnd gets FYE. BonusPoints reuses BP from BankPayments, and the hall
                // cases give HI and HO.
                case (int)MenuItemId.FinancialYearEnd:
                    str = "FYE";
                    break;
                case (int)MenuItemId.BonusPoints:
                    str = "BP";
                    break;
                case (int)MenuItemId.HallIn:
                    str = "HI";
                    break;
                case (int)MenuItemId.HallOut:
                    str = "HO";
                    break;
                // The jewellery cases all start with J (JOS, JSH, JPV, JST, JSO, JSI, JSR, JPR,
                // JOG).
                case (int)MenuItemId.JewelleryOpeningStock:
                    str = "JOS";
                    break;
                case (int)MenuItemId.JewelleryShortages:
                    str = "JSH";
                    break;
                case (int)MenuItemId.JewelleryPurchaseVouchers:
                    str = "JPV";
                    break;
                case (int)MenuItemId.JewelleryStockTransfer:
                    str = "JST";
                    break;
                case (int)MenuItemId.JewellerySalesOrders:
                    str = "JSO";
                    break;
                case (int)MenuItemId.JewellerySalesInvoices:
                    str = "JSI";
                    break;
                case (int)MenuItemId.JewellerySalesReturns:
                    str = "JSR";
                    break;
                case (int)MenuItemId.JewelleryPurchaseReturns:
                    str = "JPR";
                    break;
                case (int)MenuItemId.JewelleryOldGoldCreditVoucher:
                    str = "JOG";
                    break;
                // LoyalityOpeningBalance gets LOB, the last mapping before the switch ends without
                // a default branch.
                case (int)MenuItemId.LoyalityOpeningBalance:
                    str = "LOB";
                    break;
            }
            // Holds either the matched prefix or the initial empty string; no id yields null.
            return str;
        }
    }
}
