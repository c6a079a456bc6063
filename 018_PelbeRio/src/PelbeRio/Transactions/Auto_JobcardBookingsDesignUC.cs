/*
 * Fills in the layout and columns of a jobcard transaction screen and derives one ledger posting
 * for it. GetSystemDefinedColumns appends to the configData it receives: three layout rows and
 * four header groups (header, jobcard details, summary, party). The groups' columns share one
 * HeaderColsList and are told apart by address, and a products body grid keeps its own list.
 * Functionality must run afterwards, since it checks HfdList before posting the Advance column as
 * a sale-ledger credit at the header address.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public class Auto_JobcardBookingsDesignUC
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// An argument that is not an IFContextMenu leaves _icontextMenu null, and that null still
        /// reaches both body menu items.
        /// </summary>
        public Auto_JobcardBookingsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Appends to and returns the same configData without clearing it, so a second call on one
        /// object duplicates every row, group and column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // This screen's default is the literal JB, where the cancellation screen uses JBC.
            configData.DefaultVS = "JB";

            // Heights 30, 20 and 40 apply to rows 0 to 2. The header and summary groups set
            // RowDefinitions 0, jobcard details sets 1 and the body sets 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 40 });
            configData.HeaderLabelWidth = 100;
            //-------- Header -------
            HFD hfdHeader = new HFD(0);
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = FTabs.HeaderTab.ToString();

            // The header counter pre-increments from 0, so positions run from 1 to 20. The date is
            // 1, the jobcard number 8, the advance 14, and the appointment-close column is last at
            // 20.
            int position = 0;
            configData.HeaderColsList.Add(new Auto_Date(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoCashAccId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNo(++position, hfdHeader.address).colData);          
            // The vehicle column is passed false here, where the cancellation screen passes true.
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehiclemodelId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_PartyBalance(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_Advance(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++position, hfdHeader.address).colData);

            // Width is set to 200 before Add, so the stored entry carries 200 whether the value is
            // copied or shared.
            TransColumnPropertiesData transColumnPropertiesData = new FIRefBillNo(++position, hfdHeader.address).colData;       
            transColumnPropertiesData.Width = 200;         
            configData.HeaderColsList.Add(transColumnPropertiesData);

            TransColumnPropertiesData colData1 = new FIRefBillDate(++position, hfdHeader.address).colData;            
            colData1.Width = 200;            
            configData.HeaderColsList.Add(colData1);
            
            TransColumnPropertiesData transColumnPropertiesData1 = new FIRemarks(++position, hfdHeader.address).colData;           
            transColumnPropertiesData1.Width = 200;          
            configData.HeaderColsList.Add(transColumnPropertiesData1);

            configData.HeaderColsList.Add(new AutoSr_SATransId(++position, hfdHeader.address).colData);

            // This column takes two true flags and the caption text Appointment Close.
            configData.HeaderColsList.Add(new Auto_AppointmentCancel(++position, hfdHeader.address, true, true, "Appointment Close").colData);
            // Each group is added to HfdList after its columns, in the order header, jobcard
            // details, summary, party.
            configData.HfdList.Add(hfdHeader);

            //-------- Jobcard Details -------
            HFD hfdJobCardDetails = new HFD(0);
            // Jobcard details skips required validation and restarts its counter. Its ten columns
            // sit at H0, positions 1 to 10, and nine of them are passed false.
            hfdJobCardDetails.GBName = "Jobcard Details";
            hfdJobCardDetails.address = FTabs.H0.ToString();
            hfdJobCardDetails.RequiredValidation = false;
            hfdJobCardDetails.RowDefinitions = 1;
            int position1 = 0;
            configData.HeaderColsList.Add(new Auto_ServiceName(++position1, hfdJobCardDetails.address).colData);
            configData.HeaderColsList.Add(new AutoSr_FuelStatusId(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_CurrentKms(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_NextServKms(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new Auto_DaysNextService(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new Auto_NextServiceDate(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardServiceTypeId(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardCouponNo(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_DeliveryDate(++position1, hfdJobCardDetails.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_DeliveryTime(++position1, hfdJobCardDetails.address, false).colData);
            configData.HfdList.Add(hfdJobCardDetails);

            //-------- Summary -------
            HFD hfdSummary = new HFD(0);
            // Summary shares RowDefinitions 0 with the header but sets ColumnDefinitions 1. Its
            // five columns at H1 run from FIAdjusted at 1 to FIBillValue at 5.
            hfdSummary.RowDefinitions = 0;
            hfdSummary.ColumnDefinitions = 1;
            hfdSummary.GBName = "Summary";
            hfdSummary.address = FTabs.H1.ToString();
            int position2 = 0;
            configData.HeaderColsList.Add(new FIAdjusted(++position2, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++position2, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++position2, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++position2, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++position2, hfdSummary.address).colData);
            configData.HfdList.Add(hfdSummary);
            //-------- Party -------
            HFD hfdParty = new HFD(0);
            // The party group sets no caption or layout and holds five entries at H2, positions 1
            // to 5.
            hfdParty.address = FTabs.H2.ToString();
            int position3 = 0;
            configData.HeaderColsList.Add(new Auto_VehicleCreation(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new FIPartyCreation(++position3,hfdParty.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++position3, hfdParty.address).colData);
            configData.HfdList.Add(hfdParty);
            //--------
            BFD bfdProd = new BFD(1);
            // Unlike the cancellation screen, the products grid asks for one default row as well
            // as a footer.
            bfdProd.TabName = "Products";
            bfdProd.RequiredFooter = 1;
            bfdProd.address = FTabs.Body.ToString();
            bfdProd.RequiredDefaultRow = 1;
            // Both menu items share the constructor's context menu and the Body address. Only the
            // second sets its own header text.
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, "Delete") { address = bfdProd.address };
            CustomMenuItem deleteItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bfdProd.address, Header = "Delete Invalid Rows" };
            bfdProd._menuItemsList = new CustomMenuItem[] { menuItem, deleteItem };
            
            bfdProd.RowDefinitions = 2; //----
            int position4 = 0;
            // Complaint and line-info take positions 1 and 2 and are passed false, where the
            // cancellation screen passes true.
            bfdProd.bodyColsList.Add(new Auto_ComplaintId(++position4, bfdProd.address, false).colData);
            bfdProd.bodyColsList.Add(new Auto_LineInfo(++position4, bfdProd.address, false).colData);
            configData.BfdList.Add(bfdProd);
            return configData;
        }

        /// <summary>
        /// Returns an empty list when HfdList is empty. Otherwise it returns one entry carrying a
        /// single ledger posting and adds no pending rules.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // The posting uses the Advance column both as its key and as its credit amount.
                // Date, branch, account and contra account come from the named columns, and the
                // posting goes to the sale ledger tab.
                FTransLedgerData headerTransLedgerData2 = new FTransLedgerData(0);
                headerTransLedgerData2.Key = AutoTransCols.Advance.ToString();
                headerTransLedgerData2.Date = FCols.Date.ToString();
                headerTransLedgerData2.BranchId = FCols.BranchId.ToString();
                headerTransLedgerData2.AccountId = AutoTransCols.AccountId.ToString();
                // The address is fixed to HeaderTab rather than read from HfdList[0], so the group
                // order does not change where the posting attaches.
                screenLevelFunctionalityData.address = FTabs.HeaderTab.ToString();
                headerTransLedgerData2.ContraAccountId = AutoTransCols.ContraAccId.ToString();
                headerTransLedgerData2.Credit = AutoTransCols.Advance.ToString();
                headerTransLedgerData2.TabId = LedgerTabIds.SaleLedger.ToString();
                screenLevelFunctionalityData._screenLevelLedgerList.Add(headerTransLedgerData2);

                screenLevelFunctionalityDataList.Add(screenLevelFunctionalityData);
            }

            return screenLevelFunctionalityDataList;
        }
    }
}
