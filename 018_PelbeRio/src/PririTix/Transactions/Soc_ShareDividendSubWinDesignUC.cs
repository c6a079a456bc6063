/*
 * Builds the share dividend sub-window grid. GetSystemDefinedColumns adds one Body tab of eight
 * columns to the caller's configuration. It reuses the SWIntRate and SWIntAmount column
 * definitions under dividend captions. Each position is the list count at the moment of its add.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PririTix.Transactions
{
    public struct Soc_ShareDividendSubWinDesignUC
    {
        IFContextMenu _icontextMenu;
        public Soc_ShareDividendSubWinDesignUC(object obj)
        {
            // The as cast leaves the field null, without throwing, when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends one body grid on Body and returns the same configData; body positions start at 0
        /// and follow the order of the adds.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            BFD bfd = new BFD(1);
            bfd.TabName = "Details";
            bfd.address = FTabs.Body.ToString();
            bfd.RequiredFooter = FTransDataGrdFooters.Count;
            bfd.SetDonotShowFilterRow(1);

            bfd.bodyColsList.Add(new SWfromDate(bfd.bodyColsList.Count, bfd.address, false).colData);
            bfd.bodyColsList.Add(new SWtoDate(bfd.bodyColsList.Count, bfd.address, false).colData);
            bfd.bodyColsList.Add(new SWNoOfShares(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new SWShareValue(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new SWShareBalance(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new SWDays(bfd.bodyColsList.Count, bfd.address).colData);
            // The rate column is built, recaptioned on the local and only then added; its position
            // is still the count before the add, which is 6 if the list started empty.
            TransColumnPropertiesData dividendRateCol = new SWIntRate(bfd.bodyColsList.Count, bfd.address).colData;
            dividendRateCol.Caption = "Dividend %";
            bfd.bodyColsList.Add(dividendRateCol);
            // The amount column follows the same pattern and lands at position 7, the last of the
            // eight.
            TransColumnPropertiesData dividendAmountCol = new SWIntAmount(bfd.bodyColsList.Count, bfd.address).colData;
            dividendAmountCol.Caption = "Dividend Amt";
            bfd.bodyColsList.Add(dividendAmountCol);
            configData.BfdList.Add(bfd);
            return configData;
        }

    }
}
