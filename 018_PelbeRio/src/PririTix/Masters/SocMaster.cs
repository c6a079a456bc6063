/*
 * Describes the deposit grid columns as structs, each of whose constructors builds one
 * TransColumnPropertiesData from a caller-given position and address. The Soc-prefixed structs are
 * entry columns. Many of them are required, and the account ones look up masters through a MstType
 * whose Id is the numeric value of a group enum. The B-prefixed structs are read-only display
 * columns under separate names, one of them hidden. Save, Clear and Update are button columns.
 * Some constructors use object initializers and others assign property by property; both set the
 * same properties on a fresh object.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;

namespace PririTix.Masters
{
    #region Deposits
    /// <summary>
    /// Required Int64 lookup column whose MstTypeGroup carries the Products group, with Id taken
    /// from the enum's numeric value and Name from its text.
    /// </summary>
    public struct SocDepositAccId
    {
        /// <summary>
        /// Built only in the constructor; this field is the sole thing each struct exposes.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SocDepositAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositAccId.ToString(),
                DataType = FDataTypes.Int64.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.Products), Name = MstTypeGroups.Products.ToString() },
                IsRequired = true,
                Caption = "Deposit Account",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }
    /// <summary>
    /// Same lookup shape as the deposit account column, written to ChargesAccId, 190 wide.
    /// </summary>
    public struct SocChargesAccId
    {
        public TransColumnPropertiesData colData;
        public SocChargesAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.ChargesAccId.ToString();
            colData.DataType = FDataTypes.Int64.ToString();
            colData.MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.Products), Name = MstTypeGroups.Products.ToString() };
            colData.IsRequired = true;
            colData.Caption = "Charges Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Required Double column, so the charge percentage can hold fractions such as 1.5.
    /// </summary>
    public struct SocChargesPercentage
    {
        public TransColumnPropertiesData colData;
        public SocChargesPercentage(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.ChargesPer.ToString();
            colData.DataType = FDataTypes.Double.ToString();
            colData.Caption = "Charges %";
            colData.IsRequired = true;           
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Writes the same ChargesAccId column as SocChargesAccId, but its MstType sets only an Id and
    /// leaves Name unset.
    /// </summary>
    public struct BSocSocChargesAcc
    {
        public TransColumnPropertiesData colData;
        public BSocSocChargesAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.ChargesAccId.ToString();
            colData.DataType = FDataTypes.Int64.ToString();
            colData.MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.Products) };
            colData.Caption = "Charges Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
            colData.IsRequired = true;
        }
    }
    /// <summary>
    /// Required Double ChargesPer column like SocChargesPercentage, but with no Width set.
    /// </summary>
    public struct BSocSocChargesPer
    {
        public TransColumnPropertiesData colData;
        public BSocSocChargesPer(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.ChargesPer.ToString();
            colData.DataType = FDataTypes.Double.ToString();
            colData.Caption = "Charges %";
            colData.Position = position;
            colData.Address = address;
            colData.IsRequired = true;
        }
    }
    /// <summary>
    /// Required String series column, 190 wide.
    /// </summary>
    public struct SocDepositSeries
    {
        public TransColumnPropertiesData colData;
        public SocDepositSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositSeries.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Series",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Required Int32 start number for the deposit series.
    /// </summary>
    public struct SocDepositStartNo
    {
        public TransColumnPropertiesData colData;
        public SocDepositStartNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositStartNo.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Caption = "Start No",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// ComboBox column whose choices come from the Soc_DepositTypes group; it must be filled for
    /// entry.
    /// </summary>
    public struct SocDepositType
    {
        public TransColumnPropertiesData colData;
        public SocDepositType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                IsRequired = true,
                Caption = "Deposit Type",
                MstTypeGroup = new MstType() { Id = System.Convert.ToInt64(MstTypeGroups.Soc_DepositTypes) },
                Position = position,
                Address = address,
                Width = 190,
            };
        }
    }

    /// <summary>
    /// Required Int64 column whose MstType Id comes from MstTypeId.InterestTypes, not from the
    /// MstTypeGroups enum that the other lookups here use.
    /// </summary>
    public struct SocDepositInterestType
    {
        public TransColumnPropertiesData colData;
        public SocDepositInterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.DepoIntrestTypeId.ToString();
            colData.DataType = FDataTypes.Int64.ToString();
            colData.MstTypeGroup = new MstType() { Id = System.Convert.ToInt64(MstTypeId.InterestTypes) };
            colData.Caption = "Interest Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
            colData.IsRequired = true;
        }
    }

    /// <summary>
    /// Int64 lookup on the InterestMethod group; it sets no IsRequired, unlike most entry columns.
    /// </summary>
    public struct SocDepositInterestMethod
    {
        public TransColumnPropertiesData colData;
        public SocDepositInterestMethod(int position, string address)
        {
            colData = new TransColumnPropertiesData();

            colData.ColumnName = SocERPCols.InterestMethodId.ToString();
            colData.DataType = FDataTypes.Int64.ToString();
            colData.Caption = "Interest Method";
            colData.MstTypeGroup = new MstType() { Id = System.Convert.ToInt64(MstTypeGroups.InterestMethod) };
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }

    /// <summary>
    /// Optional Products lookup for the payable account.
    /// </summary>
    public struct SocDepositPayableAcc
    {
        public TransColumnPropertiesData colData;
        public SocDepositPayableAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.PayableAccId.ToString(),
                DataType = FDataTypes.Int64.ToString(),
                MstTypeGroup = new MstType() { Id = System.Convert.ToInt64(MstTypeGroups.Products) },
                Caption = "Payable A/C",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Editable, optional Bool column for the after-maturity flag.
    /// </summary>
    public struct SocDepositAfterMaturity
    {
        public TransColumnPropertiesData colData;
        public SocDepositAfterMaturity(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.AfterMaturity.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Caption = "After Maturity",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Required Products lookup, written to DepositInterestAccId and carrying the group's Name as
    /// well as its Id.
    /// </summary>
    public struct SocDepositInterestAccId
    {
        public TransColumnPropertiesData colData;
        public SocDepositInterestAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositInterestAccId.ToString(),
                DataType = FDataTypes.Int64.ToString(),
                Caption = "Interest Account",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.Products), Name = MstTypeGroups.Products.ToString() },
                Position = position,
                Address = address,
                Width = 190,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Hidden read-only String column under BDepositAccId; the visible text goes to BDepositAccount
    /// below, and both are captioned Deposit Account.
    /// </summary>
    public struct BSocDepositAccId
    {
        public TransColumnPropertiesData colData;
        public BSocDepositAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BDepositAccId.ToString(),
                DataType = FDataTypes.String.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Caption = "Deposit Account",
                Position = position,
                Address = address,
                Width = 190
            };
        }
    }

    /// <summary>
    /// Visible read-only String account column at width 190.
    /// </summary>
    public struct BSocDepositAcc
    {
        public TransColumnPropertiesData colData;
        public BSocDepositAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BDepositAccount.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Deposit Account";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 190;
        }
    }
    /// <summary>
    /// Read-only series column under DSeries, a name distinct from the entry column's
    /// DepositSeries.
    /// </summary>
    public struct BSocDepositSeries
    {
        public TransColumnPropertiesData colData;
        public BSocDepositSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DSeries.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Series",
                Position = position,
                IsReadOnly = true,
                Address = address,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Read-only Int32 start number under DStartNo, 50 wide.
    /// </summary>
    public struct BSocDepositStartNo
    {
        public TransColumnPropertiesData colData;
        public BSocDepositStartNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DStartNo.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Caption = "Start No",
                Position = position,
                IsReadOnly = true,
                Address = address,
                Width = 50
            };
        }
    }

    /// <summary>
    /// Read-only String deposit type column, 180 wide.
    /// </summary>
    public struct BSocDepositType
    {
        public TransColumnPropertiesData colData;
        public BSocDepositType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BDepositType.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.IsReadOnly = true;
            colData.Caption = "Deposit Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 180;
        }
    }

    /// <summary>
    /// Read-only interest type text under BIntrestType at width 110.
    /// </summary>
    public struct BSocDepositInterestType
    {
        public TransColumnPropertiesData colData;
        public BSocDepositInterestType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BIntrestType.ToString(),
                DataType = FDataTypes.String.ToString(),
                IsReadOnly = true,
                Caption = "Interest Type",
                Position = position,
                Address = address,
                Width = 110
            };
        }
    }

    /// <summary>
    /// Read-only String interest method column at width 100.
    /// </summary>
    public struct BSocDepositInterestMethod
    {
        public TransColumnPropertiesData colData;
        public BSocDepositInterestMethod(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BInterestMethod.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.Caption = "Interest Method";
            colData.IsReadOnly = true;
            colData.Position = position;
            colData.Address = address;
            colData.Width = 100;
        }
    }

    /// <summary>
    /// Read-only payable account text under BPayableAccId at width 120.
    /// </summary>
    public struct BSocDepositPayableAC
    {
        public TransColumnPropertiesData colData;
        public BSocDepositPayableAC(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BPayableAccId.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.Caption = "Payable A/c";
            colData.IsReadOnly = true;
            colData.Position = position;
            colData.Address = address;
            colData.Width = 120;
        }
    }

    /// <summary>
    /// Read-only Int32 column, whereas the entry column SocDepositAfterMaturity is Bool.
    /// </summary>
    public struct BSocDepositAfterMaturity
    {
        public TransColumnPropertiesData colData;
        public BSocDepositAfterMaturity(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.BAfterMaturity.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                IsReadOnly = true,
                Caption = "After Maturity",
                Position = position,
                Address = address,
                Width = 90
            };
        }
    }

    /// <summary>
    /// Read-only interest account text under BInterest, 180 wide.
    /// </summary>
    public struct BSocDepositInterestAcc
    {
        public TransColumnPropertiesData colData;
        public BSocDepositInterestAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.BInterest.ToString();
            colData.DataType = FDataTypes.String.ToString();
            colData.Caption = "Interest Account";
            colData.IsReadOnly = true;
            colData.Position = position;
            colData.Address = address;
            colData.Width = 180;
        }
    }

    /// <summary>
    /// Save, Clear and Update are button columns of width 75; none of them sets read-only or
    /// required.
    /// </summary>
    public struct SocDepositSave
    {
        public TransColumnPropertiesData colData;
        public SocDepositSave(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.DepositSave.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Save";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 75;
        }
    }

    /// <summary>
    /// Clear button column under DepositClear, built with an initializer.
    /// </summary>
    public struct SocDepositClear
    {
        public TransColumnPropertiesData colData;
        public SocDepositClear(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = SocERPCols.DepositClear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Clear",
                Position = position,
                Address = address,
                Width = 75
            };
        }
    }

    /// <summary>
    /// Update button column under DepositUpdate.
    /// </summary>
    public struct SocDepositUpdate
    {
        public TransColumnPropertiesData colData;
        public SocDepositUpdate(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = SocERPCols.DepositUpdate.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Update";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 75;
        }
    }
    #endregion
}
