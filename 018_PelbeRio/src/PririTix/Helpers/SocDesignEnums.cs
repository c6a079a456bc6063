namespace PririTix.Helpers
{
    // Names the societies' screen designs give to the numbers they hand the transaction designer:
    // BFD(1) makes a DevExpress grid and HFD(0) a plain header group, row 0 of a design is its
    // header or toolbar row, RequiredFooter 1 shows a grid's footer and SetDonotShowFilterRow(1) its
    // filter row.

    /// <summary>The argument of the HFD (NONE) and BFD (Y: a DevExpress grid) constructors.</summary>
    public enum GridOrientation
    {
        NONE = 0,
        Y = 1
    }

    /// <summary>A grid that shows only its rows, with no footer (RequiredFooter).</summary>
    public enum GridHeights
    {
        OnlyContents = 0
    }

    /// <summary>The design row of the import screens' grid: row 1, below the toolbar row.</summary>
    public enum Totals
    {
        Sum = 1
    }

    /// <summary>SetDonotShowFilterRow's value that shows the filter row.</summary>
    public enum SHOWORHIDEFILTERROW
    {
        CShow = 1
    }

    /// <summary>Rows of a window design: H the header row, R1 and R2 the rows below it.</summary>
    public enum FWinFormsRows
    {
        H = 0,
        R1 = 1,
        R2 = 2,
        F = 3
    }

    public enum FTransRowDefns
    {
        R0 = 0,
        R1 = 1
    }

    public enum FTransColumnDefns
    {
        C1 = 1
    }

    public enum FRequiredStatus
    {
        Required = 1
    }

    public enum FSpecialRowPositions
    {
        Row0 = 0
    }

    /// <summary>RequiredFooter's value for a grid whose footer shows its count and totals.</summary>
    public static class FTransDataGrdFooters
    {
        public const int Count = 1;
    }
}

namespace FI_TransactionRespLib.Transactions
{
    /// <summary>The mode a sub-window's FTransFeaturesData is created in.</summary>
    public static class TransMode
    {
        public const int Add = 0;
    }
}
