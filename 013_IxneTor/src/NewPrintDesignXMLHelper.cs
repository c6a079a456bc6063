/*
 * Turns the current state of a print-design panel into one "PrintFormatData" XML tree, ready to be
 * saved or to replace a stored design. GetXElementForSave first checks that the design-name box is
 * not blank, while GetXElementForUpdate takes the stored name from its caller; past that, both
 * build the same tree in the same order: header, bodies, footer, then images. The header, body and
 * footer sections are each written only when the matching Header, Body or Footer flag in the
 * design properties equals 1. The page settings, print options and identity attributes are written
 * only with the header, so a design whose Header flag is not 1 carries none of them. Every value
 * is read from the PrintDesignPanel given to the constructor, and GetXElement turns each
 * individual control into a "ColumnName" element based on its exact runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using System.Xml.Linq;
using CalveRel;
using FI_DataLib;
using CalveRel.Constants;

namespace IxneTor
{
    /// <summary>
    /// Builds XML from a PrintDesignPanel's current state; the panel is read, never modified, and
    /// each call returns a new tree.
    /// </summary>
    public class NewPrintDesignXMLHelper
    {
        /// <summary>
        /// Source of every value written: design properties, grid collection, group-box list, page
        /// properties and the PrintPanel used as the reference for TranslatePoint.
        /// </summary>
        private PrintDesignPanel _printDesignPanel;

        /// <summary>
        /// Written as both MenuItemId and MenuItemName (as its decimal text) whenever the header
        /// section is built.
        /// </summary>
        private int _menuItemId;

        private LandevelPrintMode _printMode;

        /// <summary>
        /// Only stores the references; nothing is read from the panel until one of the GetXElement
        /// methods runs.
        /// </summary>
        public NewPrintDesignXMLHelper(PrintDesignPanel panel, int menuItemId,LandevelPrintMode printMode)
        {
            _printDesignPanel = panel;
            _menuItemId = menuItemId;
            _printMode = printMode;
        }

        /// <summary>
        /// Returns a tree whose text value is "-1" when the design name is blank, after showing a
        /// message box; otherwise returns the full design tree, so callers can test Value for "-1"
        /// before saving.
        /// </summary>
        public XElement GetXElementForSave()
        {
            XElement xele = new XElement("PrintFormatData");
            // Trim makes a name of only spaces count as blank, so it is rejected the same way as
            // an empty box.
            if (string.IsNullOrEmpty(_printDesignPanel._propertiesPanel.txtInvoiceName.Text.Trim()))
            {
                // Setting Value on the new, still-empty element makes "-1" its only content, with
                // no attributes or children.
                xele.Value = "-1";
                MessageBox.Show("Please enter the Name of Design.", "Message");
                return xele;
            }
            else
            {                
                string existingFormatName = _printDesignPanel._propertiesPanel.txtInvoiceName.Text;

                // Identity attributes, page settings and header group boxes all hang off this
                // flag, so the name entered above is written into the XML only when the header is
                // enabled.
                if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Header.Equals(1))
                {
                    xele.Add(new XAttribute("MenuItemId", _menuItemId));
                    // MenuItemName holds the same number as MenuItemId, rendered as a string.
                    xele.Add(new XAttribute("MenuItemName", _menuItemId.ToString()));
                    xele.Add(new XAttribute("PrintFormatName", _printDesignPanel._propertiesPanel.txtInvoiceName.Text));
                    // GetPrintFormatXEle adds attributes to the element it is given and returns
                    // that same element, so this assignment keeps the same root.
                    xele = GetPrintFormatXEle(xele);
                    XElement headElementData = GetHeaderXElementData();
                    xele.Add(headElementData);
                }

                if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Body.Equals(1))
                {
                    // The counter starts at 0 and is incremented before use, so grids are named
                    // Body1, Body2, … in the order of _dgCollection.
                    int i = 0;
                    if (_printDesignPanel._dgCollection.Count > 0)
                    {
                        foreach (var item in _printDesignPanel._dgCollection)
                        {
                            i++;
                            XElement xBody = new XElement("Body" + i.ToString());
                            // GetBodyXElementData writes the grid-level attributes straight onto
                            // xBody and returns a separate "Columns" element, which is then
                            // attached here.
                            XElement xColumns = GetBodyXElementData(xBody, item.PrintableDG);
                            // Here Columns is attached even when the grid has no columns, which
                            // yields an empty "Columns" child; the update path skips it in that
                            // case.
                            xBody.Add(xColumns);                                                        
                            XElement xSubTotal = GetSubTotalsXElementData(item.PrintableDG);
                            // GetSubTotalsXElementData always adds its five attributes, so this
                            // check passes every time that call returns and each body gets a
                            // SubTotals child.
                            if (xSubTotal.HasAttributes)
                            {
                                xBody.Add(xSubTotal);
                            }
                            xele.Add(xBody);
                        }
                    }
                }

                if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Footer.Equals(1))
                {
                    XElement footerElementData = GetFooterXElementData();
                    xele.Add(footerElementData);
                }

                // Images are collected into one "Image" container after the footer; it is added
                // whenever the list is non-empty, even if every panel is then skipped for a null
                // Tag.
                if (_printDesignPanel._listHeaderDragPanel.Count > 0)
                {
                    XElement imagesEle = new XElement("Image");
                    foreach (MyDraggablePanel dp in _printDesignPanel._listHeaderDragPanel)
                    {
                        // The first child is read before the Tag check, so each panel in this list
                        // is expected to hold at least one child.
                        FrameworkElement element = dp.Children[0] as FrameworkElement;
                        if (dp.Tag != null)
                        {
                            // The panel's Tag, turned into a string, is passed on as the image
                            // path or logo marker that GetXElementForImage stores as Value.
                            imagesEle.Add(GetXElementForImage(element, dp.Tag.ToString()));
                        }
                    }
                    xele.Add(imagesEle);
                }
            }
            return xele;
        }

        /// <summary>
        /// Adds the print-job and page-layout attributes to xele and returns the same element; both
        /// entry points call it only inside the header branch.
        /// </summary>
        private XElement GetPrintFormatXEle(XElement xele)
        {
            // When no print mode is set, this falls back to the name of LandevelPrintMode.Machine
            // and ignores the mode passed to the constructor.
            string printMode = LandevelPrintMode.Machine.ToString();
            if (_printDesignPanel._designProWinData.PrintMode != null)
            {
                printMode = _printDesignPanel._designProWinData.PrintMode;
            }
            xele.Add(new XAttribute("PrintMode", printMode));

            // A missing default printer is written as an empty attribute rather than left out, so
            // DefaultPrinter is always present.
            string defaultPrinter = string.Empty;
            if (_printDesignPanel._designProWinData.DefaultPrinter != null)
            {
                defaultPrinter = _printDesignPanel._designProWinData.DefaultPrinter;
            }
            xele.Add(new XAttribute("DefaultPrinter", defaultPrinter));

            // Both branches produce the same number: any nonzero value is written as stored, and
            // zero is written as 0.
            if (_printDesignPanel._designProWinData.DoNotShowPromptWhilePrinting != 0)
            {
                xele.Add(new XAttribute("DoNotShowPromptWhilePrinting", _printDesignPanel._designProWinData.DoNotShowPromptWhilePrinting));
            }
            else
            {
                xele.Add(new XAttribute("DoNotShowPromptWhilePrinting", 0));
            }
            // NoOfCopies is kept as text; "3" becomes 3, while "0", "-2", non-numeric text or null
            // all fall back to 1, so the attribute is always at least 1.
            int noOfCopies = 1;
            if (int.TryParse(_printDesignPanel._designProWinData.NoOfCopies, out noOfCopies) && noOfCopies > 0)
            {
                xele.Add(new XAttribute("NoOfCopies", noOfCopies));
            }
            else
            {
                xele.Add(new XAttribute("NoOfCopies", 1));
            }

            // Every design built here is marked IsDefault="1", whatever its earlier setting.
            xele.Add(new XAttribute("IsDefault", 1));

            // The user id comes from the shared login session, not from the design panel.
            xele.Add(new XAttribute("UserId", LoginUserSessionForDataLib._userId));
            if (_printDesignPanel._designProWinData.ApplyToAllUsers != 0)
            {
                xele.Add(new XAttribute("ApplyToAllUsers", _printDesignPanel._designProWinData.ApplyToAllUsers));
            }
            else
            {
                xele.Add(new XAttribute("ApplyToAllUsers", 0));
            }

            xele.Add(new XAttribute("FixedBody", _printDesignPanel._designProWinData.FixedBody));
            // This flag also chooses which attributes are written next: VerticalPrinting and
            // HorizontalPrinting when it equals 1, and NoOfRows and NoOfColumns set to 0
            // otherwise.
            xele.Add(new XAttribute("PrintTwoCopiesInTheSamePage", _printDesignPanel._designProWinData.PrintTwoCopiesInTheSamePage));                        

            int vPrint = 0;
            if (_printDesignPanel._designProWinData.PrintTwoCopiesInTheSamePage.Equals(1))
            {
                xele.Add(new XAttribute("VerticalPrinting", _printDesignPanel._designProWinData.VerticalPrinting));
            }
            else
            {
                // When two copies per page is off, the VerticalPrinting attribute is not written
                // at all; NoOfRows="0" is written in its place.
                xele.Add(new XAttribute("NoOfRows", vPrint));
            }

            int hPrint = 0;
            if (_printDesignPanel._designProWinData.PrintTwoCopiesInTheSamePage.Equals(1))
            {
                xele.Add(new XAttribute("HorizontalPrinting", _printDesignPanel._designProWinData.HorizontalPrinting));
            }
            else
            {
                // Same pattern as above: without two copies per page, NoOfColumns="0" replaces
                // HorizontalPrinting.
                xele.Add(new XAttribute("NoOfColumns", hPrint));
            }

            // The print method is held as display text and written as the integer value of the
            // matching PrintMethods member; when no text is set, the attribute is omitted
            // entirely.
            if (_printDesignPanel._designProWinData.PrintMethod != null)
            {
                int mValue = 0;
                // Each enum member is paired with its description from
                // PrintLibHelper.GetEnumDescription, and the first member whose MstType Name
                // equals the stored text wins; if none matches, mValue stays 0.
                foreach (PrintMethods method in Enum.GetValues(typeof(PrintMethods)))
                {
                    int p = Convert.ToInt32(method);
                    MstType printMethod = new MstType(p, PrintLibHelper.GetEnumDescription(method));
                    if (_printDesignPanel._designProWinData.PrintMethod.Equals(printMethod.Name))
                    {
                        mValue = p;
                        break;
                    }
                }
                xele.Add(new XAttribute("PrintMethod", mValue));
            }
            
            // The next five flags are copied as stored, with no defaulting.
            xele.Add(new XAttribute("ShouldNotPrintHeaderOnEveryPage", _printDesignPanel._designProWinData.ShouldNotPrintHeaderOnEveryPage));
            xele.Add(new XAttribute("FooterShouldPrintOnEveryPage", _printDesignPanel._designProWinData.FooterShouldPrintOnEveryPage));
            xele.Add(new XAttribute("PrintFooterOnLastPageWhereFooterDesigned", _printDesignPanel._designProWinData.PrintFooterOnLastPageWhereFooterDesigned));            
            xele.Add(new XAttribute("Landscape", _printDesignPanel._designProWinData.Landscape));
            xele.Add(new XAttribute("ShowPrintPreview", _printDesignPanel._designProWinData.ShowPrintPreview));

            // Page size and margins come from the separate page-properties object, not from the
            // print options above it.
            xele.Add(new XAttribute("PageHeight", _printDesignPanel._pagePropertiesData.Height));
            xele.Add(new XAttribute("PageWidth", _printDesignPanel._pagePropertiesData.Width));
            xele.Add(new XAttribute("Left", _printDesignPanel._pagePropertiesData.Left));
            xele.Add(new XAttribute("Top", _printDesignPanel._pagePropertiesData.Top));
            xele.Add(new XAttribute("Right", _printDesignPanel._pagePropertiesData.Right));
            xele.Add(new XAttribute("Bottom", _printDesignPanel._pagePropertiesData.Bottom));

            xele.Add(new XAttribute("BLLeft", _printDesignPanel._pagePropertiesData.BLLeft));
            xele.Add(new XAttribute("BLTop", _printDesignPanel._pagePropertiesData.BLTop));
            xele.Add(new XAttribute("BLRight", _printDesignPanel._pagePropertiesData.BLRight));
            xele.Add(new XAttribute("BLBottom", _printDesignPanel._pagePropertiesData.BLBottom));

            // IsMultipleBodies is added only when there are two or more grids; with zero or one
            // grid it is omitted rather than written as 0.
            if (_printDesignPanel._dgCollection != null && _printDesignPanel._dgCollection.Count > 1)
            {
                xele.Add(new XAttribute("IsMultipleBodies", 1));
            }

            // Several stored properties go out under longer attribute names: MBF as
            // MultipleBodyFooter, MH as MultipleHeader, PwdForSC as EnablePwdForSoftCopy and
            // PPNOfNFP as PrintPageNoofNoOfPages.
            xele.Add(new XAttribute("MultipleBodyFooter", _printDesignPanel._designProWinData.MBF));
            xele.Add(new XAttribute("MultipleHeader", _printDesignPanel._designProWinData.MH));
            xele.Add(new XAttribute("EnablePwdForSoftCopy", _printDesignPanel._designProWinData.PwdForSC));
            xele.Add(new XAttribute("PrintPageNoofNoOfPages", _printDesignPanel._designProWinData.PPNOfNFP));
            xele.Add(new XAttribute("EnableAdvPrinting", _printDesignPanel._designProWinData.EnableAdvPrinting));

            return xele;
        }

        /// <summary>
        /// Builds the same tree as GetXElementForSave but takes the format name from the caller,
        /// with no blank-name check and no message box, so it always returns a full tree.
        /// </summary>
        public XElement GetXElementForUpdate(string existingFormatName)
        {
            XElement xele = new XElement("PrintFormatData");
            if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Header.Equals(1))
            {
                xele.Add(new XAttribute("MenuItemId", _menuItemId));
                xele.Add(new XAttribute("MenuItemName", _menuItemId.ToString()));
                xele.Add(new XAttribute("PrintFormatName", existingFormatName));
                xele = GetPrintFormatXEle(xele);
                XElement headElementData = GetHeaderXElementData();
                xele.Add(headElementData);
            }

            // The collection is looped over without a Count check; an empty collection simply adds
            // no Body elements.
            if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Body.Equals(1))
            {
                int i = 0;
                foreach (var item in _printDesignPanel._dgCollection)
                {
                    i++;
                    XElement xBody = new XElement("Body" + i.ToString());
                    XElement xColumns = GetBodyXElementData(xBody, item.PrintableDG);
                    // Unlike the save path, a grid with no columns gets no Columns child, so such
                    // a Body element carries only attributes and SubTotals.
                    if (xColumns.HasElements)
                    {
                        xBody.Add(xColumns);
                    }
                    XElement xSubTotal = GetSubTotalsXElementData(item.PrintableDG);
                    if (xSubTotal.HasAttributes)
                    {
                        xBody.Add(xSubTotal);
                    }
                    xele.Add(xBody);
                }
            }

            if (_printDesignPanel._propertiesPanel._designPropertites._designPropData.Footer.Equals(1))
            {
                XElement footerElementData = GetFooterXElementData();
                xele.Add(footerElementData);
            }

            // Image handling is the same as in the save path: one Image container, and panels with
            // a null Tag are skipped.
            if (_printDesignPanel._listHeaderDragPanel.Count > 0)
            {
                XElement imagesEle = new XElement("Image");
                foreach (MyDraggablePanel dp in _printDesignPanel._listHeaderDragPanel)
                {
                    FrameworkElement element = dp.Children[0] as FrameworkElement;
                    if (dp.Tag != null)
                    {
                        imagesEle.Add(GetXElementForImage(element, dp.Tag.ToString()));
                    }
                }
                xele.Add(imagesEle);
            }

            return xele;
        }

        /// <summary>
        /// Collects every group box with IsFooterTitle equal to 0 into one "Header" element, in the
        /// order they appear in gbPanelList (unsorted, unlike the footer).
        /// </summary>
        private XElement GetHeaderXElementData()
        {
            XElement xHeader = new XElement("Header");
            foreach (GroupBoxPanel gbPanel in _printDesignPanel.gbPanelList)
            {
                if (gbPanel.MyProperties.IsFooterTitle == 0)
                {
                    // Each group box becomes a GBHeader holding its geometry, followed by one
                    // child per field panel and then one per title label.
                    XElement xGbPanel = HeaderGroupBoxProperties(gbPanel);
                    foreach (MyDraggablePanel dPanel in gbPanel._fieldLablesList)
                    {
                        FrameworkElement element = null;
                        // A field panel with a child is written as that first child; an empty
                        // panel is passed itself, and since its type matches none of GetXElement's
                        // exact-type cases it is written as a Type="Line" element.
                        if (dPanel.Children.Count > 0)
                        {
                            element = dPanel.Children[0] as FrameworkElement;
                        }
                        else
                        {
                            element = dPanel;
                        }
                        xGbPanel.Add(GetXElement(element));
                    }
                    foreach (TitleLabel lbl in gbPanel._listTitles)
                    {
                        // This element is built only to read its IsFooterTitle; a fresh element
                        // for the same label is what gets added.
                        XElement changeTitleEle = GetXElement(lbl);
                        if (changeTitleEle.Attribute("IsFooterTitle") != null)
                        {
                            // Title labels whose IsFooterTitle is "1" are left out of the header,
                            // while labels with any other value, or with no such attribute, are
                            // kept.
                            if (changeTitleEle.Attribute("IsFooterTitle").Value != "1")
                            {
                                xGbPanel.Add(GetXElement(lbl));
                            }
                        }
                        else
                        {
                            xGbPanel.Add(GetXElement(lbl));
                        }
                    }
                    xHeader.Add(xGbPanel);
                }
            }
            return xHeader;
        }

        /// <summary>
        /// Writes the grid's layout, font, printing and page-total settings as attributes on the
        /// caller's xBody, and returns a new "Columns" element with one ColumnName per grid column.
        /// </summary>
        private XElement GetBodyXElementData(XElement xBody, PrintableDataGrid pdg)
        {
            XElement xColumns = new XElement("Columns");

            // Left is measured from where the grid actually sits relative to the PrintPanel, while
            // Top and Height come from stored properties; TranslatePoint needs both elements to
            // share a visual tree.
            xBody.Add(new XAttribute("Left", pdg.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).X));
            xBody.Add(new XAttribute("Top", pdg._propertiesData.Top));
            xBody.Add(new XAttribute("Height", pdg._propertiesData.Height));
            xBody.Add(new XAttribute("FontSize", pdg._propertiesData.FontSize));
            xBody.Add(new XAttribute("FontType", pdg._propertiesData.FontType));
            xBody.Add(new XAttribute("FontStyle", pdg._propertiesData.FontStyle));
            xBody.Add(new XAttribute("Foreground", pdg._propertiesData.Foreground));
            xBody.Add(new XAttribute("Background", pdg._propertiesData.Background));
            xBody.Add(new XAttribute("ColumnHeaderHeight", pdg._propertiesData.ColumnHeaderHeight));
            xBody.Add(new XAttribute("RowHeight", pdg._propertiesData.RowHeight));
            xBody.Add(new XAttribute("DoNotPrintBodyHeader", pdg._propertiesData.DoNotPrintBodyHeader));
            xBody.Add(new XAttribute("DoNotPrintHeaderBorderLines", pdg._propertiesData.DoNotPrintHeaderBorderLines));
            xBody.Add(new XAttribute("DoNotPrintBodyBorderLines", pdg._propertiesData.DoNotPrintBodyBorderLines));
            xBody.Add(new XAttribute("PrintBorderLinesForEveryRow", pdg._propertiesData.PrintBorderLinesForEveryRow));
            xBody.Add(new XAttribute("ProductTypeWisePrinting", pdg._propertiesData.ProductTypeWisePrinting));
            xBody.Add(new XAttribute("GroupSimilarProducts", pdg._propertiesData.GroupSimilarProducts));
            xBody.Add(new XAttribute("RequiredBandColumns", pdg._propertiesData.RequiredBandColumns));

            xBody.Add(new XAttribute("RowMargin", pdg._propertiesData.RowMargin));
            xBody.Add(new XAttribute("RequiredGroupTitles", pdg._propertiesData.RequiredGroupTitles));
            xBody.Add(new XAttribute("SubTotal", pdg._propertiesData.SubTotal));
            xBody.Add(new XAttribute("MultiplePrinters", pdg._propertiesData.MultiplePrinters));
            xBody.Add(new XAttribute("GroupWiseSubTotals", pdg._propertiesData.GroupWiseSubTotals));
            xBody.Add(new XAttribute("PrintOnlySubTotals", pdg._propertiesData.PrintOnlySubTotals));
            xBody.Add(new XAttribute("BodyName", pdg._propertiesData.BodyName));
            xBody.Add(new XAttribute("PrintOnLastPage", pdg._propertiesData.PrintOnLastPage));
            xBody.Add(new XAttribute("PrintPageTotals", pdg._propertiesData.PrintPageTotals));
            xBody.Add(new XAttribute("BroughtForward", pdg._propertiesData.BroughtForward));
            xBody.Add(new XAttribute("BroughtForwardText", pdg._propertiesData.BroughtForwardText));
            xBody.Add(new XAttribute("CarriedOver", pdg._propertiesData.CarriedOver));
            xBody.Add(new XAttribute("PageTotalValues", pdg._propertiesData.PageTotalValues));
            xBody.Add(new XAttribute("PageTotalsFontSize", pdg._propertiesData.PageTotalsFontSize));
            xBody.Add(new XAttribute("PageTotalsFontType", pdg._propertiesData.PageTotalsFontType));
            xBody.Add(new XAttribute("PageTotalsFontStyle", pdg._propertiesData.PageTotalsFontStyle));
            xBody.Add(new XAttribute("ProductVariantWisePrinting", pdg._propertiesData.ProductVariantWisePrinting));           
            

            // Sorting by DisplayIndex writes the columns in the order the user sees them after any
            // drag-reordering, not in the order they were added to the grid.
            List<DataGridColumn> sortedList = pdg.Columns.OrderBy(x => x.DisplayIndex).ToList();
            // The typed foreach casts each column, so every column of the grid must be a
            // PrintableDataGridTextColumn or the cast throws InvalidCastException.
            foreach (PrintableDataGridTextColumn item in sortedList)
            {                
                XElement columnName = new XElement("ColumnName");
                // Title takes the header label's Name and Caption takes its displayed Text.
                columnName.Add(new XAttribute("Title", item.lbl.Name));
                columnName.Add(new XAttribute("Name", item._columnPropertiesData.Name));
                columnName.Add(new XAttribute("Caption", item.lbl.Text));
                columnName.Add(new XAttribute("ColumnHeaderAlignment", item._columnPropertiesData.ColumnHeaderAlignment));
                columnName.Add(new XAttribute("Alignment", item._columnPropertiesData.Alignment));
                columnName.Add(new XAttribute("ColumnType", item._columnPropertiesData.ColumnType));
                columnName.Add(new XAttribute("DecimalPlaces", item._columnPropertiesData.DecimalPlaces));
                columnName.Add(new XAttribute("ColumnFormat", item._columnPropertiesData.ColumnFormat));
                // Width is read from the live column rather than from its stored properties, and
                // the DataGridLength is written through its ToString.
                columnName.Add(new XAttribute("Width", item.Width));
                columnName.Add(new XAttribute("FontSize", item._columnPropertiesData.FontSize));
                columnName.Add(new XAttribute("FontType", item._columnPropertiesData.FontType));
                columnName.Add(new XAttribute("FontStyle", item._columnPropertiesData.FontStyle));
                // The Foreground attribute is filled from HForeground; the row text colour goes
                // out separately as ColumnRowsForeground.
                columnName.Add(new XAttribute("Foreground", item._columnPropertiesData.HForeground));
                columnName.Add(new XAttribute("WordWrap", item._columnPropertiesData.WordWrap));
                columnName.Add(new XAttribute("Prefix", item._columnPropertiesData.Prefix));
                columnName.Add(new XAttribute("Suffix", item._columnPropertiesData.Suffix));
                columnName.Add(new XAttribute("BandColumn", item._columnPropertiesData.BandColumn));
                columnName.Add(new XAttribute("PrintPageTotals", item._columnPropertiesData.PrintPageTotals));
                columnName.Add(new XAttribute("Hide", item._columnPropertiesData.Hide));                
                columnName.Add(new XAttribute("ColumnRowsFontSize", item._columnPropertiesData.ColumnRowsFontSize));
                columnName.Add(new XAttribute("ColumnRowsFontType", item._columnPropertiesData.ColumnRowsFontType));
                columnName.Add(new XAttribute("ColumnRowsFontStyle", item._columnPropertiesData.ColumnRowsFontStyle));
                columnName.Add(new XAttribute("ColumnRowsForeground", item._columnPropertiesData.ColumnRowsForeground));
                columnName.Add(new XAttribute("IsFormula", item._columnPropertiesData.IsFormula));
                // The IsValid attribute carries the ULWithBold value.
                columnName.Add(new XAttribute("IsValid", item._columnPropertiesData.ULWithBold));
                columnName.Add(new XAttribute("DepBinding", item._columnPropertiesData.DepBinding));
                columnName.Add(new XAttribute("MultiLinePrint", item._columnPropertiesData.MultiLinePrint));
                columnName.Add(new XAttribute("DoNotPrintIfNoValue", item._columnPropertiesData.DoNotPrintIfNoValue));

                // FI columns get an extra nested FIColumn/FIColumnProparties element with Data,
                // Member and Query trimmed of surrounding spaces.
                if (item._columnPropertiesData.IsFIColumn)
                {
                    XElement fiColumnEle = new XElement("FIColumn");
                    XElement fiColumnData = new XElement("FIColumnProparties");
                    fiColumnData.Add(new XAttribute("Data", item._columnPropertiesData._fiColumnPropertiesData.Data.Trim()));
                    fiColumnData.Add(new XAttribute("Member", item._columnPropertiesData._fiColumnPropertiesData.Member.Trim()));
                    fiColumnData.Add(new XAttribute("Query", item._columnPropertiesData._fiColumnPropertiesData.Query.Trim()));
                    fiColumnEle.Add(fiColumnData);
                    columnName.Add(fiColumnEle);
                }
                xColumns.Add(columnName);
            }

            return xColumns;
        }

        /// <summary>
        /// Wraps the grid's GSBValues in a single "GroupSimilarProducts" element.
        /// </summary>
        private XElement GetGroupSimilarProductsXEle(PrintableDataGrid pdg){
            XElement xGroupSimilarProducts = new XElement("GroupSimilarProducts");
            xGroupSimilarProducts.Add(new XAttribute("GSBValues", pdg._propertiesData.GSBValues));
            return xGroupSimilarProducts;
        }

        /// <summary>
        /// Builds a "SubTotals" element with five attributes copied from the grid's properties:
        /// key, values and subtotal font settings.
        /// </summary>
        private XElement GetSubTotalsXElementData(PrintableDataGrid pdg)
        {
            XElement xSubTotals = new XElement("SubTotals");
            xSubTotals.Add(new XAttribute("Key", pdg._propertiesData.Key));
            xSubTotals.Add(new XAttribute("Values", pdg._propertiesData.Values));
            xSubTotals.Add(new XAttribute("SubTotalsFontSize", pdg._propertiesData.SubTotalsFontSize));
            xSubTotals.Add(new XAttribute("SubTotalsFontType", pdg._propertiesData.SubTotalsFontType));
            xSubTotals.Add(new XAttribute("SubTotalsFontStyle", pdg._propertiesData.SubTotalsFontStyle));

            return xSubTotals;
        }

        /// <summary>
        /// Collects every group box with IsFooterTitle equal to 1 into one "Footer" element.
        /// </summary>
        private XElement GetFooterXElementData()
        {
            XElement xFooter = new XElement("Footer");

            // Sorting by Top writes footer group boxes from the top of the page downward, whatever
            // their order in gbPanelList; OrderBy is stable, so boxes with equal Top keep their
            // list order.
            List<GroupBoxPanel> ChildPanels = _printDesignPanel.gbPanelList.OrderBy(x => x.MyProperties.Top).ToList();
            foreach (GroupBoxPanel gbPanel in ChildPanels)
            {
                if (gbPanel.MyProperties.IsFooterTitle == 1)
                {
                    XElement xGbPanel = FooterGroubBoxProperties(gbPanel);
                    foreach (MyDraggablePanel dPanel in gbPanel._fieldLablesList)
                    {
                        FrameworkElement element = null;
                        if (dPanel.Children.Count > 0)
                        {
                            element = dPanel.Children[0] as FrameworkElement;
                        }
                        else
                        {
                            element = dPanel;
                        }
                        xGbPanel.Add(GetXElement(element));
                    }
                    // Unlike the header, every title label here is written, with no IsFooterTitle
                    // filtering.
                    foreach (TitleLabel lbl in gbPanel._listTitles)
                    {
                        XElement changeTitleEle = GetXElement(lbl);
                        xGbPanel.Add(GetXElement(lbl));
                    }
                    xFooter.Add(xGbPanel);
                }
            }

            return xFooter;
        }

        /// <summary>
        /// Returns a GBHeader element carrying only the group box's position, size, IsFooterTitle
        /// and BL* values; its contents are added by the caller.
        /// </summary>
        private XElement HeaderGroupBoxProperties(GroupBoxPanel gbPanel)
        {
            XElement xGbHeader = new XElement("GBHeader");
            //Header Basic Info
            xGbHeader.Add(new XAttribute("Left", gbPanel.MyProperties.Left));
            xGbHeader.Add(new XAttribute("Top", gbPanel.MyProperties.Top));
            xGbHeader.Add(new XAttribute("Height", gbPanel.MyProperties.Height));
            xGbHeader.Add(new XAttribute("Width", gbPanel.MyProperties.Width));
            xGbHeader.Add(new XAttribute("IsFooterTitle", gbPanel.MyProperties.IsFooterTitle));
            xGbHeader.Add(new XAttribute("BLLeft", gbPanel.MyProperties.BLLeft));
            xGbHeader.Add(new XAttribute("BLTop", gbPanel.MyProperties.BLTop));
            xGbHeader.Add(new XAttribute("BLRight", gbPanel.MyProperties.BLRight));
            xGbHeader.Add(new XAttribute("BLBottom", gbPanel.MyProperties.BLBottom));
            return xGbHeader;
        }

        /// <summary>
        /// Same attributes as the header version, plus FooterAfterBody, under a GBFooter element.
        /// </summary>
        private XElement FooterGroubBoxProperties(GroupBoxPanel gbPanel)
        {
            XElement xGbFooter = new XElement("GBFooter");
            //Footer Basic Info
            xGbFooter.Add(new XAttribute("Left", gbPanel.MyProperties.Left));
            xGbFooter.Add(new XAttribute("Top", gbPanel.MyProperties.Top));
            xGbFooter.Add(new XAttribute("Height", gbPanel.MyProperties.Height));
            xGbFooter.Add(new XAttribute("Width", gbPanel.MyProperties.Width));
            xGbFooter.Add(new XAttribute("IsFooterTitle", gbPanel.MyProperties.IsFooterTitle));
            xGbFooter.Add(new XAttribute("FooterAfterBody", gbPanel.MyProperties.FooterAfterBody));
            xGbFooter.Add(new XAttribute("BLLeft", gbPanel.MyProperties.BLLeft));
            xGbFooter.Add(new XAttribute("BLTop", gbPanel.MyProperties.BLTop));
            xGbFooter.Add(new XAttribute("BLRight", gbPanel.MyProperties.BLRight));
            xGbFooter.Add(new XAttribute("BLBottom", gbPanel.MyProperties.BLBottom));
            return xGbFooter;
        }

        /// <summary>
        /// Returns a new list sorted by Top and then by Left, so items on the same row run left to
        /// right; the caller's list itself is not reordered.
        /// </summary>
        private List<TitleLabel> GetSortedTitleLabelsListOnTopAndLeftPositions(List<TitleLabel> list)
        {
            list = list.OrderBy(x => x._myProperties.Top).ThenBy(x => x._myProperties.Left).ToList();
            return list;
        }

        /// <summary>
        /// Chooses attributes by exact runtime type (GetType() == typeof), so a subclass of Label,
        /// TextBox or TitleLabel does not match its base case and falls through to the Line branch.
        /// </summary>
        public XElement GetXElement(FrameworkElement element)
        {
            XElement xele = new XElement("ColumnName");
            if (element.GetType() == typeof(System.Windows.Controls.Label))
            {
                System.Windows.Controls.Label tmp = element as System.Windows.Controls.Label;
                // The label's layout and font values come from its DataContext as
                // MyControlProperties, not from the control itself.
                MyControlProperties pro = tmp.DataContext as MyControlProperties;
                // The Tag chooses the Type attribute; a Tag that matches none of the cases below
                // leaves the element without a Type, while a null Tag gives Type="Field".
                if (tmp.Tag != null)
                {
                    if (tmp.Tag.Equals("CompanyInfo"))
                    {
                        xele.Add(new XAttribute("Type", "CompanyInfo"));
                    }
                    else if (tmp.Tag.Equals("PageItems"))
                    {
                        xele.Add(new XAttribute("Type", "PageItems"));
                        // Page-item labels also carry the page-number, page-count, date and time
                        // flags from their properties.
                        xele.Add(new XAttribute("PageNo", pro.PageNo));
                        xele.Add(new XAttribute("NoOfPages", pro.NoOfPages));
                        xele.Add(new XAttribute("PrintDate", pro.PrintDate));
                        xele.Add(new XAttribute("PrintTime", pro.PrintTime));
                    }
                    else if (tmp.Tag.Equals("Formula"))
                    {
                        xele.Add(new XAttribute("Type", "Field"));
                        // Formula labels are written as fields with both FormulaColumn and
                        // ColumnType set to "Formula".
                        xele.Add(new XAttribute("FormulaColumn", "Formula"));
                        xele.Add(new XAttribute("ColumnType", "Formula"));
                    }
                    else if (tmp.Tag.Equals("BarcodeImage"))
                    {
                        // A barcode label gets Type and ColumnType only when its properties' Tag
                        // holds BarcodeImagePropertiesData; otherwise it gets only the common
                        // attributes below.
                        if (pro.Tag != null)
                        {
                            BarcodeImagePropertiesData baProData = pro.Tag as BarcodeImagePropertiesData;
                            if (baProData != null)
                            {
                                xele.Add(new XAttribute("Type", "Field"));
                                xele.Add(new XAttribute("ColumnType", "BarcodeImage"));

                                XElement barImgProEle = new XElement("BarcodeImageProparties");
                                barImgProEle.Add(new XAttribute("Data", baProData.Data));
                                barImgProEle.Add(new XAttribute("Member", baProData.Member.Trim()));
                                barImgProEle.Add(new XAttribute("EncodeType", baProData.EncodeType));
                                barImgProEle.Add(new XAttribute("BarcodeWidth", baProData.BarcodeWidth));
                                barImgProEle.Add(new XAttribute("BarcodeHeight", baProData.BarcodeHeight));
                                barImgProEle.Add(new XAttribute("IncludeLabel", baProData.IncludeLabel));
                                barImgProEle.Add(new XAttribute("BarcodeAlignment", baProData.BarcodeAlignment));
                                // LableSize, LableFontStyle and LableFontType are written only
                                // when IncludeLabel is 1; LableAlignment and the later attributes
                                // are always written.
                                if (baProData.IncludeLabel == 1)
                                {
                                    barImgProEle.Add(new XAttribute("LableSize", baProData.LableSize));
                                    barImgProEle.Add(new XAttribute("LableFontStyle", baProData.LableFontStyle));
                                    barImgProEle.Add(new XAttribute("LableFontType", baProData.LableFontType));                                    
                                }
                                barImgProEle.Add(new XAttribute("LableAlignment", baProData.LableAlignment));
                                barImgProEle.Add(new XAttribute("IsBarcodeProperty", baProData.IsBarcodeProperty));
                                barImgProEle.Add(new XAttribute("RowWiseGap", baProData.RowWiseGap));
                                barImgProEle.Add(new XAttribute("ColumnWiseGap", baProData.ColumnWiseGap));                                
                                xele.Add(barImgProEle);
                            }
                        }
                    }
                    else if (tmp.Tag.Equals("QRCode"))
                    {
                        // Same rule as the barcode case: the QR settings are written only when the
                        // properties' Tag holds QRCodePropertiesData.
                        if (pro.Tag != null)
                        {
                            QRCodePropertiesData qrProData = pro.Tag as QRCodePropertiesData;
                            if (qrProData != null)
                            {
                                xele.Add(new XAttribute("Type", "Field"));
                                xele.Add(new XAttribute("ColumnType", "QRCode"));

                                XElement qrCodeProEle = new XElement("QRCodeProparties");
                                qrCodeProEle.Add(new XAttribute("Data", qrProData.Data));
                                qrCodeProEle.Add(new XAttribute("Member", qrProData.Member.Trim()));
                                qrCodeProEle.Add(new XAttribute("QRCodeWidth", qrProData.QRCodeWidth));
                                qrCodeProEle.Add(new XAttribute("QRCodeHeight", qrProData.QRCodeHeight));
                                qrCodeProEle.Add(new XAttribute("BorderWidth", qrProData.BorderWidth));
                                qrCodeProEle.Add(new XAttribute("BorderColor", qrProData.BorderColor));
                                qrCodeProEle.Add(new XAttribute("ForeColor", qrProData.ForeColor));
                                qrCodeProEle.Add(new XAttribute("BackColor", qrProData.BackColor));                                
                                xele.Add(qrCodeProEle);
                            }
                        }
                    }
                    else if (tmp.Tag is FunctionColumnData)
                    {
                        FunctionColumnData data = tmp.Tag as FunctionColumnData;
                        if (data != null)
                        {
                            xele.Add(new XAttribute("Type", "Field"));
                            xele.Add(new XAttribute("ColumnType", "Function"));

                            XElement funcProEle = new XElement("FunctionProparties");
                            // Each function setting is trimmed, so every one of these fields must
                            // be non-null for the call to succeed.
                            funcProEle.Add(new XAttribute("Data", data.Data.Trim()));
                            funcProEle.Add(new XAttribute("Member", data.Member.Trim()));
                            funcProEle.Add(new XAttribute("Condition", data.Condition.Trim()));
                            funcProEle.Add(new XAttribute("ConditionValue", data.ConditionValue.Trim()));
                            funcProEle.Add(new XAttribute("SubMember", data.SubMember.Trim()));
                            funcProEle.Add(new XAttribute("SubCondition", data.SubCondition.Trim()));
                            funcProEle.Add(new XAttribute("SubConditionValue", data.SubConditionValue.Trim()));
                            funcProEle.Add(new XAttribute("PrintableValue", data.PrintableValue.Trim()));
                            xele.Add(funcProEle);
                        }
                    }
                    else if (tmp.Tag is AddFIColumnData)
                    {
                        AddFIColumnData fiData = tmp.Tag as AddFIColumnData;
                        if (fiData != null)
                        {
                            xele.Add(new XAttribute("Type", "Field"));
                            xele.Add(new XAttribute("ColumnType", "FIColumn"));

                            XElement fiColumnProEle = new XElement("FIColumnProparties");
                            fiColumnProEle.Add(new XAttribute("Data", fiData.Data.Trim()));
                            fiColumnProEle.Add(new XAttribute("Member", fiData.Member.Trim()));
                            fiColumnProEle.Add(new XAttribute("Query", fiData.Query.Trim()));
                            xele.Add(fiColumnProEle);
                        }
                    }
                }
                else
                {
                    xele.Add(new XAttribute("Type", "Field"));
                }

                // These attributes are written for every Label, whatever its Tag; Title holds the
                // label's Content and Value is always empty, leaving the data to be filled in at
                // print time.
                xele.Add(new XAttribute("Title", tmp.Content));
                xele.Add(new XAttribute("Value", string.Empty));
                xele.Add(new XAttribute("Left", pro.Left));
                xele.Add(new XAttribute("Top", pro.Top));
                xele.Add(new XAttribute("Height", pro.Height));
                xele.Add(new XAttribute("Width", pro.Width));
                xele.Add(new XAttribute("Prefix", pro.Prefix));
                xele.Add(new XAttribute("Suffix", pro.Suffix));
                xele.Add(new XAttribute("BLLeft", pro.BLLeft));
                xele.Add(new XAttribute("BLTop", pro.BLTop));
                xele.Add(new XAttribute("BLRight", pro.BLRight));
                xele.Add(new XAttribute("BLBottom", pro.BLBottom));

                xele.Add(new XAttribute("FontSize", pro.FontSize));
                xele.Add(new XAttribute("FontType", pro.FontType));
                xele.Add(new XAttribute("FontStyle", pro.FontStyle));
                xele.Add(new XAttribute("Foreground", pro.Foreground));
                xele.Add(new XAttribute("Background", pro.Background));

                xele.Add(new XAttribute("Alignment", pro.Alignment));
                xele.Add(new XAttribute("DecimalPlaces", pro.DecimalPlaces));
                xele.Add(new XAttribute("DateFormat", pro.DateFormat));

                xele.Add(new XAttribute("IsFooterTitle", pro.IsFooterTitle));
                xele.Add(new XAttribute("AmountInWords", pro.AmountInWords));

                xele.Add(new XAttribute("WordWrap", pro.WordWrap));

                xele.Add(new XAttribute("DoNotPrintIfNoValue", pro.DoNotPrintIfNoValue));

                xele.Add(new XAttribute("IsImage", pro.IsImage));
            }
            else if (element.GetType() == typeof(TitleLabel))
            {
                // Title labels keep their text in Value with an empty Title, the reverse of the
                // field labels above.
                TitleLabel tmp = element as TitleLabel;
                xele.Add(new XAttribute("Type", "Label"));
                xele.Add(new XAttribute("Title", string.Empty));
                xele.Add(new XAttribute("Value", tmp.MyProperties.Text));
                xele.Add(new XAttribute("Left", tmp.MyProperties.Left));
                xele.Add(new XAttribute("Top", tmp.MyProperties.Top));
                xele.Add(new XAttribute("Height", tmp.MyProperties.Height));
                xele.Add(new XAttribute("Width", tmp.MyProperties.Width));
                xele.Add(new XAttribute("FontSize", tmp.MyProperties.FontSize));
                xele.Add(new XAttribute("FontType", tmp.MyProperties.FontType));
                xele.Add(new XAttribute("FontStyle", tmp.MyProperties.FontStyle));
                xele.Add(new XAttribute("Foreground", tmp.MyProperties.Foreground));
                xele.Add(new XAttribute("Background", tmp.MyProperties.Background));

                xele.Add(new XAttribute("Alignment", tmp.MyProperties.Alignment));
                xele.Add(new XAttribute("DecimalPlaces", tmp.MyProperties.DecimalPlaces));
                xele.Add(new XAttribute("DateFormat", tmp.MyProperties.DateFormat));
                xele.Add(new XAttribute("IsFooterTitle", tmp.MyProperties.IsFooterTitle));

                xele.Add(new XAttribute("WordWrap", tmp.MyProperties.WordWrap));
                xele.Add(new XAttribute("BLLeft", tmp.MyProperties.BLLeft));
                xele.Add(new XAttribute("BLTop", tmp.MyProperties.BLTop));
                xele.Add(new XAttribute("BLRight", tmp.MyProperties.BLRight));
                xele.Add(new XAttribute("BLBottom", tmp.MyProperties.BLBottom));
            }
            else if (element.GetType() == typeof(PageItems))
            {
                // Page items are written with Type="Label" plus PageNo, PrintDate and PrintTime,
                // but without the BL* border values.
                PageItems tmp = element as PageItems;
                xele.Add(new XAttribute("Type", "Label"));
                xele.Add(new XAttribute("Title", string.Empty));
                xele.Add(new XAttribute("Value", tmp.MyProperties.Text));
                xele.Add(new XAttribute("Left", tmp.MyProperties.Left));
                xele.Add(new XAttribute("Top", tmp.MyProperties.Top));
                xele.Add(new XAttribute("Height", tmp.MyProperties.Height));
                xele.Add(new XAttribute("Width", tmp.MyProperties.Width));
                xele.Add(new XAttribute("FontSize", tmp.MyProperties.FontSize));
                xele.Add(new XAttribute("FontType", tmp.MyProperties.FontType));
                xele.Add(new XAttribute("FontStyle", tmp.MyProperties.FontStyle));
                xele.Add(new XAttribute("Foreground", tmp.MyProperties.Foreground));
                xele.Add(new XAttribute("Background", tmp.MyProperties.Background));

                xele.Add(new XAttribute("Alignment", tmp.MyProperties.Alignment));
                xele.Add(new XAttribute("DecimalPlaces", tmp.MyProperties.DecimalPlaces));
                xele.Add(new XAttribute("DateFormat", tmp.MyProperties.DateFormat));
                xele.Add(new XAttribute("IsFooterTitle", tmp.MyProperties.IsFooterTitle));

                xele.Add(new XAttribute("WordWrap", tmp.MyProperties.WordWrap));
                xele.Add(new XAttribute("PageNo", tmp.MyProperties.PageNo));
                xele.Add(new XAttribute("PrintDate", tmp.MyProperties.PrintDate));
                xele.Add(new XAttribute("PrintTime", tmp.MyProperties.PrintTime));
            }
            else if (element.GetType() == typeof(System.Windows.Controls.TextBox))
            {
                // Text boxes store only their text and their position relative to the PrintPanel;
                // no size or font is written.
                System.Windows.Controls.TextBox tmp = element as System.Windows.Controls.TextBox;
                xele.Add(new XAttribute("Type", "Label"));
                xele.Add(new XAttribute("Title", string.Empty));
                xele.Add(new XAttribute("Value", tmp.Text));
                xele.Add(new XAttribute("Left", element.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).X));
                xele.Add(new XAttribute("Top", element.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).Y));
            }
            else
            {
                // Anything else is written as a line with a fixed BorderThikness of "0,1.5,0,0",
                // which as a WPF thickness string means only a 1.5 top edge, placed at the
                // element's offset from the PrintPanel.
                xele.Add(new XAttribute("Type", "Line"));
                xele.Add(new XAttribute("Title", string.Empty));
                xele.Add(new XAttribute("Value", string.Empty));
                xele.Add(new XAttribute("BorderThikness", "0,1.5,0,0"));                
                xele.Add(new XAttribute("Left", element.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).X));
                xele.Add(new XAttribute("Top", element.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).Y));
            }
            return xele;
        }        

        /// <summary>
        /// Writes an Image-type ColumnName for a PrintableImage; for any other element type the
        /// returned ColumnName has no attributes.
        /// </summary>
        public XElement GetXElementForImage(FrameworkElement element, string imagePath)
        {
            XElement xele = new XElement("ColumnName");
            if (element.GetType() == typeof(PrintableImage))
            {
                PrintableImage tmp = element as PrintableImage;
                MyDraggablePanel temp = tmp.Parent as MyDraggablePanel;
                string relativePath = string.Empty;
                // Any path other than the company-logo marker is made relative by dropping as many
                // leading characters as the application base directory has, e.g. a 12-character
                // base directory removes the first 12 characters; the prefix is cut by length, not
                // compared.
                if (!imagePath.Equals(CompanyProp.Logo.ToString()))
                {
                    relativePath = imagePath.Remove(0, AppDomain.CurrentDomain.BaseDirectory.Length);
                }
                else
                {
                    // The logo is stored by the CompanyProp.Logo enum name rather than a path, so
                    // it can be matched the same way when the design is read back.
                    relativePath = CompanyProp.Logo.ToString();
                }
                xele.Add(new XAttribute("Type", "Image"));
                xele.Add(new XAttribute("Title", string.Empty));
                xele.Add(new XAttribute("Value", relativePath));                               
                // Position is taken from the enclosing drag panel's offset from the PrintPanel, so
                // it reflects where the user dropped the image.
                xele.Add(new XAttribute("Left", temp.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).X));
                xele.Add(new XAttribute("Top", temp.TranslatePoint(new Point(0, 0), _printDesignPanel.mypanel.PrintPanel).Y));
                // Width, Height and IsFooterTitle come from the parent drag panel when there is
                // one, and from the image's own properties otherwise.
                if (temp != null)
                {
                    xele.Add(new XAttribute("Width", temp.Width));
                }
                else
                {
                    xele.Add(new XAttribute("Width", tmp.MyProperties.Width));
                }
                if (temp != null)
                {
                    xele.Add(new XAttribute("Height", temp.Height));
                }
                else
                {
                    xele.Add(new XAttribute("Height", tmp.MyProperties.Height));
                }

                // Border-line values are always read from the image's own properties, never from
                // the parent panel.
                xele.Add(new XAttribute("BLLeft", tmp.MyProperties.BLLeft));
                xele.Add(new XAttribute("BLTop", tmp.MyProperties.BLTop));
                xele.Add(new XAttribute("BLRight", tmp.MyProperties.BLRight));
                xele.Add(new XAttribute("BLBottom", tmp.MyProperties.BLBottom));

                if (temp != null)
                {
                    xele.Add(new XAttribute("IsFooterTitle", temp.isFooterTitle));
                }
                else
                {
                    xele.Add(new XAttribute("IsFooterTitle", tmp.MyProperties.IsFooterTitle));
                }
            }
            return xele;
        }
    }
}
