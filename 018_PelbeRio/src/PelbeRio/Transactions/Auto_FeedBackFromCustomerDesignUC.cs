/*
 * Adds the feedback screen's layout to the caller's features data: the FBC voucher series, three
 * design rows, a header label width of 100, and three header groups. The vertical H0 group holds
 * fourteen columns. A Header group holds vehicle details, customer details and bills adjustment,
 * and an H1 Jobcard Details group holds two jobcard columns with validation off. Existing list
 * entries are kept, so each call appends another copy. Functionality returns an empty list.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public class Auto_FeedBackFromCustomerDesignUC
    {
        private IFContextMenu _icontextMenu;
        public Auto_FeedBackFromCustomerDesignUC(object obj)
        {
            // An argument that is not an IFContextMenu leaves the field null; no method here reads
            // it.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any voucher series already set in configData.
            configData.DefaultVS = "FBC";
            //Row Definations
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 60 });
            // Together with row 0 at height 60, rows 1 and 2 get a height of 20 each.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });

            //Header Settings
            configData.HeaderLabelWidth = 100;
            //Header Tab---------
            HFD HFD = new HFD(0);
            HFD.GBName = "Header";
            HFD.RowDefinitions = 0;
            HFD.address = FTabs.H0.ToString();
            // Positions climb from 1 to 14 across the H0 columns in the order they are added.
            int position = 0;
            HFD.TOrientation = Orientation.Vertical;

            //Date
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_Date(++position, HFD.address).colData);
            //BranchId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_BranchId(++position, HFD.address, false).colData);
            //LocationId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_Location(++position, HFD.address, true).colData);
            //StorageBinId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_StorageBin(++position, HFD.address, true).colData);
            //VoucherType
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++position, HFD.address).colData);
            //Executive
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++position, HFD.address).colData);

            //VehicleId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleId(++position, HFD.address, true).colData);
            //CustomerId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleCustomerId(++position, HFD.address).colData);
            //Mobile Number
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_MobileNo(++position, HFD.address).colData);

            //Reason
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_Reason(++position, HFD.address).colData);
            //FeedBack
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_FeedBack(++position, HFD.address).colData);
            //QCRemarks
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_QCRemarks(++position, HFD.address).colData);
            //Remarks
            TransColumnPropertiesData context = new TellaDex.Helpers.FIRemarks(++position, HFD.address).colData;
            // Width is changed before Add, so the list entry holds 200 even if the column data is
            // a value type.
            context.Width = 200;
            configData.HeaderColsList.Add(context);
            //JBI ID HJBIId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_JBITransId(++position, HFD.address).colData);

            configData.HfdList.Add(HFD);
            //----Header Tab---------
            //Header Tab2---------
            HFD = new HFD(0) { address = FTabs.Header.ToString() };

            // Positions restart for the Header group, whose three columns take 1 to 3. This group
            // sets only its address and leaves its name and row definitions as HFD(0) sets them.
            position = 0;
            //VehicleDetails
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleDetails(++position, HFD.address).colData);
            //CustomerDetails
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_CustomerDetails(++position, HFD.address).colData);
            //Bills Adjustments
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(++position, HFD.address).colData);

            configData.HfdList.Add(HFD);
            //----Header Tab2---------

            //Header Tab3---------
            HFD = new HFD(0);
            // Jobcard Details turns off validation for its group, uses row definition 1 and sets
            // ColSpan to 2.
            HFD.GBName = "Jobcard Details";            
            HFD.address = FTabs.H1.ToString();
            HFD.RequiredValidation = false;
            HFD.RowDefinitions = 1;
            HFD.ColSpan = 2;
            // Restarted again, so the two jobcard columns take positions 1 and 2.
            position = 0;
            //Jobcard No
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_JobCardNo(++position, HFD.address, false).colData);           
            //JobcardData
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_JobcardData(++position, HFD.address).colData);
         
            configData.HfdList.Add(HFD);
            //----Header Tab3---------
            return configData;
        }

        /// <summary>
        /// Ignores configData and returns a new empty list on each call, so this screen adds no
        /// ledger or stock rules here.
        /// </summary>
        internal List<TransData.ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<TransData.ScreenLevelFunctionalityData>();
        }
    }
}
