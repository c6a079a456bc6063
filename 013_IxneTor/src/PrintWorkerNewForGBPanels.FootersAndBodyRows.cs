/*
 * Lays out the header, body-row, footer and page-number parts of printed pages as WPF canvases and
 * grids, and collects the finished pages. WriteCanvas drives one page: it draws the header group
 * boxes, hands bodies with unprinted XML rows to BodyRowsPrintingProcess, draws the footer when it
 * repeats on every page, stores the page in the shared pageList, and then calls itself for the
 * next page while any row still has IsPrinted "0". The XML row elements carry this progress, and
 * AddRowToBodyPanel is where a row's cells set IsPrinted to "1". LastPageFooterPrintingProcess
 * acts only for the last page: it draws the footer there or, when the footer does not fit below
 * footerSTARTPosition, on an extra page kept in footerPageContentList. Row heights come from a
 * measuring pass in GetRowHeightFirst, run before AddRowToBodyPanel builds the labels, so cells in
 * a row take the tallest measured height.
 */
using CalroVio;
using FI_DataLib;
using System;
using System.Xml.Linq;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DevExpress.XtraPrinting;

namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        /// <summary>
        /// Adds one image to the canvas and returns the same canvas. MemberValue picks the source:
        /// the company-logo enum name loads the logo from CommonPrintPropertiesLists, and any other
        /// text is read as a file path under the application base directory. When IsFooterTitle is
        /// 0 the image goes at its designed Left/Top. Otherwise the vertical position comes from
        /// the matching footer image's __footerTop, if there is one. When nothing matches in the
        /// footer, no transform is set and the image keeps no offset.
        /// </summary>
        System.Windows.Controls.Canvas GetImagePrintablePanel(System.Windows.Controls.Canvas cans, MyControlProperties imageProperties)
        {
            // A null or empty MemberValue adds nothing, and the canvas comes back as it was given.
            if (imageProperties.MemberValue != null && !string.IsNullOrEmpty(imageProperties.MemberValue))
            {
                // The comparison is against the enum member's name as a string, so MemberValue
                // must spell that name exactly, in the same case.
                if (imageProperties.MemberValue.Equals(Enums.CompanyProp.Compnay_Logo.ToString()))
                {
                    CommonPrintPropertiesLists com = new CommonPrintPropertiesLists();
                    BitmapImage logoImg = com.GetCompanyLogo();

                    PrintableImage img = new PrintableImage(null);
                    img.Source = logoImg;

                    if (imageProperties.IsFooterTitle == 0)
                    {
                        // Body-area images are placed with a render translation by their designed
                        // Left and Top rather than by Canvas.Left/Top.
                        img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, imageProperties.Top);
                    }
                    else if (_FooterList != null && _FooterList.Count > 0)
                    {
                        // Only the first footer entry is searched, and a match needs both Type
                        // "Image" and the same MemberValue, so a logo in a later footer group is
                        // not found.
                        MyControlProperties footerImage = _FooterList[0].headerColumnsList.Where(x => x.Type.Equals("Image") && x.MemberValue == imageProperties.MemberValue).FirstOrDefault();
                        if (footerImage != null)
                        {
                            // A __footerTop of zero or below counts as "no computed footer
                            // position", and the designed Top is used instead.
                            if (footerImage.__footerTop > 0)
                            {
                                img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, footerImage.__footerTop);
                            }
                            else
                            {
                                img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, imageProperties.Top);
                            }
                        }
                    }
                    img.Width = imageProperties.Width;
                    img.Height = imageProperties.Height;

                    cans.Children.Add(img);
                }
                else
                {
                    // The path is a plain string concatenation, so MemberValue has to be a
                    // relative path that fits directly after BaseDirectory. When no file exists at
                    // that path, nothing is added and no error is raised.
                    string filePath = AppDomain.CurrentDomain.BaseDirectory + imageProperties.MemberValue;
                    if (File.Exists(filePath))
                    {

                        BitmapImage logoImg = new BitmapImage(new Uri(filePath));
                        PrintableImage img = new PrintableImage(null);
                        img.Source = logoImg;
                        if (imageProperties.IsFooterTitle == 0)
                        {
                            img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, imageProperties.Top);
                        }
                        else if (_FooterList != null && _FooterList.Count > 0)
                        {
                            MyControlProperties footerImage = _FooterList[0].headerColumnsList.Where(x => x.Type.Equals("Image") && x.MemberValue == imageProperties.MemberValue).FirstOrDefault();
                            if (footerImage != null)
                            {
                                if (footerImage.__footerTop > 0)
                                {
                                    img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, footerImage.__footerTop);
                                }
                                else
                                {
                                    img.RenderTransform = new System.Windows.Media.TranslateTransform(imageProperties.Left, imageProperties.Top);
                                }
                            }
                        }
                        img.Width = imageProperties.Width;
                        img.Height = imageProperties.Height;

                        cans.Children.Add(img);
                    }
                }
            }
            return cans;
        }

        /// <summary>
        /// i is a 1-based page number, and the method does nothing unless i equals the number of
        /// pages already in pageList. The free space below footerSTARTPosition is compared with the
        /// footer height. For example, with PageHeight 1100 and footerSTARTPosition 900, a 150-high
        /// footer fits in the 200 left and is drawn on the given canvas. A 250-high footer does not
        /// fit, so it is drawn on a new page instead.
        /// </summary>
        System.Windows.Controls.Canvas LastPageFooterPrintingProcess(int i, System.Windows.Controls.Canvas cans)
        {
            if (i == pageList.Count())
            {
                double footerHeigth = GetFooterHeight();
                if (_pagePropertiesData.PageHeight - footerSTARTPosition > footerHeigth)
                {
                    cans = FooterPrintProcess(i, cans);
                }
                else
                {
                    System.Windows.Documents.FixedPage page = new System.Windows.Documents.FixedPage();
                    System.Windows.Documents.PageContent pageContent = new System.Windows.Documents.PageContent();
                    SetPageProperties(page);
                    // FooterPrintProcess reads the shared footerSTARTPosition, so it is set to 20
                    // while the footer is drawn at the top of the new page. It is reset to 0
                    // straight afterwards, so later callers don't see the temporary value.
                    footerSTARTPosition = 20;
                    System.Windows.Controls.Canvas footercans = new System.Windows.Controls.Canvas();
                    footercans = FooterPrintProcess(i, footercans);
                    footerSTARTPosition = 0;

                    page.Children.Add(footercans);
                    pageContent.Child = page;
                    // The overflow page goes into footerPageContentList, not pageList. In this
                    // branch the canvas passed in is returned unchanged.
                    footerPageContentList.Add(pageContent);

                }
            }
            return cans;
        }
        /// <summary>
        /// Chooses how the footer groups are drawn from the page settings, then always adds the
        /// NoOfPages labels. With FixedBody 1, the header routines draw the groups at their
        /// designed places, but only when the footer is not on every page, because WriteCanvas
        /// already drew it per page in that case. With PrintFooterOnLastPageWhereFooterDesigned,
        /// each group picks a routine on its own. Otherwise, the footer routines draw the groups
        /// only when the footer is not on every page.
        /// </summary>
        System.Windows.Controls.Canvas FooterPrintProcess(int i, System.Windows.Controls.Canvas cans)
        {
            // Footer filled with body rows
            if (_pagePropertiesData.FixedBody == 1)
            {
                if (_pagePropertiesData.FooterShouldPrintOnEveryPage == 0)
                {
                    foreach (PrintableHeaderDetailsData data in _FooterList)
                    {
                        cans = PrintGroupBox(data, cans, i);
                        cans = GetHeaderPrintablePanel(data, cans, i);
                    }
                }
            }
            else if (_pagePropertiesData.PrintFooterOnLastPageWhereFooterDesigned == 1)
            {
                foreach (PrintableHeaderDetailsData data in _FooterList)
                {
                    // Compares the current footer start with the group's designed Top. With
                    // footerSTARTPosition 400, a group designed at Top 600 lies below the body and
                    // is drawn where it was designed. A group at Top 300 would overlap the body,
                    // so it goes through the footer routines, which position it from the footer
                    // start.
                    if (footerSTARTPosition < data.gbPanelProperties.Top)
                    {
                        cans = PrintGroupBox(data, cans, i);
                        cans = GetHeaderPrintablePanel(data, cans, i);
                    }
                    else
                    {
                        cans = PrintFooterGroupBox(data, cans);
                        cans = GetFooterPrintablePanel(data, cans, i);
                    }

                }
            }
            else if (_pagePropertiesData.FooterShouldPrintOnEveryPage == 0)
            {
                foreach (PrintableHeaderDetailsData data in _FooterList)
                {
                    cans = PrintFooterGroupBox(data, cans);
                    cans = GetFooterPrintablePanel(data, cans, i);
                }
            }
            // This runs in every branch, even when none of the branches drew a footer group.
            cans = PrintNoofpagesInFooter(cans);

            //NoofpagesWill print in footer Label
            return cans;

        }
        /// <summary>
        /// When PPNOfNFP is 1, adds a "Page: i Of pageCount" label to the bottom-right corner of
        /// the printable area. The area is halved when two copies share a sheet, so the label ends
        /// up at the corner of the first copy's region.
        /// </summary>
        System.Windows.Controls.Canvas PrintNoofpagesInEveryPage(int i, System.Windows.Controls.Canvas panel, int pageCount)
        {
            {
                if (_pagePropertiesData.PPNOfNFP == 1)
                {
                    MyControlProperties pageNoField = new MyControlProperties();
                    pageNoField.Title = "PrintPageNoofNoOfPages";
                    pageNoField.MemberValue = "Page: " + i.ToString() + " Of " + Convert.ToString(pageCount);
                    // The width grows with the text length, starting from the Width a new
                    // MyControlProperties has. A 13-character text such as "Page: 3 Of 12" gives
                    // 13 × Width / 7.
                    pageNoField.Width = pageNoField.MemberValue.Length * pageNoField.Width / 7;
                    MyPrintableLabel lb;
                    double pageHeight = _pagePropertiesData.PageHeight;
                    double pageWidth = _pagePropertiesData.PageWidth;
                    // Which dimension is halved depends on the copy layout and orientation
                    // together. For example, a portrait page with vertical two-copy printing
                    // halves the height, and a portrait page with horizontal printing halves the
                    // width.
                    if (_pagePropertiesData.PrintTwoCopiesInTheSamePage == 1)
                    {
                        if (_pagePropertiesData.VerticalPrinting == 1)
                        {
                            if (_pagePropertiesData.Landscape == 1)
                            {
                                // landscape , vertical , copies 2
                                pageWidth = pageWidth / 2;
                            }
                            else
                            {
                                pageHeight = pageHeight / 2;
                            }
                        }
                        else if (_pagePropertiesData.HorizontalPrinting == 1)
                        {
                            if (_pagePropertiesData.Landscape == 1)
                            {
                                pageHeight = pageHeight / 2;
                            }
                            else
                            {
                                pageWidth = pageWidth / 2;
                            }
                        }

                    }
                    // In landscape the stored height is used as the horizontal extent and the
                    // stored width as the vertical one. So for a portrait 800×1100 page in
                    // landscape, Left is 1100 minus the label width.
                    if (_pagePropertiesData.Landscape == 1)
                    {
                        pageNoField.Left = pageHeight - pageNoField.Width;
                        pageNoField.Top = pageWidth - pageNoField.Height;
                    }
                    else
                    {
                        // Worked example: a portrait 800×1100 page with two vertical copies has
                        // pageHeight 550, so the label's bottom edge sits at 550, the foot of the
                        // upper half.
                        pageNoField.Left = pageWidth - pageNoField.Width;
                        pageNoField.Top = pageHeight - pageNoField.Height;
                    }

                    lb = new MyPrintableLabel(pageNoField, 0);
                    new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, pageNoField);

                    panel.Children.Add(lb);
                }
            }
            return panel;
        }
        /// <summary>
        /// For every footer column titled "NoOfPages", writes noOfPagesCount into its MemberValue
        /// and adds a label for it. The column object in _FooterList is changed in place, so the
        /// count stays set for later pages.
        /// </summary>
        System.Windows.Controls.Canvas PrintNoofpagesInFooter(System.Windows.Controls.Canvas panel)
        {
            foreach (PrintableHeaderDetailsData data in _FooterList)
            {
                foreach (MyControlProperties headerCol in data.headerColumnsList)
                {
                    if (headerCol.Title.Equals("NoOfPages"))
                    {
                        headerCol.MemberValue = Convert.ToString(noOfPagesCount);
                        MyPrintableLabel lb;
                        // Without a fixed body, the footer floats, so the label is offset by the
                        // computed __footerTop. With a fixed body it uses offset 0 and stays at
                        // its designed place.
                        if (_pagePropertiesData.FixedBody == 0)
                        {
                            lb = new MyPrintableLabel(headerCol, headerCol.__footerTop);
                        }
                        else
                        {
                            lb = new MyPrintableLabel(headerCol, 0);
                        }
                        new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, headerCol);
                        panel.Children.Add(lb);
                    }
                }
            }
            return panel;
        }

        /*HEADER,BODY,FOOTER COMPSED*/
        Dictionary<System.Windows.Documents.FixedPage, System.Windows.Controls.Canvas> WriteCanvas(int pageNo, System.Windows.Documents.FixedPage page, System.Windows.Controls.Canvas canvas)
        {
            // Any body whose rows all carry IsPrinted "0"-free values gets nextBodyPlace reset to
            // 0 before the page is drawn. Rows without an IsPrinted attribute are not counted as
            // unprinted. ToList never returns null, so only the count test matters.
            foreach (PrintableBodyDetailsData bodyDetailsData in _bodysList)
            {
                List<XElement> le = bodyDetailsData.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();
                if (le != null && le.Count() == 0)
                {
                    bodyDetailsData.nextBodyPlace = 0;
                }
            }
            // The header groups are drawn on every page that this method builds.
            foreach (PrintableHeaderDetailsData data in _headerList)
            {
                canvas = PrintGroupBox(data, canvas, pageNo);
                canvas = GetHeaderPrintablePanel(data, canvas, pageNo);
            }
            // After page 1, this marks every header column with IsPrinted 1, so later pages pass
            // the header routines columns already flagged as printed.
            if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage > 0 && pageNo == 1)
            {
                foreach (PrintableHeaderDetailsData data in _headerList)
                {
                    foreach (MyControlProperties header in data.headerColumnsList)
                    {
                        header.IsPrinted = 1;
                    }
                }
            }

            // Bodies are handled in list order. A body is given to BodyRowsPrintingProcess only
            // when it has columns, rows and at least one unprinted row. When that call sets
            // isPrintedCompletely to true, the loop stops and later bodies are not visited on this
            // page.
            foreach (PrintableBodyDetailsData printableBodyDetails in _bodysList)
            {
                bool isPrintedCompletely = false;

                if (printableBodyDetails.BodyColumnsList.Count() > 0 && printableBodyDetails.BodyRowsXEle.Elements().Count() > 0)
                {
                    List<XElement> le = printableBodyDetails.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();
                    if (le != null && le.Count() > 0)
                    {
                        canvas = BodyRowsPrintingProcess(printableBodyDetails, pageNo, canvas, out isPrintedCompletely);
                        if (isPrintedCompletely) break;
                    }
                }
            }

            // For a footer that repeats on every page, FixedBody decides the routines:
            // header-style routines keep the designed positions, and footer-style routines place
            // the groups from the footer start.
            if (_pagePropertiesData.FooterShouldPrintOnEveryPage > 0)
            {
                // footer filled with body rows should print on every page
                if (_pagePropertiesData.FixedBody == 1)
                {
                    foreach (PrintableHeaderDetailsData data in _FooterList)
                    {
                        canvas = PrintGroupBox(data, canvas, pageNo);
                        canvas = GetHeaderPrintablePanel(data, canvas, pageNo);
                    }
                }
                else
                {
                    foreach (PrintableHeaderDetailsData data in _FooterList)
                    {
                        canvas = PrintFooterGroupBox(data, canvas);
                        canvas = GetFooterPrintablePanel(data, canvas, pageNo);
                    }
                }

            }
            // Each call passes a new FixedPage, so the Dictionary keys stay distinct and Add does
            // not meet a duplicate. Pages are added in page order because this Add happens before
            // the recursive call.
            pageList.Add(page, canvas);

            // Recursion builds the next page on a fresh page and canvas. The returned dictionary
            // is ignored because it is the same shared pageList. After the call returns, the loop
            // goes on to the next body and recurses again only if that body still has unprinted
            // rows.
            foreach (PrintableBodyDetailsData printableBodyDetails in _bodysList)
            {
                List<XElement> le = printableBodyDetails.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();
                if (le != null && le.Count() > 0)
                {
                    WriteCanvas(pageNo + 1, new System.Windows.Documents.FixedPage(), new System.Windows.Controls.Canvas());
                }
            }

            // Returns the shared pageList with every page added so far, not just this one.
            return pageList;
        }


        /// <summary>
        /// Builds a one-row grid holding a header label for each visible column (Hide 0), in
        /// BodyColumnsList order, with each column's pixel width from colData.Width. colSize counts
        /// the visible columns so that only the last one gets 1 as its third border argument. With
        /// 3 visible columns, only the third label is built with (1, 1, 1, 1).
        /// </summary>
        public System.Windows.Controls.Grid GetBoadyHeader(int pageNo, PrintableBodyDetailsData bodyDetailsData)
        {
            System.Windows.Controls.Grid bodypanel = new System.Windows.Controls.Grid();
            bodypanel.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            int colSize = 0;
            List<PrintableBodyColumnPropertiesData> bodyCols = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();
            foreach (PrintableBodyColumnPropertiesData colData in bodyCols)
            {
                colSize++;
                if (colData.Hide == 0)
                {
                    System.Windows.Controls.ColumnDefinition colDef = new System.Windows.Controls.ColumnDefinition();
                    colDef.Width = new System.Windows.GridLength(colData.Width, System.Windows.GridUnitType.Pixel);

                    int bordeVal = 0;
                    if (colSize == bodyCols.Count())
                    {
                        bordeVal = 1;
                    }
                    MyPrintableLabel lb = new MyPrintableLabel();

                    // When the body header is turned off, each column still gets an empty label
                    // and its column definition, so the column widths still match the body rows.
                    if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyHeader == 0)
                    {
                        if (bodyDetailsData.BodyPripertiesData.DoNotPrintHeaderBorderLines == 1)
                        {
                            lb = new MyPrintableLabel();
                        }
                        else
                        {
                            lb = new MyPrintableLabel(1, 1, bordeVal, 1);
                        }
                        // Only "Right" and "Center" change the alignment. Any other value, or
                        // null, leaves the label's default.
                        if (colData.ColumnHeaderAlignment != null)
                        {
                            if (colData.ColumnHeaderAlignment == "Right")
                            {
                                lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                            }
                            else if (colData.ColumnHeaderAlignment == "Center")
                            {
                                lb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                            }
                        }

                        // A non-empty Caption takes precedence, and Title is used only when
                        // Caption is null or empty.
                        if (!string.IsNullOrEmpty(colData.Caption))
                        {
                            lb.Content = colData.Caption;
                        }
                        else
                        {
                            lb.Content = colData.Title;
                        }

                        lb.Height = bodyDetailsData.BodyPripertiesData.ColumnHeaderHeight;
                    }
                    else
                    {
                        lb.Content = string.Empty;
                    }

                    // Wrapping puts the current text into a wrapping TextBlock. If Content is
                    // null, ToString throws, the exception is swallowed, and the label keeps its
                    // unwrapped content.
                    if (colData.WordWrap == 1)
                    {
                        try
                        {
                            lb.Content = new System.Windows.Controls.TextBlock
                            {
                                Text = lb.Content.ToString(),
                                TextWrapping = System.Windows.TextWrapping.Wrap
                            };
                        }
                        catch (Exception e)
                        {
                        }

                    }
                    lb.Padding = new System.Windows.Thickness(5);
                    bodypanel.ColumnDefinitions.Add(colDef);

                    GetFontStylesOfBodyHeader(colData, lb);

                    // The column index is read after the definition is added, so the label lands
                    // in the column just created.
                    lb.SetValue(System.Windows.Controls.Grid.ColumnProperty, (bodypanel.ColumnDefinitions.Count - 1));
                    lb.SetValue(System.Windows.Controls.Grid.RowProperty, 0);

                    bodypanel.Children.Add(lb);
                }

            }
            return bodypanel;
        }

        /// <summary>
        /// Builds one cell label in the grid's last row at column colindex, adds it to the grid,
        /// and returns it so the caller can set height, weight and borders. The caller must add the
        /// row definition first, or the cell lands in an earlier row. Content is chosen in this
        /// order: an attribute named "ImagePath", then an Image column type, then wrapped text,
        /// then plain text.
        /// </summary>
        public MyPrintableLabel EveryColumnDataAddedToALabelToPrinting(PrintableBodyDetailsData bodyDetailsData,
                    PrintableBodyColumnPropertiesData colData,
                    System.Windows.Controls.Grid bodypanel, int colindex, System.Xml.Linq.XAttribute att)
        {
            MyPrintableLabel lb = new MyPrintableLabel();
            // Without border lines the label is built with explicit zero borders. Otherwise the
            // default constructor's borders are kept.
            if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 1)
            {
                lb = new MyPrintableLabel(0, 0, 0, 0);
            }

            GetFontStylesOfBodyRows(colData, lb);

            lb.SetValue(System.Windows.Controls.Grid.RowProperty, (bodypanel.RowDefinitions.Count - 1));
            lb.SetValue(System.Windows.Controls.Grid.ColumnProperty, colindex);
            if (att.Name == "ImagePath")
            {
                // The image is loaded only when the attribute value is an existing file path. If
                // it is not, the label is left with no content and no error is raised.
                if (att.Value != null && (System.IO.File.Exists(att.Value)))
                {
                    BitmapImage logoImg = new BitmapImage(new Uri(att.Value));
                    PrintableImage img = new PrintableImage(null);
                    img.Source = logoImg;
                    img.SetValue(System.Windows.Controls.Grid.RowProperty, (bodypanel.RowDefinitions.Count - 1));
                    img.SetValue(System.Windows.Controls.Grid.ColumnProperty, colindex);
                    lb.Content = img;
                }
            }
            else if (colData.ColumnType == "Image")
            {
                if (att.Value != null && (System.IO.File.Exists(att.Value)))
                {
                    BitmapImage logoImg = new BitmapImage(new Uri(att.Value));
                    PrintableImage img = new PrintableImage(null);
                    img.Source = logoImg;
                    img.SetValue(System.Windows.Controls.Grid.RowProperty, (bodypanel.RowDefinitions.Count - 1));
                    img.SetValue(System.Windows.Controls.Grid.ColumnProperty, colindex);
                    lb.Content = img;
                }
            }
            else if (colData.WordWrap == 1)
            {
                lb.Content = new System.Windows.Controls.TextBlock
                {
                    Text = att.Value,
                    TextWrapping = System.Windows.TextWrapping.Wrap
                };
            }
            else
            {
                lb.Content = new System.Windows.Controls.TextBlock { Text = att.Value };
            }
            // The helper runs after the content is set, with the column list and RowMargin, so any
            // properties it sets override the ones set above.
            new BodyPropertiesHelper().SetAdditionalPropertiesOfBodyPrintableLabelByList(lb, att, bodyDetailsData.BodyColumnsList, bodyDetailsData.BodyPripertiesData.RowMargin);
            bodypanel.Children.Add(lb);
            return lb;
        }
        /// <summary>
        /// Fills the grid's current row with one label per visible column and returns the row
        /// height used. Cells follow the order of the XML attributes, not the order of
        /// BodyColumnsList. Each attribute is matched by name to the first column with that Title,
        /// and unmatched or hidden ones are skipped. All exceptions are swallowed, so a failure
        /// leaves the row partly built and returns the height reached so far.
        /// </summary>
        private double AddRowToBodyPanel(XElement xdata, PrintableBodyDetailsData bodyDetailsData,
                    System.Windows.Controls.Grid bodypanel, double bodyheight, bool isLastRow)
        {

            // i is both the grid column index and the count of visible cells placed. When it
            // equals the visible column count, the cell is the last one and gets a right border.
            int i = 0;

            double rowHeight = bodyDetailsData.BodyPripertiesData.RowHeight;
            try
            {
                List<PrintableBodyColumnPropertiesData> Cols = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();
                // The measuring pass sets the row height first, so every cell can be given the
                // full row height as it is created.
                rowHeight = GetRowHeightFirst(xdata, bodyDetailsData, bodypanel);

                foreach (var att in xdata.Attributes())
                {
                    List<PrintableBodyColumnPropertiesData> colData = bodyDetailsData.BodyColumnsList.Where(x => x.Title.Equals(att.Name.ToString())).ToList();
                    if (colData != null && colData.Count > 0)
                    {
                        if (colData[0].Hide == 0)
                        {
                            MyPrintableLabel lb = EveryColumnDataAddedToALabelToPrinting(bodyDetailsData, colData[0], bodypanel, i, att);
                            i++;
                            lb = BoldLabelForStatementsReports(lb, colData[0], xdata);
                            // This can raise rowHeight further only if this label measures taller
                            // than the measuring pass found. For example, with RowHeight 20 and a
                            // pre-pass result of 34, a cell measuring 40 lifts rowHeight to 40.
                            double tmpHeight = GetActualHeightOfAText(lb, att.Value.ToString(), colData[0]);
                            if (tmpHeight > bodyDetailsData.BodyPripertiesData.RowHeight)
                            {
                                lb.Height = tmpHeight;

                                if (tmpHeight > rowHeight)
                                {
                                    rowHeight = tmpHeight;
                                }
                            }
                            else
                            {
                                tmpHeight = bodyDetailsData.BodyPripertiesData.RowHeight;
                            }
                            lb.Height = rowHeight;
                            // subtotal rows font styles
                            try
                            {
                                // A row counts as a subtotal when the value of the attribute named
                                // by Key contains " Sub Total", including the leading space.
                                // Errors here are ignored so the cell is still bordered and
                                // marked.
                                if (!string.IsNullOrEmpty(bodyDetailsData.BodyPripertiesData.Key))
                                {
                                    if (xdata.Attribute(bodyDetailsData.BodyPripertiesData.Key) != null)
                                    {
                                        string temp = xdata.Attribute(bodyDetailsData.BodyPripertiesData.Key).Value;
                                        if (temp != null && temp.Contains(" Sub Total"))
                                        {
                                            SetSubTotalFontStyles(bodyDetailsData, lb);
                                        }
                                    }
                                }
                            }
                            catch { }
                            // The bottom line between ordinary rows is 1 only when
                            // PrintBorderLinesForEveryRow is set, and 0 otherwise.
                            double borderWidth = 0;
                            if (bodyDetailsData.BodyPripertiesData.PrintBorderLinesForEveryRow == 1)
                            {
                                borderWidth = 1;
                            }
                            if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 0)
                            {
                                // The top border is always 0 and the left border always 1. The
                                // right border is 1 only on the last visible column. For the
                                // bottom border: the final XML row always gets 1 when FixedBody is
                                // 0. In every other case the bottom is 1 when isLastRow is true,
                                // and borderWidth otherwise.
                                if (xdata.NextNode == null)
                                {
                                    if (_pagePropertiesData.FixedBody == 0)
                                    {
                                        if (i == Cols.Count())
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 1, 1);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                        else
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 0, 1);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                    }
                                    else if (isLastRow)
                                    {
                                        if (i == Cols.Count())
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 1, 1);//Left, top, right, bottom
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                        else
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 0, 1);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                                        }
                                    }
                                    else
                                    {
                                        if (i == Cols.Count())
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 1, borderWidth);//Left, top, right, bottom
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                        else
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 0, borderWidth);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                                        }
                                    }

                                }
                                else
                                {

                                    if (isLastRow)
                                    {
                                        if (i == Cols.Count())
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 1, 1);//Left, top, right, bottom
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                        else
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 0, 1);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                    }
                                    else
                                    {
                                        if (i == Cols.Count())
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 1, borderWidth);//Left, top, right, bottom
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

                                        }
                                        else
                                        {
                                            lb.BorderThickness = new System.Windows.Thickness(1, 0, 0, borderWidth);
                                            lb.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                                        }
                                    }

                                }
                            }
                            // Marks the row as printed, and this happens again for each visible
                            // cell. If the row has no IsPrinted attribute, this throws. The outer
                            // catch then ends the row, so the remaining cells are not added.
                            xdata.Attribute("IsPrinted").Value = "1";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }


            return rowHeight;
        }
        /// <summary>
        /// Sets bold weight on a cell from flag attributes on its XML row and returns the same
        /// label. With IS_PARENT "1", the listed amount columns are bolded. With Is_PARENT_LINE
        /// "1", the matching _DESC columns are bolded. With IS_SPECIAL_BOLD or IS_BOLD set to "1"
        /// or "true" in any case, every cell of the row is bolded. Nothing here clears bold, so the
        /// flags only add weight.
        /// </summary>
        private MyPrintableLabel BoldLabelForStatementsReports(MyPrintableLabel lb, PrintableBodyColumnPropertiesData colData, XElement xdata)
        {
            try
            {
                if (xdata.Attribute(Enums.StatementCols.IS_PARENT.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.IS_PARENT.ToString()) != null)
                    {
                        if (xdata.Attribute(Enums.StatementCols.IS_PARENT.ToString()).Value.Equals("1"))
                        {
                            try
                            {
                                // The column is identified by parsing its Name as a StatementCols
                                // member. This TryParse overload is case-sensitive, and names that
                                // are not members leave the label as it was. For example, on a row
                                // with IS_PARENT "1", a column named ASSETS turns bold but
                                // ASSETS_DESC does not.
                                if (Enum.TryParse(colData.Name, out Enums.StatementCols tmpValue))
                                {
                                    switch (tmpValue)
                                    {
                                        case Enums.StatementCols.REVENUE:
                                        case Enums.StatementCols.LIABILITIES:
                                        case Enums.StatementCols.ASSETS:
                                        case Enums.StatementCols.EXPENSES:
                                        case Enums.StatementCols.OPENING_BALANCE:
                                        case Enums.StatementCols.OPENING_BALANCE_DR:
                                        case Enums.StatementCols.OPENING_BALANCE_CR:
                                        case Enums.StatementCols.CLOSING_BALANCE:
                                        case Enums.StatementCols.CLOSING_BALANCE_DR:
                                        case Enums.StatementCols.CLOSING_BALANCE_CR:
                                            lb.FontWeight = System.Windows.FontWeights.Bold;
                                            break;
                                    }
                                }
                            }
                            catch (Exception ex) { }
                        }
                    }
                }
                if (xdata.Attribute(Enums.StatementCols.Is_PARENT_LINE.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.Is_PARENT_LINE.ToString()) != null)
                    {
                        if (xdata.Attribute(Enums.StatementCols.Is_PARENT_LINE.ToString()).Value.Equals("1"))
                        {
                            try
                            {
                                if (Enum.TryParse(colData.Name, out Enums.StatementCols tmpValue))
                                {
                                    switch (tmpValue)
                                    {
                                        case Enums.StatementCols.REVENUE_DESC:
                                        case Enums.StatementCols.LIABILITIES_DESC:
                                        case Enums.StatementCols.ASSETS_DESC:
                                        case Enums.StatementCols.EXPENSES_DESC:
                                        case Enums.StatementCols.OPENING_BALANCE_DESC:
                                        case Enums.StatementCols.OPENING_BALANCE_DR_DESC:
                                        case Enums.StatementCols.OPENING_BALANCE_CR_DESC:
                                        case Enums.StatementCols.CLOSING_BALANCE_DESC:
                                        case Enums.StatementCols.CLOSING_BALANCE_DR_DESC:
                                        case Enums.StatementCols.CLOSING_BALANCE_CR_DESC:
                                            lb.FontWeight = System.Windows.FontWeights.Bold;
                                            break;
                                    }
                                }
                            }
                            catch (Exception ex) { }
                        }
                    }
                }
                if (xdata.Attribute(Enums.StatementCols.IS_SPECIAL_BOLD.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.IS_SPECIAL_BOLD.ToString()) != null)
                    {
                        // The case-insensitive "true" check means "True" and "TRUE" also count,
                        // alongside "1".
                        if (xdata.Attribute(Enums.StatementCols.IS_SPECIAL_BOLD.ToString()).Value.Equals("1") || xdata.Attribute(Enums.StatementCols.IS_SPECIAL_BOLD.ToString()).Value.ToLower().Equals("true"))
                        {
                            try
                            {
                                lb.FontWeight = System.Windows.FontWeights.Bold;
                            }
                            catch (Exception ex) { }
                        }
                    }
                }
                if (xdata.Attribute(Enums.StatementCols.IS_BOLD.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.IS_BOLD.ToString()).Value.Equals("1") || xdata.Attribute(Enums.StatementCols.IS_BOLD.ToString()).Value.ToLower().Equals("true"))
                        try
                        {
                            lb.FontWeight = System.Windows.FontWeights.Bold;
                        }
                        catch (Exception ex) { }
                }
            }
            catch (Exception e) { }
            return lb;
        }
        /// <summary>
        /// Measures each visible, matched cell of the row with a separate label from
        /// GetLableForRowHeight and returns the larger of RowHeight and the tallest measurement.
        /// For example, with RowHeight 20 and cells measuring 18, 34 and 27, it returns 34. An
        /// exception stops the scan and returns the largest height found so far.
        /// </summary>
        double GetRowHeightFirst(XElement xdata, PrintableBodyDetailsData bodyDetailsData,
                    System.Windows.Controls.Grid bodypanel)
        {
            double returnHeight = bodyDetailsData.BodyPripertiesData.RowHeight;

            try
            {
                List<PrintableBodyColumnPropertiesData> Cols = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();


                // Attributes are matched to columns by Title, the same way AddRowToBodyPanel does,
                // so both passes measure the same set of cells.
                foreach (var att in xdata.Attributes())
                {
                    List<PrintableBodyColumnPropertiesData> colData = bodyDetailsData.BodyColumnsList.Where(x => x.Title.Equals(att.Name.ToString())).ToList();
                    if (colData != null && colData.Count > 0)
                    {
                        if (colData[0].Hide == 0)
                        {
                            MyPrintableLabel lb = GetLableForRowHeight(bodyDetailsData, colData[0], att);

                            double tmpHeight = GetActualHeightOfAText(lb, att.Value.ToString(), colData[0]);
                            if (tmpHeight > bodyDetailsData.BodyPripertiesData.RowHeight)
                            {
                                lb.Height = tmpHeight;

                                if (tmpHeight > returnHeight)
                                {
                                    returnHeight = tmpHeight;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return returnHeight;
        }
    }
}
