/*
 * Turns XML result rows into trial balance rows and totals. GetReportDataList maps each child
 * element to a row with netted debit and credit and a 1-based row number. GetParentReportDataList
 * instead looks each account up in master data and puts its chain of ancestor accounts in front of
 * it. The walk up that chain is done by GetAccountParentData, which shares a list of already
 * emitted parents so each ancestor appears once per call. UpdateSummaryData and SummaryData write
 * totals into the one _summaryData object, which is also the only item in _summaryDataSource.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GarbeVik
{
    public class TrialBalanceReportViewModel
    {
        /// <summary>
        /// Used for every master-data lookup by id, in both the parent walk and the per-account
        /// lookup.
        /// </summary>
        MstListHelper lh;
        public List<CommonMstData> BranchList;
        public List<TrialBalanceReportData> _reportDataSource;
        public TrialBalanceReportData _summaryData;
        public List<TrialBalanceReportData> _summaryDataSource;
        public List<ReportSelectionCommonMstData> ComboCheckBoxBranchList;
        public List<CommonMstData> AccountsTreeList;
        public List<ReportSelectionCommonMstData> ComboCheckBoxAccountsTreeList;
        public TrialBalanceReportViewModel()
        {
            lh = new MstListHelper();

            BranchList = new List<CommonMstData>();
            _reportDataSource = new List<TrialBalanceReportData>();
            _summaryData = new TrialBalanceReportData();
            _summaryDataSource = new List<TrialBalanceReportData>();
            // _summaryDataSource holds the same instance as _summaryData, so totals written later
            // show through this list without re-adding anything.
            _summaryDataSource.Add(_summaryData);
            AccountsTreeList = new List<CommonMstData>();
        }
        /// <summary>
        /// Rows are numbered from 1, so three elements give RNo 1, 2 and 3. A row whose parsing
        /// failed is still added and numbered.
        /// </summary>
        public List<TrialBalanceReportData> GetReportDataList(XElement dataXEle)
        {
            List<TrialBalanceReportData> list = new List<TrialBalanceReportData>();
            int rowNo = 0;
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                TrialBalanceReportData data = GetTrialBalanceReportData(reportDataXEle);
                rowNo++;
                data.RNo = rowNo;
                list.Add(data);
            }
            return list;
        }



        /// <summary>
        /// newParentParentList is created once per call and passed to every GetAccountParentData
        /// call. A group shared by several accounts is therefore emitted only before the first of
        /// them.
        /// </summary>
        public List<TrialBalanceReportData> GetParentReportDataList(XElement dataXEle)
        {
            List<TrialBalanceReportData> list = new List<TrialBalanceReportData>();
            List<CommonMstData> newParentParentList = new List<CommonMstData>();
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                TrialBalanceReportData data = new TrialBalanceReportData();
                // AccountId is required here. If it is missing, .Value throws, and there is no
                // try/catch in this method.
                data.Account = lh.GetMasterDataFromDataBaseUsingMstId(Convert.ToInt64(reportDataXEle.Attribute("AccountId").Value).ToString());
                data.AccountName = data.Account.Name;
                data.Debit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                if (reportDataXEle.Attribute("DebitInCC") != null)
                { data.DebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value); }
                data.Credit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                if (reportDataXEle.Attribute("CreditInCC") != null)
                { data.CreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value); }

                data.ParentId = data.Account.ParentId;
                // The amounts are netted to one side. For example, Debit 500 and Credit 200 become
                // Debit 300 and Credit 0. The CC amounts move in the direction picked by the base
                // amounts rather than being compared with each other, which differs from
                // GetTrialBalanceReportData.
                if (data.Debit > data.Credit)
                {
                    data.Debit = data.Debit - data.Credit;
                    data.Credit = 0;
                    data.DebitInCC = data.DebitInCC - data.CreditInCC;
                    data.CreditInCC = 0;
                }
                else if (data.Debit < data.Credit)
                {
                    data.Credit = data.Credit - data.Debit;
                    data.Debit = 0;
                    data.CreditInCC = data.CreditInCC - data.DebitInCC;
                    data.DebitInCC = 0;
                }
                else
                { data.Debit = 0; data.DebitInCC = 0; data.Credit = 0; data.CreditInCC = 0; }

                {
                    // Ancestors are added before the account row, so the list reads from the
                    // highest new ancestor down to the account.
                    List<TrialBalanceReportData> dataList = GetAccountParentData(data, newParentParentList);
                    foreach (TrialBalanceReportData item in dataList)
                    {
                        // An ancestor with no parent is given its account type id as ParentId.
                        // This writes to the CommonMstData object itself, not to a copy.
                        if (item.Account.ParentId == 0)
                        { item.Account.ParentId = item.Account.TypeId; }
                        list.Add(item);
                    }
                }

                list.Add(data);
            }
            return list;
        }
        /// <summary>
        /// Finds one level of parent for data's account. If the account's ParentId is 0, the parent
        /// is a built item carrying the account's type id and name. Otherwise the master data is
        /// queried for the parent. The parent is emitted only if its Id is non-zero and it is not
        /// yet in newParentParentList. In that case it is recorded first, its own ancestors are
        /// fetched by recursion, and then it is appended after them. Example: for an account under
        /// G, with G under R, the result is R then G. A later account under G gets an empty list.
        /// </summary>
        public List<TrialBalanceReportData> GetAccountParentData(TrialBalanceReportData data, List<CommonMstData> newParentParentList)
        {
            List<TrialBalanceReportData> list = new List<TrialBalanceReportData>();
            List<CommonMstData> parentDataList = new List<CommonMstData>();
            if (data.Account.ParentId == 0)
            {
                CommonMstData item = new CommonMstData();
                item.Id = data.Account.TypeId;
                item.Name = data.Account.TypeName;
                parentDataList.Add(item);
            }
            else
            {
                // The request sent is a ReportData element holding one Options element whose
                // Parent attribute is the account's ParentId.
                XElement reportDataXEle = new XElement("ReportData");
                XElement optionsEle = new XElement("Options", new XAttribute("Parent", data.Account.ParentId));
                reportDataXEle.Add(optionsEle);
                string xdata = new DataConnHelper().GetResultFromDataBase(OldSPNames.FSP_COMMONGetMasterData.ToString(), reportDataXEle, OldTransTypes.Select.ToString());
                // A null or empty reply leaves parentDataList empty, so the default CommonMstData
                // created below is used as the parent.
                if (!string.IsNullOrEmpty(xdata))
                {
                    foreach (System.Xml.Linq.XElement ele in System.Xml.Linq.XElement.Parse(xdata).Elements())
                    {
                        CommonMstData parentItem = new CommonMstData();
                        parentItem = lh.GetMasterDataFromDataBaseUsingMstId(ele.Attribute("MstId").Value);
                        parentDataList.Add(parentItem);
                    }
                }
            }
            CommonMstData parentItemData = new CommonMstData();
            // Only the first returned parent is used. Any further matches are ignored.
            if (parentDataList.Count > 0)
            { parentItemData = parentDataList[0]; }
            List<CommonMstData> newPPList = new List<CommonMstData>();
            // A parent with Id 0 is matched by its TypeId instead of its Id.
            if (parentItemData.Id == 0)
            {
                newPPList = newParentParentList.Where(x => x.Id.Equals(parentItemData.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                newPPList = newParentParentList.Where(x => x.Id.Equals(parentItemData.Id) && x.Id != 0).ToList();
            }
            // Adding the parent to the shared list before recursing is what stops later accounts
            // from emitting it again.
            if (newPPList.Count <= 0 && parentItemData.Id != 0)
            {
                newParentParentList.Add(parentItemData);
                TrialBalanceReportData parentRDdata = new TrialBalanceReportData();
                parentRDdata.Account = parentItemData;
                parentRDdata.AccountName = parentRDdata.Account.Name;
                List<TrialBalanceReportData> nPPList = GetAccountParentData(parentRDdata, newParentParentList);
                foreach (TrialBalanceReportData item in nPPList)
                {
                    list.Add(item);
                }
                list.Add(parentRDdata);
            }

            return list;
        }

        /// <summary>
        /// Builds one row. AccountGroup, TypeName, DebitInCC and CreditInCC are optional
        /// attributes, while Account, Debit and Credit are read directly. Any exception shows an
        /// error message box and returns the row as far as it was filled.
        /// </summary>
        private TrialBalanceReportData GetTrialBalanceReportData(XElement reportDataXEle)
        {
            TrialBalanceReportData data = new TrialBalanceReportData();
            try
            {
                if (reportDataXEle.Attribute("AccountGroup") != null)
                {
                    data.AccountGroup = reportDataXEle.Attribute("AccountGroup").Value;
                }

                if (reportDataXEle.Attribute("TypeName") != null)
                {
                    data.TypeName = reportDataXEle.Attribute("TypeName").Value;
                }
                data.AccountName = reportDataXEle.Attribute("Account").Value;
                data.Debit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                if (reportDataXEle.Attribute("DebitInCC") != null)
                { data.DebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value); }
                data.Credit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                if (reportDataXEle.Attribute("CreditInCC") != null)
                { data.CreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value); }

                //Account
                if (data.Debit > data.Credit)
                {
                    data.Debit = data.Debit - data.Credit;
                    data.Credit = 0;
                }
                else if (data.Debit < data.Credit)
                {
                    data.Credit = data.Credit - data.Debit;
                    data.Debit = 0;
                }
                else
                { data.Debit = 0; data.Credit = 0; }

                //DebitInCC CreditInCC
                if (data.DebitInCC > data.CreditInCC)
                {
                    data.DebitInCC = data.DebitInCC - data.CreditInCC;
                    data.CreditInCC = 0;
                }
                else if (data.DebitInCC < data.CreditInCC)
                {
                    data.CreditInCC = data.CreditInCC - data.DebitInCC;
                    data.DebitInCC = 0;
                }
                else
                { data.DebitInCC = 0; data.CreditInCC = 0; }

            }
            catch (Exception Ex)
            {
                new FI_MessageLib.Helper.MSGHelper().MessageBox(MessageType.Error, Ex.Message);
            }
            return data;
        }

        /// <summary>
        /// Sums the four amount columns over the given rows into the shared _summaryData. An empty
        /// list sets all four to 0.
        /// </summary>
        public void UpdateSummaryData(List<TrialBalanceReportData> list)
        {
            _summaryData.Debit = list.Sum(x => x.Debit);
            _summaryData.DebitInCC = list.Sum(x => x.DebitInCC);
            _summaryData.Credit = list.Sum(x => x.Credit);
            _summaryData.CreditInCC = list.Sum(x => x.CreditInCC);
        }
        /// <summary>
        /// Walks the grandchildren of bodyXEle. Each one with Total equal to 1 and a Binding naming
        /// a property of the summary object gets that property set to the sum of the same property
        /// over all rows. formulaXEle is not read, and a null bodyXEle does nothing.
        /// </summary>
        public void SummaryData(List<TrialBalanceReportData> list, XElement bodyXEle, XElement formulaXEle)
        {
            if (bodyXEle != null)
            {
                foreach (XElement columnEle in bodyXEle.Elements().Elements())
                {
                    // Convert.ToInt32 throws if Total is not numeric, and nothing here catches it.
                    if (columnEle.Attribute("Total") != null && Convert.ToInt32(columnEle.Attribute("Total").Value) == 1 && columnEle.Attribute("Binding") != null)
                    {
                        string prop = columnEle.Attribute("Binding").Value;
                        // A Binding that matches no property is skipped. A matching property must
                        // accept a decimal, because the sum is always a decimal.
                        if (_summaryData.GetType().GetProperty(prop) != null)
                        {
                            _summaryData.GetType().GetProperty(prop).SetValue(_summaryData, list.Sum(x => Convert.ToDecimal(x.GetType().GetProperty(prop).GetValue(x))));
                        }
                    }
                }
            }
        }
    }
}
