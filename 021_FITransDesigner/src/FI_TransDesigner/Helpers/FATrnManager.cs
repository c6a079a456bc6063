/*
 * Defines hidden grid column definitions for document attachments and standing instructions, and
 * builds the JSON text sent to an ESD device for a sale or a return. PrepareInvoiceSignInJSONData
 * picks the invoice or return builder. Each builder gets its header text from
 * ESDJSONPrepHelper.GetHeaderScript, then appends an "Items" array with one object per
 * stock-summary row, built by PrepareBodyScript and joined by string concatenation.
 * FillESDResponseData writes the device's reply back into the header dictionary.
 * AssignMembersToDict registers those reply keys, plus the original-invoice keys a return reads,
 * as empty strings.
 */
using CalroVio.Enums;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Wraps one column definition for a hidden text column on the document-attachment tab,
    /// captioned "DA". Only the position and address vary between instances; every other property
    /// is fixed.
    /// </summary>
    public struct FIDocumentAttachment
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        /// <summary>
        /// Copies position and address into the column data unchanged. Nothing here checks their
        /// range or whether they are empty.
        /// </summary>
        public FIDocumentAttachment(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FCols.DocumentAttachment.ToString(),
                DataType = FDataTypes.Text.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.DocumentAttachment),
                Version = Convert.ToInt32(FVersion.One),
                Position = position,
                Address = address,
                Caption = "DA",
                IsHidden = true,
                ToolTip = "Document Attachment",
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString()
            };
        }
        /// <summary>
        /// Takes the column at position, then advances it by one for the next column.
        /// </summary>
        public FIDocumentAttachment(ref int position, string address) : this(position++, address)
        {
        }
    }

    /// <summary>
    /// Column definition for the hidden standing-instructions text column. Unlike the attachment
    /// column, it sets no version and no background colour.
    /// </summary>
    public struct FIStandingInstruction
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FIStandingInstruction(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FTransCols.StandingInstructions.ToString(),
                DataType = FDataTypes.Text.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.StandingInstruction),
                Position = position,
                Address = address,
                Caption = "Standing Instructions",
                IsHidden = true,
                ToolTip = "Standing Instructions",
            };
        }
    }

    /// <summary>
    /// Column definition for the hidden Boolean flag that marks standing instructions as required.
    /// It is the only one of the three with a fixed width (250) and the only one with no
    /// OtherTabId.
    /// </summary>
    public struct FIStandingInstructionCheckBox
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public FIStandingInstructionCheckBox(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FTransCols.StandingInstructionsCheckBox.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Required Standing Instructions",
                IsHidden = true,
                ToolTip = "Required Standing Instructions",
                Width = 250,
            };
        }
    }

    /// <summary>
    /// Has no fields, so calls share no state through the struct. Each builder creates its own
    /// helper objects, and the only lasting side effects are the keys written into
    /// configData._headerData.
    /// </summary>
    public struct CheckESDStatus
    {
        /// <summary>
        /// A transactionType of 0 builds invoice JSON and 1 builds return JSON. Any other value
        /// matches no case, so the method returns an empty string.
        /// </summary>
        public string PrepareInvoiceSignInJSONData(int transactionType, CalveRel.Constants.ESDJSNData jData, FTransFeaturesData configData)
        {
            string jsonData = string.Empty;
            switch (transactionType) //Sales Invoice
            {
                case 0:
                    jsonData = GetESDJSONScriptForSalesInvoice(transactionType, jData, configData);
                    break;
                case 1:
                    jsonData = GetESDJSONScriptForSalesReturn(transactionType, jData, configData);
                    break;
            }

            return jsonData;
        }

        /// <summary>
        /// Jaison Data call from here.
        /// </summary>
        /// <returns></returns>
        private string GetESDJSONScriptForSalesInvoice(int transactionType, CalveRel.Constants.ESDJSNData jData, FTransFeaturesData configData)
        {
            // Besides returning the JSON text, this method writes the chosen sale type's
            // description into the header under "InvoiceSaleType".
            string jSONData = string.Empty;
            string esdSaleType = string.Empty;

            // When the header's AdjustmentMode flag is true, the sale type is SaleType.Sale.
            // Otherwise it is SaleType.AdvanceSale. The device gets the enum's numeric value as
            // text, while the header keeps the enum's description.
            if (configData._headerData.GetBooleanTValue(FCols.AdjustmentMode.ToString()))
            {
                esdSaleType = Convert.ToInt32(SaleType.Sale).ToString();
                configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.String.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.Sale));
            }
            else
            {
                esdSaleType = Convert.ToInt32(SaleType.AdvanceSale).ToString();
                configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.String.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.AdvanceSale));
            }



            string esdPaymentMode = string.Empty;
            CalveRel.Constants.CommonMstData paymentMode = configData._headerData.GetCMDTValue("PaymentMode");
            // A payment-mode Id of 10 is replaced by the numeric value of PaymentMode.Cash. Any
            // other Id is passed through as its own number.
            if (paymentMode.Id == 10)
            {
                esdPaymentMode = Convert.ToInt32(PaymentMode.Cash).ToString();
            }
            else
            {
                esdPaymentMode = paymentMode.Id.ToString();
            }

            decimal exchRate = configData._headerData.GetDecimalTValue("ExchangeRate");
            // A missing or zero exchange rate becomes 1, so the header prints "1.00" instead of
            // "0.00". The same adjusted rate is passed to every item line.
            if (exchRate == 0) exchRate = decimal.One;

            #region Header Part

            ESDJSONPrepHelper helper = new ESDJSONPrepHelper();
            // The two empty strings fill the slots where the return builder passes the original
            // invoice code and number. The last argument is the header description, where a return
            // passes the return reason's name instead.
            jSONData = helper.GetHeaderScript(configData._headerData.GetDateTimeTValue(FCols.TransDate.ToString()),
                configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Name,
                jData.PosVendor, jData.PosSerialNumber, jData.PosModel, jData.PosSoftVersion,
                transactionType.ToString(),
                esdPaymentMode,
                esdSaleType,
                configData._headerData.GetStringTValue(FCols.ReferenceCode.ToString()), //ref
                configData._headerData.GetStringTValue(FCols.ReferenceNumber.ToString()),
                configData._headerData.GetStringTValue("PartyDescription"),
                configData._headerData.GetStringTValue("PartyAddress1"),
                configData._headerData.GetStringTValue("PartyMobileNo"),
                string.Empty,
                string.Empty,
                configData._headerData.GetCMDTValue("Currency").Name,
                exchRate.ToString("0.00"),
                configData._headerData.GetStringTValue(FCols.Description.ToString())
                );
            #endregion Header

            #region Body Part

            FusilDesignerHelper fdh = new FusilDesignerHelper();
            // Item lines come only from the StockSummary tab's body rows.
            BFD bFD = fdh.GetBFD(FTabs.StockSummary.ToString(), configData);
            FIDevExpHelper DynHelper = new FIDevExpHelper();
            List<FTransDynamicData> listRowItem = DynHelper.GetBodyDataSource(bFD).ToList();
            // When there are no rows, no "Items" array and no closing brace are appended. The
            // result is then exactly the header text.
            if (listRowItem != null && listRowItem.Count > 0)
            {
                string itemsLabel = "Items";
                jSONData = jSONData + "\"" + itemsLabel + "\"" + ": [" + Environment.NewLine;

                #region Loop Items
                for (int i = 0; i < listRowItem.Count; i++)
                {
                    // j is the 1-based line number. It is passed to PrepareBodyScript and also
                    // used to spot the last row.
                    int j = i + 1;
                    // Unit rate is derived from the line's net amount divided by its quantity. For
                    // example, 150 / 3 gives 50. A quantity of 0 gives a rate of 0.
                    decimal qty = listRowItem[i].GetDecimalTValue(FCols.Qty.ToString());
                    decimal rate = qty == 0 ? 0 : listRowItem[i].GetDecimalTValue(FCols.NetAmount.ToString()) / qty;

                    decimal discountValue = 0;
                    // The header's Cost flag decides the value sent in the discount position:
                    // CostAmount when the flag is set, NetAmount when it is not. The same flag is
                    // also passed on, so the body script sees which value it got.
                    if (configData._headerData.GetBooleanTValue(FCols.Cost.ToString()))
                    {
                        discountValue = listRowItem[i].GetDecimalTValue(FCols.CostAmount.ToString());
                    }
                    else
                    {
                        discountValue = listRowItem[i].GetDecimalTValue(FCols.NetAmount.ToString());
                    }

                    jSONData = jSONData + @"{" + Environment.NewLine + helper.PrepareBodyScript(j,
                            listRowItem[i].GetCMDTValue(FCols.Item.ToString()).Name,
                            listRowItem[i].GetCMDTValue(FCols.Item.ToString()).Code,
                            listRowItem[i].GetDecimalTValue(FCols.Qty.ToString()),
                            rate,
                            listRowItem[i].GetDecimalTValue(FCols.Amount.ToString()),
                            listRowItem[i].GetStringTValue("TaxLabel"),
                            discountValue,
                            configData._headerData.GetBooleanTValue(FCols.Cost.ToString()),
                            listRowItem[i].GetDecimalTValue("RRP"),
                            exchRate
                            );

                    // Only the last object is closed without a trailing comma, so the array stays
                    // valid JSON. For three rows the closers are "},", "}," and then "}".
                    if (j == listRowItem.Count)
                    {
                        jSONData = jSONData + "}" + Environment.NewLine;
                    }
                    else
                    {
                        jSONData = jSONData + "}," + Environment.NewLine;
                    }
                }
                #endregion Loop Items

                // Closes the items array, then one more brace that the header text is expected to
                // have opened.
                jSONData = jSONData + "]" + Environment.NewLine + "}";
            }

            #endregion Body Part

            return jSONData;
        }

        private string GetESDJSONScriptForSalesReturn(int transactionType, CalveRel.Constants.ESDJSNData jData, FTransFeaturesData configData)
        {
            // Unlike the invoice builder, this one ignores AdjustmentMode and the header's payment
            // mode. It always sends SaleType.Sale and PaymentMode.Cash, and it records Sale as the
            // header's "InvoiceSaleType".
            string jSONData = string.Empty;

            configData._headerData.AddMemberToDict("InvoiceSaleType", FDataTypes.String.ToString(), FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(SaleType.Sale));

            decimal exchRate = configData._headerData.GetDecimalTValue("ExchangeRate");
            if (exchRate == 0) exchRate = decimal.One;
            #region Header Part

            ESDJSONPrepHelper helper = new ESDJSONPrepHelper();
            // The original invoice code and number come from header keys that AssignMembersToDict
            // adds when called with 1. The final slot carries the return reason's name, not the
            // description.
            jSONData = helper.GetHeaderScript(configData._headerData.GetDateTimeTValue(FCols.TransDate.ToString()),
                configData._headerData.GetCMDTValue(FCols.Branch.ToString()).Name,
                jData.PosVendor, jData.PosSerialNumber, jData.PosModel, jData.PosSoftVersion,
                transactionType.ToString(), //TransType
                Convert.ToInt32(PaymentMode.Cash).ToString(), //Payment Mode
                Convert.ToInt32(SaleType.Sale).ToString(), //Sale Type
                configData._headerData.GetStringTValue(FCols.ReferenceCode.ToString()), //ref
                configData._headerData.GetStringTValue(FCols.ReferenceNumber.ToString()), //ref No
                    configData._headerData.GetStringTValue("PartyDescription"),
                configData._headerData.GetStringTValue("PartyAddress1"),
                configData._headerData.GetStringTValue("PartyMobileNo"),
                 configData._headerData.GetStringTValue("OriginalInvoiceCode"),
                 configData._headerData.GetStringTValue("OriginalInvoiceNo"),
                 configData._headerData.GetCMDTValue("Currency").Name,
                exchRate.ToString("0.00"),
                configData._headerData.GetCMDTValue(FCols.ReturnReason.ToString()).Name
                );
            #endregion Header

            #region Body Part

            FusilDesignerHelper fdh = new FusilDesignerHelper();
            BFD bFD = fdh.GetBFD(FTabs.StockSummary.ToString(), configData);
            FIDevExpHelper DynHelper = new FIDevExpHelper();
            List<FTransDynamicData> listRowItem = DynHelper.GetBodyDataSource(bFD).ToList();
            if (listRowItem != null && listRowItem.Count > 0)
            {
                string itemsLabel = "Items";
                jSONData = jSONData + "\"" + itemsLabel + "\"" + ": [" + Environment.NewLine;

                #region Loop Items
                for (int i = 0; i < listRowItem.Count; i++)
                {
                    int j = i + 1;
                    // Same derivation as the invoice: net amount divided by quantity, with 0 for
                    // a zero quantity. The sign is flipped further down, not here.
                    decimal qty = listRowItem[i].GetDecimalTValue(FCols.Qty.ToString());
                    // For example, a net amount of 150 over a quantity of 3 gives 50, which is
                    // then sent as -50.
                    decimal rate = qty == 0 ? 0 : listRowItem[i].GetDecimalTValue(FCols.NetAmount.ToString()) / qty;

                    decimal discountValue = 0;
                    if (configData._headerData.GetBooleanTValue(FCols.Cost.ToString()))
                    {
                        discountValue = listRowItem[i].GetDecimalTValue(FCols.CostAmount.ToString());
                    }
                    else
                    {
                        discountValue = listRowItem[i].GetDecimalTValue(FCols.NetAmount.ToString());
                    }

                    // Only the rate and the discount value are negated for a return. Quantity,
                    // amount, RRP and the exchange rate keep the signs they have in the row.
                    jSONData = jSONData + @"{" + Environment.NewLine + helper.PrepareBodyScript(j,
                            listRowItem[i].GetCMDTValue(FCols.Item.ToString()).Name,
                            listRowItem[i].GetCMDTValue(FCols.Item.ToString()).Code,
                            listRowItem[i].GetDecimalTValue(FCols.Qty.ToString()),
                            -rate,
                            listRowItem[i].GetDecimalTValue(FCols.Amount.ToString()),
                            listRowItem[i].GetStringTValue("TaxLabel"),
                            -discountValue,
                            configData._headerData.GetBooleanTValue(FCols.Cost.ToString()),
                            listRowItem[i].GetDecimalTValue("RRP"),
                            exchRate
                            );

                    if (j == listRowItem.Count)
                    {
                        jSONData = jSONData + "}" + Environment.NewLine;
                    }
                    else
                    {
                        jSONData = jSONData + "}," + Environment.NewLine;
                    }
                }
                #endregion Loop Items

                jSONData = jSONData + "]" + Environment.NewLine + "}";
            }

            #endregion Body Part

            return jSONData;
        }

        /// <summary>
        /// Copies the device reply into the header dictionary by key. A null reply changes nothing.
        /// </summary>
        public void FillESDResponseData(CalveRel.Constants.ESDJSNData data, FTransDynamicData headerData)
        {
            if (data != null)
            {
                headerData.AssignKeyValue("TerminalId", data.TerminalId);
                headerData.AssignKeyValue("InvoiceCode", data.InvoiceCode);
                headerData.AssignKeyValue("InvoiceNumber", data.InvoiceNumber);
                headerData.AssignKeyValue("FiscalCode", data.FiscalCode);

                // The raw InvoiceTime is stored first, so it stays in place when it is empty or
                // cannot be parsed.
                headerData.AssignKeyValue("InvoiceTime", data.InvoiceTime);
                if (!string.IsNullOrEmpty(data.InvoiceTime))
                {
                    try
                    {
                        // The reply time must be exactly 14 digits in yyyyMMddHHmmss form. On
                        // success, InvoiceDate gets the short date in the current culture and
                        // InvoiceTime is overwritten with hours and minutes only. If parsing
                        // throws, the empty catch keeps the raw time and leaves InvoiceDate as it
                        // was.
                        DateTime fDate = DateTime.ParseExact(data.InvoiceTime, "yyyyMMddHHmmss",
                                                            System.Globalization.CultureInfo.InvariantCulture);

                        headerData.AssignKeyValue("InvoiceDate", fDate.ToShortDateString());
                        headerData.AssignKeyValue("InvoiceTime", fDate.ToString("HH:mm"));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Adds the header keys used by the ESD reply and by returns, each starting as an empty
        /// string. Nothing is added unless LoginUserSession.IsZRA equals 1.
        /// </summary>
        public void AssignMembersToDict(FTransFeaturesData configData, int i)
        {
            //Only and only ZRA ESD these fields needs to be added.
            if (FI_SessionLib.Constants.LoginUserSession.IsZRA == 1)
            {
                configData._headerData.AddMemberToDict("TerminalId", FDataTypes.String.ToString(), string.Empty);
                configData._headerData.AddMemberToDict("InvoiceCode", FDataTypes.String.ToString(), string.Empty);
                configData._headerData.AddMemberToDict("InvoiceNumber", FDataTypes.String.ToString(), string.Empty);
                configData._headerData.AddMemberToDict("FiscalCode", FDataTypes.String.ToString(), string.Empty);
                configData._headerData.AddMemberToDict("InvoiceTime", FDataTypes.String.ToString(), string.Empty);
                configData._headerData.AddMemberToDict("InvoiceDate", FDataTypes.String.ToString(), string.Empty);

                // Only when i is 1 are the original-invoice keys added, and those are the keys the
                // return builder reads into the header JSON.
                if (i == 1)//Sales Return
                {
                    configData._headerData.AddMemberToDict("OriginalInvoiceNo", FDataTypes.String.ToString(), string.Empty);
                    configData._headerData.AddMemberToDict("OriginalInvoiceCode", FDataTypes.String.ToString(), string.Empty);
                }
            }
        }
    }
}
