/*
 * Builds the transaction screen design for static barcode printing. The design has row heights, a
 * first header section with the print and clear actions, a horizontal header of entry fields, and
 * a body grid of product lines. Each field object is built with its position and the section
 * address, and only its colData is kept in the lists. Positions restart at zero for each section
 * and are pre-incremented, so the first column of a section is position 1.
 */
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;


namespace SyvoDex.Transactions
{
    public class AccStaticBarcodePrintingDesign
    {
        public FTransFeaturesData GetSystemDefinedColumns(int type)
        {
            FTransFeaturesData Data = new FTransFeaturesData(0);
            // Each entry sets the height of one layout row, keyed by its row index.
            Data.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20});
            Data.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            Data.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 60 });

            Data.DefaultVS = "SBP";
            //Header Section Columns
            HFD headerFirstData = new HFD(0);
            headerFirstData.address = FTabs.HeaderFirstSection.ToString();

            // The first header section is set GBRequired = false, while the main header below is
            // given the GBName "Header".
            headerFirstData.GBRequired = false;

            // Pre-increment means the print action gets position 1 and the clear action gets
            // position 2.
            int position = 0;

            Data.HeaderColsList.Add(new AccBCPrint(++position, headerFirstData.address).colData);
            Data.HeaderColsList.Add(new AccClear(++position, headerFirstData.address).colData);

            HFD headerData = new HFD(0);
            headerData.GBName = "Header";
            // The main header has one row definition with horizontal orientation, so its nine
            // fields, from date (1) to the add button (9), sit side by side.
            headerData.RowDefinitions = 1;
            headerData.address = FTabs.HeaderSection.ToString();
            position = 0;
            headerData.TOrientation = System.Windows.Controls.Orientation.Horizontal;
            Data.HeaderColsList.Add(new FIDate(++position, headerData.address).colData);
            Data.HeaderColsList.Add(new AccStactProduct(++position, headerData.address).colData);
            Data.HeaderColsList.Add(new AccUnitId(++position, headerData.address).colData);

            Data.HeaderColsList.Add(new AccStaticPriceList(++position, headerData.address).colData);
            Data.HeaderColsList.Add(new FHQty(++position, headerData.address).colData);
            // The rate column is held in a variable so its Width can be set to 150 before it is
            // added.
            TransColumnPropertiesData transColumnPropertiesData = new FHeaderRate(++position, headerData.address).colData;
            transColumnPropertiesData.Width = 150;
            Data.HeaderColsList.Add(transColumnPropertiesData);

            Data.HeaderColsList.Add(new AccStaticBarcode(++position, headerData.address).colData);
            Data.HeaderColsList.Add(new AccNarration(++position, headerData.address).colData);

            Data.HeaderColsList.Add(new AccAddBtn(++position, headerData.address).colData);

            // Sections are registered after their columns, with the first header section first and
            // the main header second.
            Data.HfdList.Add(headerFirstData);
            Data.HfdList.Add(headerData);

            //Body Section Columns
            BFD body = new BFD(1);
            body.TabName = "Products";
            body.address = FTabs.Body.ToString();
            // The body tab is named "Products" and set RequiredFooter = 1 and RowDefinitions = 2.
            body.RequiredFooter = 1;
            body.RowDefinitions = 2;
            position = 0;

            body.bodyColsList.Add(new FIProduct(++position, body.address).colData);
            // The base unit column is forced visible by setting IsHidden = false. Otherwise
            // whatever FIBaseUnit sets in colData would apply.
            TransColumnPropertiesData transColumnPropertiesData1 = new FIBaseUnit(++position, body.address).colData;
            transColumnPropertiesData1.IsHidden = false;
            body.bodyColsList.Add(transColumnPropertiesData1);
            body.bodyColsList.Add(new AccFIQty(++position, body.address).colData);
            body.bodyColsList.Add(new AccBBarcode(++position, body.address).colData);
            body.bodyColsList.Add(new AccRate(++position, body.address).colData);
            body.bodyColsList.Add(new AccBrand(++position, body.address).colData);
            body.bodyColsList.Add(new AccCategory(++position, body.address).colData);
            body.bodyColsList.Add(new AccSubCategory(++position, body.address).colData);
            body.bodyColsList.Add(new AccType(++position, body.address).colData);
            body.bodyColsList.Add(new AccVariant(++position, body.address).colData);

            // Narration is the last body column at position 11, after product (1) through variant
            // (10).
            body.bodyColsList.Add(new AccBNarration(++position, body.address).colData);

            Data.BfdList.Add(body);
            return Data;
        }

    }
}
