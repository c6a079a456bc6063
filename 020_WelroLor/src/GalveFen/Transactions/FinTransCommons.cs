/*
 * Defines reusable column descriptors for financial transaction entry grids. Each struct's
 * constructor fills one TransColumnPropertiesData with the grid column name, data type, caption,
 * width, visibility and edit flags, plus, where set, the table and table column the value maps to.
 * Callers pass a position and an address and read the result from colData. No struct holds any
 * field besides colData, and two of them also call FVersionHelper.CheckVersion while building.
 * Several structs share a ColumnName but differ in table mapping or read-only state, so the struct
 * chosen decides where a value lands, not the name the grid sees.
 */
using System;

using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Roundoff column for the transaction master row. It is read-only, hidden and Amount-typed,
    /// maps to the RoundOff column of FInTransactionMasters, and sets EditCatogery to None.
    /// </summary>
    public struct FInRoundoff
    {
        /// <summary>
        /// TransColumnPropertiesData is a reference type, since ValmeLinClass assigns it null.
        /// Copies of this struct therefore share one descriptor object, and a change made through
        /// one copy shows through all of them. The same holds for every colData field in this file.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are stored as given, without checks; every other property is fixed
        /// inside the constructor.
        /// </summary>
        public FInRoundoff(int position, string address)
        {
            // Enum ToString gives the member name, so ColumnName here becomes the text Roundoff
            // and TableColumnName the text RoundOff. Renaming either enum member changes the name
            // the grid or the table sees.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Roundoff.ToString(),
                Caption = "Roundoff",
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FInTransactionMasters.ToString(),
                TableColumnName = FTableColumns.RoundOff.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString(),
                IsHidden = true,
            };
            // A new FVersionHelper is created on each construction. The initializer already sets
            // IsHidden to true, so the column ends hidden whichever way CheckVersion answers. To
            // make it visible, the initializer must change, and this branch would then hide it
            // only when CheckVersion returns true.
            FVersionHelper _helper = new FVersionHelper();
            if (_helper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }


    /// <summary>
    /// Adjusted amount column, hidden and read-only. It has no TableName or TableColumnName, so
    /// unlike FInRoundoff it carries no storage mapping.
    /// </summary>
    public struct FInAdjusted
    {
        public TransColumnPropertiesData colData;
        public FInAdjusted(int position, string address)
        {
            // Sets no EditCatogery, whereas FInRoundoff sets it to None.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Adjusted.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Adjusted",
                IsReadOnly = true,
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Account column built by reusing the FIAccount descriptor with a caller-chosen caption.
    /// </summary>
    public struct FinAcc
    {
        public TransColumnPropertiesData colData;
        public FinAcc(int position, string address, int mstType, string caption)
        {
            // Builds a temporary FIAccount from the given position, address and mstType plus the
            // fixed arguments true and false, and keeps only its colData; the FIAccount value
            // itself is discarded.
            colData = new FIAccount(position, address, true, mstType, false).colData;
            // Caption is set after construction, so whatever caption FIAccount assigned is
            // replaced by the caller's text, and a null caption is stored as given.
            colData.Caption = caption;
        }
    }

    /// <summary>
    /// Hidden SubLedger column saved to FAccounts.SubLedgerId.
    /// </summary>
    public struct FinSubLedgerId
    {
        public TransColumnPropertiesData colData;
        public FinSubLedgerId(int position, string address)
        {
            // BaseOnColumnName names ContraAccountId, the grid name also used by
            // FinExFluContraAccount and FinBookExContraAccount. Renaming that column affects this
            // one too.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.SubLedgerId.ToString(),
                DataType = FDataTypes.General.ToString(),
                Caption = "SubLedger",
                Position = position,
                Address = address,
                IsHidden = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FinColNames.SubLedgerId.ToString(),
                BaseOnColumnName = FinColNames.ContraAccountId.ToString(),
                Width = 180
            };
        }
    }

    /// <summary>
    /// Hidden, read-only Text column for the contra account type id, with no storage mapping.
    /// </summary>
    public struct FinAccTypeId
    {
        public TransColumnPropertiesData colData;
        public FinAccTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AccTypeId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Contra Acc TypeId",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Writes to FAccounts.Amount and is required, with EditCatogery.Amount where the
    /// debit side uses None.
    /// </summary>
    public struct FinAmountCr
    {
        public TransColumnPropertiesData colData;
        public FinAmountCr(int position, string address)
        {
            // Shares ColumnName, TableName and TableColumnName with FinAmountDr. Only Caption and
            // EditCatogery tell the two apart, so code keyed on ColumnName or on the table column
            // treats them as the same column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Amount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Amount.ToString(),
                Position = position,
                Caption = "Amount Cr",
                Address = address,
                Width = 100,
                IsRequired = true,
                EditCatogery= EditCatogery.Amount.ToString(),
            };
        }
    }
    /// <summary>
    /// Debit-side counterpart of FinAmountCr, captioned Amount Dr and also required.
    /// </summary>
    public struct FinAmountDr
    {
        public TransColumnPropertiesData colData;
        public FinAmountDr(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Amount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Amount.ToString(),
                Position = position,
                Caption = "Amount Dr",
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.None.ToString(),
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Debit column with no table mapping and a caller-chosen read-only state. FinBXFDebit uses the
    /// same ColumnName but saves to FProducts.Gross.
    /// </summary>
    public struct FinDebit
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadonly goes straight to IsReadOnly; nothing else in the descriptor depends on it.
        /// </summary>
        public FinDebit(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Debit.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Debit",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// Credit counterpart of FinDebit and also unmapped. The isReadyOnly parameter sets IsReadOnly.
    /// </summary>
    public struct FinCredit
    {
        public TransColumnPropertiesData colData;
        public FinCredit(int position, string address, bool isReadyOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Credit.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit",
                Width = 100,
                IsReadOnly = isReadyOnly,
            };
        }
    }
    /// <summary>
    /// Same grid name as FinDebit but bound to FProducts.Gross, so it is saved rather than only
    /// shown.
    /// </summary>
    public struct FinBXFDebit
    {
        public TransColumnPropertiesData colData;
        public FinBXFDebit(int position, string address, bool isReadonly)
        {
            // Caption Debit and width 100 match FinDebit, so the two render alike and differ only
            // in TableName and TableColumnName.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Debit.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Gross.ToString(),
                Position = position,
                Address = address,
                Caption = "Debit",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// Same grid name as FinCredit but bound to FProducts.GMD.
    /// </summary>
    public struct FinBXFCredit
    {
        public TransColumnPropertiesData colData;
        public FinBXFCredit(int position, string address, bool isReadyOnly)
        {
            // Apart from the mapping to FCols.GMD, every property matches FinCredit, including the
            // caller-set read-only flag.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.Credit.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.GMD.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit",
                Width = 100,
                IsReadOnly = isReadyOnly,
            };
        }
    }

    /// <summary>
    /// Stored in FProducts under the AV column, not a column named after debit in CC;
    /// changing the target column changes where saved values land.
    /// </summary>
    public struct FinBXFDebitInCC
    {
        public TransColumnPropertiesData colData;
        public FinBXFDebitInCC(int position, string address, bool isReadonly)
        {
            // Every property other than the FProducts mapping matches FinDebitInCC, which shares
            // the ColumnName DebitInCC.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.DebitInCC.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.AV.ToString(),
                Position = position,
                Address = address,
                Caption = "Debit In CC",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// Stored in FProducts under the CGST column; keep this mapping in step with whatever reads
    /// the bill-by-bill rows back.
    /// </summary>
    public struct FinBXFCreditInCC
    {
        public TransColumnPropertiesData colData;
        public FinBXFCreditInCC(int position, string address,bool isreadonly)
        {
            // With FinBXFDebit on Gross, FinBXFCredit on GMD, FinBXFDebitInCC on AV and
            // FinBalanceInCC on IGST, each bill-by-bill value targets a different FProducts
            // column. Remapping one onto another's column would make two grid values write the
            // same field.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.CreditInCC.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.CGST.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit In CC",
                Width = 100,
                IsReadOnly = isreadonly,
            };
        }
    }

    /// <summary>
    /// Hidden, read-only mirror of the line amount; it maps to the same FAccounts.Amount
    /// column as the Dr/Cr amount columns.
    /// </summary>
    public struct DrCrSum
    {
        public TransColumnPropertiesData colData;
        public DrCrSum(int position, string address)
        {
            // Flagged required while also hidden and read-only, so the value cannot be entered by
            // the user through the grid.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.DrCrSum.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "DrCrSum",
                Width = 100,
                IsRequired = true,
                IsReadOnly = true,
                IsHidden = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Amount.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only Number column for the finance type, with no storage mapping.
    /// </summary>
    public struct FinFinanceType
    {
        public TransColumnPropertiesData colData;
        public FinFinanceType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FinColNames.FinanceType.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Finance Type",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Charges column saved to FAccounts.Charges. It sets no Caption, and the ishidden argument
    /// alone decides whether it shows.
    /// </summary>
    public struct FinCharges
    {
        public TransColumnPropertiesData colData;
        public FinCharges(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Charges.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Charges.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.None.ToString(),
                IsHidden = ishidden
            };
        }
    }

    /// <summary>
    /// Tax Class column picked from the TaxClassification master group and saved to
    /// FHeader.TaxClassId. It is always hidden, and its read-only state comes from the caller:
    /// false with the two-argument constructor.
    /// </summary>
    public struct ValmeLinClass
    {
        public TransColumnPropertiesData colData;
        public ValmeLinClass(int position, string address)
        {
            // A struct constructor must assign every field before it can call an instance method,
            // so colData is set to null first; GetColData then replaces it with the real
            // descriptor.
            colData = null;
            GetColData(position, address, false);
        }
        /// <summary>
        /// Same as the two-argument constructor, except that isreadOnly is passed through instead
        /// of false.
        /// </summary>
        public ValmeLinClass(int position, string address,bool isreadOnly)
        {
            colData = null;
            GetColData(position, address, isreadOnly);
        }

        /// <summary>
        /// Private builder shared by both constructors; it writes the finished descriptor into
        /// colData.
        /// </summary>
        void GetColData(int position, string address, bool isreadOnly)
        {
            // Convert.ToInt64 turns the TaxClassification enum member into its underlying number,
            // which becomes the Id of the MstType that restricts the picker.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.TaxClassId.ToString(),
                DataType = FDataTypes.General.ToString(),
                Caption = "Tax Class",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.TaxClassification) },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.TaxClassId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.None.ToString(),
                IsReadOnly = isreadOnly,
                IsHidden = true,
            };
            // As in FInRoundoff, IsHidden is already true from the initializer, so the column
            // stays hidden whatever CheckVersion returns.
            FVersionHelper _helper = new FVersionHelper();
            if (_helper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Hidden, read-only amount whose grid name is AvAmount but which saves to FAccounts under the
    /// AV column, so the grid name and the stored name differ.
    /// </summary>
    public struct FinAV
    {
        public TransColumnPropertiesData colData;
        public FinAV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AvAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.AV.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }



    /// <summary>
    /// The CGST, SGST and IGST rate and amount columns below are all hidden and read-only, and each
    /// maps to a column of FAccounts.
    /// </summary>
    public struct FinCGSTRate
    {
        public TransColumnPropertiesData colData;
        public FinCGSTRate(int position, string address)
        {
            // Rate-typed and width 100. TableColumnName comes from FTableColumns.CGSTRate, while
            // the matching FinCGST amount takes its table column from FCols.CGST.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.CGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    public struct FinCGST
    {
        public TransColumnPropertiesData colData;
        public FinCGST(int position, string address)
        {
            // The GST amount columns use width 110, against 100 for the rate columns. Grid name
            // and table column are both the CGST member name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FCols.CGST.ToString(),
            };
        }
    }
    public struct FinSGSTRate
    {
        public TransColumnPropertiesData colData;
        public FinSGSTRate(int position, string address)
        {
            // Same layout as FinCGSTRate, mapped to FTableColumns.SGSTRate.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.SGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    public struct FinSGST
    {
        public TransColumnPropertiesData colData;
        public FinSGST(int position, string address)
        {
            // Mirrors FinCGST with the SGST name for both the grid and the FAccounts column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FCols.SGST.ToString(),
            };
        }
    }
    public struct FinIGSTRate
    {
        public TransColumnPropertiesData colData;
        public FinIGSTRate(int position, string address)
        {
            // Same layout as the other rate columns, mapped to FTableColumns.IGSTRate.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.IGSTRate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    public struct FinIGST
    {
        public TransColumnPropertiesData colData;
        public FinIGST(int position, string address)
        {
            // Mirrors FinCGST with the IGST name for both the grid and the FAccounts column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FCols.IGST.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden, read-only Net amount saved to FAccounts.Net, with the same width and flags as the
    /// GST amount columns.
    /// </summary>
    public struct FinNet
    {
        public TransColumnPropertiesData colData;
        public FinNet(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FCols.Net.ToString(),
            };
        }
    }
    /// <summary>
    /// Header amount saved to FinTransactionMasters.HAmount, shown in bold and read-only. It does
    /// not set IsHidden, unlike the GST and Net amount columns.
    /// </summary>
    public struct FinHAmount
    {
        public TransColumnPropertiesData colData;
        public FinHAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HAmount.ToString(),
                Caption = "Amount",
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FinTransactionMasters.ToString(),
                TableColumnName = FTableColumns.HAmount.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsReadOnly = true,
            };
        }
    }


    /*Instruments*/
    public struct FinInstrumentType
    {
        /// <summary>
        /// Instrument type picked from the CCTransactionTypeMaster group and saved to
        /// FAccounts.InstrumentType. The caller sets visibility, and the column stays editable.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FinInstrumentType(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentType.ToString(),
                Caption = "Instrument Type",
                DataType = FDataTypes.General.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.CCTransactionTypeMaster)
                },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentType.ToString(),
                Position = position,
                IsHidden = ishidden,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Editable Text column saved to FAccounts.InstrumentNo. The four Fin instrument columns share
    /// width 150 and a caller-set IsHidden.
    /// </summary>
    public struct FinInstrumentNo
    {
        public TransColumnPropertiesData colData;
        public FinInstrumentNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentNo.ToString(),
                Caption = "Instrument No",
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentNo.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Date-typed column saved to FAccounts.InstrumentDate and editable.
    /// </summary>
    public struct FinInstrumentDate
    {
        public TransColumnPropertiesData colData;
        public FinInstrumentDate(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentDate.ToString(),
                Caption = "Instrument Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDate.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Free-text instrument details saved to FAccounts.InstrumentDetails.
    /// </summary>
    public struct FinInstrumentDetails
    {
        public TransColumnPropertiesData colData;
        public FinInstrumentDetails(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentDetails.ToString(),
                Caption = "Instrument Details",
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDetails.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }

    /// <summary>
    /// Read-only form of FinInstrumentType. It has the same ColumnName and master group, but
    /// DataType Id instead of General and no table mapping.
    /// </summary>
    public struct BRSInstrumentType
    {
        public TransColumnPropertiesData colData;
        public BRSInstrumentType(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentType.ToString(),
                Caption = "Instrument Type",
                DataType = FDataTypes.Id.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.CCTransactionTypeMaster)
                },
                IsReadOnly = true,
                Position = position,
                IsHidden = ishidden,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Read-only counterpart of FinInstrumentNo under the same ColumnName, with no table mapping.
    /// </summary>
    public struct BRSInstrumentNo
    {
        public TransColumnPropertiesData colData;
        public BRSInstrumentNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentNo.ToString(),
                Caption = "Instrument No",
                DataType = FDataTypes.Text.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Read-only counterpart of FinInstrumentDate under the same ColumnName, with no table mapping.
    /// </summary>
    public struct BRSInstrumentDate
    {
        public TransColumnPropertiesData colData;
        public BRSInstrumentDate(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentDate.ToString(),
                Caption = "Instrument Date",
                DataType = FDataTypes.Date.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Read-only Date column under the plain Date name, with no table mapping; no other struct in
    /// this file uses FCols.Date.
    /// </summary>
    public struct BRSDate
    {
        public TransColumnPropertiesData colData;
        public BRSDate(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Date.ToString(),
                Caption = "Date",
                DataType = FDataTypes.Date.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /// <summary>
    /// Read-only counterpart of FinInstrumentDetails under the same ColumnName, with no table
    /// mapping.
    /// </summary>
    public struct BRSInstrumentDetails
    {
        public TransColumnPropertiesData colData;
        public BRSInstrumentDetails(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.InstrumentDetails.ToString(),
                Caption = "Instrument Details",
                DataType = FDataTypes.Text.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    /*Instruments Ends*/


    public struct FinNarration
    {
        /// <summary>
        /// Line narration uses the grid name LineNarration but saves to FAccounts.Narration. It is
        /// editable and sets no caption.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FinNarration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LineNarration.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.Narration.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Hidden Bool column for the zero-balance option, with no table mapping.
    /// </summary>
    public struct FInShowZeroBalAcc
    {
        public TransColumnPropertiesData colData;
        public FInShowZeroBalAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.ShowZeroBalAcc.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "Show Zero Bal A/C",
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Button column captioned Fill. IsHidden is not set here, whereas FinAdd sets it to true.
    /// </summary>
    public struct FInBtnFill
    {
        public TransColumnPropertiesData colData;
        public FInBtnFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BtnFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width = 100,               
            };
        }
    }

    /***** ExchangeFluctuationVoucher *****/
    public struct FInBalancePerExRate
    {
        /// <summary>
        /// Read-only Rate column with no table mapping; its width of 250 matches
        /// FInExchangeFluctuation.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FInBalancePerExRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.BalancePerExRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Caption = "Balance Per Exchange Rate",
                Position = position,
                Address = address,
                Width = 250,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Saved to FProducts under the Net column; read-only, so the value is expected to be
    /// filled by code rather than typed.
    /// </summary>
    public struct FInExchangeFluctuation
    {
        public TransColumnPropertiesData colData;
        public FInExchangeFluctuation(int position, string address)
        {
            // The grid name ExchangeFluctuation differs from the stored column Net, so a lookup by
            // grid name and a lookup by table column use different keys.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.ExchangeFluctuation.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Net.ToString(),
                Caption = "Exchange Fluctuation",
                Position = position,
                Address = address,
                Width = 250,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Hidden Button column captioned Add.
    /// </summary>
    public struct FinAdd
    {
        public TransColumnPropertiesData colData;
        public FinAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// ColumnName is AccountId, under which the Fill and the Add write the account and the
    /// currency ledger reads it, while the saved column is ProductId, so the grid column and the
    /// stored field differ by name.
    /// </summary>
    public struct FinExFluAccount
    {
        public TransColumnPropertiesData colData;
        public FinExFluAccount(int position, string address)
        {
            // ColumnName here comes from FTableColumns rather than FCols or FinColNames. A Combo
            // that is read-only, so the grid does not take typed input for it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FTableColumns.AccountId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.ProductId.ToString(),
                Caption = "Account",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden and read-only; the contra account id is saved to the FProducts column named by
    /// the literal "RackId", not an enum member.
    /// </summary>
    public struct FinExFluContraAccount
    {
        public TransColumnPropertiesData colData;
        public FinExFluContraAccount(int position, string address)
        {
            // Hidden, read-only Combo. Its grid name ContraAccountId is shared with
            // FinBookExContraAccount, which saves to FHeader.ContraAccId instead.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ContraAccountId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = "RackId",
                Caption = "Contra A/C",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Transaction currency picker whose MstTypeGroup Id is MstTypeId.CountryMaster converted to
    /// Int64, rather than a MstTypeGroups member. It is editable and has no table mapping.
    /// </summary>
    public struct FICurrency
    {
        public TransColumnPropertiesData colData;
        public FICurrency(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CurrencyId.ToString(),
                DataType = FDataTypes.General.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.CountryMaster) },
                Caption = "Trans Currency",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Read-only Id column under the same CurrencyId grid name as FICurrency, with no master group
    /// and no table mapping.
    /// </summary>
    public struct BCurrency
    {
        public TransColumnPropertiesData colData;
        public BCurrency(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CurrencyId.ToString(),
                DataType = FDataTypes.Id.ToString(),
                Caption = "Currency",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
            };
        }
    }
    /***** ExchangeFluctuationVoucher Ends *****/



    /***** Books Exchange *****/
    public struct FinBookExAccount
    {
        /// <summary>
        /// Account or group picker restricted to the AccountsFilter group; width 280 and no table
        /// mapping.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FinBookExAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.AccountId.ToString(),
                DataType = FDataTypes.GeneralGroup.ToString(),
                Caption = "Account/Group",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.AccountsFilter) },
                Position = position,
                Address = address,
                Width = 280,
            };
        }
    }

    /// <summary>
    /// Unmapped DebitInCC column with a caller-controlled read-only state; FinBXFDebitInCC adds the
    /// FProducts.AV mapping to the same name.
    /// </summary>
    public struct FinDebitInCC
    {
        public TransColumnPropertiesData colData;
        public FinDebitInCC(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.DebitInCC.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Debit In CC",
                Width = 100,
                IsReadOnly = isReadonly,
            };
        }
    }
    /// <summary>
    /// Unmapped CreditInCC column; FinBXFCreditInCC saves the same grid name to FProducts.CGST.
    /// </summary>
    public struct FinCreditInCC
    {
        public TransColumnPropertiesData colData;
        public FinCreditInCC(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.CreditInCC.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Credit In CC",
                Width = 100,
                IsReadOnly = isreadonly,
            };
        }
    }

    /// <summary>
    /// Stored in FProducts under the IGST column, next to the CGST and AV mappings used
    /// by the CC debit and credit columns.
    /// </summary>
    public struct FinBalanceInCC
    {
        public TransColumnPropertiesData colData;
        public FinBalanceInCC(int position, string address)
        {
            // Always read-only, unlike the CC debit and credit columns, whose read-only state the
            // caller picks.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.BalanceInCC.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.IGST.ToString(),
                Position = position,
                Address = address,
                Caption = "Balance In CC",
                Width = 100,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Required; saved to FHeader under ContraAccId, with the account picker restricted to
    /// the AccountsFilter group.
    /// </summary>
    public struct FinBookExContraAccount
    {
        public TransColumnPropertiesData colData;
        public FinBookExContraAccount(int position, string address)
        {
            // EditCatogery is None while IsRequired is true. The grid name ContraAccountId also
            // appears in FinExFluContraAccount with a different storage target, so the two should
            // not share a grid.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ContraAccountId.ToString(),
                DataType = FDataTypes.GeneralGroup.ToString(),
                Caption = "Ex Flu A/c",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.AccountsFilter) },
                Position = position,
                Address = address,
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.ContraAccId.ToString(),
                Width = 150,
                IsRequired = true,
                EditCatogery = EditCatogery.None.ToString(),
            };
        }
    }
    /***** Books Exchange Ends *****/
}
