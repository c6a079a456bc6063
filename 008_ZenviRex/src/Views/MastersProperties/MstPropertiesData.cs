/*
 * Builds display settings for individual grid or form columns, with one small value type per
 * column. Each constructor fills one FMstColumnPropertiesData with a fixed column key, a caption,
 * a data type and an optional width and flags. Only the position and address come from the caller.
 * The data type is always the name of an FDataTypes member, and the column key is usually the name
 * of an FTMstCols member, so both are stored as text. No type reads another or keeps state beyond
 * its one colData field: a caller constructs a struct and reads colData, and no call order is
 * required.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;

namespace ZenviRex.Views.MastersProperties
{
    /// <summary>
    /// Column keyed by FTMstCols.MstTypeId, typed FPKey, 180 wide. FIBMstTypeId uses the same key
    /// but types it FLong, marks it required and leaves the width unset.
    /// </summary>
    public struct FIMstMstTypeId 
    {
        /// <summary>
        /// This is the only field, and every type below holds the same one. The constructor always
        /// assigns it, but default(FIMstMstTypeId) or a fresh array element skips the constructor,
        /// so colData then holds its type's default value instead of these settings.
        /// </summary>
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// Position and address are stored exactly as passed, with no range or null check. For
        /// example, (2, a) yields Position 2, Address a, Caption TypeId and Width 180.
        /// </summary>
        public FIMstMstTypeId(int position, string address)
        {
            // ColumnName and DataType are enum member names turned into text. Renaming
            // FTMstCols.MstTypeId or FDataTypes.FPKey therefore changes the strings that whatever
            // reads colData receives and matches on.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstTypeId.ToString(),
                Caption = "TypeId",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                Width = 180
            };
        }
    }

    /// <summary>
    /// Editable column for the event type, typed FCombo and 150 wide; neither IsReadOnly nor
    /// IsRequired is set.
    /// </summary>
    public struct FIMstEventType
    {
        public FMstColumnPropertiesData colData;

        public FIMstEventType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.EventType.ToString(),
                Caption = "Event Type",
                DataType = FDataTypes.FCombo.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Same key and caption as FIMstEventType, but typed FPKey instead of FCombo, narrower at 130
    /// and marked read-only. Both types produce the same ColumnName, so keep them in step if that
    /// key changes.
    /// </summary>
    public struct BFDEventType
    {
        public FMstColumnPropertiesData colData;

        public BFDEventType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.EventType.ToString(),
                Caption = "Event Type",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                IsReadOnly =true
            };
        }
    }

    /// <summary>
    /// Column typed FButton with its key taken from FTMstCols.Save. No width is given, so Width
    /// keeps FMstColumnPropertiesData's own initial value.
    /// </summary>
    public struct FIMstSave
    {
        public FMstColumnPropertiesData colData;

        public FIMstSave(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Save.ToString(),
                Caption = "Save",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Button column like FIMstSave, keyed by FTMstCols.Update. It also sets no width or flags.
    /// </summary>
    public struct FIMstUpdate
    {
        public FMstColumnPropertiesData colData;

        public FIMstUpdate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Update.ToString(),
                Caption = "Update",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Hidden FLong column keyed by FTMstCols.MstHMasterId. FIMstMasterId shows the same caption,
    /// Master Id, under the different key MasterId, so the caption alone does not tell the two
    /// apart.
    /// </summary>
    public struct FIMstHMasterId 
    {
        public FMstColumnPropertiesData colData;

        public FIMstHMasterId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstHMasterId.ToString(),
                Caption = "Master Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }


    /// <summary>
    /// Required FPKey column keyed by MstHTypeName. FIMstTypeName has the same caption but keys on
    /// FTMstCols.Name and is also read-only and 200 wide.
    /// </summary>
    public struct FIMstHTypeName
    {
        public FMstColumnPropertiesData colData;

        public FIMstHTypeName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstHTypeName.ToString(),
                Caption = "Mst Type Name",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }


    /// <summary>
    /// Required boolean column keyed by FTMstCols.Manual, with the caption Manual TypeId.
    /// </summary>
    public struct FIMstManualTypeId
    {
        public FMstColumnPropertiesData colData;

        public FIMstManualTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Manual.ToString(),
                Caption = "Manual TypeId",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }


    /// <summary>
    /// Column keyed by MstHTypeId. This is the only constructor here that takes a flag from its
    /// caller.
    /// </summary>
    public struct FIMstHTypeId 
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// isrequired goes straight into IsRequired while IsHidden is always true. For example, (5,
        /// a, false) gives a hidden column that is not required, and (5, a, true) gives a hidden
        /// column that is required.
        /// </summary>
        public FIMstHTypeId(int position, string address,bool isrequired)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstHTypeId.ToString(),
                Caption = "Type Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsRequired = isrequired,
                IsHidden = true
            };
        }
    }


    /// <summary>
    /// Required FLong column keyed by MstTypeId, with the caption Type Id. FIMstMstTypeId emits the
    /// same key but as an FPKey column with the caption TypeId.
    /// </summary>
    public struct FIBMstTypeId 
    {
        public FMstColumnPropertiesData colData;

        public FIBMstTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstTypeId.ToString(),
                Caption = "Type Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }


    /// <summary>
    /// Hidden FLong column keyed by FTMstCols.MasterId, captioned Master Id.
    /// </summary>
    public struct FIMstMasterId
    {
        public FMstColumnPropertiesData colData;

        public FIMstMasterId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MasterId.ToString(),
                Caption = "Master Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by FTMstCols.Name, 200 wide, both read-only and required. The caption
    /// repeats FIMstHTypeName's caption, Mst Type Name.
    /// </summary>
    public struct FIMstTypeName
    {
        public FMstColumnPropertiesData colData;

        public FIMstTypeName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Name.ToString(),
                Caption = "Mst Type Name",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// FLong column keyed by FTMstCols.TypeId, 150 wide, read-only and required.
    /// </summary>
    public struct FIMstTypeId
    {
        public FMstColumnPropertiesData colData;

        public FIMstTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.TypeId.ToString(),
                Caption = "Type Id",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }


    /// <summary>
    /// Button columns from here to FIMstAdd take their key from a string literal rather than
    /// FTMstCols. Renaming an enum member does not touch them, and changing the literal changes the
    /// key that consumers see.
    /// </summary>
    public struct FIMstEdit
    {
        public FMstColumnPropertiesData colData;

        public FIMstEdit(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "Edit",
                Caption = "Edit",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Button column with the literal key Clear, matching its caption.
    /// </summary>
    public struct FIMstClear
    {
        public FMstColumnPropertiesData colData;

        public FIMstClear(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "Clear",
                Caption = "Clear",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Button column with the literal key Get, matching its caption.
    /// </summary>
    public struct FIMstGet
    {
        public FMstColumnPropertiesData colData;

        public FIMstGet(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "Get",
                Caption = "Get",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Button column with the literal key Add, matching its caption.
    /// </summary>
    public struct FIMstAdd
    {
        public FMstColumnPropertiesData colData;

        public FIMstAdd(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "Add",
                Caption = "Add",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Required FCombo column with the literal key HModule and the caption Module. FIMstModule,
    /// further down, uses the literal key Module with the same caption but typed FPKey.
    /// </summary>
    public struct FIMstHModule 
    {
        public FMstColumnPropertiesData colData;

        public FIMstHModule(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "HModule",
                Caption = "Module",
                DataType = FDataTypes.FCombo.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required FCombo column with the literal key HSubModule. FIMstSubModule shares its caption,
    /// Sub Module, under the key SubModule.
    /// </summary>
    public struct FIMstHSubModule
    {
        public FMstColumnPropertiesData colData;

        public FIMstHSubModule(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "HSubModule",
                Caption = "Sub Module",
                DataType = FDataTypes.FCombo.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }


    /// <summary>
    /// Required FCombo column keyed by HMstType. BFDHMstType emits the same key as a read-only
    /// FPKey column 160 wide, captioned MstType without a space.
    /// </summary>
    public struct FIMstHMstType 
    {
        public FMstColumnPropertiesData colData;

        public FIMstHMstType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HMstType.ToString(),
                Caption = "Mst Type",
                DataType = FDataTypes.FCombo.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Required FCombo column keyed by FTMstCols.Columns, 150 wide, captioned Columns.
    /// </summary>
    public struct FMstColumns 
    {
        public FMstColumnPropertiesData colData;

        public FMstColumns(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Columns.ToString(),
                Caption = "Columns",
                DataType = FDataTypes.FCombo.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Read-only FPKey column 130 wide. Its key is the literal ColumnName, not an FTMstCols member,
    /// so renaming FTMstCols.ColumnName changes BFDColumnName's key but not this one.
    /// </summary>
    public struct BFDColumns
    {
        public FMstColumnPropertiesData colData;

        public BFDColumns(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "ColumnName",
                Caption = "Columns",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only FPKey counterpart of FIMstHMstType, sharing its HMstType key. It differs in width
    /// (160) and in its caption spelling.
    /// </summary>
    public struct BFDHMstType
    {
        public FMstColumnPropertiesData colData;

        public BFDHMstType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HMstType.ToString(),
                Caption = "MstType",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 160,
            };
        }
    }

    /// <summary>
    /// Read-only FPKey column 130 wide, keyed by TableName rather than HTableName. It therefore
    /// shares its key with FIMstTableName, not with FIMstHTableName.
    /// </summary>
    public struct BFDHTableName 
    {
        public FMstColumnPropertiesData colData;

        public BFDHTableName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.TableName.ToString(),
                Caption = "Table Name",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                IsReadOnly= true,
                Width = 130,
            };
        }
    }

    /// <summary>
    /// Read-only FPKey column 130 wide, keyed by TableColumnName. As with BFDHTableName, this is
    /// the non-H key shared with FIMstTableColumnName.
    /// </summary>
    public struct BFDHTableColumnName 
    {
        public FMstColumnPropertiesData colData;

        public BFDHTableColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.TableColumnName.ToString(),
                Caption = "Table ColumnName",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 130,
            };
        }
    }

    /// <summary>
    /// Read-only FPKey column 130 wide, keyed by FTMstCols.MstTypeName and captioned Mst Type, the
    /// same caption as the HMstType columns.
    /// </summary>
    public struct BFDAssColHMstType
    {
        public FMstColumnPropertiesData colData;

        public BFDAssColHMstType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstTypeName.ToString(),
                Caption = "Mst Type",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 130,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by HColumnName, 150 wide. Unlike FIMstColumnName, it is not marked
    /// required.
    /// </summary>
    public struct FIMstHColumnName
    {
        public FMstColumnPropertiesData colData;

        public FIMstHColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HColumnName.ToString(),
                Caption = "Column Name",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Required FPKey column keyed by FTMstCols.ColumnName, 150 wide. BFDColumnName emits the same
    /// key as a read-only column 130 wide.
    /// </summary>
    public struct FIMstColumnName
    {
        public FMstColumnPropertiesData colData;

        public FIMstColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ColumnName.ToString(),
                Caption = "Column Name",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 150,
                IsRequired = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Read-only variant of FIMstColumnName: same key and caption, 130 wide, and without
    /// IsRequired.
    /// </summary>
    public struct BFDColumnName
    {
        public FMstColumnPropertiesData colData;

        public BFDColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ColumnName.ToString(),
                Caption = "Column Name",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 130,
                IsReadOnly = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by ExistingTable, 120 wide. BFDExistingTable uses the same key but
    /// types it FLong.
    /// </summary>
    public struct FIMstExistingTable 
    {
        public FMstColumnPropertiesData colData;

        public FIMstExistingTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ExistingTable.ToString(),
                Caption = "Existing Table",
                DataType = FDataTypes.FBool.ToString(),
                Width = 120,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by FTMstCols.SystemTable, 120 wide, captioned System Table.
    /// </summary>
    public struct FIMstSysTable
    {
        public FMstColumnPropertiesData colData;

        public FIMstSysTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.SystemTable.ToString(),
                Caption = "System Table",
                DataType = FDataTypes.FBool.ToString(),
                Width = 120,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Same key and caption as FIMstExistingTable, but typed FLong and 150 wide. Unlike most BFD
    /// types, it is not marked read-only.
    /// </summary>
    public struct BFDExistingTable
    {
        public FMstColumnPropertiesData colData;

        public BFDExistingTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ExistingTable.ToString(),
                Caption = "Existing Table",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Hidden FCombo column keyed by FTMstCols.Table and captioned Existing Table. It also sets
    /// DoestRequiredLable. BFDComboTable is identical apart from its width of 130.
    /// </summary>
    public struct FIMstComboTable
    {
        public FMstColumnPropertiesData colData;

        public FIMstComboTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Table.ToString(),
                Caption = "Existing Table",
                DataType = FDataTypes.FCombo.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                DoestRequiredLable = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Hidden FCombo column keyed by SystemTableColumn with DoestRequiredLable set. Its caption,
    /// System Table, is the same as FIMstSysTable's, so captions alone don't distinguish the two
    /// columns.
    /// </summary>
    public struct FIMstSysTableColumn
    {
        public FMstColumnPropertiesData colData;

        public FIMstSysTableColumn(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.SystemTableColumn.ToString(),
                Caption = "System Table",
                DataType = FDataTypes.FCombo.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                DoestRequiredLable = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by FTMstCols.ManualTable, 150 wide, with DoestRequiredLable set. Unlike
    /// the two combo-table types, it is not hidden.
    /// </summary>
    public struct MstComboManualTable
    {
        public FMstColumnPropertiesData colData;

        public MstComboManualTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ManualTable.ToString(),
                Caption = "Manual Table",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                DoestRequiredLable = true,
            };
        }
    }

    /// <summary>
    /// Button column keyed by FTMstCols.Help, with no width or flags.
    /// </summary>
    public struct FIMstHelp
    {
        public FMstColumnPropertiesData colData;

        public FIMstHelp(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Help.ToString(),
                Caption = "Help",
                DataType = FDataTypes.FButton.ToString(),
                Position = position,
                Address = address,
            };
        }
    }


    /// <summary>
    /// Copy of FIMstComboTable's settings (same key, caption, type and flags) except for a width of
    /// 130 instead of 150.
    /// </summary>
    public struct BFDComboTable
    {
        public FMstColumnPropertiesData colData;

        public BFDComboTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Table.ToString(),
                Caption = "Existing Table",
                DataType = FDataTypes.FCombo.ToString(),
                Width = 130,
                Position = position,
                Address = address,
                DoestRequiredLable = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Required boolean column keyed by NonPostingColumn, 150 wide.
    /// </summary>
    public struct FIMstNonPostingColumn
    {
        public FMstColumnPropertiesData colData;

        public FIMstNonPostingColumn(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.NonPostingColumn.ToString(),
                Caption = "Non Posting Column",
                DataType = FDataTypes.FBool.ToString(),
                Width = 150,
                IsRequired = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Same key and caption as FIMstNonPostingColumn, but typed FPKey, 160 wide, read-only and not
    /// required.
    /// </summary>
    public struct BFDNonPostingColumn
    {
        public FMstColumnPropertiesData colData;

        public BFDNonPostingColumn(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.NonPostingColumn.ToString(),
                Caption = "Non Posting Column",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 160,
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by FTMstCols.HCaption, 150 wide, with no flags.
    /// </summary>
    public struct FIMstHCaption
    {
        public FMstColumnPropertiesData colData;

        public FIMstHCaption(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HCaption.ToString(),
                Caption = "Caption",
                DataType = FDataTypes.FPKey.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// FLong column keyed by HPosition, 150 wide. The Position it stores is the caller's argument,
    /// not a value from this column.
    /// </summary>
    public struct FIMstHPosition
    {
        public FMstColumnPropertiesData colData;

        public FIMstHPosition(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HPosition.ToString(),
                Caption = "Position",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// FLong column keyed by HWidth. Its own Width of 150 is the display width of this column and
    /// is unrelated to any value entered in it.
    /// </summary>
    public struct FIMstHWidth
    {
        public FMstColumnPropertiesData colData;

        public FIMstHWidth(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HWidth.ToString(),
                Caption = "Width",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// FLong column keyed by FTMstCols.Width, 150 wide, with no flags.
    /// </summary>
    public struct FIMstWidth
    {
        public FMstColumnPropertiesData colData;

        public FIMstWidth(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Width.ToString(),
                Caption = "Width",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Same key, caption, type and width as FIMstWidth, with IsReadOnly added.
    /// </summary>
    public struct BFDWidth
    {
        public FMstColumnPropertiesData colData;

        public BFDWidth(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Width.ToString(),
                Caption = "Width",
                DataType = FDataTypes.FLong.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// This and the Is* types that follow all set ToolTip, which the other types here leave unset.
    /// It is a boolean column keyed by HIsRequired.
    /// </summary>
    public struct FIMstHIsRequired
    {
        public FMstColumnPropertiesData colData;

        public FIMstHIsRequired(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HIsRequired.ToString(),
                Caption = "Is Required",
                ToolTip = "Is Required",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by FTMstCols.Required, with the same caption and tooltip as
    /// FIMstHIsRequired.
    /// </summary>
    public struct FIMstIsRequired
    {
        public FMstColumnPropertiesData colData;

        public FIMstIsRequired(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Required.ToString(),
                Caption = "Is Required",
                ToolTip = "Is Required",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by HHidden. FIMstIsHidden (Hidden) and MstIsHidden (IsHidden) share its
    /// caption under different keys.
    /// </summary>
    public struct FIMstHIsHidden
    {
        public FMstColumnPropertiesData colData;

        public FIMstHIsHidden(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HHidden.ToString(),
                Caption = "Is Hidden",
                ToolTip = "Is Hidden",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Boolean column keyed by FTMstCols.Hidden, one of three Is Hidden columns that differ only in
    /// key.
    /// </summary>
    public struct FIMstIsHidden
    {
        public FMstColumnPropertiesData colData;

        public FIMstIsHidden(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.Hidden.ToString(),
                Caption = "Is Hidden",
                ToolTip = "Is Hidden",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by FTMstCols.IsHidden, the third Is Hidden variant.
    /// </summary>
    public struct MstIsHidden
    {
        public FMstColumnPropertiesData colData;

        public MstIsHidden(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.IsHidden.ToString(),
                Caption = "Is Hidden",
                ToolTip = "Is Hidden",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Boolean column keyed by HReadOnly, with caption and tooltip both Is ReadOnly.
    /// </summary>
    public struct FIMstHIsReadOnly
    {
        public FMstColumnPropertiesData colData;

        public FIMstHIsReadOnly(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HReadOnly.ToString(),
                Caption = "Is ReadOnly",
                ToolTip = "Is ReadOnly",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Boolean column keyed by HIsSecondaryTable. It is the only one with a tooltip, Is Secondary
    /// Table, that differs from its caption, Is SecondaryTable.
    /// </summary>
    public struct FIMstHIsSecondaryTable
    {
        public FMstColumnPropertiesData colData;

        public FIMstHIsSecondaryTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HIsSecondaryTable.ToString(),
                Caption = "Is SecondaryTable",
                ToolTip = "Is Secondary Table",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Boolean column keyed by FTMstCols.IsSecondaryTable. Caption and tooltip are both written
    /// without spaces.
    /// </summary>
    public struct FIMstIsSecondaryTable
    {
        public FMstColumnPropertiesData colData;

        public FIMstIsSecondaryTable(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.IsSecondaryTable.ToString(),
                Caption = "IsSecondaryTable",
                ToolTip = "IsSecondaryTable",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Boolean column keyed by FTMstCols.ReadOnly, with the same caption and tooltip as
    /// FIMstHIsReadOnly.
    /// </summary>
    public struct FIMstIsReadOnly
    {
        public FMstColumnPropertiesData colData;

        public FIMstIsReadOnly(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.ReadOnly.ToString(),
                Caption = "Is ReadOnly",
                ToolTip = "Is ReadOnly",
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by HTableName with no width, captioned Table Name, the same caption as
    /// FIMstTableName.
    /// </summary>
    public struct FIMstHTableName 
    {
        public FMstColumnPropertiesData colData;

        public FIMstHTableName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HTableName.ToString(),
                Caption = "Table Name",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// FPKey column keyed by TableName with no width or flags. BFDHTableName emits this key as a
    /// read-only column.
    /// </summary>
    public struct FIMstTableName 
    {
        public FMstColumnPropertiesData colData;

        public FIMstTableName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.TableName.ToString(),
                Caption = "Table Name",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by HTableColumnName with no width or flags.
    /// </summary>
    public struct FIMstHTableColumnName
    {
        public FMstColumnPropertiesData colData;

        public FIMstHTableColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.HTableColumnName.ToString(),
                Caption = "Table ColumnName",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// FPKey column keyed by TableColumnName, the key BFDHTableColumnName also emits.
    /// </summary>
    public struct FIMstTableColumnName
    {
        public FMstColumnPropertiesData colData;

        public FIMstTableColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.TableColumnName.ToString(),
                Caption = "Table ColumnName",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// FPKey column with the literal key Module. Only the literal text decides its key, with no
    /// FTMstCols member involved.
    /// </summary>
    public struct FIMstModule 
    {
        public FMstColumnPropertiesData colData;

        public FIMstModule(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "Module",
                Caption = "Module",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Hidden FLong column with the literal key ModuleId.
    /// </summary>
    public struct FIMstModuleId
    {
        public FMstColumnPropertiesData colData;

        public FIMstModuleId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "ModuleId",
                Caption = "Module Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsHidden= true
            };
        }
    }

    /// <summary>
    /// FPKey column with the literal key SubModule, with no width or flags.
    /// </summary>
    public struct FIMstSubModule
    {
        public FMstColumnPropertiesData colData;

        public FIMstSubModule(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "SubModule",
                Caption = "Sub Module",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Hidden FLong column with the literal key SubModuleId.
    /// </summary>
    public struct FIMstSubModuleId 
    {
        public FMstColumnPropertiesData colData;

        public FIMstSubModuleId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = "SubModuleId",
                Caption = "Sub Module Id",
                DataType = FDataTypes.FLong.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// FPKey column keyed by FTMstCols.MstType. At 300 it has the largest width set anywhere here.
    /// </summary>
    public struct FIMstMstTyep 
    {
        public FMstColumnPropertiesData colData;

        public FIMstMstTyep(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FTMstCols.MstType.ToString(),
                Caption = "Mst Type",
                DataType = FDataTypes.FPKey.ToString(),
                Position = position,
                Address = address,
                Width = 300,
            };
        }
    }

}
