/*
 * Prints barcode labels for the rows of a transaction, using configurations read from two database
 * tables. Each configuration carries either an XML report layout (PRNXele) or a raw text template
 * (PRN). BarcodeFileGenerationAndPrintProcessForTransactions picks configurations, by user or
 * through a selection window, and sends XML layouts to PrintBarcodeNewFormat and text templates to
 * PRNFileGeneratingProcessForRMA. The XML path fills "@@#name@@#" placeholders in report controls
 * with row, header or grid values, spreads labels over the layout's panels and prints each page
 * with an XtraReport. The text path substitutes markers line by line, writes each label or page to
 * a text file under the application folder and sends that file to the printer, passing the slot
 * counter and pending file name from row to row so one page can hold labels from several rows.
 * Values are found through reflection over dictionary properties of the row and header objects,
 * with a DevExpress grid cell as the last fallback.
 */
using DevExpress.XtraReports.UI;
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Helpers;
using IxneTor.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Its only field is the connection helper created in the constructor. Every print run reads
    /// the configurations from the database again, and the multi-panel text path keeps its progress
    /// in parameters, out values and return values rather than in fields.
    /// </summary>
    public class BarcodePrintHelper
    {
        DataConnHelper dch;

        public BarcodePrintHelper() 
        {
            dch = new DataConnHelper();
        }

        /// <summary>
        /// Entry point for printing the labels of the given body rows. Returns true only when the
        /// text-template path reports success; the XML path returns nothing, so a run that went
        /// only through PrintBarcodeNewFormat returns false. A focusedRowIndex above zero makes
        /// every grid lookup read that one grid row instead of each body row's own position.
        /// </summary>
        public bool BarcodeFileGenerationAndPrintProcessForTransactions(object headerObj, object dgReport, IEnumerable<object> bodyObj, int focusedRowIndex = -1)
        {
            bool flag = false;
            // An empty body prints nothing and shows no message. Count() enumerates bodyObj here,
            // and the print loops enumerate it again later, so a lazily built sequence is walked
            // more than once.
            if (bodyObj.Count() > 0)
            {
                bool configurationFileExists = false;
                // The out flag becomes true as soon as the query returns one row, so in this code
                // a true flag and a non-empty list always come together.
                var bcDataList = GetBarcodeConfigurationListFromDB(out configurationFileExists);
                if (configurationFileExists && bcDataList.Count() > 0)
                {
                    // A single configuration is used without asking, whatever its UserId.
                    if (bcDataList.Count() == 1)
                    {
                        // A configuration with layout XML goes to the report path. Otherwise its
                        // text template is used, which first asks for a print count, a panel
                        // layout and a printer.
                        if (!string.IsNullOrEmpty(bcDataList[0].PRNXele))
                        {
                            PrintBarcodeNewFormat(headerObj, bodyObj, bcDataList.ToList(), dgReport, focusedRowIndex);
                        }
                        else
                        {
                            flag = PRNFileGeneratingProcessForRMA(bcDataList.ToList(), headerObj, bodyObj, dgReport, focusedRowIndex);
                        }
                    }
                    else
                    {
                        // With several configurations, those whose UserId equals the logged-in
                        // user's id are preferred. Rows from BarcodeConfiguration are read with
                        // UserId 0, so they only match when the session id equals 0.
                        var filteredUserBasedBarData = bcDataList.Where(x => x.UserId.Equals(LoginUserSessionForDataLib._userId)).ToList();
                        // No configuration belongs to this user, so the else branch below lets the
                        // user choose from the whole list.
                        if (filteredUserBasedBarData != null && filteredUserBasedBarData.Count() > 0)
                        {
                            // Exactly one configuration for this user prints directly, the same
                            // way as the single-configuration case above.
                            if (filteredUserBasedBarData.Count() == 1)
                            {
                                if (!string.IsNullOrEmpty(filteredUserBasedBarData[0].PRNXele))
                                {
                                    PrintBarcodeNewFormat(headerObj, bodyObj, filteredUserBasedBarData.ToList(), dgReport, focusedRowIndex);
                                }
                                else
                                {
                                    flag = PRNFileGeneratingProcessForRMA(filteredUserBasedBarData.ToList(), headerObj, bodyObj, dgReport, focusedRowIndex);
                                }
                            }
                            else
                            {
                                // ShowDialog on the window's cwin blocks until the user closes it.
                                // SelectedBarcodeConfigurationList then holds the chosen entries,
                                // and an empty selection prints nothing.
                                FBarcodeConfigurationWindow fBarcodeConfigurationWindow = new FBarcodeConfigurationWindow(filteredUserBasedBarData, "Barcode Configuration");
                                fBarcodeConfigurationWindow.cwin.ShowDialog();
                                if (fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Count > 0)
                                {
                                    // A selection may contain both kinds. Layout-based entries
                                    // print first as reports, then template-based entries go
                                    // through the text path, and only the text path sets the
                                    // return value.
                                    var newPrintData = fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Where(x => !string.IsNullOrEmpty(x.PRNXele)).ToList();
                                    if (newPrintData.Count > 0)
                                    {
                                        PrintBarcodeNewFormat(headerObj, bodyObj, newPrintData, dgReport, focusedRowIndex);
                                    }
                                    // Entries are split by which field is filled, not by the
                                    // PRNXele test used above, so an entry with both fields set
                                    // would print on both paths.
                                    var oldPrintData = fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Where(x => !string.IsNullOrEmpty(x.PRN)).ToList();
                                    if (oldPrintData.Count > 0)
                                    {
                                        flag = PRNFileGeneratingProcessForRMA(oldPrintData, headerObj, bodyObj, dgReport, focusedRowIndex);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same selection flow as above, but it offers every configuration,
                            // since none belongs to the current user.
                            FBarcodeConfigurationWindow fBarcodeConfigurationWindow = new FBarcodeConfigurationWindow(bcDataList.ToList(), "Barcode Configuration");
                            fBarcodeConfigurationWindow.cwin.ShowDialog();
                            if (fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Count > 0)
                            {
                                var newPrintData = fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Where(x => !string.IsNullOrEmpty(x.PRNXele)).ToList();
                                if (newPrintData.Count > 0)
                                {
                                    PrintBarcodeNewFormat(headerObj, bodyObj, newPrintData, dgReport, focusedRowIndex);
                                }
                                var oldPrintData = fBarcodeConfigurationWindow.SelectedBarcodeConfigurationList.Where(x => !string.IsNullOrEmpty(x.PRN)).ToList();
                                if (oldPrintData.Count > 0)
                                {
                                    flag = PRNFileGeneratingProcessForRMA(oldPrintData, headerObj, bodyObj, dgReport, focusedRowIndex);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Shown when the query returned no rows; the method then returns false.
                    MessageBox.Show("There is no Barcode Configuration File.");
                }
            }
            return flag;
        }

        /// <summary>
        /// Prints report-layout labels for each configuration in the list. The printer name comes
        /// from the first configuration, or from a print dialog when that is empty; cancelling the
        /// dialog leaves it empty, and nothing prints. For each configuration the layout's variable
        /// names are collected and one value set is built per barcode, or per row when a row has a
        /// single barcode or none. PrintBarcodesRecursive then pours those sets into the layout's
        /// panels and prints each page once it is full.
        /// </summary>
        private void PrintBarcodeNewFormat(object headerObj, IEnumerable<object> bodyObj, List<FBarcodeConfigurationData>  configurationList,
            object dgReport, int focusedRowIndex)
        {
            // The first entry's printer is used for every configuration in the list, even when a
            // later entry names another printer.
            var printername = configurationList?[0]?.Printer;
            if (string.IsNullOrEmpty(printername))
            {
                using (System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog())
                {
                    // A new PrinterSettings starts on the system default printer, and only the
                    // chosen printer name is kept.
                    printDialog.PrinterSettings = new PrinterSettings();
                    if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        printername = printDialog.PrinterSettings.PrinterName;
                    }
                }
            }
            if (!string.IsNullOrEmpty(printername))
            {
                foreach (var data1 in configurationList)
                {
                    List<Dictionary<string, string>> barvaldictlist = new List<Dictionary<string, string>>();
                    if (!string.IsNullOrEmpty(data1.PRNXele))
                    {
                        // The names found between "@@#" markers in the layout become the keys that
                        // every value set of this configuration carries.
                        var prnvariabledict = GetVariablesPrintBarcode(data1.PRNXele);
                        // rrow counts every body item, null ones included, so it stays equal to
                        // the item's 1-based position, which the grid lookups use.
                        int rrow = 0;
                        foreach (var dataobj in bodyObj)
                        {
                            rrow++;
                            if (dataobj != null)
                            {
                                decimal bodyQty = 0;
                                // The quantity comes from the Qty value. When that is blank, zero
                                // or not a number, QtyToPrint is tried, and bodyStrQty then holds
                                // the QtyToPrint text. A row whose quantity is still not above
                                // zero produces no labels.
                                string bodyStrQty = GetBodyValueInDict(dataobj, "Qty");
                                Decimal.TryParse(bodyStrQty, out bodyQty);
                                if (bodyQty.Equals(decimal.Zero))
                                {
                                    bodyStrQty = GetBodyValueInDict(dataobj, "QtyToPrint");
                                    Decimal.TryParse(bodyStrQty, out bodyQty);
                                }

                                if (bodyQty > decimal.Zero)
                                {
                                    // GetBarcodeList returns the row's stored barcode list, one
                                    // entry per comma-separated code, or an empty list; it never
                                    // returns null.
                                    var barlist = GetBarcodeList(dataobj);
                                    if (barlist != null && barlist.Count > 0)
                                    {
                                        // With several barcodes each one gets its own label with
                                        // PrintQty 1, whatever the row quantity. For example,
                                        // quantity 3 with barcodes X and Y gives two value sets of
                                        // one label each.
                                        if (barlist.Count > 1)
                                        {
                                            foreach (var barobj in barlist)
                                            {
                                                var barvaldict = PrepareValueDict(prnvariabledict, headerObj, dataobj, barobj.Name, dgReport, rrow, focusedRowIndex);
                                                // If the layout itself has a PrintQty variable, this
                                                // key is already filled from the data, and that
                                                // value sets the copy count instead.
                                                if (!barvaldict.ContainsKey("PrintQty"))
                                                {
                                                    barvaldict.Add("PrintQty", "1");
                                                }
                                                barvaldictlist.Add(barvaldict);
                                            }
                                        }
                                        else
                                        {
                                            // A single barcode prints the row quantity: quantity 3
                                            // with barcode X gives one value set with PrintQty
                                            // "3".
                                            var barvaldict = PrepareValueDict(prnvariabledict, headerObj, dataobj, barlist[0].Name, dgReport, rrow, focusedRowIndex);
                                            if (!barvaldict.ContainsKey("PrintQty"))
                                            {
                                                barvaldict.Add("PrintQty", bodyStrQty);
                                            }
                                            barvaldictlist.Add(barvaldict);
                                        }
                                    }
                                    else
                                    {
                                        // With no barcode list, the row's own Barcodes value
                                        // becomes the barcode text, and it is printed quantity
                                        // times.
                                        var barname = GetVariablevalue(dataobj, "Barcodes");
                                        var barvaldict = PrepareValueDict(prnvariabledict, headerObj, dataobj, barname, dgReport, rrow, focusedRowIndex);
                                        if (!barvaldict.ContainsKey("PrintQty"))
                                        {
                                            barvaldict.Add("PrintQty", bodyStrQty);
                                        }
                                        barvaldictlist.Add(barvaldict);
                                    }
                                }
                            }
                        }
                    }
                    // barvaldictlist is new for each configuration, so each one prints only its own
                    // value sets.
                    if (barvaldictlist.Count > 0)
                    {
                        // bcData carries a partly filled page from one value set to the next, so
                        // labels from different rows share a page until every placeholder on it is
                        // filled.
                        FinalBCData bcData = new FinalBCData();
                        int noOfPanels = 1;
                        // The Panel text maps to a count from 1 to 4; One-Panel and any unknown
                        // text give 1. The count is handed to PrintBarcodesRecursive. How many
                        // labels actually share a page follows from how many placeholder
                        // occurrences the layout holds, as PreparePanel counts them.
                        switch (data1.Panel)
                        {
                            case "Two-Panel":
                                noOfPanels = 2;
                                break;
                            case "Three-Panel":
                                noOfPanels = 3;
                                break;
                            case "Four-Panel":
                                noOfPanels = 4;
                                break;
                            default:
                                noOfPanels = 1;
                                break;
                        }

                        for (int i = 0; i < barvaldictlist.Count; i++)
                        {
                            // A value set without PrintQty keeps 0. Convert.ToDecimal throws on
                            // text that is not a number, for example an empty PrintQty taken from
                            // the data.
                            decimal printQty = 0;
                            if (barvaldictlist[i].ContainsKey("PrintQty"))
                            {
                                printQty = Convert.ToDecimal(barvaldictlist[i]["PrintQty"]);
                            }
                            // Each call fills placeholders with one value set and returns the page
                            // state for the next set. With printQty 0, PreparePanel stops at the
                            // first matching placeholder, so that set adds nothing to the page.
                            bcData = PrintBarcodesRecursive(data1, bcData, barvaldictlist[i], noOfPanels, printername, printQty);
                        }

                        // After the last value set, a page that still has unfilled placeholders is
                        // pending. Its leftover controls are blanked and it is printed as the
                        // final page.
                        if (bcData.printXele != null && bcData.printXele.ToString().Contains("@@#"))
                        {
                            bcData = ReplaceValuesWithEmptyForLastPage(bcData.printXele.ToString());
                            PrintBarcodetoPrinter(bcData.printXele, printername, data1.LocalSave);
                        }

                        // For local saves, after this configuration's pages the user can open the
                        // folder the PDFs went to. The path matches the one built in
                        // PrintBarcodetoPrinter, and the folder is created if no file was written.
                        if(data1.LocalSave && MessageBox.Show("Are you sure, want to open saved folder?","Barcode Print Files",MessageBoxButton.YesNo,MessageBoxImage.Question)== MessageBoxResult.Yes)
                        {
                            string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "BarcodePrintFiles";
                            DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                            if (!directoryInfo.Exists)
                            {
                                directoryInfo.Create();
                            }
                            System.Diagnostics.Process.Start("explorer.exe", directoryPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the current page with one value set, printing it and restarting from the clean
        /// layout each time the page becomes full, until printQty labels of this set are placed.
        /// Trace with a two-slot layout and printQty 3: the first pass fills both slots, prints,
        /// and 1 is left. The second pass, on a fresh layout, fills one slot, reports 1, leaves 0
        /// and returns the half-filled page for the next value set.
        /// </summary>
        private FinalBCData PrintBarcodesRecursive(FBarcodeConfigurationData data1, FinalBCData bcdata, Dictionary<string, string> barvaldict, int noOfPanels,
            string printerName, decimal printQty)
        {
            // A null page means the previous page was printed or none was started, so filling
            // begins from the configuration's original layout. Otherwise it continues on the
            // pending page text.
            if (bcdata.printXele== null)
            {
                bcdata = PreparePanel(data1.PRNXele, barvaldict, printQty);
            }
            else
            {
                bcdata = PreparePanel(bcdata.printXele.ToString(), barvaldict, printQty);
            }
            
            // When no placeholder is left, every panel is filled. The page prints now and is
            // cleared, so the next call starts again from the template.
            if (!bcdata.printXele.ToString().Contains("@@#"))
            {
                PrintBarcodetoPrinter(bcdata.printXele, printerName,data1.LocalSave);
                bcdata.printXele = null;               
            }
            // printedCountList is how many slots this pass filled for the last variable it
            // handled. Clamping at zero keeps a pass that filled more than was asked from leaving
            // a negative remainder.
            printQty -= bcdata.printedCountList;

            if(printQty < decimal.Zero)
            {
                printQty = decimal.Zero;
            }
            // Recursion stops when nothing is left to place or when a pass filled nothing, so a
            // layout without matching placeholders cannot loop forever. Each further page of this
            // set adds one stack frame.
            if (printQty > decimal.Zero && bcdata.printedCountList > 0)
            {
                bcdata = PrintBarcodesRecursive(data1, bcdata, barvaldict, noOfPanels, printerName, printQty);
            }
            return bcdata;
        }

        /// <summary>
        /// Parses the layout and replaces placeholders in the controls under Bands, Item2 and
        /// Controls with values from valuedict, allowing each variable at most breakQty occurrences
        /// per call. bclist counts, per variable, the occurrences already filled in this call. When
        /// a variable reaches breakQty, the loop over that control's pieces breaks and its
        /// placeholder is left for the next value set. printedCountList reports the count of the
        /// last variable handled, and the parsed element is returned with the filled text.
        /// </summary>
        private FinalBCData PreparePanel(string prnXEle, Dictionary<string, string> valuedict, decimal breakQty)
        {
            FinalBCData bcdata = new FinalBCData();
            List<BarcodePrintData> bclist = new List<BarcodePrintData>();
            // Text that is not well-formed XML makes XElement.Parse throw an XmlException, and
            // nothing on this path catches it.
            var prnXele = XElement.Parse(prnXEle);
            foreach (var prnele in prnXele.Elements())
            {
                // Only controls under root, Bands, Item2 and Controls are searched; placeholders
                // elsewhere in the layout are left as they are.
                if (prnele.Name.ToString().Equals("Bands"))
                {
                    foreach (var band in prnele.Elements())
                    {
                        if (band.Name.ToString().Equals("Item2"))
                        {
                            foreach (var item in band.Elements())
                            {
                                if (item.Name.ToString().Equals("Controls"))
                                {
                                    foreach (var ctrl in item.Elements())
                                    {
                                        // Only controls that have a Text attribute take part. A
                                        // ControlType of XRBarCode makes the filled value upper
                                        // case.
                                        if (ctrl.Attribute("Text") != null)
                                        {
                                            string ctrlType = string.Empty;
                                            if (ctrl.Attribute("ControlType") != null)
                                            {
                                                ctrlType = ctrl.Attribute("ControlType").Value;
                                            }

                                            var textValue = ctrl.Attribute("Text").Value;
                                            // Splitting "Lot @@#LotNo@@#" on the marker gives "Lot
                                            // ", "LotNo" and an empty string. Empty pieces are
                                            // skipped, and plain-text pieces fail both the key
                                            // lookup and the enclosed-replace test, so only LotNo
                                            // is substituted.
                                            var textArr = Regex.Split(textValue, "@@#");
                                            if (textArr != null && textArr.Count() > 0)
                                            {
                                                foreach (var item2 in textArr)
                                                {
                                                    if (!string.IsNullOrEmpty(item2))
                                                    {
                                                        string item2val = string.Empty;
                                                        if (valuedict.ContainsKey(item2))
                                                        {
                                                            item2val = valuedict[item2];

                                                            var data1 = bclist.Where(x => x.ColumnName.Equals(item2)).ToList();
                                                            // Example with breakQty 2 and three LotNo controls:
                                                            // the first two are filled, with counts 1 and 2. The
                                                            // third finds 2 already filled, records 2 and stops,
                                                            // keeping its placeholder.
                                                            if (data1.Count >= breakQty)
                                                            {
                                                                bcdata.printedCountList = data1.Count;
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                bclist.Add(new BarcodePrintData { ColumnName = item2 });
                                                                var data2 = bclist.Where(x => x.ColumnName.Equals(item2)).ToList();
                                                                if (data2 != null)
                                                                {
                                                                    bcdata.printedCountList = data2.Count;
                                                                }
                                                            }

                                                            
                                                        }
                                                        // A placeholder whose name is not in valuedict is
                                                        // replaced by an empty string, since item2val stays
                                                        // empty.
                                                        if (ctrlType.Equals("XRBarCode"))
                                                        {
                                                            item2val = item2val.ToUpper();
                                                        }
                                                        if (textValue.Contains("@@#" + item2 + "@@#"))
                                                        {
                                                            textValue = textValue.Replace("@@#" + item2 + "@@#", item2val).Trim();
                                                        }
                                                    }
                                                }
                                                // The attribute is written back only when it held a
                                                // placeholder, so plain-text controls keep their
                                                // exact original text and are not trimmed.
                                                if (ctrl.Attribute("Text").Value.Contains("@@#"))
                                                {
                                                    ctrl.Attribute("Text").Value = textValue;
                                                }
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            bcdata.printXele = prnXele;
            return bcdata;
        }

        /// <summary>
        /// Prepares the last, partly filled page. Every control whose text still contains a
        /// placeholder is emptied, and barcode controls among them are switched to XRLabel.
        /// Controls that were already filled keep their values.
        /// </summary>
        private FinalBCData ReplaceValuesWithEmptyForLastPage(string prnXEle)
        {
            FinalBCData bcdata = new FinalBCData();
            var prnXele = XElement.Parse(prnXEle);
            foreach (var prnele in prnXele.Elements())
            {
                if (prnele.Name.ToString().Equals("Bands"))
                {
                    foreach (var band in prnele.Elements())
                    {
                        if (band.Name.ToString().Equals("Item2"))
                        {
                            foreach (var item in band.Elements())
                            {
                                if (item.Name.ToString().Equals("Controls"))
                                {
                                    foreach (var ctrl in item.Elements())
                                    {
                                        if (ctrl.Attribute("Text") != null && ctrl.Attribute("Text").Value.Contains("@@#"))
                                        {
                                            ctrl.Attribute("Text").Value = string.Empty;
                                            string ctrlType = string.Empty;
                                            if (ctrl.Attribute("ControlType") != null)
                                            {
                                                ctrlType = ctrl.Attribute("ControlType").Value;
                                            }
                                            if (ctrlType.Equals("XRBarCode"))
                                            {
                                                // The XRBarCode match above implies the ControlType
                                                // attribute exists, so it can be rewritten here.
                                                ctrl.Attribute("ControlType").Value = "XRLabel";
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            bcdata.printXele = prnXele;
            return bcdata;
        }

        /// <summary>
        /// Builds one value set with a key for every layout variable, each starting empty.
        /// "barcodes", in any letter case, takes the given barcode name. Other names are looked up
        /// on the body row, then on the header, then in the grid cell. Keys keep their spelling
        /// from the layout.
        /// </summary>
        private Dictionary<string, string> PrepareValueDict(Dictionary<string, string> vardict, object headerObj, object obj, string barcodeName, object dgReport, int rowindex, int focusedRowIndex)
        {
            Dictionary<string, string> valueDict = new Dictionary<string, string>();
            if (vardict != null && vardict.Count() > 0)
            {
                for (int i = 0; i < vardict.Count(); i++)
                {
                    var ele = vardict.ElementAt(i);
                    valueDict.Add(ele.Key, string.Empty);
                    string value = string.Empty;
                    if (ele.Key.ToLower().Equals("barcodes"))
                    {
                        value = barcodeName;
                    }
                    else
                    {
                        value = GetVariablevalue(obj, ele.Key);
                        if (value == null || string.IsNullOrEmpty(value))
                        {
                            value = GetVariablevalue(headerObj, ele.Key);
                        }
                        if (value == null || string.IsNullOrEmpty(value))
                        {
                            if (dgReport != null)
                            {
                                if (dgReport is DevExpress.Xpf.Grid.GridControl gridControl)
                                {
                                    try
                                    {
                                        // rowindex is 1-based, so row 3 reads grid handle 2. A
                                        // focusedRowIndex of 5 makes every row read handle 4.
                                        int rowHandle = rowindex - 1;
                                        if (focusedRowIndex > 0)
                                        {
                                            rowHandle = focusedRowIndex - 1;
                                        }
                                        object valobj = gridControl.GetCellValue(rowHandle, ele.Key);
                                        // A cell whose text is "#Err" counts as no value. Any
                                        // exception from the grid is swallowed, and the value
                                        // stays empty.
                                        if (valobj != null && !valobj.ToString().Equals("#Err"))
                                        {
                                            value = valobj.ToString();
                                        }
                                    }
                                    catch (Exception e) { }
                                }
                            }
                        }
                    }

                    if (value != null)
                    {
                        valueDict[ele.Key] = value;
                    }
                }
            }
            return valueDict;
        }

        /// <summary>
        /// Fills every placeholder of a layout in one pass for a single label. Each name is looked
        /// up on the row, then the header, then the grid, and barcode controls always get the
        /// upper-cased barcodeName instead. It does not count occurrences as PreparePanel does, so
        /// every panel of a multi-panel layout gets the same label. It returns the filled element
        /// without printing it.
        /// </summary>
        private XElement PrintBarcode(string prnXEle, string printerName, object headerObj, 
            object obj, decimal vaidQty, string barcodeName, object dgReport, int rowindex, int focusedRowIndex)
        {
            var prnXele = XElement.Parse(prnXEle);
            foreach (var prnele in prnXele.Elements())
            {
                if (prnele.Name.ToString().Equals("Bands"))
                {
                    foreach (var band in prnele.Elements())
                    {
                        if (band.Name.ToString().Equals("Item2"))
                        {
                            foreach (var item in band.Elements())
                            {
                                if (item.Name.ToString().Equals("Controls"))
                                {
                                    foreach (var ctrl in item.Elements())
                                    {
                                        if (ctrl.Attribute("Text") != null)
                                        {
                                            string ctrlType = string.Empty;
                                            if (ctrl.Attribute("ControlType") != null)
                                            {
                                                ctrlType = ctrl.Attribute("ControlType").Value;
                                            }

                                            var textValue = ctrl.Attribute("Text").Value;
                                            var textArr = Regex.Split(textValue,"@@#");
                                            if (textArr != null && textArr.Count() > 0)
                                            {
                                                foreach(var item2 in textArr)
                                                {
                                                    if (!string.IsNullOrEmpty(item2))
                                                    {
                                                        string value = GetVariablevalue(obj, item2);
                                                        if (value == null || string.IsNullOrEmpty(value))
                                                        {
                                                            value = GetVariablevalue(headerObj, item2);
                                                        }
                                                        if (value == null || string.IsNullOrEmpty(value))
                                                        {
                                                            if (dgReport != null)
                                                            {
                                                                if (dgReport is DevExpress.Xpf.Grid.GridControl gridControl)
                                                                {
                                                                    try
                                                                    {
                                                                        int rowHandle = rowindex - 1;
                                                                        if(focusedRowIndex > 0)
                                                                        {
                                                                            rowHandle = focusedRowIndex - 1;
                                                                        }
                                                                        object valobj = gridControl.GetCellValue(rowHandle, item2);
                                                                        if (valobj != null && !valobj.ToString().Equals("#Err"))
                                                                        {
                                                                            value = valobj.ToString();
                                                                        }
                                                                    }
                                                                    catch (Exception e) { }
                                                                }
                                                            }
                                                        }
                                                        if (ctrlType.Equals("XRBarCode"))
                                                        {
                                                            // For barcode controls the looked-up value is
                                                            // overwritten, so barcodeName must not be null here.
                                                            value = barcodeName.ToUpper();
                                                        }
                                                        if (textValue.Contains("@@#" + item2 + "@@#"))
                                                        {
                                                            textValue = textValue.Replace("@@#" + item2 + "@@#", value).Trim();
                                                        }
                                                    }
                                                }
                                                // Written back even when nothing was replaced, which
                                                // leaves plain text unchanged.
                                                ctrl.Attribute("Text").Value = textValue;
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return prnXele;
        }

        /// <summary>
        /// Collects the distinct placeholder names of a layout, each mapped to an empty string. A
        /// piece of the split counts only if the text holds it between two markers, so "Exp
        /// @@#ExpDate@@#" yields ExpDate alone. The keys returned here drive PrepareValueDict.
        /// </summary>
        private Dictionary<string,string> GetVariablesPrintBarcode(string prnXEle)
        {
            Dictionary<string, string> variableDict = new Dictionary<string, string>();
            var prnXele = XElement.Parse(prnXEle);
            foreach (var prnele in prnXele.Elements())
            {
                if (prnele.Name.ToString().Equals("Bands"))
                {
                    foreach (var band in prnele.Elements())
                    {
                        if (band.Name.ToString().Equals("Item2"))
                        {
                            foreach (var item in band.Elements())
                            {
                                if (item.Name.ToString().Equals("Controls"))
                                {
                                    foreach (var ctrl in item.Elements())
                                    {
                                        if (ctrl.Attribute("Text") != null)
                                        {
                                            var textValue = ctrl.Attribute("Text").Value;
                                            var textArr = Regex.Split(textValue, "@@#");
                                            if (textArr != null && textArr.Count() > 0)
                                            {
                                                foreach (var item2 in textArr)
                                                {
                                                    if (!string.IsNullOrEmpty(item2))
                                                    {
                                                        if (!variableDict.ContainsKey(item2) && textValue.Contains("@@#" + item2 + "@@#"))
                                                        {
                                                            variableDict.Add(item2, string.Empty);
                                                        }
                                                    }
                                                }
                                                
                                            }

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return variableDict;
        }

        /// <summary>
        /// Loads the filled layout into a new XtraReport from its XML text. It then either prints
        /// on the named printer or, with localSave, exports a PDF under BarcodePrintFiles in the
        /// application folder. Exceptions from loading, printing or exporting are caught here and
        /// not reported.
        /// </summary>
        private void PrintBarcodetoPrinter(XElement printXele, string printerName, bool localSave)
        {
            try
            {
                XtraReport report = new XtraReport();
                // The layout is passed as UTF-8 bytes in a memory stream, which LoadLayoutFromXml
                // reads.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(printXele.ToString())))
                {
                    report.LoadLayoutFromXml(stream);
                }
                if (!localSave)
                {
                    report.Print(printerName);
                }
                else
                {
                    string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "BarcodePrintFiles";
                    DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
                    // The name is BarcodePrint, then day-month-year, then
                    // hour.minute.second.millisecond in brackets. None of the parts are
                    // zero-padded.
                    string fileName = "BarcodePrint" + DateTime.Now.Date.Day.ToString() + "-" +
                                    DateTime.Now.Date.Month.ToString() + "-" +
                                    DateTime.Now.Date.Year.ToString() + "(" +
                                    DateTime.Now.Hour.ToString() + "." +
                                    DateTime.Now.Minute.ToString() + "." +
                                    DateTime.Now.Second.ToString() + "." +
                                    DateTime.Now.Millisecond.ToString() + ").pdf";
                    if (!directoryInfo.Exists)
                    {
                        directoryInfo.Create();
                    }
                    string dynFilePath = System.IO.Path.Combine(directoryPath, fileName);
                    // Each page becomes its own PDF; the folder is created on first use.
                    report.ExportToPdf(dynFilePath);
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Reads every configuration from both tables in one union query ordered by EntityId.
        /// BarcodeConfiguration rows bring a hex-encoded text template in PRNFile and blank XML
        /// fields. FIBarcodeConfig rows bring the XML layout from the PRN column, read as PRNXEle,
        /// with panel, printer and user, while QtyMode and PRNFile are blank. The out flag is set
        /// once any row has been read.
        /// </summary>
        private ObservableCollection<FBarcodeConfigurationData> GetBarcodeConfigurationListFromDB(out bool isConfigurationFileExists)
        {
            isConfigurationFileExists = false;
            ObservableCollection<FBarcodeConfigurationData> data = new ObservableCollection<FBarcodeConfigurationData>();
            GetDataBaseResultHelper _gdb = new GetDataBaseResultHelper();
            // Both halves of the union return the same eight column names, so their rows share one
            // table; literal blanks and 0 fill the columns a table does not have.
            string Qry = " select Name as Name,QtyMode as QtyMode,PRNFile as PRNFile,'' as PRNXEle, EntityId as EntityId,''as Panel,'' as Printer,0 as UserId\r\n" +
                         "from dbo.BarcodeConfiguration \r\n" +
                         "union All\r\n" +
                         "select Name as Name,'' as QtyMode,'' as PRNFile,PRN as PRNXEle, EntityId as EntityId,Panel as Panel,Printer as Printer,UserId as UserId  \r\n"+
                         "from dbo.FIBarcodeConfig\r\n"+
                         "Order by EntityId";
            // A null result or an empty table gives an empty collection and leaves the flag false.
            DataTable result = _gdb.GetDataTableByQuery(Qry);
            if (result != null && result.Rows.Count > 0)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    isConfigurationFileExists = true;
                    FBarcodeConfigurationData barData = new FBarcodeConfigurationData();
                    barData.Name = result.Rows[i]["Name"].ToString();
                    barData.QtyMode = result.Rows[i]["QtyMode"].ToString();
                    // PRNFile holds the template as hex text. A blank value gives an empty byte
                    // array and so an empty PRN, which is what FIBarcodeConfig rows get.
                    // Odd-length or non-hex text gives null and leaves PRN unset.
                    byte[] prnBytes = GetImageResultOfMember(result.Rows[i]["PRNFile"]);
                    if (prnBytes != null)
                    {
                        barData.PRN = Encoding.UTF8.GetString(prnBytes);
                    }
                    // Every column tested here is in the select list, so these checks always pass
                    // for this query.
                    if (result.Columns.Contains("PRNXEle"))
                    {
                        barData.PRNXele = result.Rows[i]["PRNXEle"].ToString();
                    }
                    if (result.Columns.Contains("Panel"))
                    {
                        barData.Panel = result.Rows[i]["Panel"].ToString();
                    }
                    if (result.Columns.Contains("Printer"))
                    {
                        barData.Printer = result.Rows[i]["Printer"].ToString();
                    }
                    if (result.Columns.Contains("UserId"))
                    {
                        // A null UserId reads as an empty string, which Convert.ToInt64 rejects
                        // with an exception.
                        barData.UserId = Convert.ToInt64(result.Rows[i]["UserId"].ToString());
                    }
                    // Rows with no panel text, every BarcodeConfiguration row included, default to
                    // One-Panel.
                    if(barData.Panel == string.Empty)
                    {
                        barData.Panel = "One-Panel";
                    }
                    data.Add(barData);
                }
            }
            return data;
        }

        /// <summary>
        /// Decodes hex text two characters per byte, so "0A1F" gives the bytes 0x0A and 0x1F. A
        /// value containing a backslash, a null value, and text whose parsing throws all return
        /// null.
        /// </summary>
        private byte[] GetImageResultOfMember(object value)
        {
            try
            {
                if (value != null && (!value.ToString().Contains("\\")))
                {
                    int NumberChars = value.ToString().Length;
                    byte[] bytes = new byte[NumberChars / 2];
                    for (int i = 0; i < NumberChars; i += 2)
                        bytes[i / 2] = Convert.ToByte(value.ToString().Substring(i, 2), 16);
                    return bytes;
                }
            }
            catch (Exception e) { }
            return null;
        }

        /// <summary>
        /// The single lookup used by the substitution code. It returns the formatted text of the
        /// value, or an empty string when the name is not found; data must not be null.
        /// </summary>
        private string GetVariablevalue(object data, string variableName)
        {
            string value = string.Empty;
            value = GetBodyValueInDict(data, variableName);
            return value;
        }

        /// <summary>
        /// Looks the name up when Obj is itself a dictionary, not an object with dictionary
        /// properties. FTransValuesData entries give their formatted TValue, plain object entries
        /// their formatted value, and anything else an empty string.
        /// </summary>
        private string GetPropertyValue(object Obj, string variableName)
        {
            string value = string.Empty;

            Dictionary<string, FTransValuesData> tdtdict = null;
            tdtdict = Obj as Dictionary<string, FTransValuesData>;
            if (tdtdict != null)
            {
                if (tdtdict.ContainsKey(variableName) && tdtdict[variableName] != null)
                {
                    FTransValuesData ftvd = tdtdict[variableName];
                    if (ftvd != null && ftvd.TValue != null)
                    {
                        value = GetValueOfDict(ftvd.TValue);
                    }
                }
            }
            else if (Obj is Dictionary<string, object>)
            {
                Dictionary<string, object> bodyValues = Obj as Dictionary<string, object>;
                if (bodyValues != null && bodyValues.Count() > 0)
                {
                    if (bodyValues.ContainsKey(variableName) && bodyValues[variableName] != null)
                    {
                        return GetValueOfDict(bodyValues[variableName]);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Turns a stored value into label text by its runtime type name. CommonMstData gives its
        /// Name, a decimal gives text in the user's preferred numeric format with zero shown as
        /// empty, a DateTime gives its short date, and anything else its ToString. obj must not be
        /// null, since GetType is called on it.
        /// </summary>
        private string GetValueOfDict(object obj)
        {
            string value = string.Empty;
            var type = obj.GetType();
            // Types are matched by their simple name. A boxed nullable decimal is a plain Decimal
            // at run time, so it takes the decimal branch.
            if (type.Name == "CommonMstData")
            {
                CommonMstData common = obj as CommonMstData;
                if (common != null)
                {
                    value = common.Name;
                }
                return value;
            }
            else if (type.Name == "Decimal")
            {
                decimal result = new decimal();
                if (decimal.TryParse(obj.ToString(), out result))
                {
                    // The format string is requested for the session's rate decimal places, so
                    // every decimal, quantities included, is shown at that precision.
                    var preferNumFormatString = new VoucherDataHelper().GetUserPreferedNumericFormatString(LoginUserSessionForDataLib._rateDecimalPlaces);
                    // Zero comes out blank. ConvertDecimaltoIntbyUsingStringvalue turns that blank
                    // back into "0", and the quantity parsers read it as 0.
                    if (result == 0)
                        return string.Empty;
                    return result.ToString(preferNumFormatString);
                }
            }
            else if (type.Name == "DateTime")
            {
                DateTime date = (DateTime)obj;
                // Only the date part is used, formatted with the current culture's short date
                // pattern.
                return date.Date.ToShortDateString();
            }
            else
            {
                // Strings, integers and other types use their plain ToString, so a long trans type
                // id becomes its digits for long.TryParse in the callers.
                return obj.ToString();
            }
            return value;
        }

        /// <summary>
        /// Asks for the number of prints, the panel layout and whether manual barcodes print too.
        /// It then asks for a printer and hands everything to CreateandPrintPRNFileForRMA.
        /// Cancelling either dialog, or typing text that is not a number, prints nothing and
        /// returns false.
        /// </summary>
        private bool PRNFileGeneratingProcessForRMA(List<FBarcodeConfigurationData> configurationDataList, object headerObj, IEnumerable<object> bodyObj, object dgReport, int focusedRowIndex)
        {
            bool isPrinted = false;
            FNoOfPrintsWindowNew nOofPrintsWin = new FNoOfPrintsWindowNew();
            BarcodeCustomWindow cw = new BarcodeCustomWindow(nOofPrintsWin, "Ok", "Cancel", "No Of Prints");
            nOofPrintsWin.txtNoOfPrints.SelectAll();
            nOofPrintsWin.txtNoOfPrints.Focus();
            cw.Height = 50;
            cw.Width = 100;
            // cw.ShowDialog blocks; OKClicked is read afterwards to tell Ok from Cancel.
            cw.ShowDialog();
            if (cw.OKClicked)
            {
                int barcodePanelTypeId = 0;
                // The selected item's Id picks the layout, as CreateandPrintPRNFileForRMA maps it:
                // 0 is one label per file, and 1, 2 and 3 are two, three and four panels per page.
                // With nothing selected the id stays 0.
                var selectedBarPanel = nOofPrintsWin.comboBarcodePanel.SelectedItem as MstTypeAccountsData;
                if (selectedBarPanel != null)
                {
                    barcodePanelTypeId = selectedBarPanel.Id;
                }

                decimal noOfPrints = 0;
                if (Decimal.TryParse(nOofPrintsWin.txtNoOfPrints.Text.ToString(), out noOfPrints))
                {
                    if (noOfPrints > 0)
                    {
                        System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                        printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

                        System.Windows.Forms.DialogResult result = printDialog.ShowDialog();
                        if (System.Windows.Forms.DialogResult.OK == result)
                        {
                            isPrinted = CreateandPrintPRNFileForRMA(configurationDataList, printDialog.PrinterSettings.PrinterName, headerObj, bodyObj, noOfPrints, nOofPrintsWin.isChecked, barcodePanelTypeId, dgReport, focusedRowIndex);
                        }
                    }
                    else
                    {
                        // A count of zero or below opens the same dialogs again through a
                        // recursive call. That call's result is not passed on, so this call
                        // returns false.
                        PRNFileGeneratingProcessForRMA(configurationDataList, headerObj, bodyObj, dgReport, focusedRowIndex);
                    }
                }
            }
            return isPrinted;
        }

        /// <summary>
        /// Prints text-template labels for every configuration and body row. For each configuration
        /// it finds the quantity variable name, sums that quantity over all rows as totalQty, and
        /// sends each eligible row either to the single-label printer or to a multi-panel builder.
        /// rNo is the slot on the current page, totalRows the labels placed so far, and fileName
        /// the pending page file; they pass through the builders' out parameters and return values,
        /// so one page may hold labels from consecutive rows. Any exception shows its message and
        /// ends the run, skipping the remaining configurations.
        /// </summary>
        private bool CreateandPrintPRNFileForRMA(List<FBarcodeConfigurationData> configurationDataList, string printerName, object headerObj, IEnumerable<object> bodyObj, decimal noOfPrints, bool isManualBarcodeAlsoPrint, int barcodePanelTypeId, object dgReport, int focusedRowIndex)
        {
            bool isPrinted = false;
            try
            {
                foreach (var configurationData in configurationDataList)
                {
                    string fileName = string.Empty;
                    int rNo = 0;
                    int totalRows = 0;
                    // Each configuration may name its own quantity variable, so both the per-row
                    // quantity and totalQty depend on the template.
                    string qtyVariableName = GetQtyVariableName(configurationData.PRN);
                    // totalQty adds up the quantity of every row, whatever its trans type and
                    // whether the row is skipped below. The builders compare totalRows with this
                    // sum to recognise the last label.
                    decimal totalQty = GetTotalQty(bodyObj, qtyVariableName);
                    int Rrow = 0;
                    foreach (var obj in bodyObj)
                    {
                        Rrow++;
                        if (obj != null)
                        {
                            // isUnique is 1 only for Purchase rows. It decides whether Qty markers
                            // print the print count alone and, in the multi-panel builders,
                            // whether a single barcode is repeated once per unit.
                            int isUnique = 1;
                            long transTypeValue = 0;
                            // A missing or non-numeric TransType parses as 0, which is not
                            // Purchase, so such a row counts as not unique.
                            long.TryParse(GetBodyValueInDict(obj, FCols.TransType.ToString()), out transTypeValue);
                            if (transTypeValue != Convert.ToInt64(MstIdsEnum.Purchase))
                            {
                                isUnique = 0;
                            }
                            decimal bodyQty = 0;
                            Decimal.TryParse(GetBodyValueInDict(obj, qtyVariableName), out bodyQty);
                            // Rows with no positive quantity produce no label.
                            if (bodyQty > decimal.Zero)
                            {
                                // When manual barcodes also print, every row is used; otherwise
                                // rows with the Repair trans type are left out.
                                if (isManualBarcodeAlsoPrint)
                                {
                                    if (barcodePanelTypeId.Equals(1))
                                    {
                                        fileName = GeneratePRNFileForRMADoublePanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                    }
                                    else if (barcodePanelTypeId.Equals(2))
                                    {
                                        fileName = GeneratePRNFileForTriplePanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                    }
                                    else if (barcodePanelTypeId.Equals(3))
                                    {
                                        fileName = GeneratePRNFileForFourPanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                    }
                                    else if (barcodePanelTypeId.Equals(0))
                                    {
                                        // Single-label printing sends each barcode's file at once
                                        // and does not touch rNo, totalRows or fileName.
                                        GeneratePRNFileForRMA(configurationData, printerName, headerObj, obj, noOfPrints, isUnique, Rrow, dgReport, focusedRowIndex);
                                    }
                                }
                                else
                                {
                                    if (!transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Repair)))
                                    {
                                        if (barcodePanelTypeId.Equals(1))
                                        {
                                            fileName = GeneratePRNFileForRMADoublePanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                        }
                                        else if (barcodePanelTypeId.Equals(2))
                                        {
                                            fileName = GeneratePRNFileForTriplePanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                        }
                                        else if (barcodePanelTypeId.Equals(3))
                                        {
                                            fileName = GeneratePRNFileForFourPanel(rNo, totalRows, configurationData, printerName, headerObj, obj, noOfPrints, isUnique, totalQty, fileName, out rNo, out totalRows, Rrow, dgReport, focusedRowIndex);
                                        }
                                        else if (barcodePanelTypeId.Equals(0))
                                        {
                                            GeneratePRNFileForRMA(configurationData, printerName, headerObj, obj, noOfPrints, isUnique, Rrow, dgReport, focusedRowIndex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A page still pending after the last row has unfilled slots, so its remaining
                    // panel markers are blanked and it is printed. The totalRows check skips pages
                    // the builders already flushed when the last label matched totalQty. Example
                    // with two panels and three labels in total: page one prints at label 2, label
                    // 3 opens page two and is flushed at once, and since totalRows equals totalQty
                    // nothing prints twice.
                    if (!string.IsNullOrEmpty(fileName) && totalRows != totalQty)
                    {
                        string lastFileContent = ReadTheTextFileForDoublePanelOddNumber(configurationData, fileName, Rrow, dgReport, focusedRowIndex);
                        CreateFileWithGivenString(fileName, lastFileContent);
                        RawFilePrint.SendFileToPrinter(printerName, fileName);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return isPrinted;
        }

        /// <summary>
        /// Adds up the parsed value of member over all items; blank or non-numeric values count as
        /// 0, so 2, blank and 1.5 give 3.5. Items must not be null, since GetBodyValueInDict calls
        /// GetType on them.
        /// </summary>
        private decimal GetTotalQty(IEnumerable<object> objlist, string member)
        {
            decimal totalQty = 0;
            foreach (var obj in objlist)
            {
                decimal qty = 0;
                decimal.TryParse(GetBodyValueInDict(obj, member), out qty);
                totalQty = totalQty + qty;
            }
            return totalQty;
        }

        /// <summary>
        /// Finds member in the first dictionary property of obj that holds it, or in obj itself
        /// when obj is a Dictionary&lt;string, object&gt;. FTransValuesData entries return their
        /// raw TValue, so callers can test its type, for example for a CommonMstData or a barcode
        /// list; plain dictionary entries return formatted text. Returns null when nothing matches.
        /// </summary>
        private object GetObjValue(object obj, string member)
        {
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (property != null)
                {
                    Type type = property.PropertyType;
                    if (type != null)
                    {
                        // Only properties whose type name contains Dictionary are read. The else
                        // branch runs for every other property and checks whether obj itself is a
                        // Dictionary<string, object>, so a plain dictionary passed as the row is
                        // found through its own non-dictionary properties such as Count.
                        if (type.Name.Contains("Dictionary"))
                        {
                            if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, FTransValuesData>)
                            {
                                Dictionary<string, FTransValuesData> bodyValues = (Dictionary<string, FTransValuesData>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        FTransValuesData data = bodyValues[member];
                                        if (data != null && data.TValue != null)
                                        {
                                            return data.TValue;
                                        }
                                    }
                                }
                            }
                            else if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, object>)
                            {
                                Dictionary<string, object> bodyValues = (Dictionary<string, object>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        return GetValueOfDict(bodyValues[member]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Dictionary<string, object> bodyValues = obj as Dictionary<string, object>;
                            if (bodyValues != null && bodyValues.Count() > 0)
                            {
                                if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                {
                                    return GetValueOfDict(bodyValues[member]);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as GetObjValue, except when obj is itself a Dictionary&lt;string,
        /// object&gt;. There a present OneANDTwoDBarcode key returns its formatted value, or null
        /// when that value is null. A missing key falls back to the DetailedBarcodes_Barcode entry.
        /// </summary>
        private object GetObjValueForBarcode(object obj, string member)
        {
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (property != null)
                {
                    Type type = property.PropertyType;
                    if (type != null)
                    {
                        if (type.Name.Contains("Dictionary"))
                        {
                            if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, FTransValuesData>)
                            {
                                Dictionary<string, FTransValuesData> bodyValues = (Dictionary<string, FTransValuesData>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        FTransValuesData data = bodyValues[member];
                                        if (data != null && data.TValue != null)
                                        {
                                            return data.TValue;
                                        }
                                    }
                                }
                            }
                            else if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, object>)
                            {
                                Dictionary<string, object> bodyValues = (Dictionary<string, object>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        return GetValueOfDict(bodyValues[member]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            Dictionary<string, object> bodyValues = obj as Dictionary<string, object>;
                            if (bodyValues != null && bodyValues.Count() > 0)
                            {
                                if (member.Equals(FCols.OneANDTwoDBarcode.ToString()))
                                {
                                    if (bodyValues.ContainsKey(FCols.OneANDTwoDBarcode.ToString()))
                                    {
                                        if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                        {
                                            return GetValueOfDict(bodyValues[member]);
                                        }
                                        // continue moves on to the next property, which repeats
                                        // the same test, so a null entry ends in null and never
                                        // reaches the DetailedBarcodes_Barcode fallback.
                                        continue;
                                    }
                                }

                                if (bodyValues.ContainsKey("DetailedBarcodes_Barcode") && bodyValues["DetailedBarcodes_Barcode"] != null)
                                {
                                    return GetValueOfDict(bodyValues["DetailedBarcodes_Barcode"]);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Same search as GetObjValue, but it always returns text: FTransValuesData values are
        /// formatted too, and a missing name gives an empty string. obj must not be null.
        /// </summary>
        private string GetBodyValueInDict(object obj, string member)
        {
            string value = string.Empty;
            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (property != null)
                {
                    Type type = property.PropertyType;
                    if (type != null)
                    {
                        if (type.Name.Contains("Dictionary"))
                        {
                            if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, FTransValuesData>)
                            {
                                Dictionary<string, FTransValuesData> bodyValues = (Dictionary<string, FTransValuesData>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        FTransValuesData data = bodyValues[member];
                                        if (data != null && data.TValue != null)
                                        {
                                            return GetValueOfDict(data.TValue);
                                        }
                                    }
                                }
                            }
                            else if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, object>)
                            {
                                Dictionary<string, object> bodyValues = (Dictionary<string, object>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);
                                if (bodyValues != null && bodyValues.Count() > 0)
                                {
                                    if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                    {
                                        return GetValueOfDict(bodyValues[member]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached for non-dictionary properties; this is where a plain
                            // Dictionary<string, object> row is looked up directly.
                            Dictionary<string, object> bodyValues = obj as Dictionary<string, object>;
                            if (bodyValues != null && bodyValues.Count() > 0)
                            {
                                if (bodyValues.ContainsKey(member) && bodyValues[member] != null)
                                {
                                    return GetValueOfDict(bodyValues[member]);
                                }
                            }
                        }
                    }
                }
            }
            return value;
        }


        /// <summary>
        /// Single-label path for one row. A StockGroup or StockItem row prints one file, whose
        /// serial is the item type's Code for StockItem rows and empty for StockGroup rows. Any
        /// other row prints one file per barcode from GetBarcodeList, so a row without barcodes
        /// prints nothing.
        /// </summary>
        private bool GeneratePRNFileForRMA(FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int isUnique, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            bool isPrinted = false;
            long transTypeValue = 0;
            long.TryParse(GetBodyValueInDict(obj, FCols.TransType.ToString()), out transTypeValue);
            CommonMstData itemtype = GetObjValue(obj, FCols.ItemType.ToString()) as CommonMstData;

            // StockGroup and StockItem rows print one label without a barcode lookup; every other
            // trans type prints one label per barcode.
            if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup)) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockItem)))
            {
                string serialNo = string.Empty;
                if (!transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup)))
                {
                    if (itemtype != null)
                    {
                        serialNo = itemtype.Code;
                    }
                }
                else
                {
                    var bodyChildMember = (CommonMstData)obj.GetType().GetProperty("Unit").GetValue(obj, null);
                    if (bodyChildMember != null)
                    {
                        var ownSubUniqueNo = bodyChildMember.Id;
                    }
                }
                PRNFileGenerationForRMA(confData, headerObj, obj, serialNo, printerName, noOfPrints, isUnique, bodyRNo, 1, dgReport, focusedRowIndex);
            }
            else
            {
                var barlist = GetBarcodeList(obj);
                if (barlist != null && barlist.Count > 0)
                {
                    int rmarNo = 0;
                    foreach (var data in barlist)
                    {
                        // rmarNo numbers this row's barcodes from 1 so each label file gets a
                        // different name part.
                        rmarNo++;
                        PRNFileGenerationForRMA(confData, headerObj, obj, data.Name, printerName, noOfPrints, isUnique, bodyRNo, rmarNo, dgReport, focusedRowIndex);
                    }
                }
            }

            return isPrinted;
        }

        /// <summary>
        /// Returns the row's barcodes. A List&lt;CommonMstData&gt; stored under Barcodes is
        /// returned as it is, the same list object. Otherwise the OneANDTwoDBarcode text is split
        /// on commas into entries with Id 0, so "A1,,B2" gives A1 and B2. No barcode text gives an
        /// empty list, never null.
        /// </summary>
        public List<CommonMstData> GetBarcodeList(object rowData)
        {
            object barcodeObj = GetObjValue(rowData, FCols.Barcodes.ToString());
            if (barcodeObj != null && barcodeObj is List<CommonMstData>)
            {
                return barcodeObj as List<CommonMstData>;
            }
            else
            {
                List<CommonMstData> barList = new List<CommonMstData>();
                object barcodeStr = GetObjValueForBarcode(rowData, FCols.OneANDTwoDBarcode.ToString());
                string barStrs = string.Empty;
                if (barcodeStr != null)
                {
                    barStrs = barcodeStr.ToString();
                }
                if (!string.IsNullOrEmpty(barStrs))
                {
                    string[] barStrArr = barStrs.Split(new Char[] { ',' });
                    if (barStrArr.Count() > 0)
                    {
                        for (int i = 0; i < barStrArr.Count(); i++)
                        {
                            if (!string.IsNullOrEmpty(barStrArr[i]))
                            {
                                CommonMstData bar = new CommonMstData(0, barStrArr[i]);
                                barList.Add(bar);
                            }
                        }
                    }
                    return barList;

                }
                else
                {
                    return new List<CommonMstData>();
                }


            }
        }

        /// <summary>
        /// Builds one label from the template, writes it to a new file named from the body row and
        /// barcode numbers, and sends it to the printer, returning the print call's result.
        /// </summary>
        private bool PRNFileGenerationForRMA(FBarcodeConfigurationData confData, object headerObj, object obj, string serialNo, string printerName, decimal noOfPrints, int isUnique, int bodyRNo, int rmaRNo, object dgReport, int focusedRowIndex)
        {
            bool isPrinted = false;

            string content = ReadTheTextFileForRMA(headerObj, obj, serialNo, noOfPrints, confData, isUnique, dgReport, bodyRNo, focusedRowIndex);
            // Row 2, barcode 3 gives a file name starting BarcodePRNFile23, followed by the
            // timestamp.
            var filePathWithName = GetFileNameWithPath(bodyRNo, rmaRNo);
            CreateFileWithGivenString(filePathWithName, content);
            isPrinted = RawFilePrint.SendFileToPrinter(printerName, filePathWithName);
            return isPrinted;
        }

        private string ReadTheTextFileForRMA(object headerObj, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, int isUnique, object dgReport, int bodyRNo, int focusedRowIndex)
        {
            StringReader configurationReader = new StringReader(configurationData.PRN);
            string readedLine = string.Empty;
            using (configurationReader)
            {
                string line;
                while ((line = configurationReader.ReadLine()) != null)
                {
                    // Each replacement works on the line as the previous one left it; for example
                    // "Item: @@ItemName$$" with ItemName Bolt becomes "Item: Bolt".
                    if (line.Contains("@@"))
                    {
                        line = ReplaceTheGivenVariableDataForRMA("@@", data, serialNo, noOfPrints, configurationData, line, isUnique, dgReport, bodyRNo, focusedRowIndex);
                    }
                    if (line.Contains("@##@"))
                    {
                        line = ReplaceTheGivenVariableDataForRMA("@##@", headerObj, serialNo, noOfPrints, configurationData, line, isUnique, dgReport, bodyRNo, focusedRowIndex);
                    }
                    if (line.Contains("$@#"))
                    {
                        line = ReplaceTheQtyVariableDataForRMA("$@#", data, serialNo, noOfPrints, configurationData, line, isUnique);
                    }
                    if (line.Contains("$@1#"))
                    {
                        line = ReplaceTheDicimalVariableDataForRMA("$@1#", data, serialNo, noOfPrints, configurationData, line, isUnique);
                    }
                    if (line.Contains("@1@"))
                    {
                        // Dates for "@1@" markers come from the header object, not from the row.
                        line = ReplaceTheDateVariableData("@1@", "@1F@", headerObj, line);
                    }
                    if (line.Contains("$1@"))
                    {
                        line = ReplaceExpiryDateTheVariableData("$1@", data, configurationData, line, noOfPrints, "$1#", "#1$");
                    }
                    readedLine = readedLine + line + "\r\n";
                }
            }
            configurationReader.Close();
            return readedLine;
        }

        public string ReplaceExpiryDateTheVariableData(string str, object data, FBarcodeConfigurationData configurationData,
         string line, decimal noOfPrints, string lblconststr, string lblconstrRev)
        {
            string replacedString = string.Empty;
            string formatstr = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 
                string value = string.Empty;
                value = GetVariablevalue(data, columnName);

                if (line.Contains("@1F@"))
                {
                    formatstr = line.Substring(line.IndexOf("@1F@") + "@1F@".Length).Remove(line.Substring(line.IndexOf("@1F@") + "@1F@".Length).IndexOf("$$"));
                    value = CheckExpiryDate(value, formatstr);
                    replacedString = line.Replace((str + columnName + "$$" + "@1F@" + formatstr + "$$"), value);
                }
                else
                {
                    value = CheckExpiryDate(value, formatstr);
                    replacedString = line.Replace((str + columnName + "$$"), value);
                }

                replacedString = ClearLable(value, replacedString, lblconststr, lblconstrRev);

                if (replacedString.Contains(str))
                {
                    // Each call replaces every identical marker; the recursion handles markers for
                    // other column names on the same line.
                    replacedString = ReplaceExpiryDateTheVariableData(str, data, configurationData, replacedString, noOfPrints, lblconststr, lblconstrRev);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        public string ReplaceTheDateVariableData(string str, string formatStr, object data, string line)
        {
            string replacedString = string.Empty;
            string formatstr = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 
                string value = string.Empty;
                value = GetVariablevalue(data, columnName);
                if (line.Contains(formatStr))
                {
                    formatstr = line.Substring(line.IndexOf(formatStr) + formatStr.Length).Remove(line.Substring(line.IndexOf(formatStr) + formatStr.Length).IndexOf("$$"));
                    value = CheckExpiryDate(value, formatstr);
                    replacedString = line.Replace((formatStr + formatstr + "$$"), string.Empty);
                    replacedString = replacedString.Replace((str + columnName + "$$"), value);
                }
                else
                {
                    value = CheckExpiryDate(value, formatstr);
                    replacedString = line.Replace((str + columnName + "$$"), value);
                }

                // The recursion handles a second date marker for another column on the same line.
                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheDateVariableData(str, formatStr, data, replacedString);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        /// <summary>
        /// Parses value with the current culture and formats it with format. It falls back to
        /// dd-MM-yyyy when no format is given or the format string is rejected. A result equal to
        /// the fixed string compared below becomes an empty string, and empty input is returned
        /// unchanged.
        /// </summary>
        private string CheckExpiryDate(string value, string format)
        {
            string returnValue = string.Empty;

            bool isTrue = false;

            if (!string.IsNullOrEmpty(value))
            {
                DateTime result;
                isTrue = DateTime.TryParse(value, out result);
                if (!string.IsNullOrEmpty(format) & isTrue)
                {
                    try
                    {
                        returnValue = result.ToString(format);
                    }
                    catch
                    {
                        // A format that DateTime.ToString rejects with a FormatException falls
                        // back to dd-MM-yyyy.
                        returnValue = result.ToString("dd-MM-yyyy");
                    }
                }
                else
                {
                    returnValue = result.ToString("dd-MM-yyyy");
                }
                if (returnValue == "01-01-1800")
                {
                    return string.Empty;
                }
                return returnValue;
            }
            return value;
        }

        /// <summary>
        /// Overload taking BarcodeConfigurationData, with the same logic as the overload taking
        /// FBarcodeConfigurationData further down, which ReadTheTextFileForMultiPanel calls.
        /// configurationData is only passed on to the recursive call, and no exception is caught
        /// here.
        /// </summary>
        public string ReplaceTheExpiryDateVariableDataForRMAMultiplePanel(string str, object data, string serialNo,
            decimal noOfPrints, BarcodeConfigurationData configurationData, string line,
            string lblconststr, string lblconstrRev)
        {
            string replacedString = string.Empty;
            string formatstr = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
            //This value will get from column from data object 
            string value = string.Empty;
            value = GetVariablevalue(data, columnName);
            if (line.Contains("@1F@"))
            {
                formatstr = line.Substring(line.IndexOf("@1F@") + "@1F@".Length).Remove(line.Substring(line.IndexOf("@1F@") + "@1F@".Length).IndexOf("$$"));
                value = CheckExpiryDate(value, formatstr);
                replacedString = line.Replace((str + columnName + "$$" + "@1F@" + formatstr + "$$"), value);
            }
            else
            {
                value = CheckExpiryDate(value, formatstr);
                replacedString = line.Replace((str + columnName + "$$"), value);
            }

            replacedString = ClearLable(value, replacedString, lblconststr, lblconstrRev);


            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheExpiryDateVariableDataForRMAMultiplePanel(str, data, serialNo,
                     noOfPrints, configurationData, replacedString, lblconststr, lblconstrRev);
            }
            return replacedString;
        }

        /// <summary>
        /// Rounds decimal text to a whole number: blank gives "0", "2.6" gives "3" and "2.5" gives
        /// "2", because Convert.ToInt32 rounds halves to the even neighbour. Non-numeric text
        /// throws a FormatException, and values outside the int range throw an OverflowException.
        /// </summary>
        private string ConvertDecimaltoIntbyUsingStringvalue(string value)
        {
            int returnValue = 0;
            if (!string.IsNullOrEmpty(value))
            {
                returnValue = Convert.ToInt32(Convert.ToDecimal(value));
            }
            return returnValue.ToString();
        }

        /// <summary>
        /// With QtyMode "Four", pads on the left with zeros to four characters, so "7" becomes
        /// "0007". Longer values, and any other mode, come back unchanged.
        /// </summary>
        private string GetFourDigitQty(string qtyMode, string value)
        {
            if (qtyMode == "Four")
            {
                if (value.Length < 4)
                {
                    for (int i = value.Length; i < 4; i++)
                    {
                        value = "0" + value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Replaces every "str name$$" on a line for the single-label path. SerialNo, Barcode and
        /// OneANDTwoDBarcode take serialNo. Qty takes the print count when isUnique is 1, otherwise
        /// row quantity times print count, rounded and optionally padded. Other names come from
        /// data, with the grid cell as fallback. Label text in "$1#...#1$" is then kept or removed
        /// by ClearLable, and the method repeats until no marker is left.
        /// </summary>
        private string ReplaceTheGivenVariableDataForRMA(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line, int isUnique, object dgReport, int bodyRNo, int focusedRowIndex )
        {
            string replacedString = string.Empty;
            try
            {
                // columnName is the text after the first marker up to the next $$, so "Code
                // @@ItemCode$$" gives ItemCode. Without a closing $$, IndexOf returns -1 and
                // Remove throws ArgumentOutOfRangeException, which the catch below shows,
                // returning an empty line.
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 

                string value = string.Empty;
                // These three names print the serial passed in, which is a barcode name or item
                // code, not a row value.
                if (columnName.Equals("SerialNo") || columnName.Equals("Barcode") || columnName.Equals(FCols.OneANDTwoDBarcode.ToString()))
                {
                    value = serialNo;
                }
                else if (columnName.Equals("Qty"))
                {
                    if (isUnique.Equals(1))
                    {
                        // Example: with isUnique 0, row Qty 2.5 and 2 prints give 5.0, then "5",
                        // then "0005" in Four mode; with isUnique 1 the same case gives "2", or
                        // "0002".
                        value = (1 * noOfPrints).ToString();
                    }
                    else
                    {
                        var val = GetVariablevalue(data, columnName);

                        if (!string.IsNullOrEmpty(val))
                        {
                            value = (Convert.ToDecimal(val) * noOfPrints).ToString();
                        }
                        
                    }
                    // A blank row quantity leaves value empty, which prints as "0".
                    value = ConvertDecimaltoIntbyUsingStringvalue(value);
                    value = GetFourDigitQty(configurationData.QtyMode, value);
                }
                else
                {
                    value = GetVariablevalue(data, columnName);
                }
                

                // The grid fallback also runs for the serial names when serialNo is empty, so an
                // empty serial can be filled from a grid column with that name.
                if (value == null || string.IsNullOrEmpty(value))
                {
                    if (dgReport != null)
                    {
                        if (dgReport is DevExpress.Xpf.Grid.GridControl gridControl)
                        {
                            try
                            {
                                int rowHandle = bodyRNo - 1;
                                if (focusedRowIndex > 0)
                                {
                                    rowHandle = focusedRowIndex - 1;
                                }
                                // The grid cell is read by the template's column name, so that
                                // name must match a grid column's field name.
                                object valobj = gridControl.GetCellValue(rowHandle, columnName);
                                if (valobj != null && !valobj.ToString().Equals("#Err"))
                                {
                                    value = valobj.ToString();
                                }
                            }
                            catch (Exception e) { }
                        }
                    }
                }

                // Replace changes every identical marker at once; markers for other names are
                // handled by the recursive call.
                replacedString = line.Replace((str + columnName + "$$"), value);
                replacedString = ClearLable(value, replacedString, "$1#", "#1$");

                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheGivenVariableDataForRMA(str, data, serialNo, noOfPrints, configurationData, replacedString, isUnique, dgReport, bodyRNo, focusedRowIndex);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        /// <summary>
        /// Replaces each "$@#name$$" with the label quantity: the print count for unique rows,
        /// otherwise the named row value times the print count. The result is rounded to a whole
        /// number and padded to four digits in Four mode, so row value 3 with 2 prints gives "6",
        /// or "0006".
        /// </summary>
        private string ReplaceTheQtyVariableDataForRMA(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line, int isUnique)
        {
            string replacedString = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));

                string value = string.Empty;
                if (isUnique.Equals(1))
                {
                    value = (1 * noOfPrints).ToString();
                }
                else
                {
                    var val = GetVariablevalue(data, columnName);

                    if (!string.IsNullOrEmpty(val))
                    {
                        value = (Convert.ToDecimal(val) * noOfPrints).ToString();
                    }
                }
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                value = GetFourDigitQty(configurationData.QtyMode, value);
                replacedString = line.Replace((str + columnName + "$$"), value);

                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheQtyVariableDataForRMA(str, data, serialNo, noOfPrints, configurationData, replacedString, isUnique);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        private string ReplaceTheDicimalVariableDataForRMA(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line, int isUnique)
        {
            string replacedString = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 

                string value = GetVariablevalue(data, columnName);
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                replacedString = line.Replace((str + columnName + "$$"), value);

                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheDicimalVariableDataForRMA(str, data, serialNo, noOfPrints, configurationData, replacedString, isUnique);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        /// <summary>
        /// Places this row's labels on two-slot pages, continuing from the slot and label counts
        /// left by earlier rows. StockGroup and StockItem rows place quantity labels, with the item
        /// type's Code as serial for StockGroup rows. Other rows place one label per barcode. A row
        /// that is not unique, or is Sales, Transfer or TransferIn, with exactly one barcode and a
        /// quantity other than 0 and 1, places that barcode quantity times. Returns the pending
        /// page file, or an empty string once a page has printed.
        /// </summary>
        private string GeneratePRNFileForRMADoublePanel(int rNoo, int totalRowss, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int isUnique, decimal totalQty, string fileName, out int rNo, out int totalRows, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            rNo = rNoo;
            totalRows = totalRowss;

            // The quantity name and value are read again for each row from this configuration's
            // template.
            string qtyVariableName = GetQtyVariableName(confData.PRN);
            string strQty = GetBodyValueInDict(obj, qtyVariableName);
            decimal qty = 0;
            Decimal.TryParse(strQty, out qty);

            long transTypeValue = 0;
            long.TryParse(GetBodyValueInDict(obj, FCols.TransType.ToString()), out transTypeValue);

            CommonMstData itemtype = GetObjValue(obj, FCols.ItemType.ToString()) as CommonMstData;
            if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup))
                || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockItem)))
            {
                string serialNo = string.Empty;
                if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup)) && itemtype != null)
                {
                    serialNo = itemtype.Code;
                }

                // A fractional quantity rounds up in this loop: 2.5 places three labels, for i
                // equal to 0, 1 and 2.
                for (int i = 0; i < qty; i++)
                {
                    totalRows = totalRows + 1;
                    rNo = rNo + 1;
                    fileName = ReplacePRNFileForRMADoublePanel(rNo, totalRows, totalQty, serialNo, fileName, confData, printerName,
                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                    // After slot 2 the page has been printed by ReplacePRNFileForRMADoublePanel,
                    // and resetting rNo starts the next page. Slots run 1, 2, 1, 2 across labels
                    // and rows.
                    if (rNo.Equals(2))
                    {
                        rNo = 0;
                    }
                }
            }
            else
            {
                // Other trans types take their labels from the barcode list; a row without
                // barcodes places nothing and leaves the counters as they were.
                var barlist = GetBarcodeList(obj);
                if (barlist != null && barlist.Count() > 0)
                {
                    if (isUnique.Equals(0) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Sales)) ||
                        transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Transfer)) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.TransferIn)))
                    {
                        // Example: a Sales row with quantity 3 and barcode B1 places B1 three
                        // times. A Purchase row, which is unique, with the same data falls through
                        // to one label per barcode, so B1 once.
                        if (qty != decimal.Zero && qty != barlist.Count && barlist.Count == 1)
                        {
                            foreach (var data in barlist)
                            {
                                for (int i = 0; i < qty; i++)
                                {
                                    totalRows = totalRows + 1;
                                    rNo = rNo + 1;
                                    fileName = ReplacePRNFileForRMADoublePanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                                    if (rNo.Equals(2))
                                    {
                                        rNo = 0;
                                    }
                                }
                            }
                            // Returning here skips the one-label-per-barcode loop below; the out
                            // counters already hold the updated values.
                            return fileName;
                        }
                    }

                    foreach (var data in barlist)
                    {
                        totalRows = totalRows + 1;
                        rNo = rNo + 1;
                        fileName = ReplacePRNFileForRMADoublePanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                            headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                        if (rNo.Equals(2))
                        {
                            rNo = 0;
                        }
                    }
                }
            }

            return fileName;
        }

        /// <summary>
        /// Handles one slot of a two-panel page; qty here is the total label count passed in as
        /// totalQty. Slot 1 fills the template's first-panel markers into a new file; if this is
        /// the last label and qty is odd, the second panel is blanked and the page prints at once.
        /// Slot 2 reads that file back, fills the second-panel markers, prints it and returns an
        /// empty file name.
        /// </summary>
        private string ReplacePRNFileForRMADoublePanel(int rNo, int totalRows, decimal qty, string serialNo, string fileName, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            if (rNo.Equals(1))
            {
                string content = ReadTheTextFileForRMASinglePanel(headerObj, obj, serialNo, noOfPrints, confData, bodyRNo, dgReport, focusedRowIndex);
                // Every page file is named with the numbers 1 and 1, so only the timestamp in
                // GetFileNameWithPath tells one page's file from the next.
                fileName = GetFileNameWithPath(1, 1);
                CreateFileWithGivenString(fileName, content);
                // qty % 2 != 0 together with totalRows == qty marks a single label on an odd final
                // page.
                if (qty % 2 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);

                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(2))
            {
                // The second-panel marker set: "@$" row values, "@##$" header values, "@#" and
                // "#@" around fixed panel text, "$2@" expiry dates, "$2#" and "#2$" around label
                // text, "$@2#" whole numbers, and "@2@" header dates with "@2F@" formats.
                string content = ReadTheTextFileForMultiPanel("@$", "@##$", "@#",
                    "#@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$2@", "$2#", "#2$", "$@2#", "@2@", "@2F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, content);
                RawFilePrint.SendFileToPrinter(printerName, fileName);
                fileName = string.Empty;
                rNo = 0;
            }
            return fileName;
        }

        private string ReadTheTextFileForDoublePanelOddNumber(FBarcodeConfigurationData configurationData, string fileName, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            string readedLine = string.Empty;
            // fileName must be the page file already written; StreamReader throws if it is
            // missing, and the caller's catch reports it.
            StreamReader fileReader = new StreamReader(fileName);
            using (fileReader)
            {
                string line;
                while ((line = fileReader.ReadLine()) != null)
                {
                    try
                    {
                        if (line.Contains("@#") && line.Contains("#@"))
                        {
                            // Example: "X@#Batch #@Y" becomes "XY". The cut runs from the first
                            // opening marker to the first closing marker after it, and any other
                            // identical copy of that text on the line is removed as well.
                            line = line.Replace(line.Substring(line.IndexOf("@#")).Remove(line.Substring(line.IndexOf("@#")).IndexOf("#@") + 2), string.Empty);
                        }
                        if (line.Contains("@3#") && line.Contains("#3@"))
                        {
                            line = line.Replace(line.Substring(line.IndexOf("@3#")).Remove(line.Substring(line.IndexOf("@3#")).IndexOf("#3@") + 3), string.Empty);
                        }
                        if (line.Contains("@4#") && line.Contains("#4@"))
                        {
                            line = line.Replace(line.Substring(line.IndexOf("@4#")).Remove(line.Substring(line.IndexOf("@4#")).IndexOf("#4@") + 3), string.Empty);
                        }
                        if (line.Contains("@$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@$", line);
                        }
                        if (line.Contains("@##$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@##$", line);
                        }
                        if (line.Contains("$@2#"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$@2#", line);
                        }
                        if (line.Contains("@3$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@3$", line);
                        }
                        if (line.Contains("@3##$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@3##$", line);
                        }
                        if (line.Contains("$@3#"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$@3#", line);
                        }
                        if (line.Contains("@4$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@4$", line);
                        }
                        if (line.Contains("@4##$"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@4##$", line);
                        }
                        if (line.Contains("$@4#"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$@4#", line);
                        }
                        if (line.Contains("$2#") && line.Contains("#2$"))
                        {
                            line = line.Replace(line.Substring(line.IndexOf("$2#")).Remove(line.Substring(line.IndexOf("$2#")).IndexOf("#2$") + 3), string.Empty);
                        }
                        if (line.Contains("$3#") && line.Contains("#3$"))
                        {
                            line = line.Replace(line.Substring(line.IndexOf("$3#")).Remove(line.Substring(line.IndexOf("$3#")).IndexOf("#3$") + 3), string.Empty);
                        }
                        if (line.Contains("$4#") && line.Contains("#4$"))
                        {
                            line = line.Replace(line.Substring(line.IndexOf("$4#")).Remove(line.Substring(line.IndexOf("$4#")).IndexOf("#4$") + 3), string.Empty);
                        }
                        if (line.Contains("@2@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@2@", line);
                        }
                        if (line.Contains("@2F@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@2F@", line);
                        }
                        if (line.Contains("$2@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$2@", line);
                        }
                        if (line.Contains("@3@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@3@", line);
                        }
                        if (line.Contains("@3F@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@3F@", line);
                        }
                        if (line.Contains("$3@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$3@", line);
                        }
                        if (line.Contains("@4@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@4@", line);
                        }
                        if (line.Contains("@4F@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("@4F@", line);
                        }
                        if (line.Contains("$4@"))
                        {
                            line = ReplaceTheGivenVariableDataForDoublePanelOddNumber("$4@", line);
                        }
                    }
                    catch { }
                    // Lines are rejoined with CRLF, whatever line endings the file had.
                    readedLine = readedLine + line + "\r\n";
                }
            }
            fileReader.Close();
            return readedLine;
        }

        /// <summary>
        /// Removes each "str name$$" marker from the line, so "@$ItemName$$ pcs" becomes " pcs",
        /// repeating until none is left. A marker without a closing $$ throws, and the caller's
        /// per-line catch absorbs it.
        /// </summary>
        private string ReplaceTheGivenVariableDataForDoublePanelOddNumber(string str, string line)
        {
            string replacedString = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));

            string value = string.Empty;

            replacedString = line.Replace((str + columnName + "$$"), value);

            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheGivenVariableDataForDoublePanelOddNumber(str, replacedString);
            }
            return replacedString;
        }

        /// <summary>
        /// Three-slot version of GeneratePRNFileForRMADoublePanel, with the same rules for which
        /// labels a row places. The slot counter resets after slot 3 only when
        /// ReplacePRNFileForTriplePanel returned an empty file name, which it does after printing a
        /// full page.
        /// </summary>
        private string GeneratePRNFileForTriplePanel(int rNoo, int totalRowss, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int isUnique, decimal totalQty, string fileName, out int rNo, out int totalRows, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            rNo = rNoo;
            totalRows = totalRowss;

            string qtyVariableName = GetQtyVariableName(confData.PRN);
            string strQty = GetBodyValueInDict(obj, qtyVariableName);
            decimal qty = 0;
            Decimal.TryParse(strQty, out qty);

            long transTypeValue = 0;
            long.TryParse(GetBodyValueInDict(obj, FCols.TransType.ToString()), out transTypeValue);

            CommonMstData itemtype = GetObjValue(obj, FCols.ItemType.ToString()) as CommonMstData;
            if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup))
                || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockItem)))
            {
                string serialNo = string.Empty;
                if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup)) && itemtype != null)
                {
                    serialNo = itemtype.Code;
                }

                for (int i = 0; i < qty; i++)
                {
                    totalRows = totalRows + 1;
                    rNo = rNo + 1;
                    fileName = ReplacePRNFileForTriplePanel(rNo, totalRows, totalQty, serialNo, fileName, confData, printerName,
                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                    if (rNo.Equals(3) && string.IsNullOrEmpty(fileName))
                    {
                        rNo = 0;
                    }
                }
            }
            else
            {
                var barlist = GetBarcodeList(obj);
                if (barlist != null && barlist.Count() > 0)
                {
                    if (isUnique.Equals(0) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Sales)) ||
                        transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Transfer)) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.TransferIn)))
                    {
                        if (qty != decimal.Zero && qty != barlist.Count && barlist.Count == 1)
                        {
                            foreach (var data in barlist)
                            {
                                for (int i = 0; i < qty; i++)
                                {
                                    totalRows = totalRows + 1;
                                    rNo = rNo + 1;
                                    fileName = ReplacePRNFileForTriplePanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                                    if (rNo.Equals(3) && string.IsNullOrEmpty(fileName))
                                    {
                                        rNo = 0;
                                    }
                                }
                            }
                            return fileName;
                        }
                    }

                    foreach (var data in barlist)
                    {
                        totalRows = totalRows + 1;
                        rNo = rNo + 1;
                        fileName = ReplacePRNFileForTriplePanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                            headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                        if (rNo.Equals(3) && string.IsNullOrEmpty(fileName))
                        {
                            rNo = 0;
                        }
                    }
                }
            }

            return fileName;
        }

        /// <summary>
        /// Handles one slot of a three-panel page. Slot 1 starts a new file from the template, slot
        /// 2 fills the second-panel markers, and slot 3 fills the third-panel ones, prints, and
        /// returns an empty name. On slots 1 and 2, the last label, when qty is not a multiple of
        /// 3, blanks the unused panels and prints early. With 4 labels, page one prints at label 3;
        /// label 4 opens page two, and since 4 % 3 is 1 it is blanked and printed at once.
        /// </summary>
        private string ReplacePRNFileForTriplePanel(int rNo,
            int totalRows,
            decimal qty, string serialNo, string fileName, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            if (rNo.Equals(1))
            {
                string content = ReadTheTextFileForRMASinglePanel(headerObj, obj, serialNo, noOfPrints, confData, bodyRNo, dgReport, focusedRowIndex);
                fileName = GetFileNameWithPath(1, 1);
                CreateFileWithGivenString(fileName, content);
                if (qty % 3 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);
                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(2))
            {
                string content = ReadTheTextFileForMultiPanel("@$", "@##$", "@#", "#@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$2@", "$2#", "#2$", "$@2#", "@2@", "@2F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, content);
                if (qty % 3 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);
                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(3))
            {
                // The third-panel marker set uses the digit 3 in each marker, as in "@3$", "@3##$"
                // and "$3@".
                string contentThirdPanel = ReadTheTextFileForMultiPanel("@3$", "@3##$", "@3#",
                    "#3@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$3@", "$3#", "#3$", "$@3#", "@3@", "@3F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, contentThirdPanel);
                RawFilePrint.SendFileToPrinter(printerName, fileName);
                fileName = string.Empty;
                rNo = 0;
            }
            return fileName;
        }


        /// <summary>
        /// Four-slot version with the same rules for which labels a row places; the slot counter
        /// resets after slot 4 once the full page has printed.
        /// </summary>
        private string GeneratePRNFileForFourPanel(int rNoo, int totalRowss, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int isUnique, decimal totalQty, string fileName, out int rNo, out int totalRows, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            rNo = rNoo;
            totalRows = totalRowss;

            string qtyVariableName = GetQtyVariableName(confData.PRN);
            string strQty = GetBodyValueInDict(obj, qtyVariableName);
            decimal qty = 0;
            Decimal.TryParse(strQty, out qty);

            long transTypeValue = 0;
            long.TryParse(GetBodyValueInDict(obj, FCols.TransType.ToString()), out transTypeValue);

            CommonMstData itemtype = GetObjValue(obj, FCols.ItemType.ToString()) as CommonMstData;
            if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup))
                || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockItem)))
            {
                string serialNo = string.Empty;
                if (transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.StockGroup)) && itemtype != null)
                {
                    serialNo = itemtype.Code;
                }

                for (int i = 0; i < qty; i++)
                {
                    totalRows = totalRows + 1;
                    rNo = rNo + 1;
                    fileName = ReplacePRNFileForFourPanel(rNo, totalRows, totalQty, serialNo, fileName, confData, printerName,
                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                    if (rNo.Equals(4) && string.IsNullOrEmpty(fileName))
                    {
                        rNo = 0;
                    }
                }
            }
            else
            {
                var barlist = GetBarcodeList(obj);
                if (barlist != null && barlist.Count() > 0)
                {
                    if (isUnique.Equals(0) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Sales)) ||
                        transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.Transfer)) || transTypeValue.Equals(Convert.ToInt64(MstIdsEnum.TransferIn)))
                    {
                        if (qty != decimal.Zero && qty != barlist.Count && barlist.Count == 1)
                        {
                            foreach (var data in barlist)
                            {
                                for (int i = 0; i < qty; i++)
                                {
                                    totalRows = totalRows + 1;
                                    rNo = rNo + 1;
                                    fileName = ReplacePRNFileForFourPanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                                        headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                                    if (rNo.Equals(4) && string.IsNullOrEmpty(fileName))
                                    {
                                        rNo = 0;
                                    }
                                }
                            }
                            return fileName;
                        }
                    }

                    foreach (var data in barlist)
                    {
                        totalRows = totalRows + 1;
                        rNo = rNo + 1;
                        fileName = ReplacePRNFileForFourPanel(rNo, totalRows, totalQty, data.Name, fileName, confData, printerName,
                            headerObj, obj, noOfPrints, bodyRNo, dgReport, focusedRowIndex);
                        if (rNo.Equals(4) && string.IsNullOrEmpty(fileName))
                        {
                            rNo = 0;
                        }
                    }
                }
            }

            return fileName;
        }


        /// <summary>
        /// Handles label text bracketed by lblconststr and lblconstrRev. With an empty value the
        /// brackets and the text between them are removed, so "$1#Lot #1$" disappears. With a value
        /// only the first pair of bracket markers is removed and the text stays, so "$1#Lot #1$L7"
        /// becomes "Lot L7". An empty value without both markers leaves the line as it is.
        /// </summary>
        private string ClearLable(string value, string givenLine, string lblconststr, string lblconstrRev)
        {
            if (string.IsNullOrEmpty(value) && givenLine.Contains(lblconststr) && givenLine.Contains(lblconstrRev))
            {
                int prnLblStrStart = (givenLine.IndexOf(lblconststr) + lblconststr.Length);
                int prnLblStrStartEnd = (givenLine.IndexOf(lblconstrRev));
                string totllalStr = givenLine.Substring(prnLblStrStart, prnLblStrStartEnd - prnLblStrStart);
                givenLine = givenLine.Replace(totllalStr, string.Empty);
                var line1 = givenLine.Remove(givenLine.IndexOf(lblconststr), lblconststr.Length);
                givenLine = line1.Remove(line1.IndexOf(lblconstrRev), lblconstrRev.Length);
            }
            if (!string.IsNullOrEmpty(value))
            {
                if (givenLine.Contains(lblconststr))
                {
                    givenLine = givenLine.Remove(givenLine.IndexOf(lblconststr), lblconststr.Length);
                }
                if (givenLine.Contains(lblconstrRev))
                {
                    givenLine = givenLine.Remove(givenLine.IndexOf(lblconstrRev), lblconstrRev.Length);
                }
            }
            return givenLine;
        }

        /// <summary>
        /// Returns the name in the first "$@#name$$" marker of the template, so "QTY $@#PrintQty$$"
        /// gives PrintQty; with no such marker, or an empty template, it returns "Qty". A marker
        /// without a closing $$ throws here, and CreateandPrintPRNFileForRMA's catch reports it.
        /// </summary>
        private string GetQtyVariableName(string prnContent)
        {
            string qtyPrnStr = "Qty";
            if (!string.IsNullOrEmpty(prnContent))
            {
                StringReader configurationReader = new StringReader(prnContent);
                using (configurationReader)
                {
                    string line;
                    while ((line = configurationReader.ReadLine()) != null)
                    {
                        if (line.Contains("$@#"))
                        {
                            string str = "$@#";
                            qtyPrnStr = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                            break;
                        }
                    }
                }
                configurationReader.Close();
            }
            return qtyPrnStr;
        }

        /// <summary>
        /// Builds a path under BarcodePRNFiles in the application folder, creating the folder if
        /// needed. The name joins BarcodePRNFile, the two numbers, the current day-month-year and
        /// the time down to milliseconds, with no padding.
        /// </summary>
        private string GetFileNameWithPath(int rNo, int rmarNo)
        {
            var textFileName = "BarcodePRNFile" + rNo.ToString() + rmarNo.ToString() + DateTime.Now.Date.Day.ToString() + "-" +
                                     DateTime.Now.Date.Month.ToString() + "-" +
                                     DateTime.Now.Date.Year.ToString() + "(" +
                                     DateTime.Now.Hour.ToString() + "." +
                                     DateTime.Now.Minute.ToString() + "." +
                                     DateTime.Now.Second.ToString() + "." +
                                     DateTime.Now.Millisecond.ToString() + ").txt";
            string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "BarcodePRNFiles";
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryPath);
            // The directory and file name are joined with a backslash, as Windows paths are.
            string dirPath = directoryPath + "\\";
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            return dirPath + textFileName;
        }

        /// <summary>
        /// Overwrites the file with strValue followed by a line break, since WriteLine adds one,
        /// using the StreamWriter default of UTF-8 without a byte-order mark. On an error it shows
        /// the message and returns false; the callers in this file go on to print the file whatever
        /// this returns.
        /// </summary>
        private bool CreateFileWithGivenString(string filePath, string strValue)
        {
            bool flag = false;
            try
            {
                // With append false, an existing file of the same name is replaced, not extended.
                StreamWriter sw = new StreamWriter(filePath, false);
                sw.WriteLine(strValue);
                sw.Close();
                flag = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Reads a page file back and fills one panel's markers, which the caller passes in as
        /// strings. These cover row values (str), header values (headerStr, read from the row when
        /// headerObj is null), header dates with their format marker, expiry dates, whole numbers,
        /// and the label brackets handed to ClearLable. Last, one occurrence each of the panel's
        /// opening and closing bracket markers is removed, so that panel's fixed text prints. Lines
        /// are rejoined with CRLF.
        /// </summary>
        public string ReadTheTextFileForMultiPanel(string str, string headerStr, string constantStr, string constantStrRev, object headerObj, object data, string serialNo, decimal noOfPrints, string fileName, FBarcodeConfigurationData configurationData, string expstring, string lblconststr, string lblconststrRev, string decimalStr, string headerDateStr, string headerDateFormateStr, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            string readedLine = string.Empty;
            StreamReader fileReader = new StreamReader(fileName);
            using (fileReader)
            {
                string line;
                while ((line = fileReader.ReadLine()) != null)
                {
                    if (line.Contains(str))
                    {
                        line = ReplaceTheGivenVariableDataForMultiPanel(str, data, serialNo, noOfPrints, configurationData, line, lblconststr, lblconststrRev, bodyRNo, dgReport, focusedRowIndex);
                    }
                    if (line.Contains(headerStr))
                    {
                        // A null header makes header markers read from the row instead.
                        if (headerObj != null)
                        {
                            line = ReplaceTheGivenVariableDataForMultiPanel(headerStr, headerObj, serialNo, noOfPrints, configurationData, line, lblconststr, lblconststrRev, bodyRNo, dgReport, focusedRowIndex);
                        }
                        else
                        {
                            line = ReplaceTheGivenVariableDataForMultiPanel(headerStr, data, serialNo, noOfPrints, configurationData, line, lblconststr, lblconststrRev, bodyRNo, dgReport, focusedRowIndex);
                        }
                    }

                    if (line.Contains(headerDateStr))
                    {
                        line = ReplaceTheDateVariableData(headerDateStr, headerDateFormateStr, headerObj, line);
                    }

                    if (line.Contains(expstring))
                    {
                        line = ReplaceTheExpiryDateVariableDataForRMAMultiplePanel(expstring, data, serialNo, noOfPrints, configurationData, line, lblconststr, lblconststrRev);
                    }
                    if (line.Contains(decimalStr))
                    {
                        line = ReplaceTheDecimalVariableDataForMultiPanel(decimalStr, data, serialNo, noOfPrints, configurationData, line, lblconststr, lblconststrRev);
                    }
                    // Only the first opening marker and the first closing marker on each line are
                    // removed.
                    if (line.Contains(constantStr))
                    {
                        line = line.Remove(line.IndexOf(constantStr), constantStr.Length);
                    }
                    if (line.Contains(constantStrRev))
                    {
                        line = line.Remove(line.IndexOf(constantStrRev), constantStrRev.Length);
                    }
                    readedLine = readedLine + line + "\r\n";
                }
            }
            fileReader.Close();
            return readedLine;
        }

        /// <summary>
        /// Multi-panel whole-number replacement: each marker becomes the row value rounded to an
        /// integer. Because empty text converts to "0", value is never empty here, so ClearLable
        /// always unwraps the label brackets and keeps their text.
        /// </summary>
        public string ReplaceTheDecimalVariableDataForMultiPanel(string str, object data, string serialNo,
           decimal noOfPrints, FBarcodeConfigurationData configurationData, string line,
           string lblconststr, string lblconstrRev)
        {
            string replacedString = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 

                string value = GetVariablevalue(data, columnName);
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                replacedString = line.Replace((str + columnName + "$$"), value);

                replacedString = ClearLable(value, replacedString, lblconststr, lblconstrRev);

                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheDecimalVariableDataForMultiPanel(str, data, serialNo, noOfPrints, configurationData, replacedString, lblconststr, lblconstrRev);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        public string ReplaceTheExpiryDateVariableDataForRMAMultiplePanel(string str, object data, string serialNo,
            decimal noOfPrints, FBarcodeConfigurationData configurationData, string line,
            string lblconststr, string lblconstrRev)
        {
            string replacedString = string.Empty;
            string formatstr = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
            //This value will get from column from data object 
            string value = string.Empty;
            value = GetVariablevalue(data, columnName);
            if (line.Contains("@1F@"))
            {
                formatstr = line.Substring(line.IndexOf("@1F@") + "@1F@".Length).Remove(line.Substring(line.IndexOf("@1F@") + "@1F@".Length).IndexOf("$$"));
                value = CheckExpiryDate(value, formatstr);
                replacedString = line.Replace((str + columnName + "$$" + "@1F@" + formatstr + "$$"), value);
            }
            else
            {
                value = CheckExpiryDate(value, formatstr);
                replacedString = line.Replace((str + columnName + "$$"), value);
            }

            replacedString = ClearLable(value, replacedString, lblconststr, lblconstrRev);


            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheExpiryDateVariableDataForRMAMultiplePanel(str, data, serialNo,
                     noOfPrints, configurationData, replacedString, lblconststr, lblconstrRev);
            }
            return replacedString;
        }
        /// <summary>
        /// Fills each "str name$$" for panels 2 to 4. Serial names take serialNo; Qty always takes
        /// the print count, rounded and optionally padded, whatever the row quantity; other names
        /// come from data, with the grid as fallback. Empty values also remove the panel's
        /// bracketed label text. Exceptions are not caught here, so a marker without a closing $$
        /// reaches CreateandPrintPRNFileForRMA's catch.
        /// </summary>
        public string ReplaceTheGivenVariableDataForMultiPanel(string str, object data, string serialNo,
            decimal noOfPrints, FBarcodeConfigurationData configurationData, string line,
            string lblconststr, string lblconstrRev, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            string replacedString = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
            //This value will get from column from data object 

            string value = string.Empty;
            // Serial names print serialNo even when it is empty; an empty value then triggers the
            // grid lookup below.
            if (columnName.Equals("SerialNo") || columnName.Equals("Barcode") || columnName.Equals(FCols.OneANDTwoDBarcode.ToString()))
            {
                value = serialNo;
            }
            else if (columnName.Equals("Qty"))
            {
                value = (1 * noOfPrints).ToString();
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                value = GetFourDigitQty(configurationData.QtyMode, value);
            }
            else
            {
                value = GetVariablevalue(data, columnName);
            }


            if (value == null || string.IsNullOrEmpty(value))
            {
                if (dgReport != null)
                {
                    if (dgReport is DevExpress.Xpf.Grid.GridControl gridControl)
                    {
                        try
                        {
                            // Same row-handle rule as PrepareValueDict: the 1-based body row minus
                            // one, or the focused row minus one.
                            int rowHandle = bodyRNo - 1;
                            if (focusedRowIndex > 0)
                            {
                                rowHandle = focusedRowIndex - 1;
                            }
                            object valobj = gridControl.GetCellValue(rowHandle, columnName);
                            if (valobj != null && !valobj.ToString().Equals("#Err"))
                            {
                                value = valobj.ToString();
                            }
                        }
                        catch (Exception e) { }
                    }
                }
            }

            // Replace changes every identical marker on the line, and markers for other names are
            // handled by the recursive call.
            replacedString = line.Replace((str + columnName + "$$"), value);

            replacedString = ClearLable(value, replacedString, lblconststr, lblconstrRev);

            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheGivenVariableDataForMultiPanel(str, data, serialNo,
                    noOfPrints, configurationData, replacedString, lblconststr, lblconstrRev, bodyRNo, dgReport, focusedRowIndex);
            }
            return replacedString;
        }

        /// <summary>
        /// Builds the first slot of a multi-panel page from the template, with the same markers as
        /// ReadTheTextFileForRMA. The header falls back to the row when headerobj is null, and
        /// quantities always equal the print count. A null or empty template gives an empty string.
        /// Markers of later panels stay in the text for ReadTheTextFileForMultiPanel or
        /// ReadTheTextFileForDoublePanelOddNumber.
        /// </summary>
        private string ReadTheTextFileForRMASinglePanel(object headerobj, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            string readedLine = string.Empty;
            if (!string.IsNullOrEmpty(configurationData.PRN))
            {
                StringReader configurationReader = new StringReader(configurationData.PRN);
                using (configurationReader)
                {
                    string line;
                    while ((line = configurationReader.ReadLine()) != null)
                    {
                        if (line.Contains("@@"))
                        {
                            line = ReplaceTheGivenVariableDataForRMASinglePanel("@@", data, serialNo, noOfPrints, configurationData, line, bodyRNo, dgReport, focusedRowIndex);
                        }
                        if (line.Contains("@##@"))
                        {
                            if (headerobj != null)
                            {
                                line = ReplaceTheGivenVariableDataForRMASinglePanel("@##@", headerobj, serialNo, noOfPrints, configurationData, line, bodyRNo, dgReport, focusedRowIndex);
                            }
                            else
                            {
                                line = ReplaceTheGivenVariableDataForRMASinglePanel("@##@", data, serialNo, noOfPrints, configurationData, line, bodyRNo, dgReport, focusedRowIndex);
                            }
                        }
                        if (line.Contains("$@#"))
                        {
                            line = ReplaceTheQtyVariableDataForRMASinglePanel("$@#", data, serialNo, noOfPrints, configurationData, line);
                        }
                        if (line.Contains("$@1#"))
                        {
                            line = ReplaceTheDecimalVariableDataForRMASinglePanel("$@1#", data, serialNo, noOfPrints, configurationData, line);
                        }
                        if (line.Contains("@1@"))
                        {
                            // First-panel header dates use the "@1@" and "@1F@" markers, as the
                            // single-label template does.
                            line = ReplaceTheDateVariableData("@1@", "@1F@", headerobj, line);
                        }
                        if (line.Contains("$1@"))
                        {
                            line = ReplaceExpiryDateTheVariableData("$1@", data, configurationData, line, noOfPrints, "$1#", "#1$");
                        }
                        readedLine = readedLine + line + "\r\n";
                    }
                }
                configurationReader.Close();
            }
            return readedLine;
        }

        /// <summary>
        /// Replaces every "$@#name$$" with the print count and ignores the named row value: 2
        /// prints give "2", or "0002" in Four mode. There is no try block, so a marker without a
        /// closing $$ throws to CreateandPrintPRNFileForRMA's catch.
        /// </summary>
        private string ReplaceTheQtyVariableDataForRMASinglePanel(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line)
        {
            string replacedString = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));

            string value = string.Empty;

            value = (1 * noOfPrints).ToString();

            value = ConvertDecimaltoIntbyUsingStringvalue(value);
            value = GetFourDigitQty(configurationData.QtyMode, value);
            replacedString = line.Replace((str + columnName + "$$"), value);

            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheQtyVariableDataForRMASinglePanel(str, data, serialNo, noOfPrints, configurationData, replacedString);
            }
            return replacedString;
        }

        /// <summary>
        /// First-panel whole-number replacement. Unlike the multi-panel version it leaves label
        /// brackets alone, and on an error it shows the message and returns an empty line.
        /// </summary>
        private string ReplaceTheDecimalVariableDataForRMASinglePanel(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line)
        {
            string replacedString = string.Empty;
            try
            {
                string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
                //This value will get from column from data object 

                string value = GetVariablevalue(data, columnName);
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                replacedString = line.Replace((str + columnName + "$$"), value);

                if (replacedString.Contains(str))
                {
                    replacedString = ReplaceTheDecimalVariableDataForRMASinglePanel(str, data, serialNo, noOfPrints, configurationData, replacedString);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return replacedString;
        }

        /// <summary>
        /// Handles one slot of a four-panel page. Slot 1 creates the file, slots 2 to 4 fill their
        /// panel's markers in it, and slot 4 prints and returns an empty name. Slots 1 to 3 print
        /// early, with unused panels blanked, when this is the last label and qty is not a multiple
        /// of 4. With 6 labels, page two prints at label 6 from slot 2, with panels 3 and 4 empty.
        /// </summary>
        private string ReplacePRNFileForFourPanel(int rNo, int totalRows, decimal qty, string serialNo, string fileName, FBarcodeConfigurationData confData, string printerName, object headerObj, object obj, decimal noOfPrints, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            if (rNo.Equals(1))
            {
                string content = ReadTheTextFileForRMASinglePanel(headerObj, obj, serialNo, noOfPrints, confData, bodyRNo, dgReport, focusedRowIndex);
                fileName = GetFileNameWithPath(1, 1);
                CreateFileWithGivenString(fileName, content);
                if (qty % 4 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);
                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(2))
            {
                string content = ReadTheTextFileForMultiPanel("@$", "@##$", "@#",
                    "#@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$2@", "$2#", "#2$", "$@2#", "@2@", "@2F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, content);
                if (qty % 4 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);
                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(3))
            {
                string contentThirdPanel = ReadTheTextFileForMultiPanel("@3$", "@3##$", "@3#",
                            "#3@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$3@", "$3#", "#3$", "$@3#", "@3@", "@3F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, contentThirdPanel);
                if (qty % 4 != 0 && totalRows == qty)
                {
                    string evenlinesfile = ReadTheTextFileForDoublePanelOddNumber(confData, fileName, bodyRNo, dgReport, focusedRowIndex);
                    CreateFileWithGivenString(fileName, evenlinesfile);
                    RawFilePrint.SendFileToPrinter(printerName, fileName);
                }
            }
            else if (rNo.Equals(4))
            {
                // The fourth-panel marker set uses the digit 4 in each marker.
                string contentFourthPanel = ReadTheTextFileForMultiPanel("@4$", "@4##$", "@4#",
                            "#4@", headerObj, obj, serialNo, noOfPrints, fileName, confData, "$4@", "$4#", "#4$", "$@4#", "@4@", "@4F@", bodyRNo, dgReport, focusedRowIndex);
                CreateFileWithGivenString(fileName, contentFourthPanel);
                RawFilePrint.SendFileToPrinter(printerName, fileName);
                fileName = string.Empty;
                rNo = 0;
            }
            return fileName;
        }



        /// <summary>
        /// First-panel fill for multi-panel pages. It works like ReplaceTheGivenVariableDataForRMA,
        /// but Qty always takes the print count, and there is no try block, so errors reach
        /// CreateandPrintPRNFileForRMA. Label text in "$1#...#1$" is kept when a value was found
        /// and removed along with the markers when the value is empty.
        /// </summary>
        private string ReplaceTheGivenVariableDataForRMASinglePanel(string str, object data, string serialNo, decimal noOfPrints, FBarcodeConfigurationData configurationData, string line, int bodyRNo, object dgReport, int focusedRowIndex)
        {
            string replacedString = string.Empty;
            string columnName = line.Substring(line.IndexOf(str) + str.Length).Remove(line.Substring(line.IndexOf(str) + str.Length).IndexOf("$$"));
            //This value will get from column from data object 

            string value = string.Empty;
            if (columnName.Equals("SerialNo") || columnName.Equals("Barcode") || columnName.Equals(FCols.OneANDTwoDBarcode.ToString()))
            {
                value = serialNo;
            }
            else if (columnName.Equals("Qty"))
            {
                value = (1 * noOfPrints).ToString();
                value = ConvertDecimaltoIntbyUsingStringvalue(value);
                value = GetFourDigitQty(configurationData.QtyMode, value);
            }
            else
            {
                value = GetVariablevalue(data, columnName);
            }


            if (value == null || string.IsNullOrEmpty(value))
            {
                if (dgReport != null)
                {
                    if (dgReport is DevExpress.Xpf.Grid.GridControl gridControl)
                    {
                        try
                        {
                            int rowHandle = bodyRNo - 1;
                            if (focusedRowIndex > 0)
                            {
                                rowHandle = focusedRowIndex - 1;
                            }
                            object valobj = gridControl.GetCellValue(rowHandle, columnName);
                            if (valobj != null && !valobj.ToString().Equals("#Err"))
                            {
                                value = valobj.ToString();
                            }
                        }
                        catch (Exception e) { }
                    }
                }
            }

            replacedString = line.Replace((str + columnName + "$$"), value);

            // First-panel label text always uses the "$1#" and "#1$" brackets.
            replacedString = ClearLable(value, replacedString, "$1#", "#1$");

            if (replacedString.Contains(str))
            {
                replacedString = ReplaceTheGivenVariableDataForRMASinglePanel(str, data, serialNo, noOfPrints, configurationData, replacedString, bodyRNo, dgReport, focusedRowIndex);
            }
            return replacedString;
        }
    }
}
