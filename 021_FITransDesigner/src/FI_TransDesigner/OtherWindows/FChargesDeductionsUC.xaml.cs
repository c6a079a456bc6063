/*
 * Builds and shows a modal charges-and-deductions window for one parent transaction row, then
 * writes the edited grid configuration back onto that row. The constructor assembles the column
 * configuration, applies the role's saved screen settings and a default size, builds the grid,
 * copies account ids from the parent row onto the body and only then calls ShowDialog. On load,
 * earlier saved rows are restored and, in edit mode, the body may be locked. Grid callbacks
 * recompute taxes when a cell loses focus, stamp the same accounts onto new rows and handle
 * deletion. OK stores the configuration under the ChargesDeductions key and carries totals forward
 * to the parent row.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Sub-window whose grid callbacks come from LandevelBaseTrans, and whose configuration button
    /// is handled through IFSubWindowConfig.
    /// </summary>
    public class FChargesDeductionsUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Design helper bound to this window, used to build the grid, create and validate rows and
        /// run deletion.
        /// </summary>
        LandevelTransDesigner _dh;
        /// <summary>
        /// Key used to read the contra ledger account from the parent row; it is set once in the
        /// constructor.
        /// </summary>
        private string partyName = string.Empty;
        public CustomWindow cwin;
        /// <summary>
        /// Parent transaction row: source of the account ids stamped on body rows and the place
        /// where the result is stored.
        /// </summary>
        FTransDynamicData _rowData;
        CustomGrid mainGrid;
        int _transactionType;
        FIDevExpHelper _dexph;
        /// <summary>
        /// A non-empty EditCatogery makes Cwin_Loaded consider locking the body.
        /// </summary>
        EditTransDetails _editTransDetails;
        /// <summary>
        /// ShowDialog is the last step, so this constructor returns only after the window closes;
        /// creating an instance is what displays the dialog.
        /// </summary>
        public FChargesDeductionsUC(FTransDynamicData rowData, int transactionType, EditTransDetails editTransDetails)
        {

            _editTransDetails = editTransDetails;
            _transactionType = transactionType;
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            FChargesDeductionsDesign newEvent = new FChargesDeductionsDesign(this);
            _configData = newEvent.GetChargesDeductionCols();
            // Guards AddRange below, which would throw on a null list.
            if(_configData.screenFunctionalityList==null)
            {
                _configData.screenFunctionalityList= new List<ScreenLevelFunctionalityData>();
            }
            _configData.screenFunctionalityList.AddRange(newEvent.GetFunctionality(_configData, transactionType));
            // Runs after the functionality list is filled, so the role-level settings for this tab
            // are applied to the complete default configuration.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ChargeDeduction), LoginUserSession._userConfigRoleId, _configData);
            // Must precede GetHeaderDesignProcess so the grid is built from a configuration that
            // already has a size.
            _configData = SetWindowHeightWidth(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The parent row's "Party" value is preferred as contra account; without that key, its
            // AccountId value is used instead.
            if (_rowData._MyDict.ContainsKey("Party"))
            {
                partyName = "Party";
            }
            else
            {
                partyName = FCols.AccountId.ToString();
            }
            
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> memberData = _dexph.GetBodyDataSource(bfd).ToList();
            // Stamping happens here only when the body holds exactly one row; saved rows are
            // stamped later in GetExistingData.
            if (memberData.Count == 1)
            {
                memberData[0].AssignKeyValue(FCols.LedgerContraAccount.ToString(), _rowData.GetCMDTValue(partyName));
                // PryContraAccId is added as a Long-typed member, while the GST account keys below
                // are assigned like ordinary keys.
                memberData[0].AddMemberToDict(FTransCols.PryContraAccId.ToString(), FDataTypes.Long.ToString(), _rowData.GetCMDTValue(FCols.TaxTexesAccId.ToString()));
                memberData[0].AssignKeyValue(FTransCols.CDCGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.CGST_IN_ACCOUNT.ToString()));
                memberData[0].AssignKeyValue(FTransCols.CDSGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.SGST_IN_ACCOUNT.ToString()));
                memberData[0].AssignKeyValue(FTransCols.CDIGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.IGST_IN_ACCOUNT.ToString()));
            }
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Charges Deductions", false, this);
            // Subscribed before ShowDialog, otherwise the Loaded event would already have passed
            // and saved rows would not be restored.
            cwin.Loaded += Cwin_Loaded;


            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Restores saved rows, fills each row's combo sources and, in edit mode, may lock the
        /// body.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (_rowData.GetTValue(FCols.ChargesDeductions.ToString()) != null)
            {
                // A saved value of any other type is ignored and the grid keeps its fresh rows.
                if (_rowData.GetTValue(FCols.ChargesDeductions.ToString()) is FTransFeaturesData)
                {
                     GetExistingData((FTransFeaturesData)_rowData.GetTValue(FCols.ChargesDeductions.ToString()));
                }
            }
            _dexph.FocusToBody(bfd);
            List<FTransDynamicData> memberData = _dexph.GetBodyDataSource(bfd).ToList();
            for (int i=0;i<memberData.Count;i++)
            {
                _dexph.AssignValuesToComboItemSource(bfd, memberData[i]);
            }
            // The body is locked unless the parent AccountId element is an enabled ComboBox; a
            // disabled ComboBox, another control or a missing element all lead to
            // ReadOnlyDevExpBody.
            if (_editTransDetails.EditCatogery != "")
            {
                FTransValuesData tValuesData = _rowData._MyDict[FCols.AccountId.ToString()];
                if (tValuesData != null && tValuesData.Element != null)
                {
                    object ctrl = tValuesData.Element;
                    if (ctrl != null && ctrl is ComboBox)
                    {
                        if (((ComboBox)ctrl).IsEnabled.Equals(false))
                        {
                            _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);
                        }
                    }
                    else
                    {
                        _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);
                    }
                }
                else
                {
                    _dexph.ReadOnlyDevExpBody(_configData, _editTransDetails.EditCatogery);
                }
            }
        }

        /// <summary>
        /// Replaces only zero dimensions and returns the same object it was given; for example
        /// height 0 and width 700 become 500 by 700.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }
            return configdata;
        }

        /// <summary>
        /// With an empty grid the configuration is saved without validation; otherwise header, body
        /// and financial-account checks run in that order, and the first failure leaves the window
        /// open with nothing saved.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var dataGridValidation = _dexph.GetBodyDataSource(bfd).ToList().Count();
            if (dataGridValidation > 0)
            {
                var validHeader = new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData);
                if (validHeader)
                {
                    var validBody = new LandevelTransValidationHelper().BodyValidation(_configData);
                    if (validBody)
                    {
                        var validCommon = new LandevelTransValidationHelper().FinancialAccountsValidation(_configData, _configData.screenFunctionalityList);
                        if (validCommon)
                        {
                            // OKClicked is set before Close so the window reports acceptance when
                            // it closes.
                            cwin.OKClicked = true;
                            _rowData.AssignKeyValue(FCols.ChargesDeductions.ToString(), _configData);
                            LandevelFormulaAndFunctionProcess frwrd = new LandevelFormulaAndFunctionProcess();
                            // Totals are carried forward only after the configuration is stored on
                            // the parent row.
                            frwrd.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                            cwin.Close();
                        }
                    }
                }

            }
            else
            {
                cwin.OKClicked = true;
                _rowData.AssignKeyValue(FCols.ChargesDeductions.ToString(), _configData);
                LandevelFormulaAndFunctionProcess frwrd = new LandevelFormulaAndFunctionProcess();
                frwrd.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                cwin.Close();
            }
		}

        /// <summary>
        /// For each saved block that has rows, finds the block with the same address in the current
        /// configuration, refreshes the account ids on every row from the parent row and binds a
        /// new collection to that grid.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    ObservableCollection<FTransDynamicData> memberData = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    
                    if (memberData.Count() > 0)
                    {
                        // Looked up by address so the rows are bound to the grid built for this
                        // window, not to the saved block.
                        BFD bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        // Each Select is forced by ToList only for its side effect on the rows;
                        // the resulting lists are discarded.
                        memberData.Select(x => { x.AssignKeyValue(FCols.LedgerContraAccount.ToString(), _rowData.GetCMDTValue(partyName)); return x; }).ToList();
                        memberData.Select(x => { x.AddMemberToDict(FTransCols.PryContraAccId.ToString(), FDataTypes.Long.ToString(), _rowData.GetCMDTValue(FCols.TaxTexesAccId.ToString())); return x; }).ToList();
                        memberData.Select(x => { x.AssignKeyValue(FTransCols.CDCGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.CGST_IN_ACCOUNT.ToString())); return x; }).ToList();
                        memberData.Select(x => { x.AssignKeyValue(FTransCols.CDSGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.SGST_IN_ACCOUNT.ToString())); return x; }).ToList();
                        memberData.Select(x => { x.AssignKeyValue(FTransCols.CDIGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.IGST_IN_ACCOUNT.ToString())); return x; }).ToList();
                        _dexph.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(memberData));
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to body columns, whose address starts with "B", and always finishes with the
        /// base handler.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            if (columnData!=null  && columnData.Address.StartsWith("B") && rowData!=null)
            {
                switch(columnData.ColumnName)
                {
                    case "AccountId":
                        new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, _rowData,true);
                        break;
                    // When the balance to adjust and the new charge are both positive, the balance
                    // is cleared; for example balance 100 and charges 20 leave balance 0 before
                    // taxes are recalculated.
                    case "CDCharges":
                        if (rowData.GetDecimalTValue(FCols.BalanceToAdjust.ToString())>0)
                        {
                            if (rowData.GetDecimalTValue(FCols.CDCharges.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FCols.BalanceToAdjust.ToString(), 0m);
                            }
                        }
                        new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, _rowData, true);
                        break;
                    // If charges and balance to adjust are both positive, charges and deductions
                    // are both reset to 0 before recalculating, this time with false as the last
                    // argument.
                    case "CDDeductions":
                        if (rowData.GetDecimalTValue(FCols.CDCharges.ToString()) > 0)
                        {
                            if (rowData.GetDecimalTValue(FCols.BalanceToAdjust.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FCols.CDCharges.ToString(), 0m);
                                rowData.AssignKeyValue(FCols.CDDeductions.ToString(), 0m);
                            }
                        }
                        new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, _rowData, false);
                        break;
                }
            
            }
            return base.LostKeyboardFocus(sender, columnData,rowData);
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
             return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// A newly created row gets the same contra, tax and GST account ids as the constructor
        /// stamps; a null row is returned unchanged.
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData newRowData_Body = _dh.NewRowData(bfd);
            if (newRowData_Body!=null)
            {
                newRowData_Body.AssignKeyValue(FCols.LedgerContraAccount.ToString(), _rowData.GetCMDTValue(partyName));
                newRowData_Body.AddMemberToDict(FTransCols.PryContraAccId.ToString(), FDataTypes.Long.ToString(), _rowData.GetCMDTValue(FCols.TaxTexesAccId.ToString()));
                newRowData_Body.AssignKeyValue(FTransCols.CDCGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.CGST_IN_ACCOUNT.ToString()));
                newRowData_Body.AssignKeyValue(FTransCols.CDSGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.SGST_IN_ACCOUNT.ToString()));
                newRowData_Body.AssignKeyValue(FTransCols.CDIGSTAccId.ToString(), _rowData.GetCMDTValue(FCols.IGST_IN_ACCOUNT.ToString()));
            }
            return newRowData_Body;
        }

        /// <summary>
        /// Only a menu item whose header equals "Delete" is handled; any other sender yields null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender!=null)
            {
                CustomMenuItem menuItem = sender as CustomMenuItem;
                if (menuItem != null)
                {
                    if (menuItem.Header.Equals("Delete"))
                    {
                        return _dh.RowDeleteProcessForSubWindows(menuItem, _configData,this, _editTransDetails);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// When the new configuration is assigned, the window closes and a new instance is built,
        /// which shows a fresh dialog from the updated settings.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper fConfigHelper = new FConfigHelper();
            if (fConfigHelper.AssignSubWindowConfiguration(FOtherTabs.ChargeDeduction, _configData, this))
            {
                cwin.Close();
                new FChargesDeductionsUC(_rowData, _transactionType, _editTransDetails);
            }
        }

        /// <summary>
        /// Returns the default columns without applying the default window size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FChargesDeductionsDesign projectAccItemDisp = new FChargesDeductionsDesign();
            return projectAccItemDisp.GetChargesDeductionCols();

        }

        /// <summary>
        /// Unlike GetTransConfigBtnClick, this also fills in the default height and width for zero
        /// dimensions.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData restoredConfigData;
            FChargesDeductionsDesign newEvent = new FChargesDeductionsDesign();
            restoredConfigData = newEvent.GetChargesDeductionCols();
            restoredConfigData = SetWindowHeightWidth(restoredConfigData);
            return restoredConfigData;
        }
    }

}
