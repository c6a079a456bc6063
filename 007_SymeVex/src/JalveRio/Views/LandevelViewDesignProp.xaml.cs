/*
 * Edits a list of row and column layout entries in a data grid. A header panel is bound to one
 * scratch entry. The row and column add buttons copy that entry's row or column values into a new
 * entry in the bound collection, then reset it. The grid shows the collection directly, so adds
 * and removes appear at once, and the public collection is what a caller reads back.
 */
using TeltaZa.ControlFactory;
using CalroVio;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for LandevelViewDesignProp.xaml
    /// </summary>
    public partial class LandevelViewDesignProp : UserControl
    {
        /// <summary>
        /// Filled in the constructor with the items of the passed list, in order. A null list
        /// leaves it empty.
        /// </summary>
        public ObservableCollection<TransConfigDesignData> _viewDesignProperties;
        TransConfigDesignData _rowData;
        MSGHelper _msgh;
        public CustomWindow win;

        public LandevelViewDesignProp(List<TransConfigDesignData> viewpropDataSource)
        {
            InitializeComponent();

            _viewDesignProperties = new ObservableCollection<TransConfigDesignData>();
            _rowData = new TransConfigDesignData();
            _msgh = new MSGHelper();
            wpHeaderDesign.DataContext = _rowData;

            dgBodyBody.ItemsSource = _viewDesignProperties;
            dgBodyBody.LoadingRow+=DgBodyBody_LoadingRow;
            if (viewpropDataSource != null)
            {
                for (int i = 0; i < viewpropDataSource.Count; i++)
                {
                    _viewDesignProperties.Add(viewpropDataSource[i]);
                }
            }
        }

        /// <summary>
        /// Numbers each row header from 1, so the row at index 0 shows "1".
        /// </summary>
        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header= (e.Row.GetIndex() + 1).ToString();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Resets the scratch entry to -1 for row and column and to 0 for height and width.
        /// </summary>
        void ClearProcess()
        {
            _rowData.Row = -1;
            _rowData.RowHeight = 0;
            _rowData.Col = -1;
            _rowData.ColWidth = 0;
        }

        private void mibodyDelete_Click(object sender, RoutedEventArgs e)
        {
            BodyDesignRowDeleteProcess();
        }

        /// <summary>
        /// Removes the item under the current cell, if there is one. The row headers are then
        /// renumbered for the new count, because LoadingRow numbers rows only as they load.
        /// </summary>
        void BodyDesignRowDeleteProcess()
        {
            DataGridCellInfo gInfo = dgBodyBody.CurrentCell;

            TransConfigDesignData _selectedData = dgBodyBody.CurrentCell.Item as TransConfigDesignData;

            if (_selectedData != null)
            {
                _viewDesignProperties.Remove(_selectedData);
                DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgBodyBody, _viewDesignProperties.Count);
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Row deleted successfully.");
            }
            dgBodyBody.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }
        private void btnRowAddClick_Click(object sender, RoutedEventArgs e)
        {
            // A row entry carries only Row and RowHeight; its Col and ColWidth keep the new
            // object's defaults.
            TransConfigDesignData newData = new TransConfigDesignData();
            newData.Row = _rowData.Row;
            newData.RowHeight = _rowData.RowHeight;
            _viewDesignProperties.Add(newData);
            ClearProcess();
        }

        private void btnRowClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        private void btnColAddClick_Click(object sender, RoutedEventArgs e)
        {
            // Column counterpart of the row add: only Col and ColWidth are copied into the new
            // entry.
            TransConfigDesignData newData = new TransConfigDesignData();
            newData.Col = _rowData.Col;
            newData.ColWidth = _rowData.ColWidth;
            _viewDesignProperties.Add(newData);
            ClearProcess();
        }
    }
}
