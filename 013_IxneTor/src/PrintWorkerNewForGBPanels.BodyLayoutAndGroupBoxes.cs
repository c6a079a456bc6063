/*
 * Builds the WPF elements for one printed page: body rows laid out in a Grid inside a translated
 * Canvas, footer and header items placed on a Canvas, and the borders of group boxes and page
 * margins. Body rows come from the child elements of each body's BodyRowsXEle whose IsPrinted
 * attribute is "0", and BodyRowsPrintingProcess adds them until the computed body height runs out.
 * The bodies share vertical placement through each entry's nextBodyPlace in _bodysList, and
 * _pagePropertiesData.FixedBody chooses between fixed-height bodies and bodies that flow one after
 * another. Footer placement reads and advances the footerSTARTPosition field, which body
 * processing writes, so a page's footer depends on its body having been laid out first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        #region Body Part

        /// <summary>
        /// Builds one cell label for attribute att of a body row. The label is styled by
        /// GetFontStylesOfBodyRows and gets an image when the attribute is ImagePath or the column
        /// type is Image, wrapped text when WordWrap is 1, and plain single-line text otherwise.
        /// BodyPropertiesHelper then applies further settings from the column list and RowMargin.
        /// </summary>
        public MyPrintableLabel GetLableForRowHeight(PrintableBodyDetailsData bodyDetailsData, PrintableBodyColumnPropertiesData colData, XAttribute att)
        {
            MyPrintableLabel lb = new MyPrintableLabel();

            // When body border lines are switched off, the default label is replaced by one built
            // with four zero arguments.
            if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 1)
            {
                lb = new MyPrintableLabel(0, 0, 0, 0);
            }
            GetFontStylesOfBodyRows(colData, lb);

            if (att.Name == "ImagePath")
            {
                // If the file does not exist, the label is still styled and returned, but it has
                // no content.
                if (att.Value!=null && File.Exists(att.Value))
                {
                    BitmapImage IMG = new BitmapImage(new Uri(att.Value));
                    PrintableImage prImage = new PrintableImage(null);
                    prImage.Source = IMG;
                    lb.Content = prImage;
                }

            }
            else if (colData.ColumnType == "Image")
            {
                if (att.Value != null && File.Exists(att.Value))
                {
                    BitmapImage IMG = new BitmapImage(new Uri(att.Value));
                    PrintableImage prImage = new PrintableImage(null);
                    prImage.Source = IMG;
                    lb.Content = prImage;
                }
            }
            else if (colData.WordWrap == 1)
            {
                // WordWrap 1 lets the text break across lines within the label's width. The else
                // branch keeps the text on one line.
                TextBlock lb2 = new TextBlock();
                lb2.Text = att.Value;
                lb2.TextWrapping = TextWrapping.Wrap;
                lb.Content = lb2;
            }
            else
            {
                TextBlock lb2 = new TextBlock();
                lb2.Text = att.Value;
                lb.Content = lb2;
            }

            // Runs last so the helper sees the content and font settings already placed on the
            // label.
            new BodyPropertiesHelper().SetAdditionalPropertiesOfBodyPrintableLabelByList(lb, att, bodyDetailsData.BodyColumnsList, bodyDetailsData.BodyPripertiesData.RowMargin);
            return lb;
        }
        /// <summary>
        /// Adds one empty, bordered label per column to the grid's current last row, which draws
        /// the vertical column separators and, for the closing row, the bottom line. Every cell
        /// gets a left border, the last column also gets a right border, and isLastRow adds a
        /// bottom border. For example, colcount 3 with isLastRow true gives thicknesses (1,0,0,1),
        /// (1,0,0,1), (1,0,1,1). A colcount of 0 adds nothing.
        /// </summary>
        public Grid AddDataGridBottomBorderLine(int colcount, Grid bodypanel, bool isLastRow)
        {
            for (int i = 0; i < colcount; i++)
            {
                MyPrintableLabel lab = new MyPrintableLabel();

                if (isLastRow)
                {
                    if (i == colcount - 1)
                    {
                        lab.BorderThickness = new Thickness(1, 0, 1, 1);
                        lab.BorderBrush = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        lab.BorderThickness = new Thickness(1, 0, 0, 1);
                        lab.BorderBrush = new SolidColorBrush(Colors.Black);
                    }
                }
                else
                {
                    if (i == colcount - 1)
                    {
                        lab.BorderThickness = new Thickness(1, 0, 1, 0);
                        lab.BorderBrush = new SolidColorBrush(Colors.Black);
                    }
                    else
                    {
                        lab.BorderThickness = new Thickness(1, 0, 0, 0);
                        lab.BorderBrush = new SolidColorBrush(Colors.Black);
                    }
                }
                // Targets RowDefinitions.Count - 1, so the caller must add the row definition
                // before calling this.
                lab.SetValue(Grid.RowProperty, bodypanel.RowDefinitions.Count - 1);
                lab.SetValue(Grid.ColumnProperty, i);
                bodypanel.Children.Add(lab);
            }
            return bodypanel;
        }
        /// <summary>
        /// Overrides the label's font only for settings that are present. A size of 0 or less and
        /// empty font type or style strings leave the current values in place.
        /// </summary>
        private void SetSubTotalFontStyles(PrintableBodyDetailsData bodyDetailsData, MyPrintableLabel lb)
        {
            if (bodyDetailsData.BodyPripertiesData.SubTotalsFontSize > 0)
            {
                lb.FontSize = bodyDetailsData.BodyPripertiesData.SubTotalsFontSize;
            }
            if (!string.IsNullOrEmpty(bodyDetailsData.BodyPripertiesData.SubTotalsFontType))
            {
                lb.FontFamily = new FontFamily(bodyDetailsData.BodyPripertiesData.SubTotalsFontType);
            }
            if (!string.IsNullOrEmpty(bodyDetailsData.BodyPripertiesData.SubTotalsFontStyle))
            {
                lb.FontWeight = GetFontWeightByFontWeightName(bodyDetailsData.BodyPripertiesData.SubTotalsFontStyle);
            }
        }
        /// <summary>
        /// Gets a label's rendered height by measuring it at the column's width with unlimited
        /// height, arranging it at its desired size, and rounding ActualHeight up. For example,
        /// 17.2 becomes 18. It returns 0 when layout gives no positive height.
        /// </summary>
        private double GetActualHeightOfAText(Label lb, string text, PrintableBodyColumnPropertiesData colData)
        {
            double actualHeight = 0.0;

            lb.Measure(new Size(colData.Width, double.PositiveInfinity));
            lb.Arrange(new Rect(lb.DesiredSize));

            if (lb.ActualHeight > 0)
            {
                actualHeight = Math.Ceiling(lb.ActualHeight);
            }

            return actualHeight;
        }
        /// <summary>
        /// In fixed-body mode the configured body height is used as is. Otherwise the body fills
        /// the page from bodyTop down, leaving room for two row heights and, when the footer prints
        /// on every page, the tallest footer height. For example, PageHeight 1100, Top 40, Bottom
        /// 40, bodyTop 200, RowHeight 25 and footer 100 give 1100-40-40-200-50-100 = 670. A
        /// negative result is clamped to 0.
        /// </summary>
        private double GetBodyHeight(PrintableBodyDetailsData bodyDetailsData, int pageNo, double bodyTop)
        {
            double bodyHeight = bodyDetailsData.BodyPripertiesData.Height;
            
            if (_pagePropertiesData.FixedBody > 0)
            {
                return bodyDetailsData.BodyPripertiesData.Height;
            }

            if (_pagePropertiesData.FooterShouldPrintOnEveryPage == 1)
            {
                double footerHeight = GetFooterHeight();

                bodyHeight = _pagePropertiesData.PageHeight - _pagePropertiesData.Top - _pagePropertiesData.Bottom - bodyTop - (2 * bodyDetailsData.BodyPripertiesData.RowHeight) - footerHeight;
            }
            else
            {
                double footerHeight = 0.0;

                bodyHeight = _pagePropertiesData.PageHeight - _pagePropertiesData.Top - _pagePropertiesData.Bottom - bodyTop - (2 * bodyDetailsData.BodyPripertiesData.RowHeight) - footerHeight;
            }
            if (bodyHeight < 0)
            {
                bodyHeight = 0;
            }
            return bodyHeight;
        }
        /// <summary>
        /// Counts the unprinted rows across all bodies and reports the last page when fewer than 18
        /// remain. For example, 10 rows in one body and 5 in another give 15, which returns true.
        /// Rows with no IsPrinted attribute are not counted.
        /// </summary>
        private bool CheckIsLastPage()
        {
            int nofrowsleft = 0;
            foreach (var bodyDetailsData in _bodysList)
            {
                var Givendatas = bodyDetailsData.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();
                if (Givendatas != null && Givendatas.Count > 0)
                {
                    nofrowsleft += Givendatas.Count();
                }
            }
            if (nofrowsleft < 18)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Works out a body's top on the current page. A nextBodyPlace of 0 means no position has
        /// been set, so the configured Top or a fallback is used.
        /// </summary>
        private double GetBodyTop(PrintableBodyDetailsData bodyDetailsData, int pageNo)
        {
                double bodyTop = bodyDetailsData.BodyPripertiesData.Top;

                // In fixed mode, on pages after the first where the header is not repeated, the
                // body moves up to 30 unless an earlier body has set its place. This branch also
                // sets where the following body starts.
                if (_pagePropertiesData.FixedBody > 0)
                {
                    if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 1 && pageNo >1)
                    {
                        if (bodyDetailsData.nextBodyPlace == 0)
                        {
                            bodyTop = 30.0;
                        }
                        else
                        {
                            bodyTop = bodyDetailsData.nextBodyPlace;
                        }
                    }
                    else
                    {
                        if (bodyDetailsData.nextBodyPlace == 0)
                        {
                            bodyTop = bodyDetailsData.BodyPripertiesData.Top;
                        }
                        else
                        {
                            bodyTop = bodyDetailsData.nextBodyPlace;
                        }
                    }
                    int index = _bodysList.IndexOf(bodyDetailsData);
                    if (_bodysList.Count() > index + 1)
                    {
                        PrintableBodyDetailsData nextBodyDetailsData = _bodysList[index + 1];
                        double bodyHeight = bodyDetailsData.BodyPripertiesData.Height;

                        var rows = bodyDetailsData.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();

                        if (rows != null && rows.Count() == 0)
                        {
                            bodyHeight = 0.0;
                        }

                        // The next body keeps its designed distance from the end of this body.
                        // With this body's Top 100, Height 200 and the next body's Top 350, a
                        // bodyTop of 100 gives 350, and a bodyTop of 30 gives 280. If this body
                        // has no unprinted rows left, its height counts as 0, so a bodyTop of 30
                        // gives 80.
                        nextBodyDetailsData.nextBodyPlace = bodyTop + bodyHeight + nextBodyDetailsData.BodyPripertiesData.Top - (bodyDetailsData.BodyPripertiesData.Top + bodyDetailsData.BodyPripertiesData.Height);
                    }
                }
                else
                {
                    // In flowing mode, a position set by the previous body plus gapBetweenBodies
                    // takes priority. Without one, later pages without a repeated header start 10
                    // below the page top, and other pages keep the configured Top.
                    if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 1 && pageNo != 1)
                    {
                        if (bodyDetailsData.nextBodyPlace > 0)
                        {
                            bodyTop = bodyDetailsData.nextBodyPlace + bodyDetailsData.gapBetweenBodies;
                        }
                        else
                        {
                            bodyTop = (_pagePropertiesData.Top + 10);
                        }
                    }
                    else
                    {
                        if (bodyDetailsData.nextBodyPlace > 0)
                        {
                            bodyTop = bodyDetailsData.nextBodyPlace + bodyDetailsData.gapBetweenBodies;
                        }
                    }
                }


            return bodyTop;
        }
        /// <summary>
        /// Places as many of the body's unprinted rows as fit on this page and adds them to panel.
        /// The rows go into a Grid that starts from the column header, inside a Canvas translated
        /// to (Left, bodyTop). totalRowsHeight begins at ColumnHeaderHeight and grows by each
        /// placed row's height. When a row does not fit, the method stops early. In flowing mode it
        /// also resets body positions, sets pageOver and records where the footer starts. When the
        /// body has no unprinted rows, it only passes its position on to the next body.
        /// </summary>
        private Canvas BodyRowsPrintingProcess(PrintableBodyDetailsData bodyDetailsData, int pageNo, Canvas panel, out bool pageOver)
        {
            Canvas bodyPanel = new Canvas();
            pageOver = false;
            double bodyTop = GetBodyTop(bodyDetailsData, pageNo);

            var givenData = bodyDetailsData.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();

            if (givenData != null && givenData.Count() > 0)
            {
                double bodyHeight = GetBodyHeight(bodyDetailsData, pageNo, bodyTop);

                bodyPanel.Height = bodyHeight;

                bodyPanel.RenderTransform = new TranslateTransform(bodyDetailsData.BodyPripertiesData.Left, bodyTop);

                Grid bodyNode = new Grid();
                bodyNode = GetBoadyHeader(pageNo, bodyDetailsData);

                double totalRowsHeight = bodyDetailsData.BodyPripertiesData.ColumnHeaderHeight;

                int n = 0;
                foreach (XElement xdata in givenData)
                {
                    if (xdata.Attribute("IsPrinted") != null && xdata.Attribute("IsPrinted").Value == "0")
                    {

                        // Measures the row before anything is added, so the fit checks below use
                        // its real height.
                        double actualRowheight = GetRowHeightFirst(xdata, bodyDetailsData, bodyNode);

                        // A row must be strictly shorter than the remaining space. For example,
                        // bodyHeight 670, totalRowsHeight 640 and a row height of 30 stops here.
                        if (actualRowheight >= (bodyHeight - totalRowsHeight))
                        {
                            // The grid is attached only if at least one row was placed on this
                            // page. If the very first row does not fit, nothing of this body is
                            // added.
                            if (n > 0)
                            {
                                bodyPanel.Children.Add(bodyNode);
                                panel.Children.Add(bodyPanel);
                            }

                            // In fixed mode pageOver stays false, and only flowing bodies signal a
                            // page break and reset placement.
                            if (_pagePropertiesData.FixedBody == 0)
                            {
                                PrintNextBody();
                                pageOver = true;
                                footerSTARTPosition = GetFooterStartPosition(bodyTop, totalRowsHeight);
                            }
                            if (n > 0)
                            {
                                // The grid is already in the panel but is still the same object,
                                // so the closing border labels added to its last placed row still
                                // appear.
                                PrintBorderLinesForLastRow(xdata, bodyDetailsData, bodyNode, bodyHeight, totalRowsHeight);
                            }

                            return panel;
                        }
                        else if (totalRowsHeight >= bodyHeight + bodyDetailsData.BodyPripertiesData.RowMargin)
                        {
                            if (n > 0)
                            {
                                bodyPanel.Children.Add(bodyNode);
                                panel.Children.Add(bodyPanel);
                            }
                            if (_pagePropertiesData.FixedBody == 0)
                            {
                                PrintNextBody();
                                pageOver = true;
                                footerSTARTPosition = GetFooterStartPosition(bodyTop, totalRowsHeight);
                            }

                            if (n > 0)
                            {
                                PrintBorderLinesForLastRow(xdata, bodyDetailsData, bodyNode, bodyHeight, totalRowsHeight);
                            }
                            return panel;
                        }

                        else
                        {
                            RowDefinition rDef = new RowDefinition();
                            bodyNode.RowDefinitions.Add(rDef);
                            bool islastrow = false;

                            // A row is treated as the last one on the page when at most one
                            // RowHeight of space remains. For example, 670 - 650 = 20 is at most
                            // 25, so the row is last.
                            if ((bodyHeight - totalRowsHeight) <= bodyDetailsData.BodyPripertiesData.RowHeight)
                            {
                                islastrow = true;
                            }

                            // AddRowToBodyPanel returns the height the row takes, which fixes the
                            // row definition and advances the running total.
                            double rheight = AddRowToBodyPanel(xdata, bodyDetailsData, bodyNode, bodyHeight, islastrow);

                            rDef.Height = new GridLength(rheight, GridUnitType.Pixel); ;
                            totalRowsHeight += rheight;
                        }
                    }
                    // Both calls below act only after the final XML row of the body, because they
                    // check xdata.NextNode, which is the next sibling in the source XML and not
                    // the next item in the filtered list.
                    PrintBorderLinesForNextNodes(xdata, bodyDetailsData, bodyNode, bodyHeight, totalRowsHeight);
                   
                    PrintNextBody(xdata, bodyDetailsData, totalRowsHeight, bodyTop);
                    n++;
                }

                // Reached when every remaining row fit, so the footer follows directly after the
                // last row.
                footerSTARTPosition = GetFooterStartPosition(bodyTop, totalRowsHeight);

                bodyPanel.Children.Add(bodyNode);
                panel.Children.Add(bodyPanel);
            }
            else
            {
                PrintNextBody(bodyDetailsData);
            }
            return panel;
        }
        /// <summary>
        /// Used at a page break in flowing mode. Clearing every nextBodyPlace to 0 makes GetBodyTop
        /// fall back to the configured or page-based tops on the next page.
        /// </summary>
        private void PrintNextBody()
        {
            if (_pagePropertiesData.FixedBody == 0)
            {
                foreach (var bodyDetailsData in _bodysList)
                {
                    bodyDetailsData.nextBodyPlace = 0;
                }
            }
        }
        /// <summary>
        /// Handles a body with nothing left to print: the next body is placed at this body's
        /// configured Top plus the next body's gap, so it takes over this body's slot. Nothing
        /// changes if this body is last in _bodysList.
        /// </summary>
        private void PrintNextBody(PrintableBodyDetailsData bodyDetailsData)
        {
            if (_pagePropertiesData.FixedBody == 0)
            {
                int index = _bodysList.IndexOf(bodyDetailsData);
                if (_bodysList.Count() > index + 1)
                {
                    PrintableBodyDetailsData nextBodyDetailsData = _bodysList[index + 1];

                    var rows = bodyDetailsData.BodyRowsXEle.Elements().Where(x => x.Attribute("IsPrinted") != null && x.Attribute("IsPrinted").Value == "0").ToList();

                    if (rows != null && rows.Count() == 0)
                    {
                        nextBodyDetailsData.nextBodyPlace = (bodyDetailsData.BodyPripertiesData.Top) + nextBodyDetailsData.gapBetweenBodies;
                    }
                }
            }
        }
        /// <summary>
        /// After the final XML row in flowing mode, this body and every body after it get
        /// nextBodyPlace = bodyTop + the height passed in. The caller passes totalRowsHeight, so
        /// bodyTop 200 and 340 of rows give 540, and GetBodyTop later adds gapBetweenBodies.
        /// </summary>
        private void PrintNextBody(XElement xdata, PrintableBodyDetailsData bodyDetailsData, double bodyHeight, double bodyTop)
        {

            if (_pagePropertiesData.FixedBody == 0)
            {
                if (xdata.NextNode == null)
                {
                    int index = _bodysList.IndexOf(bodyDetailsData);
                    if (_bodysList.Count() > index)
                    {
                        for (int i = index; i < _bodysList.Count(); i++)
                        {
                            _bodysList[i].nextBodyPlace = bodyTop + bodyHeight;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// In flowing mode with footers, the footer starts right below the body's rows, offset by
        /// the vertical span between the highest and lowest footer tops. For example, bodyTop 200,
        /// rows 340 and footer tops 900 and 960 give 600. It returns 0 in fixed mode or when there
        /// are no footers.
        /// </summary>
        private double GetFooterStartPosition(double bodyTop, double totalRowsHeight)
        {
            double y = 0;

            if (_pagePropertiesData.FixedBody == 0)
            {
                if (_FooterList.Count() > 0)
                {
                    double firstTop = _FooterList.Min(x => x.gbPanelProperties.Top);
                    double lastTop = _FooterList.Max(x => x.gbPanelProperties.Top);
                    double lastHeight = _FooterList.Max(x => x.gbPanelProperties.Height);

                    y = (bodyTop + totalRowsHeight) + (lastTop - firstTop);
                }
            }
            return y;
        }
        /// <summary>
        /// (lastTop + lastHeight) - lastTop works out to the largest footer Height. For example,
        /// heights 40 and 80 give 80. It is 0 for a null or empty list or in fixed mode.
        /// </summary>
        private double GetFooterHeight()
        {
            double footerHeight = 0;


                if (_FooterList != null && _FooterList.Count() > 0 && _pagePropertiesData.FixedBody == 0)
                {
                    double firstTop = _FooterList.Min(x => x.gbPanelProperties.Top);
                    double lastTop = _FooterList.Max(x => x.gbPanelProperties.Top);
                    double lastHeight = _FooterList.Max(x => x.gbPanelProperties.Height);

                    footerHeight = (lastTop + lastHeight) - lastTop;
                }


            return footerHeight;
        }
        #endregion

        #region Footer Part
        /// <summary>
        /// Places the footer items from footerSTARTPosition downward and keeps their designed
        /// vertical spacing. Items are sorted by Top, and headerColumnsList is replaced with the
        /// sorted list. Each time an unprinted item's Top differs from the previous item's, the
        /// field grows by the difference. With tops 0, 0, 20, 45 and a start of 600, items land at
        /// 600, 600, 620 and 645. Because the field itself is advanced, a second call continues
        /// from where the first left off.
        /// </summary>
        public Canvas GetFooterPrintablePanel(PrintableHeaderDetailsData gbData, Canvas panel, int pageNo)
        {
            gbData.headerColumnsList = gbData.headerColumnsList.OrderBy(x => x.Top).ToList();

            double prev = 0;
            int i = 0;
            foreach (MyControlProperties lblData in gbData.headerColumnsList)
            {
                // Seeds prev from the first item so it adds no offset.
                if (i == 0)
                {
                    prev = lblData.Top;
                }

                if (lblData.IsPrinted == 0)
                {
                    if (prev != lblData.Top)
                    {
                        footerSTARTPosition = footerSTARTPosition + (lblData.Top - prev);
                    }

                    if (lblData.Type.Equals("CompanyInfo"))
                    {
                        string orgdata = GetCompanyInfoDataValues(lblData);
                        lblData.MemberValue = orgdata;
                        panel = SetCompanyInfoDataToLabel(lblData, panel, footerSTARTPosition);
                    }
                    else if (lblData.Type.Equals("PageItems"))
                    {
                        panel = GetPateItemPrintablePanel(lblData, panel, pageNo, footerSTARTPosition);
                    }
                    else if (lblData.IsImage == 1)
                    {
                        // Items flagged IsImage are not drawn here. When the header is not
                        // repeated on every page, they are marked printed so later pages skip
                        // them.
                        if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage > 0)
                        {
                            lblData.IsPrinted = 1;
                        }
                    }
                    else if (lblData.ColumnType.Equals("BarcodeImage"))
                    {
                        panel = PrintHeaderBarcodeImage(lblData, panel, footerSTARTPosition, gbData);
                    }
                    else if (lblData.ColumnType.Equals("QRCode"))
                    {
                        panel = PrintHeaderQRCode(lblData, panel, footerSTARTPosition);
                    }
                    else if (lblData.Type.Equals("Image"))
                    {
                        // Image-type items only record the footer top for later drawing.
                        lblData.__footerTop = footerSTARTPosition;
                    }
                    else
                    {
                        MyPrintableLabel lb = new MyPrintableLabel(lblData, footerSTARTPosition);
                        // Unlike the header path, items set to print on the last page also get the
                        // field properties.
                        if (lblData.Type == "Field" || lblData.printOnLastPage ==1)
                        {
                            new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, lblData);
                        }

                        panel.Children.Add(lb);
                    }
                }
                // prev advances past every item, including printed ones, so a skipped item's
                // height change is not added to the position.
                prev = lblData.Top;
                i++;
            }
            return panel;
        }
        /// <summary>
        /// Draws the footer group box border at its designed Left, with Height and Width taken from
        /// the group box. It starts at footerSTARTPosition when that value is positive. Otherwise
        /// it starts at footerSTARTPosition plus the box height, which is just the height when the
        /// start is 0, as in fixed mode.
        /// </summary>
        private Canvas PrintFooterGroupBox(PrintableHeaderDetailsData gbData, Canvas panel)
        {
            MyPrintableLabel lb = new MyPrintableLabel(gbData.gbPanelProperties.BLLeft, gbData.gbPanelProperties.BLTop, gbData.gbPanelProperties.BLRight, gbData.gbPanelProperties.BLBottom);
            double l = Convert.ToDouble(gbData.gbPanelProperties.Left);
            double t = Convert.ToDouble(0);

            if (footerSTARTPosition > 0)
            {
                t = Convert.ToDouble(footerSTARTPosition);
            }
            else
            {
                t = Convert.ToDouble(footerSTARTPosition + gbData.gbPanelProperties.Height);
            }

            lb.RenderTransform = new TranslateTransform(l, t);
            lb.Height = gbData.gbPanelProperties.Height;
            lb.Width = gbData.gbPanelProperties.Width;
            panel.Children.Add(lb);

            return panel;
        }

        #endregion

        #region BorderLines
        /// <summary>
        /// In fixed mode, after the final XML row, fills the rest of the fixed body with empty rows
        /// so the grid lines reach the bottom. The count is ceil((bodyheight + RowMargin - filled
        /// height) / RowHeight). For example, (670 + 5 - 600) / 25 = 3 rows, and 80 / 25 = 3.2
        /// rounds up to 4. A negative result adds no rows.
        /// </summary>
        private void PrintBorderLinesForNextNodes(XElement xdata, PrintableBodyDetailsData bodyDetailsData, Grid bodypanel, double bodyheight, double eachrowHeight)
        {
            if (xdata.NextNode == null)
            {
                if (_pagePropertiesData.FixedBody == 1)
                {
                    var colData = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();

                    double rcount = Convert.ToDouble((bodyheight + bodyDetailsData.BodyPripertiesData.RowMargin - eachrowHeight) / bodyDetailsData.BodyPripertiesData.RowHeight);

                    int n = Convert.ToInt32(Math.Ceiling(rcount));
                    for (int i = 0; i < n; i++)
                    {
                        // The rows are added even when border lines are switched off, so the grid
                        // keeps its full height.
                        bodypanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(bodyDetailsData.BodyPripertiesData.RowHeight, GridUnitType.Pixel) });
                        bool islastrow = false;
                        // Only the final filler row gets the bottom border that closes the table.
                        if (i == n - 1)
                        {
                            islastrow = true;
                        }
                        if(bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 0)
                        {
                            AddDataGridBottomBorderLine(colData.Count(), bodypanel, islastrow);
                        }
                       
                    }
                }

            }
        }
        /// <summary>
        /// Closes the table on the row most recently placed by drawing bottom borders across every
        /// visible column, where Hide is 0, unless body border lines are switched off.
        /// </summary>
        private void PrintBorderLinesForLastRow(XElement xdata, PrintableBodyDetailsData bodyDetailsData, Grid bodypanel, double bodyheight, double eachrowHeight)
        {
            if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 0)
            {
                var colData = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();
                if (_pagePropertiesData.FixedBody == 1)
                {
                    AddDataGridBottomBorderLine(colData.Count(), bodypanel, true);
                }
                else
                {
                    AddDataGridBottomBorderLine(colData.Count(), bodypanel, true);
                }
            }
        }
        #endregion

        #region Margins And Border Lines
        /// <summary>
        /// Adds one label built from the page border values, as tall as the page and as wide as the
        /// page minus the left and right margins. Its Margin offsets it by the page margins.
        /// </summary>
        private Canvas ApplyingPageMarginsAndBorderLines(XElement contentXEle, Canvas panel)
        {
            #region Margins and BoderLines
            MyPrintableLabel lblmargin = new MyPrintableLabel(_pagePropertiesData.BLLeft, _pagePropertiesData.BLTop, _pagePropertiesData.BLRight, _pagePropertiesData.BLBottom);
            lblmargin.Height = _pagePropertiesData.PageHeight;
            lblmargin.Width = _pagePropertiesData.PageWidth - (_pagePropertiesData.Left + _pagePropertiesData.Right);
            lblmargin.Margin = new Thickness(_pagePropertiesData.Left, _pagePropertiesData.Top, _pagePropertiesData.Right, _pagePropertiesData.Bottom);
            panel.Children.Add(lblmargin);
            return panel;
            #endregion
        }
        #endregion

        #region GroupBox Prints

        /// <summary>
        /// Draws a group box border at its designed position on page 1. On later pages it is drawn
        /// only when ShouldNotPrintHeaderOnEveryPage is 0.
        /// </summary>
        private Canvas PrintGroupBox(PrintableHeaderDetailsData gbData, Canvas panel, int pageNo)
        {


            if (pageNo == 1)
            {
                MyPrintableLabel lb = new MyPrintableLabel(gbData.gbPanelProperties.BLLeft, gbData.gbPanelProperties.BLTop, gbData.gbPanelProperties.BLRight, gbData.gbPanelProperties.BLBottom);

                double l = Convert.ToDouble(gbData.gbPanelProperties.Left);
                double t = Convert.ToDouble(gbData.gbPanelProperties.Top);

                lb.RenderTransform = new TranslateTransform(l, t);
                lb.Height = gbData.gbPanelProperties.Height;
                lb.Width = gbData.gbPanelProperties.Width;
                panel.Children.Add(lb);
            }
            else
            {
                if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 0)
                {
                    MyPrintableLabel lb = new MyPrintableLabel(gbData.gbPanelProperties.BLLeft, gbData.gbPanelProperties.BLTop, gbData.gbPanelProperties.BLRight, gbData.gbPanelProperties.BLBottom);

                    double l = Convert.ToDouble(gbData.gbPanelProperties.Left);
                    double t = Convert.ToDouble(gbData.gbPanelProperties.Top);

                    lb.RenderTransform = new TranslateTransform(l, t);
                    lb.Height = gbData.gbPanelProperties.Height;
                    lb.Width = gbData.gbPanelProperties.Width;
                    panel.Children.Add(lb);
                }
            }
            return panel;
        }

        /// <summary>
        /// Places header items at their designed positions, with no vertical offset and in list
        /// order. It uses the same type dispatch as the footer path, except that there is no
        /// Image-type branch, and only Field items get the extra label properties.
        /// </summary>
        public Canvas GetHeaderPrintablePanel(PrintableHeaderDetailsData gbData, Canvas panel, int pageNo)
        {
            foreach (MyControlProperties lblData in gbData.headerColumnsList)
            {
                if (lblData.IsPrinted == 0)
                {
                    if (lblData.Type.Equals("CompanyInfo"))
                    {
                        string orgdata = GetCompanyInfoDataValues(lblData);
                        lblData.MemberValue = orgdata;
                        panel = SetCompanyInfoDataToLabel(lblData, panel,0);
                    }
                    else if (lblData.Type.Equals("PageItems"))
                    {
                        panel = GetPateItemPrintablePanel(lblData, panel, pageNo, 0);
                    }
                    else if (lblData.IsImage == 1)
                    {
                        if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage > 0)
                        {
                            lblData.IsPrinted = 1;
                        }
                    }
                    else if (lblData.ColumnType.Equals("BarcodeImage"))
                    {
                        panel = PrintHeaderBarcodeImage(lblData, panel , 0 , gbData);
                    }
                    else if (lblData.ColumnType.Equals("QRCode"))
                    {
                        panel = PrintHeaderQRCode(lblData, panel, 0);
                    }
                    else
                    {
                        MyPrintableLabel lb = new MyPrintableLabel(lblData, 0);

                        if (lblData.Type == "Field")
                        {
                            new FieldPropertiesHelper().SetAdditionalPropertiesOfPrintableLabel(lb, lblData);
                        }

                        panel.Children.Add(lb);
                    }
                }
            }
            return panel;
        }

        /// <summary>
        /// Passes the vertical offset on to GetBarcodeImage: 0 for header items, or the footer
        /// start for footer items.
        /// </summary>
        private Canvas PrintHeaderBarcodeImage(MyControlProperties lblData, Canvas panel , double footerTop , PrintableHeaderDetailsData gbData)
        {


            panel = GetBarcodeImage(lblData, panel , footerTop , gbData);
            return panel;
        }



        #endregion
    }


}
