/*
 * Runs the financial year master screen with its own save path. The constructor builds the screen
 * in the usual order, then uses ZRAHelper's EFRIS check to set _isEFRIS. Saving validates the
 * header, obtains a new master id and builds the save query. When EFRIS is on, the URA saving step
 * must succeed before that query runs. SavingProcess runs the query, reports success and clears
 * the screen.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using BelveLin.Helpers;
using CalroVio.Enums;

namespace LanvaTo.Masters
{
    public class FinancialYearMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Set once in the constructor; it decides whether a save must first pass
        /// MasterSavingProcessForURA.
        /// </summary>
        bool _isEFRIS = false;

        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public FinancialYearMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            var colsList = _fdh.GetPropertiesColsList(configData);

            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsList, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
            // Checked after Design, so the EFRIS setting affects saving only, not the layout.
            if (new ZRAHelper().EFRISValidation())
            {
                _isEFRIS = true;
            };
        }

        #endregion Constructors

        #region Methods

        private void Design()
        {
            CustomGrid gridMst = _dh.MstDesignProcess(_configData);

            gridMst.Margin = new System.Windows.Thickness(10);

            Content = gridMst;
        }
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return new MstScreenConfigData().GetMastersColumns(FMData, new FMstFeaturesData(), this, MasterTypeId);
        }

        /// <summary>
        /// The result of SaveProcess is not passed on; this override returns 0 to its caller.
        /// </summary>
        public override int SaveMaster()
        {
            SaveProcess();

            return 0;
        }

        /// <summary>
        /// Works in stages: validate, get a new id, build the query, then run it. A null base
        /// control, failed validation or an id that is not above zero returns 0 before any query
        /// runs.
        /// </summary>
        int SaveProcess()
        {
            if (baseMstUC != null)
            {
                if (ValidateMaster(baseMstUC._configData, baseMstUC._configData._headerData))
                {
                    var mstId = new MstListHelper().GetMasterId();
                    if (mstId > 0)
                    {
                        var query = _viewModel.GetMstSaveQuery(mstId, baseMstUC._configData, MasterTypeId);
                        // With EFRIS on, a failed URA step shows "Master creation failed." and
                        // returns 0 without running the query.
                        if (_isEFRIS)
                        {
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
                        else
                        {
                            SavingProcess(query);
                        }
                    }
                }
            }

            return 0;
        }
          /// <summary>
          /// An empty string from ExecuteQueryFromDB counts as success. The user is told,
          /// ClearMasterProcess resets the screen and 1 is returned. A non-empty result returns 0
          /// with no message.
          /// </summary>
          int SavingProcess(string query)
        {
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
            {
                _msgh.MessageBox(MessageType.Information, "Master Created Successfully.");


                ClearMasterProcess();

                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Adds nothing over the base edit; the call passes straight through.
        /// </summary>
        public override int EditMaster(long mstId)
        {
            return base.EditMaster(mstId);
        }
        #endregion Methods
    }
}
