/*
 * Builds column definitions for FMCG transaction screens. Each struct's constructor fills one
 * TransColumnPropertiesData in its public colData field: column name, data type, caption, storage
 * table and column, grid position and address, and flags such as hidden, read-only and required.
 * Callers build a struct and read colData; nothing is shared between structs except session
 * options from FI_SessionLib, which are read at construction. The branch and account wrappers
 * start from the matching FI column definition, then stamp an FMCG version or set visibility. Some
 * columns refer to others by name, such as party to party group and batch to product.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace BrasaVio.Transactions
{
    #region ---------------------------MultiBranch----------------------
    /// <summary>
    /// Reuses the FI branch column, then sets its visibility from the session's multi-branch
    /// option, replacing whatever IsHidden value the FI definition had.
    /// </summary>
    public struct FMCGBranch
    {
        public TransColumnPropertiesData colData;
        public FMCGBranch(int position, string address)
        {
            // The assignment inside the argument passes position + 1 to FIBranch, so a caller
            // passing 4 gets a column at position 5. The raised parameter is not read again after
            // this call.
            colData = new FIBranch(position = position + 1, address).colData;
            // When EnableMultiBranchInFMCG is false the column is hidden, otherwise it is shown.
            // The option is read only here, so the value is fixed at construction.
            if (!FI_SessionLib.Constants.LoginUserOptions.EnableMultiBranchInFMCG)
            {
                this.colData.IsHidden = true;
            }
            else
            {
                this.colData.IsHidden = false;
            }
        }
    }
    #endregion
    #region--------------------------PriceList----------------------------
    /// <summary>
    /// Combo box stored in the FMCG header's PriceListId column, with choices from the PriceLists
    /// master type group. Unlike the account wrappers below, it uses the position exactly as
    /// passed.
    /// </summary>
    public struct FMCGPriceList
    {
        public TransColumnPropertiesData colData;
        public FMCGPriceList(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PriceListId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.PriceLists) },
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.PriceListId.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    #endregion
    #region Account
    /// <summary>
    /// Takes the FI CGST input account column, places it one step later (position + 1, as in
    /// FMCGBranch) and stamps the FMCGERP version on it.
    /// </summary>
    public struct FMCGCGSTInAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGCGSTInAccount(int position, string address)
        {
            // For example, position 10 reaches FICGSTInAccount as 11. Every account wrapper down
            // to FMCGRoundoffAccount applies the same shift.
            colData = new FICGSTInAccount(position = position + 1, address).colData;
            // Version is assigned after colData is taken from the FI struct, so it replaces any
            // version the FI constructor set.
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
        #endregion
    }

    /// <summary>
    /// Same pattern for the CGST output account: position + 1 is passed to the FI constructor and
    /// the version is set to FMCGERP.
    /// </summary>
    public struct FMCGCGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGCGSTOutAccount(int position, string address)
        {
            colData = new FICGSTOutAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// SGST input account wrapper, built the same way as the CGST ones.
    /// </summary>
    public struct FMCGSGSTInAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGSGSTInAccount(int position, string address)
        {
            colData = new FISGSTInAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// SGST output account wrapper, built the same way as the CGST ones.
    /// </summary>
    public struct FMCGSGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGSGSTOutAccount(int position, string address)
        {
            colData = new FISGSTOutAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// IGST input account wrapper, with the same one-step position shift and FMCGERP version.
    /// </summary>
    public struct FMCGIGSTInAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGIGSTInAccount(int position, string address)
        {
            colData = new FIIGSTInAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// IGST output account wrapper, with the same one-step position shift and FMCGERP version.
    /// </summary>
    public struct FMCGIGSTOutAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGIGSTOutAccount(int position, string address)
        {
            colData = new FIIGSTOutAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// Cess input account wrapper, built on the same pattern as the tax account columns above.
    /// </summary>
    public struct FMCGCessInAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGCessInAccount(int position, string address)
        {
            colData = new FICessInAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// Cess output account wrapper, built on the same pattern as the tax account columns above.
    /// </summary>
    public struct FMCGCessOutAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGCessOutAccount(int position, string address)
        {
            colData = new FICessOutAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// Round-off account wrapper; like the tax accounts, it shifts the position by one and stamps
    /// the FMCGERP version.
    /// </summary>
    public struct FMCGRoundoffAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGRoundoffAccount(int position, string address)
        {
            colData = new FIRoundoffAccount(position = position + 1, address).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    #region --------------------------Storage Bin-------------------------------
    /// <summary>
    /// Required storage bin combo stored in the FMCG header's BinId column, with choices from the
    /// StorageBins group and the GALBEVIK version.
    /// </summary>
    public struct FMCGStorageBin
    {
        public TransColumnPropertiesData colData;
        public FMCGStorageBin(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.ComboBox.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.StorageBins) },
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.BinId.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.GALBEVIK),
                EditCatogery = EditCatogery.Transaction.ToString()
            };
            // Visibility follows the multi-branch option, not a bin-specific one. IsRequired stays
            // true whether the column is hidden or shown.
            if (!FI_SessionLib.Constants.LoginUserOptions.EnableMultiBranchInFMCG)
            {
                this.colData.IsHidden = true;
            }
            else
            {
                this.colData.IsHidden = false;
            }
        }
    }
    #endregion Storage Bin
    /// <summary>
    /// Unlike the other account wrappers, this passes position unchanged. It forwards the required
    /// flag, caption and type id to FIContraAccount, then stamps the FMCGERP version.
    /// </summary>
    public struct FMCGContraAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGContraAccount(int position, string address, bool isRequired, string caption, int typeId)
        {
            colData = new FIContraAccount(position, address, isRequired, caption, typeId).colData;
            colData.Version = Convert.ToInt32(FMCGVersion.FMCGERP);
        }
    }
    /// <summary>
    /// Party lookup stored in the FHeader AccountId column. The two constructors differ only in
    /// whether read-only is given; the four-argument one passes false.
    /// </summary>
    public struct FMCGAccount
    {
        public TransColumnPropertiesData colData;
        public FMCGAccount(int position, string address, bool isRequred, int typeId, bool isReadonly)
        {
            // A struct constructor must assign every field before it can call an instance method,
            // so colData is set to null first and then replaced by GetColData.
            this.colData = null;
            GetColData(position, address, isRequred, typeId, isReadonly);
        }
        public FMCGAccount(int position, string address, bool isRequred, int typeId)
        {
            this.colData = null;
            GetColData(position, address, isRequred, typeId, false);
        }
        /// <summary>
        /// Writes colData on this struct in place. It is called only from the constructors, where
        /// the struct's own fields can be assigned.
        /// </summary>
        private void GetColData(int position, string address, bool isRequred, int typeId, bool isReadonly)
        {
            // The dependency query returns Name and Id of active, non-group Mst rows whose parent
            // is given by the @@#AccountAreaId@@# token. That token is not valid SQL and must be
            // substituted before the query runs. Its name matches DependenctyDependent and the
            // ColumnName built by FMCGAccountArea. The int typeId widens to the long Id of the
            // master type.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.Lookup.ToString(),
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                Caption = "Party",
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                DependencyColumnName = FCols.AccountId.ToString(),
                DependenctyDependent = FMCGCols.AccountAreaId.ToString(),
                DependencyQuery = "select Name,MstId as Id From dbo.Mst where ParentId = @@#AccountAreaId@@# and Inactive = 0  and GroupId = 0",
                DependencyDonotFillTopOne = 1,
                Width=390,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
            if (FI_SessionLib.Constants.LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                this.colData.DataType = FDataTypes.Lookup.ToString();
            }
        }
    }
    /// <summary>
    /// Required destination-branch combo with choices from the Branches group and version Three. No
    /// TableName or TableColumnName is set here.
    /// </summary>
    public struct FMCGSTToBranch
    {
        public TransColumnPropertiesData colData;
        public FMCGSTToBranch(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ToBranchId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                IsRequired = true,
                Caption = "To Branch",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                Version = Convert.ToInt32(FVersion.Three),
                Position = position,
                Address = address
            };
        }
    }
    #region -------------------------ToLocationId--------------------------
    /// <summary>
    /// Required destination-location combo with choices from the HOLocations group and version
    /// Three. Like FMCGSTToBranch, it sets no table mapping.
    /// </summary>
    public struct FMCGToLocation
    {
        public TransColumnPropertiesData colData;
        public FMCGToLocation(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ToLocationId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.HOLocations) },
                Version = Convert.ToInt32(FVersion.Three),
                Position = position,
                Address = address,
                Caption = "To Location"
            };
        }
    }
    #endregion
    #region -----------------------To Storage Bin-------------------
    /// <summary>
    /// Stored in FI_TD_072.FIMstId2 rather than the FMCG header. It uses the same StorageBins group
    /// as FMCGStorageBin but has no multi-branch visibility check.
    /// </summary>
    public struct FMCGToStorageBin
    {
        public TransColumnPropertiesData colData;
        public FMCGToStorageBin(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ToBinId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "To StorageBin",
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.StorageBins) },
                TableName = FTables.FI_TD_072.ToString(),
                TableColumnName = FTableColumns.FIMstId2.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    #endregion
    #region BarcodeGeneration
    /// <summary>
    /// Hidden button linked through OtherTabId to the barcode generation tab. It has a tool tip but
    /// no caption.
    /// </summary>
    public struct FMCGBarcodeGeneration
    {
        public TransColumnPropertiesData colData;
        public FMCGBarcodeGeneration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BG.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.BarcodeGeneration),
                Position = position,
                Address = address,
                ToolTip = "Barcode Generation",
                IsHidden = true,
            };
        }
    }
    #endregion
    #region searchpanel
    /// <summary>
    /// Hidden button linked to the search panel tab. Unlike the barcode button, it also carries the
    /// Transaction edit category.
    /// </summary>
    public struct FMCGSearchPanel
    {
        public TransColumnPropertiesData colData;
        public FMCGSearchPanel(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SP.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.EnableSearchPanel),
                Position = position,
                Address = address,
                ToolTip = "Search Panel",
                IsHidden = true,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    #endregion
    #region Wizard
    /// <summary>
    /// Hidden boolean flag with only a tool tip. Like the flags that follow it, it sets no
    /// TableName, so only the column name, position and address identify it.
    /// </summary>
    public struct FMCGEnableFootWear
    {
        public TransColumnPropertiesData colData;
        public FMCGEnableFootWear(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.EFW.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Enable FootWear",
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Whatever the struct name suggests, the column built is DisableMarginsWindow, a hidden
    /// boolean captioned for the margin window.
    /// </summary>
    public struct FMCGDisableGarmentsFootWear
    {
        public TransColumnPropertiesData colData;
        public FMCGDisableGarmentsFootWear(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.DisableMarginsWindow.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                Caption = "Disable Margin Window",
                ToolTip = "Disable Margin Calculation Winddows",
                IsHidden = true,
            };
        }
    }
    /// <summary>
    /// Hidden boolean styled bold. Its foreground is stored as the string form of the WPF DarkGreen
    /// color, not as a Color value.
    /// </summary>
    public struct FMCGDoNotAppendQty
    {
        public TransColumnPropertiesData colData;
        public FMCGDoNotAppendQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.DNAQWS.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "DoNot Append Qty While Scanning",
                Foreground = System.Windows.Media.Colors.DarkGreen.ToString(),
                FontWeight = "Bold",
            };
        }
    }
    #endregion
    #region-----------------------------ItcClimed-------------------------
    /// <summary>
    /// Hidden boolean that sets TableColumnName to IneligibleITC but gives no TableName.
    /// </summary>
    public struct FMCGIneligibleITC
    {
        public TransColumnPropertiesData colData;
        public FMCGIneligibleITC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.IneligibleITC.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                TableColumnName = FMCGCols.IneligibleITC.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Ineligible ITC"
            };
        }
    }
    #endregion
    #region-------------------------------IHSN tax summary----------------------------
    /// <summary>
    /// Hidden button linked to the HSN tax summary tab. Its background is the string form of the
    /// WPF LightSeaGreen color.
    /// </summary>
    public struct FMCGHSNTaxSummary
    {
        public TransColumnPropertiesData colData;
        public FMCGHSNTaxSummary(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HSNSummary.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.FIHSNTaxSummary),
                Position = position,
                Address = address,
                Caption = "HSN Summary",
                IsHidden = true,
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString(),
            };
        }
    }
    #endregion
    #region--GenerateBatch
    /// <summary>
    /// Button linked to the GenerateBatch tab. Unlike the other buttons here, it does not set
    /// IsHidden.
    /// </summary>
    public struct FMCGGenerateBatch
    {
        public TransColumnPropertiesData colData;
        public FMCGGenerateBatch(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.GenerateBatch.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.GenerateBatch),
                Position = position,
                Address = address,
                Caption = "Generate Batch",
            };
        }
    }
    #endregion

    /// <summary>
    /// Hidden boolean with a fixed width of 180 and no table mapping.
    /// </summary>
    public struct FMCGDonotAllowNegativeStock
    {
        public TransColumnPropertiesData colData;

        public FMCGDonotAllowNegativeStock(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.DonotAllowNegativeStock.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                Caption = "Do not Allow Negative Stock",
                IsHidden = true,
                Width = 180
            };
        }
    }
    /// <summary>
    /// Hidden boolean with a fixed width of 180, laid out the same as the negative-stock flag.
    /// </summary>
    public struct FMCGShowOnlyBatchesHavingStock
    {
        public TransColumnPropertiesData colData;

        public FMCGShowOnlyBatchesHavingStock(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ShowOnlyBatchesHavingStock.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                Caption = "Show Only Batches Having Stock",
                IsHidden = true,
                Width = 180
            };
        }
    }
    /// <summary>
    /// Hidden boolean with a tool tip only, no caption and no table mapping.
    /// </summary>
    public struct FMCGMarginCalculateOnPCost
    {
        public TransColumnPropertiesData colData;
        public FMCGMarginCalculateOnPCost(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.MarginCalculateOnPCost.ToString(),
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Margin Calculate On PCost",
                IsHidden = true
            };
        }
    }
    #region-----------ProductGroup-----------
    /// <summary>
    /// Party group combo. The grid column is named AccountAreaId, the name FMCGAccount's dependency
    /// refers to, but the value is stored in the header's PartyGroupId column.
    /// </summary>
    public struct FMCGAccountArea
    {
        public TransColumnPropertiesData colData;
        public FMCGAccountArea(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.AccountAreaId.ToString(),
                Caption = "Party Group",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.PartyGroupId.ToString(),
            };
        }
    }
    /// <summary>
    /// Product group combo whose grid and stored column names are both ProductGroupId. That name
    /// also appears as a token in FMCGFIProduct's loading query.
    /// </summary>
    public struct FMCGProductGroupId
    {
        public TransColumnPropertiesData colData;
        public FMCGProductGroupId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.ProductGroupId.ToString(),
                Caption = "Product Group",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                TableName = FMCGTables.FI_Trans_FMCG_Header.ToString(),
                TableColumnName = FMCGCols.ProductGroupId.ToString(),
            };
        }
    }
    #endregion
    #region--------------------Hproduct--------------
    /// <summary>
    /// Required product lookup stored in the FMCG products table, with choices from the Products
    /// group. Its loading query is set after the object is created.
    /// </summary>
    public struct FMCGFIProduct
    {
        public TransColumnPropertiesData colData;
        public FMCGFIProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FIProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Products) },
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.FIProductId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
            // The query sets @parentId from the @@#ProductGroupId@@# token, which is quoted, so
            // the text is converted to bigint. It returns at most 100 active, non-group rows of
            // the hard-coded type whose Name matches the @@#MstName@@# pattern, ordered by name.
            // With a group value of 0 the parent test passes for every row; with 25, only rows
            // whose ParentId is 25 are returned.
            this.colData.ComboLoadingQuery =
            "declare @parentId bigint set @parentId = '@@#ProductGroupId@@#'\r\n" +
            "select top(100)* from dbo.Mst m\r\n" +
            "where TypeId = 1119 and GroupId = 0 and Inactive = 0 and Name like '@@#MstName@@#'\r\n" +
            "and(@parentId = 0 or m.ParentId In(@parentId)) order by m.Name";
        }
    }
    /// <summary>
    /// Hidden, read-only numeric CF stored in the products table. It shares the CF column name with
    /// FMCGMstCF, which instead is visible text with no table mapping.
    /// </summary>
    public struct FMCGProductCF
    {
        public TransColumnPropertiesData colData;
        public FMCGProductCF(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CF.ToString(),
                Caption = "CF",
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Width = 100,
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CF.ToString(),
            };
        }
    }

    /// <summary>
    /// Visible text CF, 80 wide, with no table or read-only settings.
    /// </summary>
    public struct FMCGMstCF
    {
        public TransColumnPropertiesData colData;
        public FMCGMstCF(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CF.ToString(),
                Caption = "CF",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Auto combo of FMCGBatch masters stored in the products table's BatchId column. Its
    /// BaseOnColumnName is the FIProductId column that FMCGFIProduct builds.
    /// </summary>
    public struct FMCGBatchNo
    {
        public TransColumnPropertiesData colData;
        public FMCGBatchNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BatchId.ToString(),
                Caption = "Batch No",
                DataType = FDataTypes.RadAutoComboEdit.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.FMCGBatch) },
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                BaseOnColumnName = FCols.FIProductId.ToString(),
                TableColumnName = FMCGCols.BatchId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only formula column. Its default formula joins the ProductId, BrandId,
    /// CategoryId, ColourId, SizeId and DesignNo columns, separated by spaces.
    /// </summary>
    public struct FMCGArticleFormulaColumn
    {
        public TransColumnPropertiesData colData;
        public FMCGArticleFormulaColumn(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.Article.ToString(),
                DataType =FDataTypes.Formula.ToString(),
                FormulaNew= "ProductId+ +BrandId+ +CategoryId+ +ColourId+ +SizeId+ +DesignNo",
                Position = position,
                Address = address,
                Width=200,
                IsReadOnly=true,
                IsHidden= true
            };
            // A non-empty session formula replaces the default; null or an empty string keeps the
            // default. The check runs once, at construction.
            if(!string.IsNullOrEmpty(FI_SessionLib.Constants.LoginUserSession.CYRARELArticle))
            {
                colData.FormulaNew = FI_SessionLib.Constants.LoginUserSession.CYRARELArticle;
            }
            
        }
    }
    #region ----------Narration----------
    /// <summary>
    /// Formula-typed narration column stored in the products table. No FormulaNew is set here.
    /// </summary>
    public struct FMCGFINarration
    {
        public TransColumnPropertiesData colData;
        public FMCGFINarration(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FINarration.ToString(),
                DataType = FDataTypes.Formula.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FTableColumns.FINarration.ToString(),
                Position = position,
                Address = address,
                Width=100
            };
        }
    }

    /// <summary>
    /// Hidden, read-only integer base-unit column without a table mapping; unlike its neighbours,
    /// its name has no FMCG prefix.
    /// </summary>
    public struct FIBaseUnit
    {
        public TransColumnPropertiesData colData;
        public FIBaseUnit(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FIBase_Unit_Id.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Caption = "Base Unit",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    #endregion
    #region--------------- Gross ----------------
    /// <summary>
    /// Read-only gross. Read as arithmetic, its formula gives CaseQty 2 at CaseRate 50 plus
    /// PieceQty 3 at PieceRate 5, which is 100 + 15 = 115.
    /// </summary>
    public struct FMCGGross
    {
        public TransColumnPropertiesData colData;
        public FMCGGross(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.Gross.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Gross",
                FormulaNew= "(CaseQty*CaseRate)+(PieceQty*PieceRate)",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 100,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    #endregion
    #region--------------------Qty--------------------------
    /// <summary>
    /// Case quantity is typed as Text, not a numeric type, even though the gross formula multiplies
    /// it.
    /// </summary>
    public struct FMCGCQty
    {
        public TransColumnPropertiesData colData;
        public FMCGCQty(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseQty.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CaseQty.ToString(),
                Caption = "Case Qty",
                Position = position,
                Address = address,
                Width = 100,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }

    /// <summary>
    /// Piece quantity, also typed as Text and stored in the products table next to the case
    /// quantity.
    /// </summary>
    public struct FMCGPQty
    {
        public TransColumnPropertiesData colData;
        public FMCGPQty(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceQty.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.PieceQty.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Qty",
                Width = 100,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    /// <summary>
    /// The caller decides through isHide whether the case free quantity is hidden.
    /// </summary>
    public struct FMCGCFreeQty
    {
        public TransColumnPropertiesData colData;
        public FMCGCFreeQty(int position, string address, bool isHide)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseFreeQty.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CaseFreeQty.ToString(),
                Caption = "Case Free Qty",
                Position = position,
                Address = address,
                IsHidden = isHide,
                Width = 100,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }

    /// <summary>
    /// Piece free quantity, hidden or shown by the caller's isHide the same way as the case free
    /// quantity.
    /// </summary>
    public struct FMCGPFreeQty
    {
        public TransColumnPropertiesData colData;

        public FMCGPFreeQty(int position, string address, bool isHide)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceFreeQty.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.PieceFreeQty.ToString(),
                Position = position,
                Address = address,
                IsHidden = isHide,
                Caption = "Piece Free Qty",
                Width = 100,
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
    #endregion
    #region----------------------Rate------------------

    /// <summary>
    /// Case rate editable in every edit category. This overload leaves IsReadOnly unset.
    /// </summary>
    public struct FMCGCRate
    {
        public TransColumnPropertiesData colData;
        public FMCGCRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CaseRate.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Rate",
                Width = 100,
                EditCatogery = EditCatogery.All.ToString()
            };
        }

        /// <summary>
        /// Same definition, except the caller sets IsReadOnly.
        /// </summary>
        public FMCGCRate(int position, string address, bool isreadonly)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.CaseRate.ToString(),
                Position = position,
                Address = address,
                Caption = "Case Rate",
                Width = 100,
                IsReadOnly = isreadonly,
                EditCatogery = EditCatogery.All.ToString()
            };
        }
    }

    /// <summary>
    /// Piece rate uses an optional parameter instead of two overloads, so omitting it gives
    /// isreadonly false.
    /// </summary>
    public struct FMCGPRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPRate(int position,string address, bool isreadonly=false)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
                TableColumnName = FMCGCols.PieceRate.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece Rate",
                Width = 100,
                IsReadOnly=isreadonly,
                EditCatogery = EditCatogery.All.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only rate column with no table mapping, captioned "Last P Case Rate".
    /// </summary>
    public struct FMCGLPCaseRate
    {
        public TransColumnPropertiesData colData;
        public FMCGLPCaseRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LastPCaseRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Last P Case Rate",
                IsReadOnly=true,
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only piece rate counterpart, with no table mapping.
    /// </summary>
    public struct FMCGLPPieceRate
    {
        public TransColumnPropertiesData colData;
        public FMCGLPPieceRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LastPPieceRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Last P Piece Rate",
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// Hidden, read-only case rate column captioned "Last S Case Rate", built the same way as the
    /// two above.
    /// </summary>
    public struct FMCGLSCaseRate
    {
        public TransColumnPropertiesData colData;
        public FMCGLSCaseRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.LastSCaseRate.ToString(),
                DataType = FDataTypes.AutoDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Last S Case Rate",
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    #endregion
}
#endregion
