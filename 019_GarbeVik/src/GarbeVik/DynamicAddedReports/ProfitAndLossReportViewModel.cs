/*
 * Turns the XML rows of a profit and loss query into row objects for a list layout, a T-form
 * layout and a newer layout, and keeps summary rows that total them. GetReportDataList and
 * GetPAndLReportDataList walk each child element and net its Debit and Credit, and also its InCC
 * pair, into a one-sided balance. For stock accounts in valuation mode 2, they first rewrite that
 * element's own Debit and Credit attributes in place. The older path also looks up the stock
 * account's master record by name, using a stored-procedure request built in
 * GetMasterDataFromDataBaseUsingName and mapped by GetCommonMstDataByGivenXElement.
 * UpdateSummaryData and UpdateSummaryDataForTForm write their totals into summary objects that the
 * constructor has already placed in the summary lists, so those lists show new totals without
 * being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CalveRel.Constants;
using CalroVio;
using BelveLin.Helpers;
using FI_MessageLib.Helper;

namespace GarbeVik.DynamicAddedReports
{
    /// <summary>
    /// Public fields serve as the report's data sources. The build methods return new lists, and
    /// only GetTFormReportDataList also stores its result in a field.
    /// </summary>
    public class ProfitAndLossReportViewModel
    {
        public List<ProfitAndLossReportData> _reportDataSource;
        /// <summary>
        /// The single summary row. It is the same object held in _summaryDataSource, and
        /// UpdateSummaryData overwrites its totals in place.
        /// </summary>
        public ProfitAndLossReportData _reportData;
        public List<ProfitAndLossReportData> _summaryDataSource;
        public ProfitAndLossTFormReportData _tFormReportData;
        public List<ProfitAndLossReportTreeViewData> _treeViewDataSource;
        public List<ProfitAndLossTFormReportData> _tFormReportDataSource;
        /// <summary>
        /// The T-form summary row, shared with _tFormSummaryDataSource and refreshed by
        /// UpdateSummaryDataForTForm. Unlike the other fields, it is private.
        /// </summary>
        ProfitAndLossTFormReportData _tformSummayData;
        public List<ProfitAndLossTFormReportData> _tFormSummaryDataSource;
        public List<CommonMstData> BranchList;
        public List<ReportSelectionCommonMstData> ComboCheckBoxBranchList;
        public List<ProfitAndLossReportNewData> expencesList;
        public List<ProfitAndLossReportNewData> incomesList;

        public ProfitAndLossReportViewModel()
        {
            BranchList = new List<CommonMstData>();
            ComboCheckBoxBranchList = new List<ReportSelectionCommonMstData>();
            _reportDataSource = new List<ProfitAndLossReportData>();
            _reportData = new ProfitAndLossReportData();
            _summaryDataSource = new List<ProfitAndLossReportData>();
            // The list holds the _reportData instance itself, so later total updates on
            // _reportData show up in this list without rebuilding it.
            _summaryDataSource.Add(_reportData);
            _tFormReportData = new ProfitAndLossTFormReportData();
            _treeViewDataSource = new List<ProfitAndLossReportTreeViewData>();
            _tFormReportDataSource = new List<ProfitAndLossTFormReportData>();
            _tformSummayData = new ProfitAndLossTFormReportData();
            _tFormSummaryDataSource = new List<ProfitAndLossTFormReportData>();
            // The same sharing applies here: totals written to _tformSummayData appear in
            // _tFormSummaryDataSource.
            _tFormSummaryDataSource.Add(_tformSummayData);
            expencesList = new List<ProfitAndLossReportNewData>();
            incomesList = new List<ProfitAndLossReportNewData>();
        }

        /// <summary>
        /// Builds one row per child element, in document order. Stock elements in valuation mode 2
        /// are rewritten in place by GetProfitAndLossReportData, so passing the same XElement again
        /// applies the rewrite to values that were already rewritten.
        /// </summary>
        public List<ProfitAndLossReportData> GetReportDataList(XElement dataXEle, int stkValuation, decimal closingStkValue, decimal openingStkValue)
        {
            List<ProfitAndLossReportData> list = new List<ProfitAndLossReportData>();
            int i = 0;
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                ProfitAndLossReportData Data = GetProfitAndLossReportData(reportDataXEle, stkValuation, closingStkValue, openingStkValue);
                i++;
                // RNo follows element order, counting from 1: the third child element gets RNo 3,
                // even when its row was only partly filled because of a conversion error.
                Data.RNo = i;
                list.Add(Data);
            }
            return list;
        }

        /// <summary>
        /// Maps one element to a row, and absent attributes leave the row's defaults. Any
        /// exception, such as a non-numeric Debit, is shown as a warning message and the partly
        /// filled row is still returned, so one bad element does not stop the list.
        /// </summary>
        ProfitAndLossReportData GetProfitAndLossReportData(XElement reportDataXEle, int stkValuation, decimal closingStkValue, decimal openingStkValue)
        {
            ProfitAndLossReportData reportData = new ProfitAndLossReportData();
            try
            {
                if (reportDataXEle.Attribute("AccountGroup") != null)
                {
                    reportData.AccountGroup = reportDataXEle.Attribute("AccountGroup").Value;
                }
                if (reportDataXEle.Attribute("TypeName") != null)
                {
                    reportData.TypeName = reportDataXEle.Attribute("TypeName").Value;
                }
                if (reportDataXEle.Attribute("Account") != null)
                {
                    reportData.AccountName = reportDataXEle.Attribute("Account").Value;
                }
                if (reportDataXEle.Attribute("AccountTypeId") != null)
                {
                    reportData.AccountTypeId = Convert.ToInt32(reportDataXEle.Attribute("AccountTypeId").Value);
                }
                // Stock rows are matched by the exact TypeName text. Markers in the Account text
                // decide the stock type and are tested in this order: " (Closing)", "(Opening) ",
                // then plain "Closing" and "Opening". Only the first two markers are stripped from
                // the lookup name and take part in the valuation rewrite.
                if (reportData.TypeName == "Stock Accounts")
                {
                    string mstName = string.Empty;
                    if (reportDataXEle.Attribute("Account") != null)
                    {
                        mstName = reportDataXEle.Attribute("Account").Value;
                    }
                    if (!string.IsNullOrEmpty(mstName))
                    {
                        if (mstName.Contains(" (Closing)"))
                        {
                            reportData.AccountTypeId = Convert.ToInt32(Enums.MstTypeId.ClosingStock);
                            mstName = mstName.Replace(" (Closing)", "");

                            // In valuation mode 2, a positive closing Debit is replaced: Credit
                            // becomes closingStkValue divided by the old Debit, and Debit becomes
                            // 0. For example, Debit 4 with closingStkValue 100 gives Credit 25 and
                            // Debit 0, which the netting below turns into a Credit of 25. Credit
                            // is written only if that attribute already exists.
                            if (stkValuation == 2)
                            {
                                if (reportDataXEle.Attribute("Debit") != null)
                                {
                                    if (Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value) > 0)
                                    {
                                        if (reportDataXEle.Attribute("Credit") != null)
                                        {
                                            // Credit has to be computed before Debit is zeroed on
                                            // the next step, because it divides by the current
                                            // Debit value.
                                            reportDataXEle.Attribute("Credit").Value = (closingStkValue / Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value)).ToString();
                                        }
                                        reportDataXEle.Attribute("Debit").Value = (0m).ToString();
                                    }
                                }
                            }
                        }
                        else if (mstName.Contains("(Opening) "))
                        {
                            reportData.AccountTypeId = Convert.ToInt32(Enums.MstTypeId.OpeningStock);
                            mstName = mstName.Replace("(Opening) ", "");

                            // For opening stock in mode 2, only Debit is rewritten, to
                            // openingStkValue divided by the old Debit. For example, Debit 4 with
                            // openingStkValue 100 becomes 25, and Credit is left as read.
                            if (stkValuation == 2)
                            {
                                if (reportDataXEle.Attribute("Debit") != null)
                                {
                                    if (Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value) > 0)
                                    {
                                        reportDataXEle.Attribute("Debit").Value = (openingStkValue / Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value)).ToString();
                                    }
                                }
                            }
                        }
                        else if (mstName.Contains("Closing"))
                        {
                            reportData.AccountTypeId = Convert.ToInt32(Enums.MstTypeId.ClosingStock);
                        }
                        else if (mstName.Contains("Opening"))
                        {
                            reportData.AccountTypeId = Convert.ToInt32(Enums.MstTypeId.OpeningStock);
                        }
                    }

                    if (!string.IsNullOrEmpty(mstName))
                    {
                        // Type 101 searches the account groups plus voucher series, using the name
                        // with any stripped marker removed; for example, "Goods (Closing)" is
                        // looked up as "Goods".
                        reportData.Accounts = GetMasterDataFromDataBaseUsingName(mstName, 101);
                    }

                    // ParentId is chosen from the raw Account text, not from the type chosen
                    // above: 1025 when the text contains " (Closing)", and -1025 otherwise,
                    // including the plain "Closing" case.
                    if (reportDataXEle.Attribute("Account") != null)
                    {
                        if (reportDataXEle.Attribute("Account").Value.Contains(" (Closing)"))
                        {
                            reportData.Accounts.ParentId = 1025;
                        }
                        else
                        {
                            reportData.Accounts.ParentId = -1025;
                        }
                    }

                    reportData.Accounts.GroupId = 0;

                    if (reportDataXEle.Attribute("Account") != null)
                    {
                        // The looked-up name is replaced by the raw Account text, so the marker is
                        // kept in both Accounts.Name and AccountName.
                        reportData.Accounts.Name = reportDataXEle.Attribute("Account").Value;
                    }

                    reportData.AccountName = reportData.Accounts.Name;
                }
                if (reportDataXEle.Attribute("Part") != null)
                {
                    reportData.Part = Convert.ToInt32(reportDataXEle.Attribute("Part").Value);
                }
                decimal DrSum = 0;
                decimal CrSum = 0;
                if (reportDataXEle.Attribute("Debit") != null)
                {
                    DrSum = Convert.ToDecimal(reportDataXEle.Attribute("Debit").Value);
                }
                if (reportDataXEle.Attribute("Credit") != null)
                {
                    CrSum = Convert.ToDecimal(reportDataXEle.Attribute("Credit").Value);
                }
                // Debit and Credit are netted into a single side. Debit 150 and Credit 100 give
                // Debit 50, Debit 100 and Credit 150 give Credit 50, and equal amounts set
                // neither, leaving the row's defaults.
                decimal DrCrSum = DrSum - CrSum;
                if (DrCrSum > 0)
                {
                    reportData.Debit = DrCrSum;
                }
                else if (DrCrSum < 0)
                {
                    reportData.Credit = Math.Abs(DrCrSum);
                }
                decimal DrSumInCC = 0;
                decimal CrSumInCC = 0;
                if (reportDataXEle.Attribute("DebitInCC") != null)
                {
                    DrSumInCC = Convert.ToDecimal(reportDataXEle.Attribute("DebitInCC").Value);
                }
                if (reportDataXEle.Attribute("CreditInCC") != null)
                {
                    CrSumInCC = Convert.ToDecimal(reportDataXEle.Attribute("CreditInCC").Value);
                }
                // The InCC pair is netted the same way but independently, so a row can be on the
                // debit side in one pair and the credit side in the other.
                decimal DrCrSumInCC = DrSumInCC - CrSumInCC;
                if (DrCrSumInCC > 0)
                {
                    reportData.DebitInCC = DrCrSumInCC;
                }
                else if (DrCrSumInCC < 0)
                {
                    reportData.CreditInCC = Math.Abs(DrCrSumInCC);
                }
                return reportData;
            }
            catch (Exception ex)
            {
                // Errors are reported to the user rather than thrown, and the caller gets the row
                // as filled up to the failing attribute.
                MSGHelper helper = new MSGHelper();
                helper.MessageBox(Enums.MessageType.Warning, ex.Message);
            }
            return reportData;
        }

        /// <summary>
        /// Picks a list of master type ids from typeId, asks the database for masters with this
        /// name within those types, and maps the reply. A typeId not listed below searches only
        /// that single id. Exceptions are swallowed, so any failure, an empty reply or a reply
        /// without child elements returns a new empty CommonMstData.
        /// </summary>
        public CommonMstData GetMasterDataFromDataBaseUsingName(string name, int typeId)
        {
            CommonMstData masterData = new CommonMstData();
            try
            {
                List<int> typeIdList = new List<int>();

                if (typeId == 1) // Accounts
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.AccountsGroup;
                }
                else if (typeId == 2) // Parties
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.PartiesGroup;
                }
                else if (typeId == 3)
                {
                    typeIdList = new MstTypeGroup().NonPartiesAccountsGroup;
                }
                else if (typeId == 4) // Tax
                {
                    typeIdList = new MstTypeGroup().TaxAccountsGroup;
                }
                else if (typeId == 5)
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.PartiesGroupWithCashBankODAccounts;
                }
                else if (typeId == 6)
                {
                    typeIdList = new MstTypeGroup().CashBankODAccountsGroup;
                }
                else if (typeId == 11)
                {
                    typeIdList = new MstTypeGroup().IncomesAccountsGroup;
                }
                else if (typeId == 22) // CUSTOMERSWITHCASHBANKODACCOUNTS
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.CustomerAccountsWithCashBankODAccounts;
                }
                else if (typeId == 23) // SUPPLIERSWITHCASHBANKODACCOUNTS
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.SupplierAccountsWithCashBankODAccounts;
                }
                else if(typeId == 24) // BANKODASSETSACCOUNTSGROUP
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.BankODAssetsAccountsGroup;
                }
                else if(typeId == 25) // CONTROLACCOUNTSGROUP
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.ControlAccountsGroup;
                }
                else if(typeId == 26) // PURCHASEACCOUNTSWITHINVENTORYGROUP
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.PurchaseAccountsWithInventoryGroup;
                }
                else if (typeId == 101) // Accounts and VoucherSeries
                {
                    MstTypeGroup mstTypeGroup = new MstTypeGroup();
                    typeIdList = mstTypeGroup.AccountsGroup;
                    // Voucher series is appended to the list taken from AccountsGroup, so type 101
                    // searches accounts and voucher series together.
                    typeIdList.Add(Convert.ToInt32(Enums.MstTypeId.VoucherSeries));
                }
                else
                {
                    typeIdList.Add(typeId);
                }

                // The request has the form Mst with a Name attribute, plus one TypeIdData child
                // carrying a TypeId attribute for each type id in the list.
                XElement xeleMst = new XElement("Mst", new XAttribute("Name", name));

                foreach (int typeIdData in typeIdList)
                {
                    xeleMst.Add(new XElement("TypeIdData", new XAttribute("TypeId", typeIdData)));
                }

                DataConnHelper Helper = new DataConnHelper();
                string dataResult = Helper.GetResultFromDataBase(Enums.OldSPNames.GetMasterUsingName.ToString(), xeleMst, Enums.OldTransTypes.SQLSP.ToString());
                if (!string.IsNullOrEmpty(dataResult))
                {
                    XElement xEleMsts = XElement.Parse(dataResult);
                    if (xEleMsts != null && xEleMsts.HasElements)
                    {
                        // When several masters match, each one is mapped in turn and only the last
                        // is returned.
                        foreach (XElement xEleMst in xEleMsts.Elements())
                        {
                            masterData = GetCommonMstDataByGivenXElement(xEleMst);
                        }
                    }
                }
            }
            catch
            {
            }
            return masterData;
        }

        /// <summary>
        /// Copies known attributes onto a new master record, and absent attributes keep the
        /// record's defaults. A present but non-numeric value throws, which
        /// GetMasterDataFromDataBaseUsingName swallows.
        /// </summary>
        public CommonMstData GetCommonMstDataByGivenXElement(XElement mstXEle)
        {
            CommonMstData mstData = new CommonMstData();

            if (mstXEle.Attribute("MstId") != null)
            {
                mstData.Id = Convert.ToInt64(mstXEle.Attribute("MstId").Value);
            }
            if (mstXEle.Attribute("Name") != null)
            {
                mstData.Name = mstXEle.Attribute("Name").Value;
            }

            if (mstXEle.Attribute("TypeId") != null)
            {
                mstData.TypeId = Convert.ToInt32(mstXEle.Attribute("TypeId").Value);
            }

            if (mstXEle.Attribute("TypeName") != null)
            {
                mstData.TypeName = mstXEle.Attribute("TypeName").Value;
            }

            if (mstXEle.Attribute("ParentId") != null)
            {
                mstData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            }

            if (mstXEle.Attribute("Code") != null)
            {
                mstData.Code = mstXEle.Attribute("Code").Value;
            }

            if (mstXEle.Attribute("Description") != null)
            {
                mstData.Description = mstXEle.Attribute("Description").Value;
            }

            if (mstXEle.Attribute("Inactive") != null)
            {
                mstData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            }

            if (mstXEle.Attribute("GroupId") != null)
            {
                mstData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
            }

            if (mstXEle.Attribute("VoucherSeriesText") != null)
            {
                mstData.VoucherSeriesText = mstXEle.Attribute("VoucherSeriesText").Value;
            }

            // When GroupId is 0, the group is built from ParentId and GroupName instead, so
            // Group.Id equals ParentId.
            if (mstData.GroupId == 0)
            {
                MstType mstType = new MstType();
                mstType.Id = mstData.ParentId;
                if (mstXEle.Attribute("GroupName") != null)
                {
                    mstType.Name = mstXEle.Attribute("GroupName").Value;
                }
                mstData.Group = mstType;
            }
            return mstData;
        }

        /// <summary>
        /// Totals the already-netted values of all rows into the shared summary row. For example,
        /// rows with Debit 50, Debit 30 and Credit 20 give a summary of Debit 80 and Credit 20, not
        /// a net 60. An empty list sets every total to 0.
        /// </summary>
        public void UpdateSummaryData(List<ProfitAndLossReportData> list)
        {
            _reportData.Debit = list.Sum(x => x.Debit);
            _reportData.DebitInCC = list.Sum(x => x.DebitInCC);
            _reportData.Credit = list.Sum(x => x.Credit);
            _reportData.CreditInCC = list.Sum(x => x.CreditInCC);
        }

        /// <summary>
        /// Unlike the other builders, this one stores its list in _tFormReportDataSource, replacing
        /// the previous list object.
        /// </summary>
        public List<ProfitAndLossTFormReportData> GetTFormReportDataList(XElement dataXEle)
        {
            List<ProfitAndLossTFormReportData> list = new List<ProfitAndLossTFormReportData>();
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                ProfitAndLossTFormReportData reportData = GetProfitAndLossTFormReportData(reportDataXEle);
                list.Add(reportData);
            }
            _tFormReportDataSource = list;
            return list;
        }

        /// <summary>
        /// Each element must carry all six Expenses and Income attributes. A missing one throws
        /// from .Value, and with no catch here the exception leaves GetTFormReportDataList.
        /// </summary>
        ProfitAndLossTFormReportData GetProfitAndLossTFormReportData(XElement reportDataXEle)
        {
            ProfitAndLossTFormReportData reportData = new ProfitAndLossTFormReportData();

            reportData.ExpensesAccount = reportDataXEle.Attribute("ExpensesAccount").Value;
            reportData.ExpensesDebit = Convert.ToDecimal(reportDataXEle.Attribute("ExpensesDebit").Value);
            reportData.ExpensesCredit = Convert.ToDecimal(reportDataXEle.Attribute("ExpensesCredit").Value);
            reportData.ExpensesAmount = reportData.ExpensesDebit - reportData.ExpensesCredit;

            reportData.IncomeAccount = reportDataXEle.Attribute("IncomeAccount").Value;
            reportData.IncomeDebit = Convert.ToDecimal(reportDataXEle.Attribute("IncomeDebit").Value);
            reportData.IncomeCredit = Convert.ToDecimal(reportDataXEle.Attribute("IncomeCredit").Value);
            // Income is credit minus debit, so its usual credit balance comes out positive:
            // IncomeCredit 800 and IncomeDebit 100 give 700. Expenses use debit minus credit, so
            // 500 and 50 give 450.
            reportData.IncomeAmount = reportData.IncomeCredit - reportData.IncomeDebit;

            return reportData;
        }

        /// <summary>
        /// Writes the totals of every amount, debit and credit field, including the InCC ones, into
        /// the T-form summary row shared with _tFormSummaryDataSource.
        /// </summary>
        public void UpdateSummaryDataForTForm(List<ProfitAndLossTFormReportData> list)
        {
            _tformSummayData.ExpensesAmount = list.Sum(x => x.ExpensesAmount);
            _tformSummayData.ExpensesAmountInCC = list.Sum(x => x.ExpensesAmountInCC);
            _tformSummayData.IncomeAmount = list.Sum(x => x.IncomeAmount);
            _tformSummayData.IncomesAmountInCC = list.Sum(x => x.IncomesAmountInCC);
            _tformSummayData.ExpensesDebit = list.Sum(x => x.ExpensesDebit);
            _tformSummayData.ExpensesDebitInCC = list.Sum(x => x.ExpensesDebitInCC);
            _tformSummayData.ExpensesCredit = list.Sum(x => x.ExpensesCredit);
            _tformSummayData.ExpensesCreditInCC = list.Sum(x => x.ExpensesCreditInCC);
            _tformSummayData.IncomeDebit = list.Sum(x => x.IncomeDebit);
            _tformSummayData.IncomeDebitInCC = list.Sum(x => x.IncomeDebitInCC);
            _tformSummayData.IncomeCredit = list.Sum(x => x.IncomeCredit);
            _tformSummayData.IncomeCreditInCC = list.Sum(x => x.IncomeCreditInCC);
        }


        /// <summary>
        /// Builds rows for the newer layout, without row numbers and without storing the list.
        /// Stock elements may be rewritten in place, as in the older builder.
        /// </summary>
        public List<ProfitAndLossReportNewData> GetPAndLReportDataList(XElement dataXEle, int stkValuation, decimal closingStkValue, decimal openingStkValue)
        {
            List<ProfitAndLossReportNewData> list = new List<ProfitAndLossReportNewData>();
            foreach (XElement reportDataXEle in dataXEle.Elements())
            {
                ProfitAndLossReportNewData Data = GetPAndLReportData(reportDataXEle, stkValuation, closingStkValue, openingStkValue);
                list.Add(Data);
            }
            return list;
        }

        /// <summary>
        /// Follows GetProfitAndLossReportData for the stock valuation rewrite and for netting. It
        /// sets no account type id, does no master lookup and has no catch, so conversion errors
        /// reach the caller.
        /// </summary>
        public ProfitAndLossReportNewData GetPAndLReportData(XElement xele, int stkValuation, decimal closingStkValue, decimal openingStkValue)
        {
            ProfitAndLossReportNewData reportData = new ProfitAndLossReportNewData();
            if (xele.Attribute("AccountGroup") != null)
            {
                reportData.AccountGroup = xele.Attribute("AccountGroup").Value;
            }
            if (xele.Attribute("TypeName") != null)
            {
                reportData.TypeName = xele.Attribute("TypeName").Value;
            }
            if (xele.Attribute("Account") != null)
            {
                reportData.Account = xele.Attribute("Account").Value;
            }
            // Only the " (Closing)" and "(Opening) " markers are handled in this method. Plain
            // "Closing" or "Opening" text leaves the element unchanged.
            if (reportData.TypeName == "Stock Accounts")
            {
                string mstName = string.Empty;
                if (xele.Attribute("Account") != null)
                {
                    mstName = xele.Attribute("Account").Value;
                }
                if (!string.IsNullOrEmpty(mstName))
                {
                    if (mstName.Contains(" (Closing)"))
                    {
                        mstName = mstName.Replace(" (Closing)", "");

                        if (stkValuation == 2)
                        {
                            if (xele.Attribute("Debit") != null)
                            {
                                if (Convert.ToDecimal(xele.Attribute("Debit").Value) > 0)
                                {
                                    if (xele.Attribute("Credit") != null)
                                    {
                                        // As in the older builder, Credit is derived from the
                                        // Debit still in place, and only then is Debit set to 0.
                                        xele.Attribute("Credit").Value = (closingStkValue / Convert.ToDecimal(xele.Attribute("Debit").Value)).ToString();
                                    }
                                    xele.Attribute("Debit").Value = (0m).ToString();
                                }
                            }
                        }
                    }
                    else if (mstName.Contains("(Opening) "))
                    {
                        mstName = mstName.Replace("(Opening) ", "");

                        if (stkValuation == 2)
                        {
                            if (xele.Attribute("Debit") != null)
                            {
                                if (Convert.ToDecimal(xele.Attribute("Debit").Value) > 0)
                                {
                                    // With openingStkValue 100 and a Debit of 4, the rewritten
                                    // Debit is 25, and netting below then yields Debit 25 less any
                                    // Credit.
                                    xele.Attribute("Debit").Value = (openingStkValue / Convert.ToDecimal(xele.Attribute("Debit").Value)).ToString();
                                }
                            }
                        }
                    }
                }
            }

            decimal DrSum = 0;
            decimal CrSum = 0;
            if (xele.Attribute("Debit") != null)
            {
                DrSum = Convert.ToDecimal(xele.Attribute("Debit").Value);
            }
            if (xele.Attribute("Credit") != null)
            {
                CrSum = Convert.ToDecimal(xele.Attribute("Credit").Value);
            }
            // Equal sides leave both Debit and Credit at their defaults, and a negative difference
            // is stored as a positive Credit.
            decimal DrCrSum = DrSum - CrSum;
            if (DrCrSum > 0)
            {
                reportData.Debit = DrCrSum;
            }
            else if (DrCrSum < 0)
            {
                reportData.Credit = Math.Abs(DrCrSum);
            }
            decimal DrSumInCC = 0;
            decimal CrSumInCC = 0;
            if (xele.Attribute("DebitInCC") != null)
            {
                DrSumInCC = Convert.ToDecimal(xele.Attribute("DebitInCC").Value);
            }
            if (xele.Attribute("CreditInCC") != null)
            {
                CrSumInCC = Convert.ToDecimal(xele.Attribute("CreditInCC").Value);
            }
            decimal DrCrSumInCC = DrSumInCC - CrSumInCC;
            if (DrCrSumInCC > 0)
            {
                reportData.DebitInCC = DrCrSumInCC;
            }
            else if (DrCrSumInCC < 0)
            {
                reportData.CreditInCC = Math.Abs(DrCrSumInCC);
            }
            // When ExchangeRate is present, Amount is multiplied by it: Amount 10 with
            // ExchangeRate 3 gives 30. The Amount and AmountInCC attributes are required, and
            // AmountInCC is taken as it is.
            if (xele.Attribute("ExchangeRate") != null)
            {
                reportData.Amount = Convert.ToDecimal(xele.Attribute("Amount").Value) * Convert.ToDecimal(xele.Attribute("ExchangeRate").Value);
            }
            else
            {
                reportData.Amount = Convert.ToDecimal(xele.Attribute("Amount").Value);
            }
            reportData.AmountInCC = Convert.ToDecimal(xele.Attribute("AmountInCC").Value);
            return reportData;
        }
    }
}
