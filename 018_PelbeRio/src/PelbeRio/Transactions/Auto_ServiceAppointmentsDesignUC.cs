/*
 * Sets up a header-only screen. GetSystemDefinedColumns adds two rows of height 50, a vertically
 * oriented Header group of 18 columns and a six-column Additional Info group, adds nothing to
 * BfdList, and returns the same configData. No per-column LabelWidth pass runs, so header label
 * sizing is left to HeaderLabelWidth = 130 and each column's constructed value. Functionality
 * returns an empty list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.Transactions
{
    public class Auto_ServiceAppointmentsDesignUC
    {
        private IFContextMenu _icontextMenu;

        public Auto_ServiceAppointmentsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData's lists rather than replacing them, so a second call on the same
        /// object adds every row, group and column again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Don't write any code before this
            configData.DefaultVS = "SA";
            #region Set Designs 
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 50 });
            configData.HeaderLabelWidth = 130;
            #endregion

            #region Header Column Js

            #region Header
            var hfd0 = new HFD(0);
            hfd0.GBName = "Header";
            hfd0.RowDefinitions = 0;
            hfd0.address = FTabs.Header.ToString();
            // Written with its full namespace because System.Windows.Controls is not imported
            // here. Only Header is set to Vertical.
            hfd0.TOrientation = System.Windows.Controls.Orientation.Vertical;

            // i numbers the 18 Header columns 1 to 18. VehicleId, AppointmentTypeId, ServiceTypeId
            // and CouponNo are passed false as their flag, while Location and StorageBin are
            // passed true.
            int i = 0;
            configData.HeaderColsList.Add(new Auto_Date(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, hfd0.address,false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++i, hfd0.address, true).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++i, hfd0.address, true).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++i, hfd0.address,false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new Auto_PartyBalance(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_AppointmentTypeId(++i, hfd0.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_AppointmentDate(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_AppointmentTime(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceTypeId(++i, hfd0.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_CouponNo(++i, hfd0.address, false).colData);
            // Width is changed on the returned column before it is added, so these three fields
            // come out 200 wide.
            var col2 = new FIRefBillNo(++i, hfd0.address).colData;
            col2.Width = 200;
            configData.HeaderColsList.Add(col2);
            var col3 = new FIRefBillDate(++i, hfd0.address).colData;
            col3.Width = 200;
            configData.HeaderColsList.Add(col3);
            var col4 = new FIRemarks(++i, hfd0.address).colData;
            col4.Width = 200;
            configData.HeaderColsList.Add(col4);
            configData.HfdList.Add(hfd0);
            #endregion Header
            #region Additional Info
            var hfd3 = new HFD(0);
            hfd3.address = FTabs.H0.ToString();
            // Only the address (H0) is set on this group; j numbers its six columns 1 to 6.
            int j = 0;
            configData.HeaderColsList.Add(new Auto_VehicleCreation(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIPartyCreation(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_PendingAppointment(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++j, hfd3.address).colData);

            configData.HfdList.Add(hfd3);
            #endregion Additional Info

            #endregion Header Column Js
            return configData;
        }

        /// <summary>
        /// Returns a new empty list on every call, whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> fTransLedgerList = new List<ScreenLevelFunctionalityData>();
            int hlcnt = configData.HfdList.Count();

            return fTransLedgerList;
        }
    }
}
