using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Scheme checks shared by the discount, quantity-based and combo scheme passes. The screens
    /// keep product, barcode and quantity under different body column names, so the callers pass
    /// the names of the columns they use.
    /// </summary>
    public partial struct ERPSIBarcodeAddingProcess
    {
        /// <summary>
        /// The scheme elements of a scheme document: the elements two levels below the root
        /// (root, offer, scheme), the same depth ApplyComboSchemes walks. Each holds the
        /// SelectAll and SchemeProType attributes, and its children are the scheme lines and
        /// BranchData elements.
        /// </summary>
        public List<XElement> GetFinalList(XElement schemesXml)
        {
            if (schemesXml == null)
                return new List<XElement>();
            return schemesXml.Elements().Elements().Where(x => x.HasElements).ToList();
        }

        /// <summary>
        /// True when the scheme is given for the branch: the line itself carries that BranchId,
        /// or a BranchData element of the scheme lists it.
        /// </summary>
        public bool BranchValidationForSchemesAndOffers(XElement schemeEle, XElement lineEle, long branchId)
        {
            string branch = branchId.ToString();
            if (lineEle != null && lineEle.Attribute("BranchId") != null && lineEle.Attribute("BranchId").Value.Equals(branch))
                return true;
            return schemeEle != null && schemeEle.Elements("BranchData").Any(x => x.Attribute("BranchId") != null && x.Attribute("BranchId").Value.Equals(branch));
        }

        /// <summary>
        /// A line that is barcode-wise (IsBarcodeWise "1") holds only for a row whose barcode
        /// column equals its EANCode, ignoring case; any other line holds for every row.
        /// </summary>
        public bool ValidationToCheckIsBarcodeWiseSchemes(XElement lineEle, FTransDynamicData rowData, string barcodeColumn)
        {
            if (lineEle.Attribute("IsBarcodeWise") != null && lineEle.Attribute("IsBarcodeWise").Value == "1")
            {
                string eanCode = lineEle.Attribute("EANCode") != null ? lineEle.Attribute("EANCode").Value : string.Empty;
                return (rowData.GetStringTValue(barcodeColumn) ?? string.Empty).ToLower().Equals(eanCode.ToLower());
            }
            return true;
        }

        /// <summary>
        /// The quantity on the bill that counts toward a quantity-based scheme line: the sum of
        /// quantity less GivenFreeQty over the rows of its product (and of its EANCode when the
        /// line is barcode-wise). Also gives back the barcode and whether the line is barcode-wise.
        /// </summary>
        public decimal GetAvailbleQtyForQtyBaseScheme(ObservableCollection<FTransDynamicData> _bodyDataSource, XElement lineEle, out string barcode, out bool isBarcodeWise, string productColumn, string barcodeColumn, string qtyColumn)
        {
            barcode = string.Empty;
            isBarcodeWise = false;
            long productId = Convert.ToInt64(lineEle.Attribute("ProductId").Value);
            if (lineEle.Attribute("IsBarcodeWise") != null && lineEle.Attribute("IsBarcodeWise").Value == "1")
            {
                isBarcodeWise = true;
                barcode = lineEle.Attribute("EANCode") != null ? lineEle.Attribute("EANCode").Value : string.Empty;
            }
            string eanCode = barcode.ToLower();
            bool byBarcode = isBarcodeWise;
            return _bodyDataSource.Where(x => x.GetCMDTValue(productColumn) != null && x.GetCMDTValue(productColumn).Id.Equals(productId)
                                              && (!byBarcode || (x.GetStringTValue(barcodeColumn) ?? string.Empty).ToLower().Equals(eanCode)))
                                  .Sum(x => x.GetDecimalTValue(qtyColumn) - x.GetDecimalTValue("GivenFreeQty"));
        }
    }
}
