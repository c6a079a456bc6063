/*
 * Drives two statement builders used when a transaction is edited. Each gets a default
 * FTransFeaturesData filled only where the builder reads it. The first test gives the edit's
 * HeaderQueryPreparation header columns whose linked columns point at FAddress, and checks that
 * the linked values reach the update text. The second calls FTransViewModel's private
 * RRPUpdationQuery by reflection on an instance built without its constructor, and checks the
 * start of the MstRates insert it returns.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The edit's update of a header table (LandevelTransEditProcess.HeaderQueryPreparation) and
    /// the price list rate written for a serial-number product's RRP
    /// (FTransViewModel.RRPUpdationQuery).
    /// </summary>
    public class EditHeaderUpdateTests
    {
        [Fact]
        public void The_edit_updates_the_linked_columns_of_every_header_column()
        {
            // Name and Code have no table of their own; only their linked columns, Area and Pin,
            // are tied to FAddress, so those values can reach the update only through
            // LinkedColumnsList.
            var name = new TransColumnPropertiesData { ColumnName = "Name", Caption = "Name", TableName = string.Empty };
            name.LinkedColumnsList.Add(new TransColumnPropertiesData { ColumnName = "Area", Caption = "Area", DataType = "String", TableName = "FAddress", TableColumnName = "Area" });
            var code = new TransColumnPropertiesData { ColumnName = "Code", Caption = "Code", TableName = string.Empty };
            code.LinkedColumnsList.Add(new TransColumnPropertiesData { ColumnName = "Pin", Caption = "Pin", DataType = "String", TableName = "FAddress", TableColumnName = "Pin" });
            var document = default(FTransFeaturesData);
            document.HeaderColsList = new List<TransColumnPropertiesData>
            {
                new TransColumnPropertiesData { ColumnName = "City", Caption = "City", DataType = "String", TableName = "FAddress", TableColumnName = "City" },
                name, code,
            };
            // The header row holds one value for each main column and each linked column, keyed by
            // ColumnName.
            document._headerData = TransRows.Data(("City", "String", "Pune"), ("Name", "String", "Cash"), ("Code", "String", "C1"),
                ("Area", "String", "Kothrud"), ("Pin", "String", "411038"));
            var edit = new LandevelTransEditProcess();
            // The private headeXEle field is given an empty Header element by reflection before
            // HeaderQueryPreparation runs.
            typeof(LandevelTransEditProcess).GetField("headeXEle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(edit, new XElement("Header"));

            string update = edit.HeaderQueryPreparation(document, 15);

            // Only the linked values are asserted, so the test holds however the update text is
            // laid out around them.
            Assert.Contains("Kothrud", update);
            Assert.Contains("411038", update);
        }

        [Fact]
        public void The_RRP_rate_takes_effect_from_the_vouchers_date()
        {
            var document = default(FTransFeaturesData);
            document._headerData = TransRows.Data(("Date", "Date", new System.DateTime(2026, 3, 5)), ("RRPPriceList", "Combo", new CommonMstData { Id = 7 }));
            var row = TransRows.Data(("Product", "Combo", new CommonMstData { Id = 11 }), ("SRate", "Amount", 90m), ("RRP", "Amount", 100m));
            // GetUninitializedObject skips the constructor, so the private method runs on a bare
            // instance whose fields all keep their default values.
            var model = (FTransViewModel)FormatterServices.GetUninitializedObject(typeof(FTransViewModel));
            MethodInfo query = typeof(FTransViewModel).GetMethod("RRPUpdationQuery", BindingFlags.NonPublic | BindingFlags.Instance);

            // Arguments are the body row, 1L and the document; the header supplies the date and
            // the RRP price list.
            string rate = (string)query.Invoke(model, new object[] { row, 1L, document });

            // Traced from the expected text: 11 is the row's Product id, 7 is the header's
            // RRPPriceList id, and the effective date is the header's Date in yyyy-MM-dd form.
            // 1119 appears twice before @Rno.
            Assert.Contains("Insert into dbo.MstRates Values(1119,1119,@Rno,11,7,'2026-03-05',", rate);
        }
    }
}
