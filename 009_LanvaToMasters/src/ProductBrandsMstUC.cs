/*
 * Provides a product brand master screen that builds its form from the master type's column
 * configuration and saves new records. The constructor applies configuration, merges system
 * columns and lays out the grid, in that order, and runs an EFRIS check that decides whether
 * saving must first pass a URA saving step. Saving validates baseMstUC's header data, gets a new
 * master id, builds a save query and executes it. While the user edits, leaving the markup or
 * margin field on the General tab with a positive value sets the other field to zero.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Windows;

namespace LanvaTo.Masters
{
    public class ProductBrandsMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Set once in the constructor from ZRAHelper.EFRISValidation. When true, SaveProcess
        /// requires the URA saving step to succeed before writing.
        /// </summary>
        bool _isEFRIS = false;
        FMstApplyScreenConfigHelper conHelp;
        public ProductBrandsMstUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            // The configuration is built fresh for this master type and shared by baseMstUC and
            // the role configuration call.
            FMstFeaturesData configData = new MstScreenConfigData()
                .GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, configData, this);

            // System-defined columns are merged into _configData before Design renders it.
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this)
                .GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            // Must follow the configuration steps, since the grid is built from _configData as it
            // stands at this point.
            Design();

            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.EFRISValidation())
            {
                _isEFRIS = true;
            }

            this.Loaded += new RoutedEventHandler(ProductsMstUC_Loaded);
        }

        private void ProductsMstUC_Loaded(object sender, RoutedEventArgs e)
        {
        }


        private void Design()
        {
            // The built grid replaces the control's content and gets a 10-unit margin on every
            // side.
            CustomGrid customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            this.Content = customGrid;
        }

        /// <summary>
        /// The button and the restore action each rebuild the configuration from FMData without
        /// reusing earlier state.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData()
               .GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }
        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData()
                .GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        /// <summary>
        /// Every call ends in the base handler, and its result is returned.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                }
            }
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// Keeps markup and margin from both being positive. For example, leaving MstRSPMarkUp at
        /// 15 sets MstRSPMargin to 0, while leaving it at 0 or below changes nothing. The base
        /// handler runs in every case.
        /// </summary>
        public override int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null)
            {
                // Only columns on the General tab are checked; all other columns go straight to
                // the base handler.
                if (columnData.Address == FTabs.General.ToString())
                {
                    switch (columnData.ColumnName)
                    {
                        case "MstRSPMarkUp":
                            // Both values are read from and written to baseMstUC's header data,
                            // not rowData.
                            if (baseMstUC._configData._headerData.GetDecimalTValue(MstColumns.MstColNames.MstRSPMarkUp.ToString()) > 0)
                            {
                                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.MstRSPMargin.ToString(), 0m);
                            }
                            break;
                        case "MstRSPMargin":
                            if (baseMstUC._configData._headerData.GetDecimalTValue(MstColumns.MstColNames.MstRSPMargin.ToString()) > 0)
                            {
                                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.MstRSPMarkUp.ToString(), 0m);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.HLostKeyboardFocus(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// Always returns 0, whatever SaveProcess reports. The message box in SavingProcess tells
        /// the user the outcome.
        /// </summary>
        public override int SaveMaster()
        {
            SaveProcess();
            return 0;
        }

        private int SaveProcess()
        {
            // Nothing is saved when baseMstUC is null or header validation fails.
            if (baseMstUC != null && ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
            {
                long mstId = new MstListHelper().GetMasterId();
                // A master id of zero or below ends the save without any message.
                if (mstId > 0)
                {
                    string query = _viewModel.GetMstSaveQuery(mstId, baseMstUC._configData, MasterTypeId);
                    if (_isEFRIS)
                    {
                        // If the URA step fails, a failure message is shown and the query is never
                        // executed.
                        if (new EFRIS_MstSavingHelper().MasterSavingProcessForURA(mstId, baseMstUC._configData))
                        {
                            return SavingProcess(query);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Master creation failed.");
                            return 0;
                        }
                    }

                    SavingProcess(query);
                }

            }
            return 0;
        }

        private int SavingProcess(string query)
        {
            // A null or empty query result means success: a message is shown, the form is cleared
            // and 1 is returned. Any other result returns 0 with no message.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Information, "Master Created Successfully.");
                ClearMasterProcess();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Passes the base validation result through unchanged.
        /// </summary>
        public override bool ValidateMaster(FMstFeaturesData baseMstUCConfigData, FMstDynamicData baseMstucheaderData)
        {
            if (base.ValidateMaster(baseMstUCConfigData, baseMstucheaderData))
            {
                return true;
            }
            return false;
        }

        public override int EditMaster(long mstId)
        {
            base.EditMaster(mstId);
            return 0;
        }

        public override bool ImportValidations(string address, MstBFD bfd)
        {
            // The body data source is loaded from the import data before the base validation
            // checks it.
            _dexph.GetBodyDataSource(bfd);
            return base.ImportValidations(address, bfd);
        }

    }
}
