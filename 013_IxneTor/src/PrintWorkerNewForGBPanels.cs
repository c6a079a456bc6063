/*
 * Builds printed pages from a print design held in XML and sends them either to a WPF print queue
 * or, for advanced printing, to DevPrintHelper. FillingProcess is the entry point. It walks the
 * design's PrintFormat elements and fills the page settings and the header, body, footer and image
 * lists, which later steps read as shared state. Bodies meant for the last page are rebuilt as
 * footer panels by PrintBodyInFooter, which can also add extra overflow pages. PrintHelper then
 * picks a queue, and SendingPrintDesignToPrint assembles a FixedDocument from pageList: each page
 * goes through footer, copy-count, image and duplicate-copy steps, barcode and footer pages are
 * appended, and page numbers are stamped before printing or preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Drawing.Printing;
using System.Windows.Markup;
using System.Printing.IndexedProperties;
using System.Xml.Serialization;
using System.Windows.Xps.Serialization;
using System.Data;
using System.Xml.Linq;
using System.Windows.Documents.Serialization;
using CalroVio.Helpers;
using CalroVio.Enums;
using System.Windows.Media.TextFormatting;
using DevExpress.XtraReports.UI;
using BelveLin.Helpers;
using DevExpress.XtraPrinting;

namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        #region Variables

        /// <summary>
        /// Page settings from the design. Each PrintFormat child replaces this object in
        /// FillingProcess, so the last one read is what layout and printing use.
        /// </summary>
        public PrintModeData _pagePropertiesData;
        /// <summary>
        /// Header panels, one per child element of the design's Header section.
        /// </summary>
        public List<PrintableHeaderDetailsData> _headerList;
        /// <summary>
        /// Bodies printed in the normal flow, kept in Body1, Body2, … order; each one carries its
        /// gap to the body before it.
        /// </summary>
        public List<PrintableBodyDetailsData> _bodysList;
        /// <summary>
        /// Bodies whose PrintOnLastPage attribute is present and not "0"; PrintBodyInFooter
        /// rebuilds each of them as a footer panel.
        /// </summary>
        private List<PrintableBodyDetailsData> _printbodyOnFooterList;
        /// <summary>
        /// Footer panels, re-sorted by gbPanelProperties.Top after every addition, so the last
        /// entry is the panel with the greatest Top.
        /// </summary>
        public List<PrintableHeaderDetailsData> _FooterList;
        /// <summary>
        /// Images read from Image sections; IsFooterTitle decides whether ImagePrintProcess treats
        /// an image as header-like or as a footer image.
        /// </summary>
        private List<MyControlProperties> _ImagesList;
        /// <summary>
        /// Data object handed to FillingHeaderValues when header and footer panels are filled.
        /// </summary>
        object _headerObj;
        IEnumerable<object> _bodyObj;
        private bool isNewPagesForBarcodeImage;
        /// <summary>
        /// Extra pages that SendingPrintDesignToPrint appends directly after the pageList pages.
        /// </summary>
        private List<PageContent> barcodeImagePageContentList = new List<PageContent>();

        /// <summary>
        /// Overflow pages built by PrintBodyInFooter; they are appended after the barcode pages, so
        /// they come last in the document.
        /// </summary>
        private List<PageContent> footerPageContentList = new List<PageContent>();
        public XElement companyInfoXEle;
        /// <summary>
        /// Set to pageList.Count while the document is assembled.
        /// </summary>
        int noOfPagesCount;
        public int rowsCountOfBody;
        public int _currentPagePrintingNo;
        public int _printVariation;
        /// <summary>
        /// Holds 20 only while PrintBodyInFooter draws an overflow footer page, then goes back to
        /// 0.
        /// </summary>
        double footerSTARTPosition;
        /// <summary>
        /// Each FixedDocument built by SendingPrintDesignToPrint is added here before printing or
        /// preview, so it is kept even when the preview is cancelled.
        /// </summary>
        public List<FixedDocument> printDocList;
        public List<XtraReport> advprintDocList;

        double leftoffsetForBarcodeImage = 0;
        double topoffsetForBarcodeImage = 0;

        private Canvas barcodeImageCanvas = new Canvas();
        /// <summary>
        /// Canvas reused for overflow footer pages; it is replaced by whatever
        /// GetFooterPrintablePanel returns.
        /// </summary>
        private Canvas footerPageCanvas = new Canvas();
        /// <summary>
        /// Pages paired with the canvases that hold their content; enumeration order gives the page
        /// numbers passed to the per-page steps.
        /// </summary>
        private Dictionary<FixedPage, Canvas> pageList = new Dictionary<FixedPage, Canvas>();

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the inputs and creates empty lists; the design itself is not read until
        /// FillingProcess runs.
        /// </summary>
        public PrintWorkerNewForGBPanels(object headerObj, IEnumerable<object> bodyObj, int printVariation, int currentPrintingPageno)
        {
            printDocList = new List<FixedDocument>();
            advprintDocList = new List<XtraReport>();
            _currentPagePrintingNo = currentPrintingPageno;
            _printVariation = printVariation;
            _pagePropertiesData = new PrintModeData();
            _headerList = new List<PrintableHeaderDetailsData>();
            _bodysList = new List<PrintableBodyDetailsData>();
            _printbodyOnFooterList = new List<PrintableBodyDetailsData>();
            _FooterList = new List<PrintableHeaderDetailsData>();
            _ImagesList = new List<MyControlProperties>();
            _headerObj = headerObj;
            _bodyObj = bodyObj;
        }

        #endregion


        /// <summary>
        /// Queries location details from the database, using an empty CompanyInfo element as the
        /// request. A non-empty reply is parsed, cached in
        /// LoginUserSessionForDataLib.CompanyInfoData and returned, so FillingProcess skips the
        /// query next time. An empty reply returns the empty CompanyInfo element and leaves the
        /// cache unset, so the next fill queries again.
        /// </summary>
        private XElement GetCompanyInfoDataXEle()
        {
            XElement columnList = new XElement("CompanyInfo");

            string dataXStr = new DataConnHelper().GetResultFromDataBase(SPName.GetAllLocationInfoDetails.ToString(), columnList, TransType.Select.ToString());

            if (!string.IsNullOrEmpty(dataXStr))
            {
                columnList = LoginUserSessionForDataLib.CompanyInfoData = XElement.Parse(dataXStr);
            }
            return columnList;
        }


        /// <summary>
        /// Fill the Data based On Details Objects
        /// </summary>
        public XElement FillingProcess(PrintOptionsData design)
        {
            // The cache check and the query run before the try block below, so a database or parse
            // failure here reaches FillingProcess's caller instead of the error message box.
            if (LoginUserSessionForDataLib.CompanyInfoData != null)
            {
                companyInfoXEle = LoginUserSessionForDataLib.CompanyInfoData;
            }
            else
            {
                companyInfoXEle = GetCompanyInfoDataXEle();
            }

            // Suffix of the next expected body name. Only an element named Body plus this number
            // matches, and the counter moves on only after a match. Bodies must therefore appear
            // as Body1, Body2, … in order: a Body3 met before Body2 is neither matched nor filled.
            int _bodyPrintNo = 1;
            // Stays 0 and is passed to PrintHelper as its top argument.
            double barcodeimageheight = 0;

            try
            {
                #region Loadpageproperties

                // Only PrintFormat children are read; each of their children supplies page
                // properties plus Header, Body, Footer and Image sections.
                foreach (XElement _pagFormatEle in design.PrintFormatDataXEle.Elements())
                {
                    if (_pagFormatEle.Name.LocalName == "PrintFormat")
                    {
                        foreach (XElement _childPageProperties in _pagFormatEle.Elements())
                        {
                            #region Page Setting

                            // Replaces the earlier page settings wholesale, so with several
                            // children the last one wins.
                            _pagePropertiesData = SetTotalPageProperties(_childPageProperties);

                            // The requested copy count overrides the design's when their text
                            // differs. Convert.ToInt32 throws on non-numeric text, which the catch
                            // below reports.
                            if (!design.NoOfCopies.Equals(_pagePropertiesData.NoOfCopies.ToString()))
                            {
                                _pagePropertiesData.NoOfCopies = Convert.ToInt32(design.NoOfCopies);
                            }

                            #endregion

                            #region Filling Objects

                            foreach (XElement _childPageFormat in _childPageProperties.Elements())
                            {
                                #region Filling Header Objects
                                if (_childPageFormat.Name.LocalName == "Header")
                                {
                                    foreach (XElement _childOfHeaderEle in _childPageFormat.Elements())
                                    {
                                        // Each Header child becomes one panel, filled from
                                        // _headerObj with page option 0.
                                        PrintableHeaderDetailsData _oneHeaderObj = FillingHeaderValues(_childOfHeaderEle, _headerObj, 0);
                                        _headerList.Add(_oneHeaderObj);
                                    }
                                }

                                #endregion



                                #region Filling Body Objects
                                else if (_childPageFormat.Name.LocalName.Equals("Body" + _bodyPrintNo.ToString()))
                                {

                                    // A body takes one of three routes. With the attribute set to
                                    // "0" it joins the normal flow with a gap computed. With any
                                    // other value it goes to the footer-body list with
                                    // PrintOnLastPage forced to 1. With no attribute it joins the
                                    // normal flow with no gap computed.
                                    if (_childPageFormat.Attribute("PrintOnLastPage") != null)
                                    {

                                        if (_childPageFormat.Attribute("PrintOnLastPage").Value == "0")
                                        {
                                            PrintableBodyDetailsData _oneBodyObj = BodyFillingValues(_childPageFormat);

                                            if (_bodysList.Count > 0)
                                            {
                                                // Vertical space between this body and the bottom of
                                                // the previous one, floored at 0 when they overlap.
                                                // Example: previous Top 100 and Height 50 with this
                                                // Top 170 gives 170 - 150 = 20, while a Top of 140
                                                // gives -10, stored as 0.
                                                _oneBodyObj.gapBetweenBodies = _oneBodyObj.BodyPripertiesData.Top -
                                                      (_bodysList[_bodysList.Count - 1].BodyPripertiesData.Height +
                                                      _bodysList[_bodysList.Count - 1].BodyPripertiesData.Top);

                                                if (_oneBodyObj.gapBetweenBodies < 0)
                                                {
                                                    _oneBodyObj.gapBetweenBodies = 0;
                                                }
                                            }

                                            _bodysList.Add(_oneBodyObj);

                                            BodyRowsProcess(_childPageFormat, _oneBodyObj);
                                        }
                                        else
                                        {
                                            // These bodies get no gap. Their rows are still
                                            // processed here, before PrintBodyInFooter reads them
                                            // when the Footer section is reached.
                                            PrintableBodyDetailsData _printbodyOnFooter = BodyFillingValues(_childPageFormat);
                                            if (_printbodyOnFooter != null && _printbodyOnFooter.BodyPripertiesData != null)
                                            {
                                                _printbodyOnFooter.BodyPripertiesData.PrintOnLastPage = 1;
                                            }
                                            _printbodyOnFooterList.Add(_printbodyOnFooter);
                                            BodyRowsProcess(_childPageFormat, _printbodyOnFooter);

                                        }
                                    }
                                    else
                                    {
                                        PrintableBodyDetailsData _oneBodyObj = BodyFillingValues(_childPageFormat);
                                        _bodysList.Add(_oneBodyObj);
                                        BodyRowsProcess(_childPageFormat, _oneBodyObj);
                                    }

                                    // The counter only advances for a matched body, which is what
                                    // enforces the Body1, Body2, … order.
                                    _bodyPrintNo++;
                                }

                                #endregion



                                #region Filling Footer Objects
                                else if (_childPageFormat.Name.LocalName == "Footer")
                                {
                                    foreach (XElement _childOfHeaderEle in _childPageFormat.Elements())
                                    {
                                        PrintableHeaderDetailsData _oneFooterObj = FillingHeaderValues(_childOfHeaderEle, _headerObj, 0);
                                        _FooterList.Add(_oneFooterObj);
                                        // Sorting after each addition keeps the list ordered by
                                        // Top. The last entry is then the lowest panel, which is
                                        // where AddDummayLabelsInFooterListForFooterImage attaches
                                        // footer images.
                                        _FooterList = _FooterList.OrderBy(x => x.gbPanelProperties.Top).ToList();
                                    }

                                    // Converts the footer-bound bodies gathered so far, so only
                                    // Body elements placed before Footer in the XML are included.
                                    // It reads _pagePropertiesData.PageHeight, which is already
                                    // set at this point.
                                    PrintBodyInFooter();
                                }
                                #endregion



                                #region Filling Image Objects
                                else if (_childPageFormat.Name.LocalName == "Image")
                                {
                                    foreach (XElement _childOfHeaderEle in _childPageFormat.Elements())
                                    {
                                        MyControlProperties _oneImageObj = new MyControlProperties();
                                        // Type, Title, Value, Left, Top, Width, Height and the
                                        // four BL attributes are required. A missing one throws,
                                        // and the catch below stops the whole fill with a message
                                        // box, so nothing prints; IsFooterTitle alone is optional.
                                        _oneImageObj.Type = _childOfHeaderEle.Attribute("Type").Value;
                                        _oneImageObj.Title = _childOfHeaderEle.Attribute("Title").Value;
                                        _oneImageObj.MemberValue = _childOfHeaderEle.Attribute("Value").Value;
                                        _oneImageObj.Left = Convert.ToDouble(_childOfHeaderEle.Attribute("Left").Value);
                                        _oneImageObj.Top = Convert.ToDouble(_childOfHeaderEle.Attribute("Top").Value);
                                        _oneImageObj.Width = Convert.ToDouble(_childOfHeaderEle.Attribute("Width").Value);
                                        _oneImageObj.Height = Convert.ToDouble(_childOfHeaderEle.Attribute("Height").Value);
                                        _oneImageObj.BLLeft = Convert.ToInt32(_childOfHeaderEle.Attribute("BLLeft").Value);
                                        _oneImageObj.BLTop = Convert.ToInt32(_childOfHeaderEle.Attribute("BLTop").Value);
                                        _oneImageObj.BLRight = Convert.ToInt32(_childOfHeaderEle.Attribute("BLRight").Value);
                                        _oneImageObj.BLBottom = Convert.ToInt32(_childOfHeaderEle.Attribute("BLBottom").Value);
                                        if (_childOfHeaderEle.Attribute("IsFooterTitle") != null)
                                        {
                                            _oneImageObj.IsFooterTitle = Convert.ToInt32(_childOfHeaderEle.Attribute("IsFooterTitle").Value);
                                        }
                                        _ImagesList.Add(_oneImageObj);
                                    }
                                }

                                #endregion



                            }
                            #endregion

                        }
                    }
                }
                #endregion


                // Runs after every section is read, so footer-title images join the final, sorted
                // footer list.
                if (_ImagesList.Count > 0)
                {
                    AddDummayLabelsInFooterListForFooterImage();
                }

                #region Print Pages



                // Advanced printing hands this whole worker, with its filled lists, to
                // DevPrintHelper; otherwise the WPF FixedDocument path runs.
                if (_pagePropertiesData.EnableAdvPrinting == 1)
                {
                    new DevPrintHelper().AdvPrinting(this, design.DefaultPrinter);
                }
                else
                {
                    PrintHelper(design, barcodeimageheight);
                }


                #endregion


            }
            catch (Exception ex)
            {
                // Any failure while reading or printing ends here: the message is shown and the
                // design element is still returned.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK);
            }

            // Returns the same element that came in through design.
            return design.PrintFormatDataXEle;

        }

        /// <summary>
        /// Adds each image with IsFooterTitle 1 as a column of the last footer panel, which after
        /// sorting is the one with the greatest Top. Nothing happens when there are no footer
        /// panels, and exceptions are discarded without notice.
        /// </summary>
        private void AddDummayLabelsInFooterListForFooterImage()
        {
            try
            {
                if (_FooterList != null && _FooterList.Count > 0)
                {
                    foreach (MyControlProperties _oneImageObj in _ImagesList)
                    {
                        if (_oneImageObj.IsFooterTitle == 1)
                        {
                            _FooterList[_FooterList.Count - 1].headerColumnsList.Add(_oneImageObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Turns each footer-bound body into a GBFooter XML panel of label cells and fills it into
        /// _FooterList through FillingHeaderValues. The panel holds an optional caption row plus
        /// one row of cells per data row. Rows are stacked from the body's Top in steps of
        /// RowHeight. Once the running top reaches the page height, later cells are flagged, and
        /// the panel is also drawn on an extra page kept in footerPageContentList.
        /// </summary>
        private void PrintBodyInFooter()
        {
            // Both variables live outside the loop over bodies. After one body runs past the page
            // height, every cell of any later body is also marked IsPrinted 0.
            bool bodyContainsMultiplePages = false;
            int rownoInPage = 1;
            if (_printbodyOnFooterList != null && _printbodyOnFooterList.Count > 0)
            {
                for (int i = 0; i < _printbodyOnFooterList.Count; i++)
                {
                    PrintableBodyDetailsData _bodyitem = _printbodyOnFooterList[i];

                    if (_bodyitem.BodyRowsXEle != null && _bodyitem.BodyRowsXEle.HasElements)
                    {

                        // The Height attribute below counts data rows only, not the caption row,
                        // and the width is fixed at 500 whatever the column widths. Example: 6
                        // rows at RowHeight 20 give Height 120.
                        int elecount = _bodyitem.BodyRowsXEle.Elements().Count();
                        double width = 500;
                        XElement footerEle = new XElement("GBFooter",
                                                    new XAttribute("Left", _bodyitem.BodyPripertiesData.Left),
                                                    new XAttribute("Top", _bodyitem.BodyPripertiesData.Top),
                                                    new XAttribute("Height", elecount * _bodyitem.BodyPripertiesData.RowHeight),
                                                    new XAttribute("Width", width),
                                                    new XAttribute("IsFooterTitle", "1"),
                                                    new XAttribute("FooterAfterBody", ""),
                                                    new XAttribute("BLLeft", "0"),
                                                    new XAttribute("BLTop", "0"),
                                                    new XAttribute("BLRight", "0"),
                                                    new XAttribute("BLBottom", "0"));

                        int loopcount = 0;
                        // Running top of the next row, advanced by RowHeight after the caption row
                        // and after each data row.
                        double _t = _bodyitem.BodyPripertiesData.Top;

                        foreach (XElement inx in _bodyitem.BodyRowsXEle.Elements())
                        {
                            if (bodyContainsMultiplePages)
                            {
                                rownoInPage = 0;
                            }
                            // Caption row, written once before the first data row unless
                            // DoNotPrintBodyHeader is 1. A caption falls back to the column Title
                            // when Caption is empty.
                            if (loopcount == 0 && _bodyitem.BodyPripertiesData.DoNotPrintBodyHeader == 0)
                            {
                                double left = _bodyitem.BodyPripertiesData.Left;

                                int _PrintBorderLinesOnFooter = 1;
                                int _PrintColumnBorderLinesOnFooter = 1;

                                int headerBLright = 0;
                                int headerBLBottom = 1;
                                // With DoNotPrintHeaderBorderLines 1 the caption cells get no
                                // left, top or bottom lines. The right line below is never set in
                                // that case either.
                                if (_bodyitem.BodyPripertiesData.DoNotPrintHeaderBorderLines == 1)
                                {
                                    _PrintColumnBorderLinesOnFooter = 0;
                                    _PrintBorderLinesOnFooter = 0;
                                    headerBLBottom = 0;
                                }

                                int _iterationforB = 0;

                                foreach (PrintableBodyColumnPropertiesData item in _bodyitem.BodyColumnsList)
                                {
                                    // Only the last caption cell gets a right line, closing the
                                    // row's outline; the other cells are separated by the next
                                    // cell's left line.
                                    if (_iterationforB == (_bodyitem.BodyColumnsList.Count) - 1)
                                    {
                                        if (_bodyitem.BodyPripertiesData.DoNotPrintHeaderBorderLines == 0)
                                        {
                                            headerBLright = 1;
                                        }
                                    }
                                    _iterationforB = _iterationforB + 1;

                                    XElement _CLabelEle = new XElement("ColumnName",
                                        new XAttribute("Type", "Label"),
                                        new XAttribute("Title", item.Caption == string.Empty ? item.Title : item.Caption),
                                        new XAttribute("Value", item.Caption == string.Empty ? item.Title : item.Caption),
                                        new XAttribute("Left", left),
                                        new XAttribute("Top", _t),
                                        new XAttribute("Height", _bodyitem.BodyPripertiesData.RowHeight),
                                        new XAttribute("Width", item.Width),
                                        new XAttribute("FontSize", item.FontSize), new XAttribute("FontType", item.FontType), new XAttribute("FontStyle", item.FontStyle), new XAttribute("Alignment", item.Alignment), new XAttribute("DecimalPlaces", item.DecimalPlaces), new XAttribute("DateFormat", ""),
                                        new XAttribute("IsFooterTitle", 0),
                                        new XAttribute("WordWrap", item.WordWrap),
                                        new XAttribute("BLLeft", _PrintColumnBorderLinesOnFooter),
                                        new XAttribute("BLTop", _PrintBorderLinesOnFooter),
                                        new XAttribute("BLRight", headerBLright),
                                        new XAttribute("BLBottom", headerBLBottom),
                                        new XAttribute("IsPrinted", rownoInPage));
                                    footerEle.Add(_CLabelEle);
                                    left = left + item.Width;
                                }
                                _t = _t + _bodyitem.BodyPripertiesData.RowHeight;
                            }
                            // Each data cell starts with a right line. A top line is added on
                            // every row when the caption row is suppressed, and a bottom line only
                            // on the last row.
                            double lLeft = _bodyitem.BodyPripertiesData.Left;
                            int _prBorderLeft = 0;
                            int _prBorderTop = 0;
                            int _prBorderRight = 1;
                            int _prBorderBottom = 0;

                            if (_bodyitem.BodyPripertiesData.DoNotPrintBodyHeader == 1)
                            {
                                _prBorderTop = 1;
                            }

                            if (elecount == loopcount + 1)
                            {
                                _prBorderBottom = 1;
                            }


                            // DoNotPrintBodyBorderLines clears all four lines.
                            // PrintBorderLinesForEveryRow is checked after it, so a bottom line
                            // under every row survives even then.
                            if (_bodyitem.BodyPripertiesData.DoNotPrintBodyBorderLines == 1)
                            {
                                _prBorderLeft = 0;
                                _prBorderTop = 0;
                                _prBorderRight = 0;
                                _prBorderBottom = 0;
                            }

                            if (_bodyitem.BodyPripertiesData.PrintBorderLinesForEveryRow == 1)
                            {
                                _prBorderBottom = 1;
                            }

                            int _iteration = 0;

                            foreach (PrintableBodyColumnPropertiesData item in _bodyitem.BodyColumnsList)
                            {
                                if (bodyContainsMultiplePages)
                                {
                                    rownoInPage = 0;
                                }
                                // Only the first column gets a left line, and only when body
                                // border lines are on; neighbouring cells are divided by the right
                                // lines.
                                if (_iteration == 0)
                                {
                                    if (_bodyitem.BodyPripertiesData.DoNotPrintBodyBorderLines == 0)
                                    {
                                        _prBorderLeft = 1;
                                    }

                                }
                                else if (_iteration > 0)
                                {
                                    _prBorderLeft = 0;
                                }

                                _iteration = _iteration + 1;

                                // The cell value is the row attribute named after the column
                                // Title, formatted by the column's decimal places and type. A
                                // missing attribute throws here, and FillingProcess's catch then
                                // stops the fill.
                                var _textValue = SetDecimalPlacesForBandColumns(item.DecimalPlaces, item.ColumnType, inx.Attribute(item.Title).Value);

                                // DateFormat is "Text" for non-numeric columns. Numeric columns
                                // use ColumnFormat, or "Text" when it is empty. An empty or any
                                // other ColumnType gives an empty string.
                                string dateformat = "";
                                if (!string.IsNullOrEmpty(item.ColumnType))
                                {
                                    if (item.ColumnType == PrintingColumnType.NonNumericColumn.ToString())
                                    {
                                        dateformat = "Text";
                                    }
                                    else if (item.ColumnType == PrintingColumnType.NumericColumn.ToString())
                                    {
                                        if (!string.IsNullOrEmpty(item.ColumnFormat))
                                        {
                                            dateformat = item.ColumnFormat;
                                        }
                                        else
                                        {
                                            dateformat = "Text";
                                        }
                                    }
                                }


                                XElement _Ele = new XElement("ColumnName",
                                    new XAttribute("Type", "Label"),
                                    new XAttribute("Title", item.Caption == string.Empty ? item.Title : item.Caption),
                                    new XAttribute("Value", _textValue),
                                    new XAttribute("Left", lLeft),
                                    new XAttribute("Top", _t),
                                    new XAttribute("Height", _bodyitem.BodyPripertiesData.RowHeight),
                                    new XAttribute("Width", item.Width),
                                    new XAttribute("FontSize", item.FontSize), new XAttribute("FontType", item.FontType), new XAttribute("FontStyle", item.FontStyle), new XAttribute("Alignment", item.Alignment), new XAttribute("DecimalPlaces", item.DecimalPlaces), new XAttribute("DateFormat", dateformat),
                                    new XAttribute("IsFooterTitle", 0),
                                    new XAttribute("WordWrap", item.WordWrap),
                                    new XAttribute("BLLeft", _prBorderLeft),
                                    new XAttribute("BLTop", _prBorderTop),
                                    new XAttribute("BLRight", _prBorderRight),
                                    new XAttribute("BLBottom", _prBorderBottom),
                                    new XAttribute("IsPrinted", rownoInPage));
                                footerEle.Add(_Ele);
                                lLeft = lLeft + item.Width;
                            }
                            // Overflow check. Example: Top 700, RowHeight 20 and PageHeight 800
                            // with a caption row put the caption at 700 and rows at 720, 740, 760
                            // and 780, all with IsPrinted 1. After the 780 row the top reaches
                            // 800, the flag is set, and every later row is written with IsPrinted
                            // 0.
                            loopcount = loopcount + 1;
                            _t = _t + _bodyitem.BodyPripertiesData.RowHeight;
                            if (bodyContainsMultiplePages)
                            {
                                continue;
                            }
                            else if (!bodyContainsMultiplePages && _t >= (_pagePropertiesData.PageHeight))
                            {
                                bodyContainsMultiplePages = true;
                            }
                        }

                        // Passes the body's PrintOnLastPage value, which FillingProcess set to 1
                        // for bodies in this list.
                        int pagePrintOption = 0;
                        if (_bodyitem != null && _bodyitem.BodyPripertiesData != null)
                        {
                            pagePrintOption = _bodyitem.BodyPripertiesData.PrintOnLastPage;
                        }

                        PrintableHeaderDetailsData _BodyObj = FillingHeaderValues(footerEle, null, pagePrintOption);
                        _FooterList.Add(_BodyObj);
                        _FooterList = _FooterList.OrderBy(x => x.gbPanelProperties.Top).ToList();

                        // An overflowing body's panel is also drawn on a fresh page, with
                        // footerSTARTPosition at 20 during the call and reset to 0 after it.
                        // SetPageProperties is applied to that page as to the regular pages.
                        // SendingPrintDesignToPrint appends it after the regular and barcode
                        // pages.
                        if (bodyContainsMultiplePages)
                        {
                            PageContent page = new PageContent();

                            FixedPage _newPage2 = new FixedPage();

                            SetPageProperties(_newPage2);
                            footerSTARTPosition = 20;

                            footerPageCanvas = GetFooterPrintablePanel(_BodyObj, footerPageCanvas, 1);

                            footerSTARTPosition = 0;

                            // Select is lazy, so ToList is what actually clears IsPrinted on each
                            // column. Both branches leave every column of the stored panel at
                            // IsPrinted 0.
                            _BodyObj.headerColumnsList.Select(x =>
                            {
                                x.IsPrinted = 0;
                                return x;
                            }).ToList();

                            _newPage2.Children.Add(footerPageCanvas);


                            page.Child = _newPage2;

                            footerPageContentList.Add(page);

                        }
                        else
                        {
                            _BodyObj.headerColumnsList.Select(x =>
                            {
                                x.IsPrinted = 0;
                                return x;
                            }).ToList();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Chooses the print queue, then calls SendingPrintDesignToPrint unless PrintMode is
        /// DraftPrint or DraftPrint1, in which case nothing is printed here. A DefaultPrinter
        /// selects the queue without a dialog; otherwise the user picks one. On any failure the
        /// error is shown and the user is offered a printer dialog for one more attempt.
        /// </summary>
        public void PrintHelper(PrintOptionsData design, double top)
        {
            try
            {
                #region normal print to create fixed document

                PrintDialog printdig = new PrintDialog();
                printdig.PageRangeSelection = PageRangeSelection.AllPages;
                printdig.UserPageRangeEnabled = true;

                if (!string.IsNullOrEmpty(design.DefaultPrinter))
                {
                    // Network printer path. Example: \\srv\Laser splits into srv and Laser, and
                    // removing the queue name leaves \\srv\. Dropping the last character then
                    // gives server \\srv with queue Laser.
                    if (design.DefaultPrinter.StartsWith(@"\"))
                    {
                        string[] arr11 = design.DefaultPrinter.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

                        if (arr11 != null && arr11.Count() > 0)
                        {
                            string strPrServ = design.DefaultPrinter.Replace(arr11[arr11.Count() - 1], "");
                            if (!string.IsNullOrEmpty(strPrServ))
                            {
                                strPrServ = strPrServ.Remove(strPrServ.Length - 1);
                                PrintServer localPrintServer = new PrintServer(strPrServ ?? "");
                                PrintQueue pq1 = localPrintServer.GetPrintQueue(arr11[arr11.Count() - 1]);
                                printdig.PrintQueue = pq1;
                            }
                        }
                    }
                    else
                    {
                        // Any other name is looked up on the local print server; an unknown name
                        // throws and lands in the catch below.
                        printdig.PrintQueue = new PrintQueue(new LocalPrintServer(), design.DefaultPrinter);
                    }
                    if (!design.PrintMode.Equals("DraftPrint") && !design.PrintMode.Equals("DraftPrint1"))
                    {
                        SendingPrintDesignToPrint(printdig);
                    }
                }
                else
                {
                    // ShowDialog returns true only when the user confirms; cancelling prints
                    // nothing.
                    if (printdig.ShowDialog() == true)
                    {
                        #region Printing Process
                        if (!design.PrintMode.Equals("DraftPrint") && !design.PrintMode.Equals("DraftPrint1"))
                        {
                            SendingPrintDesignToPrint(printdig);
                        }

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK);

                // Fallback after an error: the user may choose a printer, and the same draft-mode
                // check applies.
                if (MessageBox.Show("If you want to print the design please select the required printer?", "Message", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    PrintDialog printdig = new PrintDialog();
                    if (printdig.ShowDialog() == true)
                    {
                        #region Printing Process
                        if (!design.PrintMode.Equals("DraftPrint") && !design.PrintMode.Equals("DraftPrint1"))
                        {
                            SendingPrintDesignToPrint(printdig);
                        }

                        #endregion
                    }
                }
            }
        }


        /// <summary>
        /// Builds the FixedDocument from pageList and prints it through the dialog's queue. When
        /// pageList is empty after WriteCanvas, nothing is printed and no document is added to
        /// printDocList.
        /// </summary>
        public void SendingPrintDesignToPrint(PrintDialog printdig)
        {
            // WriteCanvas runs before pageList is read; every regular page below comes from the
            // entries present after this call.
            WriteCanvas(1, new FixedPage(), new Canvas());

            FixedDocument fixedPrintddoc = new FixedDocument();

            if (pageList != null && pageList.Count > 0)
            {
                int pageno = 1;
                foreach (var _onePage in pageList)
                {
                    #region Filling Fixed Page

                    FixedPage _newPage = _onePage.Key;

                    Canvas cans = _onePage.Value;

                    SetPageProperties(_newPage);

                    // Total regular pages, set before the per-page steps run.
                    noOfPagesCount = pageList.Count;

                    PageContent page = new PageContent();


                    // The per-page steps run in this order, each taking and returning the canvas:
                    // last-page footer, copy-count text, images, then the duplicate copy. Because
                    // the duplicate is made last, it contains everything drawn before it.
                    cans = LastPageFooterPrintingProcess(pageno, cans);

                    cans = AddNoofCopiesToCanvas(cans, pageno);

                    cans = ImagePrintProcess(cans, pageno);

                    cans = PrintSameCopiesIntheSamePage(cans);

                    _newPage.Children.Add(cans);

                    page.Child = _newPage;

                    // The 90-degree rotation turns about the top-left corner, mapping a point (x,
                    // y) to (-y, x) and so moving content left of the sheet. The translation by
                    // the page width brings it back onto the sheet.
                    if (_pagePropertiesData.Landscape == 1)
                    {
                        TransformGroup transforms = new TransformGroup();
                        transforms.Children.Add(new RotateTransform(90));
                        transforms.Children.Add(new TranslateTransform(_newPage.Width, 0));
                        page.Child.RenderTransform = transforms;
                    }

                    pageno++;

                    fixedPrintddoc.Pages.Add(page);

                    #endregion

                }


                #region Seperated Bar Code Image in New Pages

                // Barcode pages, then overflow footer pages, follow the regular pages in that
                // order.
                if (barcodeImagePageContentList != null && barcodeImagePageContentList.Count > 0)
                {
                    foreach (PageContent fixpage in barcodeImagePageContentList)
                    {
                        fixedPrintddoc.Pages.Add(fixpage);
                    }
                }

                #endregion

                #region Footer In Every Page

                if (footerPageContentList != null && footerPageContentList.Count > 0)
                {
                    foreach (PageContent fixpage in footerPageContentList)
                    {
                        fixedPrintddoc.Pages.Add(fixpage);
                    }
                }
                #endregion

                #region Seperated Print PageNo in New Pages

                // Numbering runs after every page is in the document, so the total includes
                // barcode and footer pages. Example: 3 regular pages, 1 barcode page and 1 footer
                // page are numbered 1 to 5 of 5. Each page gets a new canvas just for its number.
                int no = 0;
                foreach (PageContent fixpage in fixedPrintddoc.Pages)
                {
                    no++;
                    FixedPage _newPage = fixpage.Child;

                    if (_newPage != null)
                    {
                        Canvas cans = new Canvas();

                        cans = PrintNoofpagesInEveryPage(no, cans, fixedPrintddoc.Pages.Count);

                        _newPage.Children.Add(cans);
                    }
                }
                #endregion

                // The document is stored before printing, so it is kept even if the preview is
                // cancelled.
                printDocList.Add(fixedPrintddoc);

                // With preview on, printing happens only if the user confirms in the preview
                // window; otherwise it prints at once. The job is named "Testing" in both cases.
                if (_pagePropertiesData.ShowPrintPreview == 1)
                {
                    PrintPreviewWindow printPreview = new PrintPreviewWindow(fixedPrintddoc, "Print Preview", "Print", "Cancel");
                    printPreview.ShowDialog();

                    if (printPreview != null && printPreview.OKClicked == true)
                    {
                        printdig.PrintDocument(fixedPrintddoc.DocumentPaginator, "Testing");
                    }
                }
                else
                {
                    printdig.PrintDocument(fixedPrintddoc.DocumentPaginator, "Testing");
                }
            }
        }

        /// <summary>
        /// Draws a second copy of the page in the same sheet when both PrintTwoCopiesInTheSamePage
        /// and FixedBody are positive. The copy is a deep clone made by saving the canvas to XAML
        /// and parsing it back. It is taken before anything is added, so it does not contain
        /// itself. It is nested in the original canvas and shifted by half the page. Any error
        /// shows a generic message and returns the canvas without the copy.
        /// </summary>
        private Canvas PrintSameCopiesIntheSamePage(Canvas cans)
        {
            try
            {
                #region 
                if (_pagePropertiesData.PrintTwoCopiesInTheSamePage > 0 && _pagePropertiesData.FixedBody > 0 && cans != null)
                {
                    Canvas dupxcanvas = XamlReader.Parse(XamlWriter.Save(cans)) as Canvas;
                    if (dupxcanvas != null)
                    {
                        Canvas newxCanvas = XamlReader.Parse(XamlWriter.Save(dupxcanvas)) as Canvas;
                        if (newxCanvas != null)
                        {
                            if (_pagePropertiesData.HorizontalPrinting == 1)
                            {
                                // Horizontal printing shifts the copy right by half the width, or
                                // by half the height in landscape. Example: portrait with
                                // PageWidth 800 gives a left margin of 400.
                                var leftvalue = _pagePropertiesData.PageWidth / 2;

                                if (_pagePropertiesData.Landscape == 1)
                                {
                                    leftvalue = _pagePropertiesData.PageHeight / 2;
                                }

                                newxCanvas.Margin = new Thickness(leftvalue, 0, 0, 0);
                            }
                            else
                            {
                                // Otherwise the copy is shifted down by half the height, or by
                                // half the width in landscape.
                                var topvalue = _pagePropertiesData.PageHeight / 2;

                                if (_pagePropertiesData.Landscape == 1)
                                {
                                    topvalue = _pagePropertiesData.PageWidth / 2;
                                }

                                newxCanvas.Margin = new Thickness(0, topvalue, 0, 0);
                            }

                            cans.Children.Add(newxCanvas);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("PrintTwoCopiesInTheSamePage Issue");
            }

            return cans;
        }

        /// <summary>
        /// Adds images to a page canvas. Images with IsFooterTitle 0 go on every page, or only on
        /// page 1 when ShouldNotPrintHeaderOnEveryPage is not 0. Footer images go on every page
        /// when FooterShouldPrintOnEveryPage is 1, otherwise only on the last pageList page.
        /// Barcode and overflow footer pages never count as that last page.
        /// </summary>
        private Canvas ImagePrintProcess(Canvas cans, int pageNo)
        {
            for (int i = 0; i < _ImagesList.Count; i++)
            {
                #region If control is None of Headings and Footer Notes
                if (_ImagesList[i].IsFooterTitle == 0)
                {
                    if (_pagePropertiesData.ShouldNotPrintHeaderOnEveryPage == 0)
                    {
                        cans = GetImagePrintablePanel(cans, _ImagesList[i]);
                    }
                    else
                    {
                        if (pageNo == 1)
                        {
                            cans = GetImagePrintablePanel(cans, _ImagesList[i]);
                        }
                    }
                }

                #endregion

                #region If Control is Footer Notes
                else
                {
                    if (_pagePropertiesData.FooterShouldPrintOnEveryPage == 1)
                    {
                        cans = GetImagePrintablePanel(cans, _ImagesList[i]);
                    }
                    else
                    {
                        if (pageNo == pageList.Count)
                        {
                            cans = GetImagePrintablePanel(cans, _ImagesList[i]);
                        }
                    }
                }
                #endregion
            }


            return cans;
        }
    }
}
