/*
 * Opens a modal "Search by GSTIN/UIN" dialog and fills its header fields from a JSON taxpayer
 * record passed in by the caller. The constructor builds the header layout, loads the state and
 * taxpayer-type master lists from the database, deserializes the JSON into WpfClass and its nested
 * address types, and copies those values into the header data before it shows the window. Taxpayer
 * type and state are matched by substring against the names in the master lists. The two address
 * lines are built by joining parts of the principal address with a comma. The constructor returns
 * only after the window closes; OK sets cwin.OKClicked first, so the caller can read it from cwin.
 */
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using ZenviRex.MastersData;
using ZenviRex.Helpers;
using ZenviRex.Rules;
using ZenviRex.Views;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;


namespace LanvaTo.Masters
{
    public class SearchGSTINUC : IMstInterfaces
    {
        /// <summary>
        /// Holds the header column definitions and the header values that the designer renders;
        /// FillingProcessForGST writes the JSON values into its _headerData.
        /// </summary>
        public FMstFeaturesData _configData;
        private LandevelMstDesigner _dh;
        private IMstConfig _ifusilConfig;
        /// <summary>
        /// Public so that the caller can read OKClicked from it once the constructor has returned.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// State master rows. They must be loaded before FillingProcessForGST, which searches them
        /// by name.
        /// </summary>
        private List<CommonMstData> stateList;
        /// <summary>
        /// Taxpayer-type master rows. They must be loaded before FillingProcessForGST, which
        /// matches the record's dty value against them.
        /// </summary>
        private List<CommonMstData> taxPayerTypeList;
        private WpfClass _myObj;
        /// <summary>
        /// The order of steps matters here. The columns must be added to _configData before Design
        /// renders it, the master lists must exist before the header is filled, and every handler
        /// must be attached before ShowDialog, which blocks until the window closes.
        /// </summary>
        public SearchGSTINUC(IMstConfig iconfig, string jsonString)
        {
            try
            {
                _ifusilConfig = iconfig;
                _configData = new FMstFeaturesData(0);
                _dh = new LandevelMstDesigner(this);
                _myObj = new WpfClass();

                // Adds the GSTIN header columns to _configData so that Design has something to lay
                // out.
                new SearchGSTINDesignUC().GetSystemDefinedColumns(_configData);
                Design();

                Loaded += SearchGSTINUC_Loaded;
                taxPayerTypeList = GetTaxPayerTypeList();
                stateList = GetStatesList();

                // This replaces the empty WpfClass created above. If jsonString is null or fails
                // to deserialize, the exception is passed on to the caller and no dialog is shown.
                _myObj = JsonConvert.DeserializeObject<WpfClass>(jsonString);
                // Runs after deserialization, so it works on the record from the caller rather
                // than on the empty object created earlier.
                FillingProcessForGST();

                cwin = new CustomWindow(this, "Ok", "Cancel", " Search by GSTIN/UIN") { Height = 580, Width = 460 };
                cwin.Loaded += cwin_Loaded;
                cwin._ButtonOkClickEvent += btnOk_Click;
                cwin.ShowDialog();
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace, so this
                // catch adds no handling of its own.
                throw;
            }
        }
        /// <summary>
        /// Builds one CommonMstData for each Mst row whose TypeId equals the numeric value of
        /// Enums.MstTypeId.State. If the query returns null or no rows, the method returns an empty
        /// list, and later state matching then finds nothing.
        /// </summary>
        private List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> stateList = new List<CommonMstData>();
            string query = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(Enums.MstTypeId.State).ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();
                    long id = 0;
                    // If MstId does not parse, TryParse leaves id at 0, so that row is still added
                    // with Id 0.
                    long.TryParse(dt.Rows[i]["MstId"].ToString(), out id);
                    commonMstData.Id = id;
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    commonMstData.Code = dt.Rows[i]["Code"].ToString();
                    commonMstData.Description = dt.Rows[i]["Description"].ToString();
                    stateList.Add(commonMstData);
                }
            }
            return stateList;
        }
        private List<CommonMstData> GetTaxPayerTypeList()
        {
            List<CommonMstData> taxPayerTypeList = new List<CommonMstData>();
            // Filters on the numeric value of Enums.MstTypeGroups.TaxpayerTypes; the rows are
            // mapped the same way as in GetStatesList.
            string query = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(Enums.MstTypeGroups.TaxpayerTypes).ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();
                    long id = 0;
                    long.TryParse(dt.Rows[i]["MstId"].ToString(), out id);
                    commonMstData.Id = id;
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    commonMstData.Code = dt.Rows[i]["Code"].ToString();
                    commonMstData.Description = dt.Rows[i]["Description"].ToString();
                    taxPayerTypeList.Add(commonMstData);
                }
            }
            return taxPayerTypeList;
        }
        /// <summary>
        /// Writes nothing when gstin is null or empty, so the header keeps whatever values the
        /// design gave it. Whenever gstin is set, pradr.addr is read directly.
        /// </summary>
        private void FillingProcessForGST()
        {
            if (!string.IsNullOrEmpty(_myObj.gstin))
            {
                // Joins building number and floor. For example, bno "12," and flno "2nd Floor"
                // give "12,2nd Floor".
                string address1 = ClubValues(_myObj.pradr.addr.bno, _myObj.pradr.addr.flno);
                string address2 = ClubValues(_myObj.pradr.addr.bnm, _myObj.pradr.addr.st);

                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.LegalNameofBusiness.ToString(), _myObj.lgnm);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.TradeName.ToString(), _myObj.tradeNam);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.GST.ToString(), _myObj.gstin);
                // Picks the first taxpayer type whose Name contains dty, in query order. For
                // example, dty "Regular" would match a Name of "Regular Taxpayer".
                var taxPayer = taxPayerTypeList.Where(x => x.Name.Contains(_myObj.dty)).ToList();
                if (taxPayer != null && taxPayer.Count > 0)
                {
                    // Stores the whole CommonMstData object rather than its name; with no match,
                    // GSTRegTypeId is left unset.
                    _configData._headerData.AssignKeyValue(MstColumns.MstColNames.GSTRegTypeId.ToString(), taxPayer[0]);
                }
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.ConstitutionofBusiness.ToString(), _myObj.ctb);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.GSTINStatus.ToString(), _myObj.sts);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.Address1.ToString(), address1);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.Address2.ToString(), address2);
                // Address3 receives the district, and City receives the locality (loc) on the next
                // line.
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.Address3.ToString(), _myObj.pradr.addr.dst);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.City.ToString(), _myObj.pradr.addr.loc);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.PIN.ToString(), _myObj.pradr.addr.pncd);
                _configData._headerData.AssignKeyValue(MstColumns.MstColNames.EInvStatus.ToString(), _myObj.einvoiceStatus);
                // Matches the state by substring in the same way as the taxpayer type. The first
                // state whose Name contains stcd is stored, and with no match State is left as it
                // was.
                var stateData = stateList.Where(x => x.Name.Contains(_myObj.pradr.addr.stcd)).ToList();
                if (stateData.Count > 0)
                {
                    _configData._headerData.AssignKeyValue(MstColumns.MstColNames.State.ToString(), stateData[0]);
                }

            }
        }
        /// <summary>
        /// Strips leading and trailing commas from each part, then joins the non-empty parts with
        /// one comma. For example, ",A-5," and "MG Road" give "A-5,MG Road", and "" and "Sector 4,"
        /// give "Sector 4". Two empty parts give an empty string.
        /// </summary>
        private string ClubValues(string data1, string data2)
        {
            string clubValues = string.Empty;
            data1 = data1.Trim(',');
            data2 = data2.Trim(',');
            if (!string.IsNullOrEmpty(data1) && !string.IsNullOrEmpty(data2))
            {
                clubValues = data1 + "," + data2;
            }
            else if (!string.IsNullOrEmpty(data1))
            {
                clubValues = data1;
            }
            else if (!string.IsNullOrEmpty(data2))
            {
                clubValues = data2;
            }
            return clubValues;
        }
        /// <summary>
        /// Focuses the first header control when the window loads; the control's own Loaded handler
        /// does the same.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }
        /// <summary>
        /// OKClicked is set before Close so that the caller can tell OK from Cancel after
        /// ShowDialog returns.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
        private void SearchGSTINUC_Loaded(object sender, RoutedEventArgs e)
        {
            new LandevelMstDesignerHelper().FirstControlFocus(_configData.HeaderColsList.ToArray());
        }
        /// <summary>
        /// Renders the header columns in _configData and uses the result as this control's content.
        /// </summary>
        private void Design()
        {
            Content = _dh.MstDesignProcess(_configData);
        }
    }
    /// <summary>
    /// The shape of the JSON record. Newtonsoft.Json maps JSON keys onto these property names and
    /// leaves a property null when its key is absent.
    /// </summary>
    public class WpfClass
    {
        public string stjCd { get; set; }
        public string stj { get; set; }
        public string dty { get; set; }
        public string lgnm { get; set; }
        public List<Adadr> adadr { get; set; }
        public string cxdt { get; set; }
        public string gstin { get; set; }
        public List<string> nba { get; set; }
        public string lstupdt { get; set; }
        public string rgdt { get; set; }
        public string ctb { get; set; }
        /// <summary>
        /// The principal address. FillingProcessForGST reads pradr.addr without a null check
        /// whenever gstin is non-empty.
        /// </summary>
        public Pradr pradr { get; set; }
        public string ctjCd { get; set; }
        public string sts { get; set; }
        public string tradeNam { get; set; }
        public string ctj { get; set; }
        public string einvoiceStatus { get; set; }
    }
    /// <summary>
    /// Address parts of the record. FillingProcessForGST joins bno/flno and bnm/st into the two
    /// address lines and copies dst, loc, pncd and stcd directly.
    /// </summary>
    public class Addr
    {
        public string bnm { get; set; }
        public string st { get; set; }
        public string loc { get; set; }
        public string bno { get; set; }
        public string stcd { get; set; }
        public string dst { get; set; }
        public string city { get; set; }
        public string flno { get; set; }
        public string lt { get; set; }
        public string lg { get; set; }
        public string pncd { get; set; }
    }
    /// <summary>
    /// Has the same shape as Pradr: an Addr paired with an ntr string.
    /// </summary>
    public class Adadr
    {
        public Addr addr { get; set; }
        public string ntr { get; set; }
    }
    public class Pradr
    {
        public Addr addr { get; set; }
        public string ntr { get; set; }
    }
}
