/*
 * Turns a list of column definitions into the column models of a transaction grid, and fills the
 * lookup lists and default body values those columns need. The constructor always puts a fixed
 * row-number column first and then adds one column per definition, in list order. For each
 * definition it builds the header, picks a Settings kind from the resolved data type, and for
 * lookup types loads the item list into ComboItemsList under the column name. It also writes a
 * default entry into the caller's bodyDict for each column name not yet there, so that dictionary
 * is changed as a side effect.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// View model holding the grid's rows, column models, per-row selection flags and lookup lists;
    /// only the column and lookup data are filled here, while Source and SelectedValues start empty
    /// and _ParentGC is left unset.
    /// </summary>
    public class FIAdvGridControlViewModel
    {
        public System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> Source { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<FIGridColumn> Columns { get; private set; }
        public System.Collections.Generic.Dictionary<Guid, bool> SelectedValues { get; set; }
        /// <summary>
        /// Keyed by the bare column name, while the matching column's FieldName carries a ".Id"
        /// suffix.
        /// </summary>
        public virtual System.Collections.Generic.Dictionary<string, System.Collections.ObjectModel.ObservableCollection<CommonMstData>> ComboItemsList { get; set; }

        public TransDevExpGridControl _ParentGC;
        /// <summary>
        /// If colsList is null or empty, only the row-number column is produced and bodyDict is not
        /// touched; otherwise bodyDict must be non-null, since it is read and written for every
        /// column.
        /// </summary>
        public FIAdvGridControlViewModel(List<TransColumnPropertiesData> colsList
            , Dictionary<string, FTransValuesData> bodyDict
            , IFControls ifControls, FusilBaseTrans baseTrans)
        {
            GetMstListHelper gm = new GetMstListHelper();
            ComboItemsList = new Dictionary<string, ObservableCollection<CommonMstData>>();
            SelectedValues = new Dictionary<Guid, bool>();
            Source = new ObservableCollection<FTransDynamicData>();
            Columns = new ObservableCollection<FIGridColumn>();
            // Added before the loop, so the row-number column is always at index 0 and definition
            // i ends up at index i + 1.
            Columns.Add(AddRNoColumn());
            if (colsList != null && colsList.Count() > 0)
            {
                for (int i = 0; i < colsList.Count(); i++)
                {
                    FIGridColumn gridColumn = new FIGridColumn();
                    gridColumn.FieldName = colsList[i].ColumnName;
                    // Falls back to the column name only when Caption equals the empty string.
                    gridColumn.Header = colsList[i].Caption == string.Empty ? colsList[i].ColumnName : colsList[i].Caption;
                    FIDevExpHelper fIDevExpHelper = new FIDevExpHelper();
                    string shortCutKey = fIDevExpHelper.GetShortCutKey(baseTrans, colsList[i].ColumnName);
                    if (!string.IsNullOrEmpty(shortCutKey))
                    {
                        shortCutKey = " " + "(" + shortCutKey + ")";
                    }
                    // The shortcut suffix comes first and the required marker after it, so a
                    // required column with caption "Qty" and shortcut "F2" gets the header "Qty
                    // (F2)*".
                    gridColumn.Header += shortCutKey;
                    gridColumn.ReadOnly = colsList[i].IsReadOnly;
                    gridColumn.Visible = colsList[i].IsHidden ? false : true;

                    if (colsList[i].IsRequired)
                        gridColumn.Header += "*";
                    // Read-only columns are left out of Tab navigation.
                    gridColumn.TabStop = colsList[i].IsReadOnly == true ? false : true;
                    // A width of 0 counts as unset and becomes 100.
                    if (colsList[i].Width == 0)
                        gridColumn.Width = 100;
                    else
                        gridColumn.Width = colsList[i].Width;
                    string datatypep = colsList[i].DataType;
                    // A Custom type is replaced by its CustomDataType when one is given; the
                    // result is then passed through FDataTypeNames.Meant and compared against the
                    // names below.
                    if (datatypep.Equals(FDataTypes.Custom.ToString()) && !string.IsNullOrEmpty(colsList[i].CustomDataType))
                    {
                        datatypep = colsList[i].CustomDataType;
                    }
                    datatypep = FDataTypeNames.Meant(datatypep);
                    if (datatypep.Equals("Combo"))
                    {
                        gridColumn.Settings = FISettingsType.ComboGeneral;
                        // Lookup columns bind to the Id of the value object rather than to the
                        // object itself.
                        gridColumn.FieldName = colsList[i].ColumnName + ".Id";
                        // A positive MstTypeGroup.Id loads the list through GetMstListHelper;
                        // otherwise the list comes from FIControlEvents using the grid's
                        // IFControls.
                        if (colsList[i].MstTypeGroup.Id > 0)
                        {
                            // If two definitions share a column name, the first one's list is kept
                            // and later ones load nothing.
                            if (!ComboItemsList.ContainsKey(colsList[i].ColumnName))
                            {
                                ComboItemsList.Add(colsList[i].ColumnName, new ObservableCollection<CommonMstData>(gm.GetComboBoxesList(colsList[i].MstTypeGroup.Id, colsList[i], 0, 0)));
                            }
                        }
                        else
                        {
                            if (!ComboItemsList.ContainsKey(colsList[i].ColumnName))
                            {
                                ComboItemsList.Add(colsList[i].ColumnName, new ObservableCollection<CommonMstData>(new FIControlEvents(ifControls).GetComboboxListByTypeId(colsList[i], string.Empty, null, null)));
                            }
                        }
                    }
                    else if (datatypep.Equals(FDataTypes.JournalType.ToString()))
                    {
                        // Unlike Combo and CustomCombo, this loads through GetMstListHelper even
                        // when MstTypeGroup.Id is 0 or less.
                        gridColumn.Settings = FISettingsType.JournalType;
                        gridColumn.FieldName = colsList[i].ColumnName + ".Id";
                        if (!ComboItemsList.ContainsKey(colsList[i].ColumnName))
                        {
                            ComboItemsList.Add(colsList[i].ColumnName, new ObservableCollection<CommonMstData>(gm.GetComboBoxesList(colsList[i].MstTypeGroup.Id, colsList[i], 0, 0)));
                        }
                    }
                    else if (datatypep.Equals("CustomCombo"))
                    {
                        gridColumn.Settings = FISettingsType.ComboText;
                        gridColumn.FieldName = colsList[i].ColumnName + ".Id";
                        if (colsList[i].MstTypeGroup.Id > 0)
                        {
                            if (!ComboItemsList.ContainsKey(colsList[i].ColumnName))
                            {
                                ComboItemsList.Add(colsList[i].ColumnName, new ObservableCollection<CommonMstData>(gm.GetComboBoxesList(colsList[i].MstTypeGroup.Id, colsList[i], 0, 0)));
                            }
                        }
                        else
                        {
                            if (!ComboItemsList.ContainsKey(colsList[i].ColumnName))
                            {
                                ComboItemsList.Add(colsList[i].ColumnName, new ObservableCollection<CommonMstData>(new FIControlEvents(ifControls).GetComboboxListByTypeId(colsList[i], string.Empty, null, null)));
                            }
                        }
                    }
                    else if (datatypep.Equals("ComboString"))
                    {
                        gridColumn.Settings = FISettingsType.None;
                        // Text-style lookup types bind to the Name of the value object and get no
                        // special editor settings.
                        gridColumn.FieldName = colsList[i].ColumnName + ".Name";
                    }
                    else if (datatypep.Equals("VoucherString"))
                    {
                        gridColumn.Settings = FISettingsType.None;
                        gridColumn.FieldName = colsList[i].ColumnName + ".Name";
                    }
                    else if (datatypep.Equals("CheckBox"))
                    {
                        // An ImageName switches the check box to its image variant.
                        if (string.IsNullOrEmpty(colsList[i].ImageName))
                        {
                            gridColumn.Settings = FISettingsType.CheckBoxGeneral;
                        }
                        else
                        {
                            gridColumn.Settings = FISettingsType.CheckBoxImageGeneral;
                        }
                    }
                    else if (datatypep.Equals("Qty"))
                    {
                        gridColumn.Settings = FISettingsType.QtyGeneral;
                    }
                    else if (datatypep.Equals("Amount"))
                    {
                        gridColumn.Settings = FISettingsType.AmountGeneral;
                    }
                    else if (datatypep.Equals("Rate"))
                    {
                        gridColumn.Settings = FISettingsType.RateGeneral;
                    }
                    else if (datatypep.Equals("Decimal"))
                    {
                        // Decimal shares the Qty settings.
                        gridColumn.Settings = FISettingsType.QtyGeneral;
                    }
                    else if (datatypep.Equals("Button"))
                    {
                        gridColumn.Settings = FISettingsType.ButtonGeneral;
                    }
                    else if (datatypep.Equals("Date"))
                    {
                        gridColumn.Settings = FISettingsType.DateGeneral;
                    }
                    else if (datatypep.Equals("Int"))
                    {
                        gridColumn.Settings = FISettingsType.NoGeneral;
                    }
                    else
                    {
                        // Any type not matched above gets plain settings.
                        gridColumn.Settings = FISettingsType.None;
                    }
                    gridColumn._ifcontrols = ifControls;
                    gridColumn.IsTouchColumn = colsList[i].IsTouchColumn;
                    FIDevExpHelper fIDevExpHelper1 = new FIDevExpHelper();
                    // Built for every column, but kept only when the column name is missing from
                    // bodyDict.
                    FTransValuesData ftvData = fIDevExpHelper1.GetFTValuesData(colsList[i], null, ifControls);
                    if (!bodyDict.ContainsKey(colsList[i].ColumnName))
                    {
                        // Existing entries are left as they are, so values already in the body
                        // survive; only missing columns get a default derived from the master
                        // data, data type and custom type.
                        ftvData.TValue = new FV2DesignerHelper().GetDefaultValue(colsList[i].CommonMst, colsList[i].DataType, colsList[i].CustomDataType);
                        bodyDict.Add(colsList[i].ColumnName, ftvData);
                    }
                    // The full definition travels in Tag for code that needs more than the mapped
                    // properties.
                    gridColumn.Tag = colsList[i];
                    Columns.Add(gridColumn);
                }
            }
        }

        /// <summary>
        /// Row-number column: read-only, 50 wide, bound to "RNo"; TabStop and Settings are not set,
        /// so they keep their default values and Tab skips it.
        /// </summary>
        public FIGridColumn AddRNoColumn()
        {
            FIGridColumn gridColumn = new FIGridColumn();
            gridColumn.ReadOnly = true;
            gridColumn.Width = 50;
            gridColumn.FieldName = "RNo";
            gridColumn.Header = "RNo";
            gridColumn.ReadOnly = true;
            gridColumn.Visible = true;
            return gridColumn;
        }
    }
    /// <summary>
    /// Plain data holder for one grid column, filled by the view model above; UnboundExpression is
    /// not set there.
    /// </summary>
    public class FIGridColumn
    {
        public string FieldName { get; set; }
        public FISettingsType Settings { get; set; }
        public string UnboundExpression { get; set; }
        public string Header { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; }
        public bool TabStop { get; set; }
        public double Width { get; set; }
        
        public object Tag { get; set; }
        public IFControls _ifcontrols { get; set; }
        public bool IsTouchColumn { get; set; }
    }
}
