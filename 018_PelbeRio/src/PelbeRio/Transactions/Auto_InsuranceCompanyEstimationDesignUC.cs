/*
 * Adds the insurance estimation screen's layout to the caller's features data and builds its
 * ledger rule. GetSystemDefinedColumns sets the ICE voucher series, three design entries and a
 * header label width of 100. It then appends a vertical H0 group of thirteen columns, a Header
 * group of vehicle details, customer details and FIPay, and an H1 Jobcard Details group of two
 * columns. Functionality builds one ledger entry based on the Advance column and returns it only
 * when the functionality's _test value is positive.
 */
using CalroVio.Enums;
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
    public class Auto_InsuranceCompanyEstimationDesignUC
    {
        private IFContextMenu _icontextMenu;
        public Auto_InsuranceCompanyEstimationDesignUC(object obj)
        {
            // The as cast leaves the field null for other objects; no method here reads it.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region Configuration

            // Overwrites any voucher series already present in configData.
            configData.DefaultVS = "ICE";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.HeaderLabelWidth = 100;

            //Header Tab---------
            HFD HFD = new HFD(0);
            HFD.GBName = "Header";
            HFD.RowDefinitions = 0;
            HFD.address = FTabs.H0.ToString();
            // Pre-incremented, so the thirteen H0 columns take positions 1 to 13.
            int position = 0;
            HFD.TOrientation = Orientation.Vertical;

            //Date
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_Date(++position, HFD.address).colData);
            //BranchId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_BranchId(++position, HFD.address, false).colData);
            //LocationId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_Location(++position, HFD.address, false).colData);
            //StorageBinId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_StorageBin(++position, HFD.address, false).colData);
            //VoucherType
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++position, HFD.address).colData);
            //Executive
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++position, HFD.address).colData);

            //VehicleId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleId(++position, HFD.address, false).colData);
            //CustomerId
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleCustomerId(++position, HFD.address).colData);            
            //Balance
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_Balance(++position, HFD.address).colData);
            //Estimated Amount
            configData.HeaderColsList.Add(new PelbeRio.Transactions.Auto_EstimatedAmount(++position, HFD.address).colData);
            //RefBill No
            TransColumnPropertiesData context = new TellaDex.Helpers.FIRefBillNo(++position, HFD.address).colData;
            // Each of the three adjusted columns gets width 200 before Add, so the list entry
            // holds it even if the column data is a value type.
            context.Width = 200;
            configData.HeaderColsList.Add(context);
            //RefBill Date
            TransColumnPropertiesData context1 = new TellaDex.Helpers.FIRefBillDate(++position, HFD.address).colData;
            context1.Width = 200;
            configData.HeaderColsList.Add(context1);
            //Remarks
            TransColumnPropertiesData context3 = new TellaDex.Helpers.FIRemarks(++position, HFD.address).colData;
            context3.Width = 200;
            configData.HeaderColsList.Add(context3);

            configData.HfdList.Add(HFD);
            //----Header Tab---------

            //para Tab---------
            HFD = new HFD(0) { address = FTabs.Header.ToString() };

            // Positions restart at 1 for the Header group's three columns.
            position = 0;

            //VehicleDetails
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_VehicleDetails(++position, HFD.address).colData);
            //CustomerDetails
            configData.HeaderColsList.Add(new PelbeRio.Transactions.AutoSr_CustomerDetails(++position, HFD.address).colData);
            //Estimation List
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIPay(++position, HFD.address).colData);

            configData.HfdList.Add(HFD);

            //para3 Header
            HFD = new HFD(0);
            // Validation is off for this group, which uses row definition 1 and ColSpan 2.
            HFD.GBName = "Jobcard Details";
            HFD.address = FTabs.H1.ToString();
            HFD.RequiredValidation = false;
            HFD.RowDefinitions = 1;
            HFD.ColSpan = 2;
            // Restarted so the jobcard number and jobcard data columns take positions 1 and 2.
            position = 0;
            //Jobcard No
            configData.HeaderColsList.Add(new Auto_JobCardNo(++position, HFD.address, false).colData);
            //JobcardData
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++position, HFD.address).colData);
            configData.HfdList.Add(HFD);
            //----Header Tab3---------
            return configData;
            #endregion Configuration            
        }

        internal List<TransData.ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Starts empty, and stays empty when configData has no header groups or the _test
            // check fails.
            List<TransData.ScreenLevelFunctionalityData> returnList = new List<TransData.ScreenLevelFunctionalityData>();

            // After GetSystemDefinedColumns has run there are at least three header groups, so
            // this block runs; with an empty HfdList it is skipped.
            if (configData.HfdList.Count() > 0)
            {
                #region Ledger Functionality

                //--------------Sales Ledger--------------
                TransData.ScreenLevelFunctionalityData _checkFunctionality = new TransData.ScreenLevelFunctionalityData(0);

                TransData.FTransLedgerData _funois = new TransData.FTransLedgerData(0);
                // The same Advance column name fills Key, Credit and TabId.
                _funois.Key = AutoTransCols.Advance.ToString();
                _funois.Date = FCols.Date.ToString();
                _funois.BranchId = FCols.BranchId.ToString();
                // AccountId is taken from AutoTransCols, while ContraAccountId comes from FCols.
                _funois.AccountId = AutoTransCols.AccountId.ToString();// Journal account

                _funois.ContraAccountId = FCols.AccountId.ToString();
                _funois.Sign = 1;

                _funois.Credit = AutoTransCols.Advance.ToString();
                _funois.TabId = AutoTransCols.Advance.ToString();
                // The ledger entry is added before the check, so it is returned only as part of a
                // functionality whose _test is positive.
                _checkFunctionality._screenLevelLedgerList.Add(_funois);

                // Nothing in this method sets _test, so whether the list is filled depends on the
                // value the constructor gives it.
                if (_checkFunctionality._test > 0)
                {
                    returnList.Add(_checkFunctionality);
                }


                #endregion Ledger Functionality
            }
            return returnList;
        }
    }
}
