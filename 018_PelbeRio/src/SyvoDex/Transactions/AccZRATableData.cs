/*
 * Defines header columns that, apart from the against-invoice entry and its Get button, map to
 * FI_Trans_ZRA_Header using literal table and column names. It also defines the hidden Inclusive
 * flag stored in FSecHeader. Three of the columns are hidden when FVersionHelper.CheckVersion
 * returns true. Inclusive gets a preset value either from its argument or from a ZRAHelper check.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace SyvoDex.Transactions
{
    public struct AccPaymentMethod
    {
        public TransColumnPropertiesData colData;
        public AccPaymentMethod(int position, string address)
        {
            // Required combobox over the MstEFRISPaymentMethod master group. TableName and
            // TableColumnName are string literals here, not enum names, so any change to that
            // table's naming must be matched by hand in each struct of this file.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.PaymentMethodId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Payment Method",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.MstEFRISPaymentMethod)
                },
                TableName="FI_Trans_ZRA_Header",
                TableColumnName="PaymentMethodId",
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.None.ToString(),
                IsRequired=true
            };

            FVersionHelper _versionHelper = new FVersionHelper();
            // A new FVersionHelper is created on each construction. When CheckVersion returns true
            // the column is hidden, and IsRequired stays true whichever way the check goes.
            if(_versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Destination country column, looked up from the country list.
    /// </summary>
    public struct AccCountryId
    {
        public TransColumnPropertiesData colData;
        public AccCountryId(int position, string address)
        {
            // Combobox over the Country master group. It is not required and is hidden by the same
            // version check as the payment method.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CountryId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                Caption = "Destn Country",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Country)
                },
                TableName="FI_Trans_ZRA_Header",
                TableColumnName="CountryId",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString()
            };

            FVersionHelper _versionHelper = new FVersionHelper();
            if (_versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    public struct AccLPONumber
    {
        public TransColumnPropertiesData colData;
        public AccLPONumber(int position, string address)
        {
            // Required free-text LPO number, stored in the LPONumber column of
            // FI_Trans_ZRA_Header.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LPONumber.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "LPO Number",
                TableName="FI_Trans_ZRA_Header",
                TableColumnName="LPONumber",
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.None.ToString(),
                IsRequired = true
            };


            FVersionHelper _versionHelper = new FVersionHelper();
            // Same version-based hiding as the two columns above. IsRequired is left set in both
            // cases.
            if (_versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    public struct AccOrgInvcNo
    {
        public TransColumnPropertiesData colData;
        public AccOrgInvcNo(int position, string address)
        {
            // Both read-only and required. It is not subject to the version check, so it stays
            // visible when the three columns above are hidden.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "OrgInvcNo",
                DataType = FDataTypes.String.ToString(),
                Caption = "Org Invc No",
                Position = position,
                Address = address, 
                TableName = "FI_Trans_ZRA_Header",
                TableColumnName = "OrgInvcNo",
                EditCatogery=EditCatogery.None.ToString(),
                IsReadOnly=true,
                IsRequired=true
            };
        }
    }

    public struct AccAgainstInvoiceNo
    {
        public TransColumnPropertiesData colData;
        public AccAgainstInvoiceNo(int position, string address)
        {
            // ColumnName AgainstInvoiceNo is shown with the caption Sales VNo. It names no table
            // or table column, and its width of 95 is the only width set in this file.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "AgainstInvoiceNo",
                DataType = FDataTypes.String.ToString(),
                Caption = "Sales VNo",
                Position = position,
                Address = address,
                Width = 95,
                EditCatogery= EditCatogery.None.ToString()
            };
        }
    }

    public struct AccAgainstGet
    {
        public TransColumnPropertiesData colData;
        public AccAgainstGet(int position, string address)
        {
            // Button named AgainstGet with caption Get. It sets no width, unlike the buttons in
            // the product and barcode columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "AgainstGet",
                DataType = FDataTypes.Button.ToString(),
                Caption = "Get",
                Position = position,
                Address = address
            };
        }
    }

    public struct AccOrgSdcId
    {
        public TransColumnPropertiesData colData;
        public AccOrgSdcId(int position, string address)
        {
            // Read-only and not required, stored in the OrgSdcId column of FI_Trans_ZRA_Header.
            colData = new TransColumnPropertiesData
            {
                ColumnName = "OrgSdcId",
                DataType = FDataTypes.String.ToString(),
                Caption = "Org Sdc Id",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_Header",
                TableColumnName = "OrgSdcId"
            };
        }
    }

    /// <summary>
    /// Hidden boolean for tax-inclusive pricing, saved to FSecHeader.
    /// Left out, isInclusive is set, as the sales designs pass it and the touch screens' flag always is.
    /// </summary>
    public struct AccInclusive
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isInclusive defaults to true, so callers that pass only position and address get the
        /// preset value.
        /// </summary>
        public AccInclusive(int position, string address, bool isInclusive = true)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Inclusive.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.Inclusive.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,              
                ToolTip="Inclusive",
                EditCatogery=EditCatogery.None.ToString(),
                Foreground=Colors.DarkGreen.ToString(),
                FontWeight="Bold"
            };
            // The preset is a CommonMstData whose Name is the string 1. When isInclusive is false,
            // CommonMst is left as the initializer left it, unless the check below sets it.
            if (isInclusive)
            {
                colData.CommonMst = new CommonMstData
                {
                    Name = "1"
                };
            }


            // This check runs regardless of isInclusive and writes the same value, so it can only
            // add the preset, never clear it. For example, isInclusive false with
            // ZRASmartInvoiceValidation true still ends with Name 1, while false and false leaves
            // CommonMst unset by this constructor.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                colData.CommonMst = new CommonMstData
                {
                    Name = "1"
                };
            }
            
        }
    }
}
