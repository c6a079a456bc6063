/*
 * Builds the option lists and column descriptors for a transaction-configuration designer.
 * FStaticClass returns lookup lists as CommonMstData Id/Name pairs: three are fixed tables,
 * installed font families are enumerated at run time, and colours are found by reflection over WPF
 * Brushes. Each struct wraps one TransColumnPropertiesData that its constructor fills: column
 * name, display type, caption, position and address, plus width, read-only, hidden or tooltip
 * where needed. Callers choose each column's position and address. The only outside inputs are
 * LoginUserSession._FVersion, read by two header structs, and GetMstListHelper, called by
 * FDefaultValueCombo and FApplyAll.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Media;

namespace FI_TransDesigner.Configuration
{
    public class FStaticClass
    {
        /// <summary>
        /// Returns a new list on every call, so a caller may change it without affecting later
        /// calls. Ids run 1 to 3 in the order Normal, Bold, ExtraBold.
        /// </summary>
        public List<CommonMstData> GetFontStylesList()
        {
            return new List<CommonMstData>()
            { new CommonMstData{Id = 1, Name = "Normal"},
              new CommonMstData{Id = 2, Name = "Bold"},
              new CommonMstData{Id = 3, Name = "ExtraBold"} };
        }

        /// <summary>
        /// Ids run 2 to 6 and no entry uses Id 1, so a lookup of Id 1 in this list finds nothing.
        /// </summary>
        public List<CommonMstData> GetCustomDataTypesList()
        {
            return new List<CommonMstData>()
            { new CommonMstData{Id = 2, Name = "Date"},
              new CommonMstData{Id = 3, Name = "Qty"},
              new CommonMstData{Id = 4, Name = "Amount"},
              new CommonMstData{Id = 5, Name = "Rate"},
              new CommonMstData{Id = 6, Name = "Int"}};
        }

        /// <summary>
        /// Lists every font family installed on the running machine. Ids are positions in the order
        /// the collection returns the families, not stable keys.
        /// </summary>
        public List<CommonMstData> GetFontTypeList()
        {
            List<CommonMstData> fontTypeList = new List<CommonMstData>();
            InstalledFontCollection fonts = new InstalledFontCollection();
            int counter = 0;
            foreach (var item in fonts.Families)
            {
                // The counter is incremented before the add, so the first family gets Id 1 and the
                // tenth gets Id 10. Because Ids depend on which fonts are installed, the same Id
                // can name different fonts on different machines.
                counter += 1;
                fontTypeList.Add(new CommonMstData { Id = counter, Name = item.Name });
            }
            return fontTypeList;
        }

        /// <summary>
        /// Collects the names of the predefined brushes by reflection over every public property of
        /// System.Windows.Media.Brushes, so no colour list has to be kept by hand.
        /// </summary>
        public List<CommonMstData> GetColorsList()
        {
            List<CommonMstData> colorsList = new List<CommonMstData>();
            int counter = 0;
            foreach (PropertyInfo prop in typeof(Brushes).GetProperties())
            {
                // The counter advances for every property, including any filtered out below. An Id
                // is therefore the property's 1-based place in reflection's property order, and
                // the kept Ids can have gaps.
                counter += 1;
                // The property type is matched by its full type-name string, so only properties
                // declared exactly as SolidColorBrush are kept; subclasses or other brush types
                // are skipped. Name holds the property name, for example "Red", not a colour
                // value.
                if (prop.PropertyType.FullName == "System.Windows.Media.SolidColorBrush")
                {
                    colorsList.Add(new CommonMstData { Id = counter, Name = prop.Name });
                }
            }

            return colorsList;
        }

        /// <summary>
        /// Ids start at 100 and Name is the point size as text, so Id equals size plus 93: Id 100
        /// is "7", Id 105 is "12" and Id 115 is "22". Callers that need a number must parse Name.
        /// </summary>
        public List<CommonMstData> GetFontSizeList()
        {
            return new List<CommonMstData>()
            {  new CommonMstData{Id = 100, Name = "7"},
               new CommonMstData{Id = 101, Name = "8"},
               new CommonMstData{Id = 102, Name = "9"},
               new CommonMstData{Id = 103, Name = "10"},
               new CommonMstData{Id = 104, Name = "11"},
               new CommonMstData{Id = 105, Name = "12"},
               new CommonMstData{Id = 106, Name = "13"},
               new CommonMstData{Id = 107, Name = "14"},
               new CommonMstData{Id = 108, Name = "15"},
               new CommonMstData{Id = 109, Name = "16"},
               new CommonMstData{Id = 110, Name = "17"},
               new CommonMstData{Id = 111, Name = "18"},
               new CommonMstData{Id = 112, Name = "19"},
               new CommonMstData{Id = 113, Name = "20"},
               new CommonMstData{Id = 114, Name = "21"},
               new CommonMstData{Id = 115, Name = "22"} };
        }
    }

    /// <summary>
    /// Has no fields or methods; constructing it does nothing.
    /// </summary>
    public class FTransConfigurationColumns
    {
        public FTransConfigurationColumns()
        {
        }
    }

    /// <summary>
    /// Describes a multi-select combo column for the group value. Like the structs after it, this
    /// one exposes its descriptor only through the public colData field, which the constructor
    /// fills.
    /// </summary>
    public struct FGroupValueComboCheckBox
    {
        /// <summary>
        /// Only the constructor assigns this field. A struct made by default, such as
        /// default(FGroupValueComboCheckBox) or a fresh array element, leaves colData at its type's
        /// default value.
        /// </summary>
        public TransColumnPropertiesData colData;

        public FGroupValueComboCheckBox(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            // The column name is the enum member's name as text, so renaming
            // FConfigCols.GroupValue changes the stored column name.
            colData.ColumnName = FConfigCols.GroupValue.ToString();
            // DataType is kept as the name of an FDataTypes member, not as the enum value, and the
            // same holds in every struct here.
            colData.DataType = FDataTypes.ComboCheckBox.ToString();
            colData.Caption = "Group Value";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// Multi-select combo column for keys; it has the same shape as the group-value one and differs
    /// only in column name and caption.
    /// </summary>
    public struct FKeyComboCheckBox
    {
        public TransColumnPropertiesData colData;

        public FKeyComboCheckBox(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Key.ToString();
            colData.DataType = FDataTypes.ComboCheckBox.ToString();
            colData.Caption = "Key";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// Multi-select combo column for values; it differs from the key and group-value structs only
    /// in column name and caption.
    /// </summary>
    public struct FValuesComboCheckBox
    {
        public TransColumnPropertiesData colData;

        public FValuesComboCheckBox(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Values.ToString();
            colData.DataType = FDataTypes.ComboCheckBox.ToString();
            colData.Caption = "Values";
            colData.Position = position;
            colData.Address = address;
        }
    }

    public struct FDefaultValueCombo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the default-value column for one source column. mstTypeId picks both the
        /// master-type group and whether the editor is a link edit or a plain combo, and
        /// groupValueIdsStr is stored as-is in GroupValue.
        /// </summary>
        public FDefaultValueCombo(int position, string address, int mstTypeId, string colName, string groupValueIdsStr)
        {
            colData = new TransColumnPropertiesData();
            // The int id is widened to long for MstType.Id, so every int value converts without
            // loss.
            colData.MstTypeGroup = new MstType { Id = Convert.ToInt64(mstTypeId) };
            // Four source column names keep their own column name: LocationId and BinId come from
            // FCols, while ToLocationId and ToBinId are literal strings. Any other name, including
            // null, which a string switch sends to default, becomes DefValue. For example, "BinId"
            // gives FCols.BinId's name and "Qty" gives DefValue.
            switch (colName)
            {
                case "LocationId":
                    colData.ColumnName = FCols.LocationId.ToString();
                    break;
                case "BinId":
                    colData.ColumnName = FCols.BinId.ToString();
                    break;
                case "ToLocationId":
                    colData.ColumnName = "ToLocationId";
                    break;
                case "ToBinId":
                    colData.ColumnName = "ToBinId";
                    break;
                default:
                    colData.ColumnName = FConfigCols.DefValue.ToString();
                    break;
            }
            colData.Caption = "Default Value";
            colData.Position = position;
            colData.Address = address;
            colData.GroupValue = groupValueIdsStr;
            // The width is fixed at 350 whatever the data type chosen below.
            colData.Width = 350;

            // When mstTypeId is itself one of MO, MDEF, MS or MCFG, the column becomes a LinkEdit
            // without calling the helper.
            if (mstTypeId.Equals(Convert.ToInt32(MstTypeId.MO)) || mstTypeId.Equals(Convert.ToInt32(MstTypeId.MDEF)) ||
           mstTypeId.Equals(Convert.ToInt32(MstTypeId.MS)) || mstTypeId.Equals(Convert.ToInt32(MstTypeId.MCFG)))
            {
                colData.DataType = FDataTypes.LinkEdit.ToString();
            }
            else
            {
                // Otherwise the helper returns a string of type ids tied to mstTypeId. Contains is
                // a plain substring test on that text, not a comparison of separate ids, so any
                // occurrence of one of the four codes' digits switches the column to LinkEdit.
                string mstTypeIds = new GetMstListHelper().GetMstTypeIds(Convert.ToInt32(mstTypeId));
                if (mstTypeIds.Contains(Convert.ToInt32(MstTypeId.MO).ToString()) || mstTypeIds.Contains(Convert.ToInt32(MstTypeId.MDEF).ToString())
                    || mstTypeIds.Contains(Convert.ToInt32(MstTypeId.MS).ToString()) || mstTypeIds.Contains(Convert.ToInt32(MstTypeId.MCFG).ToString()))
                {
                    colData.DataType = FDataTypes.LinkEdit.ToString();
                }
                else
                {
                    // Used only when neither mstTypeId nor the helper's string matches any of the
                    // four codes.
                    colData.DataType = FDataTypes.Combo.ToString();
                }
            }
        }
    }

    /// <summary>
    /// A read-only text column showing the module name.
    /// </summary>
    public struct FModule
    {
        public TransColumnPropertiesData colData;

        public FModule(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ModuleName.ToString();
            colData.DataType = FDataTypes.Text.ToString();
            colData.Caption = "Module";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
        }
    }

    /// <summary>
    /// A read-only text column showing the transaction name, built the same way as the module
    /// column.
    /// </summary>
    public struct FTransaction
    {
        public TransColumnPropertiesData colData;

        public FTransaction(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.TransName.ToString();
            colData.DataType = FDataTypes.Text.ToString();
            colData.Caption = "Transaction";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
        }
    }

    /// <summary>
    /// A user-role combo column. This and FDefaultValueCombo are the only descriptors here that set
    /// MstTypeGroup, which tells the combo which master group to list.
    /// </summary>
    public struct FUserRole
    {
        public TransColumnPropertiesData colData;

        public FUserRole(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.UserRole.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            // The UserRoles group value is widened to long for the MstType id, the same conversion
            // used for mstTypeId in FDefaultValueCombo.
            colData.MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.UserRoles) };
            colData.Caption = "User Role";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// A button column. Get, Save, Save As, Export, Browse and Clear Filter all use width 80,
    /// Restore Default uses 130 and Formula uses 140.
    /// </summary>
    public struct FGet
    {
        public TransColumnPropertiesData colData;

        public FGet(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Get.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Get";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// A button column whose wider width, 130, fits the longer caption.
    /// </summary>
    public struct FRestoreDefault
    {
        public TransColumnPropertiesData colData;

        public FRestoreDefault(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Restoredefault.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Restore Default";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }

    /// <summary>
    /// A button column whose name comes from FConfigCols.Save.
    /// </summary>
    public struct FSave
    {
        public TransColumnPropertiesData colData;

        public FSave(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Save.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Save";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// A button column; its column name comes from FConfigCols.Saveas, not from the caption text.
    /// </summary>
    public struct FSaveAs
    {
        public TransColumnPropertiesData colData;

        public FSaveAs(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Saveas.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Save As";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// A button column whose name is the literal "Export" instead of an FConfigCols member, so
    /// renaming an enum member does not change it.
    /// </summary>
    public struct FExport
    {
        public TransColumnPropertiesData colData;

        public FExport(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = "Export";
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Export";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// Like Export, the column name is a literal string, "Browse", kept apart from FConfigCols.
    /// </summary>
    public struct FBrowse
    {
        public TransColumnPropertiesData colData;

        public FBrowse(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = "Browse";
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Browse";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// The column name "Formula" is a literal, while the caption reads "Formula Column". With width
    /// 140 it is the widest button here.
    /// </summary>
    public struct FFormula
    {
        public TransColumnPropertiesData colData;

        public FFormula(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = "Formula";
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Formula Column";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 140;
        }
    }

    /// <summary>
    /// A checkbox column whose tooltip repeats its caption. It sets no width.
    /// </summary>
    public struct FSMS
    {
        public TransColumnPropertiesData colData;

        public FSMS(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsSMS.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "SMS";
            colData.ToolTip = "SMS";
        }
    }

    /// <summary>
    /// A checkbox column whose read-only state starts from the caller's isReadonly flag and may
    /// then be forced on by role checks.
    /// </summary>
    public struct FApplyAll
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// isReadonly is applied first, and the role checks below can only turn it from false to
        /// true; they never clear it.
        /// </summary>
        public FApplyAll(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ApplyAll.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = isReadonly;
            colData.Caption = "Apply All";
            colData.ToolTip = "Apply All";
            colData.Width = 80;

            // Only when both the user-role check and the nested super-user-role check return true
            // is the column forced read-only. If either returns false, the caller's isReadonly
            // stands.
            var gmslobj = new GetMstListHelper();
            if (gmslobj.ValidateUserRoleForInterface())
            {
                if (gmslobj.ValidateSuperUserRoleForInterface())
                {
                    colData.IsReadOnly = true;
                }
            }
        }
    }

    /// <summary>
    /// A checkbox column for email. Its column name, IsEmail, differs from FEmailBox's SendMailId,
    /// so both columns can sit in one grid despite sharing the caption "Email".
    /// </summary>
    public struct FEmail
    {
        public TransColumnPropertiesData colData;

        public FEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsEmail.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Email";
            colData.ToolTip = "Email";
        }
    }

    /// <summary>
    /// A checkbox column whose caption is the short code and whose tooltip holds the longer
    /// wording.
    /// </summary>
    public struct FDPSMWPIS
    {
        public TransColumnPropertiesData colData;

        public FDPSMWPIS(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DPSMWPIS.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "DPSMWPIS";
            colData.ToolTip = "DonotPromptSaveMessageWhilePrintingInSales";
        }
    }

    /// <summary>
    /// A checkbox column with width 150, wider than the other checkbox descriptors that set a
    /// width.
    /// </summary>
    public struct ValidateRowAddPanel
    {
        public TransColumnPropertiesData colData;

        public ValidateRowAddPanel(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ValidateRowAddPanel.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Validate Row Add Panel";
            colData.Width = 150;
        }
    }

    /// <summary>
    /// A button column, not a checkbox. It is stored under SendMailId and shows the same caption
    /// and tooltip as the FEmail checkbox.
    /// </summary>
    public struct FEmailBox
    {
        public TransColumnPropertiesData colData;

        public FEmailBox(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.SendMailId.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Email";
            colData.ToolTip = "Email";
        }
    }

    /// <summary>
    /// A numeric column that sets both LabelWidth (150) and Width (80); it is the only descriptor
    /// here that sets LabelWidth.
    /// </summary>
    public struct FIHeaderLabelWidth
    {
        public TransColumnPropertiesData colData;

        public FIHeaderLabelWidth(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.HeaderLabelWidth.ToString();
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.LabelWidth = 150;
            colData.Caption = "Header Label Width";
            colData.Width = 80;
        }
    }

    /// <summary>
    /// A checkbox column for showing a field in the header; it sets no width or tooltip.
    /// </summary>
    public struct FHShowInHeader
    {
        public TransColumnPropertiesData colData;

        public FHShowInHeader(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsShowInHeader.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Show In Header";
        }
    }

    /// <summary>
    /// A button column built like the other width-80 buttons.
    /// </summary>
    public struct FClearFilter
    {
        public TransColumnPropertiesData colData;

        public FClearFilter(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ClearFilter.ToString();
            colData.DataType = FDataTypes.Button.ToString();
            colData.Caption = "Clear Filter";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// The header-grid descriptors from here on describe columns of a grid that lists configured
    /// columns. This one shows each column's name as a read-only label, 180 wide, the widest header
    /// column.
    /// </summary>
    public struct FHColumnName
    {
        public TransColumnPropertiesData colData;

        public FHColumnName(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ColName.ToString();
            colData.Caption = "ColumnName";
            colData.DataType = FDataTypes.Label.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.Width = 180;
        }
    }

    /// <summary>
    /// Position is edited as a number, not a label.
    /// </summary>
    public struct FHPosition
    {
        public TransColumnPropertiesData colData;

        public FHPosition(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Position.ToString();
            colData.Caption = "Position";
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }

    /// <summary>
    /// The caption is shown with the Label data type, and, unlike the column-name label, IsReadOnly
    /// is left unset.
    /// </summary>
    public struct FHCaption
    {
        public TransColumnPropertiesData colData;

        public FHCaption(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Caption.ToString();
            colData.Caption = "Caption";
            colData.DataType = FDataTypes.Label.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }

    /// <summary>
    /// A group-value label column, hidden in the Lite version.
    /// </summary>
    public struct FHGroupValue
    {
        public TransColumnPropertiesData colData;

        public FHGroupValue(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.GroupValue.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Group Value";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
            // The session version is read once, when the struct is built, so a later change to
            // LoginUserSession._FVersion does not unhide or hide an existing descriptor.
            if (LoginUserSession._FVersion == Convert.ToInt32(FVersion.Lite))
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// A default-value label column with IsReadOnly set to false, as in the Keys and Values header
    /// columns.
    /// </summary>
    public struct FHDefaultValue
    {
        public TransColumnPropertiesData colData;

        public FHDefaultValue(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DefValue.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Default Value";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
            colData.IsReadOnly = false;
        }
    }

    /// <summary>
    /// A key label column, 150 wide; it is set editable the same way as the default-value and
    /// values columns.
    /// </summary>
    public struct FHKeys
    {
        public TransColumnPropertiesData colData;

        public FHKeys(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Key.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Key";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
            colData.IsReadOnly = false;
        }
    }

    /// <summary>
    /// A values label column, 150 wide, explicitly not read-only.
    /// </summary>
    public struct FHValues
    {
        public TransColumnPropertiesData colData;

        public FHValues(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Values.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Values";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 150;
            colData.IsReadOnly = false;
        }
    }

    /// <summary>
    /// The group column is a combo, not a label, and is hidden under the same Lite-version check as
    /// the group-value column.
    /// </summary>
    public struct FHMstTypeGroup
    {
        public TransColumnPropertiesData colData;

        public FHMstTypeGroup(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.GroupId.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Mst Type Group";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
            if (LoginUserSession._FVersion == Convert.ToInt32(FVersion.Lite))
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// A checkbox column for the required flag.
    /// </summary>
    public struct FHIsRequired
    {
        public TransColumnPropertiesData colData;

        public FHIsRequired(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsReq.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Is Required";
        }
    }

    /// <summary>
    /// A checkbox column for the hidden flag.
    /// </summary>
    public struct FHHide
    {
        public TransColumnPropertiesData colData;

        public FHHide(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsHid.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Hide";
        }
    }

    /// <summary>
    /// A checkbox column for the unload flag.
    /// </summary>
    public struct FHUnload
    {
        public TransColumnPropertiesData colData;

        public FHUnload(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsUnload.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Unload";
        }
    }

    /// <summary>
    /// A checkbox column holding each row's read-only flag, which is separate from this
    /// descriptor's own IsReadOnly, left unset here.
    /// </summary>
    public struct FHIsReadOnly
    {
        public TransColumnPropertiesData colData;

        public FHIsReadOnly(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsReadonly.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Is ReadOnly";
        }
    }

    /// <summary>
    /// A checkbox column for the is-label flag.
    /// </summary>
    public struct FHIsLabel
    {
        public TransColumnPropertiesData colData;

        public FHIsLabel(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsLabel.ToString();
            colData.DataType = FDataTypes.CheckBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Is Label";
        }
    }

    /// <summary>
    /// A combo column for foreground colour; its choices would match the names returned by
    /// GetColorsList.
    /// </summary>
    public struct FHForeground
    {
        public TransColumnPropertiesData colData;

        public FHForeground(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Foreground.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Fore ground";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// Its column name is FConfigCols.DataType, the config field that holds each row's type. The
    /// descriptor itself is a read-only Label, so it shows that type but does not edit it.
    /// </summary>
    public struct FHColumnType
    {
        public TransColumnPropertiesData colData;

        public FHColumnType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DataType.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Column Type";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.Width = 145;
        }
    }

    /// <summary>
    /// A read-only label showing the table name, 145 wide like the column-type label.
    /// </summary>
    public struct FHTableName
    {
        public TransColumnPropertiesData colData;

        public FHTableName(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.TableName.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Table Name";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.Width = 145;
        }
    }

    /// <summary>
    /// A read-only label showing the table column name, 150 wide.
    /// </summary>
    public struct FHTableColumnName
    {
        public TransColumnPropertiesData colData;

        public FHTableColumnName(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.TableColName.ToString();
            colData.DataType = FDataTypes.Label.ToString();
            colData.Caption = "Table Column Name";
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.Width = 150;
        }
    }

    /// <summary>
    /// A combo column whose options would match GetCustomDataTypesList, Ids 2 to 6.
    /// </summary>
    public struct FHCustomDataType
    {
        public TransColumnPropertiesData colData;

        public FHCustomDataType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.CustomDataType.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Custom Data Type";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 110;
        }
    }

    /// <summary>
    /// A combo column for background colour, built like the foreground descriptor.
    /// </summary>
    public struct FHBackground
    {
        public TransColumnPropertiesData colData;

        public FHBackground(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Background.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Back ground";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// A combo column for font size, 60 wide; the matching list in FStaticClass stores sizes as
    /// text under Ids 100 to 115.
    /// </summary>
    public struct FHFontSize
    {
        public TransColumnPropertiesData colData;

        public FHFontSize(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.FontSize.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Font Size";
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }

    /// <summary>
    /// A combo column for font style, sized by default because no width is set.
    /// </summary>
    public struct FHFontStyle
    {
        public TransColumnPropertiesData colData;

        public FHFontStyle(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.FontStyle.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Font Style";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// A combo column for font type, whose options would depend on the fonts installed on the
    /// machine.
    /// </summary>
    public struct FHFontType
    {
        public TransColumnPropertiesData colData;

        public FHFontType(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.FontType.ToString();
            colData.DataType = FDataTypes.Combo.ToString();
            colData.Caption = "Font Type";
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// The Address column is captioned "Tab Name" and shown as a read-only label, so the address
    /// text stands for a tab.
    /// </summary>
    public struct FHAddress
    {
        public TransColumnPropertiesData colData;

        public FHAddress(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Address.ToString();
            colData.Caption = "Tab Name";
            colData.DataType = FDataTypes.Label.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.IsReadOnly = true;
            colData.Width = 80;
        }
    }

    /// <summary>
    /// A numeric column for height, 60 wide, built the same as the width column.
    /// </summary>
    public struct FHHeight
    {
        public TransColumnPropertiesData colData;

        public FHHeight(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Height.ToString();
            colData.Caption = "Height";
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }

    /// <summary>
    /// A numeric column for width. colData.Width here is the grid column's own width, not the value
    /// the column edits.
    /// </summary>
    public struct FHWidth
    {
        public TransColumnPropertiesData colData;

        public FHWidth(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.Width.ToString();
            colData.Caption = "Width";
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 60;
        }
    }

    /// <summary>
    /// A numeric column for window height; unlike Height and Width, no column width is set.
    /// </summary>
    public struct FHWindowHeight
    {
        public TransColumnPropertiesData colData;

        public FHWindowHeight(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.WindowHeight.ToString();
            colData.Caption = "Win Height";
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
        }
    }

    /// <summary>
    /// A numeric column for window width, built the same as the window-height column with no column
    /// width set.
    /// </summary>
    public struct FHWindowWidth
    {
        public TransColumnPropertiesData colData;

        public FHWindowWidth(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.WindowWidth.ToString();
            colData.Caption = "Win Width";
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
        }
    }
}
