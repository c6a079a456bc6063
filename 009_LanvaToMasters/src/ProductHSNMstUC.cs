/*
 * Provides an HSN master screen. The constructor loads the column configuration, applies role
 * settings, merges system columns and lays out the grid, in that order. Saving validates
 * baseMstUC's header data, gets a new master id, builds a save query and executes it. An HSNSearch
 * button on the General tab opens an HSN search control seeded with the row's current HSN name.
 * When the user confirms, the focused result row's name and description are copied into the edited
 * row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace LanvaTo.Masters
{
    public class ProductHSNMstUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;
        public ProductHSNMstUC(LandevelMenuItemData fmData, bool systemDesign)
            : base(fmData, true)
        {
            // The configuration is built fresh for this master type and shared by baseMstUC and
            // the role configuration call.
            FMstFeaturesData configData = new MstScreenConfigData()
                .GetMastersColumns(fmData, new FMstFeaturesData(), this, MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, configData);

            // System-defined columns are merged into _configData before Design renders it.
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this)
                .GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            Design();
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
        /// The HSNSearch button on the General tab runs the search first. Every call then ends in
        /// the base handler, and its result is returned.
        /// </summary>
        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            if (columnData != null && rowData != null)
            {
                FMstDynamicData hsnData = rowData as FMstDynamicData;
                if (columnData.Address == FTabs.General.ToString())
                {
                    switch (columnData.ColumnName)
                    {
                        case "HSNSearch":
                            HSNSearchButtonProcess(hsnData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return base.HButtonProcess(sender, columnData, rowData, configData);
        }

        /// <summary>
        /// Always returns 0, whatever SaveProcess reports. The outcome reaches the user only
        /// through SavingProcess's message.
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

        private void HSNSearchButtonProcess(FMstDynamicData rowData)
        {
            // The search control is given the row's current HSNName value as its starting text.
            SearchHSNUC hsnUC = new SearchHSNUC(this, rowData.GetStringTValue(FCols.HSNName.ToString()));
            // Only when OKClicked is true is anything copied back; otherwise the row is left as it
            // was.
            if (hsnUC.cwin.OKClicked == true)
            {
                // The chosen result is the focused row of the search control's Body tab data.
                MstBFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), hsnUC._configData);
                DataRow dr = _dexph.GetFocusedRow(bfd);
                // Nothing is copied when no row is focused or when the edited row has no keys yet.
                if (dr != null && rowData._MyDict.Count > 0)
                {
                    // Each field is checked on its own, so a result table without BHSNDescription
                    // still fills Name.
                    if (dr.Table.Columns.Contains("BHSNName"))
                    {
                        rowData.AssignKeyValue(FMstCols.Name.ToString(), dr["BHSNName"].ToString());
                    }
                    if (dr.Table.Columns.Contains("BHSNDescription"))
                    {
                        rowData.AssignKeyValue(FMstCols.Description.ToString(), dr["BHSNDescription"].ToString());
                    }
                }
            }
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
