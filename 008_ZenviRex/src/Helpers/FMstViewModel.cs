/*
 * Builds the SQL text that saves or updates a master record. A header-table statement comes from
 * one query helper and the dynamic-column statement from another, and the two are joined line by
 * line.
 */
using DevExpress.Mvvm;
using CalroVio;
using TellaDex.Helpers;
using BranoVo.Helpers;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Helpers
{
    public struct FMstViewModel
    {
        #region Query

        public string GetMstSaveQuery(long mstId, FMstFeaturesData configData, int MasterTypeId)
        {
            StringBuilder sbquery = new StringBuilder();

            // The header insert takes Name, Code and Description as text and ParentId as the Id of
            // its combo value, with 0 as the last argument.
            var mstheaderquer = new LandevelMstQueryHelper().PrepareMstInsertQuery(MasterTypeId, mstId, configData._headerData.GetStringTValue(FMstCols.Name.ToString()), configData._headerData.GetCMDTValue(FMstCols.ParentId.ToString()).Id, configData._headerData.GetStringTValue(FMstCols.Code.ToString()), configData._headerData.GetStringTValue(FMstCols.Description.ToString()), 0);
            sbquery.AppendLine(mstheaderquer);

            // The dynamic-column statement follows the header insert, each on its own line.
            var dynamicMstQuery = new LandevelMstQueryHelper().MstQueryPreparation(configData, mstId, MasterTypeId);
            sbquery.AppendLine(dynamicMstQuery);
            return sbquery.ToString();
        }

        public string GetMstUpdateQuery(long mstId, FMstFeaturesData configData, int masterTypeId)
        {
            StringBuilder updateQuery = new StringBuilder();

            // The header-table update comes first, built from the header data alone.
            var mstheaderquer = new LandevelMstUpdateQueryHelper().MstTableUpdateQuery(mstId, configData._headerData, masterTypeId);
            updateQuery.AppendLine(mstheaderquer);

            var mst2query = new LandevelMstUpdateQueryHelper().FPrepareUpdateQuery(configData, mstId, masterTypeId);
            // A failed column update (null) drops the whole update, so nothing of it is run.
            if (mst2query == null)
            {
                return string.Empty;
            }
            updateQuery.AppendLine(mst2query);

            // Trim removes the trailing line break left by AppendLine.
            return updateQuery.ToString().Trim();
        }
        #endregion
    }
}
