/*
 * Builds the JSON request text for a sales invoice or a sales return by string concatenation,
 * using a transaction's header data and the rows of its Entry_T grid. Each public Get method
 * writes the header object through GetHeaderScript. It then reads the grid rows through
 * LandevelDesignerHelper.GetBFD and FIDevExpHelper.GetBodyDataSource and appends one item object
 * per row through PrepareBodyScript. GetScript formats every single field as a rounded number, a
 * raw number, a JSON boolean or an escaped string. Both Get methods also write an InvoiceSaleType
 * entry into the header data they read.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FI_TransDesigner.VEFD
{
    public class VEFDJSONPreparation
    {

        /// <summary>
        /// Returns the full request text; when the grid has no rows it returns only the header
        /// part, which ends in a comma and has no closing brace.
        /// </summary>
        public string GetVEFDJSONScriptForSalesInvoice(int transactionType, VEFDConstantData vefdSettings, FTransFeaturesData configData)
        {
            string script = string.Empty;
            string saleType = string.Empty;
            FTransDynamicData header = configData._headerData;
            // Export invoices get SaleType.Ex and all others SaleType.In, sent as the enum's
            // integer text; the same choice is stored in the header as InvoiceSaleType with the
            // enum's description.
            if (header.GetBooleanTValue(FCols.IsExport.ToString()))
            {
                saleType = Convert.ToInt32((SaleType.Ex)).ToString();
                configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.CMID.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.Ex));
            }
            else
            {
                saleType = Convert.ToInt32((SaleType.In)).ToString();
                configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.CMID.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.In));
            }
            string payMode = string.Empty;
            CommonMstData paymentmode = configData._headerData.GetCMDTValue("PaymentMode");
            // Payment mode id 10 is replaced by the integer of PaymentMode.Cash; any other id is
            // sent as it stands.
            if (paymentmode.Id == 10)
            {
                payMode = Convert.ToInt32(PaymentMode.Cash).ToString();
            }
            else
            {
                payMode = paymentmode.Id.ToString();
            }
            decimal ExchangeRate = configData._headerData.GetDecimalTValue("ExchangeRate");
            // A missing or zero rate becomes 1. It is then sent as text with two decimals, e.g.
            // 1.00, which GetScript prints unquoted and unchanged.
            if(ExchangeRate == 0)
            {
                ExchangeRate = 1;
            }
            // The invoice header gets an empty original invoice code and number, and the narration
            // as its memo.
            script = script + GetHeaderScript(vefdSettings.Terminal_Id, configData._headerData.GetCMDTValue(FCols.Party.ToString()).Name, vefdSettings.posVendor, vefdSettings.posSerial_Number, transactionType.ToString(), payMode, saleType, configData._headerData.GetStringTValue(FCols.RefTransCode.ToString()), configData._headerData.GetStringTValue("PartyTPIN"), configData._headerData.GetStringTValue("PartyDescription"), configData._headerData.GetStringTValue("PartyAddress1"), configData._headerData.GetStringTValue("PartyMobileNo"), string.Empty, string.Empty, configData._headerData.GetCMDTValue("Currency").Name, ExchangeRate.ToString("0.00"), configData._headerData.GetStringTValue(FCols.Narration.ToString()));
            LandevelDesignerHelper landevel = new LandevelDesignerHelper();
            var etValues = landevel.GetBFD(FTabs.Entry_T.ToString(), configData);
            {
                List<FTransDynamicData> dataSource = new FIDevExpHelper().GetBodyDataSource(etValues).ToList();
                if (dataSource != null && dataSource.Count > 0)
                {
                    var tagName = "Items";
                    var jsontagName = "\"" + tagName + "\"";
                    script += jsontagName + ": [" + Environment.NewLine;
                    for (int rowIndex = 0; rowIndex < dataSource.Count; rowIndex++)
                    {
                        var rno = rowIndex + 1;
                        // Per-unit amount, e.g. Amount 150 over Quantity 3 gives 50; a zero
                        // quantity makes this decimal division throw DivideByZeroException.
                        var totalAmt = (dataSource[rowIndex].GetDecimalTValue(FCols.Amount.ToString()) / dataSource[rowIndex].GetDecimalTValue(FCols.Quantity.ToString()));
                        decimal unitPrice;
                        if (configData._headerData.GetBooleanTValue(FCols.IsVATInclusive.ToString()))
                        {
                            unitPrice = dataSource[rowIndex].GetDecimalTValue(FCols.ExAmount.ToString());
                        }
                        else
                        {
                            unitPrice = dataSource[rowIndex].GetDecimalTValue(FCols.Amount.ToString());
                        }

                        script += "{" + Environment.NewLine;
                        // Arguments go by position: the per-unit amount lands in
                        // PrepareBodyScript's unitPrice parameter and the ExAmount or Amount
                        // chosen above in its totalAmt parameter, so they print as UnitPrice and
                        // TotalAmount.
                        script = script + PrepareBodyScript(rno, dataSource[rowIndex].GetCMDTValue(FCols.Product.ToString()).Name, dataSource[rowIndex].GetCMDTValue(FCols.Product.ToString()).Code, 
                            dataSource[rowIndex].GetDecimalTValue(FCols.Quantity.ToString()), totalAmt, dataSource[rowIndex].GetDecimalTValue(FCols.Disc.ToString()), 
                            dataSource[rowIndex].GetStringTValue("TaxLabel"), unitPrice, configData._headerData.GetBooleanTValue(FCols.IsVATInclusive.ToString()),
                            dataSource[rowIndex].GetDecimalTValue("RRP"), ExchangeRate);

                        // Every row object except the last is followed by a comma, so the array
                        // gets no trailing comma.
                        if (rno == dataSource.Count)
                        {
                            script += "}" + Environment.NewLine;
                        }
                        else
                        {
                            script += "}," + Environment.NewLine;
                        }
                    }
                    // Closes the Items array and the outer object that GetHeaderScript opened.
                    script = script + "]" + Environment.NewLine + "}";
                }
                return script;
            }
        }

        /// <summary>
        /// Produces the same output shape as the sales invoice. The header always sends cash
        /// payment and SaleType.Ex, fills the original invoice code and number, and puts the return
        /// reason's name in Memo.
        /// </summary>
        public string GetVEFDJSONScriptForSalesReturn(int transactionType, VEFDConstantData vefdSettings, FTransFeaturesData configData)
        {
            string script = string.Empty;
            string saleType = string.Empty;
            FTransDynamicData header = configData._headerData;
            // InvoiceSaleType is set to the export description for every return, whatever IsExport
            // holds.
            configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.CMID.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.Ex));



            decimal ExchangeRate = configData._headerData.GetDecimalTValue("ExchangeRate");
            if (ExchangeRate == 0)
            {
                ExchangeRate = 1;
            }
            script = script + GetHeaderScript(vefdSettings.Terminal_Id, configData._headerData.GetCMDTValue(FCols.Party.ToString()).Name, vefdSettings.posVendor, vefdSettings.posSerial_Number, transactionType.ToString(),
                Convert.ToInt32(PaymentMode.Cash).ToString(), Convert.ToInt32((SaleType.Ex)).ToString(), configData._headerData.GetStringTValue(FCols.RefTransCode.ToString()), configData._headerData.GetStringTValue("PartyTPIN"),
                configData._headerData.GetStringTValue("PartyDescription"), configData._headerData.GetStringTValue("PartyAddress1"), configData._headerData.GetStringTValue("PartyMobileNo"),
                configData._headerData.GetStringTValue("OriginalInvoiceCode"), configData._headerData.GetStringTValue("OriginalInvoiceNo"), configData._headerData.GetCMDTValue("Currency").Name,
                ExchangeRate.ToString("0.00"), configData._headerData.GetCMDTValue(FCols.ReasonsForRIS.ToString()).Name);
            LandevelDesignerHelper landevel = new LandevelDesignerHelper();
            var etValues = landevel.GetBFD(FTabs.Entry_T.ToString(), configData);
            {
                List<FTransDynamicData> dataSource = new FIDevExpHelper().GetBodyDataSource(etValues).ToList();
                if (dataSource != null && dataSource.Count > 0)
                {
                    var tagName = "Items";
                    var jsontagName = "\"" + tagName + "\"";
                    script += jsontagName + ": [" + Environment.NewLine;
                    for (int rowIndex = 0; rowIndex < dataSource.Count; rowIndex++)
                    {
                        var rno = rowIndex + 1;
                        // The per-unit amount and, below, the unit price are both negated, so
                        // Amount 150 and Quantity 3 send UnitPrice -50.00; Quantity and Discount
                        // keep their sign.
                        var totalAmt = -(dataSource[rowIndex].GetDecimalTValue(FCols.Amount.ToString()) / dataSource[rowIndex].GetDecimalTValue(FCols.Quantity.ToString()));
                        decimal unitPrice;
                        if (configData._headerData.GetBooleanTValue(FCols.IsVATInclusive.ToString()))
                        {
                            unitPrice = dataSource[rowIndex].GetDecimalTValue(FCols.ExAmount.ToString());
                        }
                        else
                        {
                            unitPrice = dataSource[rowIndex].GetDecimalTValue(FCols.Amount.ToString());
                        }

                        script += "{" + Environment.NewLine;
                        script = script + PrepareBodyScript(rno, dataSource[rowIndex].GetCMDTValue(FCols.Product.ToString()).Name, dataSource[rowIndex].GetCMDTValue(FCols.Product.ToString()).Code,
                            dataSource[rowIndex].GetDecimalTValue(FCols.Quantity.ToString()), totalAmt, dataSource[rowIndex].GetDecimalTValue(FCols.Disc.ToString()),
                            dataSource[rowIndex].GetStringTValue("TaxLabel"), -unitPrice, configData._headerData.GetBooleanTValue(FCols.IsVATInclusive.ToString()), 
                            dataSource[rowIndex].GetDecimalTValue("RRP"), ExchangeRate);

                        if (rno == dataSource.Count)
                        {
                            script += "}" + Environment.NewLine;
                        }
                        else
                        {
                            script += "}," + Environment.NewLine;
                        }
                    }
                    script = script + "]" + Environment.NewLine + "}";
                }
                return script;
            }
        }

        /// <summary>
        /// Emits the opening brace and eighteen fields, each followed by a comma, so the caller
        /// must append the Items array and the closing brace. The Customer argument fills
        /// BuyerName, and Cashier comes from the user name held in LoginUserSessionForDataLib
        /// rather than from a parameter.
        /// </summary>
        public string GetHeaderScript(string terminalId, string Customer, string PosVendor, string PosSerialNumber, string transactionType,
                                     string paymentMode, string saleType, string LocalPurchaseOrder, string BTPIN, string BTaxAccName,
                                     string BAddress, string MobileNo, string OriginalInvoiceCode, string OriginalInvoiceNumber, string Currency, string ConversionRate, string remarks)
        {
            return "{" + Environment.NewLine + GetScript("TerminalId", terminalId, false) + "," + Environment.NewLine +
                         GetScript("PosVendor", PosVendor, false) + "," + Environment.NewLine
                       + GetScript("PosSerialNumber", PosSerialNumber, false) + "," + Environment.NewLine
                       + GetScript("TransactionType", transactionType, true) + "," + Environment.NewLine
                         + GetScript("PaymentMode", paymentMode, true) + "," + Environment.NewLine
                       + GetScript("SaleType", saleType, true) + "," + Environment.NewLine
                       + GetScript("LocalPurchaseOrder", LocalPurchaseOrder, false) + "," + Environment.NewLine
                       + GetScript("Cashier", CalroVio.Enums.LoginUserSessionForDataLib._userName, false) + "," + Environment.NewLine
                       + GetScript("BuyerTPIN", BTPIN, false) + "," + Environment.NewLine
                       + GetScript("BuyerName", Customer, false) + "," + Environment.NewLine
                       + GetScript("BuyerTaxAccountName", BTaxAccName, false) + "," + Environment.NewLine
                       + GetScript("BuyerAddress", BAddress, false) + "," + Environment.NewLine
                       + GetScript("BuyerTel", MobileNo, false) + "," + Environment.NewLine
                       + GetScript("OriginalInvoiceCode", OriginalInvoiceCode, false) + "," + Environment.NewLine
                       + GetScript("OriginalInvoiceNumber", OriginalInvoiceNumber, false) + "," + Environment.NewLine
                       + GetScript("Currency-Type", Currency, false) + "," + Environment.NewLine
                       + GetScript("Conversion-Rate", ConversionRate, true) + "," + Environment.NewLine
                       + GetScript("Memo", remarks, false) + "," + Environment.NewLine;
        }

        /// <summary>
        /// Writes one item's fields without the surrounding braces; the caller adds those and the
        /// separating comma. isTaxInclusive comes from bool.ToString, so GetScript turns it into a
        /// JSON boolean.
        /// </summary>
        public string PrepareBodyScript(int rno, string productName, string barcode, decimal qty, decimal unitPrice, decimal discount, string taxLable, decimal totalAmt, bool inclusive, decimal rrp, decimal exchangeRate)
        {
            // RRP is kept only for tax label b, in either case; any other label sends RRP as 0.00.
            if (!taxLable.ToLower().Equals("b"))
            {
                rrp = 0;
            }
            return GetScript("ItemId", rno.ToString(), true)+ "," + Environment.NewLine +
                         GetScript("Description", productName, false)+ "," + Environment.NewLine +
                       GetScript("Barcode", barcode, false)+ "," + Environment.NewLine
                       + GetScript("Quantity", qty.ToString(), true) + "," + Environment.NewLine
                       + GetScript("UnitPrice", unitPrice.ToString(), true) + "," + Environment.NewLine
                       + GetScript("Discount", discount.ToString(), true) + "," + Environment.NewLine
                       + ScriptForTaxLables("TaxLabels", taxLable) + "," + Environment.NewLine
                       + GetScript("TotalAmount", totalAmt.ToString(), true) + "," + Environment.NewLine
                       + GetScript("isTaxInclusive", inclusive.ToString(), false) + "," + Environment.NewLine
                       + GetScript("RRP", rrp.ToString(), true) + Environment.NewLine;
        }

        /// <summary>
        /// Returns one "name":value pair with no trailing comma.
        /// </summary>
        private string GetScript(string attribute, string value, bool isNum)
        {
            if (isNum)
            {
                decimal myNumber;
                // A numeric field that parses is printed with two decimals, e.g. Quantity 3
                // becomes "Quantity":3.00. The listed names, and any text that does not parse, are
                // printed unquoted and unchanged, e.g. "TransactionType":1. Both the parse and the
                // format use the current culture.
                if (Decimal.TryParse(value, out myNumber) &&
                    attribute != "TransactionType" &&
                    attribute != "SaleType" &&
                    attribute != "PaymentMode" &&
                    attribute != "ItemId" &&
                    attribute != "sale-type" &&
                    attribute != "no" &&
                    attribute != "invoicing-time" &&
                    attribute != "Conversion-Rate")
                {
                    return "\"" + attribute + "\":" + myNumber.ToString("0.00");
                }
                else
                {
                    return "\"" + attribute + "\":" + value;
                }
            }
            else
            if(value == "True")
            {
                value = "true";
                return "\"" + attribute + "\":" + value;
            }
            else
            if (value == "False")
            {
                value = "false";
                return "\"" + attribute + "\":" + value;
            }
            return "\"" + attribute + "\":" + JsonConvert.ToString(value);
        }

        /// <summary>
        /// Converts by multiplication, e.g. 10 at rate 2.5 gives 25.
        /// </summary>
        private decimal GetValueInCC(decimal value, decimal exchangerate)
        {
            return (value * exchangerate);
        }

        /// <summary>
        /// Wraps the single tax label in a one-element JSON array, e.g. "TaxLabels":["B"], with
        /// line breaks inside the brackets.
        /// </summary>
        private string ScriptForTaxLables(string attribute, string taxLable)
        {
            return "\"" + attribute + "\":[" + Environment.NewLine +
                        JsonConvert.ToString(taxLable) + Environment.NewLine +
                      "]";
        }
    }
}
