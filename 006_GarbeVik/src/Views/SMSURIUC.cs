/*
 * Builds the SMS URI master screen from a fixed layout: GetSystemDefinedColumns describes one
 * General tab holding the name and a URI column read from MstSMSURI.SMSURI. The constructor hands
 * that layout to the base-master control and the screen configuration, then MstDesignProcess turns
 * it into the grid that becomes the screen's content. The configure and restore buttons both
 * return the same layout.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;

namespace SymeVex.Views
{
    /// <summary>
    /// The SMS URIs (menu SMS URI): masters of type SMSURI, each with the gateway URI in
    /// dbo.MstSMSURI that the SMS sending fills (xxxfusilmsgxxx, xxxfusilmobilexxx) and calls.
    /// Saving, editing and validation come from the masters screen, as for the other masters.
    /// </summary>
    public class SMSURIUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;

        public SMSURIUC()
            : base(new LandevelMenuItemData { MenuItemId = Convert.ToInt32(MstTypeId.SMSURI), MenuItemName = "SMS URI" }, true)
        {
            // The base-master control and the applied screen configuration both start from this
            // one layout.
            FMstFeaturesData configData = GetSystemDefinedColumns();
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData, this);
            new FMstApplyScreenConfigHelper().ApplyConfiguration(this.MasterTypeId, LoginUserSession._userConfigRoleId, configData, this);
            List<FMstColumnPropertiesData> sysCols = _fdh.GetPropertiesColsList(configData);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, sysCols, MasterTypeId);
            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);
            // MstDesignProcess lays out the finished configuration, so it runs after the
            // configuration steps above.
            CustomGrid customGrid = _dh.MstDesignProcess(_configData);
            customGrid.Margin = new Thickness(10);
            this.Content = customGrid;
        }

        /// <summary>
        /// One General tab: the name and the URI.
        /// </summary>
        private FMstFeaturesData GetSystemDefinedColumns()
        {
            FMstFeaturesData configData = new FMstFeaturesData();
            MstHFD hfd = new MstHFD(0);
            hfd.RowDefinitions = (int)FTabs.General;
            hfd.address = FTabs.General.ToString();
            hfd.TabItemName = "General";
            hfd.SPMargin = new Thickness(5);
            // Both columns carry the tab's address, which places them on the General tab; Position
            // orders them, with the name at 1 and the URI at 2.
            configData.HeaderColsList.Add(new FIMstName(1, hfd.address).colData);
            configData.HeaderColsList.Add(new FMstColumnPropertiesData
            {
                ColumnName = "SMSURI",
                DataType = FDataTypes.fDataString.ToString(),
                TableName = "MstSMSURI",
                TableColumnName = "SMSURI",
                Caption = "URI",
                Position = 2,
                Address = hfd.address,
                Width = 400
            });
            configData.HfdList.Add(hfd);
            return configData;
        }

        /// <summary>
        /// Configure and restore both rebuild the fixed layout, so restoring returns to the name
        /// and URI columns.
        /// </summary>
        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            return GetSystemDefinedColumns();
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            return GetSystemDefinedColumns();
        }
    }
}
