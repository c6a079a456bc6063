/*
 * Fills in the layout and columns of a transaction screen built around a jobcard lookup, and
 * derives its pending rules. GetSystemDefinedColumns appends to the configData it is given: three
 * layout rows, three header groups whose columns share one HeaderColsList and are told apart by
 * address, and a products body grid with its own column list. Functionality must run afterwards,
 * because it reads HfdList and attaches its rules to the first group's address.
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
    public class Auto_JobcardBookingCancellationDesignUC
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// The as-cast leaves _icontextMenu null when obj is not an IFContextMenu. That null is
        /// then passed to both body menu items.
        /// </summary>
        public Auto_JobcardBookingCancellationDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates and returns the same configData without clearing or checking it first. Calling
        /// it twice on one object duplicates every row, group and column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "JBC";

            // Declares rows 0 to 2 with heights 30, 20 and 40. The header, jobcard-details and
            // body groups set RowDefinitions 0, 1 and 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 40 });
            configData.HeaderLabelWidth = 100;
            //-------- Header -------
            HFD hfdHeader = new HFD(0);
            // The HeaderTab address assigned here is repeated by every header column below. That
            // address is what ties those columns to this group.
            hfdHeader.GBName = "Header";
            hfdHeader.RowDefinitions = 0;
            hfdHeader.address = FTabs.HeaderTab.ToString();

            // Each group keeps its own counter and pre-increments it, so the first column gets
            // position 1. This group runs from 1 to 17, ending with the transaction-id column.
            int position = 0;
            configData.HeaderColsList.Add(new Auto_Date(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++position, hfdHeader.address, false).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoCashAccId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_InvNo(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_InvNoFill(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++position, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++position, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new Auto_PartyBalance(++position, hfdHeader.address).colData);
            
            // Width is set to 200 before Add, so the stored entry carries 200 whether colData is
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
            configData.HeaderColsList.Add(new Auto_JBITransId(++position, hfdHeader.address).colData);
            // Each group is added to HfdList after its columns, in the order header, jobcard
            // details, party. If the list started empty, the header ends up at index 0.
            configData.HfdList.Add(hfdHeader);

            //-------- Jobcard Details -------
            HFD hfdJobcardDetails = new HFD(0);
            // Jobcard details uses the H0 address, skips required validation and spans two
            // columns. Its counter restarts, giving the jobcard number position 1 and the data
            // column position 2.
            hfdJobcardDetails.GBName = "Jobcard Details";
            hfdJobcardDetails.address = FTabs.H0.ToString();
            hfdJobcardDetails.RequiredValidation = false;
            hfdJobcardDetails.RowDefinitions = 1;
            hfdJobcardDetails.ColSpan = 2;
            int position1 = 0;
            configData.HeaderColsList.Add(new Auto_JobCardNo(++position1, hfdJobcardDetails.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++position1, hfdJobcardDetails.address).colData); 
            configData.HfdList.Add(hfdJobcardDetails);

            //-------- Party -------
            HFD hfdParty = new HFD(0);
            // The party group sets no caption or row definition and holds five entries at H1,
            // positions 1 to 5.
            hfdParty.address = FTabs.H1.ToString();
            int position3 = 0;
            configData.HeaderColsList.Add(new FIPay(++position3,hfdParty.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++position3, hfdParty.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++position3, hfdParty.address).colData);
            configData.HfdList.Add(hfdParty);
            //--------
            BFD bfdProd = new BFD(1);
            // The body grid requests a footer and uses the Body address. Unlike the booking
            // screen, it sets no RequiredDefaultRow.
            bfdProd.TabName = "Products";
            bfdProd.RequiredFooter = 1;
            bfdProd.address = FTabs.Body.ToString();
            // Both menu items target the body address and share the constructor's context menu.
            // Only the second sets its own header text.
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, "Delete") { address = bfdProd.address };
            CustomMenuItem deleteItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bfdProd.address, Header = "Delete Invalid Rows" };
            bfdProd._menuItemsList = new CustomMenuItem[] { menuItem, deleteItem };
            
            bfdProd.RowDefinitions = 2; //----
            int position4 = 0;
            // Complaint and line-info take positions 1 and 2 and are passed true. The booking
            // screen passes false for the same two columns.
            bfdProd.bodyColsList.Add(new Auto_ComplaintId(++position4, bfdProd.address, true).colData);
            bfdProd.bodyColsList.Add(new Auto_LineInfo(++position4, bfdProd.address, true).colData);
            configData.BfdList.Add(bfdProd);
            return configData;
        }

        /// <summary>
        /// Returns an empty list when HfdList is empty. Otherwise it returns one entry holding two
        /// pending rules, split on whether Balance equals "0".
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0);

                // This rule applies when Balance equals "0". It tracks BillAmt as a Sales pending,
                // keyed by branch and account.
                TransPendingsData transPendingsData1 = new TransPendingsData(0);
                transPendingsData1.PendingBranch = FCols.BranchId.ToString();
                transPendingsData1.PendingBase = FCols.AccountId.ToString();
                transPendingsData1.Key = AutoTransCols.Balance.ToString();
                transPendingsData1.Condition = FConditions.Equal.ToString();
                transPendingsData1.ConditionValue = "0";
                transPendingsData1.PendingValue = FCols.BillAmt.ToString();
                transPendingsData1.PendingType = (int)PendingType.Sales;
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(transPendingsData1);

                // The mirror rule applies when Balance is not "0" and tracks the Balance itself as
                // an OtherSale pending. Together the two conditions split balances between the two
                // pending types.
                TransPendingsData transPendingsData2 = new TransPendingsData(0);
                transPendingsData2.PendingBranch = FCols.BranchId.ToString();
                transPendingsData2.PendingBase = FCols.AccountId.ToString();
                transPendingsData2.Key = AutoTransCols.Balance.ToString();
                transPendingsData2.Condition = FConditions.NotEqual.ToString();
                transPendingsData2.ConditionValue = "0";
                transPendingsData2.PendingValue = AutoTransCols.Balance.ToString();
                transPendingsData2.PendingType = (int)PendingType.OtherSale;
                screenLevelFunctionalityData.address = configData.HfdList[0].address;
                screenLevelFunctionalityData._screenLevelPendingsList.Add(transPendingsData2);
                screenLevelFunctionalityDataList.Add(screenLevelFunctionalityData);
            }

            return screenLevelFunctionalityDataList;
        }
    }
}
