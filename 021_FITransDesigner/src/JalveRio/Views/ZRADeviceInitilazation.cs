using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using SyvoDex.Transactions;

namespace JalveRio.Views
{
    /// <summary>
    /// ZRA Device Initilazation (menu FVI7DeviceInitilazation) over its design: Initilize registers
    /// the branch's smart invoice device (VSDC) with the company's TPIN and keeps what the device
    /// answers in dbo.FI_Trans_ZRA_InitilizedData, whose TPIN and branch every later device request
    /// starts with; the other buttons fetch the device's standard codes, item classification codes
    /// (which Save Classification Codes keeps as product class masters) and stock (import) items
    /// into the three grids. The requests go through ZRACommonHelper; the device is the stand-in of
    /// stubs/ZRAVsdc, which can't be reached, so each button tells the user so and nothing is kept.
    /// </summary>
    public class ZRADeviceInitilazation : LandevelBaseTrans
    {
        private LandevelTransDesigner _dh;
        private FIDevExpHelper _dexph;
        private MSGHelper _msgh;
        private readonly ZRACommonHelper _zra = new ZRACommonHelper();

        public ZRADeviceInitilazation(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            var design = new ZRADeviceInitilazationConfigDesign(this);
            _configData = design.GetSystemDefinedColumns(new FTransFeaturesData(0));
            design.GetStandardBFD(_configData);
            design.GetClassificationBFD(_configData);
            design.GetSelectStockItemsBFD(_configData);
            _configData.screenFunctionalityList = design.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
            ShowInitialisedDevice();
        }

        /// <summary>
        /// The TPIN and branch the device was last initialised with.
        /// </summary>
        private void ShowInitialisedDevice()
        {
            DataTable dt = _zra.GetCompanyTPINAndBranchId(_configData);
            if (dt != null && dt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue("HTIN", dt.Rows[0]["TIN"].ToString());
                _configData._headerData.AssignKeyValue("BranchId", dt.Rows[0]["BranchId"].ToString());
            }
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName == "Branches")
            {
                BranchDeviceDetails();
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// The chosen branch's device: the company's TPIN (company details), the branch's code as the
        /// device's branch id and its description as the device serial number.
        /// </summary>
        private void BranchDeviceDetails()
        {
            long branchId = _configData._headerData.GetCMDTValue("Branches").Id;
            if (branchId <= 0)
            {
                return;
            }
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(new ParameterizedQuery(
                "select (select top(1) TIN from dbo.CompanyDetails) as TIN, Code, Description from dbo.Mst where MstId = @MstId") { Parameters = { { "@MstId", branchId } } });
            if (dt != null && dt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue("HTIN", dt.Rows[0]["TIN"].ToString());
                _configData._headerData.AssignKeyValue("BranchId", dt.Rows[0]["Code"].ToString());
                _configData._headerData.AssignKeyValue("DeviceSerialNo", dt.Rows[0]["Description"].ToString());
            }
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Initilize":
                        InitilizeProcess();
                        break;
                    case "SelectCodes":
                        FillGrid(FTabs.BFD1, "code/selectCodes", "Standard Codes", response => CodeRows(response));
                        break;
                    case "ClassificationCodes":
                        FillGrid(FTabs.BFD2, "itemClass/selectItemsClass", "Classification Codes", response => Items(response, "data.itemClsList"));
                        break;
                    case "SaveClassificationCodes":
                        SaveClassificationCodes();
                        break;
                    case "SelectStockItems":
                        FillGrid(FTabs.BFD3, "imports/selectImportItems", "Get Stock Items", response => Items(response, "data.itemList"));
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void InitilizeProcess()
        {
            BranchDeviceDetails();
            if (!new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                return;
            }
            var request = new Dictionary<string, object>
            {
                { "tpin", _configData._headerData.GetStringTValue("HTIN") },
                { "bhfId", _configData._headerData.GetStringTValue("BranchId") },
                { "dvcSrlNo", _configData._headerData.GetStringTValue("DeviceSerialNo") }
            };
            JObject response;
            if (_zra.SendToDevice("initializer/selectInitInfo", "Device Initilazation", 0, request, out response))
            {
                string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(InitialisedData(response), SaveInitialisedQuery);
                _msgh.MessageBox(string.IsNullOrEmpty(result) ? MessageType.SuccessMsgType : MessageType.Error, string.IsNullOrEmpty(result) ? "Device Initilized Successfully." : result);
            }
        }

        internal static readonly string[] InitialisedColumns = { "tin", "taxprNm", "bsnsActv", "bhfId", "bhfNm", "bhfOpenDt", "prvncNm", "dstrtNm", "sctrNm", "locDesc", "hqYn",
            "mgrNm", "mgrTelNo", "mgrEmail", "sdcId", "mrcNo", "lastPchsInvcNo", "lastSaleRcptNo", "lastInvcNo", "lastSaleInvcNo", "lastTrainInvcNo", "lastProfrmInvcNo", "lastCopyInvcNo" };

        /// <summary>
        /// The device's answer (data.info) as the row of FI_Trans_ZRA_InitilizedData: each column the
        /// value of the field of its name, empty when the device does not send it.
        /// </summary>
        internal static XElement InitialisedData(JObject response)
        {
            JToken info = response.SelectToken("data.info") ?? new JObject();
            return new XElement("Info", InitialisedColumns.Select(x => new XAttribute(x, (string)info[x] ?? string.Empty)));
        }

        internal static readonly string SaveInitialisedQuery = "Delete from dbo.FI_Trans_ZRA_InitilizedData" + Environment.NewLine +
            "Insert into dbo.FI_Trans_ZRA_InitilizedData (" + string.Join(", ", InitialisedColumns) + ")" + Environment.NewLine +
            "select " + string.Join(", ", InitialisedColumns.Select(x => "@input.value('(/Info/@" + x + ")[1]', 'nvarchar(max)')"));

        /// <summary>
        /// Asks the device with the initialised TPIN and branch and the header's last request date,
        /// and fills the grid from the answer: each column the field of its name.
        /// </summary>
        private void FillGrid(FTabs grid, string endPoint, string title, Func<JObject, IEnumerable<JObject>> rows)
        {
            Dictionary<string, object> request = _zra.RequestBody(_configData);
            DateTime lastRequestDate = _configData._headerData.GetDateTimeTValue("LastReqDate");
            request["lastReqDt"] = (lastRequestDate == DateTime.MinValue ? new DateTime(2000, 1, 1) : lastRequestDate).ToString("yyyyMMddHHmmss");
            JObject response;
            if (!_zra.SendToDevice(endPoint, title, 0, request, out response))
            {
                return;
            }
            BFD bfd = _fdh.GetBFD(grid.ToString(), _configData);
            var source = _dexph.GetBodyDataSource(bfd);
            source.Clear();
            foreach (JObject item in rows(response))
            {
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                foreach (TransColumnPropertiesData column in bfd.bodyColsList)
                {
                    JToken value = item.GetValue(column.ColumnName, StringComparison.OrdinalIgnoreCase);
                    if (value != null && value.Type != JTokenType.Null)
                    {
                        row.AssignKeyValue(column.ColumnName, value.ToString());
                    }
                }
                _dexph.AddItemsToSource(bfd, row);
            }
        }

        internal static IEnumerable<JObject> Items(JObject response, string path)
        {
            return (response.SelectToken(path) ?? new JArray()).OfType<JObject>();
        }

        /// <summary>
        /// One row per code, each with the fields of its class.
        /// </summary>
        internal static IEnumerable<JObject> CodeRows(JObject response)
        {
            CodesData codes = (response.SelectToken("data") ?? new JObject()).ToObject<CodesData>();
            return (codes.clsList ?? new List<ClsList>()).SelectMany(c => (c.dtlList ?? new List<DtlList>()).Select(d => new JObject
            {
                ["cdCls"] = c.cdCls, ["cdClsNm"] = c.cdClsNm, ["userDfnNm1"] = c.userDfnNm1, ["cd"] = d.cd, ["cdNm"] = d.cdNm, ["userDfnCd1"] = d.userDfnCd1
            }));
        }

        /// <summary>
        /// The fetched classification codes as product class masters (the class name and its code),
        /// through the masters' own import.
        /// </summary>
        private void SaveClassificationCodes()
        {
            var rows = _dexph.GetBodyDataSource(_fdh.GetBFD(FTabs.BFD2.ToString(), _configData)).Where(x => !string.IsNullOrEmpty(x.GetStringTValue("itemClsCd"))).ToList();
            if (rows.Count == 0)
            {
                _msgh.MessageBox(MessageType.Error, "Select the classification codes first.");
                return;
            }
            var dt = new DataTable();
            dt.Columns.Add("MstId", typeof(long));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Code", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("ParentName", typeof(string));
            dt.Columns.Add("TypeId", typeof(int));
            int typeId = Convert.ToInt32(MstTypeId.ProductClass);
            foreach (var row in rows)
            {
                dt.Rows.Add(0L, row.GetStringTValue("itemClsNm"), row.GetStringTValue("itemClsCd"), string.Empty, string.Empty, typeId);
            }
            string result = new GetImportDataBaseResultHelper().MastersImportProcess(LoginUserSessionForDataLib._userId, typeId, 0, typeId, dt, LoginUserSessionForDataLib._SysCode);
            _msgh.MessageBox(string.IsNullOrEmpty(result) ? MessageType.SuccessMsgType : MessageType.Error, string.IsNullOrEmpty(result) ? "Classification Codes Saved Successfully." : result);
        }
    }
}
