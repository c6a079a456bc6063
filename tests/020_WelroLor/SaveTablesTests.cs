/*
 * Checks which tables and columns the save inserts into for two real designs' column lists. The
 * test fills a header row and one grid row with the value 1 under every column name and runs
 * HeaderQueryPreparation and BodyQueryPreparation for transaction 15. It then keeps only the
 * "Insert into dbo.Table(columns)" part of each statement. Values are not compared, so the test
 * pins down table names, column names, column order and statement order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::TellaDex.Helpers;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;
using Fin = global::GalveFen.Transactions;

namespace Tests.WelroLor
{
    /// <summary>
    /// The save's inserts of a voucher (HeaderQueryPreparation and BodyQueryPreparation): one a
    /// table its columns name (TableName), each value under its column's TableColumnName. The
    /// columns are those of the real designs that name a table (RGFPVDesign and
    /// FinERPBankPaymentsDesign with no options on, in their order; the save skips the others),
    /// with a value in every one; only the tables and columns each insert names are compared.
    /// </summary>
    public class SaveTablesTests
    {
        /// <summary>
        /// The expected lists show that header inserts come before grid inserts, and that within
        /// the header the tables are ordered by where their first column appears in the list.
        /// </summary>
        [Fact]
        public void A_CYRAREL_purchase_and_a_bank_payment_insert_only_into_script_tables_under_their_script_columns()
        {
            // Header column lists come from several header addresses (H2, H3 and H0) and all feed
            // the same header row.
            var purchaseHeader = new List<TransColumnPropertiesData>
            {
                new FIDate(0, "H2").colData, new FIBranch(0, "H2").colData, new CYRARELLocation(0, "H2").colData, new CYRARELStorageBin(0, "H2").colData,
                new FIAccount(0, "H2", true, (int)MstTypeGroups.SundryCreditors).colData, new FIContraAccount(0, "H2", true, "Purchase A/C", (int)MstTypeGroups.PurchaseAccount).colData,
                new FICGSTInAccount(0, "H2").colData, new FISGSTInAccount(0, "H2").colData, new FIIGSTInAccount(0, "H2").colData, new FIRoundoffAccount(0, "H2").colData,
                new FITaxClass(0, "H2").colData, new CYRARELPriceList(0, "H2").colData, new CYRARELBarcodePolicy(0, "H2").colData, new FIVoucherType(0, "H2").colData,
                new FIExecutive(0, "H2").colData, new FIRefBillNo(0, "H2").colData, new FIRefBillDate(0, "H2").colData, new FIRemarks(0, "H2").colData,
                new FIBVBfrRoundoff(0, "H3").colData, new FIRoundoffType(0, "H3").colData, new FIRoundoff(0, "H3").colData, new FIInclusive(0, "H0").colData,
                new CYRARELIneligibleITC(0, "H0").colData,
            };
            // A single grid's columns are spread across three tables: the products table,
            // CYRARELProducts with just MB, and the landed cost table.
            var purchaseGrid = new List<TransColumnPropertiesData>
            {
                new FENLATROProduct(0, "B1").colData, new CYRARELUnitId(0, "B1").colData, new RGFCF(0, "B1").colData, new FENLATROQty(0, "B1").colData,
                new CYRARELQtyInBU(0, "B1").colData, new CYRARELIsBarcodeUnique(0, "B1").colData, new FENLATRORateInBU(0, "B1").colData, new FENLATRORate(0, "B1").colData,
                new CYRARELGross(0, "B1").colData, new FENLATRODiscRate(0, "B1").colData, new FENLATRODisc(0, "B1").colData, new FENLATROAddlDiscRate(0, "B1").colData,
                new FENLATROAddlDisc(0, "B1").colData, new RGFFIMRP(0, "B1").colData, new RGFGMD(0, "B1").colData, new RGFFIAV(0, "B1").colData,
                new RGFFICGSTRate(0, "B1").colData, new RGFCGST(0, "B1").colData, new RGFFISGSTRate(0, "B1").colData, new RGFSGST(0, "B1").colData,
                new RGFFIIGSTRate(0, "B1").colData, new RGFIGST(0, "B1").colData, new CYRARELNet(0, "B1").colData, new RGFLWC(0, "B1").colData,
                new RGFLC(0, "B1").colData, new RGFLCPU(0, "B1").colData, new RGFLCPBU(0, "B1").colData, new FENLATROBarcodes(0, "B1").colData,
                new FENLATRONarration(0, "B1").colData, new RGFBStorageBin(0, "B1", FDataTypes.Combo.ToString(), false).colData,
            };
            // FIInclusive is listed first here, so FSecHeader's insert comes before FHeader's, the
            // opposite of the purchase order.
            var paymentHeader = new List<TransColumnPropertiesData>
            {
                new FIInclusive(0, "HBP").colData, new FIDate(0, "Header").colData, new FIBranch(0, "Header").colData,
                new Fin.FinAcc(0, "Header", (int)MstTypeGroups.BankAccounts, "Bank A/C").colData, new FIRoundoffAccount(0, "Header").colData,
                new FICGSTOutAccount(0, "Header").colData, new FISGSTOutAccount(0, "Header").colData, new FIIGSTOutAccount(0, "Header").colData,
                new Fin.ValmeLinClass(0, "Header").colData, new FIVoucherType(0, "Header").colData, new FIExecutive(0, "Header").colData,
                new FIRefBillNo(0, "Header").colData, new FIRefBillDate(0, "Header").colData, new FIRemarks(0, "Header").colData,
                new FIBVBfrRoundoff(0, "H0").colData, new FIRoundoffType(0, "H0").colData, new FIRoundoff(0, "H0").colData,
            };
            // The payment's grid columns all go to one FAccounts insert.
            var paymentGrid = new List<TransColumnPropertiesData>
            {
                new Fin.FinBAccount(0, "B1", true, "Bank A/C", (int)MstTypeGroups.BankAccounts).colData, new Fin.FinBContraAccount(0, "B1").colData,
                new Fin.FinSubLedgerId(0, "B1").colData, new Fin.FinAmountCr(0, "B1").colData, new Fin.FinAV(0, "B1").colData,
                new Fin.FinCGSTRate(0, "B1").colData, new Fin.FinCGST(0, "B1").colData, new Fin.FinSGSTRate(0, "B1").colData, new Fin.FinSGST(0, "B1").colData,
                new Fin.FinIGSTRate(0, "B1").colData, new Fin.FinIGST(0, "B1").colData, new Fin.FinNet(0, "B1").colData,
                new Fin.FinInstrumentType(0, "B1", true).colData, new Fin.FinInstrumentNo(0, "B1", false).colData, new Fin.FinInstrumentDate(0, "B1", false).colData,
                new Fin.FinInstrumentDetails(0, "B1", true).colData, new Fin.FinBChargesAccount(0, "B1", true).colData, new Fin.FinCharges(0, "B1", true).colData,
                new Fin.FinNarration(0, "B1").colData,
            };

            // The purchase header has FHeader with ContraAccId, CYRARELHeader, FSecHeader and the
            // ineligible ITC table. Grid tables add RNo after TransId.
            Assert.Equal(new[]
            {
                "FHeader(TransId,Date,BranchId,AccountId,ContraAccId,TaxClassId,VoucherTypeId,ExecutiveId,RefBillNo,RefBillDate,Remarks)",
                "CYRARELHeader(TransId,LocationId,BinId,PriceListId,BarcodePolicyId)",
                "FSecHeader(TransId,CGSTAccId,SGSTAccId,IGSTAccId,RoundoffAccId,BVBfrRoundoff,RoundoffTypeId,RoundoffAmt,Inclusive)",
                "FI_Trans_FIneligibleITC(TransId,IneligibleITC)",
                "FI_Trans_CYRAREL_Products(TransId,RNo,ProductId,UnitId,CF,Qty,QtyInBU,RateInBU,Rate,Gross,DiscRate,Disc,AddlDiscRate,AddlDisc,MRP,GMD,AV,CGSTRate,CGST,SGSTRate,SGST,IGSTRate,IGST,Net,Barcodes,Narration,BinId)",
                "CYRARELProducts(TransId,RNo,MB)",
                "FI_Trans_CYRAREL_LandedCost(TransId,RNo,LWC,LC,LCPU,LCPBU)",
            }, Inserts(purchaseHeader, purchaseGrid));
            // The payment's FHeader has no ContraAccId column, and FSecHeader lists its columns in
            // the order the columns appear here.
            Assert.Equal(new[]
            {
                "FSecHeader(TransId,Inclusive,RoundoffAccId,CGSTAccId,SGSTAccId,IGSTAccId,BVBfrRoundoff,RoundoffTypeId,RoundoffAmt)",
                "FHeader(TransId,Date,BranchId,AccountId,TaxClassId,VoucherTypeId,ExecutiveId,RefBillNo,RefBillDate,Remarks)",
                "FAccounts(TransId,RNo,AccountId,ContraAccountId,SubLedgerId,Amount,AV,CGSTRate,CGST,SGSTRate,SGST,IGSTRate,IGST,Net,InstrumentType,InstrumentNo,InstrumentDate,InstrumentDetails,ChargesAccountId,Charges,Narration)",
            }, Inserts(paymentHeader, paymentGrid));
        }

        /// <summary>
        /// The table and columns of each insert the save builds for a voucher with these header and
        /// grid columns and a value (1) in each of them, on one grid row.
        /// </summary>
        private static IEnumerable<string> Inserts(List<TransColumnPropertiesData> header, List<TransColumnPropertiesData> grid)
        {
            // Every distinct column name gets the Int value 1, so a name shared by two columns is
            // added only once. LTRNo is appended to every row as well.
            FTransDynamicData Filled(List<TransColumnPropertiesData> columns) =>
                Row(columns.Select(c => c.ColumnName).Distinct().Select(name => (name, "Int", (object)1)).Append((FCols.LTRNo.ToString(), "Int", 1)).ToArray());
            // The header columns are given both as HeaderColsList and as the filled header row;
            // the grid gets its column list and one filled row.
            var voucher = default(FTransFeaturesData) with
            {
                HeaderColsList = header,
                _headerData = Filled(header),
                BfdList = new List<BFD> { Grid("B1", grid, Filled(grid)) }
            };
            var queries = new LandevelQueryHelper();
            // The two methods take the transaction id and the voucher in opposite argument order;
            // both use 15.
            string inserts = queries.HeaderQueryPreparation(voucher, 15) + queries.BodyQueryPreparation(15, voucher);
            // The regex captures the table name and the parenthesised column list after "dbo.", so
            // it stops at the first ")" and never reaches the Values part.
            return Regex.Matches(inserts, @"Insert into dbo\.(\w+\([^)]*\))").Cast<Match>().Select(m => m.Groups[1].Value);
        }
    }
}
