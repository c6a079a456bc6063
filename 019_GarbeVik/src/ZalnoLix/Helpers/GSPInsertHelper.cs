/*
 * Saves e-invoice and e-way bill data to SQL Server tables. Each method builds one INSERT, UPDATE
 * or DELETE statement as text and hands it to a new GetDataBaseResultHelper. String values go
 * through EscapeSql, while numeric ids and the session user id are appended unquoted. Statements
 * give VALUES without a column list, so the value order must match each table's column order. The
 * IRN methods read typed API request and response objects. The WithoutIRN methods read loosely
 * typed values from a dictionary keyed by EInvCols names, through GetPropertyValue and
 * GetPropertyValueOfCMD. New data rows get status 'ACT', and the Update methods set it to 'CNL'.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Text;
using TaxProEInvoice.API;
using TaxProEWB.API;

namespace ZalnoLix.Helpers
{
    public class GSPInsertHelper
    {
        /// <summary>
        /// Stores GETDATE() as the first column, so the timestamp comes from the database server
        /// and not the caller. The integers category and type are appended unquoted, and transId
        /// and metaData are quoted.
        /// </summary>
        public void SaveGSPMetaData(string transId, int category, int type, string metaData)
        {
            string query = @"Insert into dbo.GSP_MetaData Values(GETDATE()," + category + "," + type + ",'" + EscapeSql(transId) + "','" + EscapeSql(metaData) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        public void SaveGSPTransData(long transId, RespPlGenIRN respGenIRN)
        {
            StringBuilder queryStrBuild = new StringBuilder();
            // Pairs with SaveGSPTransDataForWithoutIRN. If a placeholder row whose IRN is
            // 'WithoutIRN' exists for this TransId, every row for that TransId is removed, so the
            // real IRN row inserted next replaces the placeholder.
            string deleteWithoutIRN = string.Format(@"if Exists(select TransId From dbo.GSP_TransData where TransId = {0} and IRN = 'WithoutIRN')
begin
Delete From dbo.GSP_TransData where TransId = {1}
end", transId, transId);
            // Reaching DocDtls.No goes through ExtractedSignedInvoiceData. If that object is null,
            // a NullReferenceException is thrown before any SQL is sent.
            string strReq = @"Insert into dbo.GSP_TransData Values(" + transId + ",'" + EscapeSql(respGenIRN.AckNo) + "','" + EscapeSql(respGenIRN.AckDt) + "','" + EscapeSql(respGenIRN.Irn) + "','" + EscapeSql(respGenIRN.ExtractedSignedInvoiceData.DocDtls.No) + "','" + EscapeSql(respGenIRN.Status) + "')";
            // Both statements go in one batch, delete first and then insert. Reversing them would
            // let the delete remove the row just inserted.
            queryStrBuild.AppendLine(deleteWithoutIRN);
            queryStrBuild.AppendLine(strReq);
            new GetDataBaseResultHelper().GetResultFromDB(queryStrBuild.ToString());
        }

        public void SaveGSPTransResponseData(long transId, string response)
        {
            // The whole response text is stored with a server timestamp, and only its single
            // quotes are doubled.
            string stQuery = @"Insert into dbo.GSP_TransResponseMetaData Values(GETDATE()," + transId + ",'" + EscapeSql(response) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(stQuery);
        }

        public void SaveGSPResponseData(long transId, string tableName, string columnValue)
        {
            // The table name is quote-escaped and then each ']' is doubled, so it stays inside the
            // bracketed identifier. For example, A]B becomes [A]]B]. The target table must accept
            // exactly two values.
            string stQuery = @"Insert into dbo.[" + EscapeSql(tableName).Replace("]", "]]") + "] Values(" + transId + ",'" + EscapeSql(columnValue) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(stQuery);
        }

        public void UpdateEInvoiceStatus(string transId)
        {
            // TransId is compared as a quoted string, and every matching row is marked 'CNL'. This
            // statement uses ExecuteQueryFromDB, while the inserts use GetResultFromDB.
            string stQuery = @"update dbo.GSP_TransData set Status = 'CNL' where TransId = '" + EscapeSql(transId) + "'";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(stQuery);
        }

        public void SaveGSPTransEInvCancelData(string transId, RespPlCancelIRN respCancel, ReqPlCancelIRN reqPlCancelIRN)
        {
            // The user id comes from the static LoginUserSessionForDataLib._userId and is appended
            // unquoted. The cancel date comes from the response, and the reason and remark come
            // from the request.
            string strReq = @"Insert into dbo.GSP_TransEInCancelData Values('" + EscapeSql(transId) + "'," + LoginUserSessionForDataLib._userId + ",'" + EscapeSql(respCancel.CancelDate) + "','" + EscapeSql(reqPlCancelIRN.CnlRsn) + "','" + EscapeSql(reqPlCancelIRN.CnlRem) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransEwbData(string transId, string EwbNo, string EwbDt, string EwbValidTill)
        {
            // New e-way bill rows start as 'ACT'. UpdateEWBStatus later switches them to 'CNL'.
            string strReq = @"Insert into dbo.GSP_TransEWBData Values('" + EscapeSql(transId) + "','" + EscapeSql(EwbNo) + "','" + EscapeSql(EwbDt) + "','" + EscapeSql(EwbValidTill) + "','ACT')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransEwbDetails(long transId, RespGenIRNInvData.EwbDetails ewbDtls)
        {
            // This overload takes a long transId and inserts it unquoted. The overload taking a
            // string quotes it, and both write the same column layout to GSP_TransEWBDetails.
            string strReq = @"Insert into dbo.GSP_TransEWBDetails Values(" + transId + ",'" + EscapeSql(ewbDtls.TransId) + "','" + EscapeSql(ewbDtls.TransName) + "','" + EscapeSql(ewbDtls.TransMode) + "','" + EscapeSql(ewbDtls.Distance) + "','" + EscapeSql(ewbDtls.TransDocNo) + "','" + EscapeSql(ewbDtls.TransDocDt) + "','" + EscapeSql(ewbDtls.VehNo) + "','" + EscapeSql(ewbDtls.VehType) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransShipDetails(long transId, RespGenIRNInvData.ShippedDetails shipDtls)
        {
            // Writes eight shipping fields after the id, in the same column order used by the
            // other two ship-detail methods.
            string strReq = @"Insert into dbo.GSP_TransShipDetails Values(" + transId + ",'" + EscapeSql(shipDtls.Gstin) + "','" + EscapeSql(shipDtls.LglNm) + "','" + EscapeSql(shipDtls.TrdNm) + "','" + EscapeSql(shipDtls.Addr1) + "','" + EscapeSql(shipDtls.Addr2) + "','" + EscapeSql(shipDtls.Loc) + "','" + EscapeSql(shipDtls.Pin) + "','" + EscapeSql(shipDtls.Stcd) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransDispDetails(long transId, RespGenIRNInvData.DispatchedDetails dispDtls)
        {
            // Writes the dispatch name, address lines, location, pin and state code in the same
            // column order as SaveGSPTransDispDetailsWithoutIRN.
            string strReq = @"Insert into dbo.GSP_TransDispDetails Values(" + transId + ",'" + EscapeSql(dispDtls.Nm) + "','" + EscapeSql(dispDtls.Addr1) + "','" + EscapeSql(dispDtls.Addr2) + "','" + EscapeSql(dispDtls.Loc) + "','" + EscapeSql(dispDtls.Pin) + "','" + EscapeSql(dispDtls.Stcd) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }
        public void SaveGSPTransEwbDetails(string transId, ReqPlGenEwbByIRN ewbDtls)
        {
            // EscapeSql calls ToString, so fields like Distance are written as text whatever their
            // declared type.
            string strReq = @"Insert into dbo.GSP_TransEWBDetails Values('" + EscapeSql(transId) + "','" + EscapeSql(ewbDtls.TransId) + "','" + EscapeSql(ewbDtls.TransName) + "','" + EscapeSql(ewbDtls.TransMode) + "','" + EscapeSql(ewbDtls.Distance) + "','" + EscapeSql(ewbDtls.TransDocNo) + "','" + EscapeSql(ewbDtls.TransDocDt) + "','" + EscapeSql(ewbDtls.VehNo) + "','" + EscapeSql(ewbDtls.VehType) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransShipDetails(string transId, ExportShipDetails shipDtls, string Gstin, string LglNm, string TrdNm)
        {
            // GSTIN, legal name and trade name come from separate parameters rather than from
            // shipDtls. Only the address fields are read from the export details.
            string strReq = @"Insert into dbo.GSP_TransShipDetails Values('" + EscapeSql(transId) + "','" + EscapeSql(Gstin) + "','" + EscapeSql(LglNm) + "','" + EscapeSql(TrdNm) + "','" + EscapeSql(shipDtls.Addr1) + "','" + EscapeSql(shipDtls.Addr2) + "','" + EscapeSql(shipDtls.Loc) + "','" + EscapeSql(shipDtls.Pin) + "','" + EscapeSql(shipDtls.Stcd) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransDispDetails(string transId, DispatchedDetails dispDtls)
        {
            string strReq = @"Insert into dbo.GSP_TransDispDetails Values('" + EscapeSql(transId) + "','" + EscapeSql(dispDtls.Nm) + "','" + EscapeSql(dispDtls.Addr1) + "','" + EscapeSql(dispDtls.Addr2) + "','" + EscapeSql(dispDtls.Loc) + "','" + EscapeSql(dispDtls.Pin) + "','" + EscapeSql(dispDtls.Stcd) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void UpdateEWBStatus(string transId)
        {
            // Marks every e-way bill row for this TransId as 'CNL'.
            string stQuery = @"update dbo.GSP_TransEWBData set Status = 'CNL' where TransId = '" + EscapeSql(transId) + "'";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(stQuery);
        }

        public void SaveGSPTransEWBCancelData(string transId, RespCancelEwbPl respCancel, ReqCancelEwbPl reqPlCancelIRN)
        {
            // Uses the same column layout as the e-invoice cancel insert, but reads the lower-case
            // properties of the e-way bill cancel request and response.
            string strReq = @"Insert into dbo.GSP_TransEWBCancelData Values('" + EscapeSql(transId) + "'," + LoginUserSessionForDataLib._userId + ",'" + EscapeSql(respCancel.cancelDate) + "','" + EscapeSql(reqPlCancelIRN.cancelRsnCode) + "','" + EscapeSql(reqPlCancelIRN.cancelRmrk) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransEwbDetailsWithoutIRN(long transId, Dictionary<string, object> waybillDict)
        {
            // Each field defaults to an empty string, so a missing dictionary key is stored as ''.
            string transateMode = string.Empty;
            string transName = string.Empty;
            string transporterId = string.Empty;
            string distance = string.Empty;
            string transDocNo = string.Empty;
            string transDocDt = string.Empty;
            string varserNo = string.Empty;
            string varserType = string.Empty;
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.TransporterId.ToString())))
            {
                transporterId = GetPropertyValue(waybillDict, EInvCols.TransporterId.ToString());
            }
            // Code-master entries count only when Id > 0. A missing entry returns a default
            // CommonMstData, whose Id is read here instead of being null-checked.
            if (GetPropertyValueOfCMD(waybillDict, EInvCols.TransactionMode.ToString()).Id > 0)
            {
                transName = GetPropertyValueOfCMD(waybillDict, EInvCols.TransactionMode.ToString()).Name;
            }
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.TransporterDocNumber.ToString())))
            {
                transDocNo = GetPropertyValue(waybillDict, EInvCols.TransporterDocNumber.ToString());
            }
            if (GetPropertyValueOfCMD(waybillDict, EInvCols.TransactionModeCode.ToString()).Id > 0)
            {
                // The transaction mode column stores the numeric Id as text. For example, an entry
                // with Id 1 gives "1".
                transateMode = GetPropertyValueOfCMD(waybillDict, EInvCols.TransactionModeCode.ToString()).Id.ToString();
            }
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.Km.ToString())))
            {
                distance = GetPropertyValue(waybillDict, EInvCols.Km.ToString());
            }
            // A missing date is stored as an empty string. The result is fixed to day/month/year,
            // e.g. 5 March 2024
            // becomes "05/03/2024".
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.TransactionDate.ToString())))
            {
                // Convert.ToDateTime parses with the current thread culture. A string it cannot
                // parse throws FormatException before the insert runs.
                transDocDt = Convert.ToDateTime(GetPropertyValue(waybillDict,
                    EInvCols.TransactionDate.ToString())).ToString("dd/MM/yyyy",
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.VehicleNOROReceiptOrBLOrAirwayBillNumber.ToString())))
            {
                varserNo = GetPropertyValue(waybillDict, EInvCols.VehicleNOROReceiptOrBLOrAirwayBillNumber.ToString());
            }
            if (GetPropertyValueOfCMD(waybillDict, EInvCols.VehicleTypeCode.ToString()).Id > 0)
            {
                // The vehicle type column takes the entry's Description, not its Name or Id.
                varserType = GetPropertyValueOfCMD(waybillDict, EInvCols.VehicleTypeCode.ToString()).Description;
            }
            // transDocDt is the only value not passed through EscapeSql. It is either empty or
            // produced by the fixed digits-and-slashes format above.
            string strReq = @"Insert into dbo.GSP_TransEWBDetails Values(" + transId + ",'" + EscapeSql(transporterId) + "','" + EscapeSql(transName) + "','" + EscapeSql(transateMode) + "','" + EscapeSql(distance) + "','" + EscapeSql(transDocNo) + "','" + transDocDt + "','" + EscapeSql(varserNo) + "','" + EscapeSql(varserType) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransShipDetailsWithoutIRN(long transId, Dictionary<string, object> waybillDict)
        {
            string gstin = string.Empty;
            string legalName = string.Empty;
            string tradeName = string.Empty;
            string address1 = string.Empty;
            string address2 = string.Empty;
            string location = string.Empty;
            string pincode = string.Empty;
            string state = string.Empty;

            // Missing keys give empty strings through GetPropertyValue, so these fields need no
            // separate checks.
            gstin = GetPropertyValue(waybillDict, EInvCols.ConsigneeGSTINOrUINOfConsignee.ToString());
            legalName = GetPropertyValue(waybillDict, EInvCols.ConsigneeLegalName.ToString());
            tradeName = GetPropertyValue(waybillDict, EInvCols.ConsigneeTradeName.ToString());
            address1 = GetPropertyValue(waybillDict, EInvCols.ConsigneeAddress1.ToString());
            address2 = GetPropertyValue(waybillDict, EInvCols.ConsigneeAddress2.ToString());
            location = GetPropertyValue(waybillDict, EInvCols.ConsigneeLocation.ToString());
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.PinCode.ToString())))
            {
                pincode = GetPropertyValue(waybillDict, EInvCols.PinCode.ToString());
            }
            // The state column takes Code from the StateCode entry. If the key is missing or holds
            // another type, Code is read from a new default CommonMstData.
            state = GetPropertyValueOfCMD(waybillDict, EInvCols.StateCode.ToString()).Code.ToString();
            string strReq = @"Insert into dbo.GSP_TransShipDetails Values(" + transId + ",'" + EscapeSql(gstin) + "','" + EscapeSql(legalName) + "','" + EscapeSql(tradeName) + "','" + EscapeSql(address1) + "','" + EscapeSql(address2) + "','" + EscapeSql(location) + "','" + EscapeSql(pincode) + "','" + EscapeSql(state) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransDispDetailsWithoutIRN(long transId, Dictionary<string, object> waybillDict)
        {
            string nm = string.Empty;
            string address1 = string.Empty;
            string address2 = string.Empty;
            string location = string.Empty;
            string pincode = string.Empty;
            string state = string.Empty;

            // Mirrors the ship-details method, using the Consignor keys in place of the Consignee
            // keys.
            nm = GetPropertyValue(waybillDict, EInvCols.ConsignorLegalName.ToString());
            address1 = GetPropertyValue(waybillDict, EInvCols.ConsignorAddress1.ToString());
            address2 = GetPropertyValue(waybillDict, EInvCols.ConsignorAddress2.ToString());
            location = GetPropertyValue(waybillDict, EInvCols.ConsignorLocation.ToString());
            if (!string.IsNullOrEmpty(GetPropertyValue(waybillDict, EInvCols.ConsignorPincode.ToString())))
            {
                pincode = GetPropertyValue(waybillDict, EInvCols.ConsignorPincode.ToString());
            }
            // Reads Code in the same way as the ship-details state. A missing entry falls back to
            // a default CommonMstData.
            state = GetPropertyValueOfCMD(waybillDict, EInvCols.ConsignorStateCode.ToString()).Code.ToString();
            string strReq = @"Insert into dbo.GSP_TransDispDetails Values(" + transId + ",'" + EscapeSql(nm) + "','" + EscapeSql(address1) + "','" + EscapeSql(address2) + "','" + EscapeSql(location) + "','" + EscapeSql(pincode) + "','" + EscapeSql(state) + "')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }

        public void SaveGSPTransEwbDataWithoutIRN(string transId, string EwbNo, string EwbDt, string EwbValidTill)
        {
            string strReq = string.Empty;
            TellaDex.Helpers.DateTimeFormat dtf = new TellaDex.Helpers.DateTimeFormat();
            // Only EwbDt is rewritten through GetDateReplace before insertion. EwbValidTill is
            // stored as given.
            EwbDt = dtf.GetDateReplace(EwbDt);
            strReq = @"Insert into dbo.GSP_TransEWBData Values('" + EscapeSql(transId) + "','" + EscapeSql(EwbNo) + "','" + EscapeSql(EwbDt) + "','" + EscapeSql(EwbValidTill) + "','ACT')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }
        public void SaveGSPTransDataForWithoutIRN(long transId, Dictionary<string, object> headerbillDict)
        {
            string docType = GetPropertyValue(headerbillDict, EInvCols.DocumentTypeCode.ToString());
            // Writes a placeholder row with empty AckNo and AckDt, the IRN 'WithoutIRN', and
            // status 'ACT'. The document type code goes in the column that SaveGSPTransData fills
            // with the document number.
            string strReq = @"Insert into dbo.GSP_TransData Values(" + transId + ",'','','WithoutIRN','" + EscapeSql(docType) + "','ACT')";
            new GetDataBaseResultHelper().GetResultFromDB(strReq);
        }
        private string EscapeSql(object value)
        {
            // Null becomes an empty string. Otherwise the value's text has each single quote
            // doubled, so it's becomes it''s and stays inside a quoted SQL literal.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        private string GetPropertyValue(Dictionary<string, object> _Dict, string pname)
        {
            string pvalue = string.Empty;
            object pobj = "";
            // The initial "" is overwritten by TryGetValue, which sets pobj to null for a missing
            // key. A missing key therefore returns an empty string, as does a key stored with a
            // null value.
            _Dict.TryGetValue(pname, out pobj);
            if (pobj != null)
            {
                string type = string.Empty;
                Type _type = pobj.GetType();
                if (_type != null)
                {
                    type = _type.Name;
                }
                // Only values whose runtime type name is Decimal are rebuilt from their text
                // through Convert.ToDecimal before being printed. Every other type uses its own
                // ToString.
                if (type.ToLower().Equals("decimal"))
                {
                    pvalue = System.Convert.ToDecimal(pobj.ToString()).ToString();
                }
                else
                {
                    pvalue = pobj.ToString();
                }
            }
            return pvalue;
        }
        private CalveRel.Constants.CommonMstData GetPropertyValueOfCMD(Dictionary<string, object> _Dict, string pname)
        {
            // The fallback is a new default instance. Callers can then read Id or Code directly
            // when the key is missing, holds null or holds a value of another type.
            CalveRel.Constants.CommonMstData pvalue = new CalveRel.Constants.CommonMstData();
            object pobj = "";
            _Dict.TryGetValue(pname, out pobj);
            if (pobj != null)
            {
                string type = string.Empty;
                Type _type = pobj.GetType();
                if (_type != null)
                {
                    type = _type.Name;
                }
                // Matches on the short type name only, so any type named CommonMstData passes this
                // check, but the as cast then returns null unless it is the CalveRel type.
                if (type.Equals("CommonMstData"))
                {
                    return pobj as CalveRel.Constants.CommonMstData;
                }
                else
                {
                    return pvalue;
                }
            }
            else
            {
                return pvalue;
            }
        }
    }
}
