using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Xml.Linq;

namespace PririTix.Helpers
{
    /// <summary>
    /// Queries of the society screens: the outstanding and share-ledger rows that go into a save
    /// batch (their values as parameters), the look-ups of accounts, loans and share holdings,
    /// and the share and round-off arithmetic that goes with them.
    /// </summary>
    public class SocERPQueryHelper
    {
        #region Batch statements

        /// <summary>
        /// The statements of a save batch take their values as parameters: each statement's values
        /// are a row of the data access's batch values (GetDataBaseResult.AddBatchValues), which
        /// the batch reads from @batchValues, e.g. Delete From dbo.X Where TransId In (Select
        /// R.V.value('@TransId', 'bigint') From @batchValues.nodes('/V/R[@N=12]') R(V)).
        /// </summary>
        private static string Row(params (string Name, string Type, object Value)[] values)
        {
            int n = DorbeVio.GetDataBaseResult.AddBatchValues(values.Select(v => new XAttribute(v.Name.TrimStart('@'), Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
            return "@batchValues.nodes('/V/R[@N=" + n + "]') R(V)";
        }

        private static string Value((string Name, string Type, object Value) value)
        {
            return "R.V.value('" + value.Name + "', '" + value.Type + "')";
        }

        private static string Insert(string table, params (string Name, string Type, object Value)[] values)
        {
            return "Insert Into dbo." + table + "(" + string.Join(",", values.Select(v => v.Name.TrimStart('@')))
                + ") Select " + string.Join(",", values.Select(Value)) + " From " + Row(values);
        }

        private static string DeleteByTransId(object table, long transId)
        {
            var value = ("@TransId", "bigint", (object)transId);
            return "Delete From dbo." + table + " Where TransId In (Select " + Value(value) + " From " + Row(value) + ")";
        }

        /// <summary>
        /// Loan outstanding row: principal debit/credit, interest, penal, other charges and the
        /// charges debit/credit of loan loanNo. contraNo, when given, is the account number on
        /// the other side of a transfer.
        /// </summary>
        public string PrepareCurrentOutStandingsInsertQuery(long transId, long loanNo, decimal pDr, decimal pCr, decimal interest, decimal penal, decimal otherCharges,
            int rno, long accountId, long contraAccId, decimal chargesDr, decimal chargesCr, long contraNo = 0)
        {
            var values = new List<(string, string, object)>
            {
                ("@TransId", "bigint", transId), ("@LoanNo", "bigint", loanNo), ("@RNo", "int", rno),
                ("@PDr", "decimal(18,6)", pDr), ("@PCr", "decimal(18,6)", pCr), ("@Interest", "decimal(18,6)", interest),
                ("@Penal", "decimal(18,6)", penal), ("@OtherCharges", "decimal(18,6)", otherCharges),
                ("@ChargesDr", "decimal(18,6)", chargesDr), ("@ChargesCr", "decimal(18,6)", chargesCr),
                ("@AccountId", "bigint", accountId), ("@ContraAccId", "bigint", contraAccId)
            };
            if (contraNo > 0)
            {
                values.Add(("@ContraNo", "bigint", contraNo));
            }
            return Insert(SocTables.FI_Trans_Soc_LoanOutStandings.ToString(), values.ToArray());
        }

        /// <summary>
        /// Deposit outstanding row: principal debit/credit, interest and payable of deposit
        /// depositNo.
        /// </summary>
        public string PrepareDepositOutStandingsInsertQuery(long transId, long depositNo, decimal pDr, decimal pCr, decimal interest, decimal payable,
            int rno, long accountId, long contraAccId, long contraNo = 0)
        {
            var values = new List<(string, string, object)>
            {
                ("@TransId", "bigint", transId), ("@DepositNo", "bigint", depositNo), ("@PDr", "decimal(18,6)", pDr),
                ("@PCr", "decimal(18,6)", pCr), ("@Interest", "decimal(18,6)", interest), ("@Payable", "decimal(18,6)", payable),
                ("@RNo", "int", rno), ("@AccountId", "bigint", accountId), ("@ContraAccId", "bigint", contraAccId)
            };
            if (contraNo > 0)
            {
                values.Add(("@ContraNo", "bigint", contraNo));
            }
            return Insert(SocTables.FI_Trans_Soc_DepositOutStandings.ToString(), values.ToArray());
        }

        /// <summary>
        /// Member account outstanding row: debit and credit of member memberNo.
        /// </summary>
        public string PrepareMemberOutstandingInsertQuery(long transId, long memberNo, decimal pDr, decimal pCr, int rno, long accountId, long contraAccId)
        {
            return Insert(SocTables.FI_Trans_Soc_MemberOutStanding.ToString(),
                ("@TransId", "bigint", transId), ("@MemberNo", "bigint", memberNo), ("@PDr", "decimal(18,6)", pDr),
                ("@PCr", "decimal(18,6)", pCr), ("@RNo", "int", rno), ("@AccountId", "bigint", accountId), ("@ContraAccId", "bigint", contraAccId));
        }

        /// <summary>
        /// Removes the loan, deposit and member outstanding rows of a voucher before they are
        /// written again on update.
        /// </summary>
        public string DeleteOutstansdingsQuery(long transId)
        {
            StringBuilder sb = new StringBuilder();
            foreach (SocTables table in new[] { SocTables.FI_Trans_Soc_LoanOutStandings, SocTables.FI_Trans_Soc_DepositOutStandings, SocTables.FI_Trans_Soc_MemberOutStanding })
            {
                sb.AppendLine(DeleteByTransId(table, transId));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Share ledger row of a member: shares in, shares out and the value of each share.
        /// </summary>
        public string GetMemberSharesLedgerInsertQuery(long transId, long memberId, int rno, int sharesIn, int sharesOut, int eachShare)
        {
            return Insert(SocTables.FI_Trans_Soc_MemberSharesLedger.ToString(),
                ("@TransId", "bigint", transId), ("@RNo", "int", rno), ("@MemberId", "bigint", memberId),
                ("@SharesIn", "int", sharesIn), ("@SharesOut", "int", sharesOut), ("@EachShare", "int", eachShare));
        }

        public string GetDeleteMemberSharesLedgerQuery(long transId)
        {
            return DeleteByTransId(SocTables.FI_Trans_Soc_MemberSharesLedger, transId);
        }

        #endregion

        #region Look-ups

        /// <summary>
        /// Runs a select through the data access with its values as parameters. An empty table,
        /// after the data access has shown the error, when it fails.
        /// </summary>
        internal static DataTable Read(string query, params SqlParameter[] parameters)
        {
            return FI_TransDesigner.Helpers.TransParameterQueryHelper.GetDataTable(query, command => command.Parameters.AddRange(parameters));
        }

        internal static SqlParameter Param(string name, SqlDbType type, object value)
        {
            return new SqlParameter(name, type) { Value = value ?? DBNull.Value };
        }

        /// <summary>
        /// Every member's share holding changes up to toDate, one row a member and voucher date:
        /// the shares bought less those given up and their value at each voucher's share value.
        /// </summary>
        public DataTable GetMemberShareMovements(DateTime toDate)
        {
            return Read(@"select a.MemberId as MemberId, dbo.MstName(a.MemberId) as MemberNo, dbo.MstCode(a.MemberId) as MemberName,
dbo.MstDescription(a.MemberId) as MobileNo, h.Date as Date, Sum(a.SharesIn) - Sum(a.SharesOut) as Shares,
Sum((a.SharesIn - a.SharesOut) * a.EachShare) as Value
from dbo.FI_Trans_Soc_MemberSharesLedger a
join dbo.FHeader h on a.TransId = h.TransId
join dbo.Voucher v on v.TransId = a.TransId and v.Status = 0
where h.Date <= @ToDate
group by a.MemberId, h.Date order by a.MemberId, h.Date", Param("@ToDate", SqlDbType.DateTime, toDate.Date));
        }

        /// <summary>
        /// The first and last day of a financial year (its master's FromDate and ToDate).
        /// </summary>
        public DataTable GetFinancialYearDates(long financialYearId)
        {
            return Read("select FromDate, ToDate from dbo.MstFinancialYearData where MstId = @MstId", Param("@MstId", SqlDbType.BigInt, financialYearId));
        }

        /// <summary>
        /// The live deposits (menu Deposits) with their amount, rate, maturity date and maturity
        /// amount.
        /// </summary>
        public DataTable GetDepositMaturities()
        {
            return Read(@"select c.TransId as DepositNo, dbo.VoucherSeriesNo(c.TransId) as DepositNoName, dbo.MstCode(h.TaxClassId) as MemberName,
h.Date as Date, c.Amount as Amount, c.InterestRate as InterestRate, c.MaturityDate as MaturityDate, c.MaturityAmount as MaturityAmount
from dbo.FI_Trans_Soc_DepositHeader c
join dbo.FHeader h on c.TransId = h.TransId
join dbo.Voucher v on v.TransId = c.TransId and v.Status = 0
where v.MenuItemId = @MenuItemId order by h.Date", Param("@MenuItemId", SqlDbType.Int, (int)CalroVio.Enums.MenuItemId.Soc_Deposits));
        }

        /// <summary>
        /// Sets the maturity amounts of the deposits given in the XML @input
        /// (/Deposits/Deposit with TransId and MaturityAmount).
        /// </summary>
        public string GetMaturityAmountUpdateQuery()
        {
            return "Update d Set MaturityAmount = T.C.value('@MaturityAmount', 'decimal(18,6)') From dbo." + SocTables.FI_Trans_Soc_DepositHeader +
                " d join @input.nodes('/Deposits/Deposit') T(C) on d.TransId = T.C.value('@TransId', 'bigint')";
        }

        /// <summary>
        /// The society account type of a ledger (AccountType as int), from the member, loan,
        /// deposit and charges configurations; 0 for any other ledger.
        /// </summary>
        public int GetAccoutType(long accountId)
        {
            if (accountId <= 0)
            {
                return 0;
            }
            string query = @"select case
when exists(select 1 from dbo.Soc_MemberConfiguration where MemberAccId = @AccId) then @Member
when exists(select 1 from dbo.Soc_LoanConfiguration where LoanAccId = @AccId) then @Loan
when exists(select 1 from dbo.Soc_DepositConfiguration where DepositAccId = @AccId) then @Deposit
when exists(select 1 from dbo.Soc_LoanConfiguration where InterestAccId = @AccId) then @Int
when exists(select 1 from dbo.Soc_LoanConfiguration where PenalAccId = @AccId) then @Penal
when exists(select 1 from dbo.Soc_ChargesConfiguration where ChargesAccId = @AccId) then @Charges
else 0 end as AccType";
            DataTable dt = Read(query, Param("@AccId", SqlDbType.BigInt, accountId),
                Param("@Member", SqlDbType.Int, (int)AccountType.MemberAcc), Param("@Loan", SqlDbType.Int, (int)AccountType.LoanAcc),
                Param("@Deposit", SqlDbType.Int, (int)AccountType.DepositAcc), Param("@Int", SqlDbType.Int, (int)AccountType.IntAcc),
                Param("@Penal", SqlDbType.Int, (int)AccountType.PenalAcc), Param("@Charges", SqlDbType.Int, (int)AccountType.OtherChargesAcc));
            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[0][0]);
            }
            return 0;
        }

        /// <summary>
        /// The loan's header values under the screens' column names (a screen copies every column
        /// onto its header): member, loan account and its configuration, amount, rate, tenure,
        /// dates.
        /// </summary>
        public DataTable GetLoanDetailsByLoanAcc(long loanNo)
        {
            string query = @"select h.TaxClassId as MemberId, dbo.MstCode(h.TaxClassId) as MemberName, dbo.MstDescription(h.TaxClassId) as MobileNo,
h.CopyVNoId as LoanAccId, b.LoanTypeId as LoanTypeId, b.LoanSubTypeId as LoanSubTypeId, b.IntrestTypeId as IntrestTypeId,
b.InterestAccId as InterestAccId, b.PenalTypeId as PenalTypeId, b.PenalAccId as PenalAccId,
b.PenalInterestRate as PenalInterestRate, b.PenalGraceDays as PenalGraceDays, b.IOINoOfDays as IOINoOfDays,
sh.LoanDate as LoanDate, sh.LoanAmount as LoanAmount, sh.InterestRate as InterestRate, sh.Tenure as Tenure,
sh.EMIDate as ActualEMIDate, sh.EMIDate as EMIDate, sh.DueDate as DueDate, sh.RatePerGram as RatePerGram,
sh.LoanSanctioner as LoanSanctioner, sh.EMIRoundoffAmt as EMIRoundoffAmt
from dbo.FHeader h
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId
left join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
where h.TransId = @LoanNo";
            return Read(query, Param("@LoanNo", SqlDbType.BigInt, loanNo));
        }

        /// <summary>
        /// True when no pending of the given types (comma-separated PendingType numbers) is left
        /// unset-off for the account, member or loan number; otherwise the user is told to clear
        /// them and false is returned.
        /// </summary>
        public bool CheckLoanReciptsPendingsExists(long accountNo, string pendingTypes, FTransFeaturesData configData)
        {
            List<SqlParameter> parameters = new List<SqlParameter> { Param("@No", SqlDbType.BigInt, accountNo) };
            List<string> names = new List<string>();
            foreach (string type in (pendingTypes ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (long.TryParse(type.Trim(), out long typeId))
                {
                    string name = "@T" + names.Count;
                    names.Add(name);
                    parameters.Add(Param(name, SqlDbType.BigInt, typeId));
                }
            }
            if (names.Count == 0)
            {
                return true;
            }
            string query = @"select count(*) from dbo.Pending c
join dbo.FHeader h on c.TransId = h.TransId
where (c.TransId = @No or h.TaxClassId = @No or h.CopyVNoId = @No)
and c.PendingTypeId in(" + string.Join(",", names) + @")
and c.PendingValue > ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps Where c.PendingId = ps.PendingId), 0)";
            DataTable dt = Read(query, parameters.ToArray());
            if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please clear the pendings for the account.");
                return false;
            }
            return true;
        }

        private static void FillCombo(object sender, DataTable dt)
        {
            if (sender is ComboBox cb)
            {
                List<CommonMstData> list = new List<CommonMstData>();
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new CommonMstData(Convert.ToInt64(row["Id"]), Convert.ToString(row["Name"])));
                }
                long selected = cb.SelectedItem is CommonMstData cmd ? cmd.Id : 0;
                new FIDevExpHelper().AssignItemssourceToComboBox(cb, list, selected);
            }
        }

        /// <summary>
        /// The loan ledgers of the loan configuration, as the items of the combo box.
        /// </summary>
        public void GetLoanAcocuntsList(object sender)
        {
            FillCombo(sender, Read("select LoanAccId as Id, dbo.MstName(LoanAccId) as Name from dbo.Soc_LoanConfiguration"));
        }

        /// <summary>
        /// The loan ledgers whose loans are one-time accrual loans (interest accrued by the
        /// interest-calculation screen).
        /// </summary>
        public void GetOneTimeAccuralLoanAcocuntsList(object sender)
        {
            FillCombo(sender, Read("select LoanAccId as Id, dbo.MstName(LoanAccId) as Name from dbo.Soc_LoanConfiguration where LoanTypeId = @LoanTypeId",
                Param("@LoanTypeId", SqlDbType.BigInt, Convert.ToInt64(MstIdsEnum.Soc_OneTimeAcural))));
        }

        /// <summary>
        /// The deposit ledgers of the deposit configuration, as the items of the combo box.
        /// </summary>
        public void GetDepositAcocuntsList(object sender)
        {
            FillCombo(sender, Read("select DepositAccId as Id, dbo.MstName(DepositAccId) as Name from dbo.Soc_DepositConfiguration"));
        }

        /// <summary>
        /// Fills the combo list of column targetColName of the row's grid with the members, loans
        /// or deposits held under the ledger chosen in accColName (by the ledger's account type).
        /// </summary>
        public void GetRequiredMembersList(FTransDynamicData rowData, string accColName, FTransFeaturesData configData, string targetColName)
        {
            long accId = rowData.GetCMDTValue(accColName).Id;
            if (accId <= 0)
            {
                accId = rowData.GetLongTValue(accColName);
            }
            List<CommonMstData> list = new List<CommonMstData>();
            if (accId > 0)
            {
                string query = string.Empty;
                switch (GetAccoutType(accId))
                {
                    case (int)AccountType.MemberAcc:
                        query = "select m.MstId as Id, m.Name as Name from dbo.Mst m join dbo.Mst_Soc_MemberSharesDetails s on s.MstId = m.MstId where m.ParentId = @AccId";
                        break;
                    case (int)AccountType.LoanAcc:
                    case (int)AccountType.IntAcc:
                    case (int)AccountType.PenalAcc:
                    case (int)AccountType.OtherChargesAcc:
                        query = @"select h.TransId as Id, dbo.VoucherSeriesNo(h.TransId) as Name from dbo.FHeader h
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
where @AccId in(b.LoanAccId, b.InterestAccId, b.PenalAccId) or exists(select 1 from dbo.Soc_ChargesConfiguration c where c.LoanAccId = b.LoanAccId and c.ChargesAccId = @AccId)";
                        break;
                    case (int)AccountType.DepositAcc:
                        query = "select h.TransId as Id, dbo.VoucherSeriesNo(h.TransId) as Name from dbo.FHeader h join dbo.FI_Trans_Soc_DepositHeader d on h.TransId = d.TransId where h.CopyVNoId = @AccId";
                        break;
                }
                if (!string.IsNullOrEmpty(query))
                {
                    foreach (DataRow row in Read(query, Param("@AccId", SqlDbType.BigInt, accId)).Rows)
                    {
                        list.Add(new CommonMstData(Convert.ToInt64(row["Id"]), Convert.ToString(row["Name"])));
                    }
                }
            }
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.BodyTab1.ToString(), configData);
            new FIDevExpHelper().ClearAndAddOnlyNewListToComboBoxList(bfd, targetColName, list);
        }

        /// <summary>
        /// Opens the list of transactions linked to the loan with this series and number.
        /// </summary>
        public void LinkedTransactionData(string voucherNo)
        {
            using (new Soc_LinkedTransactionsWinUC(voucherNo))
            {
            }
        }

        #endregion

        #region Shares

        private void AssignShareDetails(FTransDynamicData headerData, DataTable dt)
        {
            if (dt.Rows.Count > 0)
            {
                headerData.AssignKeyValue(SocERPCols.ShareAccId.ToString(), dt.Rows[0]["ShareAccId"] == DBNull.Value ? 0L : Convert.ToInt64(dt.Rows[0]["ShareAccId"]));
                headerData.AssignKeyValue(SocERPCols.EachShare.ToString(), dt.Rows[0]["EachShare"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["EachShare"]));
                headerData.AssignKeyValue(SocERPCols.NoOfShares.ToString(), dt.Rows[0]["NoOfShares"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["NoOfShares"]));
            }
        }

        /// <summary>
        /// The member's share account, value of each share and present holding (shares in minus
        /// shares out over all ledger rows) onto the header.
        /// </summary>
        public void GetMemberSharesDetails(FTransDynamicData headerData, FTransFeaturesData configData)
        {
            long memberId = headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
            if (memberId > 0)
            {
                string query = @"select c.ShareAccId as ShareAccId, c.EachShare as EachShare, Sum(a.SharesIn) - Sum(a.SharesOut) as NoOfShares
from dbo.Mst_Soc_MemberSharesDetails c
left join dbo.FI_Trans_Soc_MemberSharesLedger a on a.MemberId = c.MstId
where c.MstId = @MemberId group by c.ShareAccId, c.EachShare";
                AssignShareDetails(headerData, Read(query, Param("@MemberId", SqlDbType.BigInt, memberId)));
            }
        }

        /// <summary>
        /// As GetMemberSharesDetails, counting only the ledger rows of vouchers dated on or before
        /// the voucher's date.
        /// </summary>
        public void GetMemberSharesDetailsWidthDateCondition(FTransDynamicData headerData, FTransFeaturesData configData)
        {
            long memberId = headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
            if (memberId > 0)
            {
                string query = @"select c.ShareAccId as ShareAccId, c.EachShare as EachShare,
ISNULL((select Sum(a.SharesIn) - Sum(a.SharesOut) from dbo.FI_Trans_Soc_MemberSharesLedger a
join dbo.FHeader h on a.TransId = h.TransId where a.MemberId = c.MstId and h.Date <= @Date), 0) as NoOfShares
from dbo.Mst_Soc_MemberSharesDetails c where c.MstId = @MemberId";
                AssignShareDetails(headerData, Read(query, Param("@MemberId", SqlDbType.BigInt, memberId),
                    Param("@Date", SqlDbType.DateTime, headerData.GetDateTimeTValue(FCols.Date.ToString()).Date)));
            }
        }

        /// <summary>
        /// valueCol = countCol x eachCol on the header, e.g. 10 shares of 100 give 1000.
        /// </summary>
        public void CalculateShareValue(string countCol, string eachCol, string valueCol, FTransDynamicData headerData)
        {
            headerData.AssignKeyValue(valueCol, headerData.GetIntTValue(countCol) * headerData.GetIntTValue(eachCol));
        }

        /// <summary>
        /// A loaded holding includes the voucher's own shares; the holding before it is the
        /// loaded one less sharesCol, e.g. 50 loaded with 10 in this voucher gives 40.
        /// </summary>
        public void CalculatePreviousShareInEdit(string sharesCol, string previousCol, FTransDynamicData headerData)
        {
            headerData.AssignKeyValue(previousCol, headerData.GetIntTValue(previousCol) - headerData.GetIntTValue(sharesCol));
        }

        #endregion

        #region Round-off and dates

        /// <summary>
        /// Rounds by the round-off master: nearest rupee, next rupee, lowest rupee or nearest 5
        /// rupees; no or another type keeps two decimals.
        /// </summary>
        public decimal SetRounoff(decimal value, CommonMstData roundOffType)
        {
            long id = roundOffType == null ? 0 : roundOffType.Id;
            if (id == Convert.ToInt64(MstIdsEnum.NearestRupee) || id == Convert.ToInt64(MstIdsEnum.SocNearestRupee))
            {
                return Math.Round(value, 0, MidpointRounding.AwayFromZero);
            }
            if (id == Convert.ToInt64(MstIdsEnum.NearestNextRupee))
            {
                return Math.Ceiling(value);
            }
            if (id == Convert.ToInt64(MstIdsEnum.LowestRupee))
            {
                return Math.Floor(value);
            }
            if (id == Convert.ToInt64(MstIdsEnum.Nearest5Rupee))
            {
                return Math.Round(value / 5, 0, MidpointRounding.AwayFromZero) * 5;
            }
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        public object RoundoffValueToLowestRupee(decimal value)
        {
            return Math.Floor(value);
        }

        /// <summary>
        /// ToDate at the end of the interest period of FromDate (same rule as the deposits').
        /// </summary>
        public void ToDateCalculationByIntTypeId(FTransDynamicData headerData)
        {
            new Soc_DepositCalculationHelper().ToDateCalculationByIntTypeId(headerData);
        }

        /// <summary>
        /// True when every body row whose ledger (in accColName) is a member, loan or deposit
        /// ledger also names the account number (LoanNo); otherwise the user is told so.
        /// </summary>
        public bool ValidateBodyAccountNo(FTransFeaturesData configData, string accColName)
        {
            FIDevExpHelper dexph = new FIDevExpHelper();
            foreach (BFD bfd in configData.BfdList ?? new List<BFD>())
            {
                var rows = dexph.GetBodyDataSource(bfd);
                if (rows == null)
                {
                    continue;
                }
                foreach (FTransDynamicData row in rows)
                {
                    long accId = row.GetCMDTValue(accColName).Id;
                    int accType = GetAccoutType(accId);
                    if (accId > 0 && (accType == (int)AccountType.MemberAcc || accType == (int)AccountType.LoanAcc || accType == (int)AccountType.DepositAcc)
                        && row.GetCMDTValue(SocERPCols.LoanNo.ToString()).Id <= 0)
                    {
                        new MSGHelper().MessageBox(MessageType.Information, "Please select the account number.");
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
