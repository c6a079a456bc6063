/*
 * Builds a single-header customer and vehicle entry screen, with no Body grid and no menu items,
 * and attaches a pending appointment link to that header. GetSystemDefinedColumns fills one
 * vertical H0 group on the given configData. Functionality checks HfdList rather than BfdList
 * because this layout adds no grid, and it has to run after GetSystemDefinedColumns on the same
 * object.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;


namespace PelbeRio.Transactions
{
    public class Auto_VehicleCustomerDataDesignUC
    {
        private IFContextMenu _icontextMenu;

        public Auto_VehicleCustomerDataDesignUC(object obj)
        {
            // The as cast stores null instead of throwing when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
           // DefaultVS is set to the literal "CD".
           configData.DefaultVS = "CD";
            // Only two design rows are added, both 50 high, with no spacer rows between header and
            // footer.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 50 });//header 
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 50 });//footer

            // The label width is 130, wider than the 100 used on the spares screens.
            configData.HeaderLabelWidth = 130;
            FI_TransDesigner.TransData.HFD configHFD;
            int i = 0;

            // This is the only group in these layouts that sets TOrientation, here to Vertical.
            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.H0.ToString(),
                TOrientation = Orientation.Vertical,
            };
            // H0 gets 19 columns: the four branch and location fields are 1 to 4, customer,
            // vehicle and insurance fields are 5 to 14, then voucher type 15, executive 16,
            // reference bill number 17, reference bill date 18 and remarks 19.
            configData.HeaderColsList.Add(new Auto_Date(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_CustomerName(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerAddress(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerMobileNo(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerMakeoftheCar(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerYrOfManufacture(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerDateofPurchase(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerVehicleNo(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerInsCompanyName(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerInsPolicyDate(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_CustomerInsExpDate(++i, configHFD.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++i, configHFD.address).colData);
            // The last three columns are widened to 200 before they are added.
            TransColumnPropertiesData refBillNo = new TellaDex.Helpers.FIRefBillNo(++i, configHFD.address).colData;
            refBillNo.Width = 200;
            configData.HeaderColsList.Add(refBillNo);
            TransColumnPropertiesData refBillDate = new TellaDex.Helpers.FIRefBillDate(++i, configHFD.address).colData;
            refBillDate.Width = 200;
            configData.HeaderColsList.Add(refBillDate);
            TransColumnPropertiesData remarks = new TellaDex.Helpers.FIRemarks(++i, configHFD.address).colData;
            remarks.Width = 200;
            configData.HeaderColsList.Add(remarks);

            // This single group is the whole layout, so the returned object gains no BfdList entry
            // from this method.
            configData.HfdList.Add(configHFD);

            return configData;
            
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();

            // With no header group the method returns an empty list, not null.
            if (configData.HfdList.Count() > 0)
            {
                //adding pending functionality
                ScreenLevelFunctionalityData data = new ScreenLevelFunctionalityData(0);

                TransPendingsData tp = new TransPendingsData(0);
                tp.PendingBranch = FCols.BranchId.ToString();

                // Pending appointments are matched by branch and keyed on the vehicle, and this
                // link is attached to the H0 header instead of a grid.
                tp.PendingBase = AutoTransCols.VehicleId.ToString();
                // PendingValue names an AutoTransCols column instead of FCols.Qty, and no value,
                // item or tab addresses are set, unlike the spares request pending.
                tp.PendingValue = AutoTransCols.PendingAppointmentValue.ToString();
                tp.PendingType = Convert.ToInt32(PendingType.APPOINTMENT_PENDING);
                data.address = FTabs.H0.ToString();
                data._screenLevelPendingsList.Add(tp);
                // The list holds at most one entry.
                list.Add(data);
            }
            return list;
        }
    }
}
