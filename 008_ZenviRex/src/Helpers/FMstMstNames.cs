/*
 * Preset column definitions for master-data screens. Each struct wraps one public colData field,
 * and its constructor fills it with a fixed column name, caption, data type and flags plus the
 * caller's position and address; for example, new FISave(3, addr).colData yields a Save button
 * column. The Find, Browse, GSF, Save, Clear and All entries carry FDataTypes.Button, while the
 * name, group, id and import entries describe data cells. A default-constructed struct such as new
 * FIFind() leaves colData null, since none of them declares a parameterless constructor.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Name search column: a String column with a tooltip and with Enter disabled through
    /// DisableEnterKey. Several presets here share ColumnName Name, so they cannot be told apart by
    /// ColumnName alone.
    /// </summary>
    public struct FINameSearch
    {
        public FMstColumnPropertiesData colData;
        public FINameSearch(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                ToolTip = "Search by Name",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                DisableEnterKey = true
            };
        }
    }
    /// <summary>
    /// Find button column; like the other button presets it sets no Width, so the
    /// FMstColumnPropertiesData default applies.
    /// </summary>
    public struct FIFind
    {
        public FMstColumnPropertiesData colData;
        public FIFind(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Find.ToString(),
                Caption = "Find",
                ToolTip = "Find master by name",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    public struct FIBrowse
    {
        public FMstColumnPropertiesData colData;
        public FIBrowse(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Browse.ToString(),
                Caption = "Browse",
                ToolTip = "Browse and Import",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Button column whose ColumnName comes from FMstCols.GSF and whose caption is GSF.
    /// </summary>
    public struct FIGSF
    {
        public FMstColumnPropertiesData colData;
        public FIGSF(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.GSF.ToString(),
                Caption = "GSF",
                ToolTip = "Generate Sample File",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    public struct FISave
    {
        public FMstColumnPropertiesData colData;
        public FISave(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Save.ToString(),
                Caption = "Save",
                ToolTip = "Save Masters",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    public struct FIClear
    {
        public FMstColumnPropertiesData colData;
        public FIClear(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Clear.ToString(),
                Caption = "Clear",
                ToolTip = "Clear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };

        }
    }
    /// <summary>
    /// All button column; its properties match the other button presets, and setting DataType
    /// before ToolTip makes no difference to the result.
    /// </summary>
    public struct FIAll
    {
        public FMstColumnPropertiesData colData;
        public FIAll(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.All.ToString(),
                Caption = "All",
                DataType = FDataTypes.Button.ToString(),
                ToolTip = "Get All Masters",
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Editable, required Name column that is 200 wide; neither IsReadOnly nor DisableEnterKey is
    /// set.
    /// </summary>
    public struct FIMstName
    {
        public FMstColumnPropertiesData colData;
        public FIMstName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                DataType = FDataTypes.String.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Read-only, required Name column that uses the StringTemplate data type instead of String and
    /// is 150 wide.
    /// </summary>
    public struct FIMstNameStr
    {
        public FMstColumnPropertiesData colData;
        public FIMstNameStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                DataType = FDataTypes.StringTemplate.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only, required Name column as a plain String that is 250 wide.
    /// </summary>
    public struct FIInactiveMstNameStr
    {
        public FMstColumnPropertiesData colData;
        public FIInactiveMstNameStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                DataType = FDataTypes.String.ToString(),
                Width = 250,
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Hidden, read-only, required String column for MstId; Width is set to 150 even though
    /// IsHidden is true.
    /// </summary>
    public struct FIInactiveMstIdStr
    {
        public FMstColumnPropertiesData colData;
        public FIInactiveMstIdStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.MstId.ToString(),
                Caption = "MstId",
                DataType = FDataTypes.String.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Read-only Name column that is not marked required and is 200 wide.
    /// </summary>
    public struct FIMstModifyNameStr
    {
        public FMstColumnPropertiesData colData;
        public FIMstModifyNameStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                DataType = FDataTypes.String.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Built from string literals instead of FMstCols and FDataTypes values: ColumnName and Caption
    /// are "Options", DataType is "DropDownButton", and the column is 40 wide.
    /// </summary>
    public struct FIMstdropDownButton
    {
        public FMstColumnPropertiesData colData;
        public FIMstdropDownButton(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "Options",
                Caption = "Options",
                DataType = "DropDownButton",
                Width = 40,
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only column for GroupName with caption Group that is 150 wide.
    /// </summary>
    public struct FIMstModifyGroupStr
    {
        public FMstColumnPropertiesData colData;
        public FIMstModifyGroupStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.GroupName.ToString(),
                Caption = "Group",
                DataType = FDataTypes.String.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Required LookUpEdit column named ImportTypeName with caption Type Name. If this object is a
    /// LookUpEdit's Tag, the FMstComboBoxEvents handlers look up the row's HComboItemsList by this
    /// ColumnName.
    /// </summary>
    public struct FIMstImportTypeId
    {
        public FMstColumnPropertiesData colData;
        public FIMstImportTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.ImportTypeName.ToString(),
                Caption = "Type Name",
                DataType = FDataTypes.LookUpEdit.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required LookUpEdit column named ImportGroup; the same ColumnName keying applies to its row
    /// item collection.
    /// </summary>
    public struct FIMstImportGroup
    {
        public FMstColumnPropertiesData colData;
        public FIMstImportGroup(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.ImportGroup.ToString(),
                Caption = "Group",
                DataType = FDataTypes.LookUpEdit.ToString(),
                Width = 150,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
}
