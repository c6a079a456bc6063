using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;

namespace IxneTor
{
    /// <summary>
    /// The page-drawing steps of the print worker: the page settings read from the saved design,
    /// the body rows built from the data objects, and the company info, page item, barcode, QR
    /// code, formula and function fields laid onto the page canvas.
    /// </summary>
    public partial class PrintWorkerNewForGBPanels
    {
        #region Page Settings

        /// <summary>
        /// Reads the page and print settings that NewPrintDesignXMLHelper writes on the
        /// PrintFormatData element. A missing attribute keeps the PrintModeData default.
        /// </summary>
        private PrintModeData SetTotalPageProperties(XElement pageEle)
        {
            PrintModeData data = new PrintModeData();

            data.PrintMode = GetAttributeText(pageEle, "PrintMode", data.PrintMode);
            data.DefaultPrinter = GetAttributeText(pageEle, "DefaultPrinter", data.DefaultPrinter);
            data.DoNotShowPromptWhilePrinting = GetAttributeInt(pageEle, "DoNotShowPromptWhilePrinting", data.DoNotShowPromptWhilePrinting);
            data.NoOfCopies = GetAttributeInt(pageEle, "NoOfCopies", data.NoOfCopies);
            data.FixedBody = GetAttributeInt(pageEle, "FixedBody", data.FixedBody);
            data.PrintTwoCopiesInTheSamePage = GetAttributeInt(pageEle, "PrintTwoCopiesInTheSamePage", data.PrintTwoCopiesInTheSamePage);
            data.VerticalPrinting = GetAttributeInt(pageEle, "VerticalPrinting", data.VerticalPrinting);
            data.HorizontalPrinting = GetAttributeInt(pageEle, "HorizontalPrinting", data.HorizontalPrinting);
            data.NoOfRows = GetAttributeInt(pageEle, "NoOfRows", data.NoOfRows);
            data.NoOfColumns = GetAttributeInt(pageEle, "NoOfColumns", data.NoOfColumns);
            data.PrintMethod = GetAttributeInt(pageEle, "PrintMethod", data.PrintMethod);
            data.MenuItemId = GetAttributeInt(pageEle, "MenuItemId", data.MenuItemId);
            data.ShouldNotPrintHeaderOnEveryPage = GetAttributeInt(pageEle, "ShouldNotPrintHeaderOnEveryPage", data.ShouldNotPrintHeaderOnEveryPage);
            data.FooterShouldPrintOnEveryPage = GetAttributeInt(pageEle, "FooterShouldPrintOnEveryPage", data.FooterShouldPrintOnEveryPage);
            data.PrintFooterOnLastPageWhereFooterDesigned = GetAttributeInt(pageEle, "PrintFooterOnLastPageWhereFooterDesigned", data.PrintFooterOnLastPageWhereFooterDesigned);
            data.Landscape = GetAttributeInt(pageEle, "Landscape", data.Landscape);
            data.ShowPrintPreview = GetAttributeInt(pageEle, "ShowPrintPreview", data.ShowPrintPreview);
            data.PageHeight = GetAttributeDouble(pageEle, "PageHeight", data.PageHeight);
            data.PageWidth = GetAttributeDouble(pageEle, "PageWidth", data.PageWidth);
            data.Left = GetAttributeDouble(pageEle, "Left", data.Left);
            data.Top = GetAttributeDouble(pageEle, "Top", data.Top);
            data.Right = GetAttributeDouble(pageEle, "Right", data.Right);
            data.Bottom = GetAttributeDouble(pageEle, "Bottom", data.Bottom);
            data.BLLeft = GetAttributeDouble(pageEle, "BLLeft", data.BLLeft);
            data.BLTop = GetAttributeDouble(pageEle, "BLTop", data.BLTop);
            data.BLRight = GetAttributeDouble(pageEle, "BLRight", data.BLRight);
            data.BLBottom = GetAttributeDouble(pageEle, "BLBottom", data.BLBottom);
            data.IsMultipleBodies = GetAttributeInt(pageEle, "IsMultipleBodies", data.IsMultipleBodies);
            data.MultipleBodyAndFooter = GetAttributeInt(pageEle, "MultipleBodyFooter", data.MultipleBodyAndFooter);
            data.MultipleHeader = GetAttributeInt(pageEle, "MultipleHeader", data.MultipleHeader);
            data.PwdForSC = GetAttributeInt(pageEle, "EnablePwdForSoftCopy", data.PwdForSC);
            data.PPNOfNFP = GetAttributeInt(pageEle, "PrintPageNoofNoOfPages", data.PPNOfNFP);
            data.EnableAdvPrinting = GetAttributeInt(pageEle, "EnableAdvPrinting", data.EnableAdvPrinting);

            return data;
        }

        private static string GetAttributeText(XElement ele, string name, string defaultValue)
        {
            return ele.Attribute(name) != null ? ele.Attribute(name).Value : defaultValue;
        }

        private static int GetAttributeInt(XElement ele, string name, int defaultValue)
        {
            return ele.Attribute(name) != null ? Convert.ToInt32(ele.Attribute(name).Value) : defaultValue;
        }

        private static double GetAttributeDouble(XElement ele, string name, double defaultValue)
        {
            return ele.Attribute(name) != null ? Convert.ToDouble(ele.Attribute(name).Value) : defaultValue;
        }

        /// <summary>
        /// Sizes a page from the design. In landscape the page keeps the portrait sheet and its
        /// content is turned by 90 degrees (see SendingPrintDesignToPrint), so width and height
        /// swap here.
        /// </summary>
        private void SetPageProperties(FixedPage page)
        {
            if (_pagePropertiesData.Landscape == 1)
            {
                page.Width = _pagePropertiesData.PageHeight;
                page.Height = _pagePropertiesData.PageWidth;
            }
            else
            {
                page.Width = _pagePropertiesData.PageWidth;
                page.Height = _pagePropertiesData.PageHeight;
            }
            page.Background = Brushes.White;
        }

        #endregion

        #region Body Rows

        /// <summary>
        /// Fills the body's BodyRowsXEle with one "Data" element for each data object of the body
        /// that has the element's name (Body1, Body2...). Each row holds IsPrinted="0" and one
        /// attribute for each column Title, in column order, with the raw value: the formatting
        /// is done when the row is drawn.
        /// </summary>
        private void BodyRowsProcess(XElement bodyEle, PrintableBodyDetailsData bodyDetailsData)
        {
            if (bodyDetailsData == null || _bodyObj == null)
            {
                return;
            }

            foreach (object item in _bodyObj)
            {
                PrintingDataObjects dataObjects = item as PrintingDataObjects;
                if (dataObjects == null || !bodyEle.Name.LocalName.Equals(dataObjects.Name))
                {
                    continue;
                }

                IEnumerable<object> rows = dataObjects.ObjList ?? dataObjects.Obj as IEnumerable<object>;
                if (rows == null)
                {
                    continue;
                }

                int rowNo = 0;
                foreach (object row in rows)
                {
                    rowNo++;
                    XElement rowEle = new XElement("Data", new XAttribute("IsPrinted", "0"));
                    foreach (PrintableBodyColumnPropertiesData colData in bodyDetailsData.BodyColumnsList)
                    {
                        if (string.IsNullOrEmpty(colData.Title) || rowEle.Attribute(colData.Title) != null)
                        {
                            continue;
                        }
                        rowEle.Add(new XAttribute(colData.Title, GetBodyColumnValue(colData, row, rowNo)));
                    }
                    bodyDetailsData.BodyRowsXEle.Add(rowEle);
                }
                rowsCountOfBody += rowNo;
            }
        }

        /// <summary>
        /// A formula column holds its formula in Name and is worked out on the row's values; an
        /// FI column runs its query with the row's values; RNo is the row number; any other column
        /// is the row's value under the column Title.
        /// </summary>
        private string GetBodyColumnValue(PrintableBodyColumnPropertiesData colData, object row, int rowNo)
        {
            if (colData.IsFormula)
            {
                MyControlProperties formula = new MyControlProperties();
                formula.Title = colData.Name;
                formula.DoNotPrintIfNoValue = colData.DoNotPrintIfNoValue;
                return GetFormulaColumnValue(formula, null, row);
            }
            if (colData.IsFIColumn)
            {
                return GetFIColumnValue(colData._fiColumnPropertiesData, row);
            }
            string value = GetBodyValueInDict(row, colData.Title, colData.DoNotPrintIfNoValue);
            if (string.IsNullOrEmpty(value) && colData.Title.Equals("RNo"))
            {
                value = rowNo.ToString();
            }
            return value ?? string.Empty;
        }

        #endregion

        #region Fonts

        private void GetFontStylesOfBodyHeader(PrintableBodyColumnPropertiesData colData, Label lb)
        {
            if (colData.FontSize > 0)
            {
                lb.FontSize = colData.FontSize;
            }
            if (!string.IsNullOrEmpty(colData.FontType))
            {
                lb.FontFamily = new FontFamily(colData.FontType);
            }
            lb.FontWeight = GetFontWeightByFontWeightName(colData.FontStyle);
            SetForeground(lb, colData.HForeground);
        }

        /// <summary>
        /// The rows take the column's row font where one is set, otherwise its header font.
        /// </summary>
        private void GetFontStylesOfBodyRows(PrintableBodyColumnPropertiesData colData, Label lb)
        {
            double fontSize = colData.ColumnRowsFontSize > 0 ? colData.ColumnRowsFontSize : colData.FontSize;
            if (fontSize > 0)
            {
                lb.FontSize = fontSize;
            }
            string fontType = !string.IsNullOrEmpty(colData.ColumnRowsFontType) ? colData.ColumnRowsFontType : colData.FontType;
            if (!string.IsNullOrEmpty(fontType))
            {
                lb.FontFamily = new FontFamily(fontType);
            }
            lb.FontWeight = GetFontWeightByFontWeightName(!string.IsNullOrEmpty(colData.ColumnRowsFontStyle) ? colData.ColumnRowsFontStyle : colData.FontStyle);
            SetForeground(lb, colData.ColumnRowsForeground);
        }

        private static void SetForeground(Label lb, string color)
        {
            if (!string.IsNullOrEmpty(color))
            {
                try
                {
                    lb.Foreground = new BrushConverter().ConvertFromString(color) as SolidColorBrush;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The FontWeights names of the font style list ("Bold", "Regular", "SemiBold"...); an
        /// empty or unknown name gives Normal.
        /// </summary>
        private FontWeight GetFontWeightByFontWeightName(string fontWeightName)
        {
            if (!string.IsNullOrEmpty(fontWeightName))
            {
                try
                {
                    return (FontWeight)new FontWeightConverter().ConvertFromString(fontWeightName);
                }
                catch (Exception)
                {
                }
            }
            return FontWeights.Normal;
        }

        #endregion

        #region Company Info And Page Items

        /// <summary>
        /// The company info holds the company's values as attributes named after the
        /// PrintableCompanyIntoData properties; the field's Title names the one to print.
        /// </summary>
        public string GetCompanyInfoDataValues(MyControlProperties lblData)
        {
            if (companyInfoXEle == null || string.IsNullOrEmpty(lblData.Title))
            {
                return string.Empty;
            }
            foreach (XElement ele in new[] { companyInfoXEle }.Concat(companyInfoXEle.Descendants()))
            {
                if (ele.Attribute(lblData.Title) != null)
                {
                    return ele.Attribute(lblData.Title).Value;
                }
            }
            return string.Empty;
        }

        private Canvas SetCompanyInfoDataToLabel(MyControlProperties lblData, Canvas panel, double footerTop)
        {
            MyPrintableLabel lb = new MyPrintableLabel(lblData, footerTop);
            new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, lblData);
            panel.Children.Add(lb);
            return panel;
        }

        /// <summary>
        /// Page number, date, time, user name, body row count and Original/Duplicate. NoOfPages is
        /// drawn by PrintNoofpagesInFooter once the page count is known.
        /// </summary>
        private Canvas GetPateItemPrintablePanel(MyControlProperties lblData, Canvas panel, int pageNo, double footerTop)
        {
            if (lblData.Title.Equals("NoOfPages"))
            {
                return panel;
            }
            if (lblData.Title.Equals("PageNo"))
            {
                lblData.MemberValue = pageNo.ToString();
            }
            else if (lblData.Title.Equals("PrintDate"))
            {
                lblData.MemberValue = DateTime.Now.ToShortDateString();
            }
            else if (lblData.Title.Equals("PrintTime"))
            {
                lblData.MemberValue = DateTime.Now.ToShortTimeString();
            }
            else if (lblData.Title.Equals("UserName"))
            {
                lblData.MemberValue = LoginUserSessionForDataLib._userName;
            }
            else if (lblData.Title.Equals("RowCountOfBody"))
            {
                lblData.MemberValue = rowsCountOfBody.ToString();
            }
            else if (lblData.Title.Equals("OriginalDuplicate"))
            {
                lblData.MemberValue = PrintDuplicateOrOriginalOnTopOfThePage(0);
            }

            MyPrintableLabel lb = new MyPrintableLabel(lblData, footerTop);
            new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, lblData);
            panel.Children.Add(lb);
            return panel;
        }

        /// <summary>
        /// The first copy of a print is the original, every later copy a duplicate.
        /// copyOffset counts further copies on top of the one this worker prints.
        /// </summary>
        public string PrintDuplicateOrOriginalOnTopOfThePage(int copyOffset)
        {
            return (_currentPagePrintingNo + copyOffset) == 0 ? "Original" : "Duplicate";
        }

        /// <summary>
        /// When the design prints more than one copy, each page is marked Original or Duplicate
        /// at its top right corner.
        /// </summary>
        private Canvas AddNoofCopiesToCanvas(Canvas cans, int pageNo)
        {
            if (_pagePropertiesData.NoOfCopies > 1)
            {
                MyControlProperties copyLabel = new MyControlProperties();
                copyLabel.Title = "OriginalDuplicate";
                copyLabel.MemberValue = PrintDuplicateOrOriginalOnTopOfThePage(0);
                copyLabel.Alignment = "Right";
                double pageWidth = _pagePropertiesData.Landscape == 1 ? _pagePropertiesData.PageHeight : _pagePropertiesData.PageWidth;
                copyLabel.Left = pageWidth - _pagePropertiesData.Right - copyLabel.Width;
                copyLabel.Top = _pagePropertiesData.Top;
                cans.Children.Add(new MyPrintableLabel(copyLabel, 0));
            }
            return cans;
        }

        #endregion

        #region Barcode And QR Code

        /// <summary>
        /// Draws the field's barcode at its place (or at the footer position) with the text of its
        /// Member, read from the header data.
        /// </summary>
        private Canvas GetBarcodeImage(MyControlProperties lblData, Canvas panel, double footerTop, PrintableHeaderDetailsData gbData)
        {
            string text = GetHeaderMemberText(lblData.BarcodeImagePropertiesData.Member, lblData.DoNotPrintIfNoValue);
            if (!string.IsNullOrEmpty(text))
            {
                Image image = new BodyPropertiesHelper().GetBarcodeImage(lblData.BarcodeImagePropertiesData, text);
                if (image != null)
                {
                    image.RenderTransform = new TranslateTransform(lblData.Left, footerTop > 0 ? footerTop : lblData.Top);
                    panel.Children.Add(image);
                }
            }
            return panel;
        }

        private Canvas PrintHeaderQRCode(MyControlProperties lblData, Canvas panel, double footerTop)
        {
            string text = GetHeaderMemberText(lblData.QRCodePropertiesData.Member, lblData.DoNotPrintIfNoValue);
            if (!string.IsNullOrEmpty(text))
            {
                Image image = new QRCodeHelper().GetQRCode(lblData.QRCodePropertiesData, text);
                image.RenderTransform = new TranslateTransform(lblData.Left, footerTop > 0 ? footerTop : lblData.Top);
                panel.Children.Add(image);
            }
            return panel;
        }

        /// <summary>
        /// The Member of a barcode or QR code may name several header fields, joined by commas;
        /// their values are joined in the same order.
        /// </summary>
        private string GetHeaderMemberText(string member, int doNotPrintIfNoValue)
        {
            if (string.IsNullOrEmpty(member) || _headerObj == null)
            {
                return string.Empty;
            }
            List<string> values = new List<string>();
            foreach (string name in member.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
            {
                MyControlProperties field = new MyControlProperties();
                field.Title = name;
                field.DoNotPrintIfNoValue = doNotPrintIfNoValue;
                values.Add(GetPropertyValue(field, _headerObj));
            }
            return string.Join(",", values);
        }

        #endregion

        #region Formula, Function And FI Columns

        /// <summary>
        /// The formula is the field's Title, for example "Qty*Rate" or "(NetAmount-Discount)/2".
        /// Each operand is a number, a value of the body row (for a body formula column), a header
        /// value, or else the sum of that column over the body that holds it. The result is
        /// worked out with DataTable.Compute; a formula that can't be worked out gives "".
        /// </summary>
        private string GetFormulaColumnValue(MyControlProperties colData, object headerObj, object bodyRowObj)
        {
            string formula = colData.Title;
            if (string.IsNullOrEmpty(formula))
            {
                return string.Empty;
            }
            char[] operators = { '+', '-', '*', '/', '(', ')' };
            string[] words = formula.Split(operators, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0).Distinct().OrderByDescending(x => x.Length).ToArray();

            foreach (string word in words)
            {
                decimal number;
                if (decimal.TryParse(word, out number))
                {
                    continue;
                }
                decimal memberValue = 0;
                string text = string.Empty;
                if (bodyRowObj != null)
                {
                    text = GetBodyValueInDict(bodyRowObj, word, 0);
                }
                else if (headerObj != null)
                {
                    MyControlProperties field = new MyControlProperties();
                    field.Title = word;
                    text = GetPropertyValue(field, headerObj);
                }
                if (!decimal.TryParse(text, out memberValue))
                {
                    PrintableBodyDetailsData body = _bodysList.Concat(_printbodyOnFooterList).FirstOrDefault(x => x != null && x.BodyColumnsList.Any(c => c.Title.Equals(word)));
                    if (body != null)
                    {
                        memberValue = GetBodySumValue(body.BodyRootName, word);
                    }
                }
                formula = formula.Replace(word, memberValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            try
            {
                object result = new DataTable().Compute(formula, string.Empty);
                decimal value = Convert.ToDecimal(result);
                return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A function field works on the rows of its body (Data). Sum, Min, Max and Avg aggregate
        /// Member over the rows; a compare condition (Contains, Equals, GreaterThan...) keeps the
        /// rows whose Member meets ConditionValue, and a second condition on SubMember then either
        /// filters those rows again or aggregates SubMember over them. With a PrintableValue the
        /// field prints that text when some row is left; otherwise it prints the aggregate, or the
        /// number of rows left.
        /// </summary>
        private string GetFunctionColumnValue(MyControlProperties colData, object headerObj)
        {
            FunctionColumnData function = colData.FunctioncolumnData;
            if (string.IsNullOrEmpty(function.Data) || string.IsNullOrEmpty(function.Member) || string.IsNullOrEmpty(function.Condition))
            {
                return string.Empty;
            }

            string dataType;
            IEnumerable<object> rows;
            GetBodyMemberValidation(_bodyObj, function.Member, out dataType, function.Data, out rows);
            if (rows == null)
            {
                return string.Empty;
            }

            if (IsAggregateCondition(function.Condition))
            {
                return AggregateOfRows(rows, function.Member, function.Condition, colData.DoNotPrintIfNoValue);
            }

            List<object> filtered = GetFilterListByCondition(rows, function.Member, function.Condition, function.ConditionValue, colData.DoNotPrintIfNoValue);
            if (!string.IsNullOrEmpty(function.SubMember) && !string.IsNullOrEmpty(function.SubCondition))
            {
                if (IsAggregateCondition(function.SubCondition))
                {
                    return AggregateOfRows(filtered, function.SubMember, function.SubCondition, colData.DoNotPrintIfNoValue);
                }
                filtered = GetFilterListByCondition(filtered, function.SubMember, function.SubCondition, function.SubConditionValue, colData.DoNotPrintIfNoValue);
            }

            if (!string.IsNullOrEmpty(function.PrintableValue))
            {
                return filtered.Count > 0 ? function.PrintableValue : string.Empty;
            }
            if (filtered.Count == 0 && colData.DoNotPrintIfNoValue == 1)
            {
                return string.Empty;
            }
            return filtered.Count.ToString();
        }

        private static bool IsAggregateCondition(string condition)
        {
            return condition == "Sum" || condition == "Min" || condition == "Max" || condition == "Avg";
        }

        private string AggregateOfRows(IEnumerable<object> rows, string member, string condition, int doNotPrintIfNoValue)
        {
            List<decimal> values = new List<decimal>();
            foreach (object row in rows)
            {
                decimal value;
                decimal.TryParse(GetBodyValueInDict(row, member, 0), out value);
                values.Add(value);
            }
            decimal result = 0;
            if (values.Count > 0)
            {
                switch (condition)
                {
                    case "Sum": result = values.Sum(); break;
                    case "Min": result = values.Min(); break;
                    case "Max": result = values.Max(); break;
                    case "Avg": result = values.Average(); break;
                }
            }
            if (result == 0 && doNotPrintIfNoValue == 1)
            {
                return string.Empty;
            }
            return result.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value an FI column's query is filled with: the header (or body row) value of the
        /// member, masters by their Id.
        /// </summary>
        private string GetPropertyValueForFIColumn(string member, object headerObj)
        {
            Dictionary<string, object> dictHdrObj = headerObj as Dictionary<string, object>;
            if (dictHdrObj != null)
            {
                if (dictHdrObj.ContainsKey(member) && dictHdrObj[member] != null)
                {
                    return GetValueOfDictForFIColumn(dictHdrObj[member], 0);
                }
                return string.Empty;
            }
            Dictionary<string, FTransValuesData> dictFTValueObj = headerObj as Dictionary<string, FTransValuesData>;
            if (dictFTValueObj != null)
            {
                if (dictFTValueObj.ContainsKey(member) && dictFTValueObj[member] != null && dictFTValueObj[member].TValue != null)
                {
                    return GetValueOfDictForFIColumn(dictFTValueObj[member].TValue, 0);
                }
                return string.Empty;
            }
            if (headerObj != null)
            {
                return GetBodyValueInDict(headerObj, member, 0);
            }
            return string.Empty;
        }

        #endregion
    }
}
