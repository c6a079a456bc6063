/*
 * Opens a dialog for reviewing the calculated pay components of one body row. The constructor
 * loads the column configuration and adds its functionality, then builds the grid. It fills the B1
 * grid either from a configuration already saved on the row or from the employee's pay structure,
 * and then opens the window. Pressing OK writes the configuration back to the row and carries its
 * totals up to the row.
 */
using CalroVio.Enums;
using CalroVio;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Linq;
using CalveRel.Constants;
using System.Collections.Generic;

namespace EvnoVel.Transactions
{
    public class PayrollCalcComponentsSubWindowUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The caller's body row. On OK its Calculated value is replaced and totals are carried
        /// into it.
        /// </summary>
        FTransDynamicData _rowData;
        CustomGrid mainGrid;
        FIDevExpHelper _dexph;
        string partyName = string.Empty;

        public PayrollCalcComponentsSubWindowUC(FTransDynamicData rowData, long employeeId, long payStructureId)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();

            PayrollCalcComponentsSubWindowDesignUC designUC = new PayrollCalcComponentsSubWindowDesignUC(this);
            // The design's column configuration replaces _configData before anything else reads
            // it.
            _configData = designUC.GetCalculatedPayCompenentCols();

            // Guarantees a list exists so the AddRange below cannot fail on null.
            if (_configData.screenFunctionalityList == null)
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();

            _configData.screenFunctionalityList.AddRange(designUC.GetSalesLedgerFunctionality(_configData));

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // Must run after the header design, because it fills the B1 grid created there.
            GetExisitingData(employeeId, payStructureId, rowData);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Calc Components", false, this);

            // Keeps the window 200 units shorter and 400 units narrower than the primary screen.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 400;

            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }

        /// <summary>
        /// On load, focuses the B1 grid and fills the combo item sources for each existing row.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.FocusToBody(bfd);
            var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < bodyData.Count; i++)
            {
                _dexph.AssignValuesToComboItemSource(bfd, bodyData[i]);
            }
        }

        /// <summary>
        /// Replaces a zero height with 300 and a zero width with 450. Any non-zero size is kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 300;

            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 450;

            return configdata;
        }

        /// <summary>
        /// With grid rows, header and body validation must both pass, or the window stays open.
        /// With an empty grid, OK is accepted without validation. Either way the configuration is
        /// stored in the row's Calculated value and totals are carried forward before closing.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_dexph.GetBodyDataSource(bfd).ToList().Count() > 0)
            {
                if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
                {
                    if (new LandevelTransValidationHelper().BodyValidation(_configData))
                    {
                        cwin.OKClicked = true;
                        _rowData.AssignKeyValue(PRTansCols.Calculated.ToString(), _configData);

                        LandevelFormulaAndFunctionProcess functionProcess = new LandevelFormulaAndFunctionProcess();
                        functionProcess.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                        cwin.Close();
                    }
                }
            }
            else
            {
                cwin.OKClicked = true;
                _rowData.AssignKeyValue(PRTansCols.Calculated.ToString(), _configData);
                LandevelFormulaAndFunctionProcess functionProcess = new LandevelFormulaAndFunctionProcess();
                functionProcess.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                cwin.Close();
            }
        }

        private void GetExisitingData(long employeeId, long payStructureId, FTransDynamicData rowData)
        {
            try
            {
                // A row opened before reuses its saved configuration instead of recalculating from
                // the pay structure.
                if (rowData.GetTValue(PRTansCols.Calculated.ToString()) != null && rowData.GetTValue(PRTansCols.Calculated.ToString()) is FTransFeaturesData)
                {
                    FillExistingData((FTransFeaturesData)rowData.GetTValue(PRTansCols.Calculated.ToString()));
                }
                else
                {
                    if (_configData.BfdList.Count() > 0)
                    {
                        // The employee is put in the header before the B1 grid is filled from the
                        // employee and pay structure.
                        _configData._headerData.AssignKeyValue(PRTansCols.Employee.ToString(), employeeId);

                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

                        new PayrollDataHelper().CalculatedComponentsBodyFilling(employeeId, bfd, payStructureId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in a message box, and construction carries on, so the window
                // still opens.
                System.Windows.MessageBox.Show(ex.Message, "Calc Components", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// For each source grid that has rows, finds the grid with the same address in the current
        /// config and binds a new collection over the same row objects to it.
        /// </summary>
        private void FillExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var bodyData = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (bodyData.Count() > 0)
                    {
                        var bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bfd, new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(bodyData));
                    }
                }
            }
        }

        public void GetConfigData(object sender)
        {
        }
    }
}
