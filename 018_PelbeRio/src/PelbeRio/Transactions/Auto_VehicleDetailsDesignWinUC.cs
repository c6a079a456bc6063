/*
 * Builds the field layout for a vehicle details form. GetVehicleDetailsCols creates a new
 * FTransFeaturesData and adds two rows, each 30 high. Into its single HeaderColsList it puts
 * fifteen vehicle columns under a "Vehicle Info" group at the Header address, then twelve
 * insurance and nominee columns under a "CRM" group at the Footer address. It then sets the label
 * width of the header columns. GetSalesLedgerFunctionality returns an empty list, so this form
 * adds no pendings or ledger entries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.Transactions
{
    public struct Auto_VehicleDetailsDesignWinUC
    {
        IFContextMenu _iContextMenu;
        /// <summary>
        /// The as cast leaves _iContextMenu null, without throwing, when the passed object does not
        /// implement IFContextMenu.
        /// </summary>
        public Auto_VehicleDetailsDesignWinUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetVehicleDetailsCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            {
                configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
                configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });
                // RowDefinitions 0 matches the first DesignList entry (Row 0), and the group's
                // fields are stacked vertically.
                HFD group1 = new HFD(0)
                {
                    GBName = "Vehicle Info",
                    RowDefinitions = 0,
                    address = FTabs.Header.ToString(),
                    TOrientation = Orientation.Vertical
                };

                // Pre-increment makes the first column's position 1; after the last vehicle
                // column, j is 15.
                int j = 0;
                configData.HeaderColsList.Add(new AutoSr_Code(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_Description(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleTypeId(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_MakeId(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleModelId(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleSubName(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleYrofManufacture(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleDateofReg(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleLocofRTA(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleEngNo(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleChassisNo(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleKey(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleColorId(++j, group1.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleHypothecation(++j, group1.address).colData);
               
                configData.HeaderColsList.Add(new AutoSr_VehicleCubicCapcity(++j, group1.address).colData);

                configData.HfdList.Add(group1);

                HFD group2 = new HFD(0)
                {
                    RowDefinitions = 1,
                    GBName = "CRM",
                    address = FTabs.Footer.ToString()
                };

                // A fresh counter, so the CRM columns are numbered 1 to 12 again rather than
                // continuing from 16; each position is paired with the Footer address instead of
                // the Header one.
                int k = 0;

                configData.HeaderColsList.Add(new AutoSr_InsPolicyNo(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsTypeId(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsCompanyId(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_VehicleFuelUsed(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsuranceValue(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsurancePremimum(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsuranceDueDate(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsInfo1(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_InsInfo2(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_NomineeName(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_NomineeAge(++k, group2.address).colData);
                configData.HeaderColsList.Add(new AutoSr_NomineeRelation(++k, group2.address).colData);

                configData.HfdList.Add(group2);

                // Select is lazy, so ToList is what forces the lambda to run over HeaderColsList
                // and assign LabelWidth 130 to each element it visits. Because both groups share
                // the list, columns from both are covered. The list ToList produces is thrown
                // away.
                configData.HeaderColsList.Select(x => { x.LabelWidth = 130; return x; }).ToList();
            }

            return configData;
        }





        #region FunctionalityLevel


        /// <summary>
        /// Calling by engine
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            // configData is not read; every call returns a new empty list.
            return new List<ScreenLevelFunctionalityData>();
        }
        #endregion
    }



}
