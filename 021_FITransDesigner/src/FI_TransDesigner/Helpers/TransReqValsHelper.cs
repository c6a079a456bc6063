/*
 * Fills, resets and checks the e-invoice and e-way bill fields held in a transaction header's
 * dynamic dictionary. Party and tax class details are read from the master tables with a one-row
 * query and copied into the header as string members, after which a fixed set of 35 e-invoice and
 * e-way bill keys is ensured to exist. ClearEInvoiceWayBillClearProcess writes empty values for
 * those same keys, runs the header-tab step and then refills defaults through EInvoiceHelper
 * according to the header's EWayBill and EInvoice flags. The validation methods check seller data
 * from CompanyData and buyer data from the header in a fixed order, showing a warning for the
 * first missing or malformed field and returning false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BelveLin.Helpers;
using System.Data;
using TellaDex.Helpers;
using Newtonsoft.Json;
using GarbeVik.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Apart from _msgh, the struct keeps no state. Each method reads and writes the header or
    /// config object passed to it, and the lookups query the database again on every call.
    /// </summary>
    public struct TransReqValsHelper
    {
        /// <summary>
        /// Message helper through which every validation warning in this struct is shown.
        /// </summary>
        MSGHelper _msgh;

        /// <summary>
        /// Copies the party's GST, address and e-way bill transport fields into the header, and
        /// accName decides which party is looked up. The Party column is used by default. When
        /// accName is exactly "ToBranchId" the ToBranchId master replaces it, both as the lookup
        /// source and as the header's Party value. The comparison is ordinal and case-sensitive,
        /// and it is called on accName, so accName must not be null. After copying, any missing
        /// e-invoice and e-way bill keys are added.
        /// </summary>
        public void PartyDetailsAssigningForEinvoice(TransData.FTransDynamicData headerData, string accName)
        {
            Dictionary<string, object> _partyDetailsDict = new Dictionary<string, object>();
            // The Party lookup runs only if the header already has a Party entry; otherwise the
            // dictionary stays empty unless the ToBranchId branch below fills it.
            if (headerData._MyDict.ContainsKey(FCols.Party.ToString()))
            {
                _partyDetailsDict = PartyDetailsGettingProcess(headerData.GetCMDTValue(FCols.Party.ToString()).Id);
            }
            // This runs after the Party lookup and replaces its result wholesale, so the
            // ToBranchId details win. Party is then set to the ToBranchId value, which keeps the
            // buyer name checked in verifyBuyerDetailsValidation in line with the address just
            // copied.
            if (accName.Equals("ToBranchId"))
            {
                _partyDetailsDict = PartyDetailsGettingProcess(headerData.GetCMDTValue("ToBranchId").Id);
                headerData.AddMemberToDict(FCols.Party.ToString(), FDataTypes.CMDT.ToString(), headerData.GetCMDTValue("ToBranchId"));
            }
            // Every returned value is written as a STR member. This includes the numeric transport
            // mode, vehicle type and distance, which arrive as their ToString text; for example, a
            // missing distance becomes "0" through ISNULL. An empty dictionary, from a
            // non-positive id or no matching row, writes nothing.
            if (_partyDetailsDict != null)
            {
                for (int i = 0; i < _partyDetailsDict.Count(); i++)
                {
                    var item = _partyDetailsDict.ElementAt(i);
                    headerData.AddMemberToDict(item.Key, FDataTypes.STR.ToString(), item.Value);
                }
            }
            // Runs on every path, so the header ends with all e-invoice and e-way bill keys
            // present whether or not a party row was found.
            AddEInvAndEWBColumnsToHeaderDictionary(headerData);
        }

        /// <summary>
        /// Returns the party's registration, address and default e-way bill values keyed by header
        /// column name. It returns an empty dictionary when partyId is zero or negative or when the
        /// query returns no rows.
        /// </summary>
        private Dictionary<string, object> PartyDetailsGettingProcess(long partyId)
        {
            Dictionary<string, object> _dict = new Dictionary<string, object>();
            if (partyId > 0)
            {
                // The left joins keep the master row even without registration or address data.
                // ISNULL turns the missing columns into '' or 0, so a party with no address yields
                // empty strings rather than DBNull. The state goes through dbo.MstName before
                // ISNULL. Only the id is appended to the text, as the digits of a long.
                string _query = @" select ISNULL(b.GST,'') as PartyGST,ISNULL(c.Address1,'') as PartyAddress1,ISNULL(c.Address2,'') as PartyAddress2,ISNULL(c.City,'') as PartyCity,ISNULL(dbo.MstName(c.State),'') as PartyState,ISNULL(c.PIN,'') as PartyPIN," + Environment.NewLine +
                                " ISNULL(b.TransportModeId,0) as EwbTransportMode, ISNULL(b.TransportName,'') as EwbTransportName, ISNULL(b.VehicleTypeId,0) as EwbVehicleType, ISNULL(b.Distance,0) as EwbDistance" + Environment.NewLine +
                                " From dbo.Mst a " + Environment.NewLine +
                                " left join dbo.MstRegistrationInfo b on a.MstId = b.MstId " + Environment.NewLine +
                                " left join dbo.MstAddress c on a.MstId = c.MstId " + Environment.NewLine +
                                " where a.MstId = " + partyId.ToString();
                DataTable _dtTax = new GetDataBaseResultHelper().GetDataTableByQuery(_query);
                // Only the first row is read. If the joins produce several rows for one master,
                // for example two address records, the remaining rows are ignored.
                if (_dtTax != null && _dtTax.Rows.Count > 0)
                {
                    _dict.Add("PartyGST", _dtTax.Rows[0]["PartyGST"].ToString());
                    _dict.Add("PartyAddress1", _dtTax.Rows[0]["PartyAddress1"].ToString());
                    _dict.Add("PartyAddress2", _dtTax.Rows[0]["PartyAddress2"].ToString());
                    _dict.Add("PartyCity", _dtTax.Rows[0]["PartyCity"].ToString());
                    _dict.Add("PartyState", _dtTax.Rows[0]["PartyState"].ToString());
                    _dict.Add("PartyPIN", _dtTax.Rows[0]["PartyPIN"].ToString());

                    // Two of the e-way bill values are stored under key names that differ from
                    // their query aliases: EwbVehicleType becomes EwbVehicleTypeId and EwbDistance
                    // becomes Distance. Readers of the header must use the dictionary keys, not
                    // the aliases.
                    _dict.Add("EwbTransportMode", _dtTax.Rows[0]["EwbTransportMode"].ToString());
                    _dict.Add("EwbTransportName", _dtTax.Rows[0]["EwbTransportName"].ToString());
                    _dict.Add("EwbVehicleTypeId", _dtTax.Rows[0]["EwbVehicleType"].ToString());
                    _dict.Add("Distance", _dtTax.Rows[0]["EwbDistance"].ToString());
                }
            }
            return _dict;
        }

        /// <summary>
        /// Adds each of the 35 e-invoice and e-way bill keys only when it is missing and leaves any
        /// existing value untouched, so repeated calls change nothing after the first. Thirty keys
        /// start as empty strings. Five reference keys start as a new CommonMstData:
        /// ReferenceInvoices, ProjectReference, TransportationId, VehicleType and TransportMode.
        /// The keys and types match ClearEInvAndEWBColumns one for one, so a key added to one list
        /// belongs in the other too.
        /// </summary>
        public void AddEInvAndEWBColumnsToHeaderDictionary(TransData.FTransDynamicData headerData)
        {
            // Each check uses the key text from EInvCols.ToString(), so an entry stored under any
            // other spelling counts as missing and a second entry is added.
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvIRN.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvIRN.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvStatus.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvStatus.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvAckNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvAckNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvAckDt.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvAckDt.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvAckTime.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvAckTime.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvSignedQRCode.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvSignedQRCode.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvSignedInvoice.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvSignedInvoice.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvCancellationReason.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvCancellationReason.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvCancellationDt.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvCancellationDt.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqForwardCharge.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqForwardCharge.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqNature.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqNature.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqSupplyCondition.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqSupplyCondition.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqCreditDays.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqCreditDays.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqBankIFSCode.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqBankIFSCode.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqBankAccountNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqBankAccountNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqReferenceInvoices.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqReferenceInvoices.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqPONumber.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqPONumber.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqPODate.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqPODate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqProjectReference.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqProjectReference.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqContractReference.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqContractReference.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqAdditionalReferenceDocument.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqAdditionalReferenceDocument.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqPrecedingInvoiceNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqPrecedingInvoiceNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqPrecedingInvoiceDate.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqPrecedingInvoiceDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqReceivingAdviceNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqReceivingAdviceNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqReceivingAdviceDate.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqReceivingAdviceDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqDocketNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqDocketNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqTransportationId.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqTransportationId.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqTransportationDocNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqTransportationDocNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqTransportationDocDate.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqTransportationDocDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqVehicleNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqVehicleNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqTransporterName.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqTransporterName.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqVehicleType.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqVehicleType.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvEWayBillNo.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvEWayBillNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvEWayBillDate.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvEWayBillDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            }
            if (!headerData._MyDict.ContainsKey(EInvCols.EInvReqTransportMode.ToString()))
            {
                headerData.AddMemberToDict(EInvCols.EInvReqTransportMode.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            }
        }

        /// <summary>
        /// Resets the e-invoice state of a transaction and rebuilds its defaults in a fixed order.
        /// First every e-invoice key is emptied, then GetBFD runs for the HeaderInfo tab, and only
        /// then are the EWayBill and EInvoice flags read. Because the flags are read after GetBFD,
        /// they reflect the header as that call leaves it.
        /// </summary>
        public void ClearEInvoiceWayBillClearProcess(TransData.FTransFeaturesData configData, Dictionary<string, object> _eWaybillDict, string accName)
        {
            ClearEInvAndEWBColumns(configData._headerData);
            LandevelDesignerHelper _landevelHelper = new LandevelDesignerHelper();
            _landevelHelper.GetBFD(FTabs.HeaderInfo.ToString(), configData);
            // Both flag blocks can run. This one comes first, so when both flags are set the e-way
            // bill defaults are filled before party details and the tax class description.
            if (configData._headerData.GetBooleanTValue(FCols.EWayBill.ToString()))
            {
                EInvoiceHelper _einv = new EInvoiceHelper();
                _eWaybillDict = _einv.EWaybillDefaultValuesFilling(configData._headerData, accName);
            }
            if (configData._headerData.GetBooleanTValue(FCols.EInvoice.ToString()))
            {
                EInvoiceHelper _einv = new EInvoiceHelper();
                _einv.PartyDetailsGettingProcess(configData._headerData, accName);
                _einv = new EInvoiceHelper();
                _einv.TaxclassDescriptionProcess(configData._headerData);
            }
        }

        /// <summary>
        /// Writes an empty value for each of the same 35 keys with no ContainsKey check, unlike
        /// AddEInvAndEWBColumnsToHeaderDictionary. Whether an existing entry is replaced or kept is
        /// decided by AddMemberToDict.
        /// </summary>
        private void ClearEInvAndEWBColumns(TransData.FTransDynamicData headerData)
        {
            headerData.AddMemberToDict(EInvCols.EInvIRN.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvStatus.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvAckNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvAckDt.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvAckTime.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvSignedQRCode.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvSignedInvoice.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvCancellationReason.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvCancellationDt.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqForwardCharge.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqNature.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqSupplyCondition.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqCreditDays.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqBankIFSCode.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqBankAccountNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqReferenceInvoices.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            headerData.AddMemberToDict(EInvCols.EInvReqPONumber.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqPODate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqProjectReference.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            headerData.AddMemberToDict(EInvCols.EInvReqContractReference.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqAdditionalReferenceDocument.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqPrecedingInvoiceNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqPrecedingInvoiceDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqReceivingAdviceNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqReceivingAdviceDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqDocketNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqTransportationId.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            headerData.AddMemberToDict(EInvCols.EInvReqTransportationDocNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqTransportationDocDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqVehicleNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqTransporterName.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqVehicleType.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
            headerData.AddMemberToDict(EInvCols.EInvEWayBillNo.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvEWayBillDate.ToString(), FDataTypes.STR.ToString(), string.Empty);
            headerData.AddMemberToDict(EInvCols.EInvReqTransportMode.ToString(), FDataTypes.CMDT.ToString(), new CommonMstData());
        }

        /// <summary>
        /// Looks up the tax class selected in the header and writes its description as the
        /// TaxDescription string member. If the tax class id is zero or less, or no row matches,
        /// nothing is written and any earlier TaxDescription stays in place.
        /// </summary>
        public void TaxDescriptionAssigningForEinvoice(TransData.FTransDynamicData headerData)
        {
            Dictionary<string, object> _partyDetailsDict = TaxDescriptionGettingProcess(headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id);
            if (_partyDetailsDict != null)
            {
                for (int i = 0; i < _partyDetailsDict.Count(); i++)
                {
                    var item = _partyDetailsDict.ElementAt(i);
                    headerData.AddMemberToDict(item.Key, FDataTypes.STR.ToString(), item.Value);
                }
            }
        }

        /// <summary>
        /// Reads the Description column of the master row whose id is taxclassId, using '' when it
        /// is NULL. Returns an empty dictionary for ids of zero or less or when no row comes back;
        /// otherwise it holds a single TaxDescription entry.
        /// </summary>
        private Dictionary<string, object> TaxDescriptionGettingProcess(long taxclassId)
        {
            Dictionary<string, object> _dict = new Dictionary<string, object>();
            if (taxclassId > 0)
            {
                string _query = @" select ISNULL(Description,'') as TaxDescription From dbo.Mst a " + Environment.NewLine +
                                " where a.MstId = " + taxclassId.ToString();
                DataTable _dtTax = new GetDataBaseResultHelper().GetDataTableByQuery(_query);
                if (_dtTax != null && _dtTax.Rows.Count > 0)
                {
                    _dict.Add("TaxDescription", _dtTax.Rows[0]["TaxDescription"].ToString());
                }
            }
            return _dict;
        }

        /// <summary>
        /// Takes the flags as arguments instead of reading them from the header. An e-way-bill-only
        /// transaction (eInvoice false, eWaybill true) passes without a GST check. Every other
        /// combination, including both false, needs a non-empty PartyGST. Example: with eInvoice
        /// true, eWaybill false and PartyGST empty, the warning is shown and false is returned; the
        /// same call with PartyGST set returns true.
        /// </summary>
        public bool ValidationForEInvoice(TransData.FTransDynamicData headerData, bool eInvoice, bool eWaybill)
        {
            if (eInvoice == false && eWaybill == true)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyGST")))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Warning, "Customer is not a registered taxpayer");
            return false;
        }


        #region Buyer and Seller Details Validation

        /// <summary>
        /// Checks seller fields from CompanyData in a fixed order: GST, company name, Address1,
        /// Address2, City, PIN, PIN format, then state code. It stops at the first failure, shows
        /// one warning for it and returns false; Address2 is required here. Only when every seller
        /// field passes does it call VerifyBuyerDetails, which shows its own warning, so a buyer
        /// failure returns false with no seller message.
        /// </summary>
        public bool ValidationForEInvoiceBuyerAndSellerDetails(CompanyData compData, TransData.FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(compData.GST))
            {
                if (!string.IsNullOrEmpty(compData.CompanyName))
                {
                    if (!string.IsNullOrEmpty(compData.Address1))
                    {
                        if (!string.IsNullOrEmpty(compData.Address2))
                        {
                            if (!string.IsNullOrEmpty(compData.City))
                            {
                                if (!string.IsNullOrEmpty(compData.PIN))
                                {
                                    int pin = 0;
                                    // A PIN passes only when it is exactly six characters long and
                                    // int.TryParse accepts it. For example, "123456" passes,
                                    // "12345" fails on length and "12A456" fails on parsing.
                                    if (compData.PIN.Length.Equals(6) && int.TryParse(compData.PIN, out pin))
                                    {
                                        if (!string.IsNullOrEmpty(compData.StateCode))
                                        {
                                            if (VerifyBuyerDetails(headerData))
                                            {
                                                return true;
                                            }
                                        }
                                        else
                                        {
                                            _msgh.MessageBox(MessageType.Warning, "Seller State Code is missing in company details.");
                                        }
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Warning, "Seller PIN Code is invalid in company details.");
                                    }
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Warning, "Seller PIN Code is missing in company details.");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Seller Location(City) is missing in company details.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Seller Address2 is missing in company details.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Seller Address1 is missing in company details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Seller Legal Name(company name) is missing in company details.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Seller GST No is missing in company details.");
            }
            return false;
        }

        /// <summary>
        /// Reads the EInvoice and EWayBill flags from the header itself. For an e-way-bill-only
        /// transaction the buyer GST may be empty, but the name, address and PIN checks still run;
        /// in every other case PartyGST must be non-empty before those checks are reached.
        /// </summary>
        public bool VerifyBuyerDetails(TransData.FTransDynamicData headerData)
        {
            bool _eInvoice = headerData.GetBooleanTValue(FCols.EInvoice.ToString());
            bool _eWaybill = headerData.GetBooleanTValue(FCols.EWayBill.ToString());
            if (_eInvoice == false && _eWaybill == true)
            {
                return verifyBuyerDetailsValidation(headerData);
            }
            if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyGST")))
            {
                return verifyBuyerDetailsValidation(headerData);
            }
            _msgh.MessageBox(MessageType.Warning, "Buyer GST No is missing in buyer details.");
            return false;
        }

        /// <summary>
        /// Checks buyer fields in order: the Party reference's Name, then PartyAddress1,
        /// PartyAddress2, PartyCity, PartyState and PartyPIN. These are the string keys that
        /// PartyDetailsAssigningForEinvoice writes from the party lookup. As with the seller, the
        /// first empty field shows a warning and returns false, and Address2 is required.
        /// </summary>
        private bool verifyBuyerDetailsValidation(TransData.FTransDynamicData headerData)
        {
            if (!string.IsNullOrEmpty(headerData.GetCMDTValue(FCols.Party.ToString()).Name))
            {
                if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyAddress1")))
                {
                    if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyAddress2")))
                    {
                        if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyCity")))
                        {
                            // PartyState holds the text that dbo.MstName returned for the
                            // address's state during the lookup. When that came back NULL it was
                            // stored as '' and fails here.
                            if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyState")))
                            {
                                if (!string.IsNullOrEmpty(headerData.GetStringTValue("PartyPIN")))
                                {
                                    int pin = 0;
                                    // Applies the same six-character, int.TryParse rule as the
                                    // seller PIN. A PartyPIN of '' from the lookup's ISNULL is
                                    // already caught by the empty check above and never reaches
                                    // this test.
                                    if (headerData.GetStringTValue("PartyPIN").Length.Equals(6) && int.TryParse(headerData.GetStringTValue("PartyPIN"), out pin))
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Warning, "Buyer PIN Code is invalid in buyer details.");
                                    }
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Warning, "Buyer PIN Code is missing in buyer details.");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Buyer State Code & POS State code is missing in buyer details.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Buyer Location(City) is missing in buyer details.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Buyer Address2 is missing in buyer details.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Buyer Address1 is missing in buyer details.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Buyer Legal Name(buyer name) is missing in buyer details.");
            }
            return false;
        }

        #endregion
    }
}
