/*
 * Builds the column descriptors for a simple production transaction screen. Each struct holds one
 * TransColumnPropertiesData, built in its constructor from the caller's position and address plus
 * a fixed name, data type, caption, width and flags. Bound columns name a table and a table
 * column: the production header, the production body, FProducts or FMultiUnits. Unbound columns
 * leave both unset. The structs share no state, so a caller constructs one and reads its colData.
 * A few constructors change the descriptor after building it: the CGST, SGST and IGST columns call
 * a fresh ZRAHelper, and the finished-good header column reads a login option.
 */
using System;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;


namespace SyvoDex.Transactions
{

    /// <summary>
    /// Unit column whose MstMulti data type is tied to the UnitId column through BaseOnColumnName.
    /// It sets no TableName, so the descriptor carries no table binding of its own.
    /// </summary>
    public struct AccHHUnitId
    {
        /// <summary>
        /// This field is the struct's only state. Creating the struct with new AccHHUnitId()
        /// instead of the two-argument constructor leaves it at its default value, and so do the
        /// other structs here.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Position and address go into the descriptor exactly as passed. Neither this constructor
        /// nor any other here checks them.
        /// </summary>
        public AccHHUnitId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.HUnitId.ToString(),
                DataType = FDataTypes.MstMulti.ToString(),
                BaseOnColumnName = FCols.UnitId.ToString(),
                Caption = "Unit",
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 100,
            };
        }
    }
    /// <summary>
    /// Read-only conversion factor column named HCF with no table binding. AccHCF further down uses
    /// FGCF instead and binds to the header table, so the two should not be swapped.
    /// </summary>
    public struct AccHHCF
    {
        public TransColumnPropertiesData colData;

        public AccHHCF(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.HCF.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "CF",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 60,
            };
        }
    }
    /// <summary>
    /// Produces a column named HQtyInBase, the same name AccHQtyInBase uses. This one also sets
    /// EditCatogery to Editable, while AccHQtyInBase sets no EditCatogery at all.
    /// </summary>
    public struct AccHHQtyInBase
    {
        public TransColumnPropertiesData colData;

        public AccHHQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.HQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Combo for units, bound to the UnitId column of FMultiUnits and filled from the Unit master
    /// group. It shares the caption Unit with AccHHUnitId but uses a different data type and
    /// binding.
    /// </summary>
    public struct AccBUnitId
    {
        public TransColumnPropertiesData colData;

        public AccBUnitId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.UnitId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Unit) },
                Caption = "Unit",
                Position = position,
                Address = address,
                TableName = AccERPTables.FMultiUnits.ToString(),
                TableColumnName = AccERPColNames.UnitId.ToString(),
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 100
            };
        }
    }
    /// <summary>
    /// Read-only CF column bound to the same FMultiUnits table as AccBUnitId, so the unit and its
    /// factor are stored side by side.
    /// </summary>
    public struct AccBCF
    {
        public TransColumnPropertiesData colData;

        public AccBCF(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CF.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "CF",
                IsReadOnly = true,
                Position = position,
                Address = address,
                TableName = AccERPTables.FMultiUnits.ToString(),
                TableColumnName = AccERPColNames.CF.ToString(),
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 60
            };
        }
    }
    /// <summary>
    /// Read-only QtyInBase column with no table binding. Its caption matches AccHHQtyInBase, but
    /// its column name differs.
    /// </summary>
    public struct AccBQtyInBase
    {
        public TransColumnPropertiesData colData;

        public AccBQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.QtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Hidden, read-only amount bound to the GMD column of FProducts. It has no caption.
    /// </summary>
    public struct AccGMD
    {
        /// <summary>
        /// Unlike the tax columns below, this descriptor sets neither a caption nor an
        /// EditCatogery.
        /// </summary>
        public TransColumnPropertiesData colData;

        public AccGMD(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.GMD.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.GMD.ToString(),
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only amount bound to CGST in FProducts, with EditCatogery None. Only its
    /// caption depends on ZRAValidation.
    /// </summary>
    public struct AccCGST
    {
        public TransColumnPropertiesData colData;

        public AccCGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.CGST.ToString(),
                EditCatogery = EditCatogery.None.ToString()
            };
            // A new ZRAHelper is created each time this constructor runs, so the check is repeated
            // for every descriptor built. When it returns true the caption becomes Excise. The
            // column stays hidden whether the check passes or not.
            if (new TellaDex.Helpers.ZRAHelper().ZRAValidation())
            {
                colData.Caption = "Excise";
                colData.IsHidden = true;
            }


        }
    }
    /// <summary>
    /// Hidden, read-only amount bound to SGST in FProducts. Of the three tax columns, it is the
    /// only one that can become visible.
    /// </summary>
    public struct AccSGST
    {
        public TransColumnPropertiesData colData;

        public AccSGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.SGST.ToString(),
                EditCatogery = EditCatogery.None.ToString()
            };

            // When ZRAValidation returns true, the column is shown with the caption VAT. When it
            // returns false, the column keeps the hidden state from the initializer and has no
            // caption.
            if (new TellaDex.Helpers.ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT";
            }
        }
    }
    /// <summary>
    /// Hidden, read-only amount bound to IGST in FProducts, with EditCatogery None.
    /// </summary>
    public struct AccIGST
    {
        public TransColumnPropertiesData colData;

        public AccIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.IGST.ToString(),
                EditCatogery = EditCatogery.None.ToString()
            };
            // Both branches leave this column hidden. Neither one sets a caption.
            if (new TellaDex.Helpers.ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = true;
            }


        }
    }
    /// <summary>
    /// Read-only net amount bound to the Net column of FProducts. Unlike the tax columns, it is not
    /// hidden.
    /// </summary>
    public struct AccNet
    {
        public TransColumnPropertiesData colData;

        public AccNet(int position, string address)
        {
            // Unlike the three tax columns, this descriptor sets no EditCatogery and makes no
            // ZRAValidation call, so its flags never change after construction.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FCols.Net.ToString(),
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Integer column that is required while also hidden and read-only. It sets no TableName or
    /// TableColumnName.
    /// </summary>
    public struct AccTaxRateCode
    {
        public TransColumnPropertiesData colData;

        public AccTaxRateCode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.TaxRateCode.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "TaxRate Code",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Finished-good selector in the simple production header. It draws from the FinishedGoods
    /// master group and binds to FinishedGoodId. It is required and has the Enter key disabled.
    /// </summary>
    public struct SIPHeaderProduct
    {
        public TransColumnPropertiesData colData;

        public SIPHeaderProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FinishedGoodId.ToString(),
                DataType = FDataTypes.MstSource.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FinishedGoods) },
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPTableColumns.FinishedGoodId.ToString(),
                Caption = "Finished Good",
                Position = position,
                Address = address,
                IsRequired = true,
                DisableEnterKey = true,
                Width = 200
            };

            // The option is read when the constructor runs. When it is set, the data type switches
            // from MstSource to Lookup_MstSource, and everything else stays the same. Descriptors
            // built before the option changes keep the data type they were built with.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType =
                    FDataTypes.Lookup_MstSource.ToString();
            }
        }
    }
    /// <summary>
    /// Required, bold finished-good quantity bound to the header table. Its ColumnName comes from
    /// AccERPColNames, while its TableColumnName comes from AccERPTableColumns.
    /// </summary>
    public struct AccSIPHQty
    {
        public TransColumnPropertiesData colData;

        public AccSIPHQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Caption = "FG Qty",
                Address = address,
                FontWeight = "Bold",
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPTableColumns.FGQty.ToString(),
                IsRequired = true,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// BOM combo bound to the header table. It is read-only and required at the same time.
    /// </summary>
    public struct AccBOMId
    {
        public TransColumnPropertiesData colData;

        public AccBOMId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.BOMId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "BOM",
                Position = position,
                Address = address,
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPColNames.BOMId.ToString(),
                Width = 200,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Combo bound to the header table.
    /// </summary>
    public struct AccBaseUnit
    {
        public TransColumnPropertiesData colData;

        public AccBaseUnit(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.BaseUnit.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Unit",
                Position = position,
                Address = address,
                Width = 100,
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = "FGUnitId",
            };
        }
    }
    /// <summary>
    /// Read-only finished-good conversion factor, bound to FGCF in the header table. It sits beside
    /// AccBaseUnit, which holds the unit that factor belongs to.
    /// </summary>
    public struct AccHCF
    {
        public TransColumnPropertiesData colData;

        public AccHCF(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGCF.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "CF",
                Position = position,
                Address = address,
                Width = 60,
                IsReadOnly = true,
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPColNames.FGCF.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only HQtyInBase column with no table binding and no EditCatogery. It has the same
    /// column name as AccHHQtyInBase, so code that looks columns up by name sees the same key for
    /// either one.
    /// </summary>
    public struct AccHQtyInBase
    {
        public TransColumnPropertiesData colData;

        public AccHQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.HQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Qty In Base",
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Body column listing raw materials. It uses the FinishedGoods master group, the same one the
    /// header product column uses, and binds to the ProductId column of FProducts, the table the
    /// grid's other columns are saved to.
    /// </summary>
    public struct AccSIPProduct
    {
        public TransColumnPropertiesData colData;

        public AccSIPProduct(int position, string address)
        {
            // Grid_MstSource is paired here with EditCatogery Grid, the only use of that category
            // in these descriptors.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                Caption = "Raw Materials",
                DataType = FDataTypes.Grid_MstSource.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FinishedGoods) },
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.ProductId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                IsReadOnly = true,
                EditCatogery = EditCatogery.Grid.ToString()
            };

        }
    }

    /// <summary>
    /// Fill button with no width and no table binding.
    /// </summary>
    public struct AccSimpleProFill
    {
        public TransColumnPropertiesData colData;

        public AccSimpleProFill(int position, string address)
        {
            // Only name, type, caption, position and address are set. Every other descriptor
            // property stays at whatever TransColumnPropertiesData gives it by default.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.Fill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Read-only raw-material quantity bound to RMQty in the simple production body table. It sets
    /// no width, unlike most columns here.
    /// </summary>
    public struct AccSIPRMQty
    {
        public TransColumnPropertiesData colData;

        public AccSIPRMQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.RMQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = AccERPTables.FI_Trans_AccSimpleProductionBody.ToString(),
                TableColumnName = AccERPTableColumns.RMQty.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only required quantity bound to ReqQty in the body table, 100 wide. Its TableColumnName
    /// comes from AccERPColNames, while AccSIPRMQty takes its TableColumnName from
    /// AccERPTableColumns.
    /// </summary>
    public struct AccSIPReqQty
    {
        public TransColumnPropertiesData colData;
        public AccSIPReqQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ReqQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Req Qty",
                TableName = AccERPTables.FI_Trans_AccSimpleProductionBody.ToString(),
                TableColumnName = AccERPColNames.ReqQty.ToString(),
                IsReadOnly = true,
                Width = 100
            };

        }
    }
    /// <summary>
    /// Read-only Currency column bound to FGRate in the header table. It is captioned FG Unit Cost
    /// instead of after its column name.
    /// </summary>
    public struct AccSIPFGRate
    {
        public TransColumnPropertiesData colData;

        public AccSIPFGRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGRate.ToString(),

                DataType = FDataTypes.Currency.ToString(),
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPColNames.FGRate.ToString(),
                Position = position,
                Address = address,
                Caption = "FG Unit Cost",
                IsReadOnly = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Read-only Amount column bound to FGGross in the header table and captioned Gross.
    /// </summary>
    public struct AccSIPFGGross
    {
        public TransColumnPropertiesData colData;

        public AccSIPFGGross(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGGross.ToString(),

                DataType = FDataTypes.Amount.ToString(),
                TableName = AccERPTables.FI_Trans_AccSimpleProductionHeader.ToString(),
                TableColumnName = AccERPColNames.FGGross.ToString(),
                Position = position,
                Address = address,
                Caption = "Gross",
                IsReadOnly = true,
                Width = 100
            };
        }
    }

    /// <summary>
    /// Bold hyperlink column, 150 wide with font size 12, with no table binding. Its caption and
    /// tooltip are the same text.
    /// </summary>
    public struct AccSIPGetWtAvgRates
    {
        public TransColumnPropertiesData colData;

        public AccSIPGetWtAvgRates(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.WtAvgRates.ToString(),
                DataType = FDataTypes.StringHyperLink.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get WtAvg Rates",
                ToolTip = "Get WtAvg Rates"
            };

        }
    }
    /// <summary>
    /// Set up like the weighted average link with the same width and font, and differs only in
    /// name, caption and tooltip.
    /// </summary>
    public struct AccSIPGetPriceListRates
    {
        public TransColumnPropertiesData colData;

        public AccSIPGetPriceListRates(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.PriceListRates.ToString(),
                DataType = FDataTypes.StringHyperLink.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get PriceList Rates",
                ToolTip = "Get PriceList Rates"
            };

        }
    }

    /// <summary>
    /// Same hyperlink layout but 166 wide. Here the tooltip spells out the abbreviated caption,
    /// unlike the two links above.
    /// </summary>
    public struct AccSIPGetLastPeriodRates
    {
        public TransColumnPropertiesData colData;

        public AccSIPGetLastPeriodRates(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.LastPRates.ToString(),
                DataType = FDataTypes.StringHyperLink.ToString(),
                Position = position,
                Address = address,
                Width = 166,
                FontSize = 12,
                FontWeight = "Bold",
                Caption = "Get Last PRates",
                ToolTip = "Get Last Purchase Rates"
            };

        }
    }

    /// <summary>
    /// Read-only excess quantity bound to ExcessQty in the body table, 80 wide.
    /// </summary>
    public struct AccProExcessQty
    {
        public TransColumnPropertiesData colData;

        public AccProExcessQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ExcessQty.ToString(),
                Caption = "Excess Qty",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsReadOnly = true,
                TableName = AccERPTables.FI_Trans_AccSimpleProductionBody.ToString(),
                TableColumnName = AccERPColNames.ExcessQty.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only, unbound RM quantity in base units. This and the next three structs differ only in
    /// column name and caption. The H variants share their captions with the plain ones, so only
    /// the column name tells them apart.
    /// </summary>
    public struct RMHQtyInBase
    {
        public TransColumnPropertiesData colData;

        public RMHQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.RMHQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Shares the caption FG Qty In Base with FGQtyInBase. Only the FGHQtyInBase column name
    /// distinguishes them.
    /// </summary>
    public struct FGHQtyInBase
    {
        public TransColumnPropertiesData colData;

        public FGHQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGHQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "FG Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Shares the caption RM Qty In Base with RMHQtyInBase. Only the RMQtyInBase column name
    /// distinguishes them.
    /// </summary>
    public struct RMQtyInBase
    {
        public TransColumnPropertiesData colData;

        public RMQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.RMQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RM Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }

    /// <summary>
    /// Shares the caption FG Qty In Base with FGHQtyInBase. Only the FGQtyInBase column name
    /// distinguishes them.
    /// </summary>
    public struct FGQtyInBase
    {
        public TransColumnPropertiesData colData;

        public FGQtyInBase(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.FGQtyInBase.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "FG Qty In Base",
                IsReadOnly = true,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Editable.ToString(),
                Width = 80,
            };
        }
    }
}
