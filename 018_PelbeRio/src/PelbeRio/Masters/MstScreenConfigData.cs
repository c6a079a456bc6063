/*
 * Defines three service-schedule column descriptions and the dispatch that decides which master
 * design fills a screen's configuration. GetMastersColumns takes the menu item, switches to its
 * base menu item id when one is set, and hands the feature data to the design struct matching that
 * id. The schedule columns all target the Auto_MstVehicleServiceSchedule table, are 150 wide, and
 * are added by the service-schedule design.
 */
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using ZenviRex.OtherViews;
using CalroVio.Enums;
using System.Windows;
using ZenviRex.Helpers;
using ZenviRex.Controls;
using System.Windows.Controls;
using CalveRel.Constants;
using System;
using ZenviRex.Views;
using PelbeRio.Masters.Designs;

namespace PelbeRio.Masters
{
    #region Sch_NoOfKms

    /// <summary>
    /// ColumnName and TableColumnName both come from AutoMstCols.NoOfKms. This is the only one of
    /// the three schedule columns marked IsRequired.
    /// </summary>
    public struct AutoMst_SchNoOfKms
    {
        public FMstColumnPropertiesData colData;

        public AutoMst_SchNoOfKms(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AutoMstCols.NoOfKms.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "No Of Kms",
                TableName = AutoMstTables.Auto_MstVehicleServiceSchedule.ToString(),
                TableColumnName = AutoMstCols.NoOfKms.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }

    #endregion
    #region Sch_NextServiceName

    /// <summary>
    /// A masters-typed column holding NextServiceScheduleId, whose lookup group is the
    /// ServiceSchedule master type. This lets a service-schedule record select another record of
    /// that same master type.
    /// </summary>
    public struct AutoMst_NextServicename
    {
        public FMstColumnPropertiesData colData;

        public AutoMst_NextServicename(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AutoMstCols.NextServiceScheduleId.ToString(),
                DataType = FDataTypes.masters.ToString(),
                Caption = "Next Service Name",
                TableName = AutoMstTables.Auto_MstVehicleServiceSchedule.ToString(),
                TableColumnName = AutoMstCols.NextServiceScheduleId.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ServiceSchedule) },
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    #endregion

    #region Service Type

    /// <summary>
    /// Like the next-service column, this is of masters type, but its MstTypeGroup id is
    /// MstTypeId.ServiceType converted to long by Convert.ToInt64.
    /// </summary>
    public struct AutoMst_ServiceTypeId
    {
        public FMstColumnPropertiesData colData;

        public AutoMst_ServiceTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AutoMstCols.ServiceTypeId.ToString(),
                DataType = FDataTypes.masters.ToString(),
                Position = position,
                Address = address,
                Caption = "Service Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ServiceType) },
                TableName = AutoMstTables.Auto_MstVehicleServiceSchedule.ToString(),
                TableColumnName = AutoMstCols.ServiceTypeId.ToString(),
                Width = 150
            };
        }
    }

    #endregion
    /// <summary>
    /// Carries no state; each screen creates one just to call GetMastersColumns.
    /// </summary>
    public struct MstScreenConfigData
    {
        /// <summary>
        /// Returns configData after the matching design has appended its tabs and columns. An id
        /// that matches none of the cases falls through the switch, and the input comes back
        /// untouched.
        /// </summary>
        public FMstFeaturesData GetMastersColumns(LandevelMenuItemData fmData,
    FMstFeaturesData configData, object uc, int masterTypeId)
        {
            int id = fmData.MenuItemId;
            // A positive BaseMenuItemId overrides the item's own id. For example, MenuItemId 40
            // with BaseMenuItemId 7 is dispatched as 7, while a BaseMenuItemId of 0 or less keeps
            // 40.
            if (fmData.BaseMenuItemId > 0)
            {
                id = fmData.BaseMenuItemId;
            }
            // The cases compare the id with MstTypeId values cast to int, so a screen is matched
            // only when its chosen id equals one of those enum values.
            switch (id)
            {
                case (int)MstTypeId.Model:
                    // The "as" cast yields null instead of throwing when uc does not implement
                    // IFContextMenu; the design struct only stores that value. This design returns
                    // the data unchanged, so the Model case adds nothing.
                    configData = new PelbeRio.Masters.Auto_VehicleModelsDesginUC(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MstTypeId.Vehicle:
                    configData = new PelbeRio.Masters.Auto_VehiclesDesginUC(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MstTypeId.ServiceExecutive:
                    // The result is reassigned to configData, but the design appends to and
                    // returns the same object, so the screen's FMstFeaturesData(0) is the one that
                    // gets filled.
                    configData = new PelbeRio.Masters.Auto_ServiceExecutivesDesignUC(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
                case (int)MstTypeId.ServiceSchedule:
                    // This is the only case that adds two tabs, General and Service Schedule,
                    // through the design in the Designs namespace.
                    configData = new PelbeRio.Masters.Designs.Auto_ServiceScheduleDesignUC(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
            }
            return configData;
        }
    }    
}
