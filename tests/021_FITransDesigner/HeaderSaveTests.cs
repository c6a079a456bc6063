/*
 * Checks that LandevelQueryHelper.HeaderQueryPreparation turns a header into one insert per table
 * its columns name, with each value formatted by its data type, against the exact expected text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The save's insert of a document's header: one insert a table its columns name
    /// (TableName), each value under its column's TableColumnName (HeaderQueryPreparation).
    /// </summary>
    public class HeaderSaveTests
    {
        [Fact]
        public void A_headers_columns_are_inserted_into_FHeader_and_FSecHeader_under_their_script_columns()
        {
            // colData of each control gives the column's ColumnName, DataType and target table.
            // The nine columns built at H1 land in FHeader and the two built at H2 land in
            // FSecHeader, as the expected text shows.
            var columns = new List<TransColumnPropertiesData>
            {
                new FIDate(1, "H1").colData, new FIBranch(2, "H1").colData, new FIAccount(3, "H1", true, 0).colData,
                new FITaxClass(4, "H1").colData, new FIVoucherType(5, "H1").colData, new FIExecutive(6, "H1").colData,
                new FIRefBillNo(7, "H1").colData, new FIRefBillDate(8, "H1").colData, new FIRemarks(9, "H1").colData,
                new FIRoundoffAccount(10, "H2").colData, new FIInclusive(11, "H2").colData,
            };
            // Values line up by position with the columns. For masters (CommonMstData) the Id is
            // written, text becomes N'...', dates become quoted yyyy-MM-dd, and the true check box
            // becomes 1.
            var values = new object[]
            {
                new DateTime(2026, 3, 5), new CommonMstData { Id = 2 }, new CommonMstData { Id = 5 },
                new CommonMstData { Id = 3 }, new CommonMstData { Id = 4 }, new CommonMstData { Id = 6 },
                "B-7", new DateTime(2026, 3, 1), "Paid",
                new CommonMstData { Id = 9 }, true,
            };
            var document = default(FTransFeaturesData);
            document.HeaderColsList = columns;
            // Each column is paired with the value at its index to build the header row.
            document._headerData = TransRows.Data(columns.Select((c, i) => (c.ColumnName, c.DataType, values[i])).ToArray());

            string insert = new LandevelQueryHelper().HeaderQueryPreparation(document, 15);

            // The two inserts are joined with no separator between them, and each starts with
            // TransId 15, the id passed in.
            Assert.Equal("Insert into dbo.FHeader(TransId,Date,BranchId,AccountId,TaxClassId,VoucherTypeId,ExecutiveId,RefBillNo,RefBillDate,Remarks) Values(15,'2026-03-05',2,5,3,4,6,N'B-7','2026-03-01',N'Paid')"
                + "Insert into dbo.FSecHeader(TransId,RoundoffAccId,Inclusive) Values(15,9,1)", insert);
        }
    }
}
