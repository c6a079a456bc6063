using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using SyveNix.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SyveNix.Inventory
{
    /// <summary>
    /// Creates a conversion process master: the products it takes and the products it gives, in
    /// the master XML of ConversionProcessViewModel, saved by the conversion process procedure (a
    /// positive result is the new master's id). As the view model expects, each list ends with
    /// the blank row being entered, which is not saved; filling it adds the next one.
    /// </summary>
    public partial class ConversionProcessUC : UserControl
    {
        readonly ConversionProcessViewModel _viewModel = new ConversionProcessViewModel();

        public ConversionProcessUC()
        {
            InitializeComponent();
            colFromProduct.ItemsSource = _viewModel.FromProductList;
            colToProduct.ItemsSource = _viewModel.ToProductList;
            colFromUnit.ItemsSource = _viewModel.UnitsList;
            colToUnit.ItemsSource = _viewModel.UnitsList;
            spHeader.DataContext = _viewModel._baseMstData;
            dgFromProducts.ItemsSource = _viewModel._fromProductsDataSource;
            dgToProducts.ItemsSource = _viewModel._toProductsDataSource;
            dgFromProducts.CellEditEnding += (s, e) => KeepEntryRow(_viewModel._fromProductsDataSource);
            dgToProducts.CellEditEnding += (s, e) => KeepEntryRow(_viewModel._toProductsDataSource);
        }

        private static void KeepEntryRow(ObservableCollection<ConversionProcessMstPropertiesData> rows)
        {
            if (rows.Last().Product?.BaseData?.Id > 0)
            {
                rows.Add(new ConversionProcessMstPropertiesData());
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            dgFromProducts.CommitEdit(DataGridEditingUnit.Row, true);
            dgToProducts.CommitEdit(DataGridEditingUnit.Row, true);
            KeepEntryRow(_viewModel._fromProductsDataSource);
            KeepEntryRow(_viewModel._toProductsDataSource);
            if (string.IsNullOrWhiteSpace(_viewModel._baseMstData.Name) || _viewModel._fromProductsDataSource.Count < 2 || _viewModel._toProductsDataSource.Count < 2
                || _viewModel._fromProductsDataSource.Concat(_viewModel._toProductsDataSource).Any(x => x.Product?.BaseData?.Id > 0 && (x.Unit?.Id ?? 0) == 0))
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please enter the name and the products, each with its unit.");
                return;
            }
            // The master XML trims the code and the description.
            _viewModel._baseMstData.Code = _viewModel._baseMstData.Code ?? string.Empty;
            _viewModel._baseMstData.Description = _viewModel._baseMstData.Description ?? string.Empty;
            _viewModel._baseMstData.Id = new ConfigurationHelper().GetMasterId();
            _viewModel._baseMstData.TypeId = Convert.ToInt32(MstTypeId.ConversionProcess);
            long result;
            if (long.TryParse(new DataConnHelper().GetResultFromDataBase(OldSPNames.USP_ConversionProcessMst.ToString(), _viewModel.ProductionManagerMstXElementData(), OldTransTypes.NewMasterSave.ToString()), out result) && result > 0)
            {
                new MSGHelper().MessageBox(MessageType.Success, "Conversion process created.");
                _viewModel.ClearingValues();
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "The conversion process was not created.");
            }
        }
    }
}
