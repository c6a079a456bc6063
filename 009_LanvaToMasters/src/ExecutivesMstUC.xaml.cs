/*
 * Runs the executives master screen and presets its executive group from branch preferences. The
 * constructor follows the usual path: load the column configuration, create a FIBaseMstUC, apply
 * role and system columns, then build the grid. On load and on base-control load,
 * AssignBranchWisePartyGroups fills an empty ParentId group value from the single branch's
 * ExecutiveGroupId and records this in a flag. SaveConfiguration reads that flag to empty the
 * value again before the base saves, so the branch default is not stored with the screen
 * configuration.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using TellaDex.Helpers;
using System.Linq;
using ZenviRex.Enums;

namespace LanvaTo.Masters
{
    public class ExecutivesMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors
        /// <summary>
        /// Set true only when AssignBranchWisePartyGroups fills the ParentId group value itself;
        /// nothing in this class sets it back to false.
        /// </summary>
        bool executiveGroupValueAssignedFromMaster = false;
        public ExecutivesMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
        {
            var configData = new MstScreenConfigData().GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);

            baseMstUC = new FIBaseMstUC(MasterTypeId, configData, this);

            new FMstApplyScreenConfigHelper().ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);

            var colsList = _fdh.GetPropertiesColsList(configData);

            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, colsList, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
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
        /// The branch default is placed in the header columns before the base loaded handler runs,
        /// so the value is already there when the base handler runs.
        /// </summary>
        public override void ModifyMastersUC_Loaded1(object sender, RoutedEventArgs e)
        {
             AssignBranchWisePartyGroups(baseMstUC._configData.HeaderColsList);
            base.ModifyMastersUC_Loaded1(sender, e);
        }

        /// <summary>
        /// For example, suppose the user has one branch whose preferences row gives
        /// ExecutiveGroupId 7, and the ParentId column's GroupValue is empty. GroupValue then
        /// becomes "7" and the flag turns true.
        /// </summary>
        private void AssignBranchWisePartyGroups(List<FMstColumnPropertiesData> colsList)
        {
            // Acts only when the session lists exactly one required branch and there are header
            // columns. With zero or several branches, or a null or empty list, nothing changes.
            if (LoginUserSession._userRequiredBranchesList.Count == 1 && colsList != null && colsList.Count > 0)
            {
                var designData = new TransConfigHelper().GetBranchPreferencesInBranchSelectionChanged(FI_SessionLib.Constants.LoginUserSession._userRequiredBranchesList[0].BranchId);
                if (designData != null && designData.Rows.Count > 0 && designData.Columns.Contains("ExecutiveGroupId"))
                {
                    if (designData.Rows[0]["ExecutiveGroupId"] != null)
                    {
                        var executiveGroupValue = designData.Rows[0]["ExecutiveGroupId"].ToString();
                        var executiveGroupObj = colsList.Where(x => x.ColumnName.Equals(FMstCols.ParentId.ToString())).FirstOrDefault();
                        if(executiveGroupObj != null)
                        {
                            // An existing group value is never overwritten. Only a null or empty
                            // one takes the branch default, so SaveConfiguration later clears only
                            // values this method put there.
                            if(string.IsNullOrEmpty(executiveGroupObj.GroupValue))
                            {
                                executiveGroupObj.GroupValue = executiveGroupValue;
                                executiveGroupValueAssignedFromMaster = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same branch default to the configuration passed in, before the base load
        /// processing uses it.
        /// </summary>
        public override void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            AssignBranchWisePartyGroups(configData.HeaderColsList);
            base.BaseMstUCLoadedEventProcess(configData, mstDesignType);
        }

        public override bool SaveConfiguration()
        {
            // If the group value came from branch preferences, it is emptied before the base save,
            // so the saved configuration does not carry the branch default.
            if(executiveGroupValueAssignedFromMaster)
            {
                var executiveGroupObj = baseMstUC._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FMstCols.ParentId.ToString())).FirstOrDefault();
                if (executiveGroupObj != null)
                {
                    executiveGroupObj.GroupValue = string.Empty;
                }
            }

            return base.SaveConfiguration();
        }

        #endregion Methods
    }
}
