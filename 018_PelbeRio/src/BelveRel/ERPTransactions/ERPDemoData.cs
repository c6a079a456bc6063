/*
 * Describes columns for transaction and voucher entry screens. Each struct wraps one
 * TransColumnPropertiesData in its colData field and fills it in a constructor from a position and
 * an address plus fixed settings. Column names and data types are stored as enum member names
 * produced by ToString, and lookup lists are given as a numeric MstType id. Some descriptors set a
 * TableName and TableColumnName pair that ties the column to a stored field, while others set
 * neither. A few structs add a ref int overload that uses the caller's current position and then
 * advances it, so columns can be laid out one after another from a single counter.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// A hidden Boolean column, 200 wide, whose tooltip gives a longer form of its caption. It sets
    /// no TableName or TableColumnName, so nothing in this descriptor ties its value to a stored
    /// field.
    /// </summary>
    public struct DisableSystemGenerationBarcode
    {
        /// <summary>
        /// colData is the only field of each struct in this file, and every constructor assigns it.
        /// A struct built through a constructor therefore always holds a filled descriptor, and
        /// callers read colData once construction is done.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied into the descriptor unchanged, and every other setting
        /// is fixed. Two calls that differ only in position give descriptors that differ only in
        /// Position.
        /// </summary>
        public DisableSystemGenerationBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.DisableSystemBarcode.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200,
                Caption = "Disable System Barcode",
                ToolTip = "Disable System Generation Barcode"
            };
        }
    }
    /// <summary>
    /// An editable Decimal purchase-rate column, with IsReadOnly set to false explicitly. Unlike
    /// ERPRate, it sets no table binding, and its name comes from ERPTransCols rather than FCols.
    /// </summary>
    public struct ERPPRateForAS
    {
        public TransColumnPropertiesData colData;
        public ERPPRateForAS(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.PRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = 100,
                IsReadOnly = false
            };
        }
    }
    /// <summary>
    /// Hidden auto-completion column for the executive, with suggestions from the ExecutiveName
    /// group. It has no table binding, unlike ERPExecutiveId, which writes to FProducts.
    /// </summary>
    public struct ERPHExecutiveId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Convert.ToInt64 turns the MstTypeGroups member into its numeric value, so the MstType
        /// carries a number and not the member's name. The same conversion is used for every lookup
        /// group in this file.
        /// </summary>
        public ERPHExecutiveId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.HExecutiveId.ToString(),
                Caption = "Executive",
                DataType = FDataTypes.AutoCompletion.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ExecutiveName) },
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }
    public struct ERPExecutiveId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Stored in FProducts' ExecutiveId column. It is always hidden, and isReadOnly only
        /// matters if the caller makes it visible.
        /// </summary>
        public ERPExecutiveId(int position, string address, bool isReadOnly)
        {
            // This uses the same ExecutiveName group as ERPHExecutiveId but a ComboBox editor
            // instead of AutoCompletion. Its ColumnName comes from a different FCols member, so
            // the two descriptors never share a column name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.lFExecutiveId.ToString(),
                Caption = "Executive",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ExecutiveName) },
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadOnly,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// A read-only Quantity column captioned "System Qty" with no table binding. Its value can only
    /// be set by code outside this descriptor, never typed into the column.
    /// </summary>
    public struct ERPWinSystemQty
    {
        public TransColumnPropertiesData colData;
        public ERPWinSystemQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.SystemQty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "System Qty",
                Width = 100
            };
        }
    }
    /// <summary>
    /// An editable Boolean selection column, 60 wide. IsReadOnly and IsHidden are not set, so both
    /// keep whatever value the descriptor type starts with.
    /// </summary>
    public struct ERPSelect
    {
        public TransColumnPropertiesData colData;
        public ERPSelect(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.Select.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                Width = 60
            };
        }
    }
    /// <summary>
    /// A BitMap column with no width, read-only flag or hidden flag set. Only its name, type,
    /// position, address and caption are fixed here.
    /// </summary>
    public struct ERPAutoFill
    {
        public TransColumnPropertiesData colData;
        public ERPAutoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.AutoFill.ToString(),
                DataType = FDataTypes.BitMap.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Fill"
            };
        }
    }
    /// <summary>
    /// A read-only NVarChar product-name column. At 400 it has the largest Width set in this file,
    /// ahead of the 250 used by ERPStaticBatchBarcode.
    /// </summary>
    public struct AddProductName
    {
        public TransColumnPropertiesData colData;
        public AddProductName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.ProductName.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 400,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The caller chooses both visibility and editability. No TableName is set, unlike ERPDisc,
    /// which stores its amount in FTransRow.
    /// </summary>
    public struct ERPDiscRate
    {
        public TransColumnPropertiesData colData;
        public ERPDiscRate(int position, string address, bool isHidden, bool isReadonly)
        {
            // EditCatogery General groups this column with ERPDisc and ERPRate, while ERPUnitId,
            // ERPCFQty and ERPQty use Production.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = FDataTypes.Decimal.ToString(),
                IsHidden = isHidden,
                IsReadOnly = isReadonly,
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.General.ToString()
            };
        }
    }
    public struct ERPDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A Money discount amount stored in FTransRow's DiscountValue column, with visibility and
        /// editability chosen by the caller. It sets no Caption.
        /// </summary>
        public ERPDisc(int position, string address, bool isHidden, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Discount.ToString(),
                DataType = FDataTypes.Money.ToString(),
                TableName = FTables.FTransRow.ToString(),
                TableColumnName = FTableColumns.DiscountValue.ToString(),
                IsHidden = isHidden,
                IsReadOnly = isReadonly,
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.General.ToString()
            };
        }
    }
    /// <summary>
    /// A hidden BitMap column, 120 wide, with no table binding.
    /// </summary>
    public struct ERPAllCalculate
    {
        public TransColumnPropertiesData colData;
        public ERPAllCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.AllCalculate.ToString(),
                DataType = FDataTypes.BitMap.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "All Calculate",
                Width = 120
            };
        }
    }
    public struct ERPProductBarcode
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// IsRequired stays true whatever isHiden holds, because the flag only feeds IsHidden. A
        /// hidden barcode column is therefore still marked required. DisableEnterKey is set, as it
        /// is for the other barcode-style columns that follow.
        /// </summary>
        public ERPProductBarcode(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductBarCode.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsHidden = isHiden,
                IsRequired = true,
                Width = 190,
                DisableEnterKey = true
            };
        }
    }
    /// <summary>
    /// This and the two structs after it are Boolean toggles with the same width, a 12 point bold
    /// font and no table binding. They differ only in ColumnName, Caption and ToolTip. Font
    /// settings are set only on these three descriptors in this file.
    /// </summary>
    public struct ERPGetWtAvgRates
    {
        public TransColumnPropertiesData colData;
        public ERPGetWtAvgRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.WtAvgRates.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get WtAvg Rates",
                ToolTip = "Get WtAvg Rates"
            };
        }
    }
    /// <summary>
    /// A price-list toggle shaped exactly like ERPGetWtAvgRates; only the ERPTransCols name,
    /// caption and tooltip differ.
    /// </summary>
    public struct ERPGetPriceListRates
    {
        public TransColumnPropertiesData colData;
        public ERPGetPriceListRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.PriceListRates.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get PriceList Rates",
                ToolTip = "Get PriceList Rates"
            };
        }
    }
    /// <summary>
    /// The last of the three rate toggles. Its tooltip spells out "Last Purchase Rates", while the
    /// caption keeps the short "Last PRates".
    /// </summary>
    public struct ERPGetLastPeriodRates
    {
        public TransColumnPropertiesData colData;
        public ERPGetLastPeriodRates(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LastPRates.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get Last PRates",
                ToolTip = "Get Last Purchase Rates"
            };
        }
    }
    /// <summary>
    /// Rate is required and stored in FTransRow, together with ERPDisc on the same row.
    /// </summary>
    public struct ERPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// No Caption is set, unlike ERPPRateForAS, which captions its rate "P Rate". EditCatogery
        /// is General, the same as the two discount columns.
        /// </summary>
        public ERPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Rate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = FTables.FTransRow.ToString(),
                TableColumnName = FTableColumns.Rate.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsRequired = true,
                EditCatogery = EditCatogery.General.ToString()
            };
        }
    }
    /// <summary>
    /// A read-only Decimal finished-goods cost, captioned "FG Unit Cost" and bound to the FGRate
    /// column of StockProductionHeader. The user sees it but cannot type into it.
    /// </summary>
    public struct ERPFGRate
    {
        public TransColumnPropertiesData colData;
        public ERPFGRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.FGRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.FGRate.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Unit Cost",
                IsReadOnly = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Bound to the same StockProductionHeader table as ERPFGRate, but it is both hidden and
    /// read-only. It keeps a stored value that is never shown or edited through this column.
    /// </summary>
    public struct ERPFGGross
    {
        public TransColumnPropertiesData colData;
        public ERPFGGross(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.FGGross.ToString(),
                DataType = FDataTypes.Money.ToString(),
                TableName = ERPTables.StockProductionHeader.ToString(),
                TableColumnName = ERPTableColumns.FGGross.ToString(),
                Position = position,
                Address = address,
                Caption = "Gross",
                IsReadOnly = true,
                IsHidden = true,
                Width = 100
            };
        }
    }
    public struct ERPUnitId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// dataType is taken as a raw string and stored unchanged, so callers pass an FDataTypes
        /// name themselves. For example, FDataTypes.ComboBox.ToString() gives an editable pick list
        /// over the Unit group. The column is bound to FProductsAltUnits' UnitId, and isReadOnly
        /// goes straight to IsReadOnly.
        /// </summary>
        public ERPUnitId(int position, string address, bool isReadOnly, string dataType)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.UnitId.ToString(),
                DataType = dataType,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Unit) },
                TableName = ERPTables.FProductsAltUnits.ToString(),
                TableColumnName = ERPTableColumns.UnitId.ToString(),
                IsReadOnly = isReadOnly,
                Caption = "Unit",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Production.ToString()
            };
        }
    }
    /// <summary>
    /// A read-only Quantity bound to the CF column of FProductsAltUnits, the same table ERPUnitId
    /// writes to. It sets no Caption and is 60 wide.
    /// </summary>
    public struct ERPCF
    {
        public TransColumnPropertiesData colData;
        public ERPCF(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.CF.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                TableName = ERPTables.FProductsAltUnits.ToString(),
                TableColumnName = ERPTableColumns.CF.ToString(),
                IsReadOnly = true,
                Width = 60,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// CFQty has no table binding. Only ERPQty writes a quantity, to FProducts.
    /// </summary>
    public struct ERPCFQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// It shares the Production edit category and the 60 width with ERPCF, and it is captioned
        /// "Qty", the same caption ErpQty uses.
        /// </summary>
        public ERPCFQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.CFQty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                Width = 60,
                Caption = "Qty",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Production.ToString()
            };
        }
    }
    public struct ERPQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Qty is required and stored in FProducts. The caller chooses the caption and whether it
        /// is read-only.
        /// </summary>
        public ERPQty(int position, string address, bool isReadOnyl, string caption)
        {
            // isReadOnyl goes straight into IsReadOnly. IsRequired is fixed to true, so even a
            // read-only Qty column stays required. The column is 70 wide and uses the Production
            // category, like ERPUnitId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                Caption = caption,
                IsRequired = true,
                IsReadOnly = isReadOnyl,
                Width = 70,
                EditCatogery = EditCatogery.Production.ToString()
            };
        }
    }
    /// <summary>
    /// A hidden, read-only NVarChar column holding the base unit name. It has no table binding.
    /// </summary>
    public struct FIBaseUnit
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ passes the current value and then increments the caller's variable through
        /// the ref. For example, with position at 5, the column gets Position 5 and the caller's
        /// variable becomes 6, ready for the next column. Callers must write ref at the call site
        /// to reach this overload.
        /// </summary>
        public FIBaseUnit(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// This overload leaves the caller's counter untouched. Use it when the position is
        /// computed elsewhere.
        /// </summary>
        public FIBaseUnit(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BaseUnit.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                Caption = "Base Unit",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// A hidden, read-only Money column bound to the LWC column of FLandedCost.
    /// </summary>
    public struct ERPLWC
    {
        public TransColumnPropertiesData colData;
        public ERPLWC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LWC.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "LWC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = ERPTables.FLandedCost.ToString(),
                TableColumnName = ERPTableColumns.LWC.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden and read-only like ERPLWC, but it sets no TableName, so its value is not tied to
    /// FLandedCost.
    /// </summary>
    public struct ERPLC
    {
        public TransColumnPropertiesData colData;
        public ERPLC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LC.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "LC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same settings as ERPLC apart from name and caption: hidden, read-only Money, 100 wide, with
    /// no table binding.
    /// </summary>
    public struct ERPLCPU
    {
        public TransColumnPropertiesData colData;
        public ERPLCPU(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LCPU.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "LCPU",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The second of the two landed-cost columns with a table binding; it is stored in
    /// FLandedCost's LWIC column.
    /// </summary>
    public struct ERPLWIC
    {
        public TransColumnPropertiesData colData;
        public ERPLWIC(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LWIC.ToString(),
                DataType = FDataTypes.Money.ToString(),
                Caption = "LWIC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = ERPTables.FLandedCost.ToString(),
                TableColumnName = ERPTableColumns.LWIC.ToString()
            };
        }
    }
    /// <summary>
    /// ERPLinkedVoucherNo, ERPLinkedRNo and ERPLinkedQty are all hidden, read-only columns bound to
    /// FLinkedDataSetoff. This one uses the TransId data type for the linked transaction id.
    /// </summary>
    public struct ERPLinkedVoucherNo
    {
        public TransColumnPropertiesData colData;
        public ERPLinkedVoucherNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.TransId.ToString(),
                TableName = ERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = ERPTableColumns.LinkedTransId.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// The row number within the linked transaction, held as an Integer in FLinkedDataSetoff's
    /// LinkedRNo column.
    /// </summary>
    public struct ERPLinkedRNo
    {
        public TransColumnPropertiesData colData;
        public ERPLinkedRNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Integer.ToString(),
                TableName = ERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = ERPTableColumns.LinkedRNo.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// The ColumnName is FCols.Qty, the same name ERPQty and ErpQty use, but the stored field is
    /// PendingSetoffValue in FLinkedDataSetoff rather than Qty in FProducts.
    /// </summary>
    public struct ERPLinkedQty
    {
        public TransColumnPropertiesData colData;
        public ERPLinkedQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                Caption = "Linked Qty",
                DataType = FDataTypes.Quantity.ToString(),
                TableName = ERPTables.FLinkedDataSetoff.ToString(),
                TableColumnName = ERPTableColumns.PendingSetoffValue.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// IsRequired and IsReadOnly are both true, so the balance is marked required but cannot be
    /// typed in. The name comes from ERPGetEnums.ExQty instead of ERPTransCols or FCols.
    /// </summary>
    public struct BalQty
    {
        public TransColumnPropertiesData colData;
        public BalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPGetEnums.ExQty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// ERPHBrand, ERPHCategory, ERPHSubCategory, ERPHType, ERPHSize and ERPHColour share one shape.
    /// Each has a lookup group, a width of 100, and caller-chosen hidden and read-only flags. None
    /// of them sets a table binding.
    /// </summary>
    public struct ERPHBrand
    {
        public TransColumnPropertiesData colData;
        public ERPHBrand(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HBrandId.ToString(),
                Caption = "Brand",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HBrand) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            // DataType depends on isReadOnly, so it is set after the initializer. A read-only
            // column shows its value as NVarChar text, while an editable one gets a ComboBox.
            // MstTypeGroup is set in both cases, and only the editor type changes. For example,
            // isReadOnly false gives ComboBox.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// It follows ERPHBrand step for step, with the HCategory group and a "Category" caption.
    /// </summary>
    public struct ERPHCategory
    {
        public TransColumnPropertiesData colData;
        public ERPHCategory(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HCategoryId.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HCategory) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            // The same read-only choice as in ERPHBrand: NVarChar when read-only, ComboBox
            // otherwise.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// It follows ERPHBrand, with the HSubCategory group and a "Sub Category" caption.
    /// </summary>
    public struct ERPHSubCategory
    {
        public TransColumnPropertiesData colData;
        public ERPHSubCategory(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HSubCategoryId.ToString(),
                Caption = "Sub Category",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HSubCategory) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// It follows ERPHBrand, with the HType group and a "Type" caption.
    /// </summary>
    public struct ERPHType
    {
        public TransColumnPropertiesData colData;
        public ERPHType(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HTypeId.ToString(),
                Caption = "Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HType) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// It follows ERPHBrand, with the HSize group and a "Size" caption.
    /// </summary>
    public struct ERPHSize
    {
        public TransColumnPropertiesData colData;
        public ERPHSize(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HSizeId.ToString(),
                Caption = "Size",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HSize) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// It follows ERPHBrand, with the HColour group and a "Colour" caption.
    /// </summary>
    public struct ERPHColour
    {
        public TransColumnPropertiesData colData;
        public ERPHColour(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HColourId.ToString(),
                Caption = "Colour",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.HColour) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.NVarChar.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }
    /// <summary>
    /// ERPHPartNo, ERPHDesignNo and ERPHStyleNo take the same flags as the lookup columns above.
    /// They use a fixed BarCode data type and no MstTypeGroup, so isReadOnly does not change their
    /// editor.
    /// </summary>
    public struct ERPHPartNo
    {
        public TransColumnPropertiesData colData;
        public ERPHPartNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HPartNo.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                Caption = "Part No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
    /// <summary>
    /// Same settings as ERPHPartNo; only the ERPTransCols name and the "Design No" caption differ.
    /// </summary>
    public struct ERPHDesignNo
    {
        public TransColumnPropertiesData colData;
        public ERPHDesignNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HDesignNo.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                Caption = "Design No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
    /// <summary>
    /// Same settings as ERPHPartNo; only the ERPTransCols name and the "Style No" caption differ.
    /// </summary>
    public struct ERPHStyleNo
    {
        public TransColumnPropertiesData colData;
        public ERPHStyleNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.HStyleNo.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                Caption = "Style No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };
        }
    }
    /// <summary>
    /// A read-only barcode column, 250 wide, named from ERPTransCols.Barcode. ERPProductBarcode
    /// uses FCols.ProductBarCode instead, so the two never share a column name.
    /// </summary>
    public struct ERPStaticBatchBarcode
    {
        public TransColumnPropertiesData colData;
        public ERPStaticBatchBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.Barcode.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                DisableEnterKey = true,
                Caption = "Barcode",
                Width = 250,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// A BitMap column, 150 wide, with DisableEnterKey set and a caption taken from the same
    /// misspelt ERPTransCols member as its name. No table binding is set.
    /// </summary>
    public struct ERPStaticBatchADD
    {
        public TransColumnPropertiesData colData;
        public ERPStaticBatchADD(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.GetRawMetrials.ToString(),
                DataType = FDataTypes.BitMap.ToString(),
                DisableEnterKey = true,
                Caption = "Get Raw Metrials",
                Width = 150,
                Position = position,
                Address = address
            };
        }
    }
    public struct ERPProductClass
    {
        public TransColumnPropertiesData colData;
        public ERPProductClass(int position, string address)
        {
            // The id comes from MstTypeId.ProductClass, not from MstTypeGroups as in every other
            // lookup column here. It is passed through the same Convert.ToInt64 step into an
            // AutoCompletion column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.ProductClassId.ToString(),
                DataType = FDataTypes.AutoCompletion.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ProductClass) },
                Caption = "Product Class",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// ERPBarcodeId and ERPBId are identical read-only BarCode columns, 150 wide, with
    /// DisableEnterKey set. Only their FCols names and captions differ.
    /// </summary>
    public struct ERPBarcodeId
    {
        public TransColumnPropertiesData colData;
        public ERPBarcodeId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                DisableEnterKey = true,
                Caption = "BarcodeId",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct ERPBId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same settings as ERPBarcodeId, with the FCols.BId name and a "Bid" caption.
        /// </summary>
        public ERPBId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BId.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                DisableEnterKey = true,
                Caption = "Bid",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// A read-only NVarChar column, 150 wide, with DisableEnterKey set and no table binding.
    /// </summary>
    public struct ERPBin
    {
        public TransColumnPropertiesData colData;
        public ERPBin(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Bin.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                DisableEnterKey = true,
                Caption = "Bin",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Like ERPBin but 120 wide, and named from ERPTransCols.RackId rather than an FCols member.
    /// </summary>
    public struct ErpRack
    {
        public TransColumnPropertiesData colData;
        public ErpRack(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                DisableEnterKey = true,
                Caption = "Rack",
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// ErpQty differs from ERPQty only in letter case. This one is read-only, 60 wide, not required
    /// and not bound to FProducts, yet it shares the FCols.Qty column name.
    /// </summary>
    public struct ErpQty
    {
        public TransColumnPropertiesData colData;
        public ErpQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                Width = 60,
                IsReadOnly = true
            };
        }
    }
    //Voucher Columns
    public struct ERPReason
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ hands the current value to the plain constructor and advances the caller's
        /// counter. Starting from 0, an ERPReason followed by an ERPComments, both given the same
        /// ref variable, get Positions 0 and 1, and the variable ends at 2.
        /// </summary>
        public ERPReason(ref int position, string address) : this(position++, address)
        {
        }

        public ERPReason(int position, string address)
        {
            // A required ComboBox over the ReasonType group, stored in FTransReasons' Reason
            // column. It is the only required lookup column in this file.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ReasonId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.ReasonType) },
                TableName = ERPTables.FTransReasons.ToString(),
                TableColumnName = ERPTableColumns.Reason.ToString(),
                Caption = "Reason",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// The comments companion to ERPReason. It is stored in the same FTransReasons table and offers
    /// the same pair of constructors.
    /// </summary>
    public struct ERPComments
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The same ref pattern as ERPReason: it uses the caller's current position and leaves the
        /// counter one higher.
        /// </summary>
        public ERPComments(ref int position, string address) : this(position++, address)
        {
        }

        public ERPComments(int position, string address)
        {
            // The stored column is named by FCols.Description rather than an ERPTableColumns
            // member, so ColumnName and TableColumnName hold the same string. The BarCode data
            // type and IsRequired true make this a required text entry.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Description.ToString(),
                DataType = FDataTypes.BarCode.ToString(),
                TableName = ERPTables.FTransReasons.ToString(),
                TableColumnName = FCols.Description.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
}
