/*
 * Builds the layout of a transaction screen whose default VS is PO, with a supplier account and a
 * purchase contra account, and the pending-document rule that goes with it.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given with design rows and columns,
 * four header groups and one product grid. Functionality then reads that object's grid list back
 * to attach a pendings rule to the grid at address B1, so it must run after the design has been
 * filled. Columns are tied to their group or grid only through the address string each one
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;  //134-Where<BFD,bool>
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    public class ERPPODesignUC
    {
        /// <summary>
        /// Context-menu handler given to every grid menu item. It is null when the constructor
        /// argument does not implement IFContextMenu, and that null is passed on unchanged.
        /// </summary>
        private IFContextMenu _icontextMenu; //68/T
        /// <summary>
        /// Never null after construction: it holds the transaction's menu data, or a fresh
        /// FusilMenuItemData when the argument is not a FusilBaseTrans.
        /// </summary>
        private FusilMenuItemData _fmData; //68/T

        /// <summary>
        /// The argument is cast once for each role, so one object can supply both the menu data and
        /// the context-menu handler. A null or unrelated argument leaves the handler null and the
        /// menu data empty.
        /// </summary>
        public ERPPODesignUC(object obj)
        {
            FusilBaseTrans _ftran = obj as FusilBaseTrans; //68
            this._icontextMenu = obj as IFContextMenu; //68
            if (_ftran != null) { this._fmData = _ftran.FMData; }
            else { this._fmData = new FusilMenuItemData(); }
        }
        /// <summary>
        /// Appends to the lists of the configData it receives rather than replacing them, and
        /// returns that same object.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "PO"; //87
            // Rows 0 to 2 and columns 0 and 1 are the only indexes declared here. The
            // RowDefinitions and ColumnDefinitions values set below fall within that range, and
            // ColSpan 2 covers both declared columns.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 }); //87 // 71.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 }); //87 
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #region HEADER PANEL
            #region GB1
            HFD Group1 = new HFD(0); //68/T
            Group1.address = FTabs.Header.ToString(); //156
            int hgrp1i = 0; //68
            // Each group keeps its own counter, pre-incremented so that its first column gets
            // index 1. In this group the optional columns shift the later ones. With
            // DocumentStatus true in online mode the indexes run 1 to 6; with DocumentStatus
            // false, SendWhatsappmsg gets 3 instead of 4.
            configData.HeaderColsList.Add(new FIInclusive(++hgrp1i, Group1.address).colData);
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++hgrp1i, Group1.address).colData);
            if (LoginUserSession.DocumentStatus) //94
            { configData.HeaderColsList.Add(new FIDocumentAttachment(++hgrp1i, Group1.address).colData); } //68
            configData.HeaderColsList.Add(new SendWhatsappmsg(++hgrp1i, Group1.address).colData); //68
            configData.HeaderColsList.Add(new FI_PartyCreation(++hgrp1i, Group1.address).colData); //71
            // The product-creation column is left out only when the database mode equals the
            // string "Offline" exactly; the comparison is case-sensitive.
            if (!LoginUserSession._dataBaseMode.Equals("Offline")) { configData.HeaderColsList.Add(new FI_ProductCreation(++hgrp1i, Group1.address).colData); } //71
            #endregion
            #region GB2
            HFD Group2 = new HFD(0); //68/T
            Group2.GBName = "Header"; //87
            Group2.RowDefinitions = 0; //219
            Group2.ColumnDefinitions = 0; //219
            Group2.address = FTabs.H0.ToString(); //156
            int hgrp2i = 0; //68
            configData.HeaderColsList.Add(new FIDate(++hgrp2i, Group2.address).colData);
            configData.HeaderColsList.Add(new FITime(++hgrp2i, Group2.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++hgrp2i, Group2.address).colData); //68 
            configData.HeaderColsList.Add(new ERPLocation(++hgrp2i, Group2.address).colData); //ERPLocation, //296/T170/447
            configData.HeaderColsList.Add(new ERPStorageBin(++hgrp2i, Group2.address).colData);
            // Both account columns receive an MstTypeGroups value converted to int: the supplier
            // group here, and the purchase groups plus the "Purchase A/C" text for the contra
            // account below.
            configData.HeaderColsList.Add(new FIAccount(++hgrp2i, Group2.address, false, Convert.ToInt32(MstTypeGroups.SupplierGroup)).colData); //68, NEW
            configData.HeaderColsList.Add(new FI_PartyAdd1(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FI_PartyAdd2(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FI_PartyMobile(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FI_PartyEmail(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FI_PartyGST(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FIContraAccount(++hgrp2i, Group2.address, false, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseGroups)).colData); //71
            configData.HeaderColsList.Add(new FIRoundoffAccount(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new FITaxClass(++hgrp2i, Group2.address).colData); //68
            configData.HeaderColsList.Add(new ERPPriceList(++hgrp2i, Group2.address).colData); //296/T170/447
            configData.HeaderColsList.Add(new FIVoucherType(++hgrp2i, Group2.address).colData); //68; For Showing VoucherType in 1st level.
            configData.HeaderColsList.Add(new FIExecutive(++hgrp2i, Group2.address).colData); //87
            configData.HeaderColsList.Add(new FIRefBillNo(++hgrp2i, Group2.address).colData); //87
            configData.HeaderColsList.Add(new FIRefBillDate(++hgrp2i, Group2.address).colData); //87
            configData.HeaderColsList.Add(new FIRemarks(++hgrp2i, Group2.address).colData); //87
            // These two take their index from the count of every header column added so far across
            // all groups, not from hgrp2i. The count is read before each Add, so FCopyVNoFill gets
            // one more than FCopyVNo. Example: from an empty list with DocumentStatus true in
            // online mode, 6 Group1 columns plus 20 Group2 columns give 26 and 27. Either
            // condition being false lowers both by one.
            configData.HeaderColsList.Add(new FCopyVNo(configData.HeaderColsList.Count(), Group2.address).colData); //68
            configData.HeaderColsList.Add(new FCopyVNoFill(configData.HeaderColsList.Count(), Group2.address).colData); //68
            #endregion
            #region GB3
            HFD Group3 = new HFD(0);
            Group3.RowDefinitions = 0; //219
            // Group2 and Group3 share row 0 and sit side by side in columns 0 and 1.
            Group3.ColumnDefinitions = 1; //219
            Group3.GBName = "Collection"; //73
            Group3.address = FTabs.H1.ToString(); //156
            int hgrp3i = 0; //68
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++hgrp3i, Group3.address).colData); //68
            configData.HeaderColsList.Add(new FIRoundoffType(++hgrp3i, Group3.address).colData); //68
            configData.HeaderColsList.Add(new FIRoundoff(++hgrp3i, Group3.address).colData); //68
            configData.HeaderColsList.Add(new FIBillValue(++hgrp3i, Group3.address).colData); //68
            #endregion
            #region GB4
            HFD Group4 = new HFD(0);
            Group4.GBName = "Products"; //87
            Group4.address = FTabs.H2.ToString(); //156
            Group4.RequiredValidation = false; //87
            Group4.RowDefinitions = 1; //71
            Group4.ColumnDefinitions = 0; //71
            Group4.ColSpan = 2; //87
            int hgrp4i = 0; //68
            ERPTransHelper _bth = new ERPTransHelper(); //111
            // hgrp4i is incremented even when the helper returns null and no alias column is
            // added. FHeaderProduct therefore always gets index 2, and index 1 stays unused in
            // that case.
            TransColumnPropertiesData tcpdata = _bth.AddProductAliasColumn(++hgrp4i, Group4.address); //111
            if (tcpdata != null) { configData.HeaderColsList.Add(tcpdata); }//config --Add product alias column.
            configData.HeaderColsList.Add(new FHeaderProduct(++hgrp4i, Group4.address).colData); //87
            configData.HeaderColsList.Add(new FHQty(++hgrp4i, Group4.address).colData); //87
            configData.HeaderColsList.Add(new FHeaderRate(++hgrp4i, Group4.address).colData); //87
            configData.HeaderColsList.Add(new FAdd(++hgrp4i, Group4.address).colData); //87
            #endregion
            // The groups are registered only after all their columns exist, and in this order. A
            // column refers to its group by the address string alone, not by the HFD object.
            configData.HfdList.Add(Group1); configData.HfdList.Add(Group2); configData.HfdList.Add(Group3); configData.HfdList.Add(Group4); //87
            #endregion
            #region BODY PANEL
            #region BODYPANEL
            // The B1 address set here is what Functionality searches for, and it is copied to each
            // menu item below.
            BFD dataGrid = new BFD(1) //fill sno; //134
            {
                TabName = "Products", //71
                RequiredFooter = 1, //71
                address = FTabs.B1.ToString() //156
            };
            #region MENUITEMS
            #region MENU1
            CustomMenuItem cm1 = new CustomMenuItem(_icontextMenu, "Modify")
            {
                address = dataGrid.address //156
            }; //134
            #endregion
            #region MENU2
            CustomMenuItem cm2 = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = dataGrid.address //156
            }; //134
            #endregion
            #region MENU3
            CustomMenuItem cm3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = dataGrid.address, //156
                Header = "Delete Invalid Rows"
            };
            #endregion
            // Fixes the menu order as Modify, Delete, then Delete Invalid Rows. All three carry
            // the grid's address and the same context-menu handler.
            dataGrid._menuItemsList = new CustomMenuItem[3] { cm1, cm2, cm3 }; //134
            #endregion
            // RowDefinitions 2 matches the last declared design row, below the product header
            // group at 1.
            dataGrid.RowDefinitions = 2;
            dataGrid.ColSpan = 2; //136.
            int _cols = 0; //134
            // Twenty-seven body columns are numbered 1 to 27 in the order they are added. The
            // pending-document columns (number, date, reference bill, quantity and balance) sit
            // between the product details and the entered quantity.
            dataGrid.bodyColsList.Add(new FIProduct(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIBaseUnit(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIProductHSN(++_cols, dataGrid.address, false).colData);  //, 71.
            dataGrid.bodyColsList.Add(new FPendingVNo(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FPendingVNoDate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FPendingRefBillNo(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FPendingRefBillDate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FPendingQty(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FPendingBalanceQty(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIQty(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIRate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIGross(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIMRP(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIDiscRate(++_cols, dataGrid.address).colData); //134 
            dataGrid.bodyColsList.Add(new FIDisc(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIAddlDiscRate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIAddlDisc(++_cols, dataGrid.address).colData); //134 
            dataGrid.bodyColsList.Add(new FIGMD(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIAV(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FICGSTRate(++_cols, dataGrid.address).colData); //134 
            dataGrid.bodyColsList.Add(new FICGST(++_cols, dataGrid.address).colData); //134 
            dataGrid.bodyColsList.Add(new FISGSTRate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FISGST(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIIGSTRate(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FIIGST(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FINet(++_cols, dataGrid.address).colData); //134
            dataGrid.bodyColsList.Add(new FINarration(++_cols, dataGrid.address).colData); //134
            configData.BfdList.Add(dataGrid); //134
            #endregion
            #endregion
            return configData; //134
        }
        /// <summary>
        /// Depends on GetSystemDefinedColumns having run first; a config without a B1 grid yields
        /// an empty list.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _sfcollist = new List<ScreenLevelFunctionalityData>(); //139
            // Only the grid whose address is B1 is picked up, so the pendings rule below
            // attaches to that grid alone; if the design list has no such grid, an empty list is
            // returned and the screen gets no pending-document linking.
            BFD[] _bfdData = configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray(); //134
            if (_bfdData != null && _bfdData.Count() > 0)
            {
                ScreenLevelFunctionalityData _slfData = new ScreenLevelFunctionalityData(0); //140
                #region PENDING DETAILS
                // Every column in the rule is named by an FCols string and located by the B1
                // address string, the same address the product grid receives in
                // GetSystemDefinedColumns. Renaming either side breaks the match.
                TransPendingsData _tpData = new TransPendingsData();
                _tpData.PendingBranch = FCols.BranchId.ToString(); //143
                _tpData.PendingBase = FCols.BaseUnit.ToString(); //155
                _tpData.PendingItem = FCols.ProductId.ToString(); //155
                _tpData.PendingItemAddress = FTabs.B1.ToString(); //155
                _tpData.PendingValue = FCols.PendingQty.ToString(); //155
                _tpData.PendingValueAddress = FTabs.B1.ToString(); //155
                // The PendingType enum is stored as its int value, not as the enum itself.
                _tpData.PendingType = Convert.ToInt32(PendingType.PendingTran); //155
                // Taken from the matched grid, so it is always B1 here. When more than one grid
                // carries B1, only the first is used.
                _slfData.address = _bfdData[0].address; //140
                _slfData._screenLevelPendingsList.Add(_tpData); //140
                #endregion
                // At most one functionality entry is added, holding a single pendings rule.
                _sfcollist.Add(_slfData); //139
            }
            return _sfcollist; //139
        }
    }
}
