/*
 * Builds the layout for entering deposit opening records. GetSystemDefinedColumns fills the
 * caller's FTransFeaturesData with three design rows, a five-button toolbar, a header group of
 * account and deposit settings and a grid of per-deposit detail columns, and returns that same
 * object. Header fields and grid columns come from helper types whose colData the method appends
 * in order; header fields are numbered by a counter starting at 1, while grid columns take their
 * position from the grid's current column count. The constructor only keeps the context-menu
 * handler the grid's Delete item is built with.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace PririTix.Masters
{
    public class Soc_DepositOpeningsDesignUC
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu, because the as cast
        /// yields null rather than throwing.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        public Soc_DepositOpeningsDesignUC(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }

        /// <summary>
        /// Only appends, so a second call on the same object duplicates every row, field and grid;
        /// configData and its lists must already exist.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";
            // Row heights 10, 20 and 70 total 100; the toolbar, header and grid groups use
            // RowDefinitions 0, 1 and 2, matching these Row numbers.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 }); //Toolbar
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 }); //Contents
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 70 }); //Contents
            configData.HeaderLabelWidth = 90;

            #region Toolbar          
            // Here the toolbar uses address H0, and the header below takes H1.
            HFD GR = new HFD(GridOrientation.NONE.GetHashCode())
            {
                GBName = "",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H0.ToString()
            };
            // The toolbar has five buttons at positions 1 to 5, the fifth being bulk delete.
            var AI = 0;
            configData.HeaderColsList.Add(new LOSave(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOClear(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOBulkDelete(++AI, GR.address).colData);
            configData.HfdList.Add(GR);
            #endregion

            #region Header
            HFD GR1 = new HFD(GridOrientation.NONE.GetHashCode())
            {
                GBName = "Header",
                RowDefinitions = 1,
                ColumnDefinitions = 0,
                address = FTabs.H1.ToString(),
            };
            // AI restarts at 0, so the header fields take positions 1 to 8 in the order below,
            // separate from the toolbar's 1 to 5 even though both go into HeaderColsList; the two
            // sets carry different addresses, H0 and H1.
            AI = 0;
            configData.HeaderColsList.Add(new PririTix.Helpers.Soc_Date(++AI, GR1.address, 200).colData);
            configData.HeaderColsList.Add(new Soc_Branch(++AI, GR1.address).colData);
            // The control account field uses the DepositAccount master type group and the caption
            // Control A/C; its width is overwritten to 500 after MOAcc builds it but before Add,
            // so whatever width MOAcc chose is replaced.
            TransColumnPropertiesData controlAccountCol = new MOAcc(++AI, GR1.address, Convert.ToInt32(CalroVio.Enums.MstTypeGroups.DepositAccount), "Control A/C").colData;
            controlAccountCol.Width = 500;
            configData.HeaderColsList.Add(controlAccountCol);

            // AI keeps counting after the control account line, so the deposit account field is
            // position 4 and the interest method field is 8.
            configData.HeaderColsList.Add(new PririTix.Helpers.Soc_DepositAccId(++AI, GR1.address).colData);
            configData.HeaderColsList.Add(new PririTix.Helpers.Soc_DepositTypeId(++AI, GR1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_IntrestTypeId(++AI, GR1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_InterestAccId(++AI, GR1.address, false).colData);
            configData.HeaderColsList.Add(new Soc_InterestMethodId(++AI, GR1.address, false).colData);            

            configData.HfdList.Add(GR1);


                        #endregion

            // The Delete item shares address B1 with the grid below, so the two must change
            // together.
            var deleteMenuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, MenuItems.Delete.ToString()) { address = FTabs.B1.ToString() };

            #region Grid
            // RowDefinitions is the literal 2 here, matching design Row 2, and ColSpan 2 is set on
            // this grid and on no other group in this method.
            BFD GR2 = new BFD(GridOrientation.Y.GetHashCode())
            {
                TabName = "Products",
                RequiredFooter = GridHeights.OnlyContents.GetHashCode(),
                RequiredDefaultRow = 1,
                address = FTabs.B1.ToString(),
                _menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { deleteMenuItem },
                RowDefinitions = 2,
                             ColSpan = 2,
                                                  

               
            };
            GR2.SetDonotShowFilterRow(SHOWORHIDEFILTERROW.CShow.GetHashCode());
            // Each column's position is the number of columns already in the list when its
            // argument is evaluated, before Add runs; if bodyColsList starts empty the series
            // column gets 0, the series number 1 and the last column, operative type, 21.
            // Inserting or removing a line shifts the position of every column after it.
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningSeries(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningSeriesNo(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepOpeDepositDate (Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DLastIntDate(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepositMonthlyInstallments(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningsAmount(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningYears(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningMonths(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningDays(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningInterestRate(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DopeningInterestAmount(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningMaturityDate(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);            
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningMaturityAmount(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepOpeOpeningBalance(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepOpePaidInt(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            // With an empty starting list, member number through relation type sit at positions 15
            // to 20.
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningMemberNo(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepOpeAccountNo(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DSalutation(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningsName(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DOpeningsDOB(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DRelationType(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            GR2.bodyColsList.Add(new PririTix.Helpers.Soc_DepOpeOperativeType(Enumerable.Count(GR2.bodyColsList), GR2.address).colData);
            configData.BfdList.Add(GR2);
            #endregion

            return configData;
        }
    }
}
