/*
 * Restores saved draft vouchers into a transaction screen and stores new drafts. Stored drafts are
 * XML kept as JSON: DraftSaveVoucherHistory wraps that JSON in a Trans record for the database,
 * and ShowDraftProcess opens a picker whose OK handler reads one draft back and hands it to
 * DraftFillingProcess. Filling walks the HeaderData, BodyData and Buttons sections. Each attribute
 * is matched to a configured column by its table column name and converted by that column's data
 * type, and body, formula and bill calculations rerun once everything is loaded.
 * ConvertInsertQueryToXElement turns SQL insert text into table and row elements whose attribute
 * values keep the SQL quoting that the fill methods strip. Button sections fill a separate
 * sub-window configuration, which is then stored under its owning column in the parent header
 * data.
 */
using BelveLin;
using BelveLin.Helpers;
using CalroVio;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik.Views;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace FI_TransDesigner.OtherWindows
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    public class DraftsHelper
    {
        /// <summary>
        /// One helper instance serves every method here for finding body definitions, reading and
        /// adding grid rows and adding combo items; AppendBodyValuesToList alone creates its own.
        /// </summary>
        private FIDevExpHelper _dexph = new FIDevExpHelper();
       
        /// <summary>
        /// Fills the screen from a draft's JSON. Only Trans children of the root are read. Within
        /// them, HeaderData, BodyData and Buttons are handled in document order, and any other
        /// element is ignored. The calculations run after all sections are filled.
        /// </summary>
        public void DraftFillingProcess(string jsonData, FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {
            XDocument xdoc = null;
            JSONHelper jsonHelp = new JSONHelper();
            // DeserializeXNode wraps the content in a Root element, and JSON keys written by
            // SerializeXNode with an @ prefix come back as attributes, which is what every fill
            // method reads.
            xdoc = JsonConvert.DeserializeXNode(jsonHelp.GetJObjectByString(jsonData).ToString(), "Root");
            if (xdoc != null)
            {
                XElement rootEle = xdoc.Root;
                if (rootEle != null)
                {
                    foreach (var rootChildEle in rootEle.Elements())
                    {
                        if (rootChildEle.Name.ToString().Equals("Trans"))
                        {
                            foreach (var transChildEle in rootChildEle.Elements())
                            {
                                if (transChildEle.Name.ToString().Equals("HeaderData"))
                                {
                                    HeaderFillingProcess(transChildEle, configData);
                                }
                                else if (transChildEle.Name.ToString().Equals("BodyData"))
                                {
                                    // Main bodies pass tab id 0; button sub-window bodies pass
                                    // their own tab id instead.
                                    BodyFillingProcess(transChildEle, configData, 0, baseTrans);
                                }
                                else if (transChildEle.Name.ToString().Equals("Buttons"))
                                {
                                    ButtonDataFillingProcess(transChildEle, configData, baseTrans);
                                }
                            }
                        }
                    }
                    // The calculations run only after every section is loaded, so body functions,
                    // post-body formulas and bill values see the whole draft rather than partly
                    // filled rows. Without a baseTrans only the body functions run.
                    LandevelTransViewProcess fv2dhelp = new LandevelTransViewProcess(baseTrans);
                    fv2dhelp.CalculateBodyFunctions(configData);

                    if (baseTrans != null)
                    {
                        baseTrans.FormulaAndFunctionCalculationAfterBody(configData);

                    }

                    // Bill values are recalculated once per body definition, with an empty string
                    // as the second argument.
                    for (int i = 0; i < configData.BfdList.Count(); i++)
                    {
                        if (baseTrans != null)
                        {
                            baseTrans.BillValueCalculation(configData.BfdList[i], string.Empty);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills sub-window data behind button columns. Each ButtonData element names its tab in
        /// OtherTabId and its owner in Address, and reading either throws if the attribute is
        /// missing. An Address starting with H searches the header columns; one starting with B
        /// searches the body at that address. The first visible CMDT column pointing at the tab
        /// wins. Its sub-window configuration is fetched and its bodies rebuilt. ButtonHeaderData
        /// and ButtonBodyData are then filled into it, and the whole configuration is stored in the
        /// parent header data under the owning column's name.
        /// </summary>
        private void ButtonDataFillingProcess(XElement dataXEle, FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {
            foreach (var bxele in dataXEle.Elements())
            {
                if (bxele.Name.ToString().Equals("ButtonData"))
                {
                    string tabId = bxele.Attribute("OtherTabId").Value;
                    // Dashboard tab entries are skipped; the tab id is compared as the text of
                    // that enum's integer value.
                    if (!tabId.Equals(Convert.ToInt32(Enums.FOtherTabs.DashBoard).ToString()))
                    {
                        var addr = bxele.Attribute("Address").Value;
                        string decColName = string.Empty;
                        // Stays the constructor's placeholder when no owning column is found or
                        // baseTrans is null; the count check below then decides whether any child
                        // data is read.
                        FTransFeaturesData transConfigData = new FTransFeaturesData(0);
                        if (addr.StartsWith("H"))
                        {
                            var hColsList = configData.HeaderColsList.Where(x => x.DataType.Equals(Enums.FDataTypes.CMDT.ToString()) && x.OtherTabId.ToString().Equals(tabId) && !x.IsHidden).FirstOrDefault();
                            if (hColsList != null)
                            {
                                if (baseTrans != null)
                                {
                                   
                                        // Header and body branches fetch the sub-window
                                        // configuration the same way, keyed by the owning column's
                                        // OtherTabId.
                                        transConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, hColsList.OtherTabId);
                                        for (int i = 0; i < transConfigData.BfdList.Count(); i++)
                                        {
                                        // Each grid body of the sub-window is rebuilt before any
                                        // draft rows are filled into it.
                                        _dexph.RecreateDevExpBodyForButtons(transConfigData.BfdList[i], baseTrans);
                                        }
                                    
                                }
                                // The owning column's name becomes the key under which the filled
                                // sub-window configuration is later stored.
                                decColName = hColsList.ColumnName;
                            }
                        }
                        else if (addr.StartsWith("B"))
                        {
                            // A body address resolves to its body definition, whose column list is
                            // then searched instead of the header columns.
                            var bfd = _dexph.GetBFD(addr, configData);
                            var bColsList = bfd.bodyColsList.Where(x => x.DataType.Equals(Enums.FDataTypes.CMDT.ToString()) && x.OtherTabId.ToString().Equals(tabId) && !x.IsHidden).FirstOrDefault();
                            if (bColsList != null)
                            {
                                if (baseTrans != null)
                                {
                                   
                                        transConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, bColsList.OtherTabId);
                                        for (int i = 0; i < transConfigData.BfdList.Count(); i++)
                                        {
                                        _dexph.RecreateDevExpBodyForButtons(transConfigData.BfdList[i], baseTrans);

                                        }
                                   
                                }
                                decColName = bColsList.ColumnName;
                            }
                        }

                        // When the resolved configuration has neither header columns nor bodies,
                        // the button's child elements are not read at all.
                        if (transConfigData.HeaderColsList.Count > 0 || transConfigData.BfdList.Count > 0)
                        {
                            foreach (var botdxele in bxele.Elements())
                            {
                                if (botdxele.Name.ToString().Equals("ButtonHeaderData"))
                                {
                                    HeaderFillingProcess(botdxele, transConfigData);
                                    // The whole sub-window configuration becomes the value of the
                                    // owning column. If a button has both header and body sections
                                    // it is assigned again after the body is filled.
                                    configData._headerData.AssignKeyValue(decColName, transConfigData);
                                    for (int i = 0; i < transConfigData.BfdList.Count(); i++)
                                    {
                                        LandevelFormulaAndFunctionProcess f = new LandevelFormulaAndFunctionProcess();
                                        // Summary values of each sub-window body are computed
                                        // against the parent header data, after the assignment
                                        // above.
                                        f.CalculateSummaryValues(transConfigData.BfdList[i], configData._headerData);
                                    }
                                }
                                else if (botdxele.Name.ToString().Equals("ButtonBodyData"))
                                {
                                    int tid = 0;
                                    // A non-numeric tab id leaves tid at 0, the same id the main
                                    // bodies use.
                                    int.TryParse(tabId, out tid);
                                    BodyFillingProcess(botdxele, transConfigData, tid, baseTrans);
                                    configData._headerData.AssignKeyValue(decColName, transConfigData);

                                    for (int i = 0; i < transConfigData.BfdList.Count(); i++)
                                    {
                                        LandevelFormulaAndFunctionProcess f = new LandevelFormulaAndFunctionProcess();
                                        f.CalculateSummaryValues(transConfigData.BfdList[i], configData._headerData);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills bodies from an element whose children are tables and whose grandchildren are rows.
        /// An empty body gets new rows from its row elements. A body that already has rows is
        /// instead updated in place by row number.
        /// </summary>
        private void BodyFillingProcess(XElement dataXEle, FTransFeaturesData configData, int tabId, LandevelBaseTrans baseTrans)
        {
            foreach (var bxele in dataXEle.Elements())
            {
                string bodyName = String.Empty;
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    // A table element matches a body when any of its columns has that TableName;
                    // the first match in BfdList order wins, and with no match the address stays
                    // empty and is still passed to GetBFD.
                    var bodyList = configData.BfdList[i].bodyColsList.Where(x => x.TableName.Equals(bxele.Name.ToString())).ToList();
                    if (bodyList != null && bodyList.Count > 0)
                    {
                        bodyName = configData.BfdList[i].address;
                        break;
                    }
                }

                var bfd = _dexph.GetBFD(bodyName, configData);
                if (_dexph.GetRowsCountOfBody(bfd) == 0)
                {
                    foreach (var rowXele in bxele.Elements())
                    {
                        // Rows without attributes carry no data and add nothing; the update path
                        // below relies on AppendBodyValuesToList to skip rows lacking a usable row
                        // number.
                        if (rowXele.HasAttributes)
                        {
                            BodyFilling(rowXele, bfd, tabId, configData, baseTrans);
                        }
                    }
                }
                else
                {
                    foreach (var rowXele in bxele.Elements())
                    {
                        AppendBodyValuesToList(rowXele, bfd, tabId, configData, baseTrans);
                    }
                }
            }
        }

        /// <summary>
        /// Drops the SQL quotes around a saved text value, with the N of an N'...' literal:
        /// 'ABC' and N'ABC' both give ABC. A value too short for its quotes throws.
        /// </summary>
        private static string UnquoteSqlText(string value)
        {
            return value.StartsWith("N'") ? value.Substring(2, value.Length - 3) : value.Substring(1, value.Length - 2);
        }

        /// <summary>
        /// Builds one new grid row from a row element. The row starts from the body's default
        /// dictionary, so columns missing from the element keep their defaults. Each attribute
        /// other than TransId and RNo is matched to a body column with a table name, and unmatched
        /// attributes are ignored. The finished row goes through BodyValuesFilling when baseTrans
        /// is given, and is then added to the body source.
        /// </summary>
        public void BodyFilling(XElement rowXEle, BFD bfd, int tabid, FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {
            if (bfd.bodyColsList.Count() > 0)
            {
                FTransDynamicData item = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                foreach (var att in rowXEle.Attributes())
                {
                    if (!att.Name.ToString().Equals("TransId") && !att.Name.ToString().Equals("RNo"))
                    {
                        // When several columns share a table column name only the first is used;
                        // the non-empty TableName test excludes columns not bound to a table.
                        var bcList = bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableColumnName.Equals(att.Name.ToString())).ToArray();
                        if (bcList != null && bcList.Count() > 0)
                        {
                            if (bcList[0].DataType.Equals(Enums.FDataTypes.TEXT.ToString()))
                            {
                                // Text values arrive still wrapped in their SQL quotes, so the
                                // quotes are dropped, turning 'ABC' or N'ABC' into ABC. A value
                                // too short for its quotes throws here.
                                var val = UnquoteSqlText(att.Value);
                                item.AssignKeyValue(bcList[0].ColumnName, val);
                            }
                            else if (bcList[0].DataType.Equals(Enums.FDataTypes.DT.ToString()))
                            {
                                // Dates arrive quoted, so the first and last characters are
                                // dropped and the rest must be in yyyy-MM-dd form; any failure is
                                // swallowed and the column keeps its default.
                                try
                                {
                                    var dtval = att.Value.Substring(1, att.Value.Length - 2);
                                    DateTime dt = DateTime.ParseExact(dtval, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                                    item.AssignKeyValue(bcList[0].ColumnName, dt);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Every other type, CMDT and QCMDT included, is stored as the raw
                                // attribute text.
                                item.AssignKeyValue(bcList[0].ColumnName, att.Value);
                            }

                            // Combo columns also need the selected id registered in the column's
                            // list. The attribute is read as a long id, 0 if it is not numeric. A
                            // column based on another column takes that column's current value in
                            // this row as the base id: its selected Id if it is a combo too, else
                            // its text. Attributes are read in document order, so the base column
                            // holds its draft value only if its attribute came earlier; otherwise
                            // its default is used.
                            if (bcList[0].DataType.Equals(Enums.FDataTypes.CMDT.ToString()) || bcList[0].DataType.Equals(Enums.FDataTypes.QCMDT.ToString()))
                            {
                                long selectId = 0;
                                long.TryParse(att.Value.ToString(), out selectId);
                                string baseId = string.Empty;
                                if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                {
                                    var bc = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();
                                    if (bc != null && bc.Count() > 0)
                                    {
                                        if (bc[0].DataType.Equals(Enums.FDataTypes.CMDT.ToString()) || bc[0].DataType.Equals(Enums.FDataTypes.QCMDT.ToString()))
                                        {
                                            baseId = item.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                        }
                                        else
                                        {
                                            baseId = item.GetStringTValue(bcList[0].BaseOnColumnName);
                                        }
                                    }
                                }
                                _dexph.AddComboItemToComboBoxList(bfd, selectId, bcList[0].ColumnName, baseId, bcList[0].MstTypeGroup.Id);

                            }

                        }
                    }
                }

                if (baseTrans != null)
                {
                    // Interface type DEV2 and row index 0 are passed for every draft row.
                    baseTrans.BodyValuesFilling(bfd, item, 0, tabid, Enums.TypeOfInterface.DEV2.ToString(), configData);
                }

                // Adding comes last, so the row enters the body source already filled and
                // recalculated.
                _dexph.AddItemsToSource(bfd, item);

            }
        }


        /// <summary>
        /// Updates an existing grid row instead of adding one. RNo is 1-based: RNo 3 selects
        /// bodySource[2], and RNo must not exceed the current row count. Conversion and combo
        /// handling match BodyFilling. The changed row is not added again because it is already in
        /// the source.
        /// </summary>
        public void AppendBodyValuesToList(XElement rowXEle, BFD bfd, int tabid, FTransFeaturesData configData, LandevelBaseTrans baseTrans)
        {
            FIDevExpHelper dexpHelper = new FIDevExpHelper();
            var bodySource = dexpHelper.GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count > 0)
            {
                int rowid = 0;
                if (rowXEle.Attribute("RNo") != null)
                {
                    // A missing or non-numeric RNo leaves rowid at 0, so the row element is
                    // skipped.
                    int.TryParse(rowXEle.Attribute("RNo").Value, out rowid);
                }

                if (rowid > 0)
                {
                    var item = bodySource[rowid - 1];
                    foreach (var att in rowXEle.Attributes())
                    {
                        if (!att.Name.ToString().Equals("TransId") && !att.Name.ToString().Equals("RNo"))
                        {
                            var bcList = bfd.bodyColsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableColumnName.Equals(att.Name.ToString())).ToArray();
                            if (bcList != null && bcList.Count() > 0)
                            {
                                if (bcList[0].DataType.Equals(Enums.FDataTypes.TEXT.ToString()))
                                {
                                    var val = UnquoteSqlText(att.Value);
                                    item.AssignKeyValue(bcList[0].ColumnName, val);
                                }
                                else if (bcList[0].DataType.Equals(Enums.FDataTypes.DT.ToString()))
                                {
                                    try
                                    {
                                        // Same quoted yyyy-MM-dd rule as in BodyFilling, but here
                                        // a bad date leaves the row's existing value unchanged
                                        // rather than a default.
                                        var dtval = att.Value.Substring(1, att.Value.Length - 2);
                                        DateTime dt = DateTime.ParseExact(dtval, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                                        item.AssignKeyValue(bcList[0].ColumnName, dt);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    item.AssignKeyValue(bcList[0].ColumnName, att.Value);
                                }

                                if (bcList[0].DataType.Equals(Enums.FDataTypes.CMDT.ToString()) || bcList[0].DataType.Equals(Enums.FDataTypes.QCMDT.ToString()))
                                {
                                    long selectId = 0;
                                    long.TryParse(att.Value.ToString(), out selectId);
                                    string baseId = string.Empty;
                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        var bc = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();
                                        if (bc != null && bc.Count() > 0)
                                        {
                                            if (bc[0].DataType.Equals(Enums.FDataTypes.CMDT.ToString()) || bc[0].DataType.Equals(Enums.FDataTypes.QCMDT.ToString()))
                                            {
                                                baseId = item.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                baseId = item.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _dexph.AddComboItemToComboBoxList(bfd, selectId, bcList[0].ColumnName, baseId, bcList[0].MstTypeGroup.Id);

                                }

                            }
                        }
                    }

                    if (baseTrans != null)
                    {
                        baseTrans.BodyValuesFilling(bfd, item, 0, tabid, Enums.TypeOfInterface.DEV2.ToString(), configData);
                    }
                }
            }
        }

        /// <summary>
        /// Fills header values from an element whose children are tables, whose grandchildren are
        /// rows and whose row attributes are the values. Only TransId is skipped, and there is no
        /// combo handling. Every row writes into the same header data, so a later row or table
        /// overwrites an earlier value for the same column.
        /// </summary>
        private void HeaderFillingProcess(XElement dataXEle, FTransFeaturesData configData)
        {
            foreach (var bxele in dataXEle.Elements())
            {
                foreach (var rowxele in bxele.Elements())
                {
                    if (rowxele.HasAttributes)
                    {
                        foreach (var att in rowxele.Attributes())
                        {
                            if (!att.Name.ToString().Equals("TransId"))
                            {
                                var bcList = configData.HeaderColsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableColumnName.Equals(att.Name.ToString())).ToList();
                                if (bcList != null && bcList.Count() > 0)
                                {
                                    if (bcList[0].DataType.Equals(Enums.FDataTypes.TEXT.ToString()))
                                    {
                                        var val = UnquoteSqlText(att.Value);
                                        configData._headerData.AssignKeyValue(bcList[0].ColumnName, val);
                                    }
                                    else if (bcList[0].DataType.Equals(Enums.FDataTypes.DT.ToString()))
                                    {
                                        try
                                        {
                                            // A header date that fails to parse leaves the
                                            // previous header value in place.
                                            var dtval = att.Value.Substring(1, att.Value.Length - 2);
                                            DateTime dt = DateTime.ParseExact(dtval, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                                            configData._headerData.AssignKeyValue(bcList[0].ColumnName, dt);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        configData._headerData.AssignKeyValue(bcList[0].ColumnName, att.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a run of SQL insert statements into XML: one element per table, one TableData
        /// child per value tuple and one attribute per column. For example, Insert into dbo.TBody
        /// (A,B) Values(1,'x'),(2,N'y') gives TBody with two TBodyData children, A=1 B='x' and A=2
        /// B=N'y'. The quotes stay in the values. Any exception, such as a tuple with fewer values
        /// than columns, returns null.
        /// </summary>
        public XElement ConvertInsertQueryToXElement(string saveQuery, string rootName)
        {
            try
            {
                // Splitting on the keyword removes it, so it is put back on each piece before the
                // patterns run; the split is case-sensitive.
                var queryCollections = saveQuery.Split(new string[] { "Insert into" }, StringSplitOptions.RemoveEmptyEntries);

                XElement rootXEle = new XElement(rootName);
                foreach (string query in queryCollections)
                {
                    if (!string.IsNullOrWhiteSpace(query))
                    {
                        string insertQuery = "Insert into" + query;
                        // Extract table name
                        string tableName = System.Text.RegularExpressions.Regex.Match(insertQuery, @"into dbo.(\w+)").Groups[1].Value;

                        // Extract column names
                        string[] columns = System.Text.RegularExpressions.Regex.Match(insertQuery, @"\(([^)]+)\)").Groups[1].Value
                            .Split(',')
                            .Select(x => x.Trim())
                            .ToArray();
                        // Splitting an empty column list still yields one empty name, so this test
                        // passes; the empty name is dropped later when attributes are built.
                        if (columns.Count() > 0)
                        {
                            // Extract values
                            string[] values = System.Text.RegularExpressions.Regex.Match(insertQuery, @"Values((?:\((?:N?'[^']*'|[^'\)])+\),? ?)+)").Groups[1].Value
                            .Split(new string[] { "),(" }, StringSplitOptions.None);

                            // Splitting on ),( leaves the opening parenthesis only on the first
                            // tuple and the closing one only on the last, which the trims below
                            // remove; the example splits into (1,'x' and 2,N'y').
                            if (values != null && values.Count() > 0)
                            {

                                // Create XElement
                                rootXEle.Add(new XElement(tableName,
                                    values.Select(val =>
                                    {
                                        // Quoted values, with or without the N prefix, are matched
                                        // whole so commas inside them do not split the value;
                                        // anything else runs to the next comma and is trimmed.
                                        var vals = System.Text.RegularExpressions.Regex.Matches(val.TrimStart('(').TrimEnd(')'), @"N'[^']*'|'[^']*'|[^,]+")
                                            .Cast<System.Text.RegularExpressions.Match>()
                                            .Select(m => m.Value.Trim()).ToArray();

                                        return new XElement(tableName + "Data",
                                            Enumerable.Range(0, columns.Length).Select(i =>
                                            {

                                                // An empty column or value gives null, which
                                                // XElement ignores, so that attribute is simply left
                                                // out of the row.
                                                if (!string.IsNullOrEmpty(columns[i]) && !string.IsNullOrEmpty(vals[i]))
                                                {
                                                    return new XAttribute(columns[i], vals[i]);
                                                }
                                                return null;
                                            })
                                        );
                                    })
                                ));
                            }
                        }
                    }
                }

                return rootXEle;
            }
            catch
            {

            }
            return null;
        }


        /// <summary>
        /// Stores a draft as a Trans record through the UpdateDatas procedure and returns its
        /// result. The XML is kept as JSON text in VoucherData, the form DraftFillingProcess parses
        /// back. A branch id of 0 or less only shows a warning. That case, a null element and any
        /// exception all return null.
        /// </summary>
        public string DraftSaveVoucherHistory(XElement draftSaveXEle, long branchId, int menuItemId, int voucherMethod, string vs)
        {
            try
            {
                if (branchId > 0)
                {
                    VSDisplayHelper vsdhelp = new VSDisplayHelper();
                    // The value from GetMaxDraftId is used as this draft's DraftId.
                    long maxId = vsdhelp.GetMaxDraftId(branchId);
                    if (draftSaveXEle != null)
                    {
                        string jsonString = string.Empty;
                        // If serialization fails, the draft is still saved, with empty
                        // VoucherData.
                        try
                        {
                            jsonString = JsonConvert.SerializeXNode(draftSaveXEle);
                        }
                        catch { }

                        var currentDate = DateTime.Now;
                        string cDate = currentDate.ToString("yyyy-MM-dd");
                        string cTime = string.Format("{0:HH:mm:ss}", DateTime.Now);


                        // Machine and user ids come from the login session values held in
                        // Enums.LoginUserSessionForDataLib.
                        XElement transXEle = new XElement("Trans",
                            new XAttribute("DraftId", maxId),
                            new XAttribute("MenuItemId", menuItemId),
                            new XAttribute("VoucherData", jsonString),
                            new XAttribute("CreatedDate", cDate),
                            new XAttribute("CreatedTime", cTime),
                            new XAttribute("MachineId", Enums.LoginUserSessionForDataLib._SysCode),
                            new XAttribute("UserId", Enums.LoginUserSessionForDataLib._userId),
                            new XAttribute("BranchId", branchId),
                            new XAttribute("VoucherMethod", voucherMethod),
                            new XAttribute("VS", vs));

                        DataConnHelper dch = new DataConnHelper();
                        // The record goes to UpdateDatas with trans type a, and that call's result
                        // string is returned to the caller.
                        return dch.GetResultFromDataBase(Enums.SPName.UpdateDatas.ToString(), transXEle, Enums.TransType.a.ToString());
                    }
                }
                else
                {
                    MSGHelper msgh = new MSGHelper();
                    msgh.MessageBox(Enums.MessageType.WARNING, "Please Select Branch.");
                }
            }
            catch
            {

            }
            return null;
        }


        /// <summary>
        /// Opens the draft picker as a modal dialog when the menu item has a positive id; fmData is
        /// used only for that check. The OK handler is attached before ShowDialog, which blocks
        /// until the dialog closes. The handler captures the target configuration and transaction,
        /// so a chosen draft fills this screen.
        /// </summary>
        public void ShowDraftProcess( LandevelMenuItemData fmData ,  FTransFeaturesData _transConfigData, LandevelBaseTrans _fbaseTrans)
        {
            if (fmData != null && fmData.MenuItemId > 0)
            {
                ShowDraftsUC uC = new ShowDraftsUC();
                uC.cwin._ButtonOkClickEvent += (s, e) =>
                {
                    ShowDraftsOkClickProcess(uC,  _transConfigData, _fbaseTrans);
                };
                uC.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Loads the single draft ticked in the picker's ShowDrafts grid. Zero or several ticked
        /// rows show a warning and leave the dialog open. Only drafts with Status 0 are read. If
        /// the returned text is empty nothing is filled, but the dialog still closes.
        /// </summary>
        private void ShowDraftsOkClickProcess(ShowDraftsUC uc,  FTransFeaturesData _transConfigData, LandevelBaseTrans _fbaseTrans)
        {
            try
            {
                if (uc != null)
                {
                    var bfd = _dexph.GetBFD(Enums.FTabs.ShowDrafts.ToString(), uc._configData);

                    var bodySource = _dexph.GetBodyDataSource(bfd);
                    List<FTransDynamicData> bfdIems = bodySource.ToList<FTransDynamicData>();
                    if (bfdIems != null && bfdIems.Count > 0)
                    {
                        // A row counts as chosen when its Select flag is true.
                        var selectedItems = bfdIems.Where(x => x.GetBooleanTValue(DraftEnum.Select.ToString())).ToList();
                        if (selectedItems != null)
                        {
                            if (selectedItems.Count == 1)
                            {
                                string draftId = selectedItems[0].GetStringTValue(DraftEnum.DraftId.ToString());
                                long draftIdValue = 0;
                                // A non-numeric DraftId becomes 0, and only the parsed number is
                                // placed into the query text.
                                long.TryParse(draftId, out draftIdValue);
                                string selJsonQuery = "select VoucherData from dbo.FI_Trans_DraftVoucher Where Status = 0 and DraftId = " + draftIdValue;
                                // The query returns the draft's VoucherData text, which
                                // DraftFillingProcess expects as JSON.
                                string resultJson = new GetDataBaseResultHelper().GetResultFromDB(selJsonQuery);
                                if (!string.IsNullOrEmpty(resultJson))
                                {
                                    // The draft is marked as used (Status 1) before filling, and
                                    // set back to Status 0 if filling fails.
                                    string updateQuery = "Update dbo.FI_Trans_DraftVoucher set Status = 1 where DraftId =" + draftIdValue;
                                    new GetDataBaseResultHelper().GetResultFromDB(updateQuery);
                                    try
                                    {
                                        new DraftsHelper().DraftFillingProcess(resultJson, _transConfigData, _fbaseTrans);
                                    }
                                    catch
                                    {
                                        new GetDataBaseResultHelper().GetResultFromDB("Update dbo.FI_Trans_DraftVoucher set Status = 0 where DraftId =" + draftIdValue);
                                        // The rethrow reaches the outer catch, which shows the
                                        // error as a warning; the Close below is skipped, so the
                                        // picker stays open.
                                        throw;
                                    }
                                }
                                if (uc.cwin != null)
                                {
                                    uc.cwin.Close();
                                }
                            }
                            else
                            if(selectedItems.Count>1)
                            {
                                MSGHelper h = new MSGHelper();
                                h.MessageBox(Enums.MessageType.WARNING, "Please select only one row");
                            }
                            else
                            {
                                MSGHelper h = new MSGHelper();
                                h.MessageBox(Enums.MessageType.WARNING, "Please select atleast one row");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this handler, including a rethrown fill error, ends here as a
                // warning showing the exception message.
                MSGHelper h = new MSGHelper();
                h.MessageBox(Enums.MessageType.WARNING, ex.Message);
            }
        }
    }
}
