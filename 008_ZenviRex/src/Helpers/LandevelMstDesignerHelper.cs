using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// The header controls LandevelMstDesigner lays a column out as.
    /// </summary>
    public enum MstControlKind
    {
        Text,
        Number,
        Combo,
        CheckBox,
        Button
    }

    /// <summary>
    /// Works on a laid-out master screen: clears its header and body values, focuses its first
    /// control, finds columns by name, and gives the default value of a data type.
    /// </summary>
    public class LandevelMstDesignerHelper
    {
        /// <summary>
        /// The column of that name in the list, or null.
        /// </summary>
        public FMstColumnPropertiesData GetColumnDataByNameAndList(List<FMstColumnPropertiesData> colsList, string columnName)
        {
            if (colsList == null || columnName == null)
            {
                return null;
            }
            return colsList.FirstOrDefault(x => columnName.Equals(x.ColumnName));
        }

        /// <summary>
        /// Puts the default value of its data type (or its default master) back in every header
        /// field.
        /// </summary>
        public void HeaderClearProcess(FMstFeaturesData configData)
        {
            HeaderClearProcessByColsList(configData, configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// Clears the header fields of the given columns only.
        /// </summary>
        public void HeaderClearProcessByColsList(FMstFeaturesData configData, FMstColumnPropertiesData[] colsList)
        {
            foreach (FMstColumnPropertiesData col in colsList)
            {
                FMstValuesData data = configData._headerData.GetValue(col.ColumnName);
                if (data != null && GetControlKind(data.DataType) != MstControlKind.Button)
                {
                    configData._headerData.AssignKeyValue(col.ColumnName, GetDefaultValue(col.CommonMst, data.DataType));
                }
            }
            configData._editMstDetails._EditMstId = 0;
        }

        /// <summary>
        /// Empties the rows of every body section.
        /// </summary>
        public void BodyClearProcess(FMstFeaturesData configData)
        {
            FIMstDevExpHelper dexph = new FIMstDevExpHelper();
            foreach (MstBFD bfd in configData.BfdList)
            {
                dexph.ClearBodyDataSource(bfd);
            }
        }

        /// <summary>
        /// Shows the linked columns of a check-box column while it is checked and hides them
        /// otherwise.
        /// </summary>
        public void SetLinkedColumnsVisibility(FMstDynamicData headerData, FMstColumnPropertiesData columnData)
        {
            if (columnData == null || columnData.LinkedColumnsList == null)
            {
                return;
            }
            bool show = headerData.GetBooleanTValue(columnData.ColumnName);
            foreach (FMstColumnPropertiesData linked in columnData.LinkedColumnsList)
            {
                UIElement element = (linked.ParentElement ?? linked.Element) as UIElement;
                if (element != null)
                {
                    element.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The master's own property columns (those saved to a table, other than name, group,
        /// code and description), as read-only columns for the list of masters.
        /// </summary>
        public List<FMstColumnPropertiesData> GetPropertiesColsList(FMstFeaturesData configData)
        {
            string[] systemCols = { FMstCols.Name.ToString(), FMstCols.ParentId.ToString(), FMstCols.Code.ToString(), FMstCols.Description.ToString() };
            List<FMstColumnPropertiesData> result = new List<FMstColumnPropertiesData>();
            foreach (FMstColumnPropertiesData col in configData.HeaderColsList.OrderBy(x => x.Position))
            {
                if (string.IsNullOrEmpty(col.TableName) || string.IsNullOrEmpty(col.TableColumnName) || systemCols.Contains(col.ColumnName) || GetControlKind(col.DataType) == MstControlKind.Button)
                {
                    continue;
                }
                result.Add(new FMstColumnPropertiesData
                {
                    ColumnName = col.ColumnName,
                    Caption = col.Caption,
                    DataType = col.DataType,
                    TableName = col.TableName,
                    TableColumnName = col.TableColumnName,
                    Width = col.Width,
                    Position = col.Position,
                    IsHidden = col.IsHidden,
                    IsReadOnly = true,
                    MstTypeGroup = col.MstTypeGroup
                });
            }
            return result;
        }

        /// <summary>
        /// Set by a screen that creates its masters elsewhere: the FIMasterWindow that hosts it
        /// then collapses its New button (btnMaster).
        /// </summary>
        public bool IsCreateMasterButtonHidden { get; private set; }

        public void CreateMasterButtonHideProcess()
        {
            IsCreateMasterButtonHidden = true;
        }

        /// <summary>
        /// Moves the keyboard focus to the first visible, enabled control of the columns, in the
        /// order of their Position.
        /// </summary>
        public void FirstControlFocus(FMstColumnPropertiesData[] colsList)
        {
            if (colsList == null)
            {
                return;
            }
            foreach (FMstColumnPropertiesData col in colsList.OrderBy(x => x.Position))
            {
                UIElement element = col.Element as UIElement;
                if (element != null && !col.IsHidden && !col.IsReadOnly && element.IsEnabled && element.Focusable)
                {
                    element.Focus();
                    Keyboard.Focus(element as IInputElement);
                    return;
                }
            }
        }

        /// <summary>
        /// The empty value of a data type: the default master for a combo (an empty one when none
        /// is given), 0 for numbers, false for a check box, today for a date, an empty string
        /// otherwise.
        /// </summary>
        public object GetDefaultValue(CommonMstData defaultMst, string dataType)
        {
            switch (FDataTypeNames.Meant(dataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return defaultMst ?? new CommonMstData();
                case "Decimal":
                case "Qty":
                case "Amount":
                case "Rate":
                    return decimal.Zero;
                case "Int":
                    return 0;
                case "Long":
                    return 0L;
                case "CheckBox":
                case "ValidationColumn":
                    return false;
                case "Date":
                    return DateTime.Now;
            }
            // The design names (FDataTypes) of the same kinds: a combo, a check box or a number.
            switch (GetControlKind(dataType))
            {
                case MstControlKind.Combo:
                    return defaultMst ?? new CommonMstData();
                case MstControlKind.CheckBox:
                    return false;
                case MstControlKind.Number:
                    return decimal.Zero;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The header control a column's data type is laid out as. The designs name their types
        /// both by FMstDataTypes (Button, Combo, CheckBox...) and by FDataTypes (FButton, FCombo,
        /// FBool, FLong...); the masters' designs use more of the FDataTypes names (Bit for their
        /// action buttons, Byte for their flags, FilteredCombobox, Lookup...). Any other name is the
        /// kind of the member it means; the rest (String, FPKey, Date...) is a text box.
        /// </summary>
        public static MstControlKind GetControlKind(string dataType)
        {
            switch (dataType)
            {
                case "Button":
                case "FButton":
                case "btn":
                case "Bit":
                    return MstControlKind.Button;
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                case "FCombo":
                case "ComboBox":
                case "Combobox":
                case "fDataCombo":
                case "fDataLookUp":
                case "FilteredCombobox":
                case "ComboBoxWithPopup":
                case "Lookup":
                case "ObjCombo":
                case "Searchable":
                case "cmdt":
                    return MstControlKind.Combo;
                case "CheckBox":
                case "ValidationColumn":
                case "FBool":
                case "Bool":
                case "Boolean":
                case "Byte":
                case "Check":
                case "fDataCheck":
                    return MstControlKind.CheckBox;
                case "Decimal":
                case "Int":
                case "Qty":
                case "Amount":
                case "Rate":
                case "FLong":
                case "Long":
                case "Integer":
                case "InTeger":
                case "Int32":
                case "Double":
                    return MstControlKind.Number;
                default:
                    // Any other name is laid out as the member it means (FDataTypeNames).
                    string meant = FDataTypeNames.Meant(dataType);
                    return meant != dataType ? GetControlKind(meant) : MstControlKind.Text;
            }
        }

        /// <summary>
        /// The value as a dependency query uses it: the Id of a master, the date as yyyy-MM-dd,
        /// the value itself otherwise (an empty string for none).
        /// </summary>
        public object GetValueForFilling(string dataType, object value)
        {
            GetMstValuesOfDict gvd = new GetMstValuesOfDict();
            switch (FDataTypeNames.Meant(dataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return gvd.GetLongValue(value);
                case "Date":
                    return gvd.GetDateyyyyMMddOfMember(value);
                default:
                    return value ?? string.Empty;
            }
        }
    }
}
