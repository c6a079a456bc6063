/*
 * Builds SQL statement text for the chassis number and vehicle tables, one statement per method
 * call, without running any of it. Each method puts column names from the ChassisNoCols enum and
 * their values into a dictionary and hands it to the shared _pqh helper, which returns insert or
 * update text for the named table. String values go through the helper's posting conversion first,
 * while ids and quantities are passed as they are. InsertChassisNoProperties is the only method
 * that returns more than one statement: it wraps an update and an insert in one server-side
 * if/else. The mstId argument is what ties the chassis properties, vehicle master, vehicle info
 * and CRM rows to one master record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
   /// <summary>
   /// The struct holds no state except the helper, so each result depends only on the arguments,
   /// the helper and, for the vehicle master row, the static login session values.
   /// </summary>
   public struct ASMInsertQueries
    {
        /// <summary>
        /// Every method uses this helper to convert string values for posting and to turn a
        /// column-to-value dictionary into statement text.
        /// </summary>
        PrepareQueryHelper _pqh;

        /// <summary>
        /// Writes one chassis master row. Only the chassis number goes through string conversion;
        /// the model and colour ids are stored as raw numbers.
        /// </summary>
        internal string InsertChassisNoMst(long chassisNoId, string chassisNo, long vehicleModelId, long vehicleColorId)
        {
            Dictionary<string, object> chassisNoMstData = new Dictionary<string, object>();
            chassisNoMstData.Add(ChassisNoCols.ChassisNoId.ToString(), chassisNoId);
            chassisNoMstData.Add(ChassisNoCols.ChassisNo.ToString(), _pqh.GetStringValueForPosting(chassisNo));
            chassisNoMstData.Add(ChassisNoCols.VehicleModelId.ToString(), vehicleModelId);
            chassisNoMstData.Add(ChassisNoCols.VehicleColorId.ToString(), vehicleColorId);
            return _pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_ChassisNoMst.ToString(), chassisNoMstData);
        }

        internal string InsertChassisNoProperties(long chassisNoId, FTransDynamicData chassisNorowData,long mstId)
        {
            // Any exception thrown while reading the row or building either query is caught here,
            // and the method then returns an empty string. Callers must therefore treat an empty
            // result as "nothing to run".
            try
            {
                Dictionary<string, object> chassisNoProData = new Dictionary<string, object>();
                chassisNoProData.Add(ChassisNoCols.ChassisNoId.ToString(), chassisNoId);
                chassisNoProData.Add(ChassisNoCols.MstId.ToString(), mstId);
                // Each text field is read from the dynamic row by its column name and converted
                // for posting in the same way as the chassis number.
                chassisNoProData.Add(ChassisNoCols.EngineNo.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.EngineNo.ToString())));
                chassisNoProData.Add(ChassisNoCols.KeyNo.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.KeyNo.ToString())));
                chassisNoProData.Add(ChassisNoCols.BatteryNo.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.BatteryNo.ToString())));
                chassisNoProData.Add(ChassisNoCols.BatteryNo2.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.BatteryNo2.ToString())));
                chassisNoProData.Add(ChassisNoCols.ChargerNo.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.ChargerNo.ToString())));
                chassisNoProData.Add(ChassisNoCols.ControllerNo.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.ControllerNo.ToString())));
                chassisNoProData.Add(ChassisNoCols.BatteryMake.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.BatteryMake.ToString())));
                chassisNoProData.Add(ChassisNoCols.WheelType.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.WheelType.ToString())));
                // The manufacturing date goes through the DateTime branch of GetValuesOfDict
                // instead of the string helper, so it is formatted as a date value.
                chassisNoProData.Add(ChassisNoCols.MFGDate.ToString(), new GetValuesOfDict().GetValueForPosting(FDataTypes.DateTime.ToString(), chassisNorowData.GetDateTimeTValue(ChassisNoCols.MFGDate.ToString())));
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false. A ticked Disk flag
                // is stored as 1, an unticked one as 0.
                chassisNoProData.Add(ChassisNoCols.Disk.ToString(), Convert.ToInt32(chassisNorowData.GetBooleanTValue(ChassisNoCols.Disk.ToString())));
                chassisNoProData.Add(ChassisNoCols.AutoStart.ToString(), Convert.ToInt32(chassisNorowData.GetBooleanTValue(ChassisNoCols.AutoStart.ToString())));
                chassisNoProData.Add(ChassisNoCols.Narration.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.Narration.ToString())));

                string insertQuery = _pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_ChassisNoProperties.ToString(), chassisNoProData);
                // The update is built from the same row and the same mstId. Both branches
                // therefore write identical values, and only ChassisNoId is left out of the
                // update's SET list.
                string updateQuery = PrepareUpdateAttQuery(chassisNoId, chassisNorowData,mstId);
                // The existence check runs on the server when the batch executes, so
                // insert-or-update is decided against the table's current state. For example,
                // chassisNoId 42 yields "if exists(... Where ChassisNoId =42) begin <update> end
                // else begin <insert> End".
                string query = "if exists( select top(1) ChassisNoId from dbo.FI_Trans_ASM_ChassisNoProperties Where ChassisNoId =" + chassisNoId
                                + ")\r\nbegin \r\n"
                                + updateQuery
                                + "\r\nend\r\nelse\r\nBegin\r\n"
                                + insertQuery
                                + "\r\nEnd";
                return query;
            }
            catch (Exception)
            {
            }
            // Reached only when the try block threw.
            return string.Empty;
        }

        /// <summary>
        /// Builds the update branch for InsertChassisNoProperties. Its column list must match that
        /// method's insert list minus ChassisNoId, or the two branches would store different data
        /// for the same chassis.
        /// </summary>
        private string PrepareUpdateAttQuery(long chassisNoId, FTransDynamicData chassisNorowData,long mstId)
        {
            Dictionary<string, object> chassisNoProData = new Dictionary<string, object>();
            chassisNoProData.Add( ChassisNoCols.MstId.ToString() , mstId);
            chassisNoProData.Add( ChassisNoCols.EngineNo.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.EngineNo.ToString() )));
            chassisNoProData.Add( ChassisNoCols.KeyNo.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.KeyNo.ToString() )));
            chassisNoProData.Add( ChassisNoCols.BatteryNo.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.BatteryNo.ToString() )));
            chassisNoProData.Add( ChassisNoCols.BatteryNo2.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.BatteryNo2.ToString() )));
            chassisNoProData.Add( ChassisNoCols.ChargerNo.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.ChargerNo.ToString() )));
            chassisNoProData.Add( ChassisNoCols.ControllerNo.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.ControllerNo.ToString() )));
            chassisNoProData.Add( ChassisNoCols.BatteryMake.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.BatteryMake.ToString() )));
            chassisNoProData.Add( ChassisNoCols.WheelType.ToString() , _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue( ChassisNoCols.WheelType.ToString() )));
            chassisNoProData.Add( ChassisNoCols.MFGDate.ToString() ,  new GetValuesOfDict().GetValueForPosting(FDataTypes.DateTime.ToString() , chassisNorowData.GetDateTimeTValue(ChassisNoCols.MFGDate.ToString())));
            chassisNoProData.Add(ChassisNoCols.Disk.ToString(), Convert.ToInt32(chassisNorowData.GetBooleanTValue(ChassisNoCols.Disk.ToString())));
            chassisNoProData.Add(ChassisNoCols.AutoStart.ToString(), Convert.ToInt32(chassisNorowData.GetBooleanTValue(ChassisNoCols.AutoStart.ToString())));
            chassisNoProData.Add(ChassisNoCols.Narration.ToString(), _pqh.GetStringValueForPosting(chassisNorowData.GetStringTValue(ChassisNoCols.Narration.ToString())));

            // The filter appends chassisNoId as a plain number. Because it comes from a long, it
            // can only contain digits and a minus sign.
            return _pqh.PrepareUpdateQuery(FTables.FI_Trans_ASM_ChassisNoProperties.ToString(), chassisNoProData," Where ChassisNoId =" + chassisNoId);
        }

        /// <summary>
        /// Writes one stock ledger row for a chassis. The input and output quantities are stored
        /// exactly as given, sign included.
        /// </summary>
        internal string PrepareStockLedgerQueryForASM(long transId, int rno, int prNo, long chassisNoId, decimal inputQty, decimal outputQty,int tabId, long binId)
        {
            Dictionary<string, object> stkLedgerData = new Dictionary<string, object>();
            stkLedgerData.Add(ChassisNoCols.TransId.ToString(), transId);
            stkLedgerData.Add(ChassisNoCols.RNo.ToString(), rno);
            stkLedgerData.Add(ChassisNoCols.PRNo.ToString(), prNo);
            stkLedgerData.Add(ChassisNoCols.ChassisNoId.ToString(), chassisNoId);

            // Unlike PrepareChassisNoDetailsQuery, which folds both quantities into one absolute
            // value, this keeps them in separate columns.
            stkLedgerData.Add(ChassisNoCols.InputQty.ToString(), inputQty);
            stkLedgerData.Add(ChassisNoCols.OutputQty.ToString(), outputQty);

            stkLedgerData.Add(ChassisNoCols.TabId.ToString(), tabId);
            stkLedgerData.Add(ChassisNoCols.BinId.ToString(), binId);  

            return _pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_StockLedger.ToString(), stkLedgerData);
        }

        /// <summary>
        /// Builds the same columns as PrepareStockLedgerQueryForASM plus Rate, written to the
        /// valuation table instead of the ledger table.
        /// </summary>
        internal string PrepareStockValuationQueryForASM(long transId, int rno, int prNo,long chassisNoId, decimal inputQty, decimal outputQty,decimal rate, int tabId, long binId)
        {
            Dictionary<string, object> stkLedgerData = new Dictionary<string, object>();
            stkLedgerData.Add(ChassisNoCols.TransId.ToString(), transId);
            stkLedgerData.Add(ChassisNoCols.RNo.ToString(), rno);
            stkLedgerData.Add(ChassisNoCols.PRNo.ToString(), prNo);
            stkLedgerData.Add(ChassisNoCols.ChassisNoId.ToString(), chassisNoId);

            stkLedgerData.Add(ChassisNoCols.InputQty.ToString(), inputQty);
            stkLedgerData.Add(ChassisNoCols.OutputQty.ToString(), outputQty);

            stkLedgerData.Add(ChassisNoCols.TabId.ToString(), tabId);
            stkLedgerData.Add(ChassisNoCols.BinId.ToString(), binId);

            // The Rate column name comes from the stock ledger column enum rather than
            // ChassisNoCols.
            stkLedgerData.Add(FStockLedgerTableColumns.Rate.ToString(), rate);

            return _pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_StockValuation.ToString(), stkLedgerData);
        }

        /// <summary>
        /// Records the moved quantity of a chassis without direction.
        /// </summary>
        internal string PrepareChassisNoDetailsQuery(long transId, int rno, int prNo, long chassisNoId, decimal inputQty, decimal outputQty)
        {
            // Adding the absolute values gives a positive quantity whichever side holds it. For
            // example, input 0 and output -2 gives 2, input 3 and output 0 gives 3, and input 1
            // with output 1 gives 2.
            decimal stkQty = Math.Abs(inputQty) + Math.Abs(outputQty);
            Dictionary<string, object> chassisNoStkData = new Dictionary<string, object>();
            chassisNoStkData.Add(ChassisNoCols.TransId.ToString(), transId);
            chassisNoStkData.Add(ChassisNoCols.RNo.ToString(), rno);
            chassisNoStkData.Add(ChassisNoCols.PRNo.ToString(), prNo);
            chassisNoStkData.Add(ChassisNoCols.ChassisNoId.ToString(), chassisNoId);
            chassisNoStkData.Add(ChassisNoCols.Qty.ToString(), stkQty);
          
            return _pqh.PrepareInsertQuery(FTables.FI_Trans_ASM_ChassisNoDetails.ToString(), chassisNoStkData);
        }

        /// <summary>
        /// Builds a general master row named after the chassis number. The creation date and time
        /// arrive as preformatted strings and are stored as text.
        /// </summary>
        public string InsertVehicleMst(string chassisNo, long mstId, string dateAsString, string time)
        {
            Dictionary<string, object> vehicleMstData = new Dictionary<string, object>();
            vehicleMstData.Add(ChassisNoCols.MstId.ToString(), mstId);
            vehicleMstData.Add(ChassisNoCols.Name.ToString(), _pqh.GetStringValueForPosting(chassisNo));
            // TypeId and ParentId are the numeric values of the Vehicle members of the two enums,
            // converted to int and long respectively.
            vehicleMstData.Add(ChassisNoCols.TypeId.ToString(), Convert.ToInt32(MenuItemId.Vehicle));
            vehicleMstData.Add(ChassisNoCols.ParentId.ToString(), Convert.ToInt64(MstIdsEnum.Vehicle));
            // The user and machine ids come from static login session state, not from the
            // arguments, so they reflect whoever is logged in when the query is built.
            vehicleMstData.Add(ChassisNoCols.UserId.ToString(), LoginUserSessionForDataLib._userId);
            vehicleMstData.Add(ChassisNoCols.CreatedDate.ToString(), _pqh.GetStringValueForPosting(dateAsString));
            vehicleMstData.Add(ChassisNoCols.CreatedTime.ToString(), _pqh.GetStringValueForPosting(time));
            vehicleMstData.Add(ChassisNoCols.MachineId.ToString(), _pqh.GetStringValueForPosting(LoginUserSession._serverMachineId));
            return _pqh.PrepareInsertQuery(FTables.Mst.ToString(), vehicleMstData);

        }

        /// <summary>
        /// Builds the vehicle detail row for the master record mstid. Chassis, engine and key
        /// numbers are converted as strings; type, colour, model and customer ids are stored as raw
        /// numbers.
        /// </summary>
        public string InsertVehicleInfo(long mstid, string chassisNo, string key, long vehicletypeid, long colorId, long customerid, string Engineno, long vehiclemodelid)
        {
            Dictionary<string, object> vehicleinfo = new Dictionary<string, object>();
            vehicleinfo.Add(ChassisNoCols.MstId.ToString(), mstid);
            vehicleinfo.Add(ChassisNoCols.VehicleTypeId.ToString(), vehicletypeid);
            vehicleinfo.Add(ChassisNoCols.ColorId.ToString(), colorId);
            vehicleinfo.Add(ChassisNoCols.EngNo.ToString(), _pqh.GetStringValueForPosting(Engineno));
            vehicleinfo.Add(ChassisNoCols.ChassisNo.ToString(), _pqh.GetStringValueForPosting(chassisNo));
            vehicleinfo.Add(ChassisNoCols.VehicleKey.ToString(), _pqh.GetStringValueForPosting(key));
            vehicleinfo.Add(ChassisNoCols.ModelId.ToString(), vehiclemodelid);
            vehicleinfo.Add(ChassisNoCols.CustomerId.ToString(), customerid);
            return _pqh.PrepareInsertQuery(FTables.MstVehicleInfo.ToString(), vehicleinfo);
        }

        /// <summary>
        /// Builds a CRM row that carries only the master id, so each vehicle master gets a matching
        /// CRM record.
        /// </summary>
        public string InsertVehicleCRMInfo(long mstid)
        {
            Dictionary<string, object> vehiclecrm = new Dictionary<string, object>();
            vehiclecrm.Add(ChassisNoCols.MstId.ToString(), mstid);
            return _pqh.PrepareInsertQuery(FTables.MstCRMInfo.ToString(), vehiclecrm);
        }
    }
}
