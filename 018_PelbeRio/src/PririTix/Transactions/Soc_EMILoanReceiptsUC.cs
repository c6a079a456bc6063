/*
 * Drives a loan receipt entry screen. Picking a loan in the header first checks for unsettled
 * receipt pendings and for remaining balance. It then fills the header details and the balance
 * principal from SQL queries, and builds one body row per instalment. Header values and a slab
 * list go to a calculation helper. Focus-loss events are routed by column address: fields whose
 * address starts with H are header fields and those starting with B are body fields, and each kind
 * recalculates totals or caps body amounts at their pending balances. The slab list is loaded once
 * in the constructor and reused for every calculation.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;
using BelveLin.Helpers;

namespace PririTix.Transactions
{
    public class Soc_EMILoanReceiptsUC : LoansMasterTransactionUC
    {
        /// <summary>
        /// Starts with the functionality the design control builds from the config data, then gets
        /// any screen functionality already held in the config appended to it.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Fetched once at construction and passed to every CalculateLoanReceiptValues call, so
        /// later changes to slab data are not seen until the screen is rebuilt.
        /// </summary>
        List<Soc_SlabData> _slabList;

        public Soc_EMILoanReceiptsUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            // The design control is built with this screen and the menu data, and the
            // functionality it returns is kept as the starting list.
            screenFunctionalityList = new Soc_EMILoanReceiptsDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Turns off Tab-key movement inside the config's tab control, so Tab does not cycle
            // through its tab headers.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            _slabList = _socCalHelper.GetSlabData();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Any header address matches here, including the HC and HE tabs that
                // HeaderClearProcessByTabName clears, because all of them start with H.
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    if (columnData.ColumnName == SocERPCols.LoanSeriesNo.ToString())
                    {
                        LoanSeriesNoComboProcess(sender);
                    }
                }
            }
            // The base processing always runs, whether or not the loan list was loaded first.
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Fills the loan series lookup only while no loan is chosen, which is when the looked-up
        /// Id is 0; once a loan is picked, the existing list is left alone.
        /// </summary>
        private void LoanSeriesNoComboProcess(object sender)
        {
            long _memberAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            List<CommonMstData> _loanAccountList = new List<CommonMstData>();
            if (_memberAccId == 0)
            {
                // The first half lists loan vouchers of the configured loan type whose pending
                // rows are fully set off and whose outstanding value (PDr plus ChargesDr, minus
                // PCr and ChargesCr) is above zero. The second half adds loan vouchers of that
                // type that have outstanding records but no pending rows. Results are sorted by
                // Name.
                string query = @"select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name,
dbo.MstCode(h.TaxClassId) as MemberName,
dbo.MstDescription(h.TaxClassId) as MobileNo
from dbo.Pending p 
join dbo.FHeader h on p.TransId = h.TransId
join dbo.Soc_LoanConfiguration lc on h.CopyVNoId = lc.LoanAccId and lc.LoanTypeId = 10009100000150
where PendingId IN(select PendingId from dbo.pending
where TransId IN(select a.TransId  from dbo.Voucher a
join dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo
where MenuItemId = 6101
group by a.TransId 
Having SUM(PDr) +  SUM(ChargesDr) - SUM(PCr) - SUM(ChargesCr) > 0))
and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      
Where p.PendingId = ps.PendingId), 0)
union all
select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name ,dbo.MstCode(h.TaxClassId) as MemberName,
dbo.MstDescription(h.TaxClassId) as MobileNo 
from dbo.Voucher a
join dbo.FHeader h on a.TransId = h.TransId
join dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo
join dbo.Soc_LoanConfiguration lc on h.CopyVNoId = lc.LoanAccId and lc.LoanTypeId = 10009100000150
where MenuItemId = 6101 
and a.TransId not in(select TransId from dbo.pending)
group by a.TransId,h.TaxClassId ,lc.LoanAccId
order by Name ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A row whose Id cannot be converted is skipped, and the remaining rows
                        // still load.
                        try
                        {
                            CommonMstData _data = new CommonMstData();
                            _data.Name = dt.Rows[i]["Name"].ToString();
                            _data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            // The MemberName and MobileNo columns go into Code and Description,
                            // which are the two extra fields the lookup item carries.
                            _data.Code = dt.Rows[i]["MemberName"].ToString();
                            _data.Description = dt.Rows[i]["MobileNo"].ToString();
                            _loanAccountList.Add(_data);
                        }
                        catch (Exception) { }
                    }
                    // The combo is only assigned when at least one row came back, so an empty
                    // result leaves the previous list in place.
                    _dexph.AssignListToHeaderLookupCombo(_configData._headerData, SocERPCols.LoanSeriesNo.ToString(), _loanAccountList);
                }
            }
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    // The body list fetched here is not used by any of the header cases below.
                    BFD _bDesignData = _dexph.GetBFD(FTabs.B.ToString(), _configData);
                    List<FTransDynamicData> _bList = _dexph.GetBodyDataSource(_bDesignData).ToList();

                    switch (columnData.ColumnName)
                    {
                        // Changing the date or the loan first copies Date into IntCalulatedDate
                        // and then reloads the loan. Calculation runs last, so it sees the fresh
                        // header values and body rows.
                        case "Date":
                        case "LoanSeriesNo":
                            CalculateInterestCalclatedDate();
                            GetLoanAccDetails();
                            _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                            break;
                        case "IntCalulatedDate":
                            _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                            break;
                        case "AdjustedAmount":
                        case "ChargesAmount":
                            SetExtraAmountInBody();
                            break;
                        case "MemberId":
                            _socCalHelper.GetMemberData(_configData._headerData);
                            break;
                        case "InterestAmount":
                        case "PenalInterest":
                            {
                                // For example, InterestAmount 120 and PenalInterest 30 give
                                // TotalInterest 150.
                                decimal _intAmt = _configData._headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                                decimal _penIntAmt = _configData._headerData.GetDecimalTValue(SocERPCols.PenalInterest.ToString());
                                _configData._headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), _intAmt + _penIntAmt);
                            }
                            break;
                        case "DeductionAmount":
                        case "EMIPrinciple":
                            {
                                decimal _intAmt = _configData._headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                                decimal _penIntAmt = _configData._headerData.GetDecimalTValue(SocERPCols.PenalInterest.ToString());
                                _configData._headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), _intAmt + _penIntAmt);
                            }
                            break;
                        case "PreclosingIntRate":
                            _socCalHelper.CalculateLoanReceiptValues(_configData._headerData, _slabList);
                            break;
                        default:
                            break;
                    }
                }
                else if (columnData.Address.StartsWith(FTabs.B.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case "PrincipleAmt":
                            {
                                // An entry above the row's pending principal is reset to zero
                                // rather than capped. With a pending balance of 600, typing 700
                                // leaves 0, while typing 600 is kept.
                                decimal PrinPendingBal = rowData.GetDecimalTValue(SocERPCols.PendingPrincipleBal.ToString());
                                if (rowData.GetDecimalTValue(SocERPCols.PrincipleAmt.ToString()) > PrinPendingBal)
                                {
                                    rowData.AssignKeyValue(SocERPCols.PrincipleAmt.ToString(), decimal.Zero);
                                }
                                // Runs after the cap, so the header total uses the corrected
                                // value.
                                SumOfPrincipleAndInterest();
                            }
                            break;
                        case "InterestAmt":
                            {
                                // Interest follows the same rule as principal: a value above
                                // PendingIntBal becomes zero.
                                decimal IntPendingBal = rowData.GetDecimalTValue(SocERPCols.PendingIntBal.ToString());
                                if (rowData.GetDecimalTValue(SocERPCols.InterestAmt.ToString()) > IntPendingBal)
                                {
                                    rowData.AssignKeyValue(SocERPCols.InterestAmt.ToString(), decimal.Zero);
                                }
                                SumOfPrincipleAndInterest();
                            }
                            break;
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Picks the body row with the highest Period among the rows where principal or interest is
        /// above zero. That row gets ExtraAmount set to the header AdditionalPrinciple. For
        /// example, with periods 1 to 3 and amounts only in periods 1 and 2, period 2 receives it.
        /// When no row has an amount, nothing is written, and rows other than the chosen one are
        /// not touched.
        /// </summary>
        private void SetExtraAmountInBody()
        {
            BFD _bDesignData = _dexph.GetBFD(FTabs.B.ToString(), _configData);
            FTransDynamicData _lastRow = _dexph.GetBodyDataSource(_bDesignData).ToList().Where(x => x.GetDecimalTValue(SocERPCols.PrincipleAmt.ToString()) > decimal.Zero
 || x.GetDecimalTValue(SocERPCols.InterestAmt.ToString()) > decimal.Zero).OrderByDescending(x => x.GetIntTValue(SocERPCols.Period.ToString())).FirstOrDefault();
            if (_lastRow != null)
            {
                _lastRow.AssignKeyValue(SocERPCols.ExtraAmount.ToString(), _configData._headerData.GetDecimalTValue(SocERPCols.AdditionalPrinciple.ToString()));
            }
        }

        /// <summary>
        /// Sets BalancePrinciple to the total debits minus total credits recorded for the loan. The
        /// result is written exactly as the string the helper returns.
        /// </summary>
        private void GetBalancePrinciple(long loanNo)
        {
            string qry = @"select sum(PDr) -sum(PCr) from dbo.FI_Trans_Soc_LoanOutStandings
where LoanNo = " + loanNo.ToString();
            string interestAmount = new GetDataBaseResultHelper().GetResultFromDB(qry);
            _configData._headerData.AssignKeyValue(SocERPCols.BalancePrinciple.ToString(), interestAmount);
        }

        /// <summary>
        /// Sums over every body row. Rows of (300, 50) and (200, 40) give a TotalAmount of 590.
        /// </summary>
        private void SumOfPrincipleAndInterest()
        {
            BFD _bDesignData = _dexph.GetBFD(FTabs.B.ToString(), _configData);
            List<FTransDynamicData> bList = _dexph.GetBodyDataSource(_bDesignData).ToList();
            decimal PrinSum = bList.Sum(x => x.GetDecimalTValue(SocERPCols.PrincipleAmt.ToString()));
            decimal IntSum = bList.Sum(x => x.GetDecimalTValue(SocERPCols.InterestAmt.ToString()));
            _configData._headerData.AssignKeyValue(SocERPCols.TotalAmount.ToString(), PrinSum + IntSum);
        }

        /// <summary>
        /// The interest calculation date always restarts from the header Date whenever Date or the
        /// loan changes, which overwrites any date entered earlier.
        /// </summary>
        private void CalculateInterestCalclatedDate()
        {
            _configData._headerData.AssignKeyValue(SocERPCols.IntCalulatedDate.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString()));
        }

        /// <summary>
        /// Runs only for a new entry, meaning the edit, view and reprint ids are all 0, so saved
        /// receipts never have their body rebuilt. The pendings check runs before the balance
        /// check. If either check fails, the HC and HE header tabs are cleared and no loan data is
        /// loaded.
        /// </summary>
        private void GetLoanAccDetails()
        {
            if (_configData._editTransDetails._EditTransId == 0
                && _configData._editTransDetails._ViewTransId == 0
                && _configData._editTransDetails._ReprintTransId == 0)
            {
                long _loanId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
                if (_loanId > 0)
                {
                    if (CheckLoanReciptsPendingsExists(_loanId))
                    {
                        if (ChekcBalanceForLoan(_loanId))
                        {
                            // Header details load first, then the balance principal, then the body
                            // rows, and GetLoanData replaces any existing body rows.
                            GetLoanAccDetailsForGivenAccount();
                            GetBalancePrinciple(_loanId);
                            GetLoanData(_loanId);
                        }
                        else
                        {
                            HeaderClearProcessByTabName();
                        }
                    }
                    else
                    {
                        HeaderClearProcessByTabName();
                    }
                }
            }
        }

        /// <summary>
        /// Copies every column of the first result row into the header under the column's own name.
        /// Only keys that match header fields are meaningful, and any rows after the first are
        /// ignored.
        /// </summary>
        private void GetLoanAccDetailsForGivenAccount()
        {
            long _loanTransId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
            if (_loanTransId > 0)
            {
                DataTable dt = _qh.GetLoanDetailsByLoanAcc(_loanTransId);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string column = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(column, dt.Rows[0][column]);
                    }
                }
            }
        }

        private void HeaderClearProcessByTabName()
        {
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.HC.ToString());
            _fdh.HeaderClearProcessByAddress(_configData, FTabs.HE.ToString());
        }

        /// <summary>
        /// The query returns 0 when the loan has debits above credits on vouchers with Status 0,
        /// and 1 otherwise. A result of 1 shows an error and fails the check. When the
        /// CheckLoanBalanceInLoanReceipts option is off, the check always passes.
        /// </summary>
        private bool ChekcBalanceForLoan(long loanNo)
        {
            if (LoginUserOptions.CheckLoanBalanceInLoanReceipts)
            {
                string qry = @"if Exists(select a.LoanNo from dbo.FI_Trans_Soc_LoanOutStandings a
join dbo.Voucher v on a.TransId = v.TransId
where LoanNo = " + loanNo.ToString() + @" and v.Status = 0
group by a.LoanNo
Having Sum(PDr) - SUM(PCr) > 0)
select 0
else
select 1";
                string retVal = new GetDataBaseResultHelper().GetResultFromDB(qry);
                // An empty result counts as having a balance, so only an explicit "1" blocks the
                // loan.
                if (!string.IsNullOrEmpty(retVal) && retVal.Equals("1"))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "No Balance for the selected account");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds one body row per instalment, pairing the principal and interest pending records
        /// that share the same TransId and RNo. Each pending balance is the pending value minus the
        /// sum of its set-offs, or minus 0 when none exist. For example, principal 1000 with
        /// set-offs of 400 gives a PendingPrincipleBal of 600. InstrumentDate is the loan's header
        /// date moved forward by Period months. Existing body rows are cleared first, and the new
        /// rows follow RNo order.
        /// </summary>
        private void GetLoanData(long loanNo)
        {
            string qry = @"SELECT 
    p.PendingTypeId AS PrincipleTypeId, 
    p.PendingId AS PrinciplePendingId, 
    p.PendingValue AS PrincipleValue, 
    i.PendingTypeId AS InterestTypeId, 
    i.PendingId AS InterestPendingId, 
    i.PendingValue AS InterestValue, 
    p.MenuItemId, 
    p.RNo, 
    p.TransId,
	p.PendingBaseId as Period,
	(Select p.PendingValue- ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where p.PendingId = ps.PendingId),0)) as PendingPrincipleBal,
	(Select i.PendingValue- ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where i.PendingId = ps.PendingId),0)) as PendingIntBal ,
 DATEADD(MONTH, p.PendingBaseId, sh.Date) as InstrumentDate, p.PendingValue+  i.PendingValue  as EMIAmount
FROM dbo.Pending p
JOIN dbo.Pending i ON p.RNo = i.RNo AND p.TransId = i.TransId AND p.PendingTypeId = 2206002 AND i.PendingTypeId = 2206003 --2206002 Principle, 2206003 Interest 
join dbo.FHeader sh on p.TransId = sh.TransId
WHERE p.TransId = " + loanNo.ToString() + @"
ORDER BY p.RNo";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
            BFD _bDesignData = _dexph.GetBFD(FTabs.B.ToString(), _configData);
            // The body is cleared before the query result is checked, so a loan with no matching
            // principal and interest pairs ends with an empty body.
            _dexph.ClearBodyDataSource(_bDesignData, _configData._editTransDetails._EditTransId);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each row starts from the body's default dictionary, so columns not assigned
                    // below keep their defaults.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bDesignData)));
                    rowData.AssignKeyValue(SocERPCols.Period.ToString(), dt.Rows[i]["Period"]);
                    rowData.AssignKeyValue(SocERPCols.PrinciplePendingId.ToString(), dt.Rows[i]["PrinciplePendingId"]);
                    rowData.AssignKeyValue(SocERPCols.PrincipleTypeId.ToString(), dt.Rows[i]["PrincipleTypeId"]);
                    rowData.AssignKeyValue(SocERPCols.Principle.ToString(), dt.Rows[i]["PrincipleValue"]);
                    rowData.AssignKeyValue(SocERPCols.PendingPrincipleBal.ToString(), dt.Rows[i]["PendingPrincipleBal"]);
                    rowData.AssignKeyValue(SocERPCols.InterestTypeId.ToString(), dt.Rows[i]["InterestTypeId"]);
                    rowData.AssignKeyValue(SocERPCols.InterestPendingId.ToString(), dt.Rows[i]["InterestPendingId"]);
                    rowData.AssignKeyValue(SocERPCols.Interest.ToString(), dt.Rows[i]["InterestValue"]);
                    rowData.AssignKeyValue(SocERPCols.PendingIntBal.ToString(), dt.Rows[i]["PendingIntBal"]);
                    rowData.AssignKeyValue(SocERPCols.InstrumentDate.ToString(), dt.Rows[i]["InstrumentDate"]);
                    rowData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), dt.Rows[i]["EMIAmount"]);
                    _dexph.AddItemsToSource(_bDesignData, rowData);
                }
            }
        }

        /// <summary>
        /// Returns false, and shows an error, when any earlier receipt for this loan still has a
        /// pending of the listed types that is not fully set off. It returns true when there is
        /// none, so true means the loan may proceed.
        /// </summary>
        private bool CheckLoanReciptsPendingsExists(long loanNo)
        {
            string qry = @"if Exists(select top(1) c.TransId
from dbo.Pending c    
join dbo.FI_Trans_Soc_LRHeader h on c.TransId = h.TransId
Where c.PendingValue > ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where c.PendingId = ps.PendingId),0)    
and c.PendingTypeId in(2156001,2176001,2186001)
and h.LoanNo = " + loanNo.ToString() + @")
select 1
else
select 0";
            string retVal = new GetDataBaseResultHelper().GetResultFromDB(qry);
            // A missing or non-"1" result lets the loan through.
            if (!string.IsNullOrEmpty(retVal) && retVal.Equals("1"))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please clear the pendings for the account.");
                return false;
            }
            return true;
        }

    }
}
