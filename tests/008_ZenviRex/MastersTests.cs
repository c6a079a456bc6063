/*
 * Drives FMstDynamicData and ImportMastersViewModel directly. Header builds an FMstDynamicData
 * from triples of name, data type and value. The tests assign text through AssignKeyValue, read it
 * back through the typed getters, and apply CheckTValue, which is the required-field rule. The
 * import test fills the view model's source grid and reads back the MstData elements it produces.
 */
using CalveRel.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace Tests.ZenviRex
{
    /// <summary>
    /// The masters framework's logic outside WPF: a master's field values and the rule that says
    /// whether a required field is filled, and the rows of the masters import. (FMstFeaturesData,
    /// FMstValidationHelper and the query helpers hold WPF-typed fields and can't be loaded under
    /// Mono.)
    /// </summary>
    public class MastersTests
    {
        private static FMstDynamicData Header(params (string name, string dataType, object value)[] fields)
        {
            var dict = new Dictionary<string, FMstValuesData>();
            foreach (var f in fields)
            {
                // The indexer assignment means that a later triple with the same name replaces an
                // earlier one instead of throwing.
                dict[f.name] = new FMstValuesData { DataType = f.dataType, TValue = f.value };
            }
            return new FMstDynamicData(dict);
        }

        [Fact]
        public void AssignedValuesAreConvertedByDataTypeAndRequiredFieldsCheckedByTheirValue()
        {
            FMstDynamicData header = Header(("ParentId", "Combo", null), ("Name", "String", null), ("Rate", "Decimal", null), ("Active", "CheckBox", null));

            // Text is converted by the field's DataType. "42" on a Combo becomes a master with Id
            // 42. "1,234.5" on a Decimal is read, thousands separator included, as 1234.5. "1" on
            // a CheckBox becomes true.
            header.AssignKeyValue("ParentId", "42");
            header.AssignKeyValue("Rate", "1,234.5");
            header.AssignKeyValue("Active", "1");
            // A key that is not in the dictionary is neither added nor an error, so GetValue on it
            // then returns null.
            header.AssignKeyValue("Unknown", "x");

            Assert.Equal(42, header.GetCMDTValue("ParentId").Id);
            Assert.Equal(1234.5m, header.GetDecimalTValue("Rate"));
            Assert.True(header.GetBooleanTValue("Active"));
            Assert.Null(header.GetValue("Unknown"));

            Assert.True(header.CheckTValue(header.GetValue("ParentId")));
            // Name starts as null, which the rule refuses. After "Cash" is assigned, it passes.
            Assert.False(header.CheckTValue(header.GetValue("Name")));
            header.AssignKeyValue("Name", "Cash");
            Assert.True(header.CheckTValue(header.GetValue("Name")));
        }

        [Fact]
        public void RequiredRuleRefusesEmptyMasterZeroNumberAndUncheckedBox()
        {
            // The values are given already in stored form: a master with no Id, a quantity of
            // "0.00", a CheckBox value of "False", and Date text that does not parse.
            FMstDynamicData header = Header(("Group", "Combo", new CommonMstData { Name = "No id" }), ("Qty", "Qty", "0.00"),
                ("Flag", "CheckBox", "False"), ("On", "Date", "not a date"));

            // The master with no Id, the zero quantity and the unchecked box all fail the rule.
            // The Date value is accepted even though it is not a valid date.
            Assert.False(header.CheckTValue(header.GetValue("Group")));
            Assert.False(header.CheckTValue(header.GetValue("Qty")));
            Assert.False(header.CheckTValue(header.GetValue("Flag")));
            Assert.True(header.CheckTValue(header.GetValue("On")));
        }

        /// <summary>
        /// Code is padded with spaces, and the type and group names are built from their ids, so
        /// trimming and id mapping can be seen in the output.
        /// </summary>
        private static ImportMastersData Row(string name, int typeId, long groupId)
        {
            return new ImportMastersData
            {
                Name = name,
                Type = new MstTypeWithGroupListData { Id = typeId, Name = "T" + typeId },
                Group = new CommonMstData { Id = groupId, Name = "G" + groupId },
                Code = " c ",
                Description = "d",
            };
        }

        [Fact]
        public void ImportedRowsBecomeMstDataWithConsecutiveIdsAndTheTrailingEntryRowIsLeftOut()
        {
            ImportMastersViewModel viewModel = new ImportMastersViewModel();
            viewModel.ClearingValues();
            viewModel._importMasterDataSource.Add(Row(" Cash ", 1001, 5));
            viewModel._importMasterDataSource.Add(Row("Bank", 1200, 6));
            // The empty row at the end stands for the grid's blank entry row and has to be left
            // out of the output.
            viewModel._importMasterDataSource.Add(new ImportMastersData());
            // MstId 500 seeds the ids: the first kept row gets 500 and the next gets 501.
            viewModel._importMasterData.MstId = 500;

            List<XElement> rows = viewModel.GetMstXElement_ImportingDataGrid().Elements("MstData").ToList();

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { "500", "501" }, rows.Select(x => (string)x.Attribute("MstId")));
            // Name and Code come out trimmed, and ParentId is the group's Id, here 5.
            Assert.Equal("Cash", (string)rows[0].Attribute("Name"));
            Assert.Equal("5", (string)rows[0].Attribute("ParentId"));
            Assert.Equal("c", (string)rows[0].Attribute("Code"));
            // Types below 1100 share the common role; others are their own role.
            Assert.Equal(((int)global::CalroVio.Enums.MstRoleId.Common).ToString(), (string)rows[0].Attribute("RoleId"));
            Assert.Equal("1200", (string)rows[1].Attribute("RoleId"));
        }
    }
}
