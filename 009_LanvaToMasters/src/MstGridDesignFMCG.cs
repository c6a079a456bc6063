/*
 * Builds column descriptors for editable master grids. Each struct fills one
 * FMstColumnPropertiesData in its constructor; the caller supplies the grid position and address,
 * and every other setting is fixed in the struct. A descriptor links a displayed column to a
 * storage table and table column, gives its data type as an enum name string and, for lookup
 * columns, carries a MstTypeGroup id that picks the list of allowed values. The columns group by
 * TableName into attributes, alternative units, reorder levels, BOM lines, adhoc costs, model
 * colours, size sets, production sections and rates, plus two button columns bound to no table. No
 * state is shared: each construction builds a new descriptor, which the caller reads through
 * colData.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using System;
using System.Collections.Generic;


namespace LanvaTo.Masters
{    
    /// <summary>
    /// Product type id column on the attributes table. It stays visible, while the subtype, style
    /// and variant columns that follow are created hidden.
    /// </summary>
    public struct PType
    {
        /// <summary>
        /// The struct's only field, so every constructor here must assign it. Callers read the
        /// finished descriptor from it after construction.
        /// </summary>
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// position and address are copied into the descriptor unchanged and are not checked here,
        /// so keeping them ordered and distinct across columns is up to the caller.
        /// </summary>
        public PType(int position, string address)
        {
            // MstTypeGroup is set from MstTypeId.ProductTypes, so the lookup list for this column is
            // chosen by that id. Changing the enum member points the column at a different master
            // list while the stored column stays the same.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.TypeId.ToString(),
                DataType = FDataTypes.Int.ToString(),
               
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.TypeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.ProductTypes },

                Caption = "Type",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Subtype id column on the attributes table, listed from MstTypeId.SubType but created hidden.
    /// </summary>
    public struct PSubType
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// Same signature as the other constructors, so a caller can place this column by giving
        /// only its position and address.
        /// </summary>
        public PSubType(int position, string address)
        {
            // With IsHidden set, the column keeps its position, address and table binding in the
            // grid data but is not shown. Clearing the flag displays subtypes without any other
            // change.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SubTypeId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.SubType },
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.SubTypeId.ToString(),

                Caption = "SubType",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Style id column, hidden like the subtype column, whose lookup list is chosen by
    /// MstTypeId.Style.
    /// </summary>
    public struct PStyle
    {
        public FMstColumnPropertiesData colData;

        public PStyle(int position, string address)
        {
            // ColumnName and TableColumnName both come from MstColNames.StyleId, so the grid
            // column and the stored column share one name, and renaming that enum member changes
            // both.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.StyleId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Style },
                TableColumnName = MstColNames.StyleId.ToString(),

                Caption = "Style",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Hidden variant id column on the attributes table, listed from MstTypeId.Variant.
    /// </summary>
    public struct PVariant
    {
        public FMstColumnPropertiesData colData;

        public PVariant(int position, string address)
        {
            // Built exactly like the style column except for its names, list id and caption, so
            // the three hidden attribute columns behave the same once placed.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.VariantId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.VariantId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Variant },

                Caption = "Variant",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Visible colour id column on the attributes table. Its lookup uses MstTypeId.Colour, the same
    /// group as the model colours column further down.
    /// </summary>
    public struct PColourId
    {
        public FMstColumnPropertiesData colData;

        public PColourId(int position, string address)
        {
            // The caption reads "Color" while the column name comes from ColourId. Only Caption is
            // shown to the user, so the stored name is not affected by it.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ColourId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.ColourId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Colour },

                Caption = "Color",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Visible size id column on the attributes table, listed from MstTypeId.Size.
    /// </summary>
    public struct PSizeId
    {
        public FMstColumnPropertiesData colData;

        public PSizeId(int position, string address)
        {
            // MstColNames.SizeId is used again by the size set column, which binds it to
            // MstSizeSet and a different type group, so the same column name means different lists
            // on the two tables.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SizeId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.SizeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Size },

                Caption = "Size",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Free-text part number. No MstTypeGroup is set, so the column is typed NVarChar with no
    /// lookup list behind it.
    /// </summary>
    public struct PPartNo
    {
        public FMstColumnPropertiesData colData;

        public PPartNo(int position, string address)
        {
            // Neither IsRequired nor IsHidden is set, so the part number is shown and may be left
            // empty.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PartNo.ToString(),                
                DataType = FDataTypes.NVarChar.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.PartNo.ToString(),

                Caption = "Part No",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Free-text style number, built the same way as the part number column.
    /// </summary>
    public struct PStyleNo
    {
        public FMstColumnPropertiesData colData;

        public PStyleNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.StyleNo.ToString(),                
                DataType = FDataTypes.NVarChar.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.StyleNo.ToString(),

                Caption = "Style No",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Free-text design number, built the same way as the part and style number columns.
    /// </summary>
    public struct PDesignNo
    {
        public FMstColumnPropertiesData colData;

        public PDesignNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.DesignNo.ToString(),
                DataType = FDataTypes.NVarChar.ToString(),
                TableName = MstTableNames.MstAttributes.ToString(),
                TableColumnName = MstColNames.DesignNo.ToString(),

                Caption = "Design No",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Alternative unit id column on MstAlternativeUnits, listed from MstTypeId.AltUnit.
    /// </summary>
    public struct PBFDAlternativeUnit
    {
        public FMstColumnPropertiesData colData;

        public PBFDAlternativeUnit(int position, string address)
        {
            // This is the only alternative unit column with DuplicateValidation set. The
            // conversion factor and barcode columns leave it off, so the unit acts as the key-like
            // column of these rows. It is also required.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.AlternativeUnitId.ToString(),
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAlternativeUnits.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.AltUnit },
                TableColumnName = MstColNames.AlternativeUnitId.ToString(),

                Caption = "Alternative Unit",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 200,

                DuplicateValidation = true
            };
        }
    }

    /// <summary>
    /// Conversion factor for an alternative unit row: a required decimal captioned "CF", at the
    /// narrower width of 150.
    /// </summary>
    public struct PBFConversationFactor
    {
        public FMstColumnPropertiesData colData;

        public PBFConversationFactor(int position, string address)
        {
            // The factor is required, but these settings put no range on it, so zero or negative
            // values are not excluded here.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ConversionFactor.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstAlternativeUnits.ToString(),
                TableColumnName = MstColNames.ConversionFactor.ToString(),

                Caption = "CF",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Optional barcode text for an alternative unit row. Unlike the unit and factor columns,
    /// IsRequired is not set.
    /// </summary>
    public struct PBFBarcode
    {
        public FMstColumnPropertiesData colData;

        public PBFBarcode(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Barcode.ToString(),                
                DataType = FDataTypes.NVarChar.ToString(),
                TableName = MstTableNames.MstAlternativeUnits.ToString(),
                TableColumnName = MstColNames.Barcode.ToString(),

                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Branch column for reorder rows. Its list id comes from MstTypeGroups.Branch, not from the
    /// MstTypeId enum that most other lookup columns here use.
    /// </summary>
    public struct PBFDBranch
    {
        public FMstColumnPropertiesData colData;

        public PBFDBranch(int position, string address)
        {
            // Required and flagged with DuplicateValidation, like the alternative unit column, so
            // the branch plays the key-like role in reorder rows.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BranchId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstReorder.ToString(),
                TableColumnName = MstColNames.BranchId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeGroups.Branch },

                Caption = "Branch",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,

                DuplicateValidation = true
            };
        }
    }

    /// <summary>
    /// Reorder level on MstReorder: a required decimal, so a reorder row needs at least a branch
    /// and this level.
    /// </summary>
    public struct PBFDReorderLevel
    {
        public FMstColumnPropertiesData colData;

        public PBFDReorderLevel(int position, string address)
        {
            // Shares table and width with the branch, minimum and maximum columns, so the four
            // line up as one reorder grid.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ReorderLevel.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstReorder.ToString(),
                TableColumnName = MstColNames.ReorderLevel.ToString(),

                Caption = "Reorder Level",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Optional minimum stock level as a decimal.
    /// </summary>
    public struct PBFDMiniLevel
    {
        public FMstColumnPropertiesData colData;

        public PBFDMiniLevel(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MinLevel.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstReorder.ToString(),
                TableColumnName = MstColNames.MinLevel.ToString(),

                Caption = "Min Level",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Optional maximum level, like the minimum. These descriptors hold no rule linking the
    /// minimum, reorder and maximum levels, so their order is not enforced by anything here.
    /// </summary>
    public struct PBFDMaxLevel
    {
        public FMstColumnPropertiesData colData;

        public PBFDMaxLevel(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MaxLevel.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstReorder.ToString(),
                TableColumnName = MstColNames.MaxLevel.ToString(),

                Caption = "Max Level",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Package items column on MstBOM. Its table column comes from
    /// MstTableColumnNames.RawMaterialId, and its values are listed from MstTypeId.ItemCode.
    /// </summary>
    public struct PBFDPackageItems
    {
        public FMstColumnPropertiesData colData;

        public PBFDPackageItems(int position, string address)
        {
            // DataType is ObjCombo here, not Int as in the other lookup columns. The column is
            // required and flagged with DuplicateValidation, making it the key-like column of BOM
            // rows.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MaxLevel.ToString(),
                DataType = FDataTypes.ObjCombo.ToString(),

                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstTableColumnNames.RawMaterialId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.ItemCode },

                Caption = "Package Items",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,

                DuplicateValidation = true
            };
        }
    }

    /// <summary>
    /// Quantity for a BOM row: a required decimal.
    /// </summary>
    public struct PBFDQty
    {
        public FMstColumnPropertiesData colData;

        public PBFDQty(int position, string address)
        {
            // Required, but with no bounds set, so any decimal the grid accepts passes these
            // settings.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Qty.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstColNames.Qty.ToString(),

                Caption = "Qty",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Optional percentage decimal for a BOM row. No range is set, so values outside 0 to 100 are
    /// not excluded by this descriptor.
    /// </summary>
    public struct PBFDPercentage
    {
        public FMstColumnPropertiesData colData;

        public PBFDPercentage(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Percentage.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstColNames.Percentage.ToString(),

                Caption = "Percentage",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Boolean BOM column captioned "Is MB", bound to MstColNames.IsMasterBatch.
    /// </summary>
    public struct PBFDIsMasterBatch
    {
        public FMstColumnPropertiesData colData;

        public PBFDIsMasterBatch(int position, string address)
        {
            // Bool columns here set neither IsRequired nor a type group, so they need no lookup
            // list.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.IsMasterBatch.ToString(),                
                DataType = FDataTypes.Bool.ToString(),
                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstColNames.IsMasterBatch.ToString(),

                Caption = "Is MB",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Stage column on MstBOM. Both names come from MstTableColumnNames.StageId, and its list comes
    /// from MstTypeId.Stage.
    /// </summary>
    public struct PBFDStage
    {
        public FMstColumnPropertiesData colData;

        public PBFDStage(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstTableColumnNames.StageId.ToString(),
                DataType = FDataTypes.Int.ToString(),

                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstTableColumnNames.StageId.ToString(),
                Caption = "Stages",
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Stage },

                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Boolean BOM column captioned "Is SWR".
    /// </summary>
    public struct PBFDIsSWR
    {
        public FMstColumnPropertiesData colData;

        public PBFDIsSWR(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Percentage.ToString(),                
                DataType = FDataTypes.Bool.ToString(),
                TableName = MstTableNames.MstBOM.ToString(),
                TableColumnName = MstColNames.Percentage.ToString(),

                Caption = "Is SWR",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Component column on MstAdhocCost, listed from MstTypeId.ItemCode like the package items
    /// column. It is required and flagged with DuplicateValidation.
    /// </summary>
    public struct PBFDComponent
    {
        public FMstColumnPropertiesData colData;

        public PBFDComponent(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ComponentId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstAdhocCost.ToString(),
                TableColumnName = MstColNames.ComponentId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.ItemCode },

                Caption = "Component",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,

                DuplicateValidation = true
            };
        }
    }
    
    /// <summary>
    /// Weight loss for an adhoc cost row: a required decimal.
    /// </summary>
    public struct PBFDWeightLoss
    {
        public FMstColumnPropertiesData colData;

        public PBFDWeightLoss(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.WeightLoss.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstAdhocCost.ToString(),
                TableColumnName = MstColNames.WeightLoss.ToString(),

                Caption = "Weight Loss",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }
    
    /// <summary>
    /// Cost column with IsReadOnly set, so users see the value but cannot edit it in the grid. It
    /// is also not required.
    /// </summary>
    public struct PBFDCost
    {
        public FMstColumnPropertiesData colData;

        public PBFDCost(int position, string address)
        {
            // Unlike the other adhoc cost columns, this one is neither required nor editable, so
            // its value has to come from somewhere other than user input.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Cost.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstAdhocCost.ToString(),
                TableColumnName = MstColNames.Cost.ToString(),

                Caption = "Cost",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    
    /// <summary>
    /// Stack height for an adhoc cost row: a required decimal.
    /// </summary>
    public struct PBFDStackHeight
    {
        public FMstColumnPropertiesData colData;

        public PBFDStackHeight(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.StackHeight.ToString(),                
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstAdhocCost.ToString(),
                TableColumnName = MstColNames.StackHeight.ToString(),

                Caption = "Stack Height",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }
    
    /// <summary>
    /// Boolean "Calc On Unit" flag on adhoc cost rows, optional and with no lookup.
    /// </summary>
    public struct PBFDCalcOnUnit
    {
        public FMstColumnPropertiesData colData;

        public PBFDCalcOnUnit(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CalcOnUnit.ToString(),                
                DataType = FDataTypes.Bool.ToString(),
                TableName = MstTableNames.MstAdhocCost.ToString(),
                TableColumnName = MstColNames.CalcOnUnit.ToString(),

                Caption = "Calc On Unit",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    
    /// <summary>
    /// Colour column on MstVehicleModelColor. It is named from MstColNames.ColorId, not the
    /// ColourId used on the attributes table, and uses the same MstTypeId.Colour list.
    /// </summary>
    public struct PBFDColors
    {
        public FMstColumnPropertiesData colData;

        public PBFDColors(int position, string address)
        {
            // In this file it is the only column bound to MstVehicleModelColor, and it is required
            // and flagged with DuplicateValidation.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ColorId.ToString(),                
                DataType = FDataTypes.Int.ToString(),

                TableName = MstTableNames.MstVehicleModelColor.ToString(),
                TableColumnName = MstColNames.ColorId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.Colour },

                Caption = "Colors",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,

                DuplicateValidation = true
            };
        }
    }
    
    /// <summary>
    /// Size set column on MstSizeSet. It is stored under MstColNames.SizeId but listed from
    /// MstTypeId.SizeSet, so its choices differ from those of the attribute size column. It is
    /// required.
    /// </summary>
    public struct PBFDSizeSet
    {
        public FMstColumnPropertiesData colData;

        public PBFDSizeSet(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SizeId.ToString(),                
                DataType = FDataTypes.Int.ToString(),
                TableName = MstTableNames.MstSizeSet.ToString(),
                TableColumnName = MstColNames.SizeId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeId.SizeSet },

                Caption = "Size Set",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Button column with no TableName or TableColumnName, so it is not bound to stored data. It
    /// shows a blank caption with the "Zoom" image and a "Search" tooltip at a fixed width of 40.
    /// </summary>
    public struct EFRISSearch
    {
        public FMstColumnPropertiesData colData;

        public EFRISSearch(int position, string address)
        {
            // ColumnName is a literal string, not an MstColNames member, so any lookup of this
            // column by name must use "EFRISSearch" exactly.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "EFRISSearch",
                DataType = FDataTypes.ButtonEdit.ToString(),
                Caption = " ",
                ToolTip = "Search",
                ImageName = "Zoom",
                Position = position,
                Address = address,
                Width = 40

            };
        }
    }

    /// <summary>
    /// Button column like EFRISSearch, but it shows caption text instead of an image. It is the
    /// only constructor here that takes its width from the caller.
    /// </summary>
    public struct HSNSearch
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// width is copied into the descriptor unchecked, so a zero or negative width reaches the
        /// grid as given.
        /// </summary>
        public HSNSearch(int position, string address, int width)
        {
            // Caption and ToolTip carry the same text. The column name is a literal, so lookups
            // must match "HSNSearch" exactly.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "HSNSearch",
                DataType = FDataTypes.ButtonEdit.ToString(),
                Caption = "HSN / SAC Validate Online",
                ToolTip = "HSN / SAC Validate Online",
                Position = position,
                Address = address,
                Width = width 

            };
        }
    }

    /// <summary>
    /// Section column on MstProductionSections. Its list id comes from
    /// MstTypeGroups.ProductionSection, the same enum the branch column uses.
    /// </summary>
    public struct PBFDSectionId
    {
        public FMstColumnPropertiesData colData;
        
        public PBFDSectionId(int position, string address)
        {
            // Required, but without DuplicateValidation, so several rows may name the same
            // section. The BOM column holds the duplicate flag for these rows.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SectionId.ToString(),
                DataType = FDataTypes.Int.ToString(),

                TableName = MstTableNames.MstProductionSections.ToString(),
                TableColumnName = MstColNames.SectionId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MstTypeGroups.ProductionSection },

                Caption = "Sections",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Sequence column typed Numeric, the only use of that type here. No Width is set, so the width
    /// stays at whatever FMstColumnPropertiesData defaults to.
    /// </summary>
    public struct PBFDSequence
    {
        public FMstColumnPropertiesData colData;

        public PBFDSequence(int position, string address)
        {
            // Optional and without a type group, so the sequence is typed in freely and nothing
            // here checks it for gaps or repeats.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Sequence.ToString(),               
                DataType = FDataTypes.Numeric.ToString(),

                TableName = MstTableNames.MstProductionSections.ToString(),
                TableColumnName = MstColNames.Sequence.ToString(),

                Caption = "Sequence",
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// BOM column on production sections: required, flagged with DuplicateValidation, and at 300
    /// the widest column here.
    /// </summary>
    public struct PBFDBOMId
    {
        public FMstColumnPropertiesData colData;

        public PBFDBOMId(int position, string address)
        {
            // The MstTypeGroup id comes from MenuItemId.BOMMaster, not from MstTypeId or
            // MstTypeGroups. The cast to Int64 accepts any enum member, and the resulting number
            // is what selects the lookup list.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BOMId.ToString(),                
                DataType = FDataTypes.Int.ToString(),

                TableName = MstTableNames.MstProductionSections.ToString(),
                TableColumnName = MstColNames.BOMId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = (Int64)MenuItemId.BOMMaster  },

                Caption = "BOM",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 300,

                DuplicateValidation = true
            };
        }
    }

    /// <summary>
    /// Piece rate decimal on MstFMCGRates, required and flagged with DuplicateValidation. Like the
    /// sequence column, it sets no Width.
    /// </summary>
    public struct FMCGMstPieceRate
    {
        public FMstColumnPropertiesData colData;

        public FMCGMstPieceRate(int position, string address)
        {
            // No type group is set, so the rate is entered as a plain decimal, not picked from a
            // list.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PieceRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),

                TableName = MstTableNames.MstFMCGRates.ToString(),
                TableColumnName = MstColNames.PieceRate.ToString(),

                Caption = "Piece Rate",
                IsRequired = true,
                Position = position,
                Address = address,

                DuplicateValidation = true
            };
        }
    }

    /// <summary>
    /// Case rate, built the same way as the piece rate on the same table. Both rate columns carry
    /// DuplicateValidation and IsRequired.
    /// </summary>
    public struct FMCGMstCaseRate
    {
        public FMstColumnPropertiesData colData;

        public FMCGMstCaseRate(int position, string address)
        {
            // Only the names and caption differ from the piece rate column, so placing the two
            // side by side gives matching required decimal columns with default width.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CaseRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),

                TableName = MstTableNames.MstFMCGRates.ToString(),
                TableColumnName = MstColNames.CaseRate.ToString(),

                Caption = "Case Rate",
                IsRequired = true,
                Position = position,
                Address = address,

                DuplicateValidation = true
            };
        }
    }
}
