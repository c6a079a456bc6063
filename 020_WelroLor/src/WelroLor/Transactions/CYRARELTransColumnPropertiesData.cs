using System;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Structure To Add Column Qty To Transactions
    /// </summary>
    public struct CYRARELPhysicalQty
    {
        /// <summary>
        /// colData is a public field on a struct. A default-constructed instance, such as
        /// default(CYRARELPhysicalQty) or an array element, leaves it null, so only use instances built
        /// through this constructor. Copying the struct copies the reference, not the settings
        /// object.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The position and address are passed through unchanged. This editable entry is the Qty
        /// column that the formula in CYRARELDiffQty reads. Its value is stored in the Qty column of
        /// FI_Trans_CYRAREL_Products.
        /// </summary>
        public CYRARELPhysicalQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                Caption = "Physical Qty",
                Width = Columns.x100.Dbl(),
                EditCatogery = EditCatogery.First.ToString()
            };
        }
    }

    /// <summary>
    /// Structure To Add Column SystemQty To Transactions
    /// </summary>
    public struct CYRARELSystemQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The system quantity is stored in the SystemQty column of FI_Trans_StockAudit, the table
        /// the accounting stock audit keeps it in too.
        /// </summary>
        public CYRARELSystemQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SystemQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FI_Trans_StockAudit.ToString(),
                TableColumnName = CYRARELColNames.SystemQty.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "System Qty",
                Width = Columns.x100.Dbl(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column SystemQty To Transactions without a table binding
    /// </summary>
    public struct CYRARELWinSystemQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This has the same column name and caption as CYRARELSystemQty but no table binding. Its
        /// value is shown and used only inside the grid and is not written to a table. Use one of
        /// the two per grid, not both, because both use the SystemQty column name.
        /// </summary>
        public CYRARELWinSystemQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SystemQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "System Qty",
                Width = Columns.x100.Dbl(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column DiffQty To Transactions
    /// </summary>
    public struct CYRARELDiffQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The value is computed as Qty minus SystemQty, so it depends on both columns being
        /// present under those names. For example, a physical count of 12 against a system quantity
        /// of 10 gives 2. A count of 7 against 10 gives -3. The result is stored in the DiffQty
        /// column of FI_Trans_StockAudit.
        /// </summary>
        public CYRARELDiffQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DiffQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Qty",
                Width = Columns.x100.Dbl(),
                FormulaNew = "Qty-SystemQty",
                IsReadOnly = true,
                TableName = FTables.FI_Trans_StockAudit.ToString(),
                TableColumnName = CYRARELColNames.DiffQty.ToString(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELDiffAdd To Transactions
    /// </summary>
    public struct CYRARELDiffAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The value is stored in the OpOrgQty column of FI_Trans_FI2. No formula is set here, so
        /// the value must be filled in from outside the grid definition.
        /// </summary>
        public CYRARELDiffAdd(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DiffAdd.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Add",
                Width = Columns.x100.Dbl(),
                IsReadOnly = true,
                TableName = FTables.FI_Trans_FI2.ToString(),
                TableColumnName = FTableColumns.OpOrgQty.ToString(),

            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELDiffLess To Transactions
    /// </summary>
    public struct CYRARELDiffLess
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The value is stored in the InvBillQty column of FI_Trans_FI2. Like DiffAdd, it has no
        /// formula and is read-only, so only code can set it.
        /// </summary>
        public CYRARELDiffLess(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DiffLess.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Diff Less",
                Width = Columns.x100.Dbl(),
                IsReadOnly = true,
                TableName = FTables.FI_Trans_FI2.ToString(),
                TableColumnName = FTableColumns.InvBillQty.ToString(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELPlanningData To Transactions
    /// </summary>
    public struct CYRARELPlaningData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a required master lookup. It is stored as CHARGE_ID on the FI_Trans_FCL_HDR
        /// header table rather than on the line table. No width is set, so the grid default
        /// applies.
        /// </summary>
        public CYRARELPlaningData(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PlaningData.ToString(),
                Caption = "PlaningData",
                DataType = FDataTypes.Combo.ToString(),
                TableName = FTables.FI_Trans_FCL_HDR.ToString(),
                TableColumnName = FTableColumns.CHARGE_ID.ToString(),
                IsRequired = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELGetPlanningData To Transactions
    /// </summary>
    public struct CYRARELGetPlanningDataData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name is the literal "GetData" rather than an enum value. Any code that looks
        /// this column up must use that exact text.
        /// </summary>
        public CYRARELGetPlanningDataData(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "GetData",
                DataType = FDataTypes.Button.ToString(),
                Caption = "Get Data",
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl()
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELPhyQtyFill To Transactions
    /// </summary>
    public struct CYRARELPhQtyFillData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This button column has no table binding.
        /// </summary>
        public CYRARELPhQtyFillData(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PhyQtyFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Physical Qty Fill",
                Position = position,
                Address = address,
                Width = Columns.x130.Dbl()
            };
        }
    }

    /// <summary>
    /// Structure To Add Column HPhysicalQty To Transactions
    /// </summary>
    public struct RGFHPhQtyData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caption is the same "Physical Qty" as CYRARELPhysicalQty, but the column name is
        /// different and there is no table binding. Users see two columns with the same heading if
        /// both are added.
        /// </summary>
        public RGFHPhQtyData(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HPhysicalQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Physical Qty",
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl()
            };
        }
    }

    /// <summary>
    /// Structure To Add Column RGFSAEBarcodes To Transactions
    /// </summary>
    public struct RGFSAEBarcodes
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name and the stored column are both TagNo. It is held as a long and is
        /// read-only, so barcodes here are filled in by code, not typed.
        /// </summary>
        public RGFSAEBarcodes(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.TagNo.ToString(),
                DataType = FDataTypes.Long.ToString(),
                TableName = FTables.FI_Trans_FI2.ToString(),
                TableColumnName = FCols.TagNo.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x150.Dbl(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Structure To Add Column RGFrf To Transactions
    /// </summary> 
    public struct RGFRF
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden refund flag is bound to the RF column of the sales header table. Every line
        /// shares the header value, unlike the line-level columns. The red, bold styling only shows
        /// if the column is made visible.
        /// </summary>
        public RGFRF(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RF.ToString(),
                DataType = FDataTypes.Int.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.RF.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Refund",
                EditCatogery = EditCatogery.Common.ToString(),
                Foreground = System.Windows.Media.Colors.DarkRed.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELFocusOnQtyForStatic To Transactions
    /// </summary> 
    public struct CYRARELFocusOnQtyForStatic
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden integer flag with no table binding. It exists only to steer behaviour
        /// while scanning, and its value is not saved with the transaction.
        /// </summary>
        public CYRARELFocusOnQtyForStatic(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FOQFSP.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Focus On Qty For Static Barcode Products",
                Foreground = System.Windows.Media.Colors.DarkBlue.ToString(),
                FontWeight = "Bold",
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELDoNotAppendQty To Transactions
    /// </summary>
    public struct CYRARELDoNotAppendQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden integer flag with no table binding, read while scanning. Its value is
        /// not saved.
        /// </summary>
        public CYRARELDoNotAppendQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DNAQWS.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "DoNot Append Qty While Scanning",
                Foreground = System.Windows.Media.Colors.DarkGreen.ToString(),
                FontWeight = "Bold",
            };
        }
    }


    /// <summary>
    /// Structure To Add Column CYRARELIneligibleITC To Transactions
    /// </summary>
    public struct CYRARELIneligibleITC
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is hidden but bound to its own table, FI_Trans_FIneligibleITC. Unlike the scanning
        /// flags, its value is saved.
        /// </summary>
        public CYRARELIneligibleITC(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.IneligibleITC.ToString(),
                DataType = FDataTypes.Int.ToString(),
                TableName = CYRARELTables.FI_Trans_FIneligibleITC.ToString(),
                TableColumnName = CYRARELTableColumns.IneligibleITC.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "Ineligible ITC",
                ToolTip = "Ineligible ITC",
            };
        }
    }

    /// <summary>
    /// Structure To Add Column DisableSystemGenerationBarcode To Transactions
    /// </summary>
    public struct DisableSystemGenerationBarcode
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden integer flag has no table binding. The width is only used if the column is
        /// later made visible.
        /// </summary>
        public DisableSystemGenerationBarcode(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.DisableSystemBarcode.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = Columns.x200.Dbl(),
                Caption = "Disable System Barcode",
                ToolTip = "Disable System Generation Barcode"
            };
        }
    }

    /// <summary>
    /// Structure To Add Column RGFPRateForAS To Transactions
    /// </summary>
    public struct RGFPRateForAS
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This has no table binding. IsReadOnly is set to false explicitly, so the rate can be
        /// typed in.
        /// </summary>
        public RGFPRateForAS(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = Columns.x120.Dbl(),
                IsReadOnly = false,
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELSalesMan To Transactions
    /// </summary>
    public struct RGFHSalesManId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a visible master lookup limited to the AccMasters type group. It has no table
        /// binding, so the selection lives only in the grid unless code copies it elsewhere.
        /// </summary>
        public RGFHSalesManId(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SalesMan.ToString(),
                Caption = "Salesman",
                DataType = FDataTypes.Master.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.AccMasters)
                },
                Position = position,
                Address = address,
                Width = Columns.x190.Dbl()
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELExecutive To Transactions
    /// </summary>
    public struct CYRARELExecutive
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden, popup-only lookup limited to the Employee type group. It is bound to
        /// ExecutiveId in FHeader. The Version value marks the Starter level.
        /// </summary>
        public CYRARELExecutive(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Executive.ToString(),
                Caption = "Executive",
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Executives)
                },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.ExecutiveId.ToString(),
                Version = Convert.ToInt32(FVersion.Starter),
                Position = position,
                Address = address,
                IsHidden = true,
                IsPopupColumn = true
            };
        }

    }

    public struct FBarcodeDetails
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden button opens the PostDesc other-tab through OtherTabId.
        /// </summary>
        public FBarcodeDetails(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BarcodeDetails.ToString(),
                Caption = "Barcode Details",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x150.Dbl(),
                OtherTabId = Convert.ToInt32(FOtherTabs.PostDesc),
                IsHidden = true
            };
        }
    }

    #region Branch Wise Rate

    /// <summary>
    /// Structure To Add Branch Wise Rates To Transactions
    /// </summary>
    public struct FBranchWiseRates
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This button opens the BranchWiseRates other-tab. Unlike the barcode-details column, it
        /// is visible.
        /// </summary>
        public FBranchWiseRates(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BranchWiseRates.ToString(),
                Caption = "Branch Wise Rates",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x150.Dbl(),
                OtherTabId = Convert.ToInt32(FOtherTabs.BranchWiseRates),
            };
        }
    }
    #endregion

    #region For SAE Opening
    /// <summary>
    /// Structure To Add Column Add/Change To Transactions
    /// </summary>
    public struct FBarcodesChange
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden button with no table binding, used in opening entry to choose between
        /// adding and changing barcodes.
        /// </summary>
        public FBarcodesChange(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AddOrChange.ToString(),
                Caption = "Add/Change",
                DataType = FDataTypes.Button.ToString(),
                IsHidden = true,
                Position = position,
                Address = address,
                Width = Columns.x150.Dbl(),
            };
        }
    }
    #endregion

    #region Cheque Set Off
    public struct CYRARELLinkedVoucherNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The linked set-off columns are all hidden and read-only and are bound to
        /// FLinkedDataSetoff. They are filled by code when a line is linked, never by the user.
        /// </summary>
        public CYRARELLinkedVoucherNo(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.TransId.ToString(),
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELTableColumns.LinkedTransId.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    public struct CYRARELLinkedRNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The linked row number is held as a double and stored in LinkedRNo.
        /// </summary>
        public CYRARELLinkedRNo(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Double.ToString(),
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELTableColumns.LinkedRNo.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    public struct CYRARELLinkedQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The linked quantity is stored in the PendingSetoffValue column, not in a column named
        /// LinkedQty.
        /// </summary>
        public CYRARELLinkedQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LinkedQty.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.Decimal.ToString(),
                TableName = CYRARELTables.FLinkedDataSetoff.ToString(),
                TableColumnName = CYRARELTableColumns.PendingSetoffValue.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }

    public struct CYRARELSelect
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is an integer selection marker with no table binding, so selections are not saved.
        /// </summary>
        public CYRARELSelect(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Select.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                Caption = "Select"
            };
        }
    }
    #endregion

    #region Direct Other Rate

    /// <summary>
    /// Structure To Add Column CYRARELDiscRate To Transactions
    /// </summary>
    public struct CYRARELDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller decides whether the column is visible and editable. No table binding is set,
        /// so the rate is not stored directly.
        /// </summary>
        public CYRARELDiscRate(Int32 position, string address,Boolean isHidden = false, Boolean isReadonly = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.Rate.ToString(),
                IsHidden = isHidden,
                IsReadOnly = isReadonly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
                EditCatogery = EditCatogery.Common.ToString(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELDisc To Transactions 
    /// </summary>
    public struct CYRARELDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The discount amount is stored as RbDiscA in FI_Acc_Transaction, which is the accounts
        /// table, not the line table FI_Trans_CYRAREL_Products.
        /// </summary>
        public CYRARELDisc(Int32 position, string address, Boolean isHidden = false,Boolean isReadonly = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Disc.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                TableName = FTables.FI_Acc_Transaction.ToString(),
                TableColumnName = FTableColumns.RbDiscA.ToString(),
                IsHidden = isHidden,
                IsReadOnly = isReadonly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
                EditCatogery = EditCatogery.Common.ToString(),
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELAllCalculate To Transactions
    /// </summary>
    public struct CYRARELAllCalculate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden button has no table binding.
        /// </summary>
        public CYRARELAllCalculate(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AllCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "All Calculate",
                Width = Columns.x120.Dbl(),
            };
        }
    }

    #endregion

    /// <summary>
    /// Structure To Add Column CYRARELProductBarcode To Transactions
    /// </summary>
    public struct CYRARELProductBarcode
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is required and the caller can hide it. DisableEnterKey is set so that pressing
        /// Enter here does not act like in other cells. There is no table binding, so the barcode
        /// is saved only through other columns.
        /// </summary>
        public CYRARELProductBarcode(Int32 position, string address,Boolean isHiden = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Barcode.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsHidden = isHiden,
                IsRequired = true,
                Width = Columns.x190.Dbl(),
                DisableEnterKey=true
            };
        }
    }

    /// <summary>
    /// Structure To Add Column FIBaseUnit To Transactions
    /// for Unit Details Stored In Here Even Though This Column isReadOnly 
    /// </summary>
    public struct FIBaseUnit
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is hidden and read-only, but it still carries the base unit name as a string for
        /// code to read.
        /// </summary>
        public FIBaseUnit(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BaseUnitname.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Base Unit",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Structure To Add Column CYRARELGetButton To Transactions
    /// </summary>
    public struct CYRARELGetButton
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name comes from UnHoldEnum.Get, which ties it to pulling data from unhold.
        /// </summary>
        public CYRARELGetButton(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }
    }

    #region SetOff Column for pulling Data from UnHold and Bulk Add
    /// <summary>
    /// Structure To Add Column BalQty To Transactions
    /// </summary>
    public struct BalQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name comes from CYRARELGetEnums.ExQty even though the caption is "Bal Qty".
        /// Lookups must use ExQty.
        /// </summary>
        public BalQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELGetEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Bal Qty",
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    #endregion

    /// <summary>
    /// Structure To Add Column RGFHSNTaxSummary To Transactions
    /// </summary>
    public struct RGFHSNTaxSummary
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden boolean opens the HSNSummary other-tab. The background colour only shows if
        /// it is made visible.
        /// </summary>
        public RGFHSNTaxSummary(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HSNTaxSummary.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.HSNSummary),
                Position = position,
                Address = address,
                Caption = "HSN Summary",
                IsHidden = true,
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString()
            };
        }
    }

    #region Work Order Column
    public struct RGFWOPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The work order columns reuse the names Rate, MRP, DiscRate and Disc, but they have no
        /// table binding and no edit category. Do not add them to a grid together with FENLATRORate,
        /// CYRARELDiscRate or CYRARELDisc, because the names would clash.
        /// </summary>
        public RGFWOPRate(Int32 position, string address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Rate.ToString(),
                Caption = "Rate",
                DataType = FDataTypes.Rate.ToString(),
                IsReadOnly = isReadOnly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
            };
        }
    }

    public struct RGFWOPMRP
    {
        public TransColumnPropertiesData colData;
        public RGFWOPMRP(Int32 position, string address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.MRP.ToString(),
                Caption = "MRP",
                DataType = FDataTypes.Amount.ToString(),
                IsReadOnly = isReadOnly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
            };
        }
    }
    public struct RGFWOPDiscRate
    {
        public TransColumnPropertiesData colData;
        public RGFWOPDiscRate(Int32 position, string address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.Rate.ToString(),
                IsReadOnly = isReadOnly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
            };
        }
    }
    public struct RGFWOPDisc
    {
        public TransColumnPropertiesData colData;
        public RGFWOPDisc(Int32 position, string address, Boolean isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Disc.ToString(),
                Caption = "Disc",
                DataType = FDataTypes.Amount.ToString(),
                IsReadOnly = isReadOnly,
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
            };
        }
    }
    #endregion 

    #region FENLATRO

    public struct FENLATROProduct
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Product is required but read-only, so it is set by lookup or code. The product id is
        /// stored as ProductId in FI_Trans_CYRAREL_Products. The lookup is limited to the Products type group.
        /// </summary>
        public FENLATROProduct(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Product.ToString(),
                Caption = "Product",
                DataType = FDataTypes.String.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Products)
                },
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.ProductId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = Columns.x200.Dbl(),
                IsReadOnly=true,
                EditCatogery = EditCatogery.Third.ToString()
            };
        }
    }
    public struct FENLATRODelete
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name "Delete" and the image name are literals. Matching code must use the
        /// same text.
        /// </summary>
        public FENLATRODelete(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "Delete",
                Caption = "Del",
                Width = Columns.x30.Dbl(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                ImageName = "Delete",
                EditCatogery = EditCatogery.Third.ToString()
            };
        }
    }


    public struct FENLATROProductGroup
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden, read-only group name has no table binding.
        /// </summary>
        public FENLATROProductGroup(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ProductGroup.ToString(),
                Caption = "Group",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true
            };
        }
    }
    public struct FENLATROQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is the same Qty column name and storage as CYRARELPhysicalQty, but required and
        /// narrower. Use only one of the two per grid.
        /// </summary>
        public FENLATROQty(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width=Columns.x60.Dbl(),
                EditCatogery = EditCatogery.Third.ToString()

            };
        }
    }
    public struct CYRARELUnitId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The unit lookup is based on the Product column, so a product must be chosen first for
        /// the units to resolve. It is stored as UnitId.
        /// </summary>
        public CYRARELUnitId(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.UnitId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                BaseOnColumnName = FCols.Product.ToString(),
                Caption = "Unit",
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.UnitId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = Columns.x60.Dbl(),
                EditCatogery = EditCatogery.Third.ToString(),
                IsHidden = true
            };
        }
    }
    public struct RGFCF
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden, read-only conversion factor is held as a double and stored as CF. It is
        /// marked required, so it must be filled by code before a row is accepted.
        /// </summary>
        public RGFCF(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CF.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.CF.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = Columns.x60.Dbl(),
                EditCatogery = EditCatogery.Third.ToString(),
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    public struct CYRARELQtyInBU
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden, read-only quantity in the base unit is stored as QtyInBU. It is required,
        /// so code must fill it.
        /// </summary>
        public CYRARELQtyInBU(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.QtyInBU.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.QtyInBU.ToString(),
                Caption = "Qty In BU",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = Columns.x80.Dbl(),
                EditCatogery = EditCatogery.Third.ToString(),
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    public struct FENLATRORateInBU
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This hidden, read-only rate in the base unit is stored as RateInBU. It is required and
        /// filled by code.
        /// </summary>
        public FENLATRORateInBU(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RateInBU.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Caption = "Rate In BU",
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELColNames.RateInBU.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                EditCatogery =  EditCatogery.Common.ToString(),
            };
        }
    }
    public struct FENLATRORate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This overload leaves IsReadOnly at its default. Use the other overload to control
        /// whether the rate can be edited.
        /// </summary>
        public FENLATRORate(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
                IsRequired = true,
                EditCatogery =  EditCatogery.Common.ToString()
            };
        }
        /// <summary>
        /// This is the same as the first overload, but the caller decides whether the rate is
        /// read-only.
        /// </summary>
        public FENLATRORate(Int32 position, string address,Boolean isreadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x100.Dbl(),
                IsReadOnly=isreadonly,
                IsRequired = true,
                EditCatogery =  EditCatogery.Common.ToString()
            };
        }
    }

    public struct CYRARELGross
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Gross is read-only and is stored in the Gross column.
        /// </summary>
        public CYRARELGross(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LnTotal.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width = Columns.x110.Dbl(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.Gross.ToString(),
                IsReadOnly=true,
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }
    public struct RGFGMD
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden, read-only batch discount amount, stored as GMD.
        /// </summary>
        public RGFGMD(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BatchDiscount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x110.Dbl(),
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.GMD.ToString(),
                IsHidden=true,
                IsReadOnly = true,
            };
        }
    }
    public struct RGFCGST
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This is a hidden, read-only CGST amount, stored as CGST on the line table.
        /// </summary>
        public RGFCGST(Int32 position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = Columns.x110.Dbl(),
                IsHidden=true,
                IsReadOnly=true,
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = FCols.CGST.ToString(),
                EditCatogery = EditCatogery.Common.ToString()
            };
        }
    }
    #endregion
}
