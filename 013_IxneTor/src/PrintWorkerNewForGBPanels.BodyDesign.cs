/*
 * Reads a report body's layout description from XML into a PrintableBodyDetailsData object that
 * the print worker can use for the body section. BodyFillingValues is the only method here. It
 * copies each recognised attribute of the body element into BodyPripertiesData, turns each child
 * of a Columns element into a column entry, and folds a SubTotals element's attributes back into
 * the same body properties. Nothing is shared between calls: each call builds and returns a new
 * object, and the source XML is only read.
 */
#region using directives
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using System;
using System.Drawing;
using System.Linq.Expressions;
using CalroVio;
using FI_DataLib;
using System.Xml.Linq;
#endregion



namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        /// <summary>
        /// Parses one body element and returns its settings. Every attribute is optional: an absent
        /// attribute leaves whatever value the data classes give by default. A present attribute is
        /// converted with Convert using the current culture, so malformed text stops parsing with a
        /// FormatException. Attribute and element lookups use names with no namespace.
        /// </summary>
        private PrintableBodyDetailsData BodyFillingValues(XElement sourceXEle)
        {
            // A fresh result object for each call, so repeated calls on the same element give
            // independent copies.
            var bodyDetails = new PrintableBodyDetailsData();

            // LocalName drops any namespace, so a namespaced body element reports only its short
            // name here.
            bodyDetails.BodyRootName = sourceXEle.Name.LocalName;

            // Each block below is a presence check followed by a read. Checking for null first
            // keeps a missing attribute from throwing when .Value is read.
            if (sourceXEle.Attribute("BodyName") != null)
            {
                bodyDetails.BodyPripertiesData.BodyName = sourceXEle.Attribute("BodyName").Value;
            }

            if (sourceXEle.Attribute("Left") != null)
            {
                bodyDetails.BodyPripertiesData.Left = Convert.ToDouble(sourceXEle.Attribute("Left").Value);
            }

            if (sourceXEle.Attribute("Top") != null)
            {
                bodyDetails.BodyPripertiesData.Top = Convert.ToDouble(sourceXEle.Attribute("Top").Value);
            }

            if (sourceXEle.Attribute("Height") != null)
            {
                bodyDetails.BodyPripertiesData.Height = Convert.ToDouble(sourceXEle.Attribute("Height").Value);
            }

            if (sourceXEle.Attribute("FontSize") != null)
            {
                bodyDetails.BodyPripertiesData.FontSize = Convert.ToDouble(sourceXEle.Attribute("FontSize").Value);
            }

            if (sourceXEle.Attribute("FontType") != null)
            {
                bodyDetails.BodyPripertiesData.FontType = sourceXEle.Attribute("FontType").Value;
            }

            if (sourceXEle.Attribute("FontStyle") != null)
            {
                bodyDetails.BodyPripertiesData.FontStyle = sourceXEle.Attribute("FontStyle").Value;
            }

            if (sourceXEle.Attribute("ColumnHeaderHeight") != null)
            {
                bodyDetails.BodyPripertiesData.ColumnHeaderHeight = Convert.ToDouble(sourceXEle.Attribute("ColumnHeaderHeight").Value);
            }

            // RowHeight goes through Convert.ToInt32, unlike Height and ColumnHeaderHeight, so
            // RowHeight="20" works but RowHeight="20.5" throws a FormatException.
            if (sourceXEle.Attribute("RowHeight") != null)
            {
                bodyDetails.BodyPripertiesData.RowHeight = Convert.ToInt32(sourceXEle.Attribute("RowHeight").Value);
            }

            // This and the settings that follow are read as integers, so they must be written as
            // whole numbers such as "0" or "1". Text like "true" throws.
            if (sourceXEle.Attribute("DoNotPrintBodyHeader") != null)
            {
                bodyDetails.BodyPripertiesData.DoNotPrintBodyHeader = Convert.ToInt32(sourceXEle.Attribute("DoNotPrintBodyHeader").Value);
            }

            if (sourceXEle.Attribute("DoNotPrintHeaderBorderLines") != null)
            {
                bodyDetails.BodyPripertiesData.DoNotPrintHeaderBorderLines = Convert.ToInt32(sourceXEle.Attribute("DoNotPrintHeaderBorderLines").Value);
            }

            if (sourceXEle.Attribute("DoNotPrintBodyBorderLines") != null)
            {
                bodyDetails.BodyPripertiesData.DoNotPrintBodyBorderLines = Convert.ToInt32(sourceXEle.Attribute("DoNotPrintBodyBorderLines").Value);
            }

            if (sourceXEle.Attribute("PrintBorderLinesForEveryRow") != null)
            {
                bodyDetails.BodyPripertiesData.PrintBorderLinesForEveryRow = Convert.ToInt32(sourceXEle.Attribute("PrintBorderLinesForEveryRow").Value);
            }

            if (sourceXEle.Attribute("ProductTypeWisePrinting") != null)
            {
                bodyDetails.BodyPripertiesData.ProductTypeWisePrinting = Convert.ToInt32(sourceXEle.Attribute("ProductTypeWisePrinting").Value);
            }

            if (sourceXEle.Attribute("GroupSimilarProducts") != null)
            {
                bodyDetails.BodyPripertiesData.GroupSimilarProducts = Convert.ToInt32(sourceXEle.Attribute("GroupSimilarProducts").Value);
            }

            if (sourceXEle.Attribute("RequiredBandColumns") != null)
            {
                bodyDetails.BodyPripertiesData.RequiredBandColumns = Convert.ToInt32(sourceXEle.Attribute("RequiredBandColumns").Value);
            }

            if (sourceXEle.Attribute("RowMargin") != null)
            {
                bodyDetails.BodyPripertiesData.RowMargin = Convert.ToInt32(sourceXEle.Attribute("RowMargin").Value);
            }

            if (sourceXEle.Attribute("SubTotal") != null)
            {
                bodyDetails.BodyPripertiesData.SubTotal = Convert.ToInt32(sourceXEle.Attribute("SubTotal").Value);
            }

            if (sourceXEle.Attribute("MultiplePrinters") != null)
            {
                bodyDetails.BodyPripertiesData.MultiplePrinters = Convert.ToInt32(sourceXEle.Attribute("MultiplePrinters").Value);
            }

            if (sourceXEle.Attribute("GroupWiseSubTotals") != null)
            {
                bodyDetails.BodyPripertiesData.GroupWiseSubTotals = Convert.ToInt32(sourceXEle.Attribute("GroupWiseSubTotals").Value);
            }

            if (sourceXEle.Attribute("PrintOnlySubTotals") != null)
            {
                bodyDetails.BodyPripertiesData.PrintOnlySubTotals = Convert.ToInt32(sourceXEle.Attribute("PrintOnlySubTotals").Value);
            }

            if (sourceXEle.Attribute("PrintPageTotals") != null)
            {
                bodyDetails.BodyPripertiesData.PrintPageTotals = Convert.ToInt32(sourceXEle.Attribute("PrintPageTotals").Value);
            }

            if (sourceXEle.Attribute("BroughtForward") != null)
            {
                bodyDetails.BodyPripertiesData.BroughtForward = Convert.ToInt32(sourceXEle.Attribute("BroughtForward").Value);
            }

            // BroughtForwardText, CarriedOver and PageTotalValues are kept as raw strings, with no
            // parsing or validation here.
            if (sourceXEle.Attribute("BroughtForwardText") != null)
            {
                bodyDetails.BodyPripertiesData.BroughtForwardText = sourceXEle.Attribute("BroughtForwardText").Value;
            }

            if (sourceXEle.Attribute("CarriedOver") != null)
            {
                bodyDetails.BodyPripertiesData.CarriedOver = sourceXEle.Attribute("CarriedOver").Value;
            }

            if (sourceXEle.Attribute("PageTotalValues") != null)
            {
                bodyDetails.BodyPripertiesData.PageTotalValues = sourceXEle.Attribute("PageTotalValues").Value;
            }

            // PageTotalsFontSize is read as an integer, while FontSize and SubTotalsFontSize are
            // read as doubles. A value such as "9.5" is accepted for those two but fails here.
            if (sourceXEle.Attribute("PageTotalsFontSize") != null)
            {
                bodyDetails.BodyPripertiesData.PageTotalsFontSize = Convert.ToInt32(sourceXEle.Attribute("PageTotalsFontSize").Value);
            }

            if (sourceXEle.Attribute("PageTotalsFontType") != null)
            {
                bodyDetails.BodyPripertiesData.PageTotalsFontType = sourceXEle.Attribute("PageTotalsFontType").Value;
            }

            if (sourceXEle.Attribute("PageTotalsFontStyle") != null)
            {
                bodyDetails.BodyPripertiesData.PageTotalsFontStyle = sourceXEle.Attribute("PageTotalsFontStyle").Value;
            }

            if (sourceXEle.Attribute("ProductVariantWisePrinting") != null)
            {
                bodyDetails.BodyPripertiesData.ProductVariantWisePrinting = Convert.ToInt32(sourceXEle.Attribute("ProductVariantWisePrinting").Value);
            }

            // Only child elements named Columns or SubTotals are acted on. Any other child is
            // skipped without error.
            foreach (var bodyChildNode in sourceXEle.Elements())
            {
                // If several Columns elements are present, all their children go into the same
                // BodyColumnsList in document order.
                if (bodyChildNode.Name.LocalName.Equals("Columns"))
                {
                    // Every child of Columns becomes a column whatever its element name. For
                    // example, two children named Qty and Rate give two list entries in that
                    // order.
                    foreach (var columnNode in bodyChildNode.Elements())
                    {
                        // A new column object per child, so one column's attribute never leaks
                        // into the next. Attributes the child lacks keep this object's default
                        // values.
                        var _columnPropertiesData = new PrintableBodyColumnPropertiesData();

                        if (columnNode.Attribute("Name") != null)
                        {
                            _columnPropertiesData.Name = columnNode.Attribute("Name").Value;
                        }

                        if (columnNode.Attribute("Title") != null)
                        {
                            _columnPropertiesData.Title = columnNode.Attribute("Title").Value;
                        }

                        if (columnNode.Attribute("Caption") != null)
                        {
                            _columnPropertiesData.Caption = columnNode.Attribute("Caption").Value;
                        }

                        if (columnNode.Attribute("ColumnHeaderAlignment") != null)
                        {
                            _columnPropertiesData.ColumnHeaderAlignment = columnNode.Attribute("ColumnHeaderAlignment").Value;
                        }

                        if (columnNode.Attribute("Alignment") != null)
                        {
                            _columnPropertiesData.Alignment = columnNode.Attribute("Alignment").Value;
                        }

                        if (columnNode.Attribute("ColumnType") != null)
                        {
                            _columnPropertiesData.ColumnType = columnNode.Attribute("ColumnType").Value;
                        }

                        // DecimalPlaces is stored as the attribute text, not converted to a
                        // number.
                        if (columnNode.Attribute("DecimalPlaces") != null)
                        {
                            _columnPropertiesData.DecimalPlaces = columnNode.Attribute("DecimalPlaces").Value;
                        }

                        if (columnNode.Attribute("ColumnFormat") != null)
                        {
                            _columnPropertiesData.ColumnFormat = columnNode.Attribute("ColumnFormat").Value;
                        }

                        // Width is read as a double, so fractional widths such as "37.5" are
                        // accepted under a culture that uses a dot as its decimal mark.
                        if (columnNode.Attribute("Width") != null)
                        {
                            _columnPropertiesData.Width = Convert.ToDouble(columnNode.Attribute("Width").Value);
                        }

                        if (columnNode.Attribute("FontSize") != null)
                        {
                            _columnPropertiesData.FontSize = Convert.ToDouble(columnNode.Attribute("FontSize").Value);
                        }

                        if (columnNode.Attribute("FontType") != null)
                        {
                            _columnPropertiesData.FontType = columnNode.Attribute("FontType").Value;
                        }

                        if (columnNode.Attribute("FontStyle") != null)
                        {
                            _columnPropertiesData.FontStyle = columnNode.Attribute("FontStyle").Value;
                        }

                        // The column's Foreground attribute is stored in HForeground.
                        // ColumnRowsForeground is read separately further down.
                        if (columnNode.Attribute("Foreground") != null)
                        {
                            _columnPropertiesData.HForeground = columnNode.Attribute("Foreground").Value;
                        }

                        // WordWrap, like the other integer column flags below, must be
                        // whole-number text.
                        if (columnNode.Attribute("WordWrap") != null)
                        {
                            _columnPropertiesData.WordWrap = Convert.ToInt32(columnNode.Attribute("WordWrap").Value);
                        }

                        if (columnNode.Attribute("Prefix") != null)
                        {
                            _columnPropertiesData.Prefix = columnNode.Attribute("Prefix").Value;
                        }

                        if (columnNode.Attribute("Suffix") != null)
                        {
                            _columnPropertiesData.Suffix = columnNode.Attribute("Suffix").Value;
                        }

                        if (columnNode.Attribute("BandColumn") != null)
                        {
                            _columnPropertiesData.BandColumn = columnNode.Attribute("BandColumn").Value;
                        }

                        if (columnNode.Attribute("PrintPageTotals") != null)
                        {
                            _columnPropertiesData.PrintPageTotals = Convert.ToInt32(columnNode.Attribute("PrintPageTotals").Value);
                        }

                        if (columnNode.Attribute("Hide") != null)
                        {
                            _columnPropertiesData.Hide = Convert.ToInt32(columnNode.Attribute("Hide").Value);
                        }

                        if (columnNode.Attribute("ColumnRowsFontSize") != null)
                        {
                            _columnPropertiesData.ColumnRowsFontSize = Convert.ToDouble(columnNode.Attribute("ColumnRowsFontSize").Value);
                        }

                        if (columnNode.Attribute("ColumnRowsFontType") != null)
                        {
                            _columnPropertiesData.ColumnRowsFontType = columnNode.Attribute("ColumnRowsFontType").Value;
                        }

                        if (columnNode.Attribute("ColumnRowsFontStyle") != null)
                        {
                            _columnPropertiesData.ColumnRowsFontStyle = columnNode.Attribute("ColumnRowsFontStyle").Value;
                        }

                        if (columnNode.Attribute("ColumnRowsForeground") != null)
                        {
                            _columnPropertiesData.ColumnRowsForeground = columnNode.Attribute("ColumnRowsForeground").Value;
                        }

                        // Convert.ToBoolean accepts "True" or "False" in any letter case. Text
                        // such as "1" throws a FormatException.
                        if (columnNode.Attribute("IsFormula") != null)
                        {
                            _columnPropertiesData.IsFormula = Convert.ToBoolean(columnNode.Attribute("IsFormula").Value);
                        }

                        // The IsValid attribute is read as an integer and stored in ULWithBold.
                        if (columnNode.Attribute("IsValid") != null)
                        {
                            _columnPropertiesData.ULWithBold = Convert.ToInt32(columnNode.Attribute("IsValid").Value);
                        }

                        if (columnNode.Attribute("DepBinding") != null)
                        {
                            _columnPropertiesData.DepBinding = columnNode.Attribute("DepBinding").Value;
                        }

                        if (columnNode.Attribute("MultiLinePrint") != null)
                        {
                            _columnPropertiesData.MultiLinePrint = Convert.ToInt32(columnNode.Attribute("MultiLinePrint").Value);
                        }

                        if (columnNode.Attribute("DoNotPrintIfNoValue") != null)
                        {
                            _columnPropertiesData.DoNotPrintIfNoValue = Convert.ToInt32(columnNode.Attribute("DoNotPrintIfNoValue").Value);
                        }

                        // Nested elements are looked at only when the column has child elements. A
                        // column without them keeps IsFIColumn at its default.
                        if (columnNode.HasElements)
                        {
                            foreach (var FIColNode in columnNode.Elements())
                            {
                                // The whole name string is compared, so this matches only an
                                // element named FIColumn in no namespace. Other nested element
                                // names are ignored.
                                if (FIColNode.Name.ToString().Equals("FIColumn"))
                                {
                                    // Each child of FIColumn writes the same three fields, so with
                                    // several children the last one's values remain.
                                    foreach (var FIColElements in FIColNode.Elements())
                                    {
                                        // Unlike the optional attributes above, Data, Member and
                                        // Query are read without a presence check. Each child of
                                        // FIColumn must carry all three, or reading .Value throws
                                        // and parsing of the whole body stops.
                                        _columnPropertiesData._fiColumnPropertiesData.Data = FIColElements.Attribute("Data").Value;
                                        _columnPropertiesData._fiColumnPropertiesData.Member = FIColElements.Attribute("Member").Value;
                                        _columnPropertiesData._fiColumnPropertiesData.Query = FIColElements.Attribute("Query").Value;
                                        // The column's own Title is copied here. This works
                                        // because the Title attribute was already read earlier in
                                        // the same loop pass; if the column had no Title, the
                                        // default value is copied instead.
                                        _columnPropertiesData._fiColumnPropertiesData.Title = _columnPropertiesData.Title;
                                        // IsFIColumn becomes true only when FIColumn has at least
                                        // one child element. An empty FIColumn element leaves the
                                        // flag untouched.
                                        _columnPropertiesData.IsFIColumn = true;
                                    }
                                }
                                    
                            }
                        }

                        // The column is added only after all its attributes and FIColumn details
                        // are filled in, so the list never holds a half-read entry.
                        bodyDetails.BodyColumnsList.Add(_columnPropertiesData);
                    }
                }
                else if (bodyChildNode.Name.LocalName.Equals("SubTotals"))
                {
                    // SubTotals settings are stored on the body-level properties, not in a list.
                    // If more than one SubTotals element appears, a later one overwrites any
                    // attribute it also carries.
                    if (bodyChildNode.Attribute("Key") != null)
                    {
                        bodyDetails.BodyPripertiesData.Key = bodyChildNode.Attribute("Key").Value;
                    }

                    if (bodyChildNode.Attribute("Values") != null)
                    {
                        bodyDetails.BodyPripertiesData.Values = bodyChildNode.Attribute("Values").Value;
                    }

                    // SubTotalsFontSize is read as a double, so a value such as "8.5" is accepted
                    // here.
                    if (bodyChildNode.Attribute("SubTotalsFontSize") != null)
                    {
                        bodyDetails.BodyPripertiesData.SubTotalsFontSize = Convert.ToDouble(bodyChildNode.Attribute("SubTotalsFontSize").Value);
                    }

                    if (bodyChildNode.Attribute("SubTotalsFontType") != null)
                    {
                        bodyDetails.BodyPripertiesData.SubTotalsFontType = bodyChildNode.Attribute("SubTotalsFontType").Value;
                    }

                    if (bodyChildNode.Attribute("SubTotalsFontStyle") != null)
                    {
                        bodyDetails.BodyPripertiesData.SubTotalsFontStyle = bodyChildNode.Attribute("SubTotalsFontStyle").Value;
                    }
                }
            }

            // Returns the filled object. Settings that were absent from the XML keep the defaults
            // of PrintableBodyDetailsData and its parts.
            return bodyDetails;
        }

    }
}
