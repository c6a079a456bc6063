/*
 * Hosts a pop-up window where the pay components of one row of a parent transaction are edited and
 * then stored back on that row. The constructor builds the column layout from the design class and
 * appends its screen functionality. It then applies the logged-in role's saved configuration for
 * the pay-components tab and wraps the resulting grid in a window with OK and Close buttons. When
 * the window loads, any configuration already stored on the row under the pay-components key has
 * its body rows copied into the matching grids. On OK the whole configuration object is written
 * back to the row and totals are carried forward into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_MessageLib.Default;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using DevExpress.Xpf.Core;
using System.Data;
using FI_TransDesigner.CustomControls;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using DevExpress.Xpf.Grid;
using GarbeVik;
using FI_SessionLib.Constants;

namespace EvnoVel.Transactions
{
    public class PayrollPayComponentsWin : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer that turns the configuration object into the header grid shown in the window.
        /// </summary>
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Parent row shared with the caller: read once when the window loads and written when OK
        /// is accepted.
        /// </summary>
        private FTransDynamicData _rowData;
        private CustomGrid mainGrid;
        private FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        /// <summary>
        /// Order matters here: the layout must exist and have its functionality appended before
        /// ApplyConfiguration runs on it, and the grid is built only from the object that call
        /// returns.
        /// </summary>
        public PayrollPayComponentsWin(FTransDynamicData rowData)
        {
            _rowData = rowData;

            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            PayrollPayComponentsDesignUC designUC = new PayrollPayComponentsDesignUC(this);

            this._configData = designUC.GetAbsolutePayCompenentCols();

            // Guards against a layout without a functionality list, so AddRange below always has a
            // list to add to.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }

            _configData.screenFunctionalityList.AddRange(designUC.GetSalesLedgerFunctionality(_configData));

            // The returned configuration replaces _configData, so every later step works on the
            // role-adjusted layout rather than the raw design.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.PayComponents), LoginUserSession._userConfigRoleId, _configData);

            this.mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Pay Components", false, this);
            // Caps the window at 100 pixels less than the primary screen in each direction, so a
            // large saved layout still fits on screen.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 100;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 100;

            // Filling from the row waits for Loaded, after the window and its grids have been
            // created.
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(btnOk_Click);
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            GetExisitingData(_rowData);
        }

        /// <summary>
        /// Only a value of type FTransFeaturesData under the pay-components key is used; null or
        /// any other type leaves the grids as built. Exceptions are swallowed, so a failed fill
        /// keeps the window open with whatever rows were copied before the failure.
        /// </summary>
        private void GetExisitingData(FTransDynamicData rowData)
        {
            try
            {
                if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) != null)
                {
                    if (rowData.GetTValue(PRTansCols.PSPayComponents.ToString()) is FTransFeaturesData)
                    {
                        FillExistingData(((FTransFeaturesData)rowData.GetTValue(PRTansCols.PSPayComponents.ToString())));
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// For each body definition in the stored configuration that has rows, looks up the body
        /// with the same address in the current configuration and binds its grid to a new
        /// collection holding those same row objects. Bodies with no rows keep their current
        /// source.
        /// </summary>
        private void FillExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    ObservableCollection<FTransDynamicData> rdata = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (rdata.Count() > 0)
                    {
                        BFD curBfd = _fdh.GetBFD(existConfigData.BfdList[i].address, this._configData);
                        this._dexph.AssignItemSourceToDataGrid(curBfd, new ObservableCollection<FTransDynamicData>(rdata));
                    }
                }
            }
        }

        /// <summary>
        /// Defaults only a zero height or width, to 300 and 450; nonzero saved sizes are kept. Used
        /// when restoring the layout.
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
        /// If the Body grid has rows, header validation and then body validation must both pass,
        /// and on failure the window stays open. With an empty body, validation is skipped. On both
        /// accepted paths the whole configuration is stored on the parent row under the
        /// pay-components key, totals from every body definition are carried into the row, and the
        /// window closes.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

            if (_dexph.GetBodyDataSource(bfd).ToList().Count() > 0)
            {
                if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
                {
                    if (new LandevelTransValidationHelper().BodyValidation(_configData))
                    {
                        // The accepted flag is set before the window closes, so it is already true
                        // once the window is gone.
                        cwin.OKClicked = true;
                        _rowData.AssignKeyValue(PRTansCols.PSPayComponents.ToString(), _configData);
                        new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);

                        cwin.Close();
                    }
                }
            }
            else
            {
                cwin.OKClicked = true;
                _rowData.AssignKeyValue(PRTansCols.PSPayComponents.ToString(), _configData);
                new LandevelFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
                cwin.Close();
            }  
        
        }

        /// <summary>
        /// Sums Amount over the body rows whose pay component type id equals the earnings id and
        /// compares the total with the row's gross amount. For example, gross 5000 with earnings of
        /// 3000 and 2000 passes, while 3000 and 1500 shows the warning and returns false. Null or
        /// empty body data also returns false.
        /// </summary>
        private bool AmountValidation(BFD bfd)
        {
            var rdata = _dexph.GetBodyDataSource(bfd);

            if (rdata != null && rdata.Count > 0)
            {
                var bData = _rowData.GetDecimalTValue(PRTansCols.GrossAmount.ToString());

                var ids = rdata.Where(y => y.GetCMDTValue(PRTansCols.PayComponentTypeId.ToString()).Id.Equals(Convert.ToInt64(MstIdsEnum.earnings))).Sum(x => x.GetDecimalTValue(PRTansCols.Amount.ToString()));

                if (bData == ids)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Total earnings amount should be equal to gross amount.");
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// If the sub-window configuration is accepted, this window closes and a new instance is
        /// built for the same row, so the new layout is read again by its constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.PayComponents, this._configData, this))
            {
                this.cwin.Close();
                new EvnoVel.Transactions.PayrollPayComponentsWin(this._rowData);
            }
        }

        /// <summary>
        /// Returns the raw design layout, without the role configuration or default size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new PayrollPayComponentsDesignUC().GetAbsolutePayCompenentCols();
        }

        /// <summary>
        /// Same raw design layout, with zero height or width replaced by the defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata;

            configdata = new PayrollPayComponentsDesignUC().GetAbsolutePayCompenentCols();

            configdata = SetWindowHeightWidth(configdata);

            return configdata;
        }
    }
}
