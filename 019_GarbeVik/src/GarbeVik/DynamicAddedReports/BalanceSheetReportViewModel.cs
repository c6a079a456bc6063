/*
 * Turns XML rows of account amounts into a two-column balance-sheet report (liabilities and
 * assets), adding a header row for each ancestor account and indenting names by tree depth.
 * GetReportDataList and GetAssetsReportDataList walk the child elements, read the amounts, drop
 * most zero-balance rows, and ask GetLiabilitiesParentData or GetAssetsParentData for ancestors
 * not yet emitted. Those ancestors are tracked in a list that lasts for the whole walk. Parents
 * are resolved through AccountsTreeList or, outside a fixed Id range, through the helper lh, so
 * AccountsTreeList must be filled before these methods run. ApplyEmptySpaces computes each row's
 * indentation. UpdateSummaryData then totals the top-level rows into the single summary row held
 * by _summaryDataSource.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalveRel;
using CalroVio.Enums;
using FI_MessageLib.Helper;

namespace GarbeVik.DynamicAddedReports
{
    /// <summary>
    /// Holds the report rows, the totals row and the account lists read by the parent lookups. Its
    /// state is exposed as public fields rather than properties.
    /// </summary>
    public class BalanceSheetReportViewModel
    {
        /// <summary>
        /// Both start empty, and the builder methods below return their own lists rather than
        /// writing into these.
        /// </summary>
        public List<BalanceSheetReportData> _reportDataSource;
        public List<BalanceSheetReportData> _reportDataSourceForDetailedBS;
        /// <summary>
        /// The single totals row. UpdateSummaryData overwrites its fields in place instead of
        /// replacing the object, so the reference kept in _summaryDataSource stays current.
        /// </summary>
        public BalanceSheetReportData _summaryData;
        public List<BalanceSheetReportData> _summaryDataSource;
        public List<ReportSelectionCommonMstData> ComboCheckBoxBranchList;
        public List<CommonMstData> BranchList;
        /// <summary>
        /// In-memory account tree, searched by Id whenever a parent Id is 0 or lies strictly
        /// between 3 and 10000. While it is empty, those lookups find nothing.
        /// </summary>
        public List<CommonMstData> AccountsTreeList;


        /// <summary>
        /// Fetches one account by its Id string. Every row's own account is read through it, and so
        /// is any parent whose Id falls outside the tree range.
        /// </summary>
        MstListHelper lh = new MstListHelper();

        public BalanceSheetReportViewModel()
        {
            _reportDataSource = new List<BalanceSheetReportData>();
            _reportDataSourceForDetailedBS = new List<BalanceSheetReportData>();
            _summaryData = new BalanceSheetReportData();
            _summaryDataSource = new List<BalanceSheetReportData>();
            // The totals row is wrapped in a one-item list so it can serve as a list-shaped data
            // source. Later updates change this same object.
            _summaryDataSource.Add(_summaryData);
            BranchList = new List<CommonMstData>();
            ComboCheckBoxBranchList = new List<ReportSelectionCommonMstData>();
            AccountsTreeList = new List<CommonMstData>();
        }



        /// <summary>
        /// The result is the dataSource list itself, the same reference. Neither liabilities nor
        /// assets changes it.
        /// </summary>
        public List<BalanceSheetReportData> GetBalanceSheetReportDataList(List<BalanceSheetReportData> liabilities, List<BalanceSheetReportData> assets, List<BalanceSheetReportData> dataSource)
        {
            List<BalanceSheetReportData> BSReportDataList = dataSource;
            foreach (BalanceSheetReportData item in liabilities)
            {
            }
            return BSReportDataList;
        }

        /// <summary>
        /// Builds the liabilities column with one row per child element of dataXEle, each preceded
        /// by any ancestor rows not emitted earlier in this call. AccountId, Debit and Credit are
        /// read without null checks, so every element must carry them or .Value throws.
        /// </summary>
        public List<BalanceSheetReportData> GetReportDataList(XElement dataXEle)
        {
            List<BalanceSheetReportData> reportDataList = new List<BalanceSheetReportData>();
            List<CommonMstData> newLiabilityParentsList = new List<CommonMstData>();
            
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {

                BalanceSheetReportData newRptData;
                newRptData = new BalanceSheetReportData();
                newRptData.LiabilitiesAccount = lh.GetMasterDataFromDataBaseUsingMstId(reportDataXEle.Attribute("AccountId").Value);
                newRptData.LiabilitiesAccountName = newRptData.LiabilitiesAccount.Name;

                // TypeId is optional. It only matters below, for the ProfitAndLoss test that keeps
                // zero-balance rows.
                if (reportDataXEle.Attribute("TypeId")!=null)
                {
                    newRptData.TypeId = Convert.ToInt32(reportDataXEle.Attribute("TypeId").Value);   
                }
                // Both branches map the attributes the same way: Debit goes to LiabilitiesCredit
                // and Credit to LiabilitiesDebit, and the optional InCC pair is mapped likewise.
                if (reportDataXEle.Attribute("ExchangeRate") != null)
                {
                    newRptData.LiabilitiesCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                    newRptData.LiabilitiesDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                    if (reportDataXEle.Attribute("DebitInCC")!=null)
                    {
                        newRptData.LiabilitiesCreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value);
                    }
                    if (reportDataXEle.Attribute("CreditInCC") != null)
                    {
                        newRptData.LiabilitiesDebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value);
                    }

                }
                else
                {
                    newRptData.LiabilitiesCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                    newRptData.LiabilitiesDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                    if(reportDataXEle.Attribute("DebitInCC")!=null)
                    {
                        newRptData.LiabilitiesCreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value);
                    }
                    if (reportDataXEle.Attribute("CreditInCC") != null)
                    {
                        newRptData.LiabilitiesDebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value);
                    }
                }


                // The balance equals the Credit attribute minus the Debit attribute. Example:
                // Debit="100" and Credit="250" give LiabilitiesCredit 100, LiabilitiesDebit 250
                // and a balance of 150.
                newRptData.LiabilitiesBalance = newRptData.LiabilitiesDebit - newRptData.LiabilitiesCredit;
                newRptData.LiabilitiesBalanceInCC = newRptData.LiabilitiesDebitInCC - newRptData.LiabilitiesCreditInCC;

                // A zero-balance row is dropped unless its TypeId matches ProfitAndLoss. Only the
                // main-currency balance is tested, so a row with a zero balance but a nonzero InCC
                // balance is still dropped.
                if ((newRptData.LiabilitiesBalance != Convert.ToDecimal(0)) || (newRptData.TypeId.Equals(Convert.ToInt32(MstTypeId.ProfitAndLoss))))
                {
                    // Ancestors come back root first and are added before the row itself, so each
                    // header appears above its children.
                    List<BalanceSheetReportData> newLiabilityParentsDataList = GetLiabilitiesParentData(newRptData, newLiabilityParentsList);
                    foreach (BalanceSheetReportData item in newLiabilityParentsDataList)
                    {

                        // An ancestor with ParentId 0 gets its TypeId as ParentId before its
                        // indentation is worked out, so ApplyEmptySpaces climbs from the type
                        // instead of taking its ParentId 0 path.
                        if (item.LiabilitiesAccount.ParentId == 0)
                        {
                            item.LiabilitiesAccount.ParentId = item.LiabilitiesAccount.TypeId;
                        }
                        // The indentation prefix goes on the display name only; the account's own
                        // Name is left as it was.
                        string emptySpace = ApplyEmptySpaces(item.LiabilitiesAccount, string.Empty);
                        item.LiabilitiesAccountName = emptySpace + item.LiabilitiesAccountName;
                        reportDataList.Add(item);
                    }
                    {
                        // The account's own row is indented by the same rule and added last,
                        // directly after its new ancestors.
                        string emptySpace = ApplyEmptySpaces(newRptData.LiabilitiesAccount, string.Empty);
                        newRptData.LiabilitiesAccountName = emptySpace + newRptData.LiabilitiesAccountName;
                        reportDataList.Add(newRptData);
                    }
                }
           }
            return reportDataList;
        }

        /// <summary>
        /// Returns header rows for the ancestors of data's account that are not yet in
        /// newLiabilityParentsList, root first. Each new ancestor is added to that list before
        /// recursing. As a result, a second account under the same parent gets no repeated header,
        /// and recursion stops at the first ancestor already listed or with Id 0. Header rows carry
        /// only the account and its name, with no amounts.
        /// </summary>
        public List<BalanceSheetReportData> GetLiabilitiesParentData(BalanceSheetReportData data, List<CommonMstData> newLiabilityParentsList)
        {
            List<BalanceSheetReportData> parentItemList = new List<BalanceSheetReportData>();
            List<CommonMstData> parentList = new List<CommonMstData>();
            
            // ParentId 0 means the tree is searched by TypeId. A ParentId strictly between 3 and
            // 10000 means the tree is searched by ParentId. Any other value, such as 1 to 3, a
            // negative number or 10000 and up, is fetched through lh.
            if (data.LiabilitiesAccount.ParentId == 0)
            {
                parentList = AccountsTreeList.Where(x => x.Id.Equals(data.LiabilitiesAccount.TypeId)).ToList();
            }
            else if (data.LiabilitiesAccount.ParentId < 10000 && data.LiabilitiesAccount.ParentId > 3)
            {
                parentList = AccountsTreeList.Where(x => x.Id.Equals(data.LiabilitiesAccount.ParentId)).ToList();
            }
            else
            {
                parentList.Add(lh.GetMasterDataFromDataBaseUsingMstId(data.LiabilitiesAccount.ParentId.ToString()));
            }
            CommonMstData liabilityParentItem = new CommonMstData();
            // Only the first match is used. If there is none, a fresh CommonMstData is tested
            // below instead.
            if (parentList.Count > 0)
            {
                liabilityParentItem = parentList[0];              
            }

            List<CommonMstData> list = new List<CommonMstData>();
            // The duplicate check goes by Id, or by TypeId when the parent's Id is 0. Listed
            // entries with Id 0 never count as matches.
            if (liabilityParentItem.Id == 0)
            {
                list = newLiabilityParentsList.Where(x => x.Id.Equals(liabilityParentItem.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                list = newLiabilityParentsList.Where(x => x.Id.Equals(liabilityParentItem.Id) && x.Id != 0).ToList();
            }

            // Example: account A sits under P, and P sits under T, with neither listed yet. The
            // call for A adds P and recurses for P, which adds T, so the result is T's unlisted
            // ancestors, then T, then P. A later account B under P finds P already listed and gets
            // nothing back.
            if ((list.Count <= 0) && (liabilityParentItem.Id != 0))
            {
                newLiabilityParentsList.Add(liabilityParentItem);
                BalanceSheetReportData newLiabilityItem = new BalanceSheetReportData();
                newLiabilityItem.LiabilitiesAccount = liabilityParentItem;
                newLiabilityItem.LiabilitiesAccountName = newLiabilityItem.LiabilitiesAccount.Name;
                foreach (BalanceSheetReportData item in GetLiabilitiesParentData(newLiabilityItem, newLiabilityParentsList))
                {
                    parentItemList.Add(item);
                }
                parentItemList.Add(newLiabilityItem);
            }

            return parentItemList;
        }

        /// <summary>
        /// Builds one liabilities row with the same Debit-to-Credit mapping as GetReportDataList,
        /// but with no zero filter, no parent rows and no indentation. Any exception, such as one
        /// from a missing attribute, is shown in an error message box, and the row is returned with
        /// whatever fields were set before the failure.
        /// </summary>
        private BalanceSheetReportData GetBalanceSheetReportData(XElement reportDataXEle)
        {
            BalanceSheetReportData rptData = new BalanceSheetReportData();
            try
            {
                rptData.LiabilitiesAccount = lh.GetMasterDataFromDataBaseUsingMstId(reportDataXEle.Attribute("AccountId").Value);
                rptData.LiabilitiesCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                rptData.LiabilitiesDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                rptData.LiabilitiesBalance = rptData.LiabilitiesDebit - rptData.LiabilitiesCredit;
                // The InCC fields are not read from the element here, so this balance uses
                // whatever values those fields already hold.
                rptData.LiabilitiesBalanceInCC = rptData.LiabilitiesDebitInCC - rptData.LiabilitiesCreditInCC;
            }
            catch (Exception ex)
            {
                MSGHelper mh = new MSGHelper();
                mh.MessageBox(MessageType.Error, ex.Message);
            }

            return rptData;
        }

        /// <summary>
        /// Builds the assets column the same way as GetReportDataList, with these differences:
        /// Debit and Credit are optional, only a nonzero balance keeps a row, and TypeId is read
        /// only to choose the balance sign and is never stored on the row.
        /// </summary>
        public List<BalanceSheetReportData> GetAssetsReportDataList(XElement dataXEle)
        {
            List<BalanceSheetReportData> reportDataList = new List<BalanceSheetReportData>();
            List<CommonMstData> newAssetsParentsList = new List<CommonMstData>();

            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                BalanceSheetReportData newRptData;
                newRptData = new BalanceSheetReportData();
                newRptData.AssetsAccount = lh.GetMasterDataFromDataBaseUsingMstId(reportDataXEle.Attribute("AccountId").Value);

                newRptData.AssetsAccountName = newRptData.AssetsAccount.Name;
                // As on the liabilities side, both branches map Debit to AssetsCredit and Credit
                // to AssetsDebit, each only when the attribute is present.
                if (reportDataXEle.Attribute("ExchangeRate") != null)
                {
                    if(reportDataXEle.Attribute("Debit")!=null)
                    {
                        newRptData.AssetsCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);

                    }
                    if (reportDataXEle.Attribute("Credit") != null)
                    {
                        newRptData.AssetsDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                    }


                    if (reportDataXEle.Attribute("DebitInCC") != null)
                    {
                        newRptData.AssetsCreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value);
                    }
                    if (reportDataXEle.Attribute("CreditInCC") != null)
                    {
                        newRptData.AssetsDebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value);
                    }

                }
                else
                {
                    if (reportDataXEle.Attribute("Debit") != null)
                    {
                        newRptData.AssetsCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                    }
                    if (reportDataXEle.Attribute("Credit") != null)
                    {
                        newRptData.AssetsDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                    }

                    if (reportDataXEle.Attribute("DebitInCC") != null)
                    {
                        newRptData.AssetsCreditInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value);
                    }
                    if (reportDataXEle.Attribute("CreditInCC") != null)
                    {
                        newRptData.AssetsDebitInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value);
                    }
                }


                // Here the balance equals the Debit attribute minus the Credit attribute, the
                // reverse of the liabilities side. Example: Debit="300" and Credit="100" give
                // AssetsCredit 300, AssetsDebit 100 and a balance of 200.
                newRptData.AssetsBalance = newRptData.AssetsCredit - newRptData.AssetsDebit;
                newRptData.AssetsBalanceInCC = newRptData.AssetsCreditInCC - newRptData.AssetsDebitInCC;
                // The zero test runs before any sign change, and negating a balance cannot turn
                // zero into nonzero, so the order does not affect which rows are kept.
                if (newRptData.AssetsBalance != Convert.ToDecimal(0))
                {
                    if(reportDataXEle.Attribute("TypeId")!=null)
                    {
                        // Income and expense rows take the opposite sign, so the example above
                        // becomes -200, and the InCC balance is flipped the same way. A
                        // non-numeric TypeId makes Convert.ToInt32 throw.
                        if(Convert.ToInt32(reportDataXEle.Attribute("TypeId").Value)==Convert.ToInt32(MstTypeId.Incomes)||
                            Convert.ToInt32(reportDataXEle.Attribute("TypeId").Value)==Convert.ToInt32(MstTypeId.Expenses))
                        {
                            newRptData.AssetsBalance = newRptData.AssetsDebit - newRptData.AssetsCredit;
                            newRptData.AssetsBalanceInCC = newRptData.AssetsDebitInCC - newRptData.AssetsCreditInCC;
                        }
                    }
                    // Ancestor headers come first, then the row, as on the liabilities side.
                    // newAssetsParentsList keeps the headers unique across the whole element loop.
                    foreach (BalanceSheetReportData item in GetAssetsParentData(newRptData, newAssetsParentsList))
                    {
                        if (item.AssetsAccount.ParentId == 0)
                        {
                            item.AssetsAccount.ParentId = item.AssetsAccount.TypeId;
                        }
                        string emptySpace = ApplyEmptySpaces(item.AssetsAccount, string.Empty);
                        item.AssetsAccountName = emptySpace + item.AssetsAccountName;
                        reportDataList.Add(item);
                    }
                    {
                        string emptySpace = ApplyEmptySpaces(newRptData.AssetsAccount, string.Empty);
                        newRptData.AssetsAccountName = emptySpace + newRptData.AssetsAccountName;
                        reportDataList.Add(newRptData);
                    }
                }
            }
            return reportDataList;
        }

        /// <summary>
        /// Mirrors GetLiabilitiesParentData on the Assets fields, with the same three-way parent
        /// lookup, the same duplicate check against newAssetsParentsList and the same root-first
        /// ordering.
        /// </summary>
        public List<BalanceSheetReportData> GetAssetsParentData(BalanceSheetReportData data, List<CommonMstData> newAssetsParentsList)
        {
            List<BalanceSheetReportData> parentItemList = new List<BalanceSheetReportData>();
            List<CommonMstData> parentList = new List<CommonMstData>();

            if (data.AssetsAccount.ParentId == 0)
            {
                parentList = AccountsTreeList.Where(x => x.Id.Equals(data.AssetsAccount.TypeId)).ToList();
            }
            else if (data.AssetsAccount.ParentId < 10000 && data.AssetsAccount.ParentId > 3)
            {
                parentList = AccountsTreeList.Where(x => x.Id.Equals(data.AssetsAccount.ParentId)).ToList();
            }
            else
            {
                parentList.Add(lh.GetMasterDataFromDataBaseUsingMstId(data.AssetsAccount.ParentId.ToString()));
            }

            CommonMstData assetsParentItem = new CommonMstData();
            if (parentList.Count > 0)
            {
                assetsParentItem = parentList[0];
            }

            List<CommonMstData> list = new List<CommonMstData>();
            if (assetsParentItem.Id == 0)
            {
                list = newAssetsParentsList.Where(x => x.Id.Equals(assetsParentItem.TypeId) && x.Id != 0).ToList();
            }
            else
            {
                list = newAssetsParentsList.Where(x => x.Id.Equals(assetsParentItem.Id) && x.Id != 0).ToList();
            }

            // The parent is added to the shared list before the recursive call, and that is what
            // stops the same header from being emitted twice.
            if ((list.Count <= 0) && (assetsParentItem.Id != 0))
            {
                newAssetsParentsList.Add(assetsParentItem);
                BalanceSheetReportData newAssetItem = new BalanceSheetReportData();
                newAssetItem.AssetsAccount = assetsParentItem;
                newAssetItem.AssetsAccountName = newAssetItem.AssetsAccount.Name;
                foreach (BalanceSheetReportData item in GetAssetsParentData(newAssetItem, newAssetsParentsList))
                {
                    parentItemList.Add(item);
                }
                parentItemList.Add(newAssetItem);
            }

            return parentItemList;
        }

        /// <summary>
        /// Returns emptySpace with three spaces added for each ancestor level above data, found by
        /// climbing the tree recursively; callers here pass string.Empty. If the first lookup finds
        /// no parent, emptySpace comes back unchanged.
        /// </summary>
        public string ApplyEmptySpaces(CommonMstData data, string emptySpace)
        {
            List<CommonMstData> parentItemList = new List<CommonMstData>();
            if (data.ParentId == 0)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.TypeId)).ToList();
            }
            else if (data.ParentId > 3 && data.ParentId < 10000)
            {
                parentItemList = AccountsTreeList.Where(x => x.Id.Equals(data.ParentId)).ToList();
            }
            else
            {
                // This branch always adds one entry, so a parent outside the tree range always
                // counts as one level.
                parentItemList.Add(lh.GetMasterDataFromDataBaseUsingMstId(data.ParentId.ToString()));
            }

            if (parentItemList.Count > 0)
            {
                emptySpace = "   " + emptySpace;
                // The next parent is looked up only to decide whether to keep climbing. The levels
                // themselves are counted by the recursive call on the parent, which redoes its own
                // lookup under the rules above.
                List<CommonMstData> nextParentItemList = new List<CommonMstData>();
                if (parentItemList[0].Id == 0)
                {
                    nextParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].Id > 3 && parentItemList[0].Id < 10000)
                {
                    nextParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }
                else if(parentItemList[0].ParentId==0)
                {
                    nextParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].TypeId)).ToList();
                }
                else if (parentItemList[0].ParentId > 3 && parentItemList[0].ParentId < 10000)
                {
                    nextParentItemList = AccountsTreeList.Where(x => x.Id.Equals(parentItemList[0].ParentId)).ToList();
                }

                else
                {
                    nextParentItemList.Add(lh.GetMasterDataFromDataBaseUsingMstId(parentItemList[0].ParentId.ToString()));
                }
                if (nextParentItemList.Count > 0)
                {
                    // If the next parent's ParentId is 0 or above 3, the walk continues by
                    // recursing on the parent. Otherwise (ParentId 1 to 3, or negative), one last
                    // level of three spaces is added and the walk stops. Example: an account under
                    // P, P under T, and T with ParentId 2 gives three spaces for P and three for
                    // T, six in all.
                    if (nextParentItemList[0].ParentId > 3||nextParentItemList[0].ParentId==0)
                    {
                        emptySpace = ApplyEmptySpaces(parentItemList[0], emptySpace);
                    }
                    else
                    {
                        emptySpace = "   " + emptySpace;
                    }
                }
            }
            

            return emptySpace;
        }

        /// <summary>
        /// Builds one assets row like GetBalanceSheetReportData, with the same message-box error
        /// handling. Its balance, AssetsDebit minus AssetsCredit, equals the Credit attribute minus
        /// the Debit attribute, the opposite sign from GetAssetsReportDataList.
        /// </summary>
        private BalanceSheetReportData GetAssetsBalanceSheetReportData(XElement reportDataXEle)
        {
            BalanceSheetReportData rptData = new BalanceSheetReportData();
            try
            {
                rptData.AssetsAccount = lh.GetMasterDataFromDataBaseUsingMstId(reportDataXEle.Attribute("AccountId").Value);
                rptData.AssetsCredit = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                rptData.AssetsDebit = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                rptData.AssetsBalance = rptData.AssetsDebit - rptData.AssetsCredit;
                rptData.AssetsBalanceInCC = rptData.AssetsDebitInCC - rptData.AssetsCreditInCC;
            }
            catch (Exception ex)
            {
                MSGHelper mh = new MSGHelper();
                mh.MessageBox(MessageType.Error, ex.Message);
            }
            return rptData;
        }

        /// <summary>
        /// The totals row is built only from the Liabilities or Assets type rows and any row whose
        /// name, without leading indentation, is "Opening Balances Control Account". Child rows are
        /// not summed.
        /// </summary>
        public void UpdateSummaryData(List<BalanceSheetReportData> list)
        {
            //Liabilities
            List<BalanceSheetReportData> liabilitiesList = list.Where(x => (x.LiabilitiesAccount.Id.Equals(Convert.ToInt32(MstTypeId.Liabilities)) || (x.LiabilitiesAccountName.TrimStart().Equals("Opening Balances Control Account")))).ToList();
            // The match is exact and case-sensitive against the display name, once any
            // indentation prefix added earlier is removed.
            _summaryData.LiabilitiesDebit = liabilitiesList.Sum(x => x.LiabilitiesDebit);
            // Each total is a plain Sum over the selected rows, so every field becomes 0 when no
            // row matches.
            _summaryData.LiabilitiesCredit = liabilitiesList.Sum(x => x.LiabilitiesCredit);
            _summaryData.LiabilitiesDebitInCC = liabilitiesList.Sum(x => x.LiabilitiesDebitInCC);
            _summaryData.LiabilitiesCreditInCC = liabilitiesList.Sum(x => x.LiabilitiesCreditInCC);
            _summaryData.LiabilitiesBalance = liabilitiesList.Sum(x => x.LiabilitiesBalance);
            _summaryData.LiabilitiesBalanceInCC = liabilitiesList.Sum(x => x.LiabilitiesBalanceInCC);

            //Assets
            List<BalanceSheetReportData> assetList = list.Where(x => (x.AssetsAccount.Id.Equals(Convert.ToInt32(MstTypeId.Assets)) || (x.AssetsAccountName.TrimStart().Equals("Opening Balances Control Account")))).ToList();
            // The Assets side uses the same selection rule with MstTypeId.Assets and the Assets
            // fields. The two filters run independently over the same list, so each row is tested
            // for both sides.
            _summaryData.AssetsDebit = assetList.Sum(x => x.AssetsDebit);
            _summaryData.AssetsCredit = assetList.Sum(x => x.AssetsCredit);
            _summaryData.AssetsDebitInCC = assetList.Sum(x => x.AssetsDebitInCC);
            _summaryData.AssetsCreditInCC = assetList.Sum(x => x.AssetsCreditInCC);
            _summaryData.AssetsBalance = assetList.Sum(x => x.AssetsBalance);
            _summaryData.AssetsBalanceInCC = assetList.Sum(x => x.AssetsBalanceInCC);
        }
    }
}
