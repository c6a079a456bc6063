/*
 * Describes the penal interest calculation grid. GetSystemDefinedColumns builds one Body tab of
 * six columns and appends it to the caller's configuration. The two penal structs in this file
 * supply the rate and amount columns, and the date, days and principal columns come from shared
 * structs. Each column's position is read from the list count just before it is added, so the
 * order of the Add calls is the column order.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Windows.Controls;
using System.Windows.Markup;

namespace PririTix.Transactions
{
    public struct Soc_LoansPenalICSubWindowDesignUC
    {
        IFContextMenu _icontextMenu;
        public Soc_LoansPenalICSubWindowDesignUC(object obj)
        {
            // The as cast leaves the field null, without throwing, when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends one body grid on Body to configData and returns the same instance; each call
        /// adds another grid, so call it once per configuration.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            BFD bfd = new BFD(1);
            bfd.TabName = "Details";
            bfd.address = FTabs.Body.ToString();
            bfd.RequiredFooter = FTransDataGrdFooters.Count;
            bfd.SetDonotShowFilterRow(1);

            // Position is the count before the add, so starting from an empty list the columns get
            // 0 for the from date up to 5 for the penal interest amount; inserting a line here
            // shifts every later position by one.
            bfd.bodyColsList.Add(new LSWFromDate(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new LSWToDate(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new LSWDays(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new LSWPrincipleAmt(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new LSWPenalIntRate(bfd.bodyColsList.Count, bfd.address).colData);
            bfd.bodyColsList.Add(new LSWPenalIntAmount(bfd.bodyColsList.Count, bfd.address).colData);

            configData.BfdList.Add(bfd);
            return configData;
        }

    }

    /// <summary>
    /// Penal interest amount is Money-typed and read-only with no width set, unlike the narrower
    /// rate column below.
    /// </summary>
    public struct LSWPenalIntAmount
    {
        public TransColumnPropertiesData colData;
        public LSWPenalIntAmount(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalInterest.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "Penal Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Decimal rate column, read-only, width 50, captioned P IR; it takes position 4 in the grid
    /// above.
    /// </summary>
    public struct LSWPenalIntRate
    {
        public TransColumnPropertiesData colData;
        public LSWPenalIntRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PenalInterestRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "P IR",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 50,
            };
        }
    }
}
