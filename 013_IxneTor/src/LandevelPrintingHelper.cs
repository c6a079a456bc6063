/*
 * Builds a DevExpress report entirely from the layout data held by a PrintWorkerNewForGBPanels
 * instance, with no data binding. The constructor stores the worker and then calls
 * InitializeComponent, which sets page size and margins and then runs the header, footer and body
 * builders in that order. The header becomes a panel in the top margin band. The footer becomes a
 * panel in either the report footer or the page footer band. Each body becomes an XRTable in the
 * detail band, with one row per XML element. Body cells pass through a chain of formatters: font
 * and text, alignment, decimal places, number format, prefix/suffix, bold flags, then the
 * sub-total font. BeforePrint handlers on the header can suppress it after the first page.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using CalroVio;
using IxneTor;
using System.IO;

namespace IxneTor
{
    /// <summary>
    /// Report whose bands and controls are all created in the constructor; every value it prints is
    /// fixed as static text at build time, except the page-number controls.
    /// </summary>
    public class LandevelPrintingHelper : XtraReport
    {
        #region Declarations...        

        /// <summary>
        /// Source of page properties, the header, footer and body lists, and helper calls. The
        /// header and footer builders change its lists in place: they append later entries into the
        /// first, replace the first entry's list with a sorted copy, and set advTop and MemberValue
        /// on labels. A second report built from the same worker therefore starts from lists that
        /// are already merged.
        /// </summary>
        PrintWorkerNewForGBPanels _pwgbpanel;
        /// <summary>
        /// Set in printingSystem_AfterBuildPages to the printing system's page count once its pages
        /// are built.
        /// </summary>
        int page_count;
        
        #endregion

        #region Main functionalities...
        /// <summary>
        /// Takes the worker that supplies all page, header, footer and body data; it must not be
        /// null, because InitializeComponent dereferences it straight away.
        /// </summary>
        public LandevelPrintingHelper(PrintWorkerNewForGBPanels pwgbpanel)
        {
            _pwgbpanel = pwgbpanel;
            // The worker must be assigned before this call, because every step of
            // InitializeComponent reads _pwgbpanel.
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the six bands first, because the later steps look them up through
        /// Bands[BandKind...] and the footer step casts the report footer band with 'as'. Landscape
        /// == 1 swaps the stored sizes: a stored height of 1169 and width of 827 give a report
        /// PageHeight of 827 and a PageWidth of 1169. Convert.ToInt32 on a double rounds half to
        /// even, so 10.5 becomes 10. Margins takes left, right, top, bottom. The builders then run
        /// in the order header, footer, body.
        /// </summary>
        private void InitializeComponent()
        {
            this.Bands.AddRange(new Band[] {
            new TopMarginBand(),
            new BottomMarginBand(),
            new DetailBand(),
            new PageHeaderBand(),
            new PageFooterBand(),
            new ReportFooterBand() });

            PageHeight = Convert.ToInt32(_pwgbpanel._pagePropertiesData.PageHeight);
            PageWidth = Convert.ToInt32(_pwgbpanel._pagePropertiesData.PageWidth);

            if (_pwgbpanel._pagePropertiesData.Landscape == 1)
            {
                PageHeight = Convert.ToInt32(_pwgbpanel._pagePropertiesData.PageWidth);
                PageWidth = Convert.ToInt32(_pwgbpanel._pagePropertiesData.PageHeight);
                Landscape = true;
            }

            Margins = new Margins(Convert.ToInt32(_pwgbpanel._pagePropertiesData.Left), Convert.ToInt32(_pwgbpanel._pagePropertiesData.Right), Convert.ToInt32(_pwgbpanel._pagePropertiesData.Top), Convert.ToInt32(_pwgbpanel._pagePropertiesData.Bottom));

            PrintHeaderProcess();

            PrintFooterProcess();

            PrintBody();
        }

        /// <summary>
        /// Adds a page-number control 50 wide and 25 high at the origin of the page footer band.
        /// Before that, it works out a halved page height or width when two copies share one page
        /// and the PPNOfNFP flag is 1.
        /// </summary>
        private void PageNoPrinting()
        {
            // The control's size and location come from these four locals, measured within the
            // page footer band.
            double width = 50, height = 25;
            double x = 0;
            double y = 0;

            // The halving below applies only when PPNOfNFP is 1; otherwise both locals keep the
            // full page size.
            if (_pwgbpanel._pagePropertiesData.PPNOfNFP == 1)
            {
                double newHeightOfNFP = _pwgbpanel._pagePropertiesData.PageHeight;
                double newWidthOfNFP = _pwgbpanel._pagePropertiesData.PageWidth;

                // Two copies per page split the page along one axis. Vertical printing halves the
                // height in portrait and the width in landscape; horizontal printing does the
                // reverse. For example, a portrait page height of 1100 with vertical printing
                // gives 550.
                if (_pwgbpanel._pagePropertiesData.PrintTwoCopiesInTheSamePage == 1)
                {
                    if (_pwgbpanel._pagePropertiesData.VerticalPrinting == 1)
                    {
                        if (_pwgbpanel._pagePropertiesData.Landscape == 1)
                        {
                            newWidthOfNFP = newWidthOfNFP / 2;
                        }
                        else
                        {
                            newHeightOfNFP = newHeightOfNFP / 2;
                        }
                    }
                    else if (_pwgbpanel._pagePropertiesData.HorizontalPrinting == 1)
                    {
                        if (_pwgbpanel._pagePropertiesData.Landscape == 1)
                        {
                            newHeightOfNFP = newHeightOfNFP / 2;
                        }
                        else
                        {
                            newWidthOfNFP = newWidthOfNFP / 2;
                        }
                    }
                }
            }
            // With NumberOfTotal, {0} is filled with the current page and {1} with the total, for
            // example "Page 2 of 5".
            XRPageInfo pagePaxOfPax = new XRPageInfo();
            pagePaxOfPax.Format = "Page {0} of {1}";
            pagePaxOfPax.PageInfo = PageInfo.NumberOfTotal;
            pagePaxOfPax.TextAlignment = TextAlignment.MiddleRight;
            pagePaxOfPax.SizeF = new SizeF((float)width, (float)height);
            pagePaxOfPax.LocationF = new PointF((float)x, (float)y);
            // The indexer returns null when no band of that kind exists, so a page footer band is
            // created on demand before the control is added.
            if (Bands[BandKind.PageFooter] == null)
            {
                Bands.Add(new PageFooterBand());
            }
            Bands[BandKind.PageFooter].Controls.Add(pagePaxOfPax);
        }

        /// <summary>
        /// For each body that has rows, builds an XRTable. The table starts at the body's Left and
        /// a Top of 2, and its width is the sum of the visible column widths. It gets borders by
        /// flag, an optional header row, and one row per child element, and is added to the detail
        /// band. A null or empty body list adds nothing.
        /// </summary>
        private void PrintBody()
        {
            if (_pwgbpanel._bodysList != null && _pwgbpanel._bodysList.Count > 0)
            {
                // Holds the last table actually added, so the stacking step measures from a real
                // table and not from a skipped body.
                XRTable lastbodyTable = null;
                int i = 0;

                foreach (PrintableBodyDetailsData bodyDetailsData in _pwgbpanel._bodysList)
                {
                    // A body with a null BodyRowsXEle or no child elements produces no table and
                    // leaves lastbodyTable unchanged.
                    if (bodyDetailsData.BodyRowsXEle != null && bodyDetailsData.BodyRowsXEle.HasElements)
                    {
                        XRTable bodyTable = new XRTable();
                        bodyTable.LeftF = (float)bodyDetailsData.BodyPripertiesData.Left;
                        bodyTable.TopF = 2;

                        double width = 0;

                        // Width example: visible columns of 100, 80 and 120 give a table WidthF of
                        // 300; hidden columns add nothing. The inner Hide check uses the same test
                        // as the Where filter.
                        foreach (PrintableBodyColumnPropertiesData clmData in bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList())
                        {
                            if (clmData.Hide == 0)
                            {
                                width = width + clmData.Width;
                            }
                        }

                        bodyTable.WidthF = (float)width;

                        // Because this is else-if, DoNotPrintBodyBorderLines == 1 (bottom border
                        // only) takes precedence over PrintBorderLinesForEveryRow. When neither
                        // flag is 1, the table's Borders are left at their default.
                        if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyBorderLines == 1)
                        {
                            bodyTable.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
                            bodyTable.BorderWidth = 1;
                            bodyTable.BorderColor = Color.Black;
                        }
                        else if (bodyDetailsData.BodyPripertiesData.PrintBorderLinesForEveryRow == 1)
                        {
                            bodyTable.Borders = DevExpress.XtraPrinting.BorderSide.All;
                            bodyTable.BorderWidth = 1;
                            bodyTable.BorderColor = Color.Black;
                        }

                        // Adding the header before the data rows makes it the table's first row.
                        if (bodyDetailsData.BodyPripertiesData.DoNotPrintBodyHeader == 0)
                        {
                            XRTableRow headerRow = GetBoadyHeader(bodyDetailsData);

                            bodyTable.Rows.Add(headerRow);
                        }

                        // Each child element becomes one row. GetBodyRow returns null when it hits
                        // an exception, and such rows are left out, so the table can have fewer
                        // rows than there are elements.
                        foreach (XElement xdata in bodyDetailsData.BodyRowsXEle.Elements())
                        {
                            XRTableRow row = GetBodyRow(xdata, bodyDetailsData);

                            if (row != null)
                            {
                                bodyTable.Rows.Add(row);
                            }
                        }

                        // The table is added at its designed position and moved afterwards, if
                        // needed, by the stacking step below.
                        Bands[BandKind.Detail].Controls.Add(bodyTable);

                        // The first table keeps its designed Left and a Top of 2. Each later table
                        // is moved to x 0, placed 5 below the previous table's bottom. For
                        // example, a previous table at y 2 with HeightF 120 puts the next one at y 127.
                        if (i > 0 && lastbodyTable != null)
                        {
                            bodyTable.LocationF = new PointF(0, lastbodyTable.TopF + lastbodyTable.HeightF + 5);
                        }
                        lastbodyTable = bodyTable;
                    }
                    // i counts every body, including skipped ones, so lastbodyTable decides the
                    // placement. For example, if the first body is empty and the second has rows,
                    // i is 1 but lastbodyTable is null, so the second table keeps its designed
                    // Left and a Top of 2.
                    i++;
                }
            }
        }

        /// <summary>
        /// Builds one row by walking the element's attributes in document order, not in column
        /// order. Each attribute is matched against the column definitions by Title, and the first
        /// match is used. Attributes with no matching column, or whose column is hidden, add no
        /// cell. Any exception thrown in the outer block makes the method return null.
        /// </summary>
        public XRTableRow GetBodyRow(XElement xdata, PrintableBodyDetailsData bodyDetailsData)
        {
            // Incremented once per visible cell added; it does not affect the returned row.
            int cnt = 0;
            try
            {
                XRTableRow bodyRow = new XRTableRow();
                // Counts every attribute, including unmatched and hidden ones. The left border
                // therefore goes on a cell only when the element's very first attribute is a
                // visible column. For example, attributes Id (no column) then Name (visible) give
                // Name an incrementer of 2 and no left border.
                int incrementer = 0;
                List<PrintableBodyColumnPropertiesData> bodyList = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();

                foreach (XAttribute att in xdata.Attributes())
                {
                    incrementer++;
                    // The match is case-sensitive. XName.ToString gives only the local name for
                    // attributes without a namespace, so Title has to equal the attribute name
                    // exactly.
                    List<PrintableBodyColumnPropertiesData> bodyFiltredList = bodyDetailsData.BodyColumnsList.Where(x => x.Title.Equals(att.Name.ToString())).ToList();
                    if (bodyFiltredList != null && bodyFiltredList.Count > 0)
                    {
                        if (bodyFiltredList[0].Hide == 0)
                        {
                            // The cell's text, font, alignment and formatting come from the column
                            // definition and the raw attribute value. Height, width and a left
                            // padding of 5 are then set on top of that.
                            XRTableCell currentCell = EveryColumnDataAddedToALabelToPrinting(bodyFiltredList[0], att);
                            currentCell.HeightF = (float)bodyDetailsData.BodyPripertiesData.RowHeight;

                            currentCell.WidthF = (float)bodyFiltredList[0].Width;

                            currentCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0);

                            int lastColumnFlg = incrementer;

                            int c = bodyList.Count();

                            // When header border lines are printed and per-row borders are off,
                            // every cell gets a right border and the first attribute's cell also
                            // gets a left border, which draws vertical column lines. When
                            // PrintBorderLinesForEveryRow is 1, this block is skipped and the
                            // table-level borders apply.
                            if (bodyDetailsData.BodyPripertiesData.DoNotPrintHeaderBorderLines != 1)
                            {
                                if (bodyDetailsData.BodyPripertiesData.PrintBorderLinesForEveryRow != 1)
                                {
                                    BorderSide borders = new BorderSide();

                                    if (incrementer == 1)
                                    {
                                        borders = borders | BorderSide.Left;
                                    }
                                    borders = borders | BorderSide.Right;

                                    currentCell.Borders = borders;
                                }
                            }

                            cnt++;
                            // Bold flags are applied after the borders; the sub-total font set
                            // just below replaces the cell's font again if it matches.
                            currentCell = BoldLabelForStatementsReports(currentCell, bodyFiltredList[0], xdata);

                            // Key names an attribute of the row. If its value contains " Sub
                            // Total" (case-sensitive, with the leading space), every visible cell
                            // in the row gets the sub-total font. "Region Sub Total" matches; "Sub
                            // Total" on its own does not, because it lacks the leading space.
                            if (!string.IsNullOrEmpty(bodyDetailsData.BodyPripertiesData.Key))
                            {
                                try
                                {
                                    if (xdata.Attribute(bodyDetailsData.BodyPripertiesData.Key) != null)
                                    {
                                        string val = xdata.Attribute(bodyDetailsData.BodyPripertiesData.Key).Value;

                                        if (val != null && val.Contains(" Sub Total"))
                                        {
                                            currentCell.Font = SetFont(fontweight: bodyDetailsData.BodyPripertiesData.SubTotalsFontStyle, fontsize: (float)bodyDetailsData.BodyPripertiesData.SubTotalsFontSize, fonttype: bodyDetailsData.BodyPripertiesData.SubTotalsFontType);
                                        }
                                    }
                                }
                                catch { }
                            }
                            // Cells are appended in attribute order, which the header row relies
                            // on to line up with the data.
                            bodyRow.Cells.Add(currentCell);
                        }
                    }
                }
                // A row with no matching visible attributes is returned with zero cells, not null.
                return bodyRow;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception thrown in the outer block; PrintBody then leaves the
            // row out.
            return null;
        }

        /// <summary>
        /// Applies up to four independent bold flags, each read from an attribute named after an
        /// enum member. BoldTerms and BoldReceivables bold only columns whose Name parses to a
        /// member in given ranges, so they depend on the enum's declared numeric order. BoldBalance
        /// and BoldSubTotal bold every column. Bold fonts use ColumnRowsFontSize and
        /// ColumnRowsFontType. Exceptions are swallowed, and the same cell instance is returned.
        /// </summary>
        private XRTableCell BoldLabelForStatementsReports(XRTableCell cell, PrintableBodyColumnPropertiesData colData, XElement xdata)
        {
            try
            {
                // BoldTerms accepts only the exact value "1", unlike BoldBalance and BoldSubTotal,
                // which also take "true".
                if (xdata.Attribute(Enums.StatementCols.BoldTerms.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.BoldTerms.ToString()) != null)
                    {
                        if (xdata.Attribute(Enums.StatementCols.BoldTerms.ToString()).Value.Equals("1"))
                        {
                            try
                            {
                                // This overload is case-sensitive. A Name that is not a member
                                // name leaves the font unchanged, while a numeric string such as
                                // "3" parses to the member with that value.
                                if (Enum.TryParse(colData.Name, out Enums.StatementCols myFrequency))
                                {
                                    // Bolds members declared before OpgSign, plus those from
                                    // OpgQty through LastCol inclusive.
                                    if (myFrequency < Enums.StatementCols.OpgSign || (myFrequency >= Enums.StatementCols.OpgQty && myFrequency <= Enums.StatementCols.LastCol))
                                    {
                                        cell.Font = SetFont(fontweight: "Bold", fontsize: (float)colData.ColumnRowsFontSize, fonttype: colData.ColumnRowsFontType);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                if (xdata.Attribute(Enums.StatementCols.BoldReceivables.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.BoldReceivables.ToString()) != null)
                    {
                        if (xdata.Attribute(Enums.StatementCols.BoldReceivables.ToString()).Value.Equals("1"))
                        {
                            try
                            {
                                if (Enum.TryParse(colData.Name, out Enums.StatementCols myFrequency))
                                {

                                    // Bolds the inclusive ranges ClgSign to ClgAmount and CldQty
                                    // to CldAmount.
                                    if ((myFrequency >= Enums.StatementCols.ClgSign && myFrequency <= Enums.StatementCols.ClgAmount) || (myFrequency >= Enums.StatementCols.CldQty && myFrequency <= Enums.StatementCols.CldAmount))
                                    {
                                        cell.Font = SetFont(fontweight: "Bold", fontsize: (float)colData.ColumnRowsFontSize, fonttype: colData.ColumnRowsFontType);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                if (xdata.Attribute(Enums.StatementCols.BoldBalance.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.BoldBalance.ToString()) != null)
                    {
                        // Accepts "1", or "true" in any letter case through ToLower.
                        if (xdata.Attribute(Enums.StatementCols.BoldBalance.ToString()).Value.Equals("1") || xdata.Attribute(Enums.StatementCols.BoldBalance.ToString()).Value.ToLower().Equals("true"))
                        {
                            try
                            {
                                // No column test here: when the flag is set, every visible cell of
                                // the row becomes bold.
                                cell.Font = SetFont(fontweight: "Bold", fontsize: (float)colData.ColumnRowsFontSize, fonttype: colData.ColumnRowsFontType);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                if (xdata.Attribute(Enums.StatementCols.BoldSubTotal.ToString()) != null)
                {
                    if (xdata.Attribute(Enums.StatementCols.BoldSubTotal.ToString()) != null)
                    {
                        if (xdata.Attribute(Enums.StatementCols.BoldSubTotal.ToString()).Value.Equals("1") || xdata.Attribute(Enums.StatementCols.BoldSubTotal.ToString()).Value.ToLower().Equals("true"))
                        {
                            try
                            {
                                // As with BoldBalance, every visible cell of the row becomes bold.
                                cell.Font = SetFont(fontweight: "Bold", fontsize: (float)colData.ColumnRowsFontSize, fonttype: colData.ColumnRowsFontType);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            // The font has already been changed on the caller's cell; returning it lets the caller
            // chain the assignment.
            return cell;
        }

        /// <summary>
        /// Creates a cell whose font comes from ColumnRowsFontStyle, FontSize and
        /// ColumnRowsFontType. It sets an optional named foreground color and the text, then runs
        /// alignment, decimal, format and prefix/suffix handling. For an unrecognised name,
        /// Color.FromName returns a color whose components are all zero.
        /// </summary>
        public XRTableCell EveryColumnDataAddedToALabelToPrinting(PrintableBodyColumnPropertiesData colData, XAttribute att)
        {
            XRTableCell column = new XRTableCell();

            column.Font = SetFont(fontweight: colData.ColumnRowsFontStyle, fontsize: (float)colData.FontSize, fonttype: colData.ColumnRowsFontType);

            if (!string.IsNullOrEmpty(colData.ColumnRowsForeground))
            {
                column.ForeColor = Color.FromName(colData.ColumnRowsForeground);
            }
            
            // For an attribute named ImagePath, or a column of type Image, the path is not placed
            // in the cell at this step and only its file's existence is checked.
            if (att.Name == "ImagePath")
            {
                if (att.Value != null)
                {
                    if (System.IO.File.Exists(att.Value))
                    {
                    }
                }
            }
            else if (colData.ColumnType == "Image")
            {
                if (att.Value != null)
                {
                    if (System.IO.File.Exists(att.Value))
                    {
                    }
                }

            }
            else
            {
                // The raw attribute value is the starting text; later steps may replace it with
                // formatted text.
                column.Text = att.Value;

                if (colData.WordWrap == 1)
                {
                    column.WordWrap = true;
                }
                else
                {
                    column.WordWrap = false;
                }
            }

            // The raw attribute value is passed separately from cell.Text, so later steps can
            // choose between the raw and the already formatted text.
            SetAdditionalPropertiesOfBodyPrintableLabelByList(colData, column, att.Value);

            return column;
        }

        /// <summary>
        /// The order matters. Alignment is set first. The decimal step may rewrite Text. The
        /// prefix/suffix step then wraps the rewritten Text for all types except NonNumericColumn.
        /// For example, "1234.5" with DecimalPlaces "2", US format, prefix "(" and suffix ")" ends
        /// as "(1,234.50)".
        /// </summary>
        public void SetAdditionalPropertiesOfBodyPrintableLabelByList(PrintableBodyColumnPropertiesData colData, XRTableCell cell, string value)
        {
            SetAlignmentForBodyColumnValues(colData, cell);

            SetDecimalPlacesForBodyColumnValues(colData, value, cell);

            SetPrefixAndSuffixForBodyColumnValues(colData, value, cell);
        }
        
        /// <summary>
        /// Picks the base text: the raw value for NonNumericColumn, otherwise the cell's current
        /// text. It adds whichever of prefix and suffix is non-empty, then always writes the text
        /// and the word-wrap setting. Because of this, a NonNumericColumn ends with its raw value
        /// (plus prefix/suffix), not with text formatted by the decimal step.
        /// </summary>
        private void SetPrefixAndSuffixForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, string lbContent, XRTableCell cell)
        {
            string newLbContent = string.Empty;

            if (currentColumnData != null && !string.IsNullOrEmpty(currentColumnData.ColumnType) && currentColumnData.ColumnType == "NonNumericColumn")
            {
                newLbContent = lbContent;
            }
            else if (cell.Text != null)
            {
                newLbContent = cell.Text.ToString();
            }

            // Both Prefix and Suffix must be non-null for either to be applied; if one is null,
            // the text keeps no prefix and no suffix.
            if (currentColumnData.Prefix != null && currentColumnData.Suffix != null && newLbContent != null)
            {
                if (!string.IsNullOrEmpty(currentColumnData.Prefix) && !string.IsNullOrEmpty(currentColumnData.Suffix))
                {
                    newLbContent = currentColumnData.Prefix + newLbContent + currentColumnData.Suffix;

                    cell.Text = newLbContent;
                }
                else if (!string.IsNullOrEmpty(currentColumnData.Prefix))
                {
                    newLbContent = currentColumnData.Prefix + newLbContent;

                    cell.Text = newLbContent;
                }
                else if (!string.IsNullOrEmpty(currentColumnData.Suffix))
                {
                    newLbContent = newLbContent + currentColumnData.Suffix;

                    cell.Text = newLbContent;
                }
            }

            // Writes Text whether or not anything was added, and sets WordWrap again from the
            // column flag, overriding the value set when the cell was created.
            if (currentColumnData.WordWrap == 1 && newLbContent != null)
            {
                cell.Text = newLbContent;
                cell.WordWrap = true;
            }
            else
            {
                cell.Text = newLbContent;
                cell.WordWrap = false;
            }
        }

        /// <summary>
        /// NumericColumn: with DecimalPlaces set, a value is rounded to that many places, and an
        /// empty value becomes zero at that precision unless DoNotPrintIfNoValue is non-zero, in
        /// which case it stays empty. Without DecimalPlaces, the current text is kept. Either way,
        /// the result then goes through the column format. Other column types with a ColumnDataType
        /// are formatted to session-wide places by data type.
        /// </summary>
        public void SetDecimalPlacesForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, string lbContent, XRTableCell cell)
        {
            if (currentColumnData.ColumnType == "NumericColumn")
            {
                string resultedCell = string.Empty;
                if (currentColumnData.DecimalPlaces != null)
                {
                    if (!string.IsNullOrEmpty(lbContent))
                    {
                        // DecimalPlacesToContent returns the content unchanged when BandColumn is
                        // set.
                        resultedCell = DecimalPlacesToContent(currentColumnData.DecimalPlaces, lbContent, currentColumnData.BandColumn);
                    }
                    else if (currentColumnData.DoNotPrintIfNoValue == 0)
                    {
                        // With DecimalPlaces "2", an empty value prints as "0.00".
                        resultedCell = GetDecimalPlacesValue(currentColumnData.DecimalPlaces, 0);
                    }
                }
                else
                {
                    resultedCell = cell.Text.ToString();
                }

                // The format step runs even on empty text; an empty string fails decimal.TryParse
                // there and is returned unchanged.
                cell.Text = SetColumnFormatForBodyColumns(currentColumnData.ColumnFormat, resultedCell, currentColumnData.DecimalPlaces);
            }
            else if (currentColumnData.ColumnType == "NonNumericColumn")
            {
                if (!string.IsNullOrEmpty(lbContent) && !string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                {
                    string result = SetDefaultDecimalPlaces(currentColumnData.ColumnDataType, lbContent);

                    cell.Text = result;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(lbContent) && !string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                {
                    string result = SetDefaultDecimalPlaces(currentColumnData.ColumnDataType, lbContent);

                    cell.Text = result;
                }

            }
        }

        /// <summary>
        /// Looks up the decimal places for Rate, Amount or Qty from the session, defaulting to 2
        /// for any other type. A value that parses as a decimal is printed with exactly that many
        /// places; anything else is returned as given. For example, Qty with 3 places turns "12.5"
        /// into "12.500". A session value outside 0 to 6 falls back to two places.
        /// </summary>
        private string SetDefaultDecimalPlaces(string columnDataType, string attVal)
        {
            string newval = string.Empty;
            int amountDecimalPlaces = 2;
            if (columnDataType.Equals("Rate"))
            {
                amountDecimalPlaces = Enums.LoginUserSessionForDataLib._rateDecimalPlaces;
            }
            else if (columnDataType.Equals("Amount"))
            {
                amountDecimalPlaces = Enums.LoginUserSessionForDataLib._amountDecimalPlaces;
            }
            else if (columnDataType.Equals("Qty"))
            {
                amountDecimalPlaces = Enums.LoginUserSessionForDataLib._qtyDecimalPlaces;
            }

            // Parsing and ToString both use the current culture, so the decimal separator in the
            // output follows that culture.
            if (decimal.TryParse(attVal, out decimal valinDecimal))
            {
                // The int is compared through its string form, so only 0 to 6 are matched;
                // negative values or values of 7 and above reach the final else.
                if (amountDecimalPlaces.ToString() == "0")
                {
                    newval = valinDecimal.ToString("0");
                }
                else if (amountDecimalPlaces.ToString() == "1")
                {
                    newval = valinDecimal.ToString("0.0");
                }
                else if (amountDecimalPlaces.ToString() == "2")
                {
                    newval = valinDecimal.ToString("0.00");
                }
                else if (amountDecimalPlaces.ToString() == "3")
                {
                    newval = valinDecimal.ToString("0.000");
                }
                else if (amountDecimalPlaces.ToString() == "4")
                {
                    newval = valinDecimal.ToString("0.0000");
                }
                else if (amountDecimalPlaces.ToString() == "5")
                {
                    newval = valinDecimal.ToString("0.00000");
                }
                else if (amountDecimalPlaces.ToString() == "6")
                {
                    newval = valinDecimal.ToString("0.000000");
                }
                else
                {
                    newval = valinDecimal.ToString("0.00");
                }
            }
            else
            {
                newval = attVal;
            }
            return newval;
        }

        /// <summary>
        /// An explicit ColumnFormat of "Amount Format US" or "Amount Format India" wins. An empty
        /// or null format falls back to the session's _amountFormat of "US" or "India", and "None"
        /// or any other session value leaves the text as it is. A non-empty but unrecognised
        /// ColumnFormat also leaves the text unchanged.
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
            else if (string.IsNullOrEmpty(ColumnFormat))
            {
                if (Enums.LoginUserSessionForDataLib._amountFormat != null)
                {
                    if (!Enums.LoginUserSessionForDataLib._amountFormat.Equals("None"))
                    {
                        if (Enums.LoginUserSessionForDataLib._amountFormat.Equals("US"))
                        {
                            finalValue = GetAmountInUSFormat(finalValue, decimalPlaces);
                        }
                        else if (Enums.LoginUserSessionForDataLib._amountFormat.Equals("India"))
                        {
                            finalValue = GetAmountInIndiaFormat(finalValue, decimalPlaces);
                        }
                    }
                }
            }

            return finalValue;
        }

        /// <summary>
        /// Uses the hi-IN culture's currency format with the symbol blanked out, which gives Indian
        /// digit grouping. For example, 1234567.5 with "2" gives "12,34,567.50". A null
        /// decimalPlaces yields the format "c", which uses the culture's default currency decimals.
        /// Text that does not parse is returned unchanged.
        /// </summary>
        private string GetAmountInIndiaFormat(string finalValue, string decimalPlaces)
        {
            decimal finalvalueInDecimal = 0;
            if (decimal.TryParse(finalValue, out finalvalueInDecimal))
            {
                System.Globalization.CultureInfo indiaCI = new System.Globalization.CultureInfo("hi-IN");
                // A CultureInfo created with new is writable, so its NumberFormat can be changed
                // here without affecting the shared culture.
                indiaCI.NumberFormat.CurrencySymbol = string.Empty;
                finalValue = finalvalueInDecimal.ToString("c" + decimalPlaces?.Trim(), indiaCI);
            }
            return finalValue;
        }

        /// <summary>
        /// Formats with "N" plus the trimmed decimal places, using a fresh NumberFormatInfo whose
        /// number separators default to "," for groups and "." for decimals. For example, 1234567.5
        /// with "2" gives "1,234,567.50". Text that does not parse is returned unchanged.
        /// </summary>
        private string GetAmountInUSFormat(string finalValue, string decimalPlaces)
        {
            decimal finalvalueInDecimal = 0;
            System.Globalization.NumberFormatInfo currencyFormatInfo = new System.Globalization.NumberFormatInfo();
            currencyFormatInfo.CurrencyGroupSeparator = ",";
            currencyFormatInfo.CurrencySymbol = string.Empty;

            if (decimal.TryParse(finalValue, out finalvalueInDecimal))
            {
                finalValue = finalvalueInDecimal.ToString("N" + decimalPlaces?.Trim(), currencyFormatInfo);
            }

            return finalValue;
        }

        /// <summary>
        /// When bandColumn is non-empty, the content is returned untouched. Otherwise text that
        /// does not parse leaves number at 0, so "abc" with "2" prints as "0.00".
        /// </summary>
        private string DecimalPlacesToContent(string decimalPlaces, string content,string bandColumn)
        {
            decimal number = 0;
            if (!string.IsNullOrEmpty(bandColumn))
            {
                return content;
            }
            decimal.TryParse(content, out number);
            return GetDecimalPlacesValue(decimalPlaces, number);
        }

        /// <summary>
        /// Only "0" to "4" select a fixed number of places. Any other value, including "5" or null,
        /// uses the decimal's own scale, so a parsed "1.50" stays "1.50".
        /// </summary>
        private string GetDecimalPlacesValue(string decimalPlaces, decimal value)
        {
            if (decimalPlaces == "0")
            {
                return value.ToString("0");
            }
            else if (decimalPlaces == "1")
            {
                return value.ToString("0.0");
            }
            else if (decimalPlaces == "2")
            {
                return value.ToString("0.00");
            }
            else if (decimalPlaces == "3")
            {
                return value.ToString("0.000");
            }
            else if (decimalPlaces == "4")
            {
                return value.ToString("0.0000");
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// "Right" and "Center" set the alignment directly. Any other non-null value right-aligns
        /// Rate, Qty and Amount data types and leaves other types at their default. A null
        /// Alignment changes nothing.
        /// </summary>
        public void SetAlignmentForBodyColumnValues(PrintableBodyColumnPropertiesData currentColumnData, XRTableCell cell)
        {
            if (currentColumnData.Alignment != null)
            {
                if (currentColumnData.Alignment == "Right")
                {
                    cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                }
                else if (currentColumnData.Alignment == "Center")
                {
                    cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                }
                else
                {
                    if (!string.IsNullOrEmpty(currentColumnData.ColumnDataType))
                    {
                        if (currentColumnData.ColumnDataType.Equals("Rate") || currentColumnData.ColumnDataType.Equals("Qty") || currentColumnData.ColumnDataType.Equals("Amount"))
                        {
                            cell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one header cell per visible column, in column-list order. Body rows follow
        /// attribute order, so header and data cells line up only when each element's attributes
        /// come in the same order as the visible columns. The cell text is the Caption, or the
        /// Title when Caption is empty.
        /// </summary>
        public XRTableRow GetBoadyHeader(PrintableBodyDetailsData bodyDetailsData)
        {
            XRTableRow tableHeaderRow = new XRTableRow();
            int incrementer = 0;

            List<PrintableBodyColumnPropertiesData> bodyList = bodyDetailsData.BodyColumnsList.Where(x => x.Hide.Equals(0)).ToList();

            foreach (PrintableBodyColumnPropertiesData colData in bodyList)
            {
                incrementer++;
                if (colData.Hide == 0)
                {
                    XRTableCell headerCell = new XRTableCell();
                    headerCell.WidthF = (float)colData.Width;
                    headerCell.HeightF = (float)bodyDetailsData.BodyPripertiesData.ColumnHeaderHeight;
                    // This left-only padding is replaced before the cell is added, by the
                    // 5-on-all-sides padding set further down.
                    headerCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0);

                    int lastColumnFlg = 0;
                    // Marks the last visible column so it alone gets a right border. For three
                    // columns the borders are L+T+B, L+T+B, then L+R+T+B.
                    if (incrementer == bodyList.Count())
                    {
                        lastColumnFlg = 1;
                    }


                    if (bodyDetailsData.BodyPripertiesData.DoNotPrintHeaderBorderLines != 1)
                    {
                        if (bodyDetailsData.BodyPripertiesData.PrintBorderLinesForEveryRow != 1)
                        {
                            BorderSide borders = new BorderSide();
                            borders = borders | BorderSide.Left;
                            if (lastColumnFlg == 1)
                            {
                                borders = borders | BorderSide.Right;
                            }
                            borders = borders | BorderSide.Top;
                            borders = borders | BorderSide.Bottom;

                            headerCell.Borders = borders;
                        }
                    }

                    if (colData.ColumnHeaderAlignment != null)
                    {
                        if (colData.ColumnHeaderAlignment == "Right")
                        {
                            headerCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                        }
                        else if (colData.ColumnHeaderAlignment == "Center")
                        {
                            headerCell.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
                        }
                    }

                    if (!string.IsNullOrEmpty(colData.Caption))
                    {
                        headerCell.Text = colData.Caption;
                    }
                    else
                    {
                        headerCell.Text = colData.Title;
                    }
                    headerCell.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5);

                    tableHeaderRow.Cells.Add(headerCell);
                }
            }

            return tableHeaderRow;
        }

        /// <summary>
        /// Builds one footer panel from the merged footer entries. When
        /// FooterShouldPrintOnEveryPage is 0, the panel goes into the report footer, which prints
        /// once after the detail band and can be pushed to the page bottom. Otherwise it goes into
        /// the page footer, which repeats on each page. Labels are placed by their offset from the
        /// topmost label, not by their absolute Top.
        /// </summary>
        private void PrintFooterProcess()
        {
            if (_pwgbpanel._pagePropertiesData.FooterShouldPrintOnEveryPage == 0)
            {
                ReportFooterBand footer = Bands[BandKind.ReportFooter] as ReportFooterBand;

                if (_pwgbpanel._FooterList != null && _pwgbpanel._FooterList.Count > 0)
                {
                    // Appends the labels of every later footer entry into the first entry's list,
                    // changing the worker's data in place.
                    if (_pwgbpanel._FooterList.Count > 1)
                    {
                        for (int i = 1; i < _pwgbpanel._FooterList.Count; i++)
                        {
                            _pwgbpanel._FooterList[0].headerColumnsList.AddRange(_pwgbpanel._FooterList[i].headerColumnsList);
                        }
                    }
                    PrintableHeaderDetailsData gb = _pwgbpanel._FooterList[0];
                    gb.headerColumnsList = gb.headerColumnsList.OrderBy(x => x.Top).ToList();

                    // After sorting, the last entry is the label with the greatest Top. The list
                    // needs at least one label: an empty merged list throws on this index.
                    MyControlProperties lblData = gb.headerColumnsList[gb.headerColumnsList.Count - 1];

                    int minTop = Convert.ToInt32(gb.headerColumnsList[0].Top);
                    int maxTop = Convert.ToInt32(lblData.Top + lblData.Height);

                    // Offsets from the topmost label. For example, Tops of 400, 400 and 430 give
                    // advTop values of 0, 0 and 30. A zero offset copies the previous label's
                    // advTop.
                    for (int i = 0; i < gb.headerColumnsList.Count; i++)
                    {
                        if (i == 0)
                        {
                            gb.headerColumnsList[i].advTop = 0;
                        }
                        else
                        {
                            gb.headerColumnsList[i].advTop = Convert.ToInt32(gb.headerColumnsList[i].Top) - minTop;
                            if (gb.headerColumnsList[i].advTop == 0)
                            {
                                gb.headerColumnsList[i].advTop = gb.headerColumnsList[i - 1].advTop;
                            }
                        }
                    }

                    // Only Left and Width come from the panel properties; the panel's height is
                    // not set here.
                    XRPanel gbb = new XRPanel();
                    BorderSide panelBordes = new BorderSide();

                    if (gb.gbPanelProperties.BLLeft == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Left;
                    }
                    if (gb.gbPanelProperties.BLRight == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Right;
                    }
                    if (gb.gbPanelProperties.BLTop == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Top;
                    }
                    if (gb.gbPanelProperties.BLBottom == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Bottom;
                    }

                    gbb.Borders = panelBordes;
                    gbb.BorderWidth = 1;
                    gbb.BorderColor = Color.Black;

                    gbb.LeftF = (float)gb.gbPanelProperties.Left;
                    gbb.WidthF = (float)gb.gbPanelProperties.Width;

                    double lblTop = 0;
                    foreach (MyControlProperties lblData1 in gb.headerColumnsList)
                    {
                        XRLabel label = new XRLabel();

                        label.Text = PrintHeaderPanel(lblData1);
                        // FontStyle selects the style, and the string "Italic" is passed as the
                        // font family name.
                        label.Font = SetFont(fontweight: lblData1.FontStyle, fontsize: (float)lblData1.FontSize, fonttype: "Italic");

                        label.TextAlignment = SetAlignment(lblData1);

                        if (lblData1.WordWrap == 1)
                        {
                            label.WordWrap = true;
                        }
                        else
                        {
                            label.WordWrap = false;
                        }
                        BorderSide lblBordes = new BorderSide();

                        if (lblData1.BLLeft == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Left;
                        }
                        if (lblData1.BLRight == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Right;
                        }
                        if (lblData1.BLTop == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Top;
                        }
                        if (lblData1.BLBottom == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Bottom;
                        }

                        label.Borders = lblBordes;
                        label.BorderWidth = 1;
                        label.BorderColor = Color.Black;

                        // Left, Width and Height are rounded to whole numbers, and the vertical
                        // position is the relative advTop.
                        label.BoundsF = new RectangleF((float)Convert.ToInt32(lblData1.Left), (float)lblData1.advTop, (float)Convert.ToInt32(lblData1.Width), Convert.ToInt32(lblData1.Height));

                        // After the loop, this holds the advTop of the bottom-most label; the
                        // page-number control is placed at that height.
                        lblTop = lblData1.advTop;

                        double xloc = lblData1.Left;

                        gbb.Controls.Add(label);
                    }


                    if (_pwgbpanel._pagePropertiesData.PPNOfNFP == 1)
                    {
                        double width = 100, height = 25;

                        XRPageInfo pagePaxOfNFP1 = new XRPageInfo();
                        pagePaxOfNFP1.Format = "Page {0} of {1}";
                        pagePaxOfNFP1.PageInfo = PageInfo.NumberOfTotal;
                        pagePaxOfNFP1.TextAlignment = TextAlignment.MiddleRight;
                        pagePaxOfNFP1.SizeF = new SizeF((float)width, (float)height);
                        // A page-number control 100 wide and 25 high, placed 150 in from the
                        // panel's width. For example, a panel 600 wide puts it at x 450.
                        pagePaxOfNFP1.LocationF = new PointF((float)gb.gbPanelProperties.Width - (150), (float)lblTop);
                        gbb.Controls.Add(pagePaxOfNFP1);
                    }

                    // The report footer band exists because InitializeComponent adds one; without
                    // it, the 'as' cast would give null here.
                    footer.Controls.Add(gbb);

                    if (_pwgbpanel._pagePropertiesData.PrintFooterOnLastPageWhereFooterDesigned == 1)
                    {
                        // PrintAtBottom moves the report footer to the bottom of the last page
                        // instead of directly after the detail band.
                        footer.PrintAtBottom = true;
                    }
                }
            }
            else
            {
                if (_pwgbpanel._FooterList != null && _pwgbpanel._FooterList.Count > 0)
                {
                    if (_pwgbpanel._FooterList.Count > 1)
                    {
                        for (int i = 1; i < _pwgbpanel._FooterList.Count; i++)
                        {
                            _pwgbpanel._FooterList[0].headerColumnsList.AddRange(_pwgbpanel._FooterList[i].headerColumnsList);
                        }
                    }
                    // This entry now holds the merged labels of all footer entries and also
                    // supplies the panel properties.
                    PrintableHeaderDetailsData gb = _pwgbpanel._FooterList[0];

                    // Sorting by Top before the offsets makes the first label the topmost, so the
                    // offsets are measured from it.
                    gb.headerColumnsList = gb.headerColumnsList.OrderBy(x => x.Top).ToList();
                    MyControlProperties lblData = gb.headerColumnsList[gb.headerColumnsList.Count - 1];

                    int minTop = Convert.ToInt32(gb.headerColumnsList[0].Top);
                    int maxTop = Convert.ToInt32(lblData.Top + lblData.Height);

                    for (int i = 0; i < gb.headerColumnsList.Count; i++)
                    {
                        if (i == 0)
                        {
                            gb.headerColumnsList[i].advTop = 0;
                        }
                        else
                        {
                            // Offsets are measured from the topmost label, as in the report-footer
                            // branch.
                            gb.headerColumnsList[i].advTop = Convert.ToInt32(gb.headerColumnsList[i].Top) - minTop;
                            if (gb.headerColumnsList[i].advTop == 0)
                            {
                                gb.headerColumnsList[i].advTop = gb.headerColumnsList[i - 1].advTop;
                            }
                        }
                    }

                    XRPanel gbb = new XRPanel();
                    BorderSide panelBordes = new BorderSide();

                    if (gb.gbPanelProperties.BLLeft == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Left;
                    }
                    if (gb.gbPanelProperties.BLRight == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Right;
                    }
                    if (gb.gbPanelProperties.BLTop == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Top;
                    }
                    if (gb.gbPanelProperties.BLBottom == 1)
                    {
                        panelBordes = panelBordes | BorderSide.Bottom;
                    }
                    
                    gbb.Borders = panelBordes;
                    gbb.BorderWidth = 1;
                    gbb.BorderColor = Color.Black;

                    gbb.LeftF = (float)gb.gbPanelProperties.Left;
                    gbb.WidthF = (float)gb.gbPanelProperties.Width;
                    gb.headerColumnsList = gb.headerColumnsList.OrderBy(x => x.Top).ToList();

                    double lblTop = 0;
                    foreach (MyControlProperties lblData1 in gb.headerColumnsList)
                    {
                        XRLabel label = new XRLabel();

                        label.Text = PrintHeaderPanel(lblData1);
                        label.Font = SetFont(fontweight: lblData1.FontStyle, fontsize: (float)lblData1.FontSize, fonttype: "Italic");

                        label.TextAlignment = SetAlignment(lblData1);

                        if (lblData1.WordWrap == 1)
                        {
                            label.WordWrap = true;
                        }
                        else
                        {
                            label.WordWrap = false;
                        }
                        BorderSide lblBordes = new BorderSide();

                        if (lblData1.BLLeft == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Left;
                        }
                        if (lblData1.BLRight == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Right; 
                        }
                        if (lblData1.BLTop == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Top;
                        }
                        if (lblData1.BLBottom == 1)
                        {
                            lblBordes = lblBordes | BorderSide.Bottom;
                        }

                        label.Borders = lblBordes;
                        label.BorderWidth = 1;
                        label.BorderColor = Color.Black;

                        label.BoundsF = new RectangleF((float)Convert.ToInt32(lblData1.Left), (float)lblData1.advTop, (float)Convert.ToInt32(lblData1.Width), Convert.ToInt32(lblData1.Height));

                        lblTop = lblData1.advTop;

                        double xloc = lblData1.Left;

                        gbb.Controls.Add(label);
                    }

                    if (_pwgbpanel._pagePropertiesData.PPNOfNFP == 1)
                    {
                        double width = 100, height = 25;
                        
                        XRPageInfo pagePaxOfNFP2 = new XRPageInfo();
                        pagePaxOfNFP2.Format = "Page {0} of {1}";
                        pagePaxOfNFP2.PageInfo = PageInfo.NumberOfTotal;
                        pagePaxOfNFP2.TextAlignment = TextAlignment.MiddleRight;
                        pagePaxOfNFP2.SizeF = new SizeF((float)width, (float)height);
                        // Sits 20 lower than in the report-footer branch: at the bottom-most
                        // label's offset plus 20.
                        pagePaxOfNFP2.LocationF = new PointF((float)gb.gbPanelProperties.Width - (150), (float)lblTop + 20);

                        gbb.Controls.Add(pagePaxOfNFP2);
                    }

                    // Goes into the page footer, so the panel repeats on every page.
                    Bands[BandKind.PageFooter].Controls.Add(gbb);
                }
            }            
        }
                
        /// <summary>
        /// Merges all header entries' labels into the first entry and sorts them by Top. It builds
        /// a panel with absolute bounds from the first entry's panel properties and places each
        /// label at its absolute Left and Top inside that panel. The panel goes into the top margin
        /// band. BeforePrint handlers on the panel and on each label can cancel printing after the
        /// first page.
        /// </summary>
        private void PrintHeaderProcess()
        {
            if (_pwgbpanel._headerList != null && _pwgbpanel._headerList.Count > 0)
            {
                if (_pwgbpanel._headerList.Count > 1)
                {
                    for (int i = 1; i < _pwgbpanel._headerList.Count; i++)
                    {
                        _pwgbpanel._headerList[0].headerColumnsList.AddRange(_pwgbpanel._headerList[i].headerColumnsList);
                    }
                }

                // The first entry holds the merged labels and supplies the panel's bounds and
                // borders.
                PrintableHeaderDetailsData gb = _pwgbpanel._headerList[0];
                gb.headerColumnsList = gb.headerColumnsList.OrderBy(x => x.Top).ToList();

                XRPanel gbb = new XRPanel();
                BorderSide panelBordes = new BorderSide();

                if (gb.gbPanelProperties.BLLeft == 1)
                {
                    panelBordes = panelBordes | BorderSide.Left;
                }
                if (gb.gbPanelProperties.BLRight == 1)
                {
                    panelBordes = panelBordes | BorderSide.Right;
                }
                if (gb.gbPanelProperties.BLTop == 1)
                {
                    panelBordes = panelBordes | BorderSide.Top;
                }
                if (gb.gbPanelProperties.BLBottom == 1)
                {
                    panelBordes = panelBordes | BorderSide.Bottom;
                }

                gbb.Borders = panelBordes;
                gbb.BorderWidth = 1;
                gbb.BorderColor = Color.Black;

                // All four bounds are rounded to whole numbers with Convert.ToInt32.
                gbb.BoundsF = new RectangleF((float)Convert.ToInt32(gb.gbPanelProperties.Left), (float)Convert.ToInt32(gb.gbPanelProperties.Top), (float)Convert.ToInt32(gb.gbPanelProperties.Width), (float)Convert.ToInt32(gb.gbPanelProperties.Height));

                // Lets Gb_BeforePrint cancel the whole panel once a page already exists, when the
                // header is limited to the first page.
                gbb.BeforePrint += new System.Drawing.Printing.PrintEventHandler(Gb_BeforePrint);

                foreach (var lblData in gb.headerColumnsList)
                {
                    XRLabel label = new XRLabel();

                    label.Text = PrintHeaderPanel(lblData);
                    label.Font = SetFont(fontweight: lblData.FontStyle, fontsize: (float)lblData.FontSize, fonttype: "Italic");

                    label.TextAlignment = SetAlignment(lblData);

                    if (lblData.WordWrap == 1)
                    {
                        label.WordWrap = true;
                    }
                    else
                    {
                        label.WordWrap = false;
                    }
                    BorderSide lblBordes = new BorderSide();

                    if (lblData.BLLeft == 1)
                    {
                        lblBordes = lblBordes | BorderSide.Left;
                    }
                    if (lblData.BLRight == 1)
                    {
                        lblBordes = lblBordes | BorderSide.Right;
                    }
                    if (lblData.BLTop == 1)
                    {
                        lblBordes = lblBordes | BorderSide.Top;
                    }
                    if (lblData.BLBottom == 1)
                    {
                        lblBordes = lblBordes | BorderSide.Bottom;
                    }

                    label.Borders = lblBordes;
                    label.BorderWidth = 1;
                    label.BorderColor = Color.Black;

                    // Unlike the footer, header labels use their absolute designed Top, not an
                    // offset from the topmost label.
                    label.BoundsF = new RectangleF((float)Convert.ToInt32(lblData.Left), (float)Convert.ToInt32(lblData.Top), (float)Convert.ToInt32(lblData.Width), Convert.ToInt32(lblData.Height));

                    gbb.Controls.Add(label);


                    // Each label gets the same first-page check as the panel, through
                    // PageHeader_BeforePrint.
                    label.BeforePrint += new System.Drawing.Printing.PrintEventHandler(PageHeader_BeforePrint);
                }
                // The top margin band prints on every page unless the BeforePrint handlers cancel
                // it.
                Bands[BandKind.TopMargin].Controls.Add(gbb);
            }
        }


        #endregion

        #region AdvertisePagePropertiesForPrintablePanels...
        /// <summary>
        /// Maps a style name to a FontStyle, for example ("Bold", 9, family) to a bold 9-point
        /// font. A null or unknown name falls to Regular, because a switch on a null string takes
        /// the default branch.
        /// </summary>
        private System.Drawing.Font SetFont(string fontweight, float fontsize, string fonttype)
        {
            switch (fontweight)
            {
                case "Bold":
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Bold);
                case "Regular":
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Regular);
                case "Italic":
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Italic);
                case "Underline":
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Underline);
                case "Strikeout":
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Strikeout);
                default:
                    return new System.Drawing.Font(fonttype, fontsize, System.Drawing.FontStyle.Regular);
            }
        }

        /// <summary>
        /// "Right" and "Center" map to middle alignments; anything else, including null, gives
        /// MiddleLeft.
        /// </summary>
        private TextAlignment SetAlignment(MyControlProperties lblData)
        {
            if (lblData.Alignment == "Right")
            {
                return TextAlignment.MiddleRight;
            }
            else if (lblData.Alignment == "Center")
            {
                return TextAlignment.MiddleCenter;
            }
            else
            {
                return TextAlignment.MiddleLeft;
            }
        }

        /// <summary>
        /// Fills and returns lblData.MemberValue according to the label's kind. CompanyInfo takes
        /// its value from the worker and formats it. PageItems fills runtime values. Images leave
        /// the value as is and may be marked as printed. Barcode and QR code columns keep their
        /// value unformatted. Everything else is formatted with prefix and suffix. Type must be
        /// non-null, and ColumnType too when the last branch is reached.
        /// </summary>
        private string PrintHeaderPanel(MyControlProperties lblData)
        {
            if (lblData.Type.Equals("CompanyInfo"))
            {
                string valOfLabel = _pwgbpanel.GetCompanyInfoDataValues(lblData);

                // The fetched value is stored on lblData before formatting, because the formatting
                // call takes only lblData.
                lblData.MemberValue = valOfLabel;

                lblData.MemberValue = SetAdditionalPropertiesOfPrintableLabel(lblData);
            }
            else if (lblData.Type.Equals("PageItems"))
            {
                GetPateItemPrintablePanel(lblData);
            }
            else if (lblData.IsImage == 1)
            {
                // Any value above 0 marks the image as printed; the BeforePrint handlers check for
                // exactly 1.
                if (_pwgbpanel._pagePropertiesData.ShouldNotPrintHeaderOnEveryPage > 0)
                {
                    lblData.IsPrinted = 1;
                }
            }
            else if (!lblData.ColumnType.Equals("BarcodeImage") && !lblData.ColumnType.Equals("QRCode"))
            {
                string val1 = SetAdditionalPropertiesOfPrintableLabel(lblData);
                lblData.MemberValue = val1;
            }
            return lblData.MemberValue;
        }

        /// <summary>
        /// Formats the value through FieldPropertiesHelper and then adds the prefix and suffix.
        /// AmountInWords clears both. With DoNotPrintIfNoValue == 1, an empty value stays empty;
        /// otherwise they are always added, so an empty value with the prefix "Total: " prints
        /// "Total: ". A null prefix or suffix concatenates as empty.
        /// </summary>
        private string SetAdditionalPropertiesOfPrintableLabel(MyControlProperties lblData)
        {
            string formated_value = new FieldPropertiesHelper().GetFormatedValueOfTheFieldByDecimalPlacesConsideration(lblData);

            string prfix = lblData.Prefix;
            string suffix = lblData.Suffix;

            if (lblData.AmountInWords == 1)
            {
                prfix = string.Empty;
                suffix = string.Empty;
            }

            if (lblData.DoNotPrintIfNoValue == 1)
            {
                if (!string.IsNullOrEmpty(formated_value))
                {
                    formated_value = prfix + formated_value + suffix;
                }
            }
            else
            {
                formated_value = prfix + formated_value + suffix;
            }

            return formated_value;
        }
                
        /// <summary>
        /// Sets MemberValue for runtime page items and then formats it. NoOfPages is left exactly
        /// as it is, with no formatting. PageNo is the fixed text "1", because the label is static
        /// and not a page counter. PrintDate and PrintTime are taken from the clock when the report
        /// is built, in the current culture's short formats.
        /// </summary>
        public void GetPateItemPrintablePanel(MyControlProperties lblData)
        {
            if (lblData.Title.Equals("NoOfPages"))
            {
            }
            else
            {
                if (lblData.Title.Equals("PageNo"))
                {
                    lblData.MemberValue = Convert.ToString(1);   
                }
                if (lblData.Title.Equals("PrintDate"))
                {
                    lblData.MemberValue = DateTime.Now.ToShortDateString();
                }
                if (lblData.Title.Equals("PrintTime"))
                {
                    lblData.MemberValue = DateTime.Now.ToShortTimeString();
                }
                if (lblData.Title.Equals("UserName"))
                {
                    lblData.MemberValue = Enums.LoginUserSessionForDataLib._userName;
                }
                if (lblData.Title.Equals("RowCountOfBody"))
                {
                    lblData.MemberValue = _pwgbpanel.rowsCountOfBody.ToString();
                }
                if (lblData.Title.Equals("OriginalDuplicate"))
                {
                    // The argument 0 is passed to the worker as is; the returned text becomes the
                    // label value.
                    lblData.MemberValue = _pwgbpanel.PrintDuplicateOrOriginalOnTopOfThePage(0);
                }

                string formateddata = new FieldPropertiesHelper().GetFormatedValueOfTheFieldByDecimalPlacesConsideration(lblData);
                lblData.MemberValue = formateddata;
            }
        }
        #endregion

        #region Events...        

        /// <summary>
        /// When the header is limited to the first page, cancels the panel's printing once the
        /// printing system already holds at least one page. The panel therefore prints only while
        /// that count is still zero.
        /// </summary>
        private void Gb_BeforePrint(object sender, PrintEventArgs e)
        {
            if (_pwgbpanel._pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 1)
            {
                if (this.PrintingSystem.PageCount > 0)
                {
                    //cancel the event  
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same check for footers: with FooterShouldPrintOnEveryPage at 0, printing is cancelled
        /// once a page exists.
        /// </summary>
        private void Gbfooter_BeforePrint(object sender, PrintEventArgs e)
        {
            if (_pwgbpanel._pagePropertiesData.FooterShouldPrintOnEveryPage == 0)
            {
                if (this.PrintingSystem.PageCount > 0)
                {
                    //cancel the event  
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Calls the base handler first and then records the page count; a sender that is not a
        /// PrintingSystemBase leaves page_count unchanged.
        /// </summary>
        protected override void printingSystem_AfterBuildPages(object sender, EventArgs e)
        {
            DevExpress.XtraPrinting.PrintingSystemBase ps = sender as DevExpress.XtraPrinting.PrintingSystemBase;
            base.printingSystem_AfterBuildPages(sender, e);
            if (ps != null)
                page_count = ps.PageCount;
        }

        /// <summary>
        /// pi is PageCount - 1, so the test pi == pc - 1 compares equal values. For example,
        /// PageCount 3 gives 2 == 2, and the label's Visible is set to true.
        /// </summary>
        private void pageFooter_BeforePrint(object sender, PrintEventArgs e)
        {
            XRLabel label = sender as XRLabel;

            int pi = PrintingSystem.PageCount - 1;
            int pc = PrintingSystem.PageCount;
            label.Visible = pi == pc - 1;
        }

        /// <summary>
        /// Per-label form of Gb_BeforePrint, so labels are cancelled under the same first-page
        /// condition as their panel.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, PrintEventArgs e)
        {
            if (_pwgbpanel._pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 1)
            {
                if (this.PrintingSystem.PageCount > 0)
                {
                    //cancel the event  
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same check as Gbfooter_BeforePrint, based on FooterShouldPrintOnEveryPage and the
        /// current page count.
        /// </summary>
        private void Pagefooter_BeforePrint(object sender, PrintEventArgs e)
        {
            if (_pwgbpanel._pagePropertiesData.FooterShouldPrintOnEveryPage == 0)
            {
                if (this.PrintingSystem.PageCount > 0)
                {
                    //cancel the event  
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Has an empty body and changes nothing when raised.
        /// </summary>
        private void CustomReport_BeforePrint(object sender, PrintEventArgs e)
        {
        }

        /// <summary>
        /// Returns a new table of two text columns and two rows of fixed cell text.
        /// </summary>
        private DataTable GetDataTable2()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Column1");
            tb.Columns.Add("Column2");
            tb.Rows.Add("Row1-Col1", "Row1-Col2");
            tb.Rows.Add("Row2-Col1", "Row2-Col2");
            return tb;
        }

        #endregion
    }
}
