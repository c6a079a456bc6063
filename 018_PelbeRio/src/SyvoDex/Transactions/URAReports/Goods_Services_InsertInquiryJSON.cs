/*
 * Data classes for the goods inquiry reply, which the screen deserializes with Json.NET.
 * GoodsSer_InqData wraps a records list, and each GoodsServicesInquiryData holds fifteen string
 * values behind lower-case public properties. Those property names are the same strings as the H1
 * column names in GoodsServicesInquiryDesign.
 */
using System.Collections.Generic;

namespace SyvoDex.Transactions.URAReports
{
    /// <summary>
    /// Each backing field starts as string.Empty, so a property missing from the reply JSON reads
    /// as empty rather than null. An explicit JSON null still sets it to null. All values,
    /// including stock, taxRate and unitPrice, are kept as text, and nothing here parses them.
    /// </summary>
    public class GoodsServicesInquiryData
    {
        #region -> Properties <-
        public string commodityCategoryCode
        {
            get { return CommodityCategoryCode; }
            set { CommodityCategoryCode = value; }
        }

        public string commodityCategoryName
        {
            get { return CommodityCategoryName; }
            set { CommodityCategoryName = value; }
        }

        public string currency
        {
            get { return Currency; }
            set { Currency = value; }
        }

        public string exclusion
        {
            get { return Exclusion; }
            set { Exclusion = value; }
        }

        public string goodsCode
        {
            get { return GoodsCode; }
            set { GoodsCode = value; }
        }

        public string goodsName
        {
            get { return GoodsName; }
            set { GoodsName = value; }
        }

        public string goodsTypeCode
        {
            get { return GoodsTypeCode; }
            set { GoodsTypeCode = value; }
        }

        public string haveExciseTax
        {
            get { return HaveExciseTax; }
            set { HaveExciseTax = value; }
        }

        public string id
        {
            get { return Id; }
            set { Id = value; }
        }

        public string measureUnit
        {
            get { return MeasureUnit; }
            set { MeasureUnit = value; }
        }

        public string remarks
        {
            get { return Remarks; }
            set { Remarks = value; }
        }

        public string stock
        {
            get { return Stock; }
            set { Stock = value; }
        }

        public string stockPrewarning
        {
            get { return StockPrewarning; }
            set { StockPrewarning = value; }
        }

        public string taxRate
        {
            get { return TaxRate; }
            set { TaxRate = value; }
        }

        public string unitPrice
        {
            get { return UnitPrice; }
            set { UnitPrice = value; }
        }
        #endregion -> Properties <-

        #region -> Variables <-
        /// <summary>
        /// These private PascalCase fields are reached only through the lower-case public
        /// properties above.
        /// </summary>
        private string CommodityCategoryCode = string.Empty;
        private string CommodityCategoryName = string.Empty;
        private string Currency = string.Empty;
        private string Exclusion = string.Empty;
        private string GoodsCode = string.Empty;
        private string GoodsName = string.Empty;
        private string GoodsTypeCode = string.Empty;
        private string HaveExciseTax = string.Empty;
        private string Id = string.Empty;
        private string MeasureUnit = string.Empty;
        private string Remarks = string.Empty;
        private string Stock = string.Empty;
        private string StockPrewarning = string.Empty;
        private string TaxRate = string.Empty;
        private string UnitPrice = string.Empty;
        #endregion -> Variables <-
    }

    /// <summary>
    /// Matches a reply object that carries a records array; the screen uses only the first entry.
    /// </summary>
    public class GoodsSer_InqData
    {
        #region -> Properties <-
        public List<GoodsServicesInquiryData> records
        {
            get { return Records; }
            set { Records = value; }
        }
        #endregion -> Properties <-

        #region -> Variables <-
        /// <summary>
        /// Starts as an empty list, so a reply with no records key gives Count 0. A reply whose
        /// records value is null replaces the list with null, and the screen checks records for
        /// null before reading Count.
        /// </summary>
        List<GoodsServicesInquiryData> Records = new List<GoodsServicesInquiryData>();
        #endregion -> Variables <-
    }
}
