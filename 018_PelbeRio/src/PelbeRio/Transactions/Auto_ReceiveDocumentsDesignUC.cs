/*
 * Defines the layout of a screen with a header, an additional-info group, a job card group and a
 * two-column document table. GetSystemDefinedColumns fills the supplied FTransFeaturesData with
 * these and returns the same object. Functionality then reads that object's HfdList. When any
 * group is present, it returns one advance ledger mapping made of column and key names. A
 * configData whose HfdList is still empty therefore yields an empty list, so Functionality needs
 * the layout to be built first.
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
    public class Auto_ReceiveDocumentsDesignUC
    {
        /// <summary>
        /// Passed unchanged to the single Delete menu item on the body table; it is null if the
        /// constructor argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public Auto_ReceiveDocumentsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Only row heights 30, 20 and 40 are added, with no column entries. No per-column
        /// LabelWidth pass follows, so each header column keeps the LabelWidth it was constructed
        /// with, beside HeaderLabelWidth = 100.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Don't write any code before this
            configData.DefaultVS = "RD";
            #region Set Designs 
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 }); //GridLength(30)  
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 40 });
            configData.HeaderLabelWidth = 100;
            #endregion

            #region Header Column Js

            #region Header
            // i numbers the ten Header columns 1 to 10. The three fields after AutoSr_Balance are
            // widened to 200 on the returned object before being added.
            var hfd0 = new HFD(0);
            hfd0.GBName = "Header";
            hfd0.RowDefinitions = 0;
            hfd0.address = FTabs.Header.ToString();

            int i = 0;
            configData.HeaderColsList.Add(new Auto_Date(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, hfd0.address,false).colData);          
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfd0.address).colData);

            configData.HeaderColsList.Add(new AutoSr_VehicleId(++i, hfd0.address,false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_Balance(++i, hfd0.address).colData);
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
            // Only the address (H0) is set, leaving GBName and the row and span settings at
            // HFD(0)'s values; j numbers its three columns 1 to 3.
            var hfd3 = new HFD(0);
            hfd3.address = FTabs.H0.ToString();
            int j = 0;
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++j, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIPay(++j, hfd3.address).colData);
            configData.HfdList.Add(hfd3);
            #endregion Additional Info

            #region Jobcard Details
            // The job card group uses the H1 tab address and skips validation. ColSpan 2 lets
            // it cover the full width.
            var jd = new HFD(0);
            jd.GBName = "Jobcard Details";
            jd.address = FTabs.H1.ToString();
            jd.RequiredValidation = false;
            jd.RowDefinitions = 1;
            jd.ColSpan = 2;

            // k restarts at 0, so the job card number and job card data columns are numbered 1 and
            // 2 within their own group.
            int k = 0;
            configData.HeaderColsList.Add(new Auto_JobCardNo(++k, jd.address,false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++k, jd.address).colData);
            configData.HfdList.Add(jd);
            #endregion Jobcard Details



            #endregion Header Column Js

            #region Body column Js

            #region Document table
            // The body tab is labelled Products but holds only a document-type column and a select
            // column, numbered 1 and 2. RequiredDefaultRow = 1 is set, and ColSpan is left at
            // BFD(1)'s value.
            var bfd0 = new BFD(1);
            bfd0.TabName = "Products";
            bfd0.RequiredFooter = 1;
            bfd0.address = FTabs.Body.ToString();
            bfd0.RequiredDefaultRow = 1;
            var delete = new CustomMenuItem(_icontextMenu, "Delete");
            delete.address = bfd0.address;
            bfd0._menuItemsList = new CustomMenuItem[] { delete };
            bfd0.RowDefinitions = 2;
            int l = 0;
            bfd0.bodyColsList.Add(new Auto_DocumentType(++l, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_Select(++l, bfd0.address).colData);
            configData.BfdList.Add(bfd0);
            #endregion Document table
            #endregion Body column Js
            return configData;
        }

        /// <summary>
        /// A single advance ledger entry is built when at least one header group exists, and it
        /// is added to the returned list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> fTransLedgerList = new List<ScreenLevelFunctionalityData>();
            int hlcnt = configData.HfdList.Count();
            // After GetSystemDefinedColumns the count is at least 3, so the entry is built; an
            // untouched configData with no groups gets the empty list back.
            if (hlcnt > 0)
            {
                var multiLedger = new ScreenLevelFunctionalityData(0);
                FTransLedgerData singleLedger = new FTransLedgerData(0);
                // Every field holds an enum member name as a string, not a value. Key, Credit and
                // TabId all share AutoTransCols.Advance, while the account pair comes from
                // AutoTransCols.AccountId and FCols.ActualAccountId. Renaming those enum members
                // changes these strings.
                singleLedger.Key = AutoTransCols.Advance.ToString();
                singleLedger.Date = FCols.Date.ToString();
                singleLedger.BranchId = FCols.BranchId.ToString();
                singleLedger.AccountId = AutoTransCols.AccountId.ToString();
                singleLedger.ContraAccountId = FCols.ActualAccountId.ToString();
                singleLedger.Credit = AutoTransCols.Advance.ToString();
                singleLedger.TabId = AutoTransCols.Advance.ToString();
                // The one ledger goes into one ScreenLevelFunctionalityData, and that wrapper is
                // the only item in the returned list.
                multiLedger._screenLevelLedgerList.Add(singleLedger);
                fTransLedgerList.Add(multiLedger);
            }

            return fTransLedgerList;
        }
    }
}
