/*
 * Turns one header element of a print layout's XML into a PrintableHeaderDetailsData. The
 * element's attributes set the group box panel's position, size and border, and each child element
 * becomes a MyControlProperties with layout, font and format settings, plus any nested function,
 * barcode, QR code or FI column settings. Labels keep their fixed Value. Every other control gets
 * its printed text from GetMemberResult, which looks the control's Title up in the header object,
 * runs formula, function or FI column evaluation, and can spell amounts in words. The
 * decimal-place helpers shape numeric text, and the GetValueOfDict pair turn stored values into
 * display text or into identifiers for FI column queries.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Controls.Primitives;
using System.Reflection;
using CalveRel.Constants;
using QRCoder;
using BelveLin.Helpers;
using System.Drawing;
using CalveRel;

namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        #region ---- accessing XML Data ----
        private PrintableHeaderDetailsData FillingHeaderValues(XElement headerXEle, object headerObj, int printOnLastPage = 0)
        {
            PrintableHeaderDetailsData printableData = new PrintableHeaderDetailsData();
            // Panel geometry is parsed as double; for example Left="12.5" gives 12.5 when the
            // current culture uses a point as its decimal separator.
            if (headerXEle.Attribute("Left") != null)
            {
                printableData.gbPanelProperties.Left = Convert.ToDouble(headerXEle.Attribute("Left").Value);
            }
            if (headerXEle.Attribute("Top") != null)
            {
                printableData.gbPanelProperties.Top = Convert.ToDouble(headerXEle.Attribute("Top").Value);
            }
            if (headerXEle.Attribute("Height") != null)
            {
                printableData.gbPanelProperties.Height = Convert.ToDouble(headerXEle.Attribute("Height").Value);
            }
            if (headerXEle.Attribute("Width") != null)
            {
                printableData.gbPanelProperties.Width = Convert.ToDouble(headerXEle.Attribute("Width").Value);
            }

            //Addings Footer Title to the Groupbox Panel
            if (headerXEle.Attribute("IsFooterTitle") != null)
            {
                // The footer-title flag and the BL values are parsed as Int32, so text such as
                // "1.5" throws instead of being rounded.
                printableData.gbPanelProperties.IsFooterTitle = Convert.ToInt32(headerXEle.Attribute("IsFooterTitle").Value);
            }
            if (headerXEle.Attribute("BLLeft") != null)
            {
                printableData.gbPanelProperties.BLLeft = Convert.ToInt32(headerXEle.Attribute("BLLeft").Value);
            }
            if (headerXEle.Attribute("BLTop") != null)
            {
                printableData.gbPanelProperties.BLTop = Convert.ToInt32(headerXEle.Attribute("BLTop").Value);
            }
            if (headerXEle.Attribute("BLRight") != null)
            {
                printableData.gbPanelProperties.BLRight = Convert.ToInt32(headerXEle.Attribute("BLRight").Value);
            }
            if (headerXEle.Attribute("BLBottom") != null)
            {
                printableData.gbPanelProperties.BLBottom = Convert.ToInt32(headerXEle.Attribute("BLBottom").Value);
            }

            if (headerXEle.Attribute("FooterAfterBody") != null)
            {
                // FooterAfterBody is kept as raw text and is not parsed here.
                printableData.gbPanelProperties.FooterAfterBody = headerXEle.Attribute("FooterAfterBody").Value;
            }
            //ends here

            if (headerXEle.HasElements)
            {
                // Every child element becomes one control whatever its element name; only its
                // attributes and nested elements decide what it is. The list keeps document order.
                foreach (XElement innerNode in headerXEle.Elements())
                {
                    MyControlProperties colData = new MyControlProperties();
                    // The caller's printOnLastPage is applied to each control, not read from the
                    // XML.
                    colData.printOnLastPage = printOnLastPage;
                    if (innerNode.Attribute("Type") != null)
                    {
                        // Type decides below whether the control is a fixed label or a value
                        // looked up in headerObj.
                        colData.Type = innerNode.Attribute("Type").Value;
                    }
                    if (innerNode.Attribute("Title") != null)
                    {
                        colData.Title = innerNode.Attribute("Title").Value;
                    }
                    if (innerNode.Attribute("Left") != null)
                    {
                        colData.Left = Convert.ToDouble(innerNode.Attribute("Left").Value);
                    }
                    if (innerNode.Attribute("Top") != null)
                    {
                        colData.Top = Convert.ToDouble(innerNode.Attribute("Top").Value);
                    }
                    if (innerNode.Attribute("Height") != null)
                    {
                        colData.Height = Convert.ToDouble(innerNode.Attribute("Height").Value);
                    }
                    if (innerNode.Attribute("Width") != null)
                    {
                        colData.Width = Convert.ToDouble(innerNode.Attribute("Width").Value);
                    }
                    if (innerNode.Attribute("Prefix") != null)
                    {
                        colData.Prefix = innerNode.Attribute("Prefix").Value;
                    }
                    if (innerNode.Attribute("Suffix") != null)
                    {
                        colData.Suffix = innerNode.Attribute("Suffix").Value;
                    }

                    //Boderline properties
                    if (innerNode.Attribute("BLLeft") != null)
                    {
                        // A control's own BL values are Int32 like the panel's, so non-integer
                        // text throws.
                        colData.BLLeft = Convert.ToInt32(innerNode.Attribute("BLLeft").Value);
                    }
                    if (innerNode.Attribute("BLTop") != null)
                    {
                        colData.BLTop = Convert.ToInt32(innerNode.Attribute("BLTop").Value);
                    }
                    if (innerNode.Attribute("BLRight") != null)
                    {
                        colData.BLRight = Convert.ToInt32(innerNode.Attribute("BLRight").Value);
                    }
                    if (innerNode.Attribute("BLBottom") != null)
                    {
                        colData.BLBottom = Convert.ToInt32(innerNode.Attribute("BLBottom").Value);
                    }
                    //ends here

                    //adding font properties
                    if (innerNode.Attribute("FontSize") != null)
                    {
                        // FontSize must be a whole number; "10.5" throws FormatException.
                        colData.FontSize = Convert.ToInt32(innerNode.Attribute("FontSize").Value);
                    }
                    if (innerNode.Attribute("FontType") != null)
                    {
                        colData.FontType = innerNode.Attribute("FontType").Value;
                    }
                    if (innerNode.Attribute("FontStyle") != null)
                    {
                        colData.FontStyle = innerNode.Attribute("FontStyle").Value;
                    }
                    if (innerNode.Attribute("Foreground") != null)
                    {
                        colData.Foreground = innerNode.Attribute("Foreground").Value;
                    }
                    if (innerNode.Attribute("Background") != null)
                    {
                        colData.Background = innerNode.Attribute("Background").Value;
                    }
                    if (innerNode.Attribute("Alignment") != null)
                    {
                        colData.Alignment = innerNode.Attribute("Alignment").Value;
                    }
                    // DecimalPlaces stays text and is matched against "0" to "4" by the decimal
                    // helpers. DateFormat also picks the amount-in-words style: "Amount Format
                    // US", "Amount Format India" or blank.
                    if (innerNode.Attribute("DecimalPlaces") != null)
                    {
                        colData.DecimalPlaces = innerNode.Attribute("DecimalPlaces").Value;
                    }
                    if (innerNode.Attribute("DateFormat") != null)
                    {
                        colData.DateFormat = innerNode.Attribute("DateFormat").Value;
                    }
                    if (innerNode.Attribute("IsFooterTitle") != null)
                    {
                        // These are 0/1 style integer flags: DoNotPrintIfNoValue = 1 blanks zero
                        // results, and AmountInWords > 0 turns a numeric result into words in
                        // GetMemberResult.
                        colData.IsFooterTitle = Convert.ToInt32(innerNode.Attribute("IsFooterTitle").Value);
                    }
                    if (innerNode.Attribute("AmountInWords") != null)
                    {
                        colData.AmountInWords = Convert.ToInt32(innerNode.Attribute("AmountInWords").Value);
                    }
                    if (innerNode.Attribute("WordWrap") != null)
                    {
                        colData.WordWrap = Convert.ToInt32(innerNode.Attribute("WordWrap").Value);
                    }
                    if (innerNode.Attribute("DoNotPrintIfNoValue") != null)
                    {
                        colData.DoNotPrintIfNoValue = Convert.ToInt32(innerNode.Attribute("DoNotPrintIfNoValue").Value);
                    }

                    if (innerNode.Attribute("IsImage") != null)
                    {
                        colData.IsImage = Convert.ToInt32(innerNode.Attribute("IsImage").Value);
                    }

                    if (innerNode.Attribute("FormulaColumn") != null)
                    {
                        // FormulaColumn and ColumnType together choose the evaluation branch in
                        // GetMemberResult.
                        colData.FormulaColumn = innerNode.Attribute("FormulaColumn").Value;
                    }

                    if (innerNode.Attribute("ColumnType") != null)
                    {
                        colData.ColumnType = innerNode.Attribute("ColumnType").Value;
                    }

                    // Nested elements are matched by exact, case-sensitive local name with any
                    // namespace ignored. Names must be spelled exactly as they appear here, and
                    // unrecognised elements are skipped.
                    if (innerNode.HasElements)
                    {
                        foreach (var item in innerNode.Elements())
                        {
                            // If the same nested element appears twice, its attributes overwrite
                            // the earlier ones on the same object.
                            if (item.Name.LocalName.Equals("FunctionProparties"))
                            {
                                if (item.Attribute("Data") != null)
                                {
                                    // These writes go into colData's existing FunctioncolumnData
                                    // object, so that object must be non-null once
                                    // MyControlProperties is constructed; the same holds for the
                                    // barcode, QR code and FI column objects below.
                                    colData.FunctioncolumnData.Data = item.Attribute("Data").Value;
                                }
                                if (item.Attribute("Member") != null)
                                {
                                    colData.FunctioncolumnData.Member = item.Attribute("Member").Value;
                                }
                                if (item.Attribute("Condition") != null)
                                {
                                    colData.FunctioncolumnData.Condition = item.Attribute("Condition").Value;
                                }
                                if (item.Attribute("ConditionValue") != null)
                                {
                                    colData.FunctioncolumnData.ConditionValue = item.Attribute("ConditionValue").Value;
                                }
                                if (item.Attribute("SubMember") != null)
                                {
                                    colData.FunctioncolumnData.SubMember = item.Attribute("SubMember").Value;
                                }

                                if (item.Attribute("SubCondition") != null)
                                {
                                    colData.FunctioncolumnData.SubCondition = item.Attribute("SubCondition").Value;
                                }
                                if (item.Attribute("SubConditionValue") != null)
                                {
                                    colData.FunctioncolumnData.SubConditionValue = item.Attribute("SubConditionValue").Value;
                                }
                                if (item.Attribute("PrintableValue") != null)
                                {
                                    colData.FunctioncolumnData.PrintableValue = item.Attribute("PrintableValue").Value;
                                }
                            }
                            else if (item.Name.LocalName.Equals("BarcodeImageProparties"))
                            {
                                // Barcode settings go into BarcodeImagePropertiesData. Its size,
                                // label size and gap values are Int32, and alignment and font
                                // values stay as text.
                                if (item.Attribute("Data") != null)
                                {
                                    colData.BarcodeImagePropertiesData.Data = item.Attribute("Data").Value;
                                }
                                if (item.Attribute("Member") != null)
                                {
                                    colData.BarcodeImagePropertiesData.Member = item.Attribute("Member").Value;
                                }
                                if (item.Attribute("EncodeType") != null)
                                {
                                    colData.BarcodeImagePropertiesData.EncodeType = item.Attribute("EncodeType").Value;
                                }
                                if (item.Attribute("BarcodeWidth") != null)
                                {
                                    colData.BarcodeImagePropertiesData.BarcodeWidth = Convert.ToInt32(item.Attribute("BarcodeWidth").Value);
                                }
                                if (item.Attribute("BarcodeHeight") != null)
                                {
                                    colData.BarcodeImagePropertiesData.BarcodeHeight = Convert.ToInt32(item.Attribute("BarcodeHeight").Value);
                                }
                                if (item.Attribute("IncludeLabel") != null)
                                {
                                    colData.BarcodeImagePropertiesData.IncludeLabel = Convert.ToInt32(item.Attribute("IncludeLabel").Value);
                                }
                                if (item.Attribute("LableSize") != null)
                                {
                                    colData.BarcodeImagePropertiesData.LableSize = Convert.ToInt32(item.Attribute("LableSize").Value);
                                }
                                if (item.Attribute("LableFontStyle") != null)
                                {
                                    colData.BarcodeImagePropertiesData.LableFontStyle = item.Attribute("LableFontStyle").Value;
                                }
                                if (item.Attribute("LableFontType") != null)
                                {
                                    colData.BarcodeImagePropertiesData.LableFontType = item.Attribute("LableFontType").Value;
                                }
                                if (item.Attribute("BarcodeAlignment") != null)
                                {
                                    colData.BarcodeImagePropertiesData.BarcodeAlignment = item.Attribute("BarcodeAlignment").Value;
                                }
                                if (item.Attribute("IsBarcodeProperty") != null)
                                {
                                    colData.BarcodeImagePropertiesData.IsBarcodeProperty = Convert.ToInt32(item.Attribute("IsBarcodeProperty").Value);
                                }
                                if (item.Attribute("RowWiseGap") != null)
                                {
                                    colData.BarcodeImagePropertiesData.RowWiseGap = Convert.ToInt32(item.Attribute("RowWiseGap").Value);
                                }
                                if (item.Attribute("ColumnWiseGap") != null)
                                {
                                    colData.BarcodeImagePropertiesData.ColumnWiseGap = Convert.ToInt32(item.Attribute("ColumnWiseGap").Value);
                                }
                                if (item.Attribute("LableAlignment") != null)
                                {
                                    colData.BarcodeImagePropertiesData.LableAlignment = item.Attribute("LableAlignment").Value;
                                }

                            }
                            else if (item.Name.LocalName.Equals("QRCodeProparties"))
                            {
                                // QR code size and border width are Int32; the colours stay as
                                // text for the renderer to interpret.
                                if (item.Attribute("Data") != null)
                                {
                                    colData.QRCodePropertiesData.Data = item.Attribute("Data").Value;
                                }
                                if (item.Attribute("Member") != null)
                                {
                                    colData.QRCodePropertiesData.Member = item.Attribute("Member").Value;
                                }
                                if (item.Attribute("QRCodeWidth") != null)
                                {
                                    colData.QRCodePropertiesData.QRCodeWidth = Convert.ToInt32(item.Attribute("QRCodeWidth").Value);
                                }
                                if (item.Attribute("QRCodeHeight") != null)
                                {
                                    colData.QRCodePropertiesData.QRCodeHeight = Convert.ToInt32(item.Attribute("QRCodeHeight").Value);
                                }
                                if (item.Attribute("BorderWidth") != null)
                                {
                                    colData.QRCodePropertiesData.BorderWidth = Convert.ToInt32(item.Attribute("BorderWidth").Value);
                                }
                                if (item.Attribute("BorderColor") != null)
                                {
                                    colData.QRCodePropertiesData.BorderColor = item.Attribute("BorderColor").Value;
                                }
                                if (item.Attribute("ForeColor") != null)
                                {
                                    colData.QRCodePropertiesData.ForeColor = item.Attribute("ForeColor").Value;
                                }
                                if (item.Attribute("BackColor") != null)
                                {
                                    colData.QRCodePropertiesData.BackColor = item.Attribute("BackColor").Value;
                                }
                            }
							else if (item.Name.LocalName.Equals("FIColumnProparties"))
							{
								if (item.Attribute("Data") != null)
								{
									// Member lists the header members to substitute, and Query
									// holds the text whose @@#name@@# tokens GetFIColumnValue
									// fills in.
									colData.FIColumnData.Data = item.Attribute("Data").Value;
								}
								if (item.Attribute("Member") != null)
								{
									colData.FIColumnData.Member = item.Attribute("Member").Value;
								}
								if (item.Attribute("Query") != null)
								{
									colData.FIColumnData.Query = item.Attribute("Query").Value;
								}
							}
						}
                    }

                    // A control whose Type is exactly "Label" prints its own Value and may carry
                    // IsPrinted. Type must be non-null here, so a control without a Type attribute
                    // relies on MyControlProperties giving Type a non-null default.
                    if (colData.Type.Equals("Label"))
                    {
                        if (innerNode.Attribute("Value") != null)
                        {
                            colData.MemberValue = innerNode.Attribute("Value").Value;
                        }
                        if (innerNode.Attribute("IsPrinted") != null)
                        {
                            colData.IsPrinted = Convert.ToInt32(innerNode.Attribute("IsPrinted").Value);
                        }
                    }
                    else
                    {
                        if (headerObj != null)
                        {
                            // The value is resolved while the XML is being read, so headerObj must
                            // already hold the header data at this point.
                            colData.MemberValue = GetMemberResult(colData, headerObj);
                        }
                    }
                    // Controls are added even when their resolved value is empty.
                    printableData.headerColumnsList.Add(colData);
                }

            }
            return printableData;
        }



        /// <summary>
        /// Decides how a control's text is produced. A blank Title always gives an empty string,
        /// whatever the column type. Formula, Function and FIColumn columns use their own
        /// evaluators, BarcodeImage and QRCode columns get empty text from here, and every other
        /// column is a Title lookup in headerObj. FormulaColumn and ColumnType are compared with
        /// Equals, so both must be non-null.
        /// </summary>
        private string GetMemberResult(MyControlProperties colData, object headerObj)
        {
            string value = string.Empty;
            if (!string.IsNullOrEmpty(colData.Title))
            {
                if (colData.FormulaColumn.Equals("Formula") || colData.ColumnType.Equals("Formula"))
                {
                    // The formula is evaluated against headerObj with null as the third argument.
                    value = GetFormulaColumnValue(colData, headerObj, null);
                    decimal fromulaValResult;
                    // TryParse leaves 0 when it fails, so with DoNotPrintIfNoValue = 1 any result
                    // that is not a number is blanked just like a true zero. For example, "0.00"
                    // and "n/a" both become empty, while "12" stays.
                    decimal.TryParse(value, out fromulaValResult);
                    if (fromulaValResult.Equals(decimal.Zero) && colData.DoNotPrintIfNoValue == 1)
                    {
                        value = string.Empty;
                    }
                }
                else if (colData.ColumnType.Equals("Function"))
                {
                    value = GetFunctionColumnValue(colData, headerObj);
                }
                else if (colData.ColumnType.Equals("FIColumn"))
                {
                    value = GetFIColumnValue(colData, headerObj);
                }
                else if (!(colData.ColumnType.Equals("BarcodeImage") || colData.ColumnType.Equals("QRCode")))
                {
                    value = GetPropertyValue(colData, headerObj);
                }
                // This runs after every branch, so a formula, function or FI column result can
                // also be spelled out. Text that does not parse as a decimal is left unchanged;
                // "1250.50", for instance, becomes words.
                if (colData.AmountInWords > 0)
                {
                    decimal value1 = 0;
                    if (decimal.TryParse(value, out value1))
                    {
                        value = GettingValueOfAmountInWordsProcess(value1, colData);
                    }
                }
            }
            return value;
        }

        private string GetFIColumnValue(MyControlProperties colData, object headerObj)
        {
            return GetFIColumnValue(colData.FIColumnData, headerObj);
        }
        /// <summary>
        /// Builds a query by putting header values into fiColumnData.Query and returns what
        /// GetResultFromDB gives back. Data, Member and Query must all be non-empty, otherwise the
        /// result is empty. Any exception from the lookup or the database is shown in a message box
        /// and an empty string is returned, so it never reaches the caller.
        /// </summary>
        private string GetFIColumnValue(AddFIColumnData fiColumnData, object headerObj)
        {
            try
            {
                if (!(string.IsNullOrEmpty(fiColumnData.Data) || string.IsNullOrEmpty(fiColumnData.Member) || string.IsNullOrEmpty(fiColumnData.Query)))
                {
                    string query = string.Empty;
                    // Member is split on commas without trimming, so "A, B" looks up " B" with its
                    // leading space.
                    var memberData = fiColumnData.Member.Split(',');
                    if (memberData != null && memberData.Count() > 0)
                    {
                        for (int i = 0; i < memberData.Count(); i++)
                        {
                            string mName = memberData[i];
                            // A leading "@@#" is stripped from the member name, so "@@#PartyId"
                            // and "PartyId" both replace the token "@@#PartyId@@#".
                            if (memberData[i].StartsWith("@@#"))
                            {
                                mName = mName.Remove(0, 3);
                            }
                            string propertyResult = string.Empty;
                            propertyResult = GetPropertyValueForFIColumn(mName, headerObj);
                            if (propertyResult != null)
                            {
                                // Single quotes are doubled so the value stays inside a quoted SQL
                                // string literal; for example A'B becomes A''B.
                                propertyResult = propertyResult.Replace("'", "''");
                            }
                            // While query is still empty it is seeded from the configured Query;
                            // after that each pass replaces its token in the text already built. A
                            // null propertyResult makes String.Replace remove the token.
                            if (string.IsNullOrEmpty(query))
                            {
                                query = fiColumnData.Query.Replace("@@#" + mName + "@@#", propertyResult);
                            }
                            else
                            {
                                query = query.Replace("@@#" + mName + "@@#", propertyResult);
                            }

                        }
                    }
                    // Tokens with no matching member in Member stay in the query text as written.
                    if (!string.IsNullOrEmpty(query))
                    {
                        return new GetDataBaseResultHelper().GetResultFromDB(query);
                    }
                }
            }
            catch (Exception exx)
            {
                MessageBox.Show(exx.Message);
            }
            return string.Empty;
        }
        /// <summary>
        /// Spells dValue as Prefix + whole part in words, then optionally " And " + fractional part
        /// in words, then Suffix. The value is first rounded by SetDecimalFooterColumns, so a blank
        /// DecimalPlaces keeps every digit and an unrecognised one keeps two. If the floored value
        /// does not fit in a long, the result is empty.
        /// </summary>
        private string GettingValueOfAmountInWordsProcess(decimal dValue, MyControlProperties colData)
        {
            long whole = 0;
            string result = string.Empty;
            string result1 = string.Empty;
            // Parsing and formatting here use the current culture at both ends, so the rounded
            // text converts back to the same decimal.
            decimal extValue1 = Convert.ToDecimal(SetDecimalFooterColumns(colData.DecimalPlaces, dValue.ToString()));
            if (long.TryParse((Math.Floor(extValue1)).ToString(), out whole))
            {
                // DateFormat chooses the wording. "Amount Format US" or a blank format uses
                // NumberToText with an int, so a whole part above Int32.MaxValue gives no words.
                // "Amount Format India" uses NumberToWords with the full long. Any other
                // DateFormat leaves the whole-part words empty.
                if (colData.DateFormat == "Amount Format US")
                {
                    int whole1 = 0;
                    if (int.TryParse(Math.Floor(extValue1).ToString(), out whole1))
                    {
                        result = new PrintFunctionsManager().NumberToText(whole1, true);
                    }
                }
                else if (colData.DateFormat == "Amount Format India")
                {
                    result = new PrintFunctionsManager().NumberToWords(whole);
                }
                else if (string.IsNullOrWhiteSpace(colData.DateFormat))
                {
                    int whole1 = 0;
                    if (int.TryParse(Math.Floor(extValue1).ToString(), out whole1))
                    {
                        result = new PrintFunctionsManager().NumberToText(whole1, true);
                    }
                }
                
                // The fraction is spelled as the integer formed by its digits. For example,
                // 1250.50 with DecimalPlaces "2" gives whole 1250 and fraction 0.50, whose text
                // "0.50" gives num[1] = "50", spelled as fifty. With DecimalPlaces "1" the
                // fraction becomes "0.5" and is spelled as five.
                decimal extValue2 = extValue1 - whole;
                if (extValue2 != decimal.Zero)
                {
                    // The invariant culture guarantees '.' as the separator that Split looks for.
                    var num = extValue2.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
                    if (num != null && num.Count() > 0)
                    {
                        int decValue = 0;
                        if (int.TryParse(num[1], out decValue))
                        {
                            if (colData.DateFormat == "Amount Format US")
                            {
                                result1 = new PrintFunctionsManager().NumberToText(decValue, true);
                            }
                            else if (colData.DateFormat == "Amount Format India")
                            {
                                result1 = new PrintFunctionsManager().NumberToWords(decValue);
                            }
                            else if (string.IsNullOrWhiteSpace(colData.DateFormat))
                            {
                                result1 = new PrintFunctionsManager().NumberToText(decValue, true);
                            }
                        }
                    }

                }
                string prefix = colData.Prefix;
                string suffix = colData.Suffix;
                // Prefix may hold two parts split on the case-sensitive text "And". The part
                // before it is always the lead-in; the part after it goes before Suffix only when
                // a fraction is spelled. For example, Prefix "Rupees And Paise" with a fraction
                // gives "Rupees " + whole + " And " + fraction + " Paise" + Suffix; with no
                // fraction " Paise" is dropped. Prefix must be non-null.
                var points = prefix.Split(new string[] { "And" }, StringSplitOptions.None);
                if (points != null && points.Count() > 0)
                {
                    prefix = points[0];
                }

                if (!string.IsNullOrEmpty(result1))
                {
                    if (points.Count() > 1)
                    {
                        suffix = points[1] + suffix;
                    }

                    result = prefix + result + " And " + result1 + suffix;
                }
                else
                {
                    result = prefix + result + suffix;
                }

            }
            return result;
        }

        /// <summary>
        /// Rounds bandValue to a fixed number of places only when columnType is "NumericColumn" and
        /// DecimalPlaces is "0" to "4". Any other type, place count or non-numeric text returns
        /// bandValue unchanged. For example, "3.14159" with "2" gives "3.14".
        /// </summary>
        private string SetDecimalPlacesForBandColumns(string decimalPlaces, string columnType, string bandValue)
        {
            decimal dValue;
            if (!string.IsNullOrEmpty(columnType) && columnType == "NumericColumn" && decimalPlaces != null && !string.IsNullOrEmpty(decimalPlaces) && decimal.TryParse(bandValue, out dValue))
            {
                if (decimalPlaces == "0")
                {
                    bandValue = dValue.ToString("0");
                }
                else if (decimalPlaces == "1")
                {
                    bandValue = dValue.ToString("0.0");
                }
                else if (decimalPlaces == "2")
                {
                    bandValue = dValue.ToString("0.00");
                }
                else if (decimalPlaces == "3")
                {
                    bandValue = dValue.ToString("0.000");
                }
                else if (decimalPlaces == "4")
                {
                    bandValue = dValue.ToString("0.0000");
                }
            }
            return bandValue;
        }
        /// <summary>
        /// Applies the same rounding as SetDecimalPlacesForBandColumns without the column-type
        /// check, and a place count outside "0" to "4", such as "6", falls back to two places. A
        /// null or empty decimalPlaces, or text that is not a number, returns bandValue unchanged.
        /// </summary>
        private string SetDecimalFooterColumns(string decimalPlaces, string bandValue)
        {
            decimal dValue;
            if (decimalPlaces != null && !string.IsNullOrEmpty(decimalPlaces) && decimal.TryParse(bandValue, out dValue))
            {
                if (decimalPlaces == "0")
                {
                    bandValue = dValue.ToString("0");
                }
                else if (decimalPlaces == "1")
                {
                    bandValue = dValue.ToString("0.0");
                }
                else if (decimalPlaces == "2")
                {
                    bandValue = dValue.ToString("0.00");
                }
                else if (decimalPlaces == "3")
                {
                    bandValue = dValue.ToString("0.000");
                }
                else if (decimalPlaces == "4")
                {
                    bandValue = dValue.ToString("0.0000");
                }
                else
                {
                    bandValue = dValue.ToString("0.00");
                }
            }
            return bandValue;
        }
        /// <summary>
        /// Looks colData.Title up in headerObj, which may be a Dictionary&lt;string, object&gt; of
        /// raw values or a Dictionary&lt;string, FTransValuesData&gt; whose TValue holds the value.
        /// Any other headerObj type, a missing key or a null value gives an empty string, and keys
        /// are matched with the dictionary's own comparer.
        /// </summary>
        public string GetPropertyValue(MyControlProperties colData, object headerObj)
        {
            string value = string.Empty;
            Dictionary<string, object> dictHdrObj = null;

            dictHdrObj = headerObj as Dictionary<string, object>;
            if (dictHdrObj != null)
            {
                if (dictHdrObj.ContainsKey(colData.Title) && dictHdrObj[colData.Title] != null)
                {
                    // The null check above matters because GetValueOfDict calls GetType on its
                    // argument.
                    value = GetValueOfDict(dictHdrObj[colData.Title], colData.DoNotPrintIfNoValue);
                }
            }
            else
            {
                Dictionary<string, FTransValuesData> dictFTValueObj = null;
                dictFTValueObj = headerObj as Dictionary<string, FTransValuesData>;
                if (dictFTValueObj != null)
                {
                    if (dictFTValueObj.ContainsKey(colData.Title) && dictFTValueObj[colData.Title] != null)
                    {
                        FTransValuesData fTrDat = dictFTValueObj[colData.Title];
                        if (fTrDat != null && fTrDat.TValue != null)
                        {
                            value = GetValueOfDict(fTrDat.TValue, colData.DoNotPrintIfNoValue);
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Turns a header value into display text by matching the simple name of its runtime type,
        /// not its full name or base types; unlisted types fall back to ToString. obj must be
        /// non-null. displaymember only matters for CommonMstData and defaults to empty, which
        /// selects Name, and GetPropertyValue never passes it.
        /// </summary>
        private string GetValueOfDict(object obj, int donotPrintIfNoValue, string displaymember = "")
        {
            string propertyResult = string.Empty;

            Type valType = obj.GetType();
                
            if (valType.Name.ToString().Equals("String"))
            {
                propertyResult = obj.ToString();
                return propertyResult;
            }
            else if (valType.Name.ToString().Equals("CommonMstData"))
            {
                CommonMstData agCommonMstDAta = obj as CommonMstData;
                if (agCommonMstDAta != null)
                {
                    switch (displaymember)
                    {
                        case "Code":
                            propertyResult = agCommonMstDAta.Code;
                            break;
                        case "Description":
                            propertyResult = agCommonMstDAta.Description;
                            break;
                        case "Name":
                            propertyResult = agCommonMstDAta.Name;
                            break;
                        // Both keys dereference Group, so Group must be non-null when either is
                        // requested.
                        case "Group.Name":
                        case "Group":
                            propertyResult = agCommonMstDAta.Group.Name;
                            break;
                        default:
                            propertyResult = agCommonMstDAta.Name;
                            break;
                    }
                }
                
                return propertyResult;
            }
            else if (valType.Name.ToString().Equals("ReportCMD"))
            {
                // Reads a string property called Name by reflection, and if none exists the result
                // stays empty. An exception is swallowed, and the method then returns
                // propertyResult from its last line.
                try
                {
                    foreach (PropertyInfo property in obj.GetType().GetProperties())
                    {
                        if (property.PropertyType.Name.ToLower().Contains("string") && property.Name == "Name")
                        {
                            propertyResult = obj.GetType().GetProperty(property.Name).GetValue(obj, null) as string;
                        }
                    }
                    return propertyResult;
                }
                catch (Exception)
                {

                }
            }
            else if (valType.Name.ToString().Equals("Decimal"))
            {
                // Decimals always print with four places, for example 12.5 as "12.5000"; with
                // donotPrintIfNoValue = 1 a zero prints as an empty string.
                decimal decValue = 0;
                if (decimal.TryParse(obj.ToString(), out decValue))
                {
                    if (donotPrintIfNoValue == 1)
                    {
                        if (decValue.Equals(decimal.Zero))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return decValue.ToString("0.0000");
                        }
                    }
                    else
                    {
                        return decValue.ToString("0.0000");
                    }
                }
            }
            else if (valType.Name.ToString().Equals("MstType"))
            {
                // A MstType value prints its Name.
                MstType mstValue = obj as MstType;
                if (mstValue != null)
                {
                    return mstValue.Name;
                }
            }
            else
            {
                // Any other type prints its ToString text, so an int or a DateTime uses its
                // default current-culture format.
                return obj.ToString();
            }
            return propertyResult;
        }


       

        /// <summary>
        /// Uses the same type dispatch as GetValueOfDict but gives the value placed inside an FI
        /// column query: Id values instead of names for CommonMstData, ReportCMD and MstType, so a
        /// query can match on identifiers. obj must be non-null.
        /// </summary>
        private string GetValueOfDictForFIColumn(object obj, int donotPrintIfNoValue)
        {
            string propertyResult = string.Empty;

            Type valType = obj.GetType();
            if (valType.Name.ToString().Equals("String"))
            {
                propertyResult = obj.ToString();
                return propertyResult;
            }
            else if (valType.Name.ToString().Equals("CommonMstData"))
            {
                CommonMstData agCommonMstDAta = obj as CommonMstData;
                if (agCommonMstDAta != null)
                {
                    propertyResult = agCommonMstDAta.Id.ToString();
                }

                return propertyResult;
            }
            else if (valType.Name.ToString().Equals("ReportCMD"))
            {
                try
                {
                    foreach (PropertyInfo property in obj.GetType().GetProperties())
                    {
                        // The first public property named Id whose type is Int64 is used, and a
                        // null value gives null through the ?. operator.
                        if (property.PropertyType.Name.ToLower().Contains("int64") && property.Name == "Id")
                        {
                            propertyResult = obj.GetType().GetProperty(property.Name).GetValue(obj, null)?.ToString();
                            break;
                        }
                    }
                    return propertyResult;
                }
                catch (Exception)
                {

                }
            }
            else if (valType.Name.ToString().Equals("Decimal"))
            {
                // With donotPrintIfNoValue other than 1 a decimal is written with four places, for
                // example 12.5 as "12.5000"; a zero with the flag set gives an empty string.
                decimal decValue = 0;
                if (decimal.TryParse(obj.ToString(), out decValue))
                {
                    if (donotPrintIfNoValue == 1)
                    {
                        if (decValue.Equals(decimal.Zero))
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        return decValue.ToString("0.0000");
                    }
                }
            }
            else if (valType.Name.ToString().Equals("MstType"))
            {
                MstType mstValue = obj as MstType;
                if (mstValue != null)
                {
                    // A MstType contributes its Id rather than its Name.
                    return mstValue.Id.ToString();
                }
            }
            else
            {
                return obj.ToString();
            }
            return propertyResult;
        }

        #endregion 
    }
}
