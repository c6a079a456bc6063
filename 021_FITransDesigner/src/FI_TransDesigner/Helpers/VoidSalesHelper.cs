/*
 * Builds one record of a voided sale as XML and turns it into an INSERT statement for the
 * FTables.FVoucherVoidSales table, which VoidSalesProcess then runs. GetVoidSalesCommonQuery fixes
 * the order of work. It first takes the next voucher number, then a transaction id from a stored
 * procedure. It then clears and refills the shared Header and Body elements from the header
 * columns and from product rows in each body tab. Only after that does it wrap them as VoidSales
 * and prepare the insert. Header and body columns go in only when their current value differs from
 * their edit value, while linked header columns always go in if they have a value.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Being a struct, each copy carries its own header and body elements, so building and
    /// inserting must happen on the same instance.
    /// </summary>
    public struct VoidSalesHelper
    {
        PrepareQueryHelper _pqh;
        LandevelQueryHelper _qh;
        TransViewHelper _tvh;
        /// <summary>
        /// Collector elements shared by the preparation methods; GetVoidSalesCommonQuery recreates
        /// both on each call before anything is appended.
        /// </summary>
        XElement headeXEle; XElement bodyXEle;
        /// <summary>
        /// Does nothing when the grid has no rows. Otherwise it builds the insert statement and
        /// executes it; an empty string from ExecuteQueryFromDB is taken as success.
        /// </summary>
        public void VoidSalesProcess(FTransFeaturesData configData, LandevelMenuItemData fmData, ObservableCollection<FTransDynamicData> bodySource)
        {
            if(bodySource != null && bodySource.Count > 0)
            {
                string cmdtext = GetVoidSalesCommonQuery(configData, fmData);
                bool isExecuted = string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(cmdtext));
            }
        }
        /// <summary>
        /// Asks USP_FI_GetMaxVoidSalesTransId for a transaction id, sending LCodeId, BranchId and
        /// UserId as attributes of a TransData element. It returns 0 when the result is empty or
        /// not a number.
        /// </summary>
        public long GetMaxVoidSalesTransId(long branchId)
        {
            long maxTransId = 0;
            string fdbId = LoginUserSession._FDBId.ToString();
            // A session value of zero is sent as the fixed code "100".
            if (LoginUserSession._FDBId == 0)
            {
                fdbId = "100";
            }
            XElement xmlele = new XElement("TransData", new XAttribute("LCodeId", fdbId),
        new XAttribute("BranchId", branchId), new XAttribute("UserId", LoginUserSessionForDataLib._userId));

            string maxTransIdStr = new DataConnHelper().GetResultFromDataBase("USP_FI_GetMaxVoidSalesTransId", xmlele, "GetMaxVoidSalesTransId");
            if (!string.IsNullOrEmpty(maxTransIdStr))
            {
                long.TryParse(maxTransIdStr, out maxTransId);
            }
            return maxTransId;
        }

        /// <summary>
        /// Builds the full insert statement for one void. The voucher number is read first.
        /// SetRNoToBody is called before the body is walked, and body preparation keeps only rows
        /// whose RNo is above zero. The header and body elements must be filled before
        /// InsertionOfVoucherEditHistory reads them.
        /// </summary>
        public string GetVoidSalesCommonQuery(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
           
            // Recreated on every call so columns from an earlier void on the same instance are not
            // carried over.
            headeXEle = new XElement("Header");
            bodyXEle = new XElement("Body"); int vouno = 0;
            // Next voucher number: an empty table gives 1 through ISNULL, and a highest VN of 41
            // gives 42. A result that is not a number leaves vouno at 0.
            string voNoQuery = "select ISNULL(Max(VN)+1,1) as VN From dbo." + FTables.FVoucherVoidSales.ToString();
            string voNoStr = new GetDataBaseResultHelper().GetResultFromDB(voNoQuery);
            if (!string.IsNullOrEmpty(voNoStr))
            {
                int.TryParse(voNoStr, out vouno);
            }
            _qh.SetRNoToBody(configData);
            long transId = GetMaxVoidSalesTransId(configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
            HeaderListPreparation(configData, transId);
            BodyListPreparation(configData, transId);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(InsertionOfVoucherEditHistory(transId,fmData.MenuItemId, vouno));
            return sb.ToString();
        }
        /// <summary>
        /// Wraps whichever of Header and Body received columns under a VoidSales root; an empty
        /// section is left out, so a void with no changed values stores an empty VoidSales element.
        /// </summary>
        private string InsertionOfVoucherEditHistory(long transId, int menuItemId, int vno)
        {
            XElement editHistory = new XElement("VoidSales");
            if (headeXEle.HasElements)
            {
                editHistory.Add(headeXEle);
            }
            if (bodyXEle.HasElements)
            {
                editHistory.Add(bodyXEle);
            }
            return InsertIntoVoidSalesData(editHistory, transId, menuItemId, vno);
        }
        /// <summary>
        /// Prepares the insert for one void record: menu item, transaction id, the fixed status
        /// text "VoidPOS", voucher number, user, machine code, and the creation date (yyyy-MM-dd)
        /// and 24-hour time (HH:mm:ss).
        /// </summary>
        private string InsertIntoVoidSalesData(XElement editHistory, long transId, int menuItemId, int vno)
        {
            DateTime now = DateTime.Now;
            string currentDate = now.ToString("yyyy-MM-dd");
            string curTimeinStandardFormatString = string.Format("{0:HH:mm:ss}", DateTime.Now);
            PrepareQueryHelper _pqh = new PrepareQueryHelper();
            Dictionary<string, object> EditValues = new Dictionary<string, object>();
            EditValues.Add(FCols.MenuItemId.ToString(), menuItemId);
            EditValues.Add(FCols.TransId.ToString(), transId);
            EditValues.Add(FCols.VS.ToString(), _pqh.GetStringValueForPosting("VoidPOS"));
            EditValues.Add(FCols.VN.ToString(), vno);
            EditValues.Add(FCols.UserId.ToString(), LoginUserSessionForDataLib._userId);
            EditValues.Add(FCols.CreatedDate.ToString(), _pqh.GetStringValueForPosting(
                currentDate));
            EditValues.Add(FCols.CreatedTime.ToString(), _pqh.GetStringValueForPosting(
                curTimeinStandardFormatString));
            EditValues.Add(FCols.MachineId.ToString(), _pqh.GetStringValueForPosting(
                LoginUserSessionForDataLib._SysCode));
            // The XML is placed between single quotes here directly; captions and values inside it
            // were passed through ReplaceSingleQuoteToDoubleQuoteInAString when their elements
            // were built.
            EditValues.Add(FCols.VoidSalesData.ToString(), "'" + editHistory.ToString() + "'");
            return _pqh.PrepareInsertQuery(FTables.FVoucherVoidSales.ToString(), EditValues);
        }


        /// <summary>
        /// Finds the tables used by the header columns and collects changed values table by table
        /// into the shared Header element.
        /// </summary>
        public void HeaderListPreparation(FTransFeaturesData configData, long transId)
        {
            StringBuilder sb = new StringBuilder();
            string[] tablesList = _tvh.GetTablesList(null, configData.HeaderColsList);
            if (tablesList != null && tablesList.Count() > 0)
            {
               for (int i = 0; i < tablesList.Count(); i++)
                {
                    HeaderListPreparation(configData, tablesList[i], transId);
                }
            }
        }
        /// <summary>
        /// Adds header columns of one table whose value differs from the edit value. It then adds
        /// linked columns of every header column that map to the same table, whenever they have a
        /// value. Linked columns are only looked at when the table also has at least one direct
        /// header column.
        /// </summary>
        private void HeaderListPreparation(FTransFeaturesData configData, string tableName, long transId)
        {
            List<TransColumnPropertiesData> listheaderColsType = configData.HeaderColsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (listheaderColsType != null && listheaderColsType.Count > 0)
            {
                for (int i = 0; i < listheaderColsType.Count; i++)
                {
                    if (!string.IsNullOrEmpty(listheaderColsType[i].TableName) && !string.IsNullOrEmpty(listheaderColsType[i].TableColumnName))
                    {
                        FTransValuesData fData = configData._headerData.GetValue(listheaderColsType[i].ColumnName);
                        // Columns with no value, or whose value equals the edit value, are left
                        // out, so the Header element lists only edited fields.
                        if (fData != null && fData.TValue != null && fData.TValue != fData.TEditValue)
                        {
                            XElement colsXEle = GetColsXEleNew(listheaderColsType[i], fData.TValue);
                            if (colsXEle != null)
                            {
                                headeXEle.Add(colsXEle);
                            }
                        }
                    }
                }
                // Linked columns may belong to a different table than their parent header column,
                // so they are gathered from all header columns and then filtered by the current
                // table name.
                var taboneList = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();
                if (taboneList != null && taboneList.Count() > 0)
                {
                    List<TransColumnPropertiesData> tabletwoCols = new List<TransColumnPropertiesData>();
                    for (int i = 0; i < taboneList.Count; i++)
                    {
                        tabletwoCols.AddRange(taboneList[i].LinkedColumnsList.Where(x => x.TableName.Equals(tableName)));
                    }
                    if (tabletwoCols != null && tabletwoCols.Count() > 0)
                    {
                        for (int j = 0; j < tabletwoCols.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(tabletwoCols[j].TableName) && !string.IsNullOrEmpty(tabletwoCols[j].TableColumnName))
                            {
                                FTransValuesData fData = configData._headerData.GetValue(tabletwoCols[j].ColumnName);
                                if (fData != null && fData.TValue != null)
                                {
                                    XElement colsXEle = GetColsXEleNew(tabletwoCols[j], fData.TValue);
                                    if (colsXEle != null)
                                    {
                                        headeXEle.Add(colsXEle);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        private XElement GetColsXEleNew(TransColumnPropertiesData colData, object newValue)
        {
            return GetColsXEleNew(colData.ColumnName, colData.Caption, colData.DataType,
      colData.TableColumnName, newValue);
        }
        /// <summary>
        /// Builds a Columns element with the column name, caption and value. A master-data value is
        /// stored by its Id, other values as text passed through
        /// ReplaceSingleQuoteToDoubleQuoteInAString, and a null value as an empty string.
        /// </summary>
        private XElement GetColsXEleNew(string colName, string caption, string dataType,
       string tableColName, object newValue)
        {
            string newValueValue = string.Empty;
            if (newValue != null)
            {
                if (newValue is CommonMstData)
                {
                    newValueValue = (newValue as CommonMstData).Id.ToString();
                }
                else
                {
                    newValueValue = _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(
                    newValue.ToString());
                }
            }

            return new XElement("Columns", new XAttribute("ColumnName", colName),
          new XAttribute("Caption", _pqh.ReplaceSingleQuoteToDoubleQuoteInAString(caption)),
          new XAttribute("Value", newValueValue));
        }

        /// <summary>
        /// Walks every body tab, so each tab's qualifying rows are appended to the shared Body
        /// element.
        /// </summary>
        public string BodyListPreparation(FTransFeaturesData configData, long transId)
        {
            StringBuilder sb = new StringBuilder();
          
                foreach (BFD bfd in configData.BfdList)
                {
                    sb.AppendLine(DevExpressGridBodyListPreparation(bfd, transId));
                }           
            return sb.ToString();
        }
        /// <summary>
        /// For each table found in the tab's columns, it reads the tab's grid rows and records
        /// those with RNo above zero. Rows are recorded only when the table name matches
        /// FI_Trans_CYRAREL_Products regardless of letter case. The grid rows are fetched again on
        /// every pass through the table loop.
        /// </summary>
        private string DevExpressGridBodyListPreparation(BFD bfd, long transId)
        {
            StringBuilder sb = new StringBuilder();
            string[] tablesList = _tvh.GetTablesList(null, bfd.bodyColsList);
            if (tablesList != null)
            {
               for (int i = 0; i < tablesList.Count(); i++)
                {
                    FIDevExpHelper devHelper = new FIDevExpHelper();
                    List<FTransDynamicData> tableBodyDataList = devHelper.GetBodyDataSource(bfd).ToList();

                    if (tableBodyDataList != null && tableBodyDataList.Count > 0)
                    {
                        for (int j = 0; j < tableBodyDataList.Count; j++)
                        {
                            FTransDynamicData dynamicData = tableBodyDataList[j];
                            if (dynamicData != null)
                            {
                                int rNo = dynamicData.GetIntTValue(FCols.RNo.ToString());
                                if (rNo > 0 && tablesList[i].ToLower().ToString().Equals("FI_Trans_CYRAREL_Products".ToLower().ToString()))
                                {
                                    RowWisePrepareUpdateQuery(transId, bfd.bodyColsList, rNo, dynamicData
                                    , tablesList[i], bfd.TabName);
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one BodyData element for a grid row, tagged with its row number, the first
        /// column's tab address and the tab item name. It contains only the columns of the given
        /// table whose value differs from the edit value.
        /// </summary>
        private void RowWisePrepareUpdateQuery(long transId, List<TransColumnPropertiesData> colsList,
         int rno, FTransDynamicData rowData, string tableName, string tabItemName)
        {
            List<TransColumnPropertiesData> tabletwoCols = colsList.Where(x => x.TableName.Equals(tableName)).ToList();
            if (tabletwoCols.Count > 0)
            {
                XElement butDataEle = new XElement("BodyData", new XAttribute("RNo", rno),
                    new XAttribute("TabName", tabletwoCols[0].Address),
                    new XAttribute("TabItemName", tabItemName));
                for (int i = 0; i < tabletwoCols.Count; i++)
                {
                    if (!string.IsNullOrEmpty(tabletwoCols[i].TableName) && !string.IsNullOrEmpty(tabletwoCols[i].TableColumnName))
                    {
                        FTransValuesData fData = rowData.GetValue(tabletwoCols[i].ColumnName);
                        if (fData != null && fData.TValue != null && fData.TValue != fData.TEditValue)
                        {
                            XElement colsXEle = GetColsXEleNew(tabletwoCols[i], fData.TValue);
                            if (colsXEle != null)
                            {
                                butDataEle.Add(colsXEle);
                            }
                        }
                    }
                }
                // A row with no changed columns adds nothing, so Body holds only edited rows.
                if (butDataEle.HasElements)
                {
                    bodyXEle.Add(butDataEle);
                }
            }
        }
    }
}
