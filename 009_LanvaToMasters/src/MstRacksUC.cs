/*
 * Builds a master-entry screen and saves new records from it. The constructor loads the column
 * configuration, wraps it in a FIBaseMstUC held in baseMstUC, applies the logged-in role's screen
 * settings, merges system-defined columns into _configData, and then lays the grid out as the
 * control's content. Saving validates baseMstUC's header data, gets a new master id, builds a save
 * query from it and executes that query. When the EFRIS check in the constructor succeeds, a URA
 * saving step must also succeed before the query is run.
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
    public class MstRacksUC : ModifyMastersUC
    {
        /// <summary>
        /// Set once in the constructor from ZRAHelper.EFRISValidation. When true, SaveProcess runs
        /// the URA saving step before any database write.
        /// </summary>
        bool _isEFRIS = false;
        FMstApplyScreenConfigHelper conHelp;
        public MstRacksUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            // The column configuration is built fresh for this master type, and the same object is
            // passed to baseMstUC and to the role configuration call.
            FMstFeaturesData configData = new MstScreenConfigData()
                .GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, configData, this);

            // System-defined column properties are read from the configuration and merged into
            // _configData, so the layout built in Design includes them.
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this)
                .GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            // Runs after all configuration merging, because the grid is built from _configData as
            // it stands at this point.
            Design();

            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.EFRISValidation())
            {
                _isEFRIS = true;
            }

        }
        private void Design()
        {
            // The grid returned by MstDesignProcess replaces the control's content and gets a
            // 10-unit margin on every side.
            CustomGrid customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            this.Content = customGrid;
        }
        /// <summary>
        /// The configuration button and the restore action build the configuration in the same way
        /// from FMData. No previously loaded configuration is reused.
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
        /// Always returns 0, whatever SaveProcess reports. The user learns the outcome only from
        /// the message shown in SavingProcess.
        /// </summary>
        public override int SaveMaster()
        {
            SaveProcess();
            return 0;
        }

        private int SaveProcess()
        {
            // Nothing is saved when baseMstUC is null or when validation of its header data fails.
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
            // A null or empty query result counts as success: the user is told the master was
            // created, the form is cleared and 1 is returned. Any other result returns 0 with no
            // message.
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
        public override void HeaderPopupOtherFunctionality(long mstId, string address)
        {

        }

        /// <summary>
        /// The body data source is loaded from the import data before the base validation checks
        /// it.
        /// </summary>
        public override bool ImportValidations(string address, MstBFD bfd)
        {
            _dexph.GetBodyDataSource(bfd);
            return base.ImportValidations(address, bfd);
        }

    }
}
