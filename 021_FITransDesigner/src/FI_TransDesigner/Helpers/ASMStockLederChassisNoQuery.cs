/*
 * Builds the text of a SQL batch that posts stock-ledger, stock-valuation and chassis-detail rows
 * for the vehicle chassis numbers stored inside the body rows of a transaction.
 * ASMStockQueryPreparation runs first: it fetches the current maximum chassis master number and a
 * combination prefix for the header location, and reserves a vehicle master id when the header
 * asks for vehicle masters. It then filters the body rows and passes each one through
 * GetStockLedgerQueryWithChassisNoGeneration to SerialNoBarcodeQueryPreparation. That method
 * expands the chassis list nested in the row's ChassisNo cell and appends statements for each
 * entry. The fields barcodeMstId, barcodeMstIdCombin and maxMstId are counters shared across rows,
 * so they must be loaded before any row is processed and advance with every generated entry.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Value type whose fields keep running counters between the calls made inside one
    /// ASMStockQueryPreparation run.
    /// </summary>
    public struct ASMStockLederChassisNoQuery
    {
        LandevelQueryHelper _fqh;
        ASMInsertQueries _asmh;

        /// <summary>
        /// barcodeMstId is the counter raised before each new chassis id is formed;
        /// barcodeMstIdCombin is the text placed in front of it to build that id.
        /// </summary>
        long barcodeMstId; string barcodeMstIdCombin;
        FIDevExpHelper _dexph;
        /// <summary>
        /// Sends an XML element with LCodeId and BranchId attributes to the max-chassis stored
        /// procedure and returns its table, which callers read for MaxNo and Combination columns.
        /// </summary>
        public DataTable GetMaxChassisNoId(long branchId)
        {
            var dt = new DataTable();
            var _lCodeVal = LoginUserSession._FDBId.ToString();
            // When the session id is zero, a fixed code is sent in its place so the attribute is
            // never "0".
            if (LoginUserSession._FDBId == 0)
            {
                _lCodeVal = "100";
            }
            var xmlEle = new XElement("BarcodeData", new XAttribute("LCodeId", _lCodeVal), new XAttribute("BranchId", branchId));
            dt = new DataConnHelper().GetDataTableFromDataBase(SPName.GetMaxChassisNoMstId.ToString(), xmlEle, TransType.ERP_Trans.ToString());
            return dt;
        }

        /// <summary>
        /// Vehicle master id used for vehicle and chassis property inserts; it is set only when
        /// CreateVehicleMaster is on and goes up by one per chassis entry.
        /// </summary>
        long maxMstId;
        /// <summary>
        /// Returns an empty list unless the row's ChassisNo cell holds nested FTransFeaturesData;
        /// in that case it returns the rows bound to that data's Body tab.
        /// </summary>
        public List<FTransDynamicData> GetChassisNosList(FTransDynamicData rowData)
        {
            var list = new List<FTransDynamicData>();
            if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) != null)
            {
                if (rowData.GetTValue(ChassisNoCols.ChassisNo.ToString()) is FTransFeaturesData)
                {
                    var cd = (FTransFeaturesData)rowData.GetTValue(ChassisNoCols.ChassisNo.ToString());
                    var bfd = _dexph.GetBFD(FTabs.Body.ToString(), cd);
                    list = _dexph.GetBodyDataSource(bfd).ToList();
                }
            }
            return list;
        }

        public string ASMStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            StringBuilder query = new StringBuilder();
            FTransDynamicData headerData = configData._headerData;
            var locId = headerData.GetCMDTValue(FCols.Location.ToString()).Id;
            // The location lookup id from the header selects which branch the starting numbers are
            // read for.
            var dt = GetMaxChassisNoId(locId);
            // If the procedure returns no row, the counters keep whatever values they already
            // hold.
            if (dt != null && dt.Rows.Count > 0)
            {
                barcodeMstId = Convert.ToInt64(dt.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = dt.Rows[0]["Combination"].ToString();
            }
            // Reads the next master id once, before the row loop, so later inserts can number from
            // it.
            if (headerData.GetBooleanTValue(ChassisNoCols.CreateVehicleMaster.ToString()))
            {
                maxMstId = new MstListHelper().GetMasterId();
            }

            var list = _dexph.GetBodyDataSource(bfd).ToList();
            if (list != null && list.Count() > 0)
            {
                for (int i = 0; i < list.Count(); i++)
                {
                    FTransDynamicData row = list[i];
                    if (row != null)
                    {
                        // A zero RNo makes the row fall back to its Serial value as row number and
                        // pass newRow true; otherwise RNo is used with newRow false.
                        int rno = row.GetIntTValue(FCols.RNo.ToString());
                        if (rno == 0)
                        {
                            rno = row.GetIntTValue(FCols.Serial.ToString());
                            // A row is posted only when its ledger key column is non-zero and the
                            // configured condition check accepts it.
                            if (row.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, row))
                            {
                                query.AppendLine(GetStockLedgerQueryWithChassisNoGeneration(transId, slData, rno, row, configData, true));
                            }
                        }
                        else if (row.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, row))
                        {
                            query.AppendLine(GetStockLedgerQueryWithChassisNoGeneration(transId, slData, rno, row, configData, false));
                        }
                    }
                }
            }
            return query.ToString();
        }
        /// <summary>
        /// Forwards to SerialNoBarcodeQueryPreparation, taking the header data and the edit
        /// transaction id from the configuration.
        /// </summary>
        public string GetStockLedgerQueryWithChassisNoGeneration(long transId, FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransFeaturesData configData, bool newRow)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine(SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, configData._headerData, configData._editTransDetails._EditTransId));
            return query.ToString();
        }
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, long edittransid)
        {
            StringBuilder query = new StringBuilder();

            var list = GetChassisNosList(rowData);

            // Barcode, rack, quantities, rate, bin and tab are resolved once per body row and
            // shared by every chassis entry in it.
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long rackId = _fqh.GetRackId(slData, headerData, rowData);
            decimal ipqty = _fqh.GetInputQty(slData, headerData, rowData);
            decimal opqty = _fqh.GetOutputQty(slData, headerData, rowData);
            decimal rate = _fqh.GetRate(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            int tabId = _fqh.GetStockLedgerTabId(slData);
            if (list != null && list.Count() > 0)
            {
                // Date and time are taken once per row, so all vehicle master inserts for that row
                // carry the same stamp.
                string curDate = DateTime.Now.ToString("yyyy-MM-dd");
                string curTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
                long vehicleTypeId = rowData.GetLongTValue(ChassisNoCols.VehicleTypeId.ToString());
                long vehicleColorId = rowData.GetLongTValue(ChassisNoCols.VehicleColorId.ToString());
                long accountId = headerData.GetLongTValue(ChassisNoCols.AccountId.ToString());
                // The row-level quantities are kept aside because ipqty and opqty are overwritten
                // per entry. For example, with row input 3, output 0 and entries of qty 1 and 2,
                // the statements get input 1 and then 2, with output staying 0.
                decimal dirIpQty = ipqty, dirOpQty = opqty;
                for (int j = 0; j < list.Count(); j++)
                {
                    // Serial number within the chassis list, starting at 1.
                    int srno = j + 1;
                    long chassisNoId = list[j].GetLongTValue(ChassisNoCols.ChassisNoId.ToString());
                    string chassisNo = list[j].GetStringTValue(ChassisNoCols.ChassisNo.ToString());
                    string keyNo = list[j].GetStringTValue(ChassisNoCols.KeyNo.ToString());
                    string engineNo = list[j].GetStringTValue(ChassisNoCols.EngineNo.ToString());
                    decimal qty = list[j].GetDecimalTValue(ChassisNoCols.Qty.ToString());
                    if (dirIpQty > 0)
                    { ipqty = qty; }
                    if (dirOpQty > 0)
                    { opqty = qty; }

                    // Vehicle master, info and CRM rows are inserted only when the header flag is
                    // set and the transaction is not being edited (edit id zero).
                    if (headerData.GetBooleanTValue(ChassisNoCols.CreateVehicleMaster.ToString()) && edittransid == 0)
                    {
                        query.AppendLine(_asmh.InsertVehicleMst(chassisNo, maxMstId, curDate, curTime));
                        query.AppendLine(_asmh.InsertVehicleInfo(maxMstId, chassisNo, keyNo, vehicleTypeId, vehicleColorId, accountId, engineNo, barcodeId));
                        query.AppendLine(_asmh.InsertVehicleCRMInfo(maxMstId));
                    }
                    // A chassis id of zero means the entry has no stored chassis yet, so a new id
                    // is generated and a master row inserted.
                    if (chassisNoId == 0)
                    {

                        long chassisMstId = 0;
                        // Example: with combination "12" and a counter at 40, the counter becomes
                        // 41 and "1241" parses to 1241. If the joined text is not a valid long,
                        // TryParse leaves chassisMstId at 0.
                        barcodeMstId++;
                        long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out chassisMstId);

                        query.AppendLine(_asmh.InsertChassisNoMst(chassisMstId, chassisNo, barcodeId, rackId));
                        query.AppendLine(_asmh.InsertChassisNoProperties(chassisMstId, list[j], maxMstId));
                        query.AppendLine(_asmh.PrepareStockLedgerQueryForASM(transId, rno, srno, chassisMstId, ipqty, opqty, tabId, binId));
                        if (slData.RequiredStockValuationPostings)
                        {
                            query.AppendLine(_asmh.PrepareStockValuationQueryForASM(transId, rno, srno, chassisMstId, ipqty, opqty, rate, tabId, binId));
                        }
                        query.AppendLine(_asmh.PrepareChassisNoDetailsQuery(transId, rno, srno, chassisMstId, ipqty, opqty));
                    }
                    else
                    {
                        // An existing chassis keeps its id. Its properties are written from both
                        // the body row and the chassis entry before the ledger, valuation and
                        // detail statements.
                        query.AppendLine(_asmh.InsertChassisNoProperties(chassisNoId, rowData, maxMstId));
                        query.AppendLine(_asmh.InsertChassisNoProperties(chassisNoId, list[j], maxMstId));

                        query.AppendLine(_asmh.PrepareStockLedgerQueryForASM(transId, rno, srno, chassisNoId, ipqty, opqty, tabId, binId));
                        if (slData.RequiredStockValuationPostings)
                        {
                            query.AppendLine(_asmh.PrepareStockValuationQueryForASM(transId, rno, srno, chassisNoId, ipqty, opqty, rate, tabId, binId));
                        }
                        query.AppendLine(_asmh.PrepareChassisNoDetailsQuery(transId, rno, srno, chassisNoId, ipqty, opqty));
                    }

                    // Uses the same condition as the inserts above, so each entry that created a
                    // vehicle master moves the id on for the next entry.
                    if (headerData.GetBooleanTValue(ChassisNoCols.CreateVehicleMaster.ToString()) && edittransid == 0)
                    {
                        maxMstId++;
                    }
                }
            }
            else
            {
                // Without nested chassis entries, one ledger statement is written with rno as both
                // row and serial number and the barcode id in the chassis-id position.
                query.AppendLine(_asmh.PrepareStockLedgerQueryForASM(transId, rno, rno, barcodeId, ipqty, opqty, tabId, binId));
            }

            return query.ToString();
        }
    }
}
