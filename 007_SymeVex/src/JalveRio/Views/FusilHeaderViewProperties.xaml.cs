/*
 * Lets a user build a list of header layout entries, with a form bound to one working entry and a
 * grid bound to an observable list seeded from the constructor argument. Add validates the working
 * entry, copies its fields into a new entry, keeps it only if its Address starts with "H", then
 * resets the form. Delete removes the entry under the grid's current cell and renumbers the row
 * headers. The tab-name combo lists the FTabs members whose names start with "H", and the grid
 * shows _hheaderDataSource directly, so changes to that collection appear in it.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JalveRio.Views
{
    public partial class FusilHeaderViewProperties : UserControl
    {
        public ObservableCollection<FusilHeaderpopupViewPropDataUC> _hheaderDataSource;
        FusilHeaderpopupViewPropDataUC _viewData;
        MSGHelper _msgh;
        List<string> headerTabNamesList;
        public CustomWindow win;
        public FusilHeaderViewProperties(List<FusilHeaderpopupViewPropDataUC> headerpropDataSource)
        {
            InitializeComponent();
            _hheaderDataSource = new ObservableCollection<FusilHeaderpopupViewPropDataUC>();
            _viewData = new FusilHeaderpopupViewPropDataUC();
            _msgh = new MSGHelper();
            wpHeaderDesign.DataContext = _viewData;
            dgBodyBody.ItemsSource = _hheaderDataSource;
            dgBodyBody.LoadingRow += DgBodyBody_LoadingRow;
            headerTabNamesList = GetHeaderTabNamesList();
            comboHeaderTabName.ItemsSource = headerTabNamesList;
            // A null argument leaves the grid empty; otherwise each item is added in order.
            if (headerpropDataSource != null)
            {
                for (int i = 0; i < headerpropDataSource.Count; i++)
                {
                    _hheaderDataSource.Add(headerpropDataSource[i]);
                }
            }
        }

        private void DgBodyBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are 1-based: the first row shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        internal List<string> GetHeaderTabNamesList()
        {
            List<string> tabNamesList = new List<string>();
            // Keeps each FTabs member whose name starts with "H", skipping None, in the enum's
            // value order.
            foreach (FTabs headerTabName in Enum.GetValues(typeof(FTabs)))
            {
                if (!headerTabName.ToString().Equals(FTabs.None.ToString()) && headerTabName.ToString().StartsWith("H"))
                {
                    tabNamesList.Add(headerTabName.ToString());
                }
            }

            return tabNamesList;
        }
        private void mibodyDelete_Click(object sender, RoutedEventArgs e)
        {
            BodyDesignRowDeleteProcess();
        }

        private void BodyDesignRowDeleteProcess()
        {
            // Acts only when the current cell belongs to an entry; with no current item nothing is
            // removed and no message appears.
            if (dgBodyBody.CurrentCell.Item is FusilHeaderpopupViewPropDataUC tableDatum)
            {
                _hheaderDataSource.Remove(tableDatum);
                // Rows that are already loaded keep the header they got in LoadingRow, so the
                // remaining rows are renumbered here after a removal.
                DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(dgBodyBody, _hheaderDataSource.Count);
                _msgh.MessageBox(MessageType.Question, "Row deleted successfully.");
            }
            // The selection unit is set on every call, whether or not a row was removed.
            dgBodyBody.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }

        private void btnAddClick_Click(object sender, RoutedEventArgs e)
        {
            if (DataValidation())
            {
                // The fields are copied into a new entry so the grid row stays unchanged when
                // ClearProcess resets _viewData.
                FusilHeaderpopupViewPropDataUC headerDesign = new FusilHeaderpopupViewPropDataUC();
                headerDesign.Address = this._viewData.Address;
                headerDesign.RowDefinition = this._viewData.RowDefinition;
                headerDesign.ColumnDefinition = this._viewData.ColumnDefinition;
                headerDesign.RequiredValidation = this._viewData.RequiredValidation;
                headerDesign.ColSpan = this._viewData.ColSpan;
                headerDesign.RowSpan = this._viewData.RowSpan;
                headerDesign.GBName = this._viewData.GBName;

                // An address that passed validation but doesn't start with "H" is dropped without
                // a message, and the form is still cleared; for example, "h1" passes the duplicate
                // check but is not added.
                if (headerDesign.Address != null && headerDesign.Address.StartsWith("H"))
                {
                    this._hheaderDataSource.Add(headerDesign);
                }
                ClearProcess();
            }
        }

        bool DataValidation()
        {
            if (!string.IsNullOrEmpty(this._viewData.Address))
            {
                // The duplicate check is exact and case-sensitive: with "H1" listed, "H1" is
                // rejected while "h1" passes.
                var result = this._hheaderDataSource.Where(x => x.Address.Equals(_viewData.Address)).FirstOrDefault();
                if (result == null)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Question, "Address already added to body.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Question, "Please Enter Address.");
            }
            return false;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        private void ClearProcess()
        {
            // Resets the form to its defaults: no address, zero row and column, an empty group
            // name, validation required, and both spans at -1.
            this._viewData.Address = null;
            this._viewData.RowDefinition = 0;
            this._viewData.ColumnDefinition = 0;
            this._viewData.GBName = string.Empty;
            this._viewData.RequiredValidation = true;
            this._viewData.ColumnDefinition = 0;
            this._viewData.RowDefinition = 0;
            this._viewData.ColSpan = -1;
            this._viewData.RowSpan = -1;
        }
    }
}
