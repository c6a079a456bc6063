using System.Collections.Generic;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// A button column named Boolean in its design (the stock audit execution's Physical Qty
    /// Fill): its data type name means Button (FDataTypeNames.Meant, by which the header designer
    /// draws it), and the screen's ButtonProcess, where a Button's click goes
    /// (FIControlEvents.btn_Click), runs its fill: the row takes the header's physical quantity and
    /// its difference is worked out again. Mono can't build the screen, so only its fields are set.
    /// </summary>
    public class ButtonColumnsTests
    {
        [Fact]
        public void A_button_column_named_Boolean_means_a_Button_and_the_screens_ButtonProcess_runs_its_fill()
        {
            TransColumnPropertiesData fill = new CYRARELPhQtyFillData(1, FTabs.H1.ToString()).colData;
            BFD body = Grid(FTabs.B1.ToString(), null, Row(Amount(FCols.Qty, 0), Amount(CYRARELColNames.SystemQty, 3), Amount(CYRARELColNames.DiffQty, 0), Amount(CYRARELColNames.DiffAdd, 0), Amount(CYRARELColNames.DiffLess, 0), Amount(CYRARELColNames.DiffQtyOutForStockPosting, 0)));
            FTransEntryDataGrid grid = body.dgBody;
            var screen = (CYRARELStockAuditExecutionUC)FormatterServices.GetUninitializedObject(typeof(CYRARELStockAuditExecutionUC));
            screen._configData = default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(CYRARELColNames.HPhysicalQty, 5)),
                BfdList = new List<BFD> { body },
            };

            Assert.Equal(nameof(FDataTypes.Button), FDataTypeNames.Meant(fill.DataType));
            screen.ButtonProcess(null, fill, screen._configData._headerData);

            Assert.Equal(5m, grid._bodyDataSource[0].GetDecimalTValue(FCols.Qty.ToString()));
            Assert.Equal(2m, grid._bodyDataSource[0].GetDecimalTValue(CYRARELColNames.DiffQty.ToString()));
        }
    }
}
