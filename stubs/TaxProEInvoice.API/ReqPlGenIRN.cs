// Stand-in for the e-invoice client's "generate IRN" request: the invoice blocks that the callers fill and
// serialize to JSON (transaction, document, seller, buyer, items, values, dispatch, ship-to, e-way bill).
using System.Collections.Generic;

namespace TaxProEInvoice.API
{
    public class ReqPlGenIRN
    {
        public string Version { get; set; }

        public TranDetails TranDtls { get; set; }

        public DocSetails DocDtls { get; set; }

        public SellerDetails SellerDtls { get; set; }

        public BuyerDetails BuyerDtls { get; set; }

        public DispatchedDetails DispDtls { get; set; }

        public ShippedDetails ShipDtls { get; set; }

        public List<ItmList> ItemList { get; set; }

        public ValDetails ValDtls { get; set; }

        public EwbDetails EwbDtls { get; set; }

        /// <summary>The callers send no additional documents, references or export block (always null).</summary>
        public object AddlDocDtls { get; set; }

        public object RefDtls { get; set; }

        public object ExpDtls { get; set; }

        public class TranDetails
        {
            public string TaxSch { get; set; }

            public string SupTyp { get; set; }

            public string RegRev { get; set; }

            public string EcmGstin { get; set; }

            public string IgstOnIntra { get; set; }
        }

        public class DocSetails
        {
            public string Typ { get; set; }

            public string No { get; set; }

            public string Dt { get; set; }
        }

        public class SellerDetails
        {
            public string Gstin { get; set; }

            public string LglNm { get; set; }

            public string TrdNm { get; set; }

            public string Addr1 { get; set; }

            public string Addr2 { get; set; }

            public string Loc { get; set; }

            public int Pin { get; set; }

            public string Stcd { get; set; }

            public string Ph { get; set; }

            public string Em { get; set; }
        }

        public class BuyerDetails
        {
            public string Gstin { get; set; }

            public string LglNm { get; set; }

            public string TrdNm { get; set; }

            public string Pos { get; set; }

            public string Addr1 { get; set; }

            public string Addr2 { get; set; }

            public string Loc { get; set; }

            public int Pin { get; set; }

            public string Stcd { get; set; }

            public string Ph { get; set; }

            public string Em { get; set; }
        }

        public class DispatchedDetails
        {
            public string Nm { get; set; }

            public string Addr1 { get; set; }

            public string Addr2 { get; set; }

            public string Loc { get; set; }

            public int Pin { get; set; }

            public string Stcd { get; set; }
        }

        public class ShippedDetails
        {
            public string Gstin { get; set; }

            public string LglNm { get; set; }

            public string TrdNm { get; set; }

            public string Addr1 { get; set; }

            public string Addr2 { get; set; }

            public string Loc { get; set; }

            public int Pin { get; set; }

            public string Stcd { get; set; }
        }

        public class ItmList
        {
            public string SlNo { get; set; }

            public string IsServc { get; set; }

            public string PrdDesc { get; set; }

            public string HsnCd { get; set; }

            public string Barcde { get; set; }

            public double Qty { get; set; }

            public double FreeQty { get; set; }

            public string Unit { get; set; }

            public double UnitPrice { get; set; }

            public double TotAmt { get; set; }

            public double Discount { get; set; }

            public double PreTaxVal { get; set; }

            public double AssAmt { get; set; }

            public double GstRt { get; set; }

            public double IgstAmt { get; set; }

            public double CgstAmt { get; set; }

            public double SgstAmt { get; set; }

            public double CesRt { get; set; }

            public double CesAmt { get; set; }

            public double CesNonAdvlAmt { get; set; }

            public double StateCesRt { get; set; }

            public double StateCesAmt { get; set; }

            public double StateCesNonAdvlAmt { get; set; }

            public double OthChrg { get; set; }

            public double TotItemVal { get; set; }
        }

        /// <summary>Invoice totals; the callers add them up as nullable values.</summary>
        public class ValDetails
        {
            public double? AssVal { get; set; }

            public double? CgstVal { get; set; }

            public double? SgstVal { get; set; }

            public double? IgstVal { get; set; }

            public double? CesVal { get; set; }

            public double? StCesVal { get; set; }

            public double? Discount { get; set; }

            public double? OthChrg { get; set; }

            public double? RndOffAmt { get; set; }

            public double? TotInvVal { get; set; }
        }

        public class EwbDetails
        {
            public string TransId { get; set; }

            public string TransName { get; set; }

            public string TransMode { get; set; }

            public int Distance { get; set; }

            public string TransDocNo { get; set; }

            public string TransDocDt { get; set; }

            public string VehNo { get; set; }

            public string VehType { get; set; }
        }
    }
}
