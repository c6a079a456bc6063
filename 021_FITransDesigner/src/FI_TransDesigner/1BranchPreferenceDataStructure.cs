/*
 * Builds the column definitions for a branch preference grid, one struct per column. Each
 * constructor takes a position and an address and fills a TransColumnPropertiesData with the
 * column name, data type, caption, width and flags. Data columns also get the master type group
 * that filters their choices and the MstBranchPreferences column they read and write. The structs
 * keep no state beyond that one field and do not call each other, so a caller builds each column
 * with its own position and address and reads colData. Only the two SGST structs run extra logic:
 * a ZRAHelper check that can change their caption.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using static System.Convert;

namespace FI_TransDesigner
{
    /// <summary>
    /// Discount structure column: a Combo filtered by the DiscStructure master type group and
    /// stored in DiscStructureId. It is neither required nor given an edit category.
    /// </summary>
    public struct BrDiscStructure
    {
        /// <summary>
        /// The constructor is the only code that fills this field. A value made with default, or
        /// with the parameterless struct constructor, skips it and keeps colData at its default
        /// value. The same holds for the colData field of every struct in this file.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// position and address are copied into the metadata unchanged. Nothing here checks them,
        /// so two columns given the same position or address are not caught in this file.
        /// </summary>
        public BrDiscStructure(int position, string address)
        {
            // ColumnName and TableColumnName both come from BranchPreFCols.DiscStructureId, which
            // pairs the grid column with the table column of the same name. Changing one without
            // the other breaks that pairing.
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.DiscStructureId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Disc Structure",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DiscStructure },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.DiscStructureId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Price list combo filtered by the PriceList group and marked OnlyFromMst. Its caption limits
    /// it to sales, and it is not required.
    /// </summary>
    public struct BrPriceList
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrPriceList(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.PriceListId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Price List(Only For Sales)",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.PriceList },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.PriceListId.ToString(),
                Position = position,
                Address = address,                
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Tax class combo filtered by the TaxClass group. It is optional and has no edit category.
    /// </summary>
    public struct BrTaxClass
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrTaxClass(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.TaxClassId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.TaxClass },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.TaxClassId.ToString(),
                Caption = "Tax Class",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Column for the round-off account, typed as an Account and limited to the OtherMainGroup
    /// group.
    /// </summary>
    public struct BrRoundoffAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrRoundoffAcc(int position, string address)
        {
            // Besides the account type and group named above, this column is required, marked
            // OnlyFromMst, and stored in RoundoffAccId.
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.RoundoffAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Roundoff A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.OtherMainGroup },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.RoundoffAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Round-off type combo fed from the RoundOff group. It is OnlyFromMst but not required, unlike
    /// the round-off account column.
    /// </summary>
    public struct BrRoundoffType
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrRoundoffType(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.RoundoffTypeId.ToString(),
                Caption = "Roundoff Type",
                DataType = FDataTypes.Combo.ToString(),
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.RoundoffTypeId.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.RoundOff },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Hidden column for the master id. It has no TableName, TableColumnName or MstTypeGroup, so it
    /// is not mapped to a MstBranchPreferences column the way the data columns are. Its
    /// CommonMstData type also differs from the Combo and Account columns.
    /// </summary>
    public struct BrMstId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrMstId(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.MstId.ToString(),
                DataType = FDataTypes.CommonMstData.ToString(),
                Caption = "MstId",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Required sales account combo. Its filter id is cast from MstTypeId.SalesAccount rather than
    /// from a MstTypeGroups member, so it selects by master type id and not by group.
    /// </summary>
    public struct BrSalesAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrSalesAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.SalesAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.SalesAccount },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.SalesAccId.ToString(),
                Caption = "Sales Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Sales return account with the same MstTypeId.SalesAccount filter as BrSalesAcc, stored in
    /// SalesReturnAccId instead. Both columns are required.
    /// </summary>
    public struct BrSalesReturnAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrSalesReturnAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.SalesReturnAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.SalesAccount },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.SalesReturnAccId.ToString(),
                Caption = "Sales Return Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Required purchase account combo, filtered by MstTypeId.PurchaseAccount and stored in
    /// PurchaseAccId.
    /// </summary>
    public struct BrPurchaseAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrPurchaseAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.PurchaseAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.PurchaseAccount },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.PurchaseAccId.ToString(),
                Caption = "Purchase Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Purchase return account. It shares BrPurchaseAcc's PurchaseAccount filter but writes to
    /// PurchaseReturnAccId.
    /// </summary>
    public struct BrPurchaseReturnAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrPurchaseReturnAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.PurchaseReturnAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.PurchaseAccount },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.PurchaseReturnAccId.ToString(),
                Caption = "Purchase Return Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Party column, typed as Account, limited to the DebtorsAccount group and saved in AccountId.
    /// It is optional, and its caption restricts it to sales.
    /// </summary>
    public struct BrParty
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrParty(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.AccountId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DebtorsAccount },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.AccountId.ToString(),
                Caption = "Party(Only For Sales)",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// CGST input account. Each of the CGST, Cess, SGST and IGST input and output columns below is
    /// Account typed, drawn from DutiesAndTaxes and required.
    /// </summary>
    public struct BrCGSTAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrCGSTAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CGSTInputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "CGST INPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CGSTInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Output partner of BrCGSTAcc, stored in CGSTOutputAccId with the same group, edit category
    /// and required flag.
    /// </summary>
    public struct BrOutputCGSTAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrOutputCGSTAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CGSTOutputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "CGST OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CGSTOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Cess input account, set up like the CGST columns but stored in CessInputAccId.
    /// </summary>
    public struct BrCessAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrCessAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CessInputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Cess INPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CessInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Cess output account stored in CessOutputAccId, with the same OnlyFromMst and required
    /// settings as the Cess input column.
    /// </summary>
    public struct BrOutputCessAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrOutputCessAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CessOutputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Cess OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CessOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// SGST input account. Unlike its output partner it sets no EditCatogery, and its caption can
    /// be replaced after the initializer runs.
    /// </summary>
    public struct BrSGSTAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrSGSTAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.SGSTInputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableColumnName = BranchPreFCols.SGSTInputAccId.ToString(),
                Caption = "SGST INPUT A/C",
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };

            // A new ZRAHelper is created each time this column is constructed, so the check below
            // runs on every construction.
            ZRAHelper zraHelper = new ZRAHelper();

            // When ZRAValidation returns true the caption becomes "VAT Input A/C". Only Caption
            // changes, so the column still maps to SGSTInputAccId. The check must follow the
            // initializer, because the initializer assigns a new colData that would replace an
            // earlier caption.
            if (zraHelper.ZRAValidation())
                this.colData.Caption = "VAT Input A/C";
        }
    }

    /// <summary>
    /// SGST output account. It is OnlyFromMst and gets the same caption switch as BrSGSTAcc.
    /// </summary>
    public struct BrOutputSGSTAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrOutputSGSTAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.SGSTOutputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableColumnName = BranchPreFCols.SGSTOutputAccId.ToString(),
                Caption = "SGST OUTPUT A/C",
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };

            ZRAHelper zraHelper = new ZRAHelper();

            // Same rule as the input column: a true ZRAValidation result renames the caption to
            // "VAT Output A/C" and leaves the stored column as SGSTOutputAccId.
            if (zraHelper.ZRAValidation())
                this.colData.Caption = "VAT Output A/C";
        }
    }

    /// <summary>
    /// IGST input account in DutiesAndTaxes, required and OnlyFromMst. No caption switch applies to
    /// the IGST columns.
    /// </summary>
    public struct BrIGSTAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrIGSTAccount(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.IGSTInputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "IGST INPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.IGSTInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// IGST output account stored in IGSTOutputAccId, with the same settings as the IGST input
    /// column.
    /// </summary>
    public struct BrOutputIGSTAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrOutputIGSTAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.IGSTOutputAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "IGST OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.DutiesAndTaxes },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.IGSTOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Bill discount account taken from the Expenses group rather than DutiesAndTaxes. It is
    /// required and OnlyFromMst.
    /// </summary>
    public struct BrAccBillDiscAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrAccBillDiscAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.BillDiscAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "BillDisc A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.Expenses },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Required cash account column, with no edit category.
    /// </summary>
    public struct BrCashAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrCashAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CashAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Cash A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.Cash, Name = MstTypeGroups.AccountGroups.ToString()  },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CashAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Card or bank account from BankOCCAccounts. It is required but, unlike the UPI columns in the
    /// same group, not marked OnlyFromMst.
    /// </summary>
    public struct BrCardAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrCardAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.CardAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "Card / Bank A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.BankOCCAccounts, Name = MstTypeGroups.BankOCCAccounts.ToString() },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.CardAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// First of four UPI account columns. All four share the BankOCCAccounts filter, the width of
    /// 200, the required flag and OnlyFromMst. They differ only in caption and target column:
    /// UPIAccId, UPIAccId2, UPIAccId3 and UPIAccId4.
    /// </summary>
    public struct BrUPIAcc
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrUPIAcc(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.UPIAccId.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "UPI A/C",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.BankOCCAccounts, Name = MstTypeGroups.BankOCCAccounts.ToString() },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.UPIAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                IsRequired = true
            };
        }
    }    
    /// <summary>
    /// Second UPI account, stored in UPIAccId2.
    /// </summary>
    public struct BrUPIACC2
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrUPIACC2(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.UPIAccId2.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "UPI A/C 2",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.BankOCCAccounts, Name = MstTypeGroups.BankOCCAccounts.ToString() },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.UPIAccId2.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Third UPI account, stored in UPIAccId3.
    /// </summary>
    public struct BrUPIACC3
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrUPIACC3(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.UPIAccId3.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "UPI A/C 3",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.BankOCCAccounts, Name = MstTypeGroups.BankOCCAccounts.ToString() },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.UPIAccId3.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Fourth UPI account, stored in UPIAccId4.
    /// </summary>
    public struct BrUPIACC4
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public BrUPIACC4(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.UPIAccId4.ToString(),
                DataType = FDataTypes.Account.ToString(),
                Caption = "UPI A/C 4",
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.BankOCCAccounts, Name = MstTypeGroups.BankOCCAccounts.ToString() },
                TableName = BranchPrefTableNames.MstBranchPreferences.ToString(),
                TableColumnName = BranchPreFCols.UPIAccId4.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.OnlyFromMst.ToString(),
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Button column for the Save action; it has no table mapping, so it is not
    /// stored in MstBranchPreferences.
    /// </summary>
    public struct BrSave
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Width is 100, half the 200 used by every data column. Only name, type, caption,
        /// position, address and width are filled in.
        /// </summary>
        public BrSave(int position,string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.Save.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Save",
                Position = position,
                Address= address,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Button column for the Refresh action, with no table mapping.
    /// </summary>
    public struct BrRefresh
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        /// <summary>
        /// Same shape as BrSave: Button type, width 100, and no group, table, edit category or
        /// required flag.
        /// </summary>
        public BrRefresh(int position, string address)
        {
            this.colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = BranchPreFCols.Refresh.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Refresh",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
}
