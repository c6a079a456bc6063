/*
 * Builds a screen that checks GST sales data over a chosen date range. It fills three body tabs
 * from SQL over dbo.FI_Trans_GSTHeader rows with TransType 3, 4, 8 or 9. Tab B1 lists parties
 * missing a state or GST number, B2 lists products missing an HSN or with an invalid one, and B3
 * lists line items whose tax rates do not match the company's state against the party's state.
 * Header buttons reach these through ButtonProcess. The ValidateGST and ValidateHSN buttons only
 * work on rows already loaded into B1 or B2, so the matching Get button must run first.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using CalroVio.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;

namespace GalveFen.Transactions.Reports
{
	/// <summary>
	/// Interaction logic
	/// </summary>
	public class GSTR1UploadValidationsUC : FI_TransDesigner.Helpers.LandevelBaseTrans
	{
		public CustomGrid mainGrid;
		public CustomGrid mainGridPanel;
		/// <summary>
		/// Used only on load to run the screen loading process. It is not assigned anywhere in this
		/// class.
		/// </summary>
		public FusilTransProcess _oth;
		private FusilTransDesigner _dh;
		internal FTransViewModel _viewModel;
		internal FIDevExpHelper _dexph;
		public MSGHelper _msgh;
		/// <summary>
		/// Target for the deserialized GST search response. It is overwritten for each row that
		/// ValidateGST checks, so it only ever holds the last response.
		/// </summary>
		private WpfClass _myObj;

		#region Constructors		
		/// <summary>
		/// Order matters here: FMData is set before the view model is built from it, and
		/// _configData must be complete before Design reads it.
		/// </summary>
		public GSTR1UploadValidationsUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) 
			: base(fmData)
		{
			FMData = fmData;
			mainGridPanel = new CustomGrid();
			_viewModel = new FTransViewModel(FMData);
			mainGrid = new CustomGrid();
			_dh = new FusilTransDesigner(this);	
			// Starts from an empty feature set. The next line replaces it with the column layout
			// returned by GSTR1ValidateDesign, and that layout is what every tab lookup below
			// uses.
			_configData =  new FTransFeaturesData(0);
			_configData = new GSTR1ValidateDesign(this).GetSystemDefinedColumns(_configData);
			_myObj = new WpfClass();
			// Runs last because it builds the visible layout from the finished _configData.
			Design();
		}

		/// <summary>
		/// Hands the edit transaction id from _configData and the viewClicked flag to the shared
		/// loading routine once the control is shown.
		/// </summary>
		public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
		{
			_oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, 
				viewClicked, FMData, this);
		}

		/// <summary>
		/// Swaps the empty grid made in the constructor for the header layout built from
		/// _configData, and makes that layout the control's Content.
		/// </summary>
		private void Design()
		{
			mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
			Content = mainGridPanel;
		}
		#endregion
		/// <summary>
		/// Runs the shared configuration against this screen's FMData and _configData. It reports
		/// success in every case.
		/// </summary>
		public override bool ConfigureTransaction()
		{
			var fConfig = new FConfigHelper();
			fConfig.DevExpTransConfigProcess(FMData, _configData, this);
			return true;
		}
		
		public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{
			return base.LostKeyboardFocus(sender, columnData, rowData);
		}

		/// <summary>
		/// Reacts only to buttons whose column address starts with "H"; other columns and unknown
		/// names skip the switch. The base handler is still called for every button after the
		/// switch. ValidateGST is started without being awaited, so the base call can run while GST
		/// checks are still in progress.
		/// </summary>
		public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
		{

			if ((columnData.Address.StartsWith("H")))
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
			
			
			return base.ButtonProcess(sender, columnData, rowData);
		}

		/// <summary>
		/// Reloads the screen through the inherited RefreshTransaction.
		/// </summary>
		private void RefreshProcess()
		{
			RefreshTransaction();
		}

        /// <summary>
        /// Doubles every single quote so a date string placed inside a quoted SQL literal cannot
        /// end that literal early; for example O'Neil becomes O''Neil. A null input returns null,
        /// which string concatenation then adds as nothing.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Fills tab B1 with one row per distinct party result for the header's FromDate to ToDate
        /// range. The From/To values are read as yyyyMMdd strings from the header data.
        /// </summary>
        private void GetSelectedDatesPartyDataGettingProcess()
        {
			// DISTINCT gives one row per distinct combination of party, registration type, state,
			// GST and error text. The first matching WHEN decides ErrorDesc, so a party lacking
			// both state and GST gets only the combined message. A blank GST is reported as "GST
			// Missing" unless the registration type is the excluded id.
			string query = "select Distinct\r\nISNULL(dbo.MstName(AccountId),'') as Party,\r\nISNULL(dbo.MstName(c.GSTRegTypeId),'') as GSTRegType,\r\nISNULL(dbo.MstName(b.State),'') as State,\r\nISNULL(c.GST,'') as GST,\r\nCASE \r\n        WHEN ISNULL(c.GST, '') = '' AND ISNULL(b.State, 0) = 0 THEN 'State and GST Missing'\r\n        WHEN ISNULL(c.GST, '') = '' and ISNULL(c.GSTRegTypeId, 0) != 10009100000198 THEN 'GST Missing'\r\n        WHEN ISNULL(b.State, 0) = 0 THEN 'State Missing'\r\n        ELSE 'Valid' \r\nEND AS ErrorDesc\r\nFrom dbo.FI_Trans_GSTHeader a\r\nleft join dbo.MstAddress b on a.AccountId = b.MstId\r\nleft join dbo.MstRegistrationInfo c on a.AccountId = c.MstId\r\nwhere a.TransType in (3,4,8,9) and a.Date between '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.FromDate.ToString())) + "' \r\nand '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.ToDate.ToString())) + "'";

            // An empty or null result leaves B1 holding whatever rows it had before, and only
            // shows a message.
            var dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtbl != null && dtbl.Rows.Count > 0)
			{
                // Looks up the B1 body definition from _configData. Both the data source and the
                // row template come from it.
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    // Clearing first means pressing GetParty again replaces the list instead of
                    // appending duplicates.
                    bodySource.Clear();
                }
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    // Each row starts from B1's default values, so any column the query does not
                    // set keeps its default.
                    var newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // Every query column is wrapped in ISNULL, so these values arrive as strings.
                    // The checks guard against the column being absent or the cell being a true
                    // null reference.
                    if (dtbl.Columns.Contains("Party") && dtbl.Rows[i]["Party"] != null)
                    {
                        newRow.AssignKeyValue("Party", dtbl.Rows[i]["Party"]);
                    }
                    if (dtbl.Columns.Contains("GST") && dtbl.Rows[i]["GST"] != null)
                    {
                        // The query's GST column is stored under the GSTNo key, which is the key
                        // ValidateGST reads.
                        newRow.AssignKeyValue("GSTNo", dtbl.Rows[i]["GST"]);
                    }
                    if (dtbl.Columns.Contains("State") && dtbl.Rows[i]["State"] != null)
                    {
                        newRow.AssignKeyValue("State", dtbl.Rows[i]["State"]);
                    }
                    if (dtbl.Columns.Contains("GSTRegType") && dtbl.Rows[i]["GSTRegType"] != null)
                    {
                        newRow.AssignKeyValue("GSTRegType", dtbl.Rows[i]["GSTRegType"]);
                    }
                    if (dtbl.Columns.Contains("ErrorDesc") && dtbl.Rows[i]["ErrorDesc"] != null)
                    {
                        newRow.AssignKeyValue("ErrorDesc", dtbl.Rows[i]["ErrorDesc"]);
                    }
                    _dexph.AddItemsToSource(bfd, newRow);
                }
            }
            else
                _msgh.MessageBox(MessageType.Error, "No data found between given dates.");
        }

        /// <summary>
        /// Fills tab B2 with one row per distinct product, HSN name and HSN error for the date
        /// range. The inner joins mean only products that have both a GST product line and a
        /// dbo.MstBaseUnit row appear. The HSN name's length decides validity: a length of 4, 6 or
        /// 8 is Valid, so "1234" passes and "12345" gives Invalid HSN. A blank HSN id gives HSN
        /// Missing.
        /// </summary>
        private void GetSelectedDatesProductDataGettingProcess()
        {
            string query = "select Distinct\r\nISNULL(dbo.MstName(d.ProductId),'') as Product,\r\nISNULL(dbo.MstName(c.HSN),'') as HSN,\r\nCASE \r\n        WHEN ISNULL(c.HSN, '') = '' THEN 'HSN Missing'\r\n        WHEN LEN(dbo.MstName(ISNULL(c.HSN, 0))) NOT IN (4, 6, 8) THEN 'Invalid HSN'\r\n        ELSE 'Valid'\r\nEND AS HSNErrorDesc\r\nFrom dbo.FI_Trans_GSTHeader a\r\njoin dbo.FI_Trans_GSTProducts d on a.TransId = d.TransId\r\njoin dbo.MstBaseUnit c on d.ProductId = c.MstId\r\nwhere a.TransType in (3,4,8,9) and a.Date between '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.FromDate.ToString())) + "' \r\nand '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.ToDate.ToString())) + "'";

            var dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dtbl != null && dtbl.Rows.Count > 0)
            {
                // Same clear-then-fill flow as the party list, but it targets tab B2 with the
                // Product, HSN and HSNErrorDesc keys.
                BFD bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);
                if (bodySource != null && bodySource.Count > 0)
                {
                    bodySource.Clear();
                }
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    var newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    if (dtbl.Columns.Contains("Product") && dtbl.Rows[i]["Product"] != null)
                    {
                        newRow.AssignKeyValue("Product", dtbl.Rows[i]["Product"]);
                    }
                    if (dtbl.Columns.Contains("HSN") && dtbl.Rows[i]["HSN"] != null)
                    {
                        newRow.AssignKeyValue("HSN", dtbl.Rows[i]["HSN"]);
                    }
                    if (dtbl.Columns.Contains("HSNErrorDesc") && dtbl.Rows[i]["HSNErrorDesc"] != null)
                    {
                        newRow.AssignKeyValue("HSNErrorDesc", dtbl.Rows[i]["HSNErrorDesc"]);
                    }
                    _dexph.AddItemsToSource(bfd, newRow);
                }
            }
            else
                _msgh.MessageBox(MessageType.Error, "No data found between given dates.");
        }

        /// <summary>
        /// Starts the GST check and discards the returned task. Errors inside the loop are shown as
        /// messages by ValidateGST itself.
        /// </summary>
        private void GetValidateGST()
		{
			_ = ValidateGST();
		}

		/// <summary>
		/// Writes a ValidGST value onto every B1 row. Rows are handled one after another because
		/// each request is awaited before the next row starts. It always returns an empty string;
		/// the useful output is the ValidGST column.
		/// </summary>
		private async Task<string> ValidateGST()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var bodySource = _dexph.GetBodyDataSource(bfd);
			if (bodySource != null && bodySource.Count > 0)
            {
                // Base address of the GST search service; the search path and query string are
                // appended per row.
                String API_BASE_URL = "https://deprecatedgstapi.charteredinfo.com/commonapi/v1.1/";
                // Sent as the Action parameter of the search request.
                String action = "TP";
                for (int i = 0; i < bodySource.Count; i++)
                {
                    try
                    {
                        string gstNo = bodySource[i].GetStringTValue("GSTNo");
                        // Only a non-empty GSTNo triggers a web request; blank numbers are settled
                        // locally in the else branch.
                        if (!string.IsNullOrEmpty(gstNo))
                        {
                            // The same GST number is sent as both Gstin and SearchGstin, together
                            // with the ASP id and password held in the login session.
                            String urlStr = API_BASE_URL + "search?aspid=" + LoginUserSession.TaxProASPId + "&password=" + LoginUserSession.TaxProASPPwd + "&Action=" + action + "&Gstin=" + gstNo + "&SearchGstin=" + gstNo;
                            // A new client is created and disposed for every row that has a GST
                            // number.
                            using (HttpClient client = new HttpClient())
                            {
                                HttpResponseMessage response = await client.GetAsync(urlStr);
                                if (response.IsSuccessStatusCode)
                                {
                                    string responseContent = await response.Content.ReadAsStringAsync();

                                    // An empty success body writes nothing, so that row keeps any
                                    // earlier ValidGST value.
                                    if (!string.IsNullOrEmpty(responseContent))
                                    {
                                        _myObj = JsonConvert.DeserializeObject<WpfClass>(responseContent);

                                        // A response whose gstin is filled counts as found, and
                                        // the row shows the response's sts value. A response
                                        // without gstin, or a non-success HTTP status, shows "GST
                                        // Invalid".
                                        if (!string.IsNullOrEmpty(_myObj.gstin))
                                        {
                                            bodySource[i].AssignKeyValue("ValidGST", _myObj.sts);
                                        }
                                        else
                                            bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                                    }
                                }
                                else
                                    bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                            }
                        }
                        else
                        {
                            // A blank GST number is acceptable only when the registration type
                            // text is exactly "Unregistered". Any other type gives "GST Invalid".
                            if (bodySource[i].GetStringTValue("GSTRegType").Equals("Unregistered"))
                                bodySource[i].AssignKeyValue("ValidGST", "GST Not Required");
                            else
                                bodySource[i].AssignKeyValue("ValidGST", "GST Invalid");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The break stops the whole pass at the first exception, so later rows
                        // keep their previous ValidGST values.
                        _msgh.MessageBox(MessageType.Error, ex.Message);
                        break;
                    }
                }
            }
            else
                _msgh.MessageBox(MessageType.Error, "No data found for validate.");
            // The same empty string is returned whether the pass finished, stopped early or found
            // no rows.
            return string.Empty;
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and exceptions are shown as a message. Rows
        /// are checked one after another.
        /// </summary>
        private async void GetValidateHSN()
        {
            // Reads the rows already in tab B2, so GetProduct must have filled it first.
            BFD bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var bodySource = _dexph.GetBodyDataSource(bfd);
            if (bodySource != null && bodySource.Count > 0)
            {
                try
                {
                    for (int i = 0; i < bodySource.Count; i++)
                    {
                        // A null HSN is treated as empty, so it goes to the "HSN Invalid" branch
                        // instead of failing.
                        string hsn = bodySource[i].GetStringTValue("HSN") ?? "";
                        if (!string.IsNullOrEmpty(hsn))
                        {
                            // Sends the HSN as an attribute of a single element, in the form
                            // <HSNData HSN="..."/>.
                            XElement xml1 = new XElement("HSNData", new XAttribute("HSN", hsn));
                            // Any non-empty result from the HSN validation procedure counts as
                            // Valid; an empty or null result marks the row "HSN Invalid".
                            var result2 = await new DataConnHelper().GetXMLResultFromClientAuthDB(OldSPNames.User_HSNValidation.ToString(), xml1, OldTransTypes.User_HSNValidation.ToString());
                            if (!string.IsNullOrEmpty(result2))                     
                                bodySource[i].AssignKeyValue("ValidHSN", "Valid");
                            else
                                bodySource[i].AssignKeyValue("ValidHSN", "HSN Invalid");
                        }
                        else
                            bodySource[i].AssignKeyValue("ValidHSN", "HSN Invalid");
                    }
                }
                catch (Exception ex)
                {
                    // The try block wraps the whole loop, so one failed call ends the pass and
                    // leaves the remaining rows unchanged.
                    _msgh.MessageBox(MessageType.Error, ex.Message);
                }
            }
            else
                _msgh.MessageBox(MessageType.Error, "No data found for validate.");
        }

        /// <summary>
        /// Fills tab B3 with GST line items whose tax rates do not fit the supply type. It compares
        /// the company's state with the party's state: the same state expects CGST and SGST, and a
        /// different state expects IGST. The company's GST and State are required, and only the
        /// first row of dbo.CompanyDetails is used.
        /// </summary>
        private void GetInvalidTaxData()
        {
            var query = "Select GST,State From dbo.CompanyDetails";
            var compData = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (compData != null && compData.Rows.Count > 0)
            {
                long compstate = 0;
                string comGst = compData.Rows[0]["GST"].ToString();
                // A State that does not parse leaves compstate at 0, which then fails the check
                // below just as a missing state would.
                long.TryParse(compData.Rows[0]["State"].ToString(), out compstate);
                if(!string.IsNullOrEmpty(comGst) && compstate > 0)
                {
                    // Returns one row per line item. Each tax amount is AV * rate / 100: AV 1000
                    // with CGST 9 and SGST 9 gives CGST 90, SGST 90 and Net 1180. Net adds only
                    // SGST, CGST and IGST to AV, never Cess. Because each ISNULL wraps a whole
                    // expression, a null inside one makes that whole value 0.
                    var query1 = "select b.RNo as RNo,dbo.VoucherSeriesNo(a.TransId) as VoucherSeriesNo,dbo.MstName(a.AccountId) as AccountId,\r\nISNULL(mr.GST, '') as GST,dbo.MstName(ISNULL(ma.State, 0)) as State,ISNULL(ma.State, 0) as StateId,dbo.MstName(b.ProductId) as ProductId,ISNULL(b.Qty, 0) as Qty,ISNULL(b.Amount, 0) as Rate,\r\nISNULL(b.Qty * b.Amount, 0) as Gross,ISNULL(b.AV, 0) as AV,ISNULL(b.IGSTRate,0) as IGSTRate,ISNULL((b.AV * b.IGSTRate / 100), 0) as IGST,\r\nISNULL(b.CGSTRate,0) as CGSTRate,ISNULL((b.AV * b.CGSTRate / 100), 0) as CGST,ISNULL(b.SGSTRate,0) as SGSTRate,ISNULL((b.AV * b.SGSTRate / 100), 0) as SGST,\r\nISNULL((b.AV * b.CessRate / 100) + b.CessPerThousand, 0) as Cess,\r\nISNULL((b.AV) + (b.AV * b.SGSTRate / 100) + (b.AV * b.CGSTRate / 100) + (b.AV * b.IGSTRate / 100), 0) as Net\r\nFrom dbo.FI_Trans_GSTHeader a\r\njoin dbo.FI_Trans_GSTProducts b on a.TransId = b.TransId\r\nleft join dbo.MstRegistrationInfo mr on a.AccountId = mr.MstId\r\nleft join dbo.MstAddress ma on a.AccountId = ma.MstId\r\nwhere TransType in (3, 4, 8, 9) and a.Date between '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.FromDate.ToString())) + "' \r\nand '" + EscapeSqlLiteral(_configData._headerData.GetDateyyyyMMddTValue(FCols.ToDate.ToString())) + "' ";
                    var dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(query1);
                    if (dtbl != null && dtbl.Rows.Count > 0)
                    {
                        // Tab B3 is cleared only after the line query returns rows. With no rows,
                        // it keeps its old contents and a message is shown.
                        BFD bfd = _fdh.GetBFD(FTabs.B3.ToString(), _configData);
                        var bodySource = _dexph.GetBodyDataSource(bfd);
                        if(bodySource != null && bodySource.Count > 0)
                        {
                            bodySource.Clear();
                        }
                        for (int i = 0; i < dtbl.Rows.Count; i++)
                        {
                            long stateId = 0;
                            // StateId is the party address's state id, set to 0 by the query when
                            // there is no address row.
                            long.TryParse(dtbl.Rows[i]["StateId"].ToString(), out stateId);

                            decimal cgstRate = 0;
                            decimal.TryParse(dtbl.Rows[i]["CGSTRate"].ToString(), out cgstRate);
                            decimal sgstRate = 0;
                            decimal.TryParse(dtbl.Rows[i]["SGSTRate"].ToString(), out sgstRate);
                            decimal igstRate = 0;
                            decimal.TryParse(dtbl.Rows[i]["IGSTRate"].ToString(), out igstRate);

                            // Line items whose party has no state are skipped entirely; they add
                            // no row to B3.
                            if (stateId > 0)
                            {
                                // Same-state supply. In this branch the two checks below cannot
                                // both match, because the first needs IGST above 0 and the second
                                // needs IGST at 0. For example, IGST 18 with CGST and SGST at 0 is
                                // reported as "IGST Tax Rate Applied Instead Of GST Tax Rate".
                                if (compstate == stateId)
                                {
                                    if (cgstRate == 0 && sgstRate == 0 && igstRate > 0)
                                    {
                                        FTransDynamicData newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                        newRow.AssignKeyValue("VVoucherNo", dtbl.Rows[i]["VoucherSeriesNo"]);
                                        newRow.AssignKeyValue("VParty", dtbl.Rows[i]["AccountId"]);
                                        newRow.AssignKeyValue("VGST", dtbl.Rows[i]["GST"]);
                                        newRow.AssignKeyValue("VState", dtbl.Rows[i]["State"]);
                                        newRow.AssignKeyValue("VProduct", dtbl.Rows[i]["ProductId"]);
                                        // Convert.ToDecimal cannot meet a DB null here, because
                                        // the query wraps every numeric column in ISNULL.
                                        newRow.AssignKeyValue("Qty", Convert.ToDecimal(dtbl.Rows[i]["Qty"]));
                                        newRow.AssignKeyValue("AV", Convert.ToDecimal(dtbl.Rows[i]["AV"]));
                                        newRow.AssignKeyValue("CGSTRate", Convert.ToDecimal(dtbl.Rows[i]["CGSTRate"]));
                                        newRow.AssignKeyValue("CGST", Convert.ToDecimal(dtbl.Rows[i]["CGST"]));
                                        newRow.AssignKeyValue("SGSTRate", Convert.ToDecimal(dtbl.Rows[i]["SGSTRate"]));
                                        newRow.AssignKeyValue("SGST", Convert.ToDecimal(dtbl.Rows[i]["SGST"]));
                                        newRow.AssignKeyValue("IGSTRate", Convert.ToDecimal(dtbl.Rows[i]["IGSTRate"]));
                                        newRow.AssignKeyValue("IGST", Convert.ToDecimal(dtbl.Rows[i]["IGST"]));
                                        newRow.AssignKeyValue("Net", Convert.ToDecimal(dtbl.Rows[i]["Net"]));
                                        newRow.AssignKeyValue("TaxErrorDesc", "IGST Tax Rate Applied Instead Of GST Tax Rate");
                                        _dexph.AddItemsToSource(bfd, newRow);
                                    }
                                    // All three rates at 0 is reported in the same-state branch as
                                    // well. Together with the check above, each line item adds at
                                    // most one row here.
                                    if (cgstRate == 0 && sgstRate == 0 && igstRate == 0)
                                    {
                                        FTransDynamicData newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                        newRow.AssignKeyValue("VVoucherNo", dtbl.Rows[i]["VoucherSeriesNo"]);
                                        newRow.AssignKeyValue("VParty", dtbl.Rows[i]["AccountId"]);
                                        newRow.AssignKeyValue("VGST", dtbl.Rows[i]["GST"]);
                                        newRow.AssignKeyValue("VState", dtbl.Rows[i]["State"]);
                                        newRow.AssignKeyValue("VProduct", dtbl.Rows[i]["ProductId"]);
                                        newRow.AssignKeyValue("Qty", Convert.ToDecimal(dtbl.Rows[i]["Qty"]));
                                        newRow.AssignKeyValue("AV", Convert.ToDecimal(dtbl.Rows[i]["AV"]));
                                        newRow.AssignKeyValue("CGSTRate", Convert.ToDecimal(dtbl.Rows[i]["CGSTRate"]));
                                        newRow.AssignKeyValue("CGST", Convert.ToDecimal(dtbl.Rows[i]["CGST"]));
                                        newRow.AssignKeyValue("SGSTRate", Convert.ToDecimal(dtbl.Rows[i]["SGSTRate"]));
                                        newRow.AssignKeyValue("SGST", Convert.ToDecimal(dtbl.Rows[i]["SGST"]));
                                        newRow.AssignKeyValue("IGSTRate", Convert.ToDecimal(dtbl.Rows[i]["IGSTRate"]));
                                        newRow.AssignKeyValue("IGST", Convert.ToDecimal(dtbl.Rows[i]["IGST"]));
                                        newRow.AssignKeyValue("Net", Convert.ToDecimal(dtbl.Rows[i]["Net"]));
                                        newRow.AssignKeyValue("TaxErrorDesc", "Zero Tax Rate Applied");
                                        _dexph.AddItemsToSource(bfd, newRow);
                                    }
                                }

                                // Different-state supply, for example company state 5 and party
                                // state 7. IGST at 0 with CGST 9 and SGST 9 is reported as "GST
                                // Tax Rate Applied Instead Of IGST Tax Rate".
                                if (compstate != stateId)
                                {
                                    if(igstRate == 0)
                                    {
                                        if(cgstRate > 0 || sgstRate > 0)
                                        {
                                            FTransDynamicData newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                            newRow.AssignKeyValue("VVoucherNo", dtbl.Rows[i]["VoucherSeriesNo"]);
                                            newRow.AssignKeyValue("VParty", dtbl.Rows[i]["AccountId"]);
                                            newRow.AssignKeyValue("VGST", dtbl.Rows[i]["GST"]);
                                            newRow.AssignKeyValue("VState", dtbl.Rows[i]["State"]);
                                            newRow.AssignKeyValue("VProduct", dtbl.Rows[i]["ProductId"]);
                                            newRow.AssignKeyValue("Qty", Convert.ToDecimal(dtbl.Rows[i]["Qty"]));
                                            newRow.AssignKeyValue("AV", Convert.ToDecimal(dtbl.Rows[i]["AV"]));
                                            newRow.AssignKeyValue("CGSTRate", Convert.ToDecimal(dtbl.Rows[i]["CGSTRate"]));
                                            newRow.AssignKeyValue("CGST", Convert.ToDecimal(dtbl.Rows[i]["CGST"]));
                                            newRow.AssignKeyValue("SGSTRate", Convert.ToDecimal(dtbl.Rows[i]["SGSTRate"]));
                                            newRow.AssignKeyValue("SGST", Convert.ToDecimal(dtbl.Rows[i]["SGST"]));
                                            newRow.AssignKeyValue("IGSTRate", Convert.ToDecimal(dtbl.Rows[i]["IGSTRate"]));
                                            newRow.AssignKeyValue("IGST", Convert.ToDecimal(dtbl.Rows[i]["IGST"]));
                                            newRow.AssignKeyValue("Net", Convert.ToDecimal(dtbl.Rows[i]["Net"]));
                                            newRow.AssignKeyValue("TaxErrorDesc", "GST Tax Rate Applied Instead Of IGST Tax Rate");
                                            _dexph.AddItemsToSource(bfd, newRow);
                                        }                                       
                                    }
                                    // This cannot overlap the check above, which needs CGST or
                                    // SGST above 0. Each different-state line item therefore adds
                                    // at most one row.
                                    if(igstRate == 0 && cgstRate == 0 && sgstRate == 0)
                                    {
                                        FTransDynamicData newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                        newRow.AssignKeyValue("VVoucherNo", dtbl.Rows[i]["VoucherSeriesNo"]);
                                        newRow.AssignKeyValue("VParty", dtbl.Rows[i]["AccountId"]);
                                        newRow.AssignKeyValue("VGST", dtbl.Rows[i]["GST"]);
                                        newRow.AssignKeyValue("VState", dtbl.Rows[i]["State"]);
                                        newRow.AssignKeyValue("VProduct", dtbl.Rows[i]["ProductId"]);
                                        newRow.AssignKeyValue("Qty", Convert.ToDecimal(dtbl.Rows[i]["Qty"]));
                                        newRow.AssignKeyValue("AV", Convert.ToDecimal(dtbl.Rows[i]["AV"]));
                                        newRow.AssignKeyValue("CGSTRate", Convert.ToDecimal(dtbl.Rows[i]["CGSTRate"]));
                                        newRow.AssignKeyValue("CGST", Convert.ToDecimal(dtbl.Rows[i]["CGST"]));
                                        newRow.AssignKeyValue("SGSTRate", Convert.ToDecimal(dtbl.Rows[i]["SGSTRate"]));
                                        newRow.AssignKeyValue("SGST", Convert.ToDecimal(dtbl.Rows[i]["SGST"]));
                                        newRow.AssignKeyValue("IGSTRate", Convert.ToDecimal(dtbl.Rows[i]["IGSTRate"]));
                                        newRow.AssignKeyValue("IGST", Convert.ToDecimal(dtbl.Rows[i]["IGST"]));
                                        newRow.AssignKeyValue("Net", Convert.ToDecimal(dtbl.Rows[i]["Net"]));
                                        newRow.AssignKeyValue("TaxErrorDesc", "Zero Tax Rate Applied");
                                        _dexph.AddItemsToSource(bfd, newRow);
                                    }
                                }
                            }
                        }
                    }
                    else
                        _msgh.MessageBox(MessageType.Error, "No data found between given dates.");
                }
                else
                    _msgh.MessageBox(MessageType.Error, "Company State and GST is requred.");
            }
            else
                _msgh.MessageBox(MessageType.Error, "Company State and GST is requred.");
        }

        /// <summary>
        /// Adds nothing to the base combo box handling.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
    }
}
