using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using BribeVo.BarcodePrinting;
using CalroVio.Enums;
using CalveRel.Constants;
using DevExpress.Xpf.Grid;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using WelroLor.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL material receipt's row BC Print (RGFMRDesign's B1, as the designer's grid builder
    /// makes it, shown as a layout shows it): the grid draws a Button column as the button cell
    /// (FIAdvGridTemplates' ButtonGeneral template, FIDevExpGridButton), whose click the screen
    /// takes in ButtonProcess and hands that row to the barcode printer. The screen is compiled into
    /// the tests against the BarcodePrintHelper below and taken without its constructor (WPF
    /// layout and key handling, which Mono has not).
    /// </summary>
    [Collection("Cluster session")]
    public class CYRARELBarcodePrintTests
    {
        [Fact]
        public void Clicking_a_rows_BC_Print_on_the_material_receipt_prints_that_row()
        {
            var screen = (CYRARELMaterialReceiptsUC)FormatterServices.GetUninitializedObject(typeof(CYRARELMaterialReceiptsUC));
            screen.FMData = new LandevelMenuItemData();
            screen._configData = new RGFMRDesign(screen, screen.FMData).GetSystemDefinedColumns(new FTransFeaturesData(), 0);
            BFD grid = screen._configData.BfdList.Single(x => x.address == FTabs.B1.ToString());
            TransColumnPropertiesData bcPrint = grid.bodyColsList.Single(x => x.ColumnName == "BCPrint");
            bcPrint.IsHidden = false;
            var gridControl = new FIAdvGridControl(screen).GetDevExpTransGridControl(grid, (TransDevExpGridControl)grid.DevExpGC, screen);
            FTransDynamicData row = new LandevelTransDesigner(screen).NewRowData(grid);

            Assert.Equal(FISettingsType.ButtonGeneral, gridControl._viewModel.Columns.Single(x => x.Tag == bcPrint).Settings);
            new PressedGridButton { DataContext = new EditGridCellData(new GridColumn { Tag = bcPrint }, row, 0, null) }.Press();

            Assert.Equal(new[] { row }, BarcodePrintHelper.Printed);
        }

        private class PressedGridButton : FIDevExpGridButton
        {
            public void Press() => OnClick();
        }
    }
}

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Stand-in of 017's barcode printer for the screens compiled into the tests: it keeps the rows
    /// handed to it (the real one asks for the label design in WPF windows and prints to a printer).
    /// </summary>
    public class BarcodePrintHelper
    {
        public static IEnumerable<object> Printed;
        public bool BarcodeFileGenerationAndPrintProcessForTransactions(object headerObj, object dgReport, IEnumerable<object> bodyObj, int focusedRowIndex = -1) { Printed = bodyObj; return true; }
    }
}
