/*
 * TransRows builds FTransDynamicData rows and column definitions the way the designer fills them.
 * Three test classes use it. The formula tests run LandevelFormulaAndFunctionProcess on a body row
 * and a header, where operands resolve from the row first and the header second. The validation
 * tests check LandevelTransValidationHelper's required-field rules per data type. The query tests
 * check how LandevelQueryHelper builds a posting insert and evaluates condition names.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// Rows and headers of a transaction screen, as the designer fills them: one value a column,
    /// with its data type.
    /// </summary>
    internal static class TransRows
    {
        /// <summary>
        /// Entries are assigned by key, so a repeated name keeps its last value. Every value also
        /// gets an empty CommonMstData, so CommonMst is non-null even on non-master columns.
        /// </summary>
        public static FTransDynamicData Data(params (string name, string dataType, object value)[] fields)
        {
            var dict = new Dictionary<string, FTransValuesData>();
            foreach (var f in fields)
            {
                dict[f.name] = new FTransValuesData { DataType = f.dataType, TValue = f.value, CommonMst = new CommonMstData() };
            }
            return new FTransDynamicData(dict);
        }

        /// <summary>
        /// Only name, data type, required flag and caption are set; caption defaults to empty.
        /// </summary>
        public static TransColumnPropertiesData Column(string name, string dataType, bool required, string caption = "")
        {
            return new TransColumnPropertiesData { ColumnName = name, DataType = dataType, IsRequired = required, Caption = caption };
        }
    }

    /// <summary>
    /// The formula engine of the transaction screens (formula columns evaluated on a row, their
    /// operands read from the row, then from the header).
    /// </summary>
    public class FormulaEngineTests
    {
        [Fact]
        public void An_arithmetic_formula_takes_row_operands_before_header_ones_and_fills_the_row_column()
        {
            // The row has Qty 2 and Rate 5.5. The header has its own Rate 100, a Discount of -3
            // and a Total.
            FTransDynamicData row = TransRows.Data(("Qty", "Qty", 2m), ("Rate", "Rate", 5.5m), ("Amount", "Amount", 0m));
            FTransDynamicData header = TransRows.Data(("Rate", "Rate", 100m), ("Discount", "Amount", -3m), ("Total", "Amount", 0m));

            // Qty and Rate come from the row, not the header: 2*5.5 = 11. Discount exists only in
            // the header: 11 - (-3) = 14. The result goes into the row's Amount.
            new LandevelFormulaAndFunctionProcess().TransFormulaCalcualtion("(Qty*Rate)-Discount", "Amount", row, header, "Amount");
            // A column the row lacks is the header's.
            new LandevelFormulaAndFunctionProcess().TransFormulaCalcualtion("Qty*Rate", "Total", row, header, "Amount");

            Assert.Equal(14m, row.GetDecimalTValue("Amount"));
            // Total is absent from the row, so the result goes to the header's Total: 2*5.5 = 11.
            Assert.Equal(11m, header.GetDecimalTValue("Total"));
        }

        [Fact]
        public void A_formula_that_cannot_be_evaluated_leaves_the_column_as_it_was()
        {
            // Pieces is 0, so Qty/Pieces divides by zero.
            FTransDynamicData row = TransRows.Data(("Qty", "Qty", 4m), ("Pieces", "Qty", 0m), ("Amount", "Amount", 9m));

            // The header is null here, so operands come only from the row.
            new LandevelFormulaAndFunctionProcess().TransFormulaCalcualtion("Qty/Pieces", "Amount", row, null, "Amount");
            // Price is on neither the row nor a header.
            new LandevelFormulaAndFunctionProcess().TransFormulaCalcualtion("Qty*Price", "Amount", row, null, "Amount");

            // Both failed formulas leave Amount at its earlier 9.
            Assert.Equal(9m, row.GetDecimalTValue("Amount"));
        }

        [Fact]
        public void A_text_formula_joins_master_names_and_the_text_between_them()
        {
            FTransDynamicData row = TransRows.Data(("ProductId", "Combo", new CommonMstData { Id = 5, Name = "Shirt" }),
                ("BrandId", "Combo", new CommonMstData { Id = 8, Name = "Acme" }), ("Description", "TextBox", string.Empty));

            // The operand between the two plus signs is a single space, so the two master columns'
            // Names are joined as Shirt, a space, Acme.
            new LandevelFormulaAndFunctionProcess().TransFormulaCalcualtion("ProductId+ +BrandId", "Description", row, null, "TextBox");

            Assert.Equal("Shirt Acme", row.GetStringTValue("Description"));
        }

        [Fact]
        public void Header_values_carried_to_a_new_row_and_a_cleared_dropdown_clears_its_dependents_in_cascade()
        {
            TransColumnPropertiesData narration = TransRows.Column("Narration", "String", false);
            // Only columns whose EventType is CarryForwardHeaderValueToBody take their value from
            // the header.
            narration.EventType = global::CalroVio.Enums.FEventTypes.CarryForwardHeaderValueToBody.ToString();
            TransColumnPropertiesData discount = TransRows.Column("Discount", "Amount", false);
            discount.EventType = global::CalroVio.Enums.FEventTypes.CarryForwardHeaderValueToBody.ToString();
            TransColumnPropertiesData qty = TransRows.Column("Qty", "Qty", false);
            // The header has no Discount, and its Qty 7 belongs to a column without the event.
            FTransDynamicData header = TransRows.Data(("Narration", "String", "Festival offer"), ("Qty", "Qty", 7m));
            FTransDynamicData row = TransRows.Data(("Narration", "String", string.Empty), ("Discount", "Amount", 4m), ("Qty", "Qty", 1m));

            new LandevelFormulaAndFunctionProcess().LandevelFunctionCalculationCarryForwardHeaderToBody(row, new List<TransColumnPropertiesData> { narration, discount, qty }, header);

            // Narration is copied from the header. Discount keeps 4 because the header lacks it.
            // Qty keeps 1 because its column has no carry-forward event.
            Assert.Equal("Festival offer", row.GetStringTValue("Narration"));
            Assert.Equal(4m, row.GetDecimalTValue("Discount"));
            Assert.Equal(1m, row.GetDecimalTValue("Qty"));

            TransColumnPropertiesData state = TransRows.Column("StateId", "Combo", false);
            TransColumnPropertiesData district = TransRows.Column("DistrictId", "Combo", false);
            // DependenctyDependent names the column this one depends on: District depends on
            // State, and Town depends on District.
            district.DependenctyDependent = "StateId";
            TransColumnPropertiesData town = TransRows.Column("TownId", "Combo", false);
            town.DependenctyDependent = "DistrictId";
            // StateId holds an empty CommonMstData (cleared), while District and Town still hold
            // ids 5 and 9.
            row = TransRows.Data(("StateId", "Combo", new CommonMstData()), ("DistrictId", "Combo", new CommonMstData { Id = 5 }), ("TownId", "Combo", new CommonMstData { Id = 9 }));

            // The change is processed for State, yet Town, which depends only on District, is
            // cleared as well, so the clearing cascades down the chain.
            new LandevelFormulaAndFunctionProcess().DependenctyColumnProcess(state, row, new List<TransColumnPropertiesData> { state, district, town }, null);

            Assert.Null(row.GetTValue("DistrictId"));
            Assert.Null(row.GetTValue("TownId"));
        }
    }

    /// <summary>
    /// The transaction validation rules: a required field counts as filled by its data type, and
    /// the grids' row checks name the field that is missing.
    /// </summary>
    public class TransValidationTests
    {
        [Fact]
        public void The_row_check_names_the_first_required_field_left_empty_by_its_type()
        {
            // NotOnTheRow is required but is on none of the rows below, and no call reports it.
            var cols = new List<TransColumnPropertiesData>
            {
                TransRows.Column("ProductId", "Combo", true, "Product"),
                TransRows.Column("OnDate", "Date", true),
                TransRows.Column("Free", "CheckBox", true, "Free Issue"),
                TransRows.Column("Qty", "Qty", true, "Quantity"),
                TransRows.Column("Remarks", "String", false),
                TransRows.Column("NotOnTheRow", "Qty", true),
            };
            var helper = new LandevelTransValidationHelper();
            string msg;

            // In this row the null required OnDate is not the field reported. Free "1" counts as
            // filled. Qty "0.00" counts as empty, so the message uses its caption, Quantity.
            FTransDynamicData row = TransRows.Data(("ProductId", "Combo", new CommonMstData { Id = 3, Name = "Rice" }), ("OnDate", "Date", null),
                ("Free", "CheckBox", "1"), ("Qty", "Qty", "0.00"), ("Remarks", "String", string.Empty));
            Assert.False(helper.BodyFieldsValidation(cols, row, out msg));
            Assert.Equal("Please Enter Required Field 'Quantity'", msg);

            // A Combo with a Name but Id 0 counts as empty, and Product is reported first.
            row = TransRows.Data(("ProductId", "Combo", new CommonMstData { Name = "Rice" }), ("Qty", "Qty", "12"));
            Assert.False(helper.BodyFieldsValidation(cols, row, out msg));
            Assert.Equal("Please Enter Required Field 'Product'", msg);

            // CheckBox "True" and Qty "12.5" count as filled. The missing OnDate, Remarks and
            // NotOnTheRow columns are not reported, and msg is empty on success.
            row = TransRows.Data(("ProductId", "Combo", new CommonMstData { Id = 3 }), ("Free", "CheckBox", "True"), ("Qty", "Qty", "12.5"));
            Assert.True(helper.BodyFieldsValidation(cols, row, out msg));
            Assert.Equal(string.Empty, msg);
        }

        [Fact]
        public void Every_row_of_a_grid_and_the_header_must_hold_their_required_fields()
        {
            var cols = new List<TransColumnPropertiesData> { TransRows.Column("AccountId", "CustomCombo", true), TransRows.Column("Amount", "Amount", true) };
            var rows = new ObservableCollection<FTransDynamicData>
            {
                TransRows.Data(("AccountId", "CustomCombo", new CommonMstData { Id = 10 }), ("Amount", "Amount", 50m)),
                TransRows.Data(("AccountId", "CustomCombo", new CommonMstData { Id = 11 }), ("Amount", "Amount", 0m)),
            };
            var helper = new LandevelTransValidationHelper();

            // The second row's Amount 0 fails a required Amount column, so the whole grid fails.
            Assert.False(helper.BodyFieldsValidation(cols, rows));
            // Writing "75" as a string makes that row, and so the grid, pass.
            rows[1].AssignKeyValue("Amount", "75");
            Assert.True(helper.BodyFieldsValidation(cols, rows));
            // Amount 0 passes once the column is not required.
            Assert.True(helper.BodyFieldsValidation(new List<TransColumnPropertiesData> { TransRows.Column("Amount", "Amount", false) },
                new ObservableCollection<FTransDynamicData> { TransRows.Data(("Amount", "Amount", 0m)) }));

            FTransDynamicData header = TransRows.Data(("PartyId", "Combo", new CommonMstData { Id = 4 }), ("VoucherDate", "Date", null), ("Narration", "String", "Cash sale"));
            // The header passes with a null required VoucherDate, as the body check did for
            // OnDate.
            Assert.True(helper.HeaderValidation(new List<TransColumnPropertiesData>
            {
                TransRows.Column("PartyId", "Combo", true), TransRows.Column("VoucherDate", "Date", true), TransRows.Column("Narration", "String", true),
            }, header));
        }
    }

    /// <summary>
    /// A statement the query helper builds from a screen's posting design (the other tables a
    /// transaction writes to): each designed column gets its value from the header, else the row.
    /// </summary>
    public class QueryHelperTests
    {
        [Fact]
        public void A_posting_design_becomes_an_insert_with_the_transaction_row_and_typed_values()
        {
            // Each entry maps a target ColumnName to the source field its Value names.
            var design = new List<FOtherTablesColsList>
            {
                new FOtherTablesColsList { ColumnName = "TransId", Value = "VoucherId" },
                new FOtherTablesColsList { ColumnName = "RNo", Value = "LineNo" },
                new FOtherTablesColsList { ColumnName = "PartyId", Value = "PartyId" },
                new FOtherTablesColsList { ColumnName = "BranchId", Value = "BranchId" },
                new FOtherTablesColsList { ColumnName = "Amount", Value = "Amount" },
                new FOtherTablesColsList { ColumnName = "Remarks", Value = "Remarks" },
                new FOtherTablesColsList { ColumnName = "Reference", Value = "Reference" },
                new FOtherTablesColsList { ColumnName = "LineNo", Value = "RNo" },
            };
            FTransDynamicData header = TransRows.Data(("VoucherId", "Long", 99L), ("PartyId", "Combo", new CommonMstData { Id = 42, Name = "Ravi" }),
                ("BranchId", "Long", 3L), ("Remarks", "String", "It's paid"), ("Reference", "String", null));
            FTransDynamicData row = TransRows.Data(("BranchId", "Long", 7L), ("Amount", "Amount", 125.5m));

            // Traced: TransId takes the passed 15, not the header's VoucherId 99. RNo takes the
            // row number 2, as does LineNo through Value "RNo". PartyId writes the master Id 42.
            // BranchId takes the header's 3 over the row's 7. Amount comes from the row. The quote
            // in Remarks is doubled. Reference is null, so its column is dropped.
            string query = new LandevelQueryHelper().PrepareQuery(design, 15, header, row, "TransOtherDetails", 2);

            Assert.Equal("Insert into dbo.TransOtherDetails(TransId,RNo,PartyId,BranchId,Amount,Remarks,LineNo) Values(15,2,42,3,125.5,N'It''s paid',2)", query);
        }

        [Fact]
        public void Pending_and_stock_posting_conditions_hold_under_each_name_the_designs_give_them()
        {
            var helper = new LandevelQueryHelper();

            // GT and Above both mean greater than: 5 > 0 holds, 0 > 0 does not.
            Assert.True(helper.CheckCondition("GT", "0", 5m));
            Assert.False(helper.CheckCondition("Above", "0", 0m));
            // E compares "2" with "2.00" as numbers, so they are equal.
            Assert.True(helper.CheckCondition("E", "2", "2.00"));
            Assert.True(helper.CheckCondition("NotEquals", "2", 3));
            Assert.True(helper.CheckCondition("GreaterThanOrEqual", "1", 1));
            // An unknown condition name is false, while an empty one always holds.
            Assert.False(helper.CheckCondition("Sometimes", "0", 0));
            Assert.True(helper.CheckCondition(string.Empty, "0", 0));

            // Qty -2 meets LTE 0 and fails GT 0. Scheme is compared as text with EQ.
            FTransDynamicData row = TransRows.Data(("Qty", "Qty", -2m), ("Scheme", "String", "NONE"));
            var stock = new FTransStockLedgerData(0) { ConditionName = "Qty", Condition = "LTE", ConditionValue = "0" };
            Assert.True(helper.ConditionCheckProcess(stock, row));
            stock.Condition = "GT";
            Assert.False(helper.ConditionCheckProcess(stock, row));
            stock = new FTransStockLedgerData(0) { ConditionName = "Scheme", Condition = "EQ", ConditionValue = "NONE" };
            Assert.True(helper.ConditionCheckProcess(stock, row));
        }
    }
}
