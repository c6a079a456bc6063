/*
 * Builds the default layout for the HSN tax summary grid. There are two layout rows and one body
 * block whose eleven read-only columns come from the tax summary column structs. The context menu
 * held by the struct is taken through an "as" cast, so it stays null when the argument is not an
 * IFContextMenu or when the parameterless struct constructor is used.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public struct FMCGHSNTaxSummaryButtonUCDesign
    {
        private IFContextMenu _iContextMenu;

        public FMCGHSNTaxSummaryButtonUCDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetDesignCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();

            // These are two layout rows, 30 and 70 high.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            // The single body block has a footer, spans two columns and is addressed by the
            // TaxSummaryHSN tab name.
            BFD element = new BFD(1);
            element.TabName = "HSN Tax Summary";
            element.RequiredFooter = 1;
            element.address = FTabs.TaxSummaryHSN.ToString();
            element.RowDefinitions = 1;
            element.ColSpan = 2;

            // Each "i = i + 1" runs before its constructor, so the columns get positions 1 to 11
            // in the order they are listed. Moving a line changes the grid's column order.
            int i = 0;
            element.bodyColsList.Add(new FMCGTaxSumHSN(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumBaseUnit(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumQty(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FINet(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumAV(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumIGSTRate(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumIGST(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumSGSTRate(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumSGST(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumCGSTRate(i = i + 1, element.address).colData);
            element.bodyColsList.Add(new FMCGTaxSumCGST(i = i + 1, element.address).colData);

            configData.BfdList.Add(element);
            return configData;
        }
    }
}
