/*
 * Describes the read-only grid of a deposit interest-calculation sub-window.
 * Soc_DepositsICSubWindowDesignUC.GetSystemDefinedColumns adds one body grid that has a footer and
 * no filter row, and fills it with eight columns. Each SW* struct wraps one
 * TransColumnPropertiesData built in its constructor. The constructor fixes the column name, data
 * type, caption and read-only flag, and takes the position and address from the caller. Positions
 * come from bodyColsList.Count before each Add, so the columns here are numbered 0 to 7 in the
 * order added.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace PririTix.Transactions
{
    #region DesignUC
    /// <summary>
    /// Builds only the body grid. The context menu given at construction is stored but not passed
    /// into the grid built here.
    /// </summary>
    public struct Soc_DepositsICSubWindowDesignUC
    {

        IFContextMenu _icontextMenu;

        //Read Transaction
        public Soc_DepositsICSubWindowDesignUC(Object obj)
        {
            // Null when obj does not implement IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }
        //Get System defined columns list for all the data in the transaction that has to be built.
        //This method does not have data access. Useful for returning standard colums for the specific transaction
        //Complete Transaction returns all the columns.
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // A single tab named Details, at address Body rather than the BodyTab used by the
            // deposits screen.
            var bfd1 = new BFD(1) { TabName = "Details" };
            bfd1.address = FTabs.Body.ToString();

            // This grid-level footer flag goes with the column-level RequiredFooter set in SWDays,
            // the only column here that sets one.
            bfd1.RequiredFooter = 1;
            bfd1.SetDonotShowFilterRow(1);

            //4
            bfd1.bodyColsList.Add(new SWDate(bfd1.bodyColsList.Count, bfd1.address).colData);

            //5
            bfd1.bodyColsList.Add(new SWfromDate(bfd1.bodyColsList.Count, bfd1.address,true).colData);

            //5
            bfd1.bodyColsList.Add(new SWtoDate(bfd1.bodyColsList.Count, bfd1.address, true).colData);

            //9
            bfd1.bodyColsList.Add(new SWDays(bfd1.bodyColsList.Count, bfd1.address).colData);

            // Position 4: the principal amount column, which writes to the Amount column.
            bfd1.bodyColsList.Add(new SWPrincipleAmt(bfd1.bodyColsList.Count, bfd1.address).colData);

            // Position 5: interest rate, then interest amount at 6 and the Principle column at 7.
            bfd1.bodyColsList.Add(new SWIntRate(bfd1.bodyColsList.Count, bfd1.address).colData);

            //11
            bfd1.bodyColsList.Add(new SWIntAmount(bfd1.bodyColsList.Count, bfd1.address).colData);

            // Despite the struct's name, this column writes to Principle with caption Principle.
            bfd1.bodyColsList.Add(new SWIntAmountPlusPrinciple(bfd1.bodyColsList.Count, bfd1.address).colData);

            // The sub-window has this one body grid and no header groups.
            configData.BfdList.Add(bfd1);
            
            return configData;
        }
    }

    /// <summary>
    /// Read-only DateTime column on SocERPCols.Date, 90 wide.
    /// </summary>
    public struct SWDate
    {
        public TransColumnPropertiesData colData;
        public SWDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Date.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 90,
            };
        }
    }

    /// <summary>
    /// Day count stored as a long, 50 wide. It is the only SW column that asks for a footer.
    /// </summary>
    public struct SWDays
    {
        public TransColumnPropertiesData colData;
        public SWDays(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoofDays.ToString(),
                DataType = FDataTypes.LongType.ToString(),
                Caption = "Days",
                Position = position,
                Address = address,
                IsReadOnly = true,Width=50,
                RequiredFooter = 1

            };
        }
    }

    /// <summary>
    /// Decimal column on Amount with no width, so the grid's default width applies.
    /// </summary>
    public struct SWPrincipleAmt
    {
        public TransColumnPropertiesData colData;
        public SWPrincipleAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Amount.ToString(),
                DataType = FDataTypes.DecimalType.ToString(),
                Caption = "Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only share count stored as a long; no width is set.
    /// </summary>
    public struct SWNoOfShares
    {
        public TransColumnPropertiesData colData;
        public SWNoOfShares(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoOfShares.ToString(),
                DataType = FDataTypes.LongType.ToString(),
                Caption = "No Of Shares",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }

    /// <summary>
    /// Share value typed as double, read-only.
    /// </summary>
    public struct SWShareValue
    {
        public TransColumnPropertiesData colData;
        public SWShareValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareValue.ToString(),
                DataType = FDataTypes.DoubleType.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }

    /// <summary>
    /// Share balance typed as double, read-only.
    /// </summary>
    public struct SWShareBalance
    {
        public TransColumnPropertiesData colData;
        public SWShareBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareBalance.ToString(),
                DataType = FDataTypes.DoubleType.ToString(),
                Caption = "Share Balance",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }

    /// <summary>
    /// Monthly installment typed as decimal, read-only.
    /// </summary>
    public struct SWMonthlyInstallments
    {
        public TransColumnPropertiesData colData;
        public SWMonthlyInstallments(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MonthlyInstallments.ToString(),
                DataType = FDataTypes.DecimalType.ToString(),
                Caption = "Monthly Installment",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }

    /// <summary>
    /// Interest rate column with the short caption IR and width 50, to fit the narrow value.
    /// </summary>
    public struct SWIntRate
    {
        public TransColumnPropertiesData colData;
        public SWIntRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = FDataTypes.DecimalType.ToString(),
                Caption = "IR",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width=50

            };
        }
    }

    /// <summary>
    /// Interest amount typed as double, while the amount and Principle columns are decimal.
    /// </summary>
    public struct SWIntAmount
    {
        public TransColumnPropertiesData colData;
        public SWIntAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.InterestAmount.ToString(),
                DataType = FDataTypes.DoubleType.ToString(),
                Caption = "Interest Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }

    /// <summary>
    /// Read-only decimal column on SocERPCols.Principle.
    /// </summary>
    public struct SWIntAmountPlusPrinciple
    {
        public TransColumnPropertiesData colData;
        public SWIntAmountPlusPrinciple(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Principle.ToString(),
                DataType = FDataTypes.DecimalType.ToString(),
                Caption = "Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,

            };
        }
    }
    #endregion
}
