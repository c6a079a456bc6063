/*
 * Holds two helpers for a vehicle transaction screen that work on its Body grid.
 * GetColoursbyVehicleModel fills the VehicleColorId combo with the colours linked to the row's
 * vehicle model. ImportChassisValidation checks, for a new transaction only, that each chassis
 * number in the nested chassis grids is not already stored and is listed by exactly one body row.
 * CheckChassisInBodyDataSource does that count using AutoChassisArrayHelp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalroVio;

namespace PelbeRio.ShowRoom.SRHelper
{
    public struct Auto_SR_Helper
    {
        //Get Colours by VehivleModel DropDownProcess
        public void GetColoursbyVehicleModel(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (rowData != null)
            {
                long vehicleModelId = rowData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString()).Id;
                // A model Id of 0 or less, meaning no model chosen, leaves the colour list
                // unchanged.
                if (vehicleModelId > 0)
                {
        // vehicleModelId is a long, so only its digits are placed into the query text; the query
        // returns each colour linked to that model as MstId and Name.
        string q = "declare @vehicleModelId bigint set @vehicleModelId =" + vehicleModelId.ToString() + "\r\nbegin\r\nselect c.ColorId as MstId, dbo.MstName(c.ColorId) as Name\r\nfrom dbo.Mst m\r\njoin dbo.MstVehicleModelColor c on m.MstId = c.MstId\r\nWhere m.MstId IN(@vehicleModelId) \r\nend";
    List<CommonMstData> data = new List<CommonMstData>();
                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                    // When the model has no colours, nothing is added to the combo and its earlier
                    // items stay.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData cData = new CommonMstData();
                            cData.MstId = Convert.ToInt64(dt.Rows[i]["MstId"]);
                            cData.Name = dt.Rows[i]["Name"].ToString();
                            cData.Id = cData.MstId;
                            // The Tag records which model each colour came from.
                            cData.Tag = vehicleModelId.ToString();
                            data.Add(cData);
                        }

                        LandevelDesignerHelper helper = new LandevelDesignerHelper();
                        BFD bfd = helper.GetBFD(FTabs.Body.ToString(), configData);
                        (new FIDevExpHelper()).AddComboItemToComboBoxList(bfd, AutoSR_TransCols.VehicleColorId.ToString(), data);
                    }
                }
            }
        }

        public bool ImportChassisValidation(FTransFeaturesData configData)
        {
            // Only a new transaction, with EditTransId 0, is checked; editing an existing one
            // returns true at once.
            if(configData._editTransDetails._EditTransId == 0)
            {
                FIDevExpHelper devHelper = new FIDevExpHelper();
                // Starts false, so a body with no row carrying nested chassis data, including an
                // empty body, fails the check.
                bool result = false;
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

                var bodyDataSource = (devHelper.GetBodyDataSource(bfd)).ToList();
                for (int i = 0; i < bodyDataSource.Count; i++)
                {
                    if (bodyDataSource[i].GetTValue(AutoSR_TransCols.ChassisNo.ToString()) != null)
                    {
                        // Only rows whose ChassisNo cell holds a nested FTransFeaturesData are
                        // checked; its Body grid holds the chassis numbers entered for that row.
                        if (bodyDataSource[i].GetTValue(AutoSR_TransCols.ChassisNo.ToString()) is FTransFeaturesData)
                        {
                            FTransFeaturesData configData1 = (FTransFeaturesData)(bodyDataSource[i].GetTValue(AutoSR_TransCols.ChassisNo.ToString()));
                            BFD cBfd = devHelper.GetBFD(FTabs.Body.ToString(), configData1);
                            var cBodyDataSource = (devHelper.GetBodyDataSource(cBfd)).ToList();
                            if (cBodyDataSource != null && cBodyDataSource.Count > 0)
                            {
                                for (int c = 0; c < cBodyDataSource.Count; c++)
                                {
                                    string chassisNo = cBodyDataSource[c].GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                                    // Single quotes are doubled so the number stays one SQL
                                    // literal; because the match uses LIKE, a % or _ in a chassis
                                    // number acts as a wildcard.
                                    string q = "Select ChassisNo From dbo.FI_Trans_ASM_ChassisNoMst Where ChassisNo like '" + (chassisNo ?? string.Empty).Replace("'", "''") + "'";
                                    // A match in the stored chassis master shows a message and
                                    // fails the validation at once.
                                    if (!string.IsNullOrEmpty((new GetDataBaseResultHelper()).GetResultFromDB(q)))
                                    {
                                        (new MSGHelper()).MessageBox(MessageType.Information, "'" + chassisNo + "' Chassis No alredy exixst in DataBase.");
                                        return false;
                                    }
                                    else if(CheckChassisInBodyDataSource(chassisNo, bodyDataSource, bodyDataSource[i]))
                                    {
                                        result = true;
                                    }
                                    else
                                    {
                                        (new MSGHelper()).MessageBox(MessageType.Information, "'" + chassisNo + "' ChassisNo already exist for another VehicleModel in current souce.");
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // A nested grid with no rows counts as passing.
                                result = true;
                            }
                        }
                    }

                }
                return result;
            }
            return true;
        }

        private bool CheckChassisInBodyDataSource(string chassisNo, List<FTransDynamicData> bodyDataSource, FTransDynamicData rowData)
        {
            // A null or empty chassis number returns false, which fails the caller's check for
            // that number.
            if (!string.IsNullOrEmpty(chassisNo))
            {
                // Each row's ChassisNos is split on commas and compared by exact string equality,
                // so "A, B" yields " B" and does not match "B". For example, rows "A,B" and "B,C"
                // with chassisNo "B" give two matches and return false; if only row "A,B" matches,
                // the result is true.
                var chassisNoRowData = bodyDataSource.Where(x => new AutoChassisArrayHelp().GetChassisArray(x.GetStringTValue(AutoSR_TransCols.ChassisNos.ToString())).Contains(chassisNo)).ToArray();
                if (chassisNoRowData != null && chassisNoRowData.Count() > 0)
                {
                    if (chassisNoRowData.Count() > 1)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
