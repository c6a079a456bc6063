/*
 * Formats the values shown in body-column labels of a printed layout and builds barcode images for
 * it. SetAdditionalPropertiesOfBodyPrintableLabelByList is the entry point for a label. It finds
 * the column settings whose Title equals the XML attribute's local name, then applies alignment,
 * number formatting and prefix/suffix in that order. Each later step reads the label content that
 * the earlier step wrote. Number formatting draws on per-column decimal places and column format,
 * and on session-wide amount format and per-type decimal places from LoginUserSessionForDataLib.
 * GetBarcodeImage maps string settings onto the Barcode encoder and wraps the result in a sized
 * WPF Image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CalroVio.Enums;
using FI_DataLib;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;

namespace IxneTor
{
    public class BodyPropertiesHelper
    {
        /// <summary>
        /// Top and bottom margin for the TextBlock that finally holds each label's text. It is
        /// overwritten on every call to SetAdditionalPropertiesOfBodyPrintableLabelByList, so the
        /// instance always uses the margin from the most recent call.
        /// </summary>
        private int _rowMargin;
        public BodyPropertiesHelper()
        {
        }

        /// <summary>
        /// Returns true only when Data and Query are non-null and Member, Title and Query are
        /// non-empty. If Query is an empty string, the outer check passes but the inner one fails,
        /// so the method returns false without showing the message.
        /// </summary>
        public bool AddFIColumnValidation(AddFIColumnsWindow uc)
        {
            if (uc._fiColumnData.Data != null && uc._fiColumnData.Query != null &&
                !string.IsNullOrEmpty(uc._fiColumnData.Member) &&
                !string.IsNullOrEmpty(uc._fiColumnData.Title))
            {
                if (!string.IsNullOrEmpty(uc._fiColumnData.Query))
                {
                    return true;
                }
            }
            else
                System.Windows.MessageBox.Show("Please enter all fields.", "Message");
            return false;
        }

        public void SetAdditionalPropertiesOfBodyPrintableLabelByList(MyPrintableLabel lb, XAttribute att, List<PrintableBodyColumnPropertiesData> columnDataList,int rowMargin)
        {
            _rowMargin = rowMargin;
            // Matching is exact and case-sensitive. SingleOrDefault gives null when no column
            // matches and throws when two columns share the same title.
            var currentColumnData = columnDataList.Where(x => x.Title.Equals(att.Name.LocalName)).ToList()
                .SingleOrDefault();
            // A label with no matching column settings keeps its content and alignment unchanged.
            if(currentColumnData!=null)
            {
                // Order matters: the decimal step may replace lb.Content, and for
                // non-NonNumericColumn types the prefix/suffix step starts from lb.Content, so it
                // must run last.
                SetAlignmentForBodyColumnValues(currentColumnData, lb);
                SetDecimalPlacesForBodyColumnValues(currentColumnData, att.Value, lb);
                SetPrefixAndSuffixForBodyColumnValues(currentColumnData, att.Value, lb); 
            }
        }

        /// <summary>
        /// Only the exact values "Right" and "Center" are honoured directly. Any other non-null
        /// value, such as "Left", falls through to the data-type check, where Rate, Qty and Amount
        /// are right-aligned and other types keep the label's existing alignment. A null Alignment
        /// leaves the label untouched, even for numeric types.
        /// </summary>
        public void SetAlignmentForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, Label lb)
        {
            if (currentColumnData.Alignment != null)
            {
                if (currentColumnData.Alignment.Equals("Right"))
                {
                    lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                }
                else if (currentColumnData.Alignment.Equals("Center"))
                {
                    lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                }
                else
                {
                    if (!string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                    {
                        if (currentColumnData.ColumnDataType.Equals("Rate") ||
                            currentColumnData.ColumnDataType.Equals("Qty") ||
                            currentColumnData.ColumnDataType.Equals("Amount"))
                        {
                            lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For NumericColumn, per-column DecimalPlaces are applied and then the column or session
        /// amount format. NonNumericColumn and any other type, such as "Image", use the session
        /// decimal places for Rate, Amount or Qty. With an empty value and a non-zero
        /// DoNotPrintIfNoValue, the numeric branch keeps an empty string, which the format step
        /// returns unchanged.
        /// </summary>
        public void SetDecimalPlacesForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, string lbContent, Label lb)
        {
            if (currentColumnData.ColumnType == "NumericColumn")
            {
                string setDecimalPlacesForBodyColumn = string.Empty;
                if (currentColumnData.DecimalPlaces != null)
                {
                    if (!string.IsNullOrEmpty(lbContent))
                    {
                        setDecimalPlacesForBodyColumn = DecimalPlacesToContent(currentColumnData.DecimalPlaces, lbContent, currentColumnData.BandColumn);
                    }
                    else if (currentColumnData.DoNotPrintIfNoValue == 0)
                    {
                        // An empty value is printed as zero at the column's precision, e.g.
                        // DecimalPlaces "2" gives "0.00".
                        setDecimalPlacesForBodyColumn = GetDecimalPlacesValue(currentColumnData.DecimalPlaces, 0);
                    }

                }
                else
                {
                    // Without per-column decimal places, the starting text is the label's current
                    // content, not the attribute value passed in as lbContent.
                    setDecimalPlacesForBodyColumn = lb.Content.ToString();

                }

                lb.Content = SetColumnFormatForBodyColumns(currentColumnData.ColumnFormat, setDecimalPlacesForBodyColumn, currentColumnData.DecimalPlaces);
            }
            else if (currentColumnData.ColumnType == "NonNumericColumn")
            {
                if (!string.IsNullOrEmpty(lbContent) && !string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                {
                    string finalvalue = SetDefaultDecimalPlaces(currentColumnData.ColumnDataType, lbContent);
                    lb.Content = finalvalue;

                }
            }
            else
            {
                if (!string.IsNullOrEmpty(lbContent) && !string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                {
                    string finalvalue = SetDefaultDecimalPlaces(currentColumnData.ColumnDataType, lbContent);
                    lb.Content = finalvalue;
                }

            }

        }

        /// <summary>
        /// A column with a non-empty BandColumn keeps its text verbatim. Otherwise TryParse leaves
        /// d at 0 on failure, so "abc" with decimal places "2" becomes "0.00".
        /// </summary>
        private string DecimalPlacesToContent(string decimalPlaces, string content, string bandColumn)
        {
            decimal d = 0;
            if (!string.IsNullOrEmpty(bandColumn))
                return content;
            decimal.TryParse(content, out d);
            return GetDecimalPlacesValue(decimalPlaces, d);
        }

        /// <summary>
        /// Maps "0" to "4" onto fixed custom patterns that round and pad, e.g. 12.3456 with "2"
        /// gives "12.35" and 5 with "3" gives "5.000". Any other value, including " " or null,
        /// returns the number at its own precision. Patterns use the current culture's decimal
        /// separator.
        /// </summary>
        private string GetDecimalPlacesValue(string decimalPlaces, decimal value)
        {
            if (decimalPlaces == "0")
            {
                return value.ToString("0");  
            }

            if (decimalPlaces == "1")
            {
                return value.ToString("0.0");
            }

            if (decimalPlaces == "2")
            {
                return value.ToString("0.00");
            }

            if (decimalPlaces == "3")
            {
                return value.ToString("0.000");
            }

            if (decimalPlaces == "4")
            {
                return value.ToString("0.0000");
            }

            return value.ToString();
        }

        /// <summary>
        /// A parseable value is rendered with exactly two decimals, e.g. "7.5" becomes "7.50".
        /// Anything else is returned as given.
        /// </summary>
        private string SetDefaultDecimalPlacesForDesignedPrintFormat(string attVal)
        {
            string returnVal = string.Empty;
            decimal d;
            if (decimal.TryParse(attVal, out d))
            {

                returnVal = d.ToString("0.00");
            }
            else
            {
                returnVal = attVal;
            }
            return returnVal;
        }

        /// <summary>
        /// A non-empty ColumnFormat always takes precedence over the session setting, and an
        /// unrecognised one leaves the value unchanged. Only a null or empty ColumnFormat falls
        /// back to the session amount format, where "US" and "India" apply and "None", null or
        /// other values leave the value as is.
        /// </summary>
        private string SetColumnFormatForBodyColumns(string ColumnFormat, string finalValue, string decimalPlaces)
        {
            if (ColumnFormat == "Amount Format US")
            {
                finalValue = GetAmountInUSFormat(finalValue, decimalPlaces);
            }
            else if (ColumnFormat == "Amount Format India")
            {
                finalValue = GetAmountInIndiaFormat(finalValue, decimalPlaces);
            }
            else
            {
                if (string.IsNullOrEmpty(ColumnFormat) && LoginUserSessionForDataLib._amountFormat != null &&
                    !LoginUserSessionForDataLib._amountFormat.Equals("None"))
                {
                    if (LoginUserSessionForDataLib._amountFormat.Equals("US"))
                    {
                        finalValue = GetAmountInUSFormat(finalValue, decimalPlaces);
                    }
                    else if (LoginUserSessionForDataLib._amountFormat.Equals("India"))
                    {
                        finalValue = GetAmountInIndiaFormat(finalValue, decimalPlaces);
                    }
                }
            }
            return finalValue;
        }

        /// <summary>
        /// Uses the hi-IN culture's currency format with the symbol blanked, so digits are grouped
        /// in the Indian style, e.g. 1234567.5 with "2" gives the digits 12,34,567.50. A null or "
        /// " decimal-places value trims to plain "c", which uses the culture's default digit count.
        /// Text that does not parse is returned unchanged.
        /// </summary>
        private string GetAmountInIndiaFormat(string finalValue, string decimalPlaces)
        {
            decimal dec_finalValue = 0;
            if (decimal.TryParse(finalValue, out dec_finalValue))
            {
                System.Globalization.CultureInfo _IndianCultureInfo = new System.Globalization.CultureInfo("hi-IN");
                _IndianCultureInfo.NumberFormat.CurrencySymbol = "";
                finalValue = dec_finalValue.ToString("c" + decimalPlaces?.Trim(), _IndianCultureInfo);
            }
            return finalValue; 
        }

        /// <summary>
        /// Formats with "N" against a freshly constructed NumberFormatInfo, so grouping and decimal
        /// separator do not depend on the current culture. For example, 1234567.5 with "2" gives
        /// "1,234,567.50". A null decimal-places value yields plain "N", which uses that
        /// NumberFormatInfo's default digit count.
        /// </summary>
        private string GetAmountInUSFormat(string finalValue, string decimalPlaces)
        {
            decimal dec_finalValue = 0;
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.CurrencyGroupSeparator = ",";
            nfi.CurrencySymbol = "";                
            if (decimal.TryParse(finalValue, out dec_finalValue))
            {
                finalValue = dec_finalValue.ToString("N" + decimalPlaces?.Trim(), nfi);
            }
            return finalValue;

        }

        /// <summary>
        /// Precision starts at 2 and is replaced by the session setting for "Rate", "Amount" or
        /// "Qty", matched case-sensitively. Session values 0 to 6 map to padded patterns, and
        /// anything else falls back to two places. For example, a Qty setting of 3 turns "5" into
        /// "5.000". Unparseable text is returned unchanged.
        /// </summary>
        private string SetDefaultDecimalPlaces(string columnDataType, string attVal)
        {
            string returnVal = string.Empty;
            int df = 2;

            if (columnDataType.Equals("Rate"))
            {
                df = LoginUserSessionForDataLib._rateDecimalPlaces;
            }
            else if (columnDataType.Equals("Amount"))
            {
                df = LoginUserSessionForDataLib._amountDecimalPlaces;
            }
            else if (columnDataType.Equals("Qty"))
            {
                df = LoginUserSessionForDataLib._qtyDecimalPlaces;
            }

            decimal d;
            if (decimal.TryParse(attVal, out d))
            {
                if (df.ToString() == "0")
                {
                    returnVal = d.ToString("0");
                }
                else if (df.ToString() == "1")
                {
                    returnVal = d.ToString("0.0");
                }
                else if (df.ToString() == "2")
                {
                    returnVal = d.ToString("0.00");
                }
                else if (df.ToString() == "3")
                {
                    returnVal = d.ToString("0.000");
                }
                else if (df.ToString() == "4")
                {
                    returnVal = d.ToString("0.0000");
                }

                else if (df.ToString() == "5")
                {
                    returnVal = d.ToString("0.00000");
                }
                else if (df.ToString() == "6")
                {
                    returnVal = d.ToString("0.000000");
                }
                else
                {
                    returnVal = d.ToString("0.00");
                }
            }
            else
            {
                returnVal = attVal;
            }
            return returnVal;

        }

        /// <summary>
        /// Returns null when the encode type is a non-empty string not listed below, because the
        /// encoder is then never called. An empty encode type defaults to CODE128, and barcode
        /// alignment defaults to center for empty or unrecognised values. The bitmap is always
        /// encoded at 1024x512 black on white, and the WPF Image is then stretched to BarcodeWidth
        /// by BarcodeHeight.
        /// </summary>
        public Image GetBarcodeImage(BarcodeImagePropertiesData _barcodeImagePropertiesData, string barcodeText)
        {

            IxneTor.Barcode bc = new IxneTor.Barcode();

            // BarcodeAlignment is compared after ToString, Trim and ToLower, so "Left" and "LEFT"
            // both select LEFT.
            if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.BarcodeAlignment.ToString().Trim().ToLower()))
            {
                switch (_barcodeImagePropertiesData.BarcodeAlignment.ToString().Trim().ToLower())
                {
                    case "left":
                        bc.Alignment = IxneTor.AlignmentPositions.LEFT;
                        break;
                    case "right":
                        bc.Alignment = IxneTor.AlignmentPositions.RIGHT;
                        break;
                    default:
                        bc.Alignment = IxneTor.AlignmentPositions.CENTER;
                        break;

                }
            }
            else
            {
                bc.Alignment = IxneTor.AlignmentPositions.CENTER;
            }

            var encodeType = IxneTor.TYPE.UNSPECIFIED;

            // These names are matched exactly and case-sensitively, unlike the alignment and
            // label-position values.
            if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.EncodeType))
            {
                switch (_barcodeImagePropertiesData.EncodeType)
                {
                    case "UPC-A":
                        encodeType = IxneTor.TYPE.UPCA;
                        break;
                    case "UPC-E":
                        encodeType = IxneTor.TYPE.UPCE;
                        break;
                    case "UPC 2 Digit Ext.":
                        encodeType = IxneTor.TYPE.UPC_SUPPLEMENTAL_2DIGIT;
                        break;
                    case "UPC 5 Digit Ext.":
                        encodeType = IxneTor.TYPE.UPC_SUPPLEMENTAL_5DIGIT;
                        break;
                    case "EAN-13":
                        encodeType = IxneTor.TYPE.EAN13;
                        break;
                    case "JAN-13":
                        encodeType = IxneTor.TYPE.JAN13;
                        break;
                    case "EAN-8":
                        encodeType = IxneTor.TYPE.EAN8;
                        break;
                    case "ITF-14":
                        encodeType = IxneTor.TYPE.ITF14;
                        break;
                    case "Codabar":
                        encodeType = IxneTor.TYPE.Codabar;
                        break;
                    case "PostNet":
                        encodeType = IxneTor.TYPE.PostNet;
                        break;
                    case "Bookland/ISBN":
                        encodeType = IxneTor.TYPE.BOOKLAND;
                        break;
                    case "Code 11":
                        encodeType = IxneTor.TYPE.CODE11;
                        break;
                    case "Code 39":
                        encodeType = IxneTor.TYPE.CODE39;
                        break;
                    case "Code 39 Extended":
                        encodeType = IxneTor.TYPE.CODE39Extended;
                        break;
                    case "Code 93":
                        encodeType = IxneTor.TYPE.CODE93;
                        break;
                    case "LOGMARS":
                        encodeType = IxneTor.TYPE.LOGMARS;
                        break;
                    case "MSI":
                        encodeType = IxneTor.TYPE.MSI_Mod10;
                        break;
                    case "Interleaved 2 of 5":
                        encodeType = IxneTor.TYPE.Interleaved2of5;
                        break;
                    case "Standard 2 of 5":
                        encodeType = IxneTor.TYPE.Standard2of5;
                        break;
                    case "Code 128":
                        encodeType = IxneTor.TYPE.CODE128;
                        break;
                    case "Code 128-A":
                        encodeType = IxneTor.TYPE.CODE128A;
                        break;
                    case "Code 128-B":
                        encodeType = IxneTor.TYPE.CODE128B;
                        break;
                    case "Code 128-C":
                        encodeType = IxneTor.TYPE.CODE128C;
                        break;
                    case "Telepen":
                        encodeType = IxneTor.TYPE.TELEPEN;
                        break;
                    case "FIM":
                        encodeType = IxneTor.TYPE.FIM;
                        break;
                    case "Pharmacode":
                        encodeType = IxneTor.TYPE.PHARMACODE;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                encodeType = IxneTor.TYPE.CODE128;
            }


            System.Drawing.Image _imageToReturn = null;

            if (encodeType != IxneTor.TYPE.UNSPECIFIED)
                {
                    bc.IncludeLabel = Convert.ToBoolean(_barcodeImagePropertiesData.IncludeLabel);
                    // Parses the enum name case-insensitively, which yields RotateNoneFlipNone,
                    // meaning no rotation and no flip.
                    bc.RotateFlipType = (System.Drawing.RotateFlipType)Enum.Parse(typeof(System.Drawing.RotateFlipType), "RotateNoneFlipNone", true);
                    // Label position is matched after Trim and ToUpper. Empty or unrecognised
                    // values fall back to BOTTOMCENTER.
                    if (!string.IsNullOrEmpty(_barcodeImagePropertiesData.LableAlignment))
                    {
                        switch (_barcodeImagePropertiesData.LableAlignment.Trim().ToUpper())
                        {
                            case "BOTTOMLEFT":
                                bc.LabelPosition = LabelPositions.BOTTOMLEFT;
                                break;
                            case "BOTTOMRIGHT":
                                bc.LabelPosition = LabelPositions.BOTTOMRIGHT;
                                break;
                            case "TOPCENTER":
                                bc.LabelPosition = LabelPositions.TOPCENTER;
                                break;
                            case "TOPLEFT":
                                bc.LabelPosition = LabelPositions.TOPLEFT;
                                break;
                            case "TOPRIGHT":
                                bc.LabelPosition = LabelPositions.TOPRIGHT;
                                break;
                            default:
                                bc.LabelPosition = LabelPositions.BOTTOMCENTER;
                                break;
                        }
                    }
                    else
                    {
                        bc.LabelPosition = LabelPositions.BOTTOMCENTER;
                    }
                    // LableFontStyle is passed as the font family name in both branches, and only
                    // the exact value "Bold" also makes the font bold. LableSize is cast to float
                    // as the point size.
                    if (_barcodeImagePropertiesData.LableFontStyle == "Bold")
                    {
                        bc.LabelFont = new System.Drawing.Font(_barcodeImagePropertiesData.LableFontStyle, (float)_barcodeImagePropertiesData.LableSize, System.Drawing.FontStyle.Bold);
                    }
                    else
                    {
                        bc.LabelFont = new System.Drawing.Font(_barcodeImagePropertiesData.LableFontStyle, (float)_barcodeImagePropertiesData.LableSize, System.Drawing.FontStyle.Regular);
                    }

                    _imageToReturn = bc.Encode(encodeType, barcodeText, System.Drawing.Color.Black, System.Drawing.Color.White, 1024, 512);
                }

                if (_imageToReturn != null)
                {
                    var myimg = new System.Windows.Controls.Image
                    {
                        Width = _barcodeImagePropertiesData.BarcodeWidth,
                        Height = _barcodeImagePropertiesData.BarcodeHeight
                    };
                    // Converts the System.Drawing image into a WPF ImageSource so it can sit in a
                    // WPF Image control, and disposes the System.Drawing image.
                    ImageSource img = PrintLibHelper.ToBitmapSource(_imageToReturn);
                    myimg.Source = img;
                    // Fill stretches the 1024x512 bitmap to the configured width and height
                    // without keeping its aspect ratio.
                    myimg.Stretch = Stretch.Fill;
                    return myimg;
                }

                return null;
            
        }

        /// <summary>
        /// NonNumericColumn starts from the raw attribute value, and every other type starts from
        /// the label's current content as left by the earlier steps. A null content leaves the
        /// starting text empty. The label always ends up holding a TextBlock with _rowMargin above
        /// and below, and the text wraps only when WordWrap is 1.
        /// </summary>
        private void SetPrefixAndSuffixForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, string lbContent, Label lb)
        {
            string setPreSufValue = string.Empty;
            if (currentColumnData != null && !string.IsNullOrEmpty(currentColumnData.ColumnType) && currentColumnData.ColumnType == "NonNumericColumn")
            {
                setPreSufValue = lbContent;
            }
            else
            {
                if(lb.Content!=null)
                { 
                setPreSufValue = lb.Content.ToString();
                }
            }

            // Prefix and Suffix must both be non-null for either to apply. Each non-empty one is
            // then added, e.g. Prefix "Rs." with Suffix "" turns "10.00" into "Rs.10.00", while a
            // null Suffix adds nothing at all.
            if (currentColumnData.Prefix != null && currentColumnData.Suffix != null && setPreSufValue != null)
            {
                if (!string.IsNullOrEmpty(currentColumnData.Prefix) && !string.IsNullOrEmpty(currentColumnData.Suffix))
                {
                    setPreSufValue = currentColumnData.Prefix + setPreSufValue + currentColumnData.Suffix;
                    lb.Content = setPreSufValue;
                }
                else if (!string.IsNullOrEmpty(currentColumnData.Prefix))
                {
                    setPreSufValue = currentColumnData.Prefix + setPreSufValue;
                    lb.Content = setPreSufValue;
                }
                else if (!string.IsNullOrEmpty(currentColumnData.Suffix))
                {
                    setPreSufValue = setPreSufValue + currentColumnData.Suffix;
                    lb.Content = setPreSufValue;
                }
            }
            if (currentColumnData.WordWrap == 1 && setPreSufValue!=null)
            {
                TextBlock tb = new TextBlock() { Text = setPreSufValue, TextWrapping = TextWrapping.Wrap, Margin=new Thickness(0,_rowMargin,0,_rowMargin) };
                lb.Content = tb;
            }
            else
            {
                TextBlock tb = new TextBlock() { Text = setPreSufValue,Margin = new Thickness(0, _rowMargin, 0, _rowMargin) };
                lb.Content = tb;
            }

        }

    }
}
