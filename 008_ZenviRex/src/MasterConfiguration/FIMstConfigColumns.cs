/*
 * Builds the fixed column descriptions for a master-configuration screen. The Config* structs
 * describe the selector fields and the action buttons, and the HConfig* structs describe attribute
 * columns such as caption, width and the hide, required and read-only flags. Each struct's
 * constructor fills its single public FMstColumnPropertiesData field. The caller supplies the
 * position and address, and the constructor fixes the name, caption, data type and any width or
 * read-only flag. ColumnName is always the text of an FIMstConfigEnums member, and DataType is the
 * text of an FDataTypes member. Callers read colData after construction, and the structs hold no
 * other state.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using System;

namespace ZenviRex.MasterConfiguration
{
    class FIMstConfigColumns
    {
    }

    /// <summary>
    /// Read-only text column for the module; for example, new ConfigModule(0, addr).colData has
    /// ColumnName "Module", Position 0 and Address addr.
    /// </summary>
    public struct ConfigModule
    {

        /// <summary>
        /// The only member holding data. It is filled entirely by the constructor, so any property
        /// not set there, such as Width, keeps FMstColumnPropertiesData's own default.
        /// </summary>
        public FMstColumnPropertiesData colData;

        public ConfigModule(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Module.ToString(),
                Caption = "Module",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Differs from ConfigModule only in using the TextBox data type; IsReadOnly is still set to
    /// true.
    /// </summary>
    public struct ConfigMaster
    {
        public FMstColumnPropertiesData colData;

        public ConfigMaster(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Master.ToString(),
                Caption = "Master",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// A TextComboBox column. Of the Module, Master and UserRole selectors, this is the only one
    /// that does not set IsReadOnly, so the flag keeps FMstColumnPropertiesData's default.
    /// </summary>
    public struct ConfigUserRole
    {
        public FMstColumnPropertiesData colData;

        public ConfigUserRole(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.UserRole.ToString(),
                Caption = "UserRole",
                DataType = FDataTypes.TextComboBox.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Get, RestoreDefault, Save, Import and Browse all have the same shape: Button data type, a
    /// caption, and the caller's position and address, with no width or read-only flag set.
    /// </summary>
    public struct ConfigGet
    {
        public FMstColumnPropertiesData colData;
        public ConfigGet(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Get.ToString(),
                Caption = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// The caption is "Restore Default" with a space, but ColumnName is the enum text
    /// "RestoreDefault", so code matching a column should compare ColumnName, not Caption.
    /// </summary>
    public struct ConfigRestoreDefault
    {
        public FMstColumnPropertiesData colData;
        public ConfigRestoreDefault(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.RestoreDefault.ToString(),
                Caption = "Restore Default",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A button column whose ColumnName is "Save"; its placement depends only on the position and
    /// address passed in.
    /// </summary>
    public struct ConfigSave
    {
        public FMstColumnPropertiesData colData;
        public ConfigSave(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Save.ToString(),
                Caption = "Save",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A button column whose ColumnName is "Import".
    /// </summary>
    public struct ConfigImport
    {
        public FMstColumnPropertiesData colData;
        public ConfigImport(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Import.ToString(),
                Caption = "Import",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A button column whose ColumnName is "Browse".
    /// </summary>
    public struct ConfigBrowse
    {
        public FMstColumnPropertiesData colData;
        public ConfigBrowse(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Browse.ToString(),
                Caption = "Browse",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }

    }

    /// <summary>
    /// A read-only text column 150 wide. Of the HConfig* columns, only this one and HConfigTabName
    /// set IsReadOnly; all the others leave it at the default.
    /// </summary>
    public struct HConfigColumnName
    {
        public FMstColumnPropertiesData colData;
        public HConfigColumnName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.ColumnName.ToString(),
                Caption = "Column Name",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only like HConfigColumnName, but it sets no Width.
    /// </summary>
    public struct HConfigTabName
    {
        public FMstColumnPropertiesData colData;
        public HConfigTabName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.TabName.ToString(),
                Caption = "Tab Name",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// An Int32 column named "Position". This name is the value being configured; the constructor's
    /// position argument only places this column among the others.
    /// </summary>
    public struct HConfigPosition
    {
        public FMstColumnPropertiesData colData;
        public HConfigPosition(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Position.ToString(),
                Caption = "Postiton",
                DataType = FDataTypes.Int32.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// An editable text column with Width 150. Apart from HConfigShowInReport (width 120), it is
    /// the only HConfig* column that sets a width without being read-only.
    /// </summary>
    public struct HConfigCaption
    {
        public FMstColumnPropertiesData colData;
        public HConfigCaption(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Caption.ToString(),
                Caption = "Caption",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// A plain, editable text column with no width or read-only flag.
    /// </summary>
    public struct HConfigGroupValue
    {
        public FMstColumnPropertiesData colData;

        public HConfigGroupValue(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.GroupValue.ToString(),
                Caption = "Group Value",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address
            };
        }
    }


    /// <summary>
    /// Same shape as HConfigGroupValue, with ColumnName "DefaultValue".
    /// </summary>
    public struct HConfigDefaultValue
    {
        public FMstColumnPropertiesData colData;

        public HConfigDefaultValue(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.DefaultValue.ToString(),
                Caption = "Default Value",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// The caption reads "Hide" but ColumnName is "IsHidden", taken from FIMstConfigEnums.IsHidden,
    /// so lookups by ColumnName need the enum text, not the caption.
    /// </summary>
    public struct HConfigHide
    {
        public FMstColumnPropertiesData colData;

        public HConfigHide(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.IsHidden.ToString(),
                Caption = "Hide",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A CheckBox column whose ColumnName is "IsRequired"; its caption text differs from that name.
    /// </summary>
    public struct HConfigRequried
    {
        public FMstColumnPropertiesData colData;

        public HConfigRequried(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.IsRequired.ToString(),
                Caption = "Requried",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A CheckBox column named "IsReadOnly" that edits the read-only setting; this column's own
    /// IsReadOnly property is not set, so it stays at the default.
    /// </summary>
    public struct HConfigReadonly
    {
        public FMstColumnPropertiesData colData;

        public HConfigReadonly(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.IsReadOnly.ToString(),
                Caption = "Readonly",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// An Int32 column named "Width". It holds the width value being configured, while this
    /// column's own Width property is left unset.
    /// </summary>
    public struct HConfigWidth
    {
        public FMstColumnPropertiesData colData;
        public HConfigWidth(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Width.ToString(),
                Caption = "Width",
                DataType = FDataTypes.Int32.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// An Int32 column named "Height", built in the same way as HConfigWidth.
    /// </summary>
    public struct HConfigHeight
    {
        public FMstColumnPropertiesData colData;
        public HConfigHeight(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.Height.ToString(),
                Caption = "Height",
                DataType = FDataTypes.Int32.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// A CheckBox column whose own Width is fixed at 120.
    /// </summary>
    public struct HConfigShowInReport
    {
        public FMstColumnPropertiesData colData;
        public HConfigShowInReport(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FIMstConfigEnums.ShowInReport.ToString(),
                Caption = "Show In Report",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 120
            };
        }
    }
}
