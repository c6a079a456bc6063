/*
 * Edits the pay component breakdown of one parent payroll row in a pop-up grid window. The
 * constructor builds the column layout, adds screen functionality, applies the role's payroll
 * configuration and wraps the resulting grid in a window. Rows are loaded only when that window
 * raises Loaded, either from components already stored on the parent row or from defaults for the
 * employee and pay structure. Editing an Amount cell re-evaluates every row whose formula contains
 * $$id@@ tokens, substituting other rows' amounts. OK requires earning amounts to total the
 * parent's gross amount and header and body validation to pass, then stores the whole
 * configuration back on the parent row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace EvnoVel.Transactions
{
    public class PayrollAbsoluteSubWindowUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;

        /// <summary>
        /// Parent row being edited: it supplies the gross amount checked on OK and receives the
        /// finished configuration under PayComponents.
        /// </summary>
        FTransDynamicData _rowData;
        CustomGrid mainGrid = new CustomGrid();
        FIDevExpHelper _dexph;
        long _employeeId;
        private long _payStructureId;
        public MSGHelper _msgh;

        /// <summary>
        /// The order matters. The functionality list must exist before AddRange, and role settings
        /// for the payroll tab are applied to the combined columns and functionality. Only then is
        /// the grid built from the result. No rows are loaded here; that waits for the window's
        /// Loaded event.
        /// </summary>
        public PayrollAbsoluteSubWindowUC(FTransDynamicData rowData, long employeeId, long payStructureId)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            _employeeId = employeeId;
            _payStructureId = payStructureId;

            PayrollAbsoluteSubWindowDesignUC absoluteSubDesignUC = new PayrollAbsoluteSubWindowDesignUC(this);
            _configData = absoluteSubDesignUC.GetAbsolutePayCompenentCols();
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData.screenFunctionalityList.AddRange(absoluteSubDesignUC.GetSalesLedgerFunctionality(_configData));
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.Payroll), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Pay Components", false, this);
            // The size cap keeps the window 100 units inside the primary screen in each direction.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 100;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 100;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            GetExisitingData(_employeeId, _payStructureId, _rowData);
        }

        /// <summary>
        /// Only body cells (address starting with B) in the Amount column trigger recalculation.
        /// Header cells and other columns do nothing here, and the base handler runs last in every
        /// case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {

            }
            else
            {
                if (columnData != null && columnData.Address.StartsWith("B"))
                {
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == PRTansCols.Amount.ToString())
                        {
                            try
                            {
                                FormulaCalculationProcess();
                            }
                            catch (InvalidOperationException ex)
                            {
                                _msgh.MessageBox(MessageType.Error, ex.Message);
                            }
                        }
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Single pass in row order. A row whose formula refers to a later row reads that row's
        /// amount as it stands before this pass reaches it. Rows without a formula, or whose
        /// formula has no $$ token, keep their typed amount.
        /// </summary>
        private void FormulaCalculationProcess()
        {
            // B1 is the body holding the pay component rows.
            BFD bODConfigDetail = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            var absoluteSourceData = _dexph.GetBodyDataSource(bODConfigDetail);

            if (absoluteSourceData != null && absoluteSourceData.Count > 0)
            {
                for (int i = 0; i < absoluteSourceData.Count; i++)
                {
                    if (!string.IsNullOrEmpty(absoluteSourceData[i].GetStringTValue(PRTansCols.FormulaVariant.ToString())))
                    {
                        string formula = absoluteSourceData[i].GetStringTValue(PRTansCols.FormulaVariant.ToString());
                        if (formula.Contains("$$"))
                        {
                            // Example: a formula of "$$12@@ * 0.4", with the row for component 12
                            // at 5000, becomes "5000 * 0.4" before Evaluate, giving 2000.
                            decimal val = PayrollCalculationHelper.Evaluate(RecursiveString(formula, absoluteSourceData));
                            absoluteSourceData[i].AssignKeyValue(PRTansCols.Amount.ToString(), val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the first $$name@@ token with the Amount of the first row whose PayComponentId
        /// equals name, then recurses until no $$ remains. Replace swaps every copy of that same
        /// token at once. An id with no matching row is replaced by an empty string. Input with no
        /// $$ at all yields an empty string, not the input.
        /// </summary>
        public string RecursiveString(string baseFormulaStr, ObservableCollection<FTransDynamicData> bodySource)
        {
            var processedFormula = string.Empty;
            if (baseFormulaStr.Contains("$$"))
            {
                // Takes the text between the first $$ and the next @@. If no @@ follows, IndexOf
                // gives -1 and Remove throws ArgumentOutOfRangeException.
                string variableName = baseFormulaStr.Substring(baseFormulaStr.IndexOf("$$") + 2).Remove(baseFormulaStr.Substring(baseFormulaStr.IndexOf("$$") + 2).IndexOf("@@"));
                string val = string.Empty;
                // Convert.ToInt64 throws FormatException when the name between the markers is not
                // numeric.
                var keyData = bodySource.Where(x => x.GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.Equals(Convert.ToInt64(variableName))).ToList();
                if (keyData != null && keyData.Count > 0)
                {
                    val = keyData[0].GetDecimalTValue(PRTansCols.Amount.ToString()).ToString();
                }
                processedFormula = baseFormulaStr.Replace("$$" + variableName + "@@", val);
                if (processedFormula.Contains("$$"))
                {
                    processedFormula = RecursiveString(processedFormula, bodySource);
                }
            }
            return processedFormula;
        }

        /// <summary>
        /// Mutates and returns the same object. A height or width of zero counts as unset and
        /// becomes 300 or 450.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 300;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 450;
            }
            return configdata;
        }

        /// <summary>
        /// Passes only if earnings match gross, then header validation, then body validation; any
        /// failure leaves the window open. On success it marks OKClicked and stores the whole
        /// configuration on the parent row under PayComponents, which GetExisitingData reads back
        /// on the next open. It then hands the body definitions and the parent row to
        /// CarryForwordTotals and closes.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bODConfigDetail = _fdh.GetBFD(FTabs.B1.ToString(), _configData);

            if (AmountValidation(bODConfigDetail) == true)
            {
                if (_dexph.GetBodyDataSource(bODConfigDetail).ToList().Count() > 0)
                {
                    LandevelTransValidationHelper _fvh = new LandevelTransValidationHelper();

                    if (_fvh.HeaderValidation(_configData, _configData._headerData))
                    {
                        _fvh = new LandevelTransValidationHelper();
                        if (_fvh.BodyValidation(_configData))
                        {
                            cwin.OKClicked = true;
                            _rowData.AssignKeyValue(PRTansCols.PayComponents.ToString(), _configData);
                            LandevelFormulaAndFunctionProcess fPro = new LandevelFormulaAndFunctionProcess();
                            fPro.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                            cwin.Close();
                        }
                    }
                }
                else
                {
                    cwin.OKClicked = true;
                    _rowData.AssignKeyValue(PRTansCols.PayComponents.ToString(), _configData);
                    LandevelFormulaAndFunctionProcess fPro = new LandevelFormulaAndFunctionProcess();
                    fPro.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                    cwin.Close();
                }
            }
        }

        /// <summary>
        /// Sums Amount over rows whose component type id is Earning and compares the result with
        /// the parent's GrossAmount after rounding the sum. Math.Round uses banker's rounding, so
        /// 10000.5 becomes 10000 and 10001.5 becomes 10002. Other component types are ignored. An
        /// empty or missing grid returns false without a message.
        /// </summary>
        private bool AmountValidation(BFD bfd)
        {
            ObservableCollection<FTransDynamicData> absoluteSourceData = _dexph.GetBodyDataSource(bfd);
            if (absoluteSourceData != null && absoluteSourceData.Count > 0)
            {
                decimal grossAmount = _rowData.GetDecimalTValue(PRTansCols.GrossAmount.ToString());
                decimal totalEarning = absoluteSourceData.Where(y => y.GetCMDTValue(PRTansCols.PayComponentTypeId.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.Earning))).Sum(x => x.GetDecimalTValue(PRTansCols.Amount.ToString()));
                if (grossAmount == Math.Round(totalEarning))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Total earnings amount should be equal to gross amount.");
                }
            }
            return false;
        }

        /// <summary>
        /// Previously saved components on the parent row take priority. Otherwise defaults are
        /// loaded for the employee and pay structure. Basic amount and formulas are then reapplied
        /// in both cases. A formula that cannot be worked out is reported; any other exception is
        /// swallowed, leaving the grid as far as it got.
        /// </summary>
        private void GetExisitingData(long employeeId, long payStructureId, FTransDynamicData rowData)
        {
            try
            {
                // A stored value counts only when it is an FTransFeaturesData; anything else falls
                // back to default components.
                if (rowData.GetTValue(PRTansCols.PayComponents.ToString()) != null && rowData.GetTValue(PRTansCols.PayComponents.ToString()) is FTransFeaturesData)
                {
                    FillExistingData((FTransFeaturesData)rowData.GetTValue(PRTansCols.PayComponents.ToString()));
                }
                else
                {
                    // Defaults are requested only when the layout has at least one body
                    // definition.
                    if (_configData.BfdList.Count() > 0)
                    {
                        BFD bODConfigDetail = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        new PayrollDataHelper().AbsoluteComponentsBodyFilling(employeeId, bODConfigDetail, payStructureId);
                    }
                }
                PayrollCalculationHelper payrollHelper = new PayrollCalculationHelper();
                payrollHelper.FillBasicAmountFromMain(_configData, _rowData);
                payrollHelper = new PayrollCalculationHelper();
                payrollHelper.FormulaCalculationProcess(_configData);
            }
            catch (InvalidOperationException ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the Amount of the first row to the parent's BasicAmount, then returns, leaving
        /// later matching rows alone. A row matches when its pay component master record has
        /// ComponentId equal to FixedAmt. Each row with an id above zero costs one database query
        /// until a match is found; the query answers the text 1 or 0.
        /// </summary>
        private void FillGrossAmountFromMain()
        {
            BFD bODConfigDetail = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            ObservableCollection<FTransDynamicData> absoluteSourceData = _dexph.GetBodyDataSource(bODConfigDetail);

            if (absoluteSourceData != null && absoluteSourceData.Count > 0)
            {
                for (int i = 0; i < absoluteSourceData.Count; i++)
                {
                    if (absoluteSourceData[i].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id > 0)
                    {
                        string sqlCmd = "if exists(select MstId from  dbo.Payroll_MstPayComponents where MstId =" + absoluteSourceData[i].GetCMDTValue(PRTansCols.PayComponentId.ToString()).Id.ToString() + " and ComponentId = " + Convert.ToInt64(MstIdsEnum.FixedAmt).ToString() + ")" + Environment.NewLine + "select 1" + Environment.NewLine + "else" + Environment.NewLine + "select 0";
                        if (new GetDataBaseResultHelper().GetResultFromDB(sqlCmd).Equals("1"))
                        {
                            absoluteSourceData[i].AssignKeyValue(PRTansCols.Amount.ToString(), _rowData.GetDecimalTValue(PRTansCols.BasicAmount.ToString()));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies each saved body's rows into the body of the current layout that has the same
        /// address. Bodies with no saved rows are skipped, leaving their current rows in place. The
        /// new ObservableCollection is a separate list holding the same row objects.
        /// </summary>
        private void FillExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    ObservableCollection<FTransDynamicData> existData = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (existData.Count() > 0)
                    {
                        BFD bODConfigDetail = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        _dexph.AssignItemSourceToDataGrid(bODConfigDetail, new ObservableCollection<FTransDynamicData>(existData));
                    }
                }
            }
        }

        #region Interface Methods
        /// <summary>
        /// When the configuration helper reports success, this window closes and a fresh instance
        /// is built for the same row, employee and pay structure. Its constructor then reapplies
        /// the current configuration from the start.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.Payroll, _configData, this))
            {
                cwin.Close();
                new PayrollAbsoluteSubWindowUC(_rowData, _employeeId, _payStructureId);
            }
        }
        #endregion

        #region Landevel Transaction Methods
        /// <summary>
        /// Returns the default column layout without touching window size; the restore variant
        /// below also fills in default height and width.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            PayrollAbsoluteSubWindowDesignUC absoluteSubDesignUC = new PayrollAbsoluteSubWindowDesignUC(this);
            return absoluteSubDesignUC.GetAbsolutePayCompenentCols();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata;
            PayrollAbsoluteSubWindowDesignUC absoluteSubDesignUC = new PayrollAbsoluteSubWindowDesignUC(this);
            configdata = absoluteSubDesignUC.GetAbsolutePayCompenentCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
        #endregion
    }
}
