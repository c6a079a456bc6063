/*
 * Screen that checks GST data for transactions between the header's from and to dates and lists
 * problems in three body grids. Header buttons are dispatched by column name. The party and
 * product buttons refill the Body and Body1 grids from SQL, and the tax button fills Body2 with
 * lines whose tax type does not fit the party's state. The two validate buttons read rows already
 * in Body or Body1 and write a result into each row, so they only have data to check after the
 * matching fetch button has run.
 */
using TeltaZa.Helpers;
using BelveLin.Helpers;

using CalroVio.Enums;
using FI_MessageLib.Helper;

using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;

using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;

namespace GalveFen.Transactions.Reports
{
    public class GSTR2UploadValidationsUC : FusilBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;

        /// <summary>
        /// Used only by the Loaded handler; it is not assigned in this class.
        /// </summary>
        public FusilTransProcess _oth;
        FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;

        public MSGHelper _msgh;
        /// <summary>
        /// Overwritten by each deserialized GST lookup response; only gstin and sts are read from
        /// it.
        /// </summary>
        WpfClass _myObj;

        /// <summary>
        /// Order matters: _dh needs this instance, and Design reads _configData, so the
        /// configuration must be built before Design runs. The empty FTransFeaturesData is replaced
        /// by the object that GSTR2ValidateDesign returns.
        /// </summary>
        public GSTR2UploadValidationsUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new GSTR2ValidateDesign(this).GetSystemDefinedColumns(_configData);
            _myObj = new WpfClass();
            Design();
        }

        /// <summary>
        /// Hands the config, the edit transaction id and the menu data to _oth, which does the
        /// screen's load work.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        /// <summary>
        /// Replaces the placeholder panel made in the constructor with the designer's header grid
        /// and shows it as the control's content.
        /// </summary>
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = this.mainGridPanel;
        }
        /// <summary>
        /// Always reports success; any failure inside DevExpTransConfigProcess surfaces as an
        /// exception, not as false.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            var _confighelper = new FConfigHelper();
            _confighelper.DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Both address branches are empty, so the result comes from the base class for every
        /// column.
        /// </summary>
        public override int LostKeyboardFocus(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith(FTabs.Header.Cp()))
            {

            }
            else if (columnData.Address.StartsWith(FTabs.Body.Cp()))
            {

            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Only header columns are dispatched, and only by ColumnName; unknown names do nothing.
        /// The base handler always runs afterwards. ValidateGST and ValidateHSN return at their
        /// first await, so base runs while their row checks are still going on.
        /// </summary>
        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith(FTabs.Header.Cp()))
            {
                switch (columnData.ColumnName)
                {
                    case "GetParty":
                        GetSelectedDatesPartyDataGettingProcess();
                        break;

                    case "GetProduct":
                        GetSelectedDatesProductDataGettingProcess();
                        break;
                    case "InvalidTaxData":
                        GetInvalidTaxData();
                        break;
                    case "ValidateGST":
                        GetValidateGST();
                        break;
                    case "ValidateHSN":
                        GetValidateHSN();
                        break;
                    case "Refresh":
                        RefreshProcess();
                        break;
                }
            }
            else if (columnData.Address.StartsWith(FTabs.Body.Cp()))
            {

            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Doubles each single quote so a value cannot end the SQL string literal, and turns null
        /// into an empty string. Example: O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// Reloads the whole transaction; the grids filled by the buttons are not cleared here.
        /// </summary>
        private void RefreshProcess()
        {
            RefreshTransaction();
        }
        /// <summary>
        /// Lists each distinct party on matching transactions in the Body grid. The CASE takes its
        /// first true branch, so a party with no GST and state 0 gets "State and GST Missing"
        /// rather than "GST Missing". The GST branch is skipped for one registration-type id.
        /// BETWEEN includes both dates.
        /// </summary>
        private void GetSelectedDatesPartyDataGettingProcess()
        {
            string fdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DFrom.ToString());
            string tdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DTo.ToString());
            string QryStr = @"select Distinct
ISNULL(dbo.MstName(AccountId),'') as Party,
ISNULL(dbo.MstName(c.GSTRegTypeId),'') as GSTRegType,
ISNULL(dbo.MstName(b.State),'') as State,
ISNULL(c.GST,'') as GST,
CASE 
        WHEN ISNULL(c.GST, '') = '' AND ISNULL(b.State, 0) = 0 THEN 'State and GST Missing'
        WHEN ISNULL(c.GST, '') = '' and ISNULL(c.GSTRegTypeId, 0) != 10009100000198 THEN 'GST Missing'
        WHEN ISNULL(b.State, 0) = 0 THEN 'State Missing'
        ELSE 'Valid' 
END AS ErrorDesc
From dbo.FI_Trans_GSTHeader a
left join dbo.MstAddress b on a.AccountId = b.MstId
left join dbo.MstRegistrationInfo c on a.AccountId = c.MstId
where a.TransType in (1,2,5,7,10) and a.Date between '" + EscapeSqlValue(fdate) + @"' 
and '" + EscapeSqlValue(tdate) + @"'";
            BelveLin.Helpers.GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            DataTable dt = _gdh.GetDataTableByQuery(QryStr);
            // On an empty result the grid keeps its previous rows and only the message is shown.
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    // Clearing first makes a repeated press replace the list instead of appending
                    // to it.
                    bodySource.Clear();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData transDynamicData;
                    FV2DesignerHelper _helper = new FV2DesignerHelper();
                    // Each row starts from the grid's default values, so grid columns the query
                    // does not supply keep their defaults.
                    transDynamicData = new FTransDynamicData(_helper.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    if (dt.Columns.Contains("Party") && dt.Rows[i]["Party"] != null)
                    {
                        transDynamicData.AssignKeyValue("Party", dt.Rows[i]["Party"]);
                    }
                    if (dt.Columns.Contains("GST") && dt.Rows[i]["GST"] != null)
                    {
                        // The query's GST column goes into the grid key GSTNo, the key ValidateGST
                        // reads.
                        transDynamicData.AssignKeyValue("GSTNo", dt.Rows[i]["GST"]);
                    }
                    if (dt.Columns.Contains("State") && dt.Rows[i]["State"] != null)
                    {
                        transDynamicData.AssignKeyValue("State", dt.Rows[i]["State"]);
                    }
                    if (dt.Columns.Contains("GSTRegType") && dt.Rows[i]["GSTRegType"] != null)
                    {
                        transDynamicData.AssignKeyValue("GSTRegType", dt.Rows[i]["GSTRegType"]);
                    }
                    if (dt.Columns.Contains("ErrorDesc") && dt.Rows[i]["ErrorDesc"] != null)
                    {
                        transDynamicData.AssignKeyValue("ErrorDesc", dt.Rows[i]["ErrorDesc"]);
                    }
                    _dexph.AddItemsToSource(bfd, transDynamicData);
                }
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(CalroVio.Enums.MessageType.Validation, "No data found between given dates.");
            }
        }
        /// <summary>
        /// Lists distinct products and their HSN names in Body1. An empty HSN gives "HSN Missing",
        /// and a name whose length is not 4, 6 or 8 gives "Invalid HSN". Example: a 5-character
        /// name such as 12345 is invalid, and 1234 is valid.
        /// </summary>
        private void GetSelectedDatesProductDataGettingProcess()
        {
            string fdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DFrom.ToString());
            string tdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DTo.ToString());
            string QryStr = @"select Distinct
ISNULL(dbo.MstName(d.ProductId),'') as Product,
ISNULL(dbo.MstName(c.HSN),'') as HSN,
CASE 
        WHEN ISNULL(c.HSN, '') = '' THEN 'HSN Missing'
        WHEN LEN(dbo.MstName(ISNULL(c.HSN, 0))) NOT IN (4, 6, 8) THEN 'Invalid HSN'
        ELSE 'Valid'
END AS HSNErrorDesc
From dbo.FI_Trans_GSTHeader a
join dbo.FI_Trans_GSTProducts d on a.TransId = d.TransId
join dbo.MstBaseUnit c on d.ProductId = c.MstId
where a.TransType in (1,2,5,7,10) and a.Date between '" + EscapeSqlValue(fdate) + @"' 
and '" + EscapeSqlValue(tdate) + @"'";
            BelveLin.Helpers.GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            DataTable dt = _gdh.GetDataTableByQuery(QryStr);
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body1.ToString(), _configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    bodySource.Clear();
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData transDynamicData;
                    FV2DesignerHelper _helper = new FV2DesignerHelper();
                    transDynamicData = new FTransDynamicData(_helper.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    if (dt.Columns.Contains("Product") && dt.Rows[i]["Product"] != null)
                    {
                        transDynamicData.AssignKeyValue("Product", dt.Rows[i]["Product"]);
                    }
                    if (dt.Columns.Contains("HSN") && dt.Rows[i]["HSN"] != null)
                    {
                        transDynamicData.AssignKeyValue("HSN", dt.Rows[i]["HSN"]);
                    }
                    if (dt.Columns.Contains("HSNErrorDesc") && dt.Rows[i]["HSNErrorDesc"] != null)
                    {
                        transDynamicData.AssignKeyValue("HSNErrorDesc", dt.Rows[i]["HSNErrorDesc"]);
                    }
                    _dexph.AddItemsToSource(bfd, transDynamicData);
                }
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(CalroVio.Enums.MessageType.Validation, "No data found between given dates.");
            }
        }
        /// <summary>
        /// Starts the lookup and returns at once; the task is never awaited. ValidateGST catches
        /// its own exceptions inside the row loop.
        /// </summary>
        private void GetValidateGST()
        {
            var task = ValidateGST();
        }
        /// <summary>
        /// Checks each Body row's GSTNo with the external GSTIN search service. A success response
        /// with a non-empty gstin stores its sts as ValidGST. A success with an empty body leaves
        /// ValidGST unchanged, and any other outcome stores "GST Invalid". It always returns an
        /// empty string.
        /// </summary>
        async Task<string> ValidateGST()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var bodySource = _dexph.GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count > 0)
            {
                // Every request URL is built by joining this base with the query string below.
                string API_BASE_URL = "https://deprecatedgstapi.charteredinfo.com/commonapi/v1.1/";
                string action = "TP";
                for (int i = 0; i < bodySource.Count; i++)
                {
                    try
                    {
                        var gstNo = bodySource[i].GetStringTValue("GSTNo");
                        if (!string.IsNullOrEmpty(gstNo))
                        {
                            // The escaped GSTIN is sent both as the Gstin and the SearchGstin
                            // parameter, with the session's ASP id and password also escaped into
                            // the query string.
                            var encodedGstNo = Uri.EscapeDataString(gstNo);
                            var url = API_BASE_URL + "search?aspid=" + Uri.EscapeDataString(Convert.ToString(FI_SessionLib.Constants.LoginUserSession.TaxProASPId) ?? string.Empty) + "&password=" + Uri.EscapeDataString(Convert.ToString(FI_SessionLib.Constants.LoginUserSession.TaxProASPPwd) ?? string.Empty) + "&Action=" + action + "&Gstin=" + encodedGstNo + "&SearchGstin=" + encodedGstNo;
                            // A new client is created and disposed for each row that has a GSTIN.
                            using (var client = new HttpClient())
                            {
                                var response = await client.GetAsync(url);
                                if (response.IsSuccessStatusCode)
                                {
                                    var content = await response.Content.ReadAsStringAsync();
                                    if (!string.IsNullOrEmpty(content))
                                    {
                                        _myObj = JsonConvert.DeserializeObject<WpfClass>(content);
                                        if (!string.IsNullOrEmpty(_myObj.gstin))
                                        {
                                            bodySource[i].AssignKeyValue("ValidGST", _myObj.sts);
                                        }
                                        else
                                        {
                                            bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                                        }
                                    }
                                }
                                else
                                {
                                    bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                                }
                            }
                        }
                        else
                        {
                            // A row with no GSTIN passes only when its registration-type name is
                            // exactly "Unregistered", a case-sensitive match on the text the party
                            // query filled in.
                            if (bodySource[i].GetStringTValue("GSTRegType").Equals("Unregistered"))
                            {
                                bodySource[i].AssignKeyValue("ValidGST", "GST Not Required");
                            }
                            else
                            {
                                bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MSGHelper _msg = new MSGHelper();
                        _msg.MessageBox(CalroVio.Enums.MessageType.Validation, ex.Message);
                        // The first failure shows its message and stops the loop; rows already
                        // checked keep their results, and later rows are left untouched.
                        break;
                    }
                }
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(CalroVio.Enums.MessageType.Validation, "No data found for validate.");
            }
            return string.Empty;
        }
        /// <summary>
        /// Checks each Body1 row's HSN by sending the element &lt;HSNData HSN="..."/&gt; to the
        /// AVA_GSTRHSN procedure. Any non-empty result marks the row "Valid", and an empty result
        /// marks it "HSN Invalid". Being async void, the caller cannot await it.
        /// </summary>
        async void GetValidateHSN()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body1.ToString(), _configData);
            var bodySource = _dexph.GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count > 0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    // A null HSN becomes empty and so falls to the "HSN Invalid" branch without a
                    // database call.
                    var hsn = bodySource[i].GetStringTValue("HSN") ?? "";
                    if (!string.IsNullOrEmpty(hsn))
                    {
                        XElement _xele = new XElement("HSNData",
                        new XAttribute("HSN", hsn)
                    );
                        DataConnHelper _dch = new DataConnHelper();
                        string strResult;
                        try
                        {
                            strResult = await _dch.GetXMLResultFromClientAuthDB(OldSPNames.AVA_GSTRHSN.ToString(), _xele, OldTransTypes.Initial.ToString());
                        }
                        catch (Exception ex)
                        {
                            MSGHelper _msg = new MSGHelper();
                            _msg.MessageBox(CalroVio.Enums.MessageType.Validation, ex.Message);
                            // A failed call shows its error and stops checking the remaining rows.
                            break;
                        }
                        if (!string.IsNullOrEmpty(strResult))
                        {
                            bodySource[i].AssignKeyValue("ValidHSN", "Valid");
                        }
                        else
                        {
                            bodySource[i].AssignKeyValue("ValidHSN", "HSN Invalid");
                        }
                    }
                    else
                    {
                        bodySource[i].AssignKeyValue("ValidHSN", "HSN Invalid");
                    }
                }
            }
            else
            {
                MSGHelper _msg = new MSGHelper();
                _msg.MessageBox(CalroVio.Enums.MessageType.Validation, "No data found for validate.");
            }
        }
        /// <summary>
        /// Lists product lines whose tax type does not fit the party's state in Body2. It needs a
        /// non-empty company GST and a positive company state id from the first CompanyDetails row;
        /// otherwise it shows the requirement message and queries nothing else.
        /// </summary>
        private void GetInvalidTaxData()
        {
            string cminfoQryStr = @"Select GST,State From dbo.CompanyDetails";
            BelveLin.Helpers.GetDataBaseResultHelper _gdh = new GetDataBaseResultHelper();
            DataTable cmpdt = _gdh.GetDataTableByQuery(cminfoQryStr);
            if (cmpdt != null && cmpdt.Rows.Count > 0)
            {
                long stateId = 0;
                var gst = cmpdt.Rows[0]["GST"].ToString();
                // A state value that does not parse leaves stateId at 0, which counts as missing
                // below.
                var isState = long.TryParse(cmpdt.Rows[0]["State"].ToString(), out stateId);
                if (!string.IsNullOrEmpty(gst) && stateId > 0)
                {
                    string fdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DFrom.ToString());
                    string tdate = _configData._headerData.GetDateyyyyMMddTValue(FCols.DTo.ToString());
                    // Taxes are worked out from AV: IGST is AV times IGSTRate over 100, and
                    // likewise for CGST and SGST. Net adds the three taxes to AV without Cess.
                    // Example: AV 1000 at IGSTRate 18 gives IGST 180 and Net 1180.
                    string QryStr = @"select b.RNo as RNo,dbo.VoucherSeriesNo(a.TransId) as VoucherSeriesNo,dbo.MstName(a.AccountId) as AccountId,
ISNULL(mr.GST, '') as GST,dbo.MstName(ISNULL(ma.State, 0)) as State,ISNULL(ma.State, 0) as StateId,dbo.MstName(b.ProductId) as ProductId,ISNULL(b.Qty, 0) as Qty,ISNULL(b.Amount, 0) as Rate,
ISNULL(b.Qty * b.Amount, 0) as Gross,ISNULL(b.AV, 0) as AV,ISNULL(b.IGSTRate,0) as IGSTRate,ISNULL((b.AV * b.IGSTRate / 100), 0) as IGST,
ISNULL(b.CGSTRate,0) as CGSTRate,ISNULL((b.AV * b.CGSTRate / 100), 0) as CGST,ISNULL(b.SGSTRate,0) as SGSTRate,ISNULL((b.AV * b.SGSTRate / 100), 0) as SGST,
ISNULL((b.AV * b.CessRate / 100) + b.CessPerThousand, 0) as Cess,
ISNULL((b.AV) + (b.AV * b.SGSTRate / 100) + (b.AV * b.CGSTRate / 100) + (b.AV * b.IGSTRate / 100), 0) as Net
From dbo.FI_Trans_GSTHeader a
join dbo.FI_Trans_GSTProducts b on a.TransId = b.TransId
left join dbo.MstRegistrationInfo mr on a.AccountId = mr.MstId
left join dbo.MstAddress ma on a.AccountId = ma.MstId
where TransType in (1,2,5,7,10)  and a.Date between '" + EscapeSqlValue(fdate) + @"' 
and '" + EscapeSqlValue(tdate) + @"' ";
                    DataTable dt = _gdh.GetDataTableByQuery(QryStr);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        BFD bfd = _fdh.GetBFD(FTabs.Body2.ToString(), _configData);
                        var bodySource = _dexph.GetBodyDataSource(bfd);
                        if (bodySource != null && bodySource.Count > 0)
                        {
                            bodySource.Clear();
                        }
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // TryParse failures leave each rate or state at 0, so unparsable
                            // values count as zero.
                            var PGST = dt.Rows[i]["GST"].ToString();
                            long psState = 0;
                            var isPState = long.TryParse(dt.Rows[i]["StateId"].ToString(), out psState);
                            decimal cgstRate = 0;
                            decimal.TryParse(dt.Rows[i]["CGSTRate"].ToString(), out cgstRate);
                            decimal sgstRate = 0;
                            decimal.TryParse(dt.Rows[i]["SGSTRate"].ToString(), out sgstRate);
                            decimal igstRate = 0;
                            decimal.TryParse(dt.Rows[i]["IGSTRate"].ToString(), out igstRate);
                            // Lines whose party has no address state (StateId 0) are skipped
                            // entirely.
                            if (psState > 0)
                            {
                                FTransDynamicData transDynamicData;
                                // Same state as the company but only IGST charged. Example:
                                // company state 5, party state 5, rates 0/0/18 gives a row. The
                                // next check needs different states, so at most one row is added
                                // per line.
                                if (stateId == psState && cgstRate == 0 && sgstRate == 0 && igstRate > 0)
                                {
                                    FV2DesignerHelper _helper = new FV2DesignerHelper();
                                    transDynamicData = new FTransDynamicData(_helper.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                    transDynamicData.AssignKeyValue("VVoucherNo", dt.Rows[i]["VoucherSeriesNo"]);
                                    transDynamicData.AssignKeyValue("VParty", dt.Rows[i]["AccountId"]);
                                    transDynamicData.AssignKeyValue("VGST", dt.Rows[i]["GST"]);
                                    transDynamicData.AssignKeyValue("VState", dt.Rows[i]["State"]);
                                    transDynamicData.AssignKeyValue("VProduct", dt.Rows[i]["ProductId"]);
                                    transDynamicData.AssignKeyValue("Qty", Convert.ToDecimal(dt.Rows[i]["Qty"]));
                                    transDynamicData.AssignKeyValue("AV", Convert.ToDecimal(dt.Rows[i]["AV"]));
                                    transDynamicData.AssignKeyValue("CGSTRate", Convert.ToDecimal(dt.Rows[i]["CGSTRate"]));
                                    transDynamicData.AssignKeyValue("CGST", Convert.ToDecimal(dt.Rows[i]["CGST"]));
                                    transDynamicData.AssignKeyValue("SGSTRate", Convert.ToDecimal(dt.Rows[i]["SGSTRate"]));
                                    transDynamicData.AssignKeyValue("SGST", Convert.ToDecimal(dt.Rows[i]["SGST"]));
                                    transDynamicData.AssignKeyValue("IGSTRate", Convert.ToDecimal(dt.Rows[i]["IGSTRate"]));
                                    transDynamicData.AssignKeyValue("IGST", Convert.ToDecimal(dt.Rows[i]["IGST"]));
                                    transDynamicData.AssignKeyValue("Net", Convert.ToDecimal(dt.Rows[i]["Net"]));
                                    transDynamicData.AssignKeyValue("TaxErrorDesc", "IGST Tax Rate Applied Instead Of GST Tax Rate");
                                    _dexph.AddItemsToSource(bfd, transDynamicData);
                                }
                                // Different state from the company but CGST or SGST charged with
                                // no IGST. Example: company 5, party 7, rates 9/9/0 gives a row.
                                if (stateId != psState && igstRate == 0)
                                {
                                    if (cgstRate > 0 || sgstRate > 0)
                                    {
                                        FV2DesignerHelper _helper = new FV2DesignerHelper();
                                        FTransDynamicData transDynamicData1 = new FTransDynamicData(_helper.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                        transDynamicData1.AssignKeyValue("VVoucherNo", dt.Rows[i]["VoucherSeriesNo"]);
                                        transDynamicData1.AssignKeyValue("VParty", dt.Rows[i]["AccountId"]);
                                        transDynamicData1.AssignKeyValue("VGST", dt.Rows[i]["GST"]);
                                        transDynamicData1.AssignKeyValue("VState", dt.Rows[i]["State"]);
                                        transDynamicData1.AssignKeyValue("VProduct", dt.Rows[i]["ProductId"]);
                                        transDynamicData1.AssignKeyValue("Qty", Convert.ToDecimal(dt.Rows[i]["Qty"]));
                                        transDynamicData1.AssignKeyValue("AV", Convert.ToDecimal(dt.Rows[i]["AV"]));
                                        transDynamicData1.AssignKeyValue("CGSTRate", Convert.ToDecimal(dt.Rows[i]["CGSTRate"]));
                                        transDynamicData1.AssignKeyValue("CGST", Convert.ToDecimal(dt.Rows[i]["CGST"]));
                                        transDynamicData1.AssignKeyValue("SGSTRate", Convert.ToDecimal(dt.Rows[i]["SGSTRate"]));
                                        transDynamicData1.AssignKeyValue("SGST", Convert.ToDecimal(dt.Rows[i]["SGST"]));
                                        transDynamicData1.AssignKeyValue("IGSTRate", Convert.ToDecimal(dt.Rows[i]["IGSTRate"]));
                                        transDynamicData1.AssignKeyValue("IGST", Convert.ToDecimal(dt.Rows[i]["IGST"]));
                                        transDynamicData1.AssignKeyValue("Net", Convert.ToDecimal(dt.Rows[i]["Net"]));
                                        transDynamicData1.AssignKeyValue("TaxErrorDesc", "GST Tax Rate Applied Instead Of IGST Tax Rate");
                                        _dexph.AddItemsToSource(bfd, transDynamicData1);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Uses the shared _msgh field, whereas the fetch methods above each create
                        // a new MSGHelper.
                        _msgh.MessageBox(MessageType.Validation, "No data found between given dates.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Validation, "Company State and GST is requred.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Validation, "Company State and GST is requred.");
            }
        }
        /// <summary>
        /// The null check has an empty body, so the result always comes from the base class.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
    }
}
