using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using ZalnoLix;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The e-invoice (IRN) and e-way bill steps of the transaction screens: party and tax class details,
    /// seller and buyer checks, the e-way bill details dialog, the IRN and e-way bill requests before a
    /// save or for a saved voucher, and the edit, delete and cancel checks of vouchers that already
    /// have an IRN or an e-way bill. The portal calls go through ZalnoLix (EInvHelper,
    /// EWBGenerationHelper), which log and show a refusal and return false.
    /// </summary>
    public struct EInvoiceHelper
    {
        MSGHelper _msgh;
        TransReqValsHelper _trvh;

        #region Party, tax class and company

        public void PartyDetailsGettingProcess(FTransDynamicData headerData, string accName)
        {
            _trvh.PartyDetailsAssigningForEinvoice(headerData, accName);
        }

        public void TaxclassDescriptionProcess(FTransDynamicData headerData)
        {
            _trvh.TaxDescriptionAssigningForEinvoice(headerData);
        }

        /// <summary>
        /// The company details; in branch-wise e-invoicing the address, GSTIN and contacts of the
        /// branch replace them when the branch has them.
        /// </summary>
        public CompanyData GetCompanyData(long branchId)
        {
            CompanyData compData = new CompanyDetailsHelper().GetCompanyDetails();
            if (LoginUserOptions.EnableBranchWiseMultiCompanyEInvoiceandEWayBill && branchId > 0)
            {
                string getBranchData = " select c.Address1,c.Address2,c.City,c.PIN,dbo.MstCode(c.State) as State,c.Email,c.MobileNo,b.GST From dbo.Mst a" +
                                       " join dbo.MstRegistrationInfo b on a.MstId = b.MstId " +
                                       " join dbo.MstAddress c on a.MstId = c.MstId " +
                                       " where a.MstId = @BranchId";
                DataTable branchDt = new GetDataBaseResultHelper().GetDataTableByQuery(WithParameter(getBranchData, "@BranchId", branchId));
                if (branchDt != null && branchDt.Rows.Count > 0)
                {
                    DataRow row = branchDt.Rows[branchDt.Rows.Count - 1];
                    compData.Address1 = row["Address1"].ToString();
                    compData.Address2 = row["Address2"].ToString();
                    compData.City = row["City"].ToString();
                    compData.PIN = row["PIN"].ToString();
                    compData.StateCode = row["State"].ToString();
                    compData.Email = row["Email"].ToString();
                    compData.MobileNo = row["MobileNo"].ToString();
                    compData.GST = row["GST"].ToString();
                }
            }
            return compData;
        }

        /// <summary>
        /// Every state master row. State names begin with their code (e.g. "29-..."), which the
        /// callers match on.
        /// </summary>
        public List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> lstStates = new List<CommonMstData>();
            string getStateList = " select MstId,Name,Code,Description from dbo.Mst where TypeId = @TypeId";
            DataTable allStatesDt = new GetDataBaseResultHelper().GetDataTableByQuery(WithParameter(getStateList, "@TypeId", Convert.ToInt32(MstTypeId.State)));
            if (allStatesDt != null)
            {
                foreach (DataRow row in allStatesDt.Rows)
                {
                    lstStates.Add(GetMstData(row));
                }
            }
            return lstStates;
        }

        /// <summary>
        /// Loads the company (or branch) details of the voucher's branch into compData and checks the
        /// seller and buyer details the portal needs; the first missing one is shown.
        /// </summary>
        public bool CheckEInvoiceValidation(FTransDynamicData headerData, out CompanyData compData)
        {
            compData = GetCompanyData(GetBranchId(headerData));
            return _trvh.ValidationForEInvoiceBuyerAndSellerDetails(compData, headerData);
        }

        #endregion

        #region E-way bill details

        /// <summary>
        /// The default e-way bill details of the voucher: dispatch from the company (or branch),
        /// ship to the party, and the party's default transport mode, vehicle type and distance.
        /// </summary>
        public Dictionary<string, object> EWaybillDefaultValuesFilling(FTransDynamicData headerData, string accName)
        {
            _trvh.PartyDetailsAssigningForEinvoice(headerData, accName);
            CompanyData compData = GetCompanyData(GetBranchId(headerData));
            List<CommonMstData> states = GetStatesList();
            CommonMstData party = GetParty(headerData, accName);

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict[EInvCols.DispNm.ToString()] = compData.CompanyName;
            dict[EInvCols.DispAdd1.ToString()] = compData.Address1;
            dict[EInvCols.DispAdd2.ToString()] = compData.Address2;
            dict[EInvCols.DispLoc.ToString()] = compData.City;
            dict[EInvCols.DispPin.ToString()] = compData.PIN;
            dict[EInvCols.DispState.ToString()] = states.FirstOrDefault(x => !string.IsNullOrEmpty(compData.StateCode) && x.Name.StartsWith(compData.StateCode)) ?? new CommonMstData() { Code = string.Empty };

            dict[EInvCols.ShipGST.ToString()] = headerData.GetStringTValue("PartyGST");
            dict[EInvCols.ShipConsigneName.ToString()] = party.Name;
            dict[EInvCols.ShipPartyAccountName.ToString()] = party.Name;
            dict[EInvCols.ShipAdd1.ToString()] = headerData.GetStringTValue("PartyAddress1");
            dict[EInvCols.ShipAdd2.ToString()] = headerData.GetStringTValue("PartyAddress2");
            dict[EInvCols.ShipLoc.ToString()] = headerData.GetStringTValue("PartyCity");
            dict[EInvCols.ShipPin.ToString()] = headerData.GetStringTValue("PartyPIN");
            dict[EInvCols.ShipState.ToString()] = states.FirstOrDefault(x => x.Name == headerData.GetStringTValue("PartyState")) ?? new CommonMstData() { Code = string.Empty };

            dict[EInvCols.TransporterMode.ToString()] = GetMstData(headerData.GetLongTValue("EwbTransportMode"));
            dict[EInvCols.VehType.ToString()] = GetMstData(headerData.GetLongTValue("EwbVehicleTypeId"));
            dict[EInvCols.Transport_Dist.ToString()] = headerData.GetStringTValue("Distance");
            return dict;
        }

        /// <summary>
        /// Shows the e-way bill details dialog with the given details; isSave is true when the user
        /// confirms it, and the dialog's values are then returned. A saved voucher whose e-way bill is
        /// already generated does not open the dialog.
        /// </summary>
        public Dictionary<string, object> EWaybillDetailsButtonProcess(Dictionary<string, object> eWaybillDict, FTransDynamicData headerData, long transId, out bool isSave)
        {
            isSave = false;
            Dictionary<string, object> dict = eWaybillDict ?? new Dictionary<string, object>();
            if (transId > 0 && IsEWayBillActive(transId))
            {
                _msgh.MessageBox(MessageType.Information, "E-Way Bill already generated.");
                return dict;
            }
            using (FEWaybillUC ewbUC = new FEWaybillUC(dict))
            {
                if (ewbUC.cwin.OKClicked)
                {
                    isSave = true;
                    foreach (var item in ewbUC._configData._headerData._MyDict)
                    {
                        dict[item.Key] = item.Value?.TValue;
                    }
                }
            }
            return dict;
        }

        #endregion

        #region IRN

        /// <summary>
        /// Requests the IRN of the voucher being saved; the caller saves only when this returns true.
        /// The IRN, acknowledgement and signed QR code are then put on the header.
        /// </summary>
        public async Task<bool> IsIRNGenerated(FTransDynamicData headerData, BFD bfd, long transId, string vs, int vn,
            Dictionary<string, object> eWaybillDict, CompanyData compData, string docType)
        {
            return await GenerateIRNProcess(headerData, GetRows(bfd), new List<Dictionary<string, object>>(), eWaybillDict, compData, transId, vs, vn, docType);
        }

        /// <summary>
        /// Requests the IRN of a saved voucher (opened for it) and marks the voucher as e-invoiced.
        /// </summary>
        public async Task<bool> GenerateIRN(FTransFeaturesData configData, Dictionary<string, object> eWaybillDict, string transId, string vs, int vn, string docType)
        {
            long id = 0;
            long.TryParse(transId, out id);
            CompanyData compData;
            if (id > 0 && CheckEInvoiceValidation(configData._headerData, out compData))
            {
                List<BFD> bodies = (configData.BfdList ?? new List<BFD>()).Where(x => !x.IsHeaderDesign).ToList();
                var rows = bodies.Count > 0 ? GetRows(bodies[0]) : new List<Dictionary<string, object>>();
                var cdRows = bodies.Skip(1).SelectMany(GetRows).Where(x => x.ContainsKey(FCols.CDExclAmount.ToString())).ToList();
                if (await GenerateIRNProcess(configData._headerData, rows, cdRows, eWaybillDict, compData, id, vs, vn, docType))
                {
                    new GetDataBaseResultHelper().GetResultFromDB(WithParameter(" Update dbo." + FTables.FEInvoice.ToString() + " Set IsEInvoice = 1 Where TransId = @TransId", "@TransId", id));
                    _msgh.MessageBox(MessageType.Information, "E-Invoice generated.");
                    return true;
                }
            }
            return false;
        }

        private async Task<bool> GenerateIRNProcess(FTransDynamicData headerData, List<Dictionary<string, object>> rows, List<Dictionary<string, object>> cdRows,
            Dictionary<string, object> eWaybillDict, CompanyData compData, long transId, string vs, int vn, string docType)
        {
            Dictionary<string, object> headerDict = GetHeaderDict(headerData);
            headerDict[EInvCols.SupplyType.ToString()] = "B2B";
            headerDict[EInvCols.RegRev.ToString()] = headerData.GetStringTValue(EInvCols.EInvReqForwardCharge.ToString()) == "Y" ? "Y" : "N";
            headerDict[EInvCols.IgstOnIntra.ToString()] = "N";
            headerDict[EInvCols.DocType.ToString()] = docType;
            headerDict[EInvCols.RefNo.ToString()] = vs + vn.ToString();
            headerDict[EInvCols.RefDt.ToString()] = headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            headerDict[FCols.PartyName.ToString()] = GetParty(headerData, FCols.AccountId.ToString());

            EInvHelper einv = new EInvHelper(compData.GST);
            await einv.GetEInvStatus(compData.GST);
            if (await einv.GenerateIRN(compData, headerDict, rows, eWaybillDict ?? new Dictionary<string, object>(), transId, cdRows))
            {
                headerData.AddMemberToDict(EInvCols.EInvIRN.ToString(), FDataTypes.STR.ToString(), headerDict[EInvCols.Irn.ToString()]);
                headerData.AddMemberToDict(EInvCols.EInvAckNo.ToString(), FDataTypes.STR.ToString(), headerDict[EInvCols.AckNo.ToString()]);
                headerData.AddMemberToDict(EInvCols.EInvAckDt.ToString(), FDataTypes.STR.ToString(), headerDict[EInvCols.AckDt.ToString()]);
                headerData.AddMemberToDict(EInvCols.EInvSignedQRCode.ToString(), FDataTypes.STR.ToString(), headerDict[EInvCols.SignedQrcode.ToString()]);
                return true;
            }
            return false;
        }

        #endregion

        #region E-way bill

        /// <summary>
        /// Requests the e-way bill of the voucher being saved; the caller saves only when this
        /// returns true.
        /// </summary>
        public async Task<bool> IsEWBGenerated(FTransDynamicData headerData, BFD bfd, long transId, string vs, int vn,
            Dictionary<string, object> eWaybillDict, CompanyData compData, string transType, string docType)
        {
            var dict = GetEWayBillDict(headerData, GetRows(bfd), eWaybillDict, compData, vs, vn, transType, docType);
            return await new EWBGenerationHelper(compData.GST).GenerateEWayBill(transId.ToString(), headerData.GetStringTValue(EInvCols.EInvIRN.ToString()), dict);
        }

        /// <summary>
        /// Requests the e-way bill of a saved voucher (opened for it) and marks the voucher's header.
        /// </summary>
        public async Task<bool> GenEWBAsync(string transId, string vs, int vn, string transType, string docType, FTransFeaturesData configData, Dictionary<string, object> eWaybillDict)
        {
            long id = 0;
            long.TryParse(transId, out id);
            CompanyData compData;
            if (id > 0 && CheckEInvoiceValidation(configData._headerData, out compData))
            {
                BFD body = (configData.BfdList ?? new List<BFD>()).FirstOrDefault(x => !x.IsHeaderDesign);
                var dict = GetEWayBillDict(configData._headerData, GetRows(body), eWaybillDict, compData, vs, vn, transType, docType);
                if (await new EWBGenerationHelper(compData.GST).GenerateEWayBill(id.ToString(), configData._headerData.GetStringTValue(EInvCols.EInvIRN.ToString()), dict))
                {
                    new GetDataBaseResultHelper().GetResultFromDB(WithParameter(" Update dbo." + FTables.FHeader.ToString() + " Set IsEWayBill = 1 Where TransId = @TransId", "@TransId", id));
                    _msgh.MessageBox(MessageType.Information, "E-Way Bill generated.");
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The e-way bill details with the voucher's document, parties and items.
        /// </summary>
        private Dictionary<string, dynamic> GetEWayBillDict(FTransDynamicData headerData, List<Dictionary<string, object>> rows, Dictionary<string, object> eWaybillDict,
            CompanyData compData, string vs, int vn, string transType, string docType)
        {
            Dictionary<string, dynamic> dict = new Dictionary<string, dynamic>();
            foreach (var item in eWaybillDict ?? new Dictionary<string, object>())
            {
                dict[item.Key] = item.Value;
            }
            dict["TransType"] = transType;
            dict["DocType"] = docType;
            dict["DocNo"] = vs + vn.ToString();
            dict["DocDate"] = headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            dict["FromGSTIN"] = compData.GST;
            dict["ToGSTIN"] = headerData.GetStringTValue("PartyGST");
            string[] itemCols = { FCols.Item.ToString(), "HSN", FCols.Qty.ToString(), "Unit", FCols.ExclAmount.ToString(), FCols.CgstRate.ToString(), FCols.SgstRate.ToString(), FCols.IgstRate.ToString(), FCols.CessRate.ToString() };
            dict["ItemList"] = rows.Select(r => itemCols.Where(r.ContainsKey).ToDictionary(c => c, c => r[c] is CommonMstData ? ((CommonMstData)r[c]).Name : r[c])).ToList();
            return dict;
        }

        #endregion

        #region Edit, delete and cancel checks

        /// <summary>
        /// A voucher with an active IRN or e-way bill can't be edited or deleted; one opened to
        /// generate its IRN or e-way bill (IsEinv) passes.
        /// </summary>
        public bool EInvoiceEditOrDeleteValidationProcess(long transId, string operationType, FTransFeaturesData configData)
        {
            if (configData._editTransDetails != null && configData._editTransDetails.IsEinv)
            {
                return true;
            }
            return GeneratedDocumentsCheck(transId, operationType);
        }

        /// <summary>
        /// A voucher with an active IRN or e-way bill is cancelled only after these are cancelled at
        /// the portal (E-Invoice / E-Way Bill cancellation).
        /// </summary>
        public bool EInvoiceCancelValidationProcess(long transId, string operationType)
        {
            return GeneratedDocumentsCheck(transId, operationType);
        }

        private bool GeneratedDocumentsCheck(long transId, string process)
        {
            if (transId > 0)
            {
                if (IsIRNActive(transId))
                {
                    _msgh.MessageBox(MessageType.Warning, "E-Invoice is generated for this voucher. Cancel the E-Invoice first to " + process + " it.");
                    return false;
                }
                if (IsEWayBillActive(transId))
                {
                    _msgh.MessageBox(MessageType.Warning, "E-Way Bill is generated for this voucher. Cancel the E-Way Bill first to " + process + " it.");
                    return false;
                }
            }
            return true;
        }

        private bool IsIRNActive(long transId)
        {
            string query = " select count(*) From dbo.GSP_TransData where TransId = @TransId and Status = 'ACT' and IRN <> 'WithoutIRN'";
            return Convert.ToInt32("0" + new GetDataBaseResultHelper().GetResultFromDB(WithParameter(query, "@TransId", transId))) > 0;
        }

        private bool IsEWayBillActive(long transId)
        {
            string query = " select count(*) From dbo.GSP_TransEWBData where TransId = @TransId and Status = 'ACT'";
            return Convert.ToInt32("0" + new GetDataBaseResultHelper().GetResultFromDB(WithParameter(query, "@TransId", transId))) > 0;
        }

        #endregion

        #region Helpers

        private static long GetBranchId(FTransDynamicData headerData)
        {
            long branchId = headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
            return branchId > 0 ? branchId : headerData.GetCMDTValue(FCols.Branch.ToString()).Id;
        }

        /// <summary>
        /// The party of the voucher: the accName column, else Party, AccountId or PartyId.
        /// </summary>
        private static CommonMstData GetParty(FTransDynamicData headerData, string accName)
        {
            foreach (string col in new[] { accName, FCols.Party.ToString(), FCols.AccountId.ToString(), FCols.PartyId.ToString() })
            {
                CommonMstData party = headerData.GetCMDTValue(col);
                if (party != null && party.Id > 0)
                {
                    return party;
                }
            }
            return new CommonMstData();
        }

        private static Dictionary<string, object> GetHeaderDict(FTransDynamicData data)
        {
            return data._MyDict.ToDictionary(x => x.Key, x => x.Value?.TValue);
        }

        private static List<Dictionary<string, object>> GetRows(BFD bfd)
        {
            return new FIDevExpHelper().GetBodyDataSource(bfd).Where(x => x != null).Select(GetHeaderDict).ToList();
        }

        private static CommonMstData GetMstData(long mstId)
        {
            if (mstId > 0)
            {
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(WithParameter(" select MstId,Name,Code,Description from dbo.Mst where MstId = @MstId", "@MstId", mstId));
                if (dt != null && dt.Rows.Count > 0)
                {
                    return GetMstData(dt.Rows[0]);
                }
            }
            return new CommonMstData() { Code = string.Empty };
        }

        private static CommonMstData GetMstData(DataRow row)
        {
            long id = 0;
            long.TryParse(row["MstId"].ToString(), out id);
            return new CommonMstData()
            {
                Id = id,
                Name = row["Name"].ToString(),
                Code = row["Code"].ToString(),
                Description = row["Description"].ToString()
            };
        }

        /// <summary>
        /// The query with its value beside it as the parameter name (e.g. @Id = 12), bound when it runs.
        /// </summary>
        private static ParameterizedQuery WithParameter(string sql, string name, long value)
        {
            return new ParameterizedQuery(sql) { Parameters = { { name, value } } };
        }

        #endregion
    }
}
