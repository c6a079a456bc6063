/*
 * Fills a screen configuration with row heights, two header rows of columns, one body grid and a
 * body Delete menu item, then describes how that grid posts to the ledger. GetSystemDefinedColumns
 * adds to the lists in configData and returns the same object, and Functionality reads only
 * BfdList, so it yields a ledger mapping only after the body has been added. Every column takes
 * its Position from the count of its list just before it is added, so the order of the Add calls
 * is the column order. The only state kept is the context menu reference taken by the constructor
 * and handed to the body's Delete item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using GalveFen.Transactions;

namespace WelroLor.GalveFen.Transactions
{
    /// <summary>
    /// Value type holding one reference, so copies share the same context menu object but nothing
    /// else.
    /// </summary>
    public struct FYEDesign
    {
        IFContextMenu _icontextMenu;

        public FYEDesign(object obj)
        {
            // The as cast gives null instead of throwing when obj is not an IFContextMenu, and
            // that null is what reaches the Delete menu item later.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Lists are only appended to, never cleared, so calling this twice on one configData
        /// duplicates every row, header column and body.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region DesignList
            // The RowDefinitions values 0, 1 and 2 given to the two header rows and the body below
            // match these three Row indexes.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 60 });
            configData.DefaultVS = VoucherSub.FYE.ToString(); //To Check the VoucherSub Type
            #endregion //DesignList
            #region Header
            // Header row 0 at address H0; its address string is stamped on each column added
            // through the Delete button, which is the only link between those columns and this
            // row.
            HFD HeaderSaveClearLastVNRow = new HFD();
            HeaderSaveClearLastVNRow.GBRequired = false;
            HeaderSaveClearLastVNRow.RequiredPopup = false;
            HeaderSaveClearLastVNRow.address = FTabs.H0.ToString();
            HeaderSaveClearLastVNRow.RowDefinitions = 0;
            //Column 1
            configData.HeaderColsList.Add(GetSave(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));  //The Position is same as HeaderColsCount, so we can use interchangbaly used in This context
            // With an empty HeaderColsList on entry, positions run Save 0, Clear 1, Empty 2,
            // LastVN 3, Empty 4, Delete 5.
            configData.HeaderColsList.Add(FYEGetClear(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));
            //Column 2
            configData.HeaderColsList.Add(GetEmpty(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));
            // Two spacer columns flank the voucher number, and both are named "Empty".
            configData.HeaderColsList.Add(GetLastVN(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));
            configData.HeaderColsList.Add(GetEmpty(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));
            configData.HeaderColsList.Add(GetDelete(configData.HeaderColsList.Count(), HeaderSaveClearLastVNRow.address));

            //ROW 1
            HFD HeaderDateBranchAccRow = new HFD();
            HeaderDateBranchAccRow.GBRequired = false;
            HeaderDateBranchAccRow.RequiredPopup = false;
            HeaderDateBranchAccRow.address = FTabs.H1.ToString();
            HeaderDateBranchAccRow.RowDefinitions = 1;

            //Column 0
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(configData.HeaderColsList.Count(), HeaderDateBranchAccRow.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(configData.HeaderColsList.Count(), HeaderDateBranchAccRow.address).colData);
            //Column 1
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), HeaderDateBranchAccRow.address, Convert.ToInt32(MstTypeGroups.ContraAcc), "Contra Account").colData);
            configData.HeaderColsList.Add(FYEGetBtn(configData.HeaderColsList.Count(), HeaderDateBranchAccRow.address));
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(configData.HeaderColsList.Count(), HeaderDateBranchAccRow.address).colData);

            // The row records are added only after their columns; their order here sets the order
            // of HfdList.
            configData.HfdList.Add(HeaderSaveClearLastVNRow);
            configData.HfdList.Add(HeaderDateBranchAccRow);
            #endregion //Header

            #region Body
            //Body
            BFD configDataBody = new BFD();
            configDataBody.TabName = "Body";
            configDataBody.RequiredFooter = 1;
            configDataBody.address = FTabs.Body.ToString();
            // A struct built with default instead of this constructor leaves the menu reference
            // null here.
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, FTransContextMenu.Delete.ToString());
            menuItem.address = configDataBody.address;
            // The array is sized for exactly the one Delete item assigned below.
            configDataBody._menuItemsList = new CustomMenuItem[1];
            configDataBody._menuItemsList[0] = menuItem;
            configDataBody.RowDefinitions = 2;
            configDataBody.RequiredDefaultRow = 1;
            //Body Account
            configDataBody.bodyColsList.Add(FYEAccountId(configDataBody.bodyColsList.Count(), configDataBody.address));
            //Body Debit
            configDataBody.bodyColsList.Add(new FinDebit(configDataBody.bodyColsList.Count(), configDataBody.address, false).colData);
            //Body Credit
            configDataBody.bodyColsList.Add(new FinCredit(configDataBody.bodyColsList.Count(), configDataBody.address, false).colData);
            //Body DrCrSum
            configDataBody.bodyColsList.Add(FYEDrCrSum(configDataBody.bodyColsList.Count(), configDataBody.address));
            //Body Narration
            configDataBody.bodyColsList.Add(new FinNarration(configDataBody.bodyColsList.Count(), configDataBody.address).colData);

            configData.BfdList.Add(configDataBody);
            #endregion //Body

            return configData;
        }

        /// <summary>
        /// Returns an empty list when there is no body, otherwise one entry holding one ledger
        /// mapping for the body grid.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var _screenLevelGridWaitingList = new List<ScreenLevelFunctionalityData>();

            //Body Transactions - SL
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData _screenLevelGridWaiting = new ScreenLevelFunctionalityData();
                
                _screenLevelGridWaiting.address = FTabs.Body.ToString();     //We gave new address to xml, because during designer we used 'Header', 'Body' static values, 
                FTransLedgerData _ftransLedger = new FTransLedgerData();
                // Keyed on the hidden DrCrSum column built by FYEDrCrSum.
                _ftransLedger.Key = FinColNames.DrCrSum.ToString();
                _ftransLedger.Date = FCols.V_Date.ToString();
                _ftransLedger.BranchId = FCols.BranchId.ToString();
                // The account comes from the body column BAccountId set up in FYEAccountId, and
                // both contra fields name the AccountId column.
                _ftransLedger.AccountId = FinColNames.BAccountId.ToString();
                _ftransLedger.AccountIdTabName = FTabs.Body.ToString();
                _ftransLedger.ContraAccountId = FinColNames.AccountId.ToString();
                _ftransLedger.PryContraAccId = FinColNames.AccountId.ToString();
                // The mapping is crossed: the ledger Credit field names the body Debit column and
                // the ledger Debit field names the body Credit column.
                _ftransLedger.Credit = FinColNames.Debit.ToString();
                _ftransLedger.CreditTabName = FTabs.Body.ToString();
                _ftransLedger.Debit = FinColNames.Credit.ToString();
                _ftransLedger.DebitTabName = FTabs.Body.ToString();     //The debit column is specifing the which table where the debit column is
                _ftransLedger.Narration = FCols.Narration.ToString();
                _ftransLedger.NarrationTabName = FTabs.Body.ToString();     //The Narration column is specifing the which table where the  Narration column is
                _ftransLedger.TabId = LedgerTabIds.FYE.ToString();
                _screenLevelGridWaiting._screenLevelLedgerList.Add(_ftransLedger);
                _screenLevelGridWaitingList.Add(_screenLevelGridWaiting);
            }
            return _screenLevelGridWaitingList;

        }

        #region Methods

        TransColumnPropertiesData GetSave(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            // Caption and tooltip reuse the enum name text, so the button reads "Save".
            colData.ColumnName = FTransContextMenu.Save.ToString();
            colData.DataType = FDataTypes.Container.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = FTransContextMenu.Save.ToString();
            colData.ToolTip = FTransContextMenu.Save.ToString();
            return colData;
        }
        TransColumnPropertiesData GetDelete(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            // Built the same way as GetSave but from the Delete enum name.
            colData.ColumnName = FTransContextMenu.Delete.ToString();
            colData.DataType = FDataTypes.Container.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = FTransContextMenu.Delete.ToString();
            colData.ToolTip = FTransContextMenu.Delete.ToString();
            return colData;
        }

        //To get VNo to be displayed to User
        TransColumnPropertiesData GetLastVN(int position, string address)
        {
            // Read-only with the LastVNo data type, so it shows the voucher number and cannot be
            // edited.
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            colData.ColumnName = "LastVN";
            colData.DataType = FDataTypes.LastVNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Voucher No";
            colData.IsReadOnly = true;
            return colData;
        }
        //For spacing like a dummy
        TransColumnPropertiesData GetEmpty(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            colData.ColumnName = "Empty";
            colData.DataType = FDataTypes.DummyCol.ToString();
            // Fixed 250 width and a single space caption give a blank column that takes room in
            // the row.
            colData.Width = 250;
            colData.Position = position;
            colData.Address = address;
            colData.Caption = " ";
            return colData;
        }

        public TransColumnPropertiesData FYEAccountId(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            colData.ColumnName = FCols.BAccountId.ToString();
            colData.Caption = "Account";
            colData.DataType = FDataTypes.MstType.ToString();
            // Restricts the account lookup to the master group whose id is the FYEAccount value.
            colData.MstTypeGroup = new MstType()
            {
                Id = Convert.ToInt64(MstTypeGroups.FYEAccount)
            };
            colData.Width = 250;
            colData.Position = position;
            colData.Address = address;
            return colData;
        }

        public TransColumnPropertiesData FYEDrCrSum(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            colData.ColumnName = FinColNames.DrCrSum.ToString();
            colData.DataType = FDataTypes.Number.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "DrCrSum";
            colData.Width = 100;
            colData.IsRequired = true;
            // Hidden and read-only, so the user can neither see nor type into it, yet it is marked
            // required and used as the ledger Key.
            colData.IsReadOnly = true;
           
            colData.IsHidden = true;
            return colData;
        }

        public TransColumnPropertiesData FYEGetBtn(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            // A Container column named IncExp, 140 wide with a 110 label.
            colData.ColumnName = "IncExp";
            colData.LabelWidth = 110;
            colData.Caption = "Get Inc Exp";
            colData.ToolTip = "Get Income And Expenses";
            colData.DataType = FDataTypes.Container.ToString();
            colData.Width = 140;
            colData.Position = position;
            colData.Address = address;
            return colData;
        }
        public TransColumnPropertiesData FYEGetClear(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData();
            colData.ColumnName = "Clear";
            colData.LabelWidth = 110;
            colData.Caption = "Clear";
            colData.ToolTip = "Clear";
            // Same container setup as FYEGetBtn but with no Width set.
            colData.DataType = FDataTypes.Container.ToString();

            colData.Position = position;
            colData.Address = address;
            return colData;
        }

        #endregion //Methods

    }

}
