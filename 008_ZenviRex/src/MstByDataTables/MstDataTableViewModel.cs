/*
 * Turns a list of column property records into grid column descriptors plus an empty DataTable
 * whose schema matches them, and gathers the choice lists for combo-type columns.
 * GetGridColumnsList does the work: it resets Columns, bodyDataSource and ComboItemsList, adds Id
 * and IsChanged int columns, then walks the records in order, mapping each DataType string to an
 * FISettingsType and a table column. Hidden records reach the table but not Columns. Each visible
 * record becomes an MstDTGridColumn, which carries its source record in Tag and the controls
 * object passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using CalveRel.Constants;

namespace ZenviRex.MstByDataTables
{
    /// <summary>
    /// Holds the state that GetGridColumnsList rebuilds; callers read Columns, bodyDataSource and
    /// ComboItemsList after it returns.
    /// </summary>
    public class MstDataTableViewModel
    {
        public virtual DataTable bodyDataSource { get; set; }
        public virtual Dictionary<string, ObservableCollection<CommonMstData>> ComboItemsList { get; set; }
        public ObservableCollection<MstDTGridColumn> Columns { get; private set; }
        public object Tag;
        public FMstFeaturesData _screenConfigData;

        public MstDataTableViewModel()
        {
            // The dictionary is created here because GetGridColumnsList only clears it; without
            // this, the Clear call would throw on a null dictionary.
            ComboItemsList = new Dictionary<string, ObservableCollection<CommonMstData>>();
        }


        /// <summary>
        /// Rebuilds Columns and bodyDataSource on every call, and empties ComboItemsList before
        /// loading the combo choices again.
        /// </summary>
        public void GetGridColumnsList(List<FMstColumnPropertiesData> colsList, IFBodyControls ifcontrols, FMstFeaturesData configData)
        {
            // This is built outside the try, so a failure in its constructor reaches the caller
            // instead of the message box below.
            MstControlEventsProcess mstControlEvents = new MstControlEventsProcess(ifcontrols, configData);
            try
            {
                FIMstDevExpHelper fIMstDevExpHelper = new FIMstDevExpHelper();
                Columns = new ObservableCollection<MstDTGridColumn>();
                bodyDataSource = new DataTable();
                ComboItemsList.Clear();
                // Id and IsChanged are added before any configured column, so they lead the
                // table's column order; on the freshly created table these checks always pass.
                if (!bodyDataSource.Columns.Contains(FCols.Id.ToString()))
                {
                    bodyDataSource.Columns.Add(FCols.Id.ToString(), typeof(int));
                }
                if (!bodyDataSource.Columns.Contains(FCols.IsChanged.ToString()))
                {
                    bodyDataSource.Columns.Add(FCols.IsChanged.ToString(), typeof(int));
                }
                // A null or empty list leaves Columns empty and the table with only Id and
                // IsChanged.
                if (colsList != null && colsList.Count() > 0)
                {

                    for (int i = 0; i < colsList.Count(); i++)
                    {
                        if (colsList[i].IsHidden == false)
                        {
                            MstDTGridColumn column = new MstDTGridColumn();
                            column.FieldName = colsList[i].ColumnName;
                            // Example: Caption "" and ColumnName "Code" with IsRequired true gives
                            // the header "Code*".
                            column.Header = (colsList[i].Caption == string.Empty) ? colsList[i].ColumnName : colsList[i].Caption;
                            if (colsList[i].IsRequired == true)
                            {
                                column.Header += "*";
                            }
                            column.ReadOnly = colsList[i].IsReadOnly;
                            // Only zero gets the default of 100; a negative Width is copied
                            // unchanged.
                            if (colsList[i].Width == 0)
                            {
                                column.Width = 100;
                            }
                            else
                            {
                                column.Width = colsList[i].Width;
                            }
                            // DataType is compared case-sensitively, and any unmatched string
                            // falls through to TextBox. A null DataType throws here and ends the
                            // loop through the catch below.
                            if (colsList[i].DataType.Equals("Combo"))
                            {
                                column.Settings = FISettingsType.ComboBox;
                                column.FieldName = colsList[i].ColumnName;
                                // Choice lists are keyed by FieldName, so two visible combo-type
                                // records with the same ColumnName make Add throw, which stops the
                                // loop with the later columns unbuilt.
                                ComboItemsList.Add(column.FieldName, new ObservableCollection<CommonMstData>(mstControlEvents.GetComboList(null, colsList[i])));
                            }
                            else if (colsList[i].DataType.Equals("CustomCombo"))
                            {
                                column.Settings = FISettingsType.CustomCombo;
                                column.FieldName = colsList[i].ColumnName;
                                ComboItemsList.Add(column.FieldName, new ObservableCollection<CommonMstData>(mstControlEvents.GetComboList(null, colsList[i])));
                            }
                            else if (colsList[i].DataType.Equals("ComboWithGroup"))
                            {
                                // ComboWithGroup shares the CustomCombo setting; only ComboGroup
                                // maps to ComboBoxGroup.
                                column.Settings = FISettingsType.CustomCombo;
                                column.FieldName = colsList[i].ColumnName;
                                ComboItemsList.Add(column.FieldName, new ObservableCollection<CommonMstData>(mstControlEvents.GetComboList(null, colsList[i])));
                            }
                            else if (colsList[i].DataType.Equals("ComboString"))
                            {
                                column.Settings = FISettingsType.TextBox;
                                // ComboString is shown as text bound to the Name member of the
                                // value: ColumnName "Party" becomes FieldName "Party.Name". No
                                // choice list is loaded, and the table column keeps the plain name
                                // "Party".
                                column.FieldName = colsList[i].ColumnName + ".Name";
                            }
                            else if (colsList[i].DataType.Equals("ComboGroup"))
                            {
                                column.Settings = FISettingsType.ComboBoxGroup;
                                column.FieldName = colsList[i].ColumnName;
                                ComboItemsList.Add(column.FieldName, new ObservableCollection<CommonMstData>(mstControlEvents.GetComboList(null, colsList[i])));
                            }
                            else if (colsList[i].DataType.Equals("CheckBox"))
                            {
                                column.Settings = FISettingsType.CheckBox;
                            }
                            else if (colsList[i].DataType.Equals("Qty"))
                            {
                                column.Settings = FISettingsType.DecimalBoxQty;
                            }
                            else if (colsList[i].DataType.Equals("Amount"))
                            {
                                column.Settings = FISettingsType.DecimalBoxAmount;
                            }
                            else if (colsList[i].DataType.Equals("Rate"))
                            {
                                column.Settings = FISettingsType.DecimalBoxRate;
                            }
                            else if (colsList[i].DataType.Equals("Decimal"))
                            {
                                // Decimal uses the same quantity box as Qty.
                                column.Settings = FISettingsType.DecimalBoxQty;
                            }
                            else if (colsList[i].DataType.Equals("Int"))
                            {
                                column.Settings = FISettingsType.IntegerBox;
                            }
                            else if (colsList[i].DataType.Equals("Button"))
                            {
                                column.Settings = FISettingsType.ButtonEdit;
                            }
                            else if (colsList[i].DataType.Equals("Date"))
                            {
                                column.Settings = FISettingsType.DateTime;
                            }
                            else if (colsList[i].DataType.Equals("DropDownButton"))
                            {
                                column.Settings = FISettingsType.DropDownButton;
                            }
                            else
                            {
                                column.Settings = FISettingsType.TextBox;
                            }
                            column.Tag = colsList[i];
                            column._ifcontrols = ifcontrols;

                            // The table column is added once per name, but a repeated visible name
                            // still adds a second grid column. The raw DataType string is passed
                            // on, so the helper decides the column's type.
                            if (!bodyDataSource.Columns.Contains(colsList[i].ColumnName))
                            {
                                fIMstDevExpHelper.AddColumnToDataTable(colsList[i].DataType, colsList[i].ColumnName, bodyDataSource);
                            }
                            Columns.Add(column);

                        }
                        else
                        {
                            // A hidden record gets a table column but no grid column, so it has no
                            // header, width or choice list.
                            if (!bodyDataSource.Columns.Contains(colsList[i].ColumnName))
                            {
                                fIMstDevExpHelper.AddColumnToDataTable(colsList[i].DataType, colsList[i].ColumnName, bodyDataSource);
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, and the method returns normally. Columns and
                // bodyDataSource keep whatever was built before the failure.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }
    }

    /// <summary>
    /// Plain descriptor for one visible grid column, filled by GetGridColumnsList.
    /// </summary>
    public class MstDTGridColumn
    {
        public string FieldName { get; set; }
        public FISettingsType Settings { get; set; }
        public string Header { get; set; }
        public bool ReadOnly { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// Holds the FMstColumnPropertiesData record the column was built from.
        /// </summary>
        public object Tag { get; set; }
        public IFBodyControls _ifcontrols { get; set; }

        public bool IsTouchColumn { get; set; }
    }
}
