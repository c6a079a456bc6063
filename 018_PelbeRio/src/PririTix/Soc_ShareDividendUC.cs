/*
 * Builds a share dividend voucher from the members' share movements. Choosing the financial year
 * fills the header's from and to dates. View rebuilds the grid with one row per member whose
 * dividend is positive, Delete removes the ticked rows, and Details opens one member's breakdown.
 * The dividend comes from _socCalHelper.DividendByMovements, which also stores its detail lines in
 * the row under SubWinSource. After each change to the rows, UpdateNetDividend sets the header's
 * NetDividend to the rows' total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Helpers;
using PririTix.Transactions;

namespace PririTix
{
    /// <summary>
    /// Share dividend (menu Share Dividend Transfers, design Soc_ShareDividendDesignUC): the
    /// financial year gives the period; View lists every member who held shares in it, with the
    /// dividend at the header's rate on the value held day by day (Details shows the pieces),
    /// rounded by the header's round off type; the net dividend of the voucher is posted from the
    /// dividend account to the account paid to.
    /// </summary>
    public class Soc_ShareDividendUC : LoansMasterTransactionUC
    {
        public Soc_ShareDividendUC(LandevelMenuItemData fmData) : base(fmData)
        {
            // Appends the design's functionality to the list the base configuration already holds.
            _configData.screenFunctionalityList.AddRange(new Soc_ShareDividendDesignUC(this, fmData).Functionality(_configData));
        }

        /// <summary>
        /// Acts only for the header (address starting with "H") FinancialYearId column. If the
        /// query returns no row, the dates keep their values. The base handler always runs
        /// afterwards.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == SocERPCols.FinancialYearId.ToString())
            {
                DataTable dt = _qh.GetFinancialYearDates(_configData._headerData.GetCMDTValue(SocERPCols.FinancialYearId.ToString()).Id);
                if (dt.Rows.Count > 0)
                {
                    // Only the first row of the result is used.
                    _configData._headerData.AssignKeyValue(SocERPCols.FromDate.ToString(), dt.Rows[0]["FromDate"]);
                    _configData._headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), dt.Rows[0]["ToDate"]);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// View and Delete are header buttons and Details is a body button. The base handler runs
        /// afterwards in every case, including a null column.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                bool header = columnData.Address.StartsWith("H");
                if (header && columnData.ColumnName == SocERPCols.View.ToString())
                {
                    GetBodyData();
                }
                else if (header && columnData.ColumnName == SocERPCols.Delete.ToString())
                {
                    DeleteSelectedRows();
                }
                else if (!header && columnData.ColumnName == SocERPCols.Details.ToString())
                {
                    DetailsButtonClickProcess(rowData);
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// One row a member whose dividend for the year is more than nothing; the grid is cleared
        /// first.
        /// </summary>
        private void GetBodyData()
        {
            FTransDynamicData headerData = _configData._headerData;
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // The grid is cleared before the checks, so a View with a missing year or rate leaves
            // the grid empty.
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            decimal rate = headerData.GetDecimalTValue(SocERPCols.DividendPer.ToString());
            // The year id must be positive and the rate above zero.
            if (headerData.GetCMDTValue(SocERPCols.FinancialYearId.ToString()).Id <= 0 || rate <= 0)
            {
                _msgh.MessageBox(MessageType.Warning, "Financial year and dividend % required.");
                return;
            }
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString());
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
            CommonMstData roundoffType = headerData.GetCMDTValue(FCols.RoundoffType.ToString());
            // Movements up to the to date, grouped by MemberId. Each member's rows become a list
            // of date, shares and value.
            foreach (var member in _qh.GetMemberShareMovements(toDate).AsEnumerable().GroupBy(r => Convert.ToInt64(r["MemberId"])))
            {
                var moves = member.Select(r => (Convert.ToDateTime(r["Date"]).Date, Convert.ToInt32(r["Shares"]), Convert.ToDecimal(r["Value"]))).ToList();
                // The row is created before the calculation because DividendByMovements writes the
                // detail lines into it under SubWinSource.
                FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                decimal dividend = _socCalHelper.DividendByMovements(moves, fromDate, toDate, rate, row, SocERPCols.SubWinSource.ToString());
                // A member whose dividend is zero or less gets no row.
                if (dividend <= 0)
                {
                    continue;
                }
                DataRow first = member.First();
                // For example, if SetRounoff turns 152.37 into 152, DividendAmount and NetDividend
                // are 152 and RoundoffAmt is -0.37.
                decimal rounded = _qh.SetRounoff(dividend, roundoffType);
                row.AssignKeyValue(SocERPCols.MemberId.ToString(), new CommonMstData(member.Key, first["MemberNo"].ToString()));
                row.AssignKeyValue(SocERPCols.MemberNo.ToString(), first["MemberNo"]);
                row.AssignKeyValue(SocERPCols.MemberName.ToString(), first["MemberName"]);
                row.AssignKeyValue(SocERPCols.MobileNo.ToString(), first["MobileNo"]);
                // The total of Value over every movement read for the member, not the value held
                // on a given date.
                row.AssignKeyValue(SocERPCols.ShareValue.ToString(), moves.Sum(x => x.Item3));
                row.AssignKeyValue(SocERPCols.BDividendPer.ToString(), rate);
                row.AssignKeyValue(SocERPCols.ActualDividendAmount.ToString(), dividend);
                row.AssignKeyValue(SocERPCols.DividendAmount.ToString(), rounded);
                row.AssignKeyValue(SocERPCols.RoundoffAmt.ToString(), rounded - dividend);
                row.AssignKeyValue(SocERPCols.NetDividend.ToString(), rounded);
                _dexph.AddItemsToSource(bfd, row);
            }
            UpdateNetDividend(bfd);
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift the indexes still to be visited. Each ticked
        /// row is recorded as deleted against the edited transaction before it is removed from the
        /// list GetBodyDataSource returns.
        /// </summary>
        private void DeleteSelectedRows()
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var rows = _dexph.GetBodyDataSource(bfd);
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                if (rows[i].GetBooleanTValue(SocERPCols.Select.ToString()))
                {
                    _dexph.AddRowToDeletedRowsList(bfd, _configData._editTransDetails._EditTransId, rows[i]);
                    rows.RemoveAt(i);
                }
            }
            UpdateNetDividend(bfd);
        }

        /// <summary>
        /// The header's net dividend, which the posting takes: the total of the rows'.
        /// </summary>
        private void UpdateNetDividend(BFD bfd)
        {
            // An empty grid gives 0.
            _configData._headerData.AssignKeyValue(SocERPCols.NetDividend.ToString(), _dexph.GetBodyDataSource(bfd).Sum(x => x.GetDecimalTValue(SocERPCols.NetDividend.ToString())));
        }

        /// <summary>
        /// Opens only when the row holds a non-empty list under SubWinSource. The dialog is modal,
        /// limited to the screen size less 200 each way, and sized to its content.
        /// </summary>
        private void DetailsButtonClickProcess(FTransDynamicData rowData)
        {
            List<FTransDynamicData> lines = rowData?.GetTValue(SocERPCols.SubWinSource.ToString()) as List<FTransDynamicData>;
            if (lines != null && lines.Count > 0)
            {
                CustomWindow window = new CustomWindow(new Soc_ShareDividendSubWinUC(FMData, lines), "", "Close", "Dividend Details", true);
                window.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
                window.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
                window.SizeToContent = SizeToContent.WidthAndHeight;
                window.ShowDialog();
            }
        }
    }
}
