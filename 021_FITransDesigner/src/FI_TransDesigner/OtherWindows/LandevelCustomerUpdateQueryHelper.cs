/*
 * Turns the edited customer fields of a transaction header into an UPDATE for the customer master
 * plus an INSERT into its edit-history table. CustomerMstTableUpdateQuery compares each field's
 * edit-start and current values, adds changed ones to the SET list and records old and new text as
 * XML under editHistoryXEle. FPrepareUpdateQuery then serializes that XML into the history row, so
 * the two must run in that order on the same instance, as GetMstUpdateQuery does. The customer id
 * for both the WHERE clause and the history row comes from the _configData header given to the
 * constructor. GetMaxUserCustomerId separately asks a stored procedure for the highest customer
 * number.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace FI_TransDesigner.OtherWindows
{
    public class LandevelCustomerUpdateQueryHelper
    {
        /// <summary>
        /// Root element that collects one CustomerPropertiesData child per
        /// CustomerMstTableUpdateQuery call that found changes. It is created lazily and never
        /// reset in this class, so repeated calls on one instance accumulate.
        /// </summary>
        public XElement editHistoryXEle;
        private GetValuesOfDict _gvd;
        private PrepareQueryHelper _pqh;
        private FTransFeaturesData _configData;
        /// <summary>
        /// configData supplies the customer id used in the WHERE clause and history row,
        /// independent of the header passed to the query methods.
        /// </summary>
        public LandevelCustomerUpdateQueryHelper(FTransFeaturesData configData){
            _configData = configData;
        }
        /// <summary>
        /// Checks thirteen customer fields. A field is included only if it is present in the
        /// header, has a non-null TValue and TValue != TEditValue. Its new value is then converted
        /// for posting and keyed by its table column, and TEditValue and TValue are logged as old
        /// and new. Absent, null or unchanged fields are left out of both the SET list and the
        /// history.
        /// </summary>
        public string CustomerMstTableUpdateQuery(FTransDynamicData headerData)
        {
            StringBuilder updateQuery = new StringBuilder();
            FTransValuesData customerIdData = headerData.GetValue(FCols.CustomerId.ToString());
            FTransValuesData customertData = headerData.GetValue(FCols.CustomerName.ToString());
            FTransValuesData mobileNoData = headerData.GetValue(FCols.MobileNo.ToString());
            FTransValuesData emailData = headerData.GetValue(FCols.Email.ToString());
            FTransValuesData address1Data = headerData.GetValue(FCols.Address1.ToString());
            FTransValuesData address2Data = headerData.GetValue(FCols.Address2.ToString());
            FTransValuesData address3Data = headerData.GetValue(FCols.Address3.ToString());
            FTransValuesData gstNoData = headerData.GetValue(FCols.GSTN.ToString());
            FTransValuesData stateData = headerData.GetValue(FCols.StateId.ToString());
            FTransValuesData lCardNoData = headerData.GetValue(FCols.LCardNo.ToString());
            FTransValuesData lCardTypeData = headerData.GetValue(FCols.LCardType.ToString());
            FTransValuesData dobData = headerData.GetValue(FCols.DOB.ToString());
            FTransValuesData doaData = headerData.GetValue(FCols.DOA.ToString());
            
            if (editHistoryXEle == null)
                editHistoryXEle = new XElement(FTables.FCustomerMst.ToString());

            // Holds this call's column entries; it is attached to the root only if at least one
            // field changed.
            XElement colHistoryXEle = new XElement("CustomerPropertiesData", new XAttribute("TableName", FTables.FCustomerMst.ToString()));

            Dictionary<string, object> CustomerMstTable = new Dictionary<string, object>() { };

            if (customerIdData != null && customerIdData.TValue != null)
            {
                // CustomerId itself goes into the SET list when it differs, while the WHERE clause
                // takes its id from _configData.
                if (customerIdData.TValue != customerIdData.TEditValue)
                {
                    var newValuee = _gvd.GetValueForPosting(customerIdData.DataType, customerIdData.TValue);
                    CustomerMstTable.Add("CustomerId", newValuee);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.CustomerId.ToString(), "", "String", "CustomerId", customerIdData.TEditValue, customerIdData.TValue,"H0"));
                }
            }

            if (customertData != null && customertData.TValue != null)
            {
                if (customertData.TValue != customertData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(customertData.DataType, customertData.TValue);
                    CustomerMstTable.Add("Name",newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FTableColumns.Name.ToString(), "", "String",FCols.CustomerName.ToString(), customertData.TEditValue, customertData.TValue, "H0"));
                }
            }
            if (mobileNoData != null && mobileNoData.TValue != null)
            {
                if (mobileNoData.TValue != mobileNoData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(mobileNoData.DataType, mobileNoData.TValue);
                    CustomerMstTable.Add("MobileNo", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.MobileNo.ToString(), "", "String", FTableColumns.MobileNo.ToString(), mobileNoData.TEditValue, mobileNoData.TValue, "H0"));
                }
            }
            if (emailData != null && emailData.TValue != null)
            {
                if (emailData.TValue != emailData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(emailData.DataType, emailData.TValue);
                    CustomerMstTable.Add("Email", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.Email.ToString(), "", "String", FTableColumns.Email.ToString(), emailData.TEditValue, emailData.TValue, "H0"));
                }
            }
            if (address1Data != null && address1Data.TValue != null)
            {
                if (address1Data.TValue != address1Data.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(address1Data.DataType, address1Data.TValue);
                    CustomerMstTable.Add("Address1", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.Address1.ToString(), "", "String", FTableColumns.Address1.ToString(), address1Data.TEditValue, address1Data.TValue, "H0"));
                }
            }
            if (address2Data != null && address2Data.TValue != null)
            {
                if (address2Data.TValue != address2Data.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(address2Data.DataType, address2Data.TValue);
                    CustomerMstTable.Add("Address2", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.Address2.ToString(), "", "String", FTableColumns.Address2.ToString(), address2Data.TEditValue, address2Data.TValue, "H0"));
                }
            }
            if (address3Data != null && address3Data.TValue != null)
            {
                if (address3Data.TValue != address3Data.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(address3Data.DataType, address3Data.TValue);
                    CustomerMstTable.Add("Address3", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.Address3.ToString(), "", "String", FTableColumns.Address3.ToString(), address3Data.TEditValue, address3Data.TValue, "H0"));
                }
            }
            if (gstNoData != null && gstNoData.TValue != null)
            {
                if (gstNoData.TValue != gstNoData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(gstNoData.DataType, gstNoData.TValue);
                    CustomerMstTable.Add("GSTN", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.GSTN.ToString(), "", "String", FTableColumns.GSTN.ToString(), gstNoData.TEditValue, gstNoData.TValue, "H0"));
                }
            }
            if (stateData != null && stateData.TValue != null)
            {
                if (stateData.TValue != stateData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(stateData.DataType, stateData.TValue);
                    // The header key is StateId, but the table column written is State.
                    CustomerMstTable.Add("State", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FTableColumns.State.ToString(), "", "String",FTableColumns.State.ToString(), stateData.TEditValue, stateData.TValue, "H0"));
                }
            }
            if (lCardNoData != null && lCardNoData.TValue != null)
            {
                if (lCardNoData.TValue != lCardNoData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(lCardNoData.DataType, lCardNoData.TValue);
                    CustomerMstTable.Add("LCardNo", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.LCardNo.ToString(), "", "String", FTableColumns.LCardNo.ToString(), lCardNoData.TEditValue, lCardNoData.TValue, "H0"));
                }
            }
            if (lCardTypeData != null && lCardTypeData.TValue != null)
            {
                if (lCardTypeData.TValue != lCardTypeData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(lCardTypeData.DataType, lCardTypeData.TValue);
                    CustomerMstTable.Add("LCardType", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.LCardType.ToString(), "", "String", FTableColumns.LCardType.ToString(), lCardTypeData.TEditValue, lCardTypeData.TValue, "H0"));
                }
            }
            if (dobData != null && dobData.TValue != null)
            {
                if (dobData.TValue != dobData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(dobData.DataType, dobData.TValue);
                    CustomerMstTable.Add("DOB", newValue);
                    // DOB and DOA are logged with data type Date; every other field is logged as
                    // String regardless of its own DataType.
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.DOB.ToString(), "", "Date", FTableColumns.DOB.ToString(), dobData.TEditValue, dobData.TValue, "H0"));
                }
            }
            if (doaData != null && doaData.TValue != null)
            {
                if (doaData.TValue != doaData.TEditValue)
                {
                    var newValue = _gvd.GetValueForPosting(doaData.DataType, doaData.TValue);
                    CustomerMstTable.Add("DOA", newValue);
                    colHistoryXEle.Add(GetUpdateColsXEle(FCols.DOA.ToString(), "", "Date", FTableColumns.DOA.ToString(), doaData.TEditValue, doaData.TValue, "H0"));
                }
            }

            if (editHistoryXEle != null)
            {
                // Empty column groups are skipped, so a call with no changes adds nothing to the
                // history.
                if (colHistoryXEle.HasElements)
                    editHistoryXEle.Add(colHistoryXEle);
            }

            // The WHERE clause takes CustomerId from the constructor's _configData header, not
            // from headerData, so both must refer to the same customer.
            updateQuery.AppendLine(_pqh.PrepareUpdateQuery(FTables.FCustomerMst.ToString(), CustomerMstTable, " Where CustomerId = " + _configData._headerData.GetLongTValue(FCols.CustomerId.ToString())));
            return updateQuery.ToString();
        }


        //For Pass Old Value, New Value, Col Name and Table Col Name for All Process

        private XElement GetUpdateColsXEle(string colName,string caption, string dataType, string tableColName, object oldValue, object newValue,string address)
        {
            // Builds one history Columns element. Each value becomes text: a CommonMstData
            // contributes only its Id, anything else its ToString passed through the helper's
            // quote replacement, and null becomes an empty string. For example, an old master
            // value with Id 12 and a new plain value 5 give OldValue 12 and NewValue 5.
            string oldVal = string.Empty, newVal = string.Empty;

            if (oldValue != null)
            {
                if (oldValue is CommonMstData)
                    oldVal = (oldValue as CommonMstData).Id.ToString();
                else
                    oldVal = _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(oldValue.ToString());
            }

            if (newValue != null)
            {
                if (newValue is CommonMstData)
                    newVal = (newValue as CommonMstData).Id.ToString();
                else
                    newVal = _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(newValue.ToString());
            }
            return new XElement("Columns",
                        new XAttribute("ColumnName", colName),
                        new XAttribute("Address", address),
                        new XAttribute("Caption",caption),
                        new XAttribute("DataType", dataType),
                        new XAttribute("TableColumnName", tableColName),
                        new XAttribute("OldValue", oldVal),
                        new XAttribute("NewValue", newVal)
                    );
        }

        /// <summary>
        /// Returns the update and history statements for the header in configData as one
        /// newline-separated, trimmed script. A fresh helper does the work, so history already
        /// gathered in this instance's editHistoryXEle is not included.
        /// </summary>
        public string GetMstUpdateQuery(FTransFeaturesData configData)
        {
            StringBuilder updateQueryBuilder = new StringBuilder();
            LandevelCustomerUpdateQueryHelper _ocqh = new LandevelCustomerUpdateQueryHelper(_configData);
            updateQueryBuilder.AppendLine(_ocqh.CustomerMstTableUpdateQuery(configData._headerData));

            // Must follow the update call, because it reads the history that call stored on the
            // same helper.
            updateQueryBuilder.AppendLine(_ocqh.FPrepareUpdateQuery());

            return updateQueryBuilder.ToString().Trim();
        }

        /// <summary>
        /// Wraps the history INSERT; if no update ran, an empty root element is still created and
        /// logged. Any exception is shown in a message box and an empty string is returned.
        /// </summary>
        public string FPrepareUpdateQuery()
        {
            StringBuilder updateQueryBuilder = new StringBuilder();
            try
            {
                if (editHistoryXEle == null)
                    editHistoryXEle = new XElement(FTables.FCustomerMst.ToString());

                updateQueryBuilder.Append(EditCustomerHistoryQueryPreparation(editHistoryXEle));
            }
            catch (Exception w)
            {
                MessageBox.Show(w.ToString());
            }
            return updateQueryBuilder.ToString();
        }

        /// <summary>
        /// Produces the INSERT for the edit-history table: the customer id from _configData, the
        /// current user, local date as yyyy-MM-dd, time as HH:mm:ss.fff (e.g. 14:05:09.123), the
        /// whole XML as text and the machine code. A null element yields an empty string.
        /// </summary>
        public string EditCustomerHistoryQueryPreparation(XElement editXEle)
        {
            if ((editXEle != null))
            {

                Dictionary<string, object> _salesHistory = new Dictionary<string, object>();
                // Date and time come from a single DateTime.Now reading, so they cannot fall on
                // opposite sides of midnight.
                DateTime now = DateTime.Now;
                string CurrentDate = now.ToString("yyyy-MM-dd"), CurrentTime = string.Format("{0:HH:mm:ss.fff}", now);

                _salesHistory.Add("CustomerId",_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()));
                _salesHistory.Add("UserId", LoginUserSessionForDataLib._userId);
                _salesHistory.Add("EditedDate", _pqh.GetStringValueForPostingNew(CurrentDate));
                _salesHistory.Add("EditedTime", _pqh.GetStringValueForPostingNew(CurrentTime));
                _salesHistory.Add("EditedData", _pqh.GetStringValueForPostingNew(editXEle.ToString()));
                // MachineId is quoted by hand here, while the date, time and XML go through
                // GetStringValueForPostingNew.
                _salesHistory.Add("MachineId", ("'" + LoginUserSessionForDataLib._SysCode + "'"));

                return _pqh.PrepareInsertQuery(FTables.FCustomerMstEdit.ToString(), _salesHistory);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Asks the FCustomerMaxNos stored procedure for the highest customer number and parses its
        /// text reply. An _FDBId of 0 is sent as LCodeId 100. An empty reply returns 0, and so does
        /// one that is not a whole number, because TryParse sets the result to 0 on failure. A
        /// reply of 57 returns 57.
        /// </summary>
        public long GetMaxUserCustomerId(long branchId)
        {
            long maxCustId = 0;
            string lcodeId = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0)
                lcodeId = "100";
            XElement innerXEle = new XElement("TransData", new XAttribute("LCodeId", lcodeId),
                                                           new XAttribute("BranchId", branchId),
                                                           new XAttribute("UserId", LoginUserSessionForDataLib._userId));

            // The request is XML with LCodeId, BranchId and UserId attributes, sent under
            // transaction type _100.
            string getQueryXml = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPName.FCustomerMaxNos.ToString(), innerXEle, TransType._100.ToString());
            if (!string.IsNullOrEmpty(getQueryXml))
            {
                long.TryParse(getQueryXml, out maxCustId);
                return maxCustId;
            }
            return maxCustId;
        }
    }
}
