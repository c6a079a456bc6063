/*
 * Describes the column layout of an EMI payment details report as a single read-only installments
 * grid. Its columns come from small structs, each wrapping one TransColumnPropertiesData with
 * column name, data type, caption, width and position. GetSystemDefinedColumns creates a new
 * FTransFeaturesData, adds one body tab and fills it in display order. It passes the list's
 * current count to each column so that the column's Position equals its index. Functionality
 * receives the finished configuration but returns an empty list, so the report defines no
 * screen-level pendings or setoffs. The other structs declared here follow the same constructor
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PririTix.Transactions
{
    /// <summary>
    /// Holds only the context menu reference, so each call to GetSystemDefinedColumns builds its
    /// result from scratch.
    /// </summary>
    public struct Soc_EMIPaymentDetailsReportDesignUC
    {
        private IFContextMenu _icontextMenu;

        public Soc_EMIPaymentDetailsReportDesignUC(object iContextMenu)
        {
            // The as cast leaves the field null, rather than throwing, when the argument is null
            // or does not implement IFContextMenu.
            _icontextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Creates its own FTransFeaturesData instead of filling one passed in, so each call hands
        /// back a new configuration object.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData { DefaultVS = "" };
            // Report header labels are 90 wide, narrower than the 150 used by the loan receipt
            // screen.
            configData.HeaderLabelWidth = 90;

            // A single body tab that asks for a footer through RequiredFooter; all columns below
            // are given this tab's Body address.
            BFD objBfd = new BFD(1)
            {
                TabName = "Installments",
                RequiredFooter = 1,
                address = CalroVio.Enums.FTabs.Body.ToString()
            };
            // Position is read from bodyColsList.Count before each Add, giving zero-based
            // positions in insertion order: Period is 0, InstallmentDate 1, and so on up to
            // TotalPayment at 15 for the sixteen columns. Moving a line changes the Position of
            // every later column.
            objBfd.bodyColsList.Add(new Soc_EMIInstallmentPeriod(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_InstallmentDate(objBfd.bodyColsList.Count, objBfd.address).colData);
            // A column whose width differs from its constructor default is built into a local,
            // resized, and then added. Setting Width before Add keeps the change in the stored
            // entry even if the column type is a value type.
            TransColumnPropertiesData openingPrincipleCol = new SocOpeningPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData;
            openingPrincipleCol.Width = 100;
            objBfd.bodyColsList.Add(openingPrincipleCol);
            TransColumnPropertiesData principleCol = new SocPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData;
            principleCol.Width = 100;
            objBfd.bodyColsList.Add(principleCol);
            TransColumnPropertiesData interestCol = new SocInterest(objBfd.bodyColsList.Count, objBfd.address).colData;
            interestCol.Width = 80;
            objBfd.bodyColsList.Add(interestCol);
            TransColumnPropertiesData emiAmountCol = new SocEMIAmount(objBfd.bodyColsList.Count, objBfd.address).colData;
            emiAmountCol.Width = 80;
            objBfd.bodyColsList.Add(emiAmountCol);
            objBfd.bodyColsList.Add(new Soc_EMIExtraAmount(objBfd.bodyColsList.Count, objBfd.address).colData);
            // Closing principle is narrowed to 80, while opening principle and principle above get
            // 100.
            TransColumnPropertiesData closingPrincipleCol = new SocClosingPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData;
            closingPrincipleCol.Width = 80;
            objBfd.bodyColsList.Add(closingPrincipleCol);
            objBfd.bodyColsList.Add(new Soc_EMIStatus(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_PaidPrinciple(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_PaidInt(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_PenPrin(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_PenInt(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_ExtPrin(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_ExtInt(objBfd.bodyColsList.Count, objBfd.address).colData);
            objBfd.bodyColsList.Add(new Soc_TotalPayment(objBfd.bodyColsList.Count, objBfd.address).colData);
            // The tab is added only after all of its columns are in place, and the method returns
            // that same configData.
            configData.BfdList.Add(objBfd);
            return configData;
        }

        /// <summary>
        /// Returns a new empty list whatever configData contains, so this report registers no
        /// screen-level pendings or setoffs.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    /// <summary>
    /// Read-only double column for the loan amount, width 150, named from SocERPCols.LoanAmount.
    /// </summary>
    public struct Soc_EMILoanAmount
    {
        public TransColumnPropertiesData colData;

        public Soc_EMILoanAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.LoanAmount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIDouble.ToString(),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Uses the FIPercentage data type instead of FIDouble, with the same read-only setting and
    /// width of 150.
    /// </summary>
    public struct Soc_EMIInterestRate
    {
        public TransColumnPropertiesData colData;

        public Soc_EMIInterestRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.InterestRate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIPercentage.ToString(),
                Caption = "Interest Rate",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    /// <summary>
    /// This column sets no Caption, so it takes whatever default TransColumnPropertiesData
    /// supplies.
    /// </summary>
    public struct Soc_EMITenure
    {
        public TransColumnPropertiesData colData;

        public Soc_EMITenure(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Tenure.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIInt.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    public struct Soc_LoanEMIDate
    {
        public TransColumnPropertiesData colData;

        public Soc_LoanEMIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.ActualEMIDate.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIDate.ToString(),
                Caption = "EMI Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150
            };
        }
    }

    /// <summary>
    /// At width 50, Period is the narrowest column, and it sits first in the report grid at
    /// Position 0.
    /// </summary>
    public struct Soc_EMIInstallmentPeriod
    {
        public TransColumnPropertiesData colData;

        public Soc_EMIInstallmentPeriod(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Period.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIInt.ToString(),
                Caption = "Period",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 50
            };
        }
    }

    /// <summary>
    /// The status column is the only plain string column in the report grid.
    /// </summary>
    public struct Soc_EMIStatus
    {
        public TransColumnPropertiesData colData;

        public Soc_EMIStatus(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.Status.ToString(),
                DataType = CalroVio.Enums.FDataTypes.FIString.ToString(),
                Caption = "Status",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 70
            };
        }
    }

    /// <summary>
    /// The paid and pending amount columns use literal column names rather than SocERPCols values,
    /// so renaming an enum member does not affect them.
    /// </summary>
    public struct Soc_PaidInt
    {
        public TransColumnPropertiesData colData;

        public Soc_PaidInt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "PaidInterest",
                DataType = CalroVio.Enums.FDataTypes.FIDouble.ToString(),
                Caption = "Paid Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    public struct Soc_PenPrin
    {
        public TransColumnPropertiesData colData;

        public Soc_PenPrin(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "PendingPrinciple",
                DataType = CalroVio.Enums.FDataTypes.FIDouble.ToString(),
                Caption = "Pending Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    public struct Soc_PenInt
    {
        public TransColumnPropertiesData colData;

        public Soc_PenInt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "PendingInterest",
                DataType = CalroVio.Enums.FDataTypes.FIDouble.ToString(),
                Caption = "Pending Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Typed as a percentage and marked hidden, so it stays in the grid definition without being
    /// shown. In the report it sits at Position 14.
    /// </summary>
    public struct Soc_ExtInt
    {
        public TransColumnPropertiesData colData;

        public Soc_ExtInt(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "ExtraInterest",
                DataType = CalroVio.Enums.FDataTypes.FIPercentage.ToString(),
                Caption = "Extra Interest",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 80,
                IsHidden = true
            };
        }
    }
}
