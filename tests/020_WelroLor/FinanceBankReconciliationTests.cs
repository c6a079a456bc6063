using System;
using System.Collections.Generic;
using System.Linq;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::GalveFen.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A bank reconciliation's save (FinERPBRSUC, menu 8030): the rows of its As At Statements grid
    /// (FIERPBRSDesign's B1, keyed by the status) go to FBRSBody through the save's row insert
    /// (BodyQueryPreparation), each holding the values the Get copies from its procedure.
    /// </summary>
    public class FinanceBankReconciliationTests
    {
        [Fact]
        public void A_reconciled_statement_row_is_inserted_with_the_voucher_and_line_it_clears()
        {
            string b1 = FTabs.B1.ToString();
            var columns = new List<TransColumnPropertiesData>
            {
                new BRSAgainestTransId(2, b1).colData, new BRSBStatus(10, b1).colData, new BRSBClearDate(11, b1).colData,
                new BRSBLineInfo(12, b1).colData, new BRSAgainestRNo(13, b1).colData,
            };
            // Voucher 7, its line 3, cleared on 5 March under status 2.
            var values = new object[] { 7L, new CommonMstData { Id = 2 }, new DateTime(2026, 3, 5), "Chq 114", 3 };
            FTransDynamicData row = Row(columns.Select((c, i) => (c.ColumnName, c.DataType, values[i])).Append((FCols.LTRNo.ToString(), "Int", (object)1)).ToArray());
            var voucher = default(FTransFeaturesData) with { BfdList = new List<BFD> { Grid(b1, columns, row) with { Key = FinColNames.Status.ToString() } } };

            Assert.Equal("Insert into dbo.FBRSBody(TransId,RNo,AgainestTransId,Status,ClearDate,LineInfo,AgainestRNo) Values(15,1,7,2,'2026-03-05',N'Chq 114',3)",
                new LandevelQueryHelper().BodyQueryPreparation(15, voucher).Trim());
        }
    }
}
