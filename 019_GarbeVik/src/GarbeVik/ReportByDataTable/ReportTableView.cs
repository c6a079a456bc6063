/*
 * Extends the DevExpress grid table view so that each column's edit settings get a null value
 * matching its report data type. The first non-empty column set is recorded, and each of those
 * columns has its FieldType changes watched. A change makes sure the column has edit settings and
 * sets their NullValue from the LandevelReportColumnsData in its Tag. Loaded and Unloaded attach
 * and detach these watchers, and isWatching keeps them from being added twice.
 */
using DevExpress.Xpf.Grid;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace GarbeVik.ReportByDataTable
{
    public class ReportTableView : TableView
    {
        /// <summary>
        /// Set once the first non-empty column list has been hooked, so later column updates add no
        /// watchers and new columns are not watched.
        /// </summary>
        bool isFieldTypeInitialized;
        readonly List<ColumnBase> watchedColumns = new List<ColumnBase>();
        bool isWatching;

        public ReportTableView()
        {
            Loaded += OnViewLoaded;
            Unloaded += OnViewUnloaded;
        }

        private void OnViewLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // SetVisibleColumns already subscribes and sets isWatching, so the first Loaded after
            // it does nothing.
            if (isWatching) return;
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ColumnBase.FieldTypeProperty, typeof(GridColumn));
            if (descriptor != null)
                foreach (ColumnBase column in watchedColumns)
                    descriptor.AddValueChanged(column, NullValueChanged);
            isWatching = true;
        }

        private void OnViewUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Detaching on unload ends the value-changed subscriptions on every recorded column; a
            // later Loaded attaches them again.
            if (!isWatching) return;
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ColumnBase.FieldTypeProperty, typeof(GridColumn));
            if (descriptor != null)
                foreach (ColumnBase column in watchedColumns)
                    descriptor.RemoveValueChanged(column, NullValueChanged);
            isWatching = false;
        }

        protected override void SetVisibleColumns(IList<ColumnBase> columns)

        {

            base.SetVisibleColumns(columns);

            if (columns.Count > 0 && !isFieldTypeInitialized)

            {

                isFieldTypeInitialized = true;

                foreach (ColumnBase column in columns)

                {
                    DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ColumnBase.FieldTypeProperty, typeof(GridColumn));

                    if (descriptor != null)
                    {
                        descriptor.AddValueChanged(column, NullValueChanged);
                        watchedColumns.Add(column);
                    }

                }

                isWatching = true;

            }

        }

        /// <summary>
        /// Runs on a FieldType change. Edit settings are created first because SetNullValueProperty
        /// writes to them.
        /// </summary>
        private void NullValueChanged(object sender, EventArgs args)

        {
            GridColumn column = sender as GridColumn;

            if (column.EditSettings == null)
            {

                column.EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();

            }
            SetNullValueProperty(column);
        }
        private void SetNullValueProperty(GridColumn column)
        {
            if (column.Tag != null && column.Tag is LandevelReportColumnsData)
            {
                LandevelReportColumnsData colData = column.Tag as LandevelReportColumnsData;
                if (colData.DataType.Equals(CalroVio.Enums.FDataTypes.SNumeric.ToString()) || colData.DataType.Equals(CalroVio.Enums.FDataTypes.Numeric.ToString()))
                {
                    // Numeric columns get a plain object instance as their null value, and text
                    // columns of type T get an empty string. SetCurrentValue changes the value
                    // without clearing any binding on it. Other types, or tags that are not column
                    // data, keep their null value.
                    column.EditSettings.SetCurrentValue(DevExpress.Xpf.Editors.Settings.BaseEditSettings.NullValueProperty, Activator.CreateInstance(typeof(Object)));
                }
                else if(colData.DataType.Equals(CalroVio.Enums.FDataTypes.T.ToString()))
                {
                    column.EditSettings.SetCurrentValue(DevExpress.Xpf.Editors.Settings.BaseEditSettings.NullValueProperty, string.Empty);
                }
            }
        }
    }
}
