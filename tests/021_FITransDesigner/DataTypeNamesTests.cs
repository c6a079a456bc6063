/*
 * Checks columns whose designs declare their data type under a different name. First,
 * GetDefaultValue must return a value of the type the name stands for. Second, PrepareQuery must
 * write the saved values in that type's SQL form, reading each design entry's Value as the column
 * name to look up in the header or the grid row.
 */
using System;
using System.Collections.Generic;
using BelveRel.ERPTransactions;
using BrasaVio.Transactions;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Transactions;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// Columns whose designs name their data type under another name (the stock transfer's
    /// branch a ComboBoxEnum, the sales header's credit bill a Boolean, the available quantity
    /// "Numeric", a deposit's date a DateTime) are defaulted and saved as the member the name means.
    /// </summary>
    public class DataTypeNamesTests
    {
        /// <summary>
        /// The four columns are built once from their design classes, and each test reads their
        /// ColumnName, DataType, CustomDataType and CommonMst.
        /// </summary>
        private static readonly TransColumnPropertiesData ToBranch = new ERPSTToBranch(1, "H1").colData;
        private static readonly TransColumnPropertiesData CreditBill = new FMCGCB(2, "H1").colData;
        private static readonly TransColumnPropertiesData AvlQty = new ERPSPAvlQty(3, "B1").colData;
        private static readonly TransColumnPropertiesData ToDate = new SWtoDate(4, "H1", false).colData;

        [Fact]
        public void A_column_named_under_another_name_starts_with_the_value_of_the_member_it_means()
        {
            // Each default is checked against the member its declared name stands for: a
            // CommonMstData, the Boolean false, a decimal zero and a DateTime.
            var helper = new FV2DesignerHelper();

            Assert.IsType<CommonMstData>(helper.GetDefaultValue(ToBranch.CommonMst, ToBranch.DataType, ToBranch.CustomDataType));
            Assert.Equal(false, helper.GetDefaultValue(CreditBill.CommonMst, CreditBill.DataType, CreditBill.CustomDataType));
            Assert.Equal(decimal.Zero, helper.GetDefaultValue(AvlQty.CommonMst, AvlQty.DataType, AvlQty.CustomDataType));
            Assert.IsType<DateTime>(helper.GetDefaultValue(ToDate.CommonMst, ToDate.DataType, ToDate.CustomDataType));
        }

        [Fact]
        public void A_posting_design_saves_them_in_the_form_of_the_member_they_mean()
        {
            // Each entry maps a target table column (ColumnName) to the source column in the rows
            // (Value). The insert lists the columns in the order the entries are listed here.
            var design = new List<FOtherTablesColsList>
            {
                new FOtherTablesColsList { ColumnName = "ToBranchId", Value = ToBranch.ColumnName },
                new FOtherTablesColsList { ColumnName = "CB", Value = CreditBill.ColumnName },
                new FOtherTablesColsList { ColumnName = "ToDate", Value = ToDate.ColumnName },
                new FOtherTablesColsList { ColumnName = "AvlQty", Value = AvlQty.ColumnName },
            };
            // The branch, credit bill and date come from the header row.
            FTransDynamicData header = TransRows.Data((ToBranch.ColumnName, ToBranch.DataType, new CommonMstData { Id = 12, Name = "North" }),
                (CreditBill.ColumnName, CreditBill.DataType, true), (ToDate.ColumnName, ToDate.DataType, new DateTime(2024, 3, 1)));
            // The available quantity is on the grid row, and it is given as the string "2.5".
            FTransDynamicData row = TransRows.Data((AvlQty.ColumnName, AvlQty.DataType, "2.5"));

            // The insert has no TransId column: only the design's four columns appear.
            string query = new LandevelQueryHelper().PrepareQuery(design, 15, header, row, "TransOtherDetails", 2);

            // The combo is written as its Id 12, true as 1, the date as a quoted year-month-day
            // string, and the "2.5" string as the unquoted number 2.5.
            Assert.Equal("Insert into dbo.TransOtherDetails(ToBranchId,CB,ToDate,AvlQty) Values(12,1,'2024-03-01',2.5)", query);
        }
    }
}
