/*
 * Builds the locations master screen and locks the branch choice while an existing location is
 * edited. Construction follows the shared path: load the column configuration, create a
 * FIBaseMstUC, apply role and system columns, then lay out the grid. When the base control
 * finishes loading, the edit id in the configuration decides whether the BranchId combo box stays
 * enabled.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using System.Linq;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class LocaitonsMstUC : ModifyMastersUC
    {
        private FMstApplyScreenConfigHelper conHelp;

        #region Constructors

        public LocaitonsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData)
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
        /// An edit id above zero means an existing record is open. Its BranchId combo box is
        /// disabled before base processing runs, so the branch cannot be changed from it. A new
        /// entry, with edit id 0, keeps the combo enabled.
        /// </summary>
        public override void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            if(configData._editMstDetails._EditMstId > 0)
            {
                var itmBranchId = configData.HeaderColsList.Where(x => x.ColumnName.Equals(MstColumns.MstColNames.BranchId.ToString())).FirstOrDefault();
                if (itmBranchId != null)
                {
                    if (itmBranchId.Element != null)
                    {
                        // Only a ComboBox element is disabled. A missing BranchId column, a null
                        // element or another control type leaves the screen as it is.
                        if (itmBranchId.Element is System.Windows.Controls.ComboBox)
                        {
                            (itmBranchId.Element as System.Windows.Controls.ComboBox).IsEnabled = false;
                        }
                    }
                }
            }
            // Base processing runs in every case, whether or not the branch was locked.
            base.BaseMstUCLoadedEventProcess(configData, mstDesignType);
        }

        #endregion Methods
    }
}
