/*
 * Defines small structs that each build one TransColumnPropertiesData column description in their
 * constructor and expose it through colData. They cover finance account, charges account, contra
 * account, account type id and round-off type columns. Callers construct a struct with a position
 * and address and read colData. FinBodyAccount builds on FinBAccount and changes a few properties,
 * and the second BRSContraAccount constructor builds on the first. Columns that set TableName and
 * TableColumnName map to a table column for saving; BRSContraAccount and FinBodyAccountTypeId set
 * neither.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Hidden account column (a master) saved as AccountId in FAccounts; the caller picks the master
    /// type group through typeId.
    /// </summary>
    public struct FinBAccount
    {
        /// <summary>
        /// The built column description, which callers read through .colData.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FinBAccount(int position, string address, bool readOnly, string caption, int typeId)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.BAccountId.ToString(),
                DataType = FDataTypes.ComboBoxEditable.ToString(),
                Caption = caption,
                IsReadOnly = readOnly,
                IsHidden = true,
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }

    }

    /// <summary>
    /// Charges column limited to the LedgerForming master type group and saved to
    /// FAccounts.ChargesAccountId; the caller decides whether it is hidden.
    /// </summary>
    public struct FinBChargesAccount
    {
        public TransColumnPropertiesData colData;
        public FinBChargesAccount(int position, string address, bool ishiddedn)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.ChargesAccountId.ToString(),
                DataType = FDataTypes.ComboBoxEditable.ToString(),
                Caption = "Charges A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.LedgerForming)},
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.ChargesAccountId.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishiddedn,
                EditCatogery=EditCatogery.Others.ToString()
            };
        }
    }

    /// <summary>
    /// Required, editable contra account column limited to BAccounts masters and saved to
    /// FAccounts.ContraAccountId.
    /// </summary>
    public struct FinBContraAccount
    {
        public TransColumnPropertiesData colData;
        public FinBContraAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.ContraAccountId.ToString(),
                DataType = FDataTypes.ComboBoxEditable.ToString(),
                Caption = "Contra Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BAccounts) },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.ContraAccountId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                EditCatogery=EditCatogery.Others.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only Int column for the contra account with no table mapping, unlike FinBContraAccount;
    /// the caller decides whether it is required.
    /// </summary>
    public struct BRSContraAccount
    {
        public TransColumnPropertiesData colData;
        public BRSContraAccount(int position, string address,bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.ContraAccountId.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Contra Account",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BAccounts) },                
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsRequired=isRequired,
                EditCatogery=EditCatogery.Others.ToString()
            };
        }
        public BRSContraAccount(int position, string address, bool isRequired, string caption)
            : this(position, address, isRequired)
        {
            // Runs after the chained constructor, so the given caption replaces "Contra Account".
            colData.Caption = caption;
        }
    }

  
    /// <summary>
    /// Visible, required body account column. It starts from FinBAccount with the BAccounts group,
    /// caption Account and read-only false, then turns IsHidden off and IsRequired on. The DataType
    /// assignment sets the same value FinBAccount already set.
    /// </summary>
    public struct FinBodyAccount
    {
        public TransColumnPropertiesData colData;
        public FinBodyAccount(int position, string address)
        {
            colData = new FinBAccount(position, address, false, "Account", Convert.ToInt32(
                MstTypeGroups.BAccounts)
                ).colData;
            colData.IsRequired = true;
            colData.DataType = FDataTypes.ComboBoxEditable.ToString();
            colData.IsHidden = false;
        }
    }

    /// <summary>
    /// Hidden, read-only VarChar column with no table mapping.
    /// </summary>
    public struct FinBodyAccountTypeId
    {
        public TransColumnPropertiesData colData;
        public FinBodyAccountTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FinColNames.BAccTypeId.ToString(),
                Caption = "Acc TypeId",
                DataType = FDataTypes.VarChar.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Others.ToString(),
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }
    
    public struct FInRoundoffType
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Round-off type combo box limited to the RoundoffType group and saved to
        /// FI_Trans_h5info.RoundOffType. The initializer already sets IsHidden, so the column stays
        /// hidden whatever the version check returns.
        /// </summary>
        public FInRoundoffType(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.RoundoffType.ToString(),
                Caption = "Roundoff Type",
                DataType = FDataTypes.ComboBox.ToString(),
               TableName = CalroVio.Enums.FTables.FI_Trans_h5info.ToString(),
                TableColumnName = CalroVio.Enums.FTableColumns.RoundOffType.ToString(),

               MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.RoundoffType) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Others.ToString(),

                IsHidden=true
            };
            FVersionHelper ver = new FVersionHelper();
            if (ver.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }
}
