/*
 * Builds popup columns for charges, deductions, payments and the bill discount. Each struct fills
 * one TransColumnPropertiesData in colData from fixed properties plus the caller's position and
 * address. The first five structs are hidden, read-only Double columns with no table binding. The
 * bill discount columns are bound to FI_Trans_Auto_ServiceSalesHeader, and the account column
 * alone decides at run time whether it is hidden.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
   public struct Auto_CDCharges
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Caption, IsHidden, IsReadOnly and IsPopupColumn are fixed, so the caller controls only
        /// position and address. No Width is set, so it keeps the type's default.
        /// </summary>
        public Auto_CDCharges(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CDCharges.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",IsHidden = true,IsReadOnly = true,IsPopupColumn = true
            };
        }
    }
    public struct Auto_CDDeductions
    {
        public TransColumnPropertiesData colData;
        public Auto_CDDeductions(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CDDeductions.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Deductions",IsHidden = true,IsReadOnly = true,IsPopupColumn = true
            };
        }
    }
    public struct Auto_CDTotalCharges
    {
        public TransColumnPropertiesData colData;
        public Auto_CDTotalCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CDTotalCharges.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Charges",IsHidden = true,IsReadOnly = true,IsPopupColumn = true
            };
        }
    }
    public struct Auto_Payments
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Payments and Adjusted take their column names from FCols, while the three CD columns
        /// above use AutoTransCols.
        /// </summary>
        public Auto_Payments(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Payments.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position  = position,
                Address = address,
                Caption = "Payments",IsHidden = true,IsReadOnly = true,IsPopupColumn = true
            };
        }
    }
    public struct Auto_Adjusted
    {
        public TransColumnPropertiesData colData;
        public Auto_Adjusted(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Adjusted.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Adjusted",IsHidden = true,IsReadOnly = true,
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }

    public struct AutoBillDiscAccount
    {
        public TransColumnPropertiesData colData;
        public AutoBillDiscAccount(int position, string address)
        {
            // An AccountComboBox marked IsRequired whose MstTypeGroup Id comes from
            // MstTypeGroups.SalesOrderTypes, bound to BillDiscAccId in the sales header table.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.BillDiscAccId.ToString(),
                DataType = FDataTypes.AccountComboBox.ToString(),
                Caption = "BillDisc A/C",
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.SalesOrderTypes },
                TableName = AutoTables.FI_Trans_Auto_ServiceSalesHeader.ToString(),
                TableColumnName = AutoTransCols.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Both.ToString(),
                IsPopupColumn = true
            };
            // A new FVersionHelper is made and asked on every construction. When CheckVersion
            // returns true, the column is hidden; otherwise IsHidden keeps its default. IsRequired
            // stays true in both cases.
            FVersionHelper version = new FVersionHelper();
            if (version.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }

    }
    public struct Auto_BillDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Rate and amount are always hidden and bound to the sales header. Unlike the CD columns
        /// above, they leave IsReadOnly unset.
        /// </summary>
        public Auto_BillDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.BillDiscRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = AutoTables.FI_Trans_Auto_ServiceSalesHeader.ToString(),
                TableColumnName = AutoTransCols.BillDiscRate.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }
    public struct Auto_BillDisc
    {
        public TransColumnPropertiesData colData;
        public Auto_BillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.BillDisc.ToString(),
                DataType = FDataTypes.Double.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",
                Position = position,
                Address = address,
                TableName = AutoTables.FI_Trans_Auto_ServiceSalesHeader.ToString(),
                TableColumnName = AutoTransCols.BillDisc.ToString(),
                IsPopupColumn = true
            };
        }
    }

}
