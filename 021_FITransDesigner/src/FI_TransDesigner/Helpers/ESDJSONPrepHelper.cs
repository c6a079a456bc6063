/*
 * Builds the JSON text sent to the fiscal device by joining strings. GetStatus returns a complete
 * object. GetHeaderScript returns the opening of an invoice object. PrepareBodyScript returns the
 * members of one line item without braces, so a caller has to wrap and join these pieces. Every
 * member is written through GetScript, which decides whether a value is written as a number, a
 * bare boolean or an escaped quoted string. The struct has no fields, so each call depends only on
 * its arguments plus the session user name.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_TransDesigner.Helpers
{

    /// <summary>
    /// Builds JSON text by hand, escaping quotes and backslashes in quoted text values.
    /// </summary>
    public struct ESDJSONPrepHelper
    {

        #region v2.1.0 Tax Region updater

        #region Get JSON Region

        /// <summary>
        /// Returns a closed object with four quoted members; only the last member lacks a trailing
        /// comma.
        /// </summary>
        public string GetStatus(ESDJSNData data)
        {
            string json = string.Empty;

            #region json script prep

            json += "{" + Environment.NewLine;
            json += GetScript("PosSerialNumber", data.PosSerialNumber) + "," + Environment.NewLine;
            json += GetScript("PosVendor", data.PosVendor) + "," + Environment.NewLine;
            json += GetScript("PosModel", data.PosModel) + "," + Environment.NewLine;
            json += GetScript("PosSoftVersion", data.PosSoftVersion) + "" + Environment.NewLine;
            json += "}";

            #endregion

            return json;
        }

        /// <summary>
        /// Every argument is a string apart from Date. The values flagged numeric are written
        /// without quotes, so they must already be numeric text.
        /// </summary>
        public string GetHeaderScript
        (
          DateTime Date
          , string Customer
          , string PosVendor
          , string PosSerialNumber
          , string PosModel
          , string PosSoftVersion
          , string transactionType
          , string paymentMode
          , string saleType
          , string LocalPurchaseOrder
          , string BTPIN
          , string BTaxAccName
          , string BAddress
          , string MobileNo
          , string OriginalInvoiceCode
          , string OriginalInvoiceNumber
          , string Currency
          , string ConversionRate
          , string remarks
       )
        {
            string header = string.Empty;
            // For example, 5 March 2024 at 14:07:09 becomes "20240305140709".
            var d = Date.ToString("yyyyMMddHHmmss");
            #region jsonscript

            header += "{" + Environment.NewLine;
            header += GetScript("PosVendor", PosVendor) + "," + Environment.NewLine;
            header += GetScript("PosSerialNumber", PosSerialNumber) + "," + Environment.NewLine;
            header += GetScript("PosModel", PosModel) + "," + Environment.NewLine;
            header += GetScript("PosSoftVersion", PosSoftVersion) + "," + Environment.NewLine;
            header += GetScript("IssueTime", d) + "," + Environment.NewLine;
            // These three, like Conversion-Rate, are on GetScript's exclusion list, so their text
            // is copied as given, e.g. "1" stays 1 rather than 1.00.
            header += GetScript("TransactionType", transactionType, true) + "," + Environment.NewLine;
            header += GetScript("PaymentMode", paymentMode, true) + "," + Environment.NewLine;
            header += GetScript("SaleType", saleType, true) + "," + Environment.NewLine;
            header += GetScript("LocalPurchaseOrder", LocalPurchaseOrder) + "," + Environment.NewLine;
            // The cashier comes from the logged-in session, not from an argument.
            header += GetScript("Cashier", LoginUserSessionForDataLib._userName) + "," + Environment.NewLine;
            header += GetScript("BuyerTPIN", BTPIN) + "," + Environment.NewLine;
            header += GetScript("BuyerName", Customer) + "," + Environment.NewLine;
            header += GetScript("BuyerTaxAccountName", BTaxAccName) + "," + Environment.NewLine;
            header += GetScript("BuyerAddress", BAddress) + "," + Environment.NewLine;
            header += GetScript("BuyerTel", MobileNo) + "," + Environment.NewLine;
            header += GetScript("OriginalInvoiceCode", OriginalInvoiceCode) + "," + Environment.NewLine;
            header += GetScript("OriginalInvoiceNumber", OriginalInvoiceNumber) + "," + Environment.NewLine;
            header += GetScript("Currency-Type", Currency) + "," + Environment.NewLine;
            header += GetScript("Conversion-Rate", ConversionRate, true) + "," + Environment.NewLine;
            // The text is left open. It starts with a brace but ends with a comma after Memo and
            // no closing brace, so it forms valid JSON only once more members and a closing brace
            // are appended.
            header += GetScript("Memo", remarks) + "," + Environment.NewLine;
            #endregion
            return header;
        }

        /// <summary>
        /// Emits one item's members, each on its own line, with no enclosing braces. Money and
        /// quantity values are rounded to two decimals by GetScript, and ItemId keeps its integer
        /// form.
        /// </summary>
        public string PrepareBodyScript(int rno, string productName, string barcode, decimal qty, decimal unitPrice, decimal discount, string taxLable, decimal totalAmt, bool inclusive,decimal rrp,decimal exchangeRate)
        {
            // RRP is kept only for tax label "b", in any letter case; every other label sends
            // 0.00.
            if(!taxLable.ToLower().Equals("b"))
            rrp = 0;            

            return GetScript("ItemId", rno.ToString(), true) + "," + Environment.NewLine
            + GetScript("Description", productName) + "," + Environment.NewLine
            + GetScript("Barcode", barcode) + "," + Environment.NewLine
            + GetScript("Quantity", qty.ToString(), true) + "," + Environment.NewLine
            + GetScript("UnitPrice", unitPrice.ToString(), true) + "," + Environment.NewLine
            + GetScript("Discount", discount.ToString(), true) + "," + Environment.NewLine
            + ScriptForTaxLables("TaxLabels", taxLable) + "," + Environment.NewLine
            + GetScript("TotalAmount", totalAmt.ToString(),true) + ","+ Environment.NewLine
            + GetScript("isTaxInclusive", inclusive.ToString()) + "," + Environment.NewLine
            + GetScript("RRP", rrp.ToString(),true) + "" + Environment.NewLine;
        }

        #endregion

        #region Prepare JSON Script

        /// <summary>
        /// Renders one "name":value pair. With isNum set, text that parses as a decimal is written
        /// unquoted and rounded to two places unless the attribute is listed below. Text that does
        /// not parse is written unquoted as it stands.
        /// </summary>
        private string GetScript(string attribute, string value, bool isNum = false)
        {

            if (isNum)
            {
                decimal valueNum;
                bool canConvert = decimal.TryParse(value, out valueNum);

                // These attributes keep the caller's own text even when it parses, e.g. ItemId "3"
                // stays 3.
                if (canConvert && attribute != "TransactionType" && attribute != "SaleType"
                    && attribute != "PaymentMode" && attribute != "ItemId" &&
                    attribute != "sale-type" && attribute != "no" && attribute != "invoicing-time" &&
                    attribute != "Conversion-Rate")
                {
                    // Examples: "2.5" becomes 2.50 and "1" becomes 1.00. Parsing and formatting
                    // both use the current culture.
                    value = valueNum.ToString("0.00");
                    return "\"" + attribute + "\":" + value;
                }
                else
                {
                    return "\"" + attribute + "\":" + value;
                }
            }
            else
            {
                // Exactly "True" or "False", as produced by bool.ToString(), becomes a bare JSON
                // boolean; other casings stay quoted strings.
                if (value == "True")
                {
                    value = "true";
                    return "\"" + attribute + "\":" + value;
                }
                else if (value == "False")
                {
                    value = "false";
                    return "\"" + attribute + "\":" + value;
                }
                // Backslashes are doubled before quotes are escaped, so the backslash added for a
                // quote is not doubled again. For example, a"b becomes "a\"b", and null becomes
                // "".
                return "\"" + attribute + "\":\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            }
        }

        /// <summary>
        /// Multiplies by the rate; for example, 10 at rate 2.5 gives 25.
        /// </summary>
        private decimal GetValueInCC(decimal value, decimal exchangerate)
        {
            return value * exchangerate;
        }

        /// <summary>
        /// Wraps the single label in a one-element array, e.g. "TaxLabels":["A"]. The label is
        /// placed inside quotes as it stands.
        /// </summary>
        private string ScriptForTaxLables(string attribute, string taxLable)
        {
            return "\"" + attribute + "\":[" + Environment.NewLine + "\"" + taxLable + "\"" + Environment.NewLine + "]";
        }
        #endregion

        #endregion
    }
}
