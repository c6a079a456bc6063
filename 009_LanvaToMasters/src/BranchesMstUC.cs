/*
 * Master screen for branches. It builds the same column configuration and grid as the other master
 * screens, then hides the create-master button. On create, on edit and in the header popup it
 * limits the phone fields to numbers. When a branch record is loaded, a database check disables
 * most header fields if the branch is listed as offline. Editing fills in the stored branch id. A
 * successful save of a branch with a new id also inserts a location named after it and three bins
 * (normal, damaged and transit) linked to that location and branch. editId holds the last edited
 * master id, which the offline check uses when the header has none.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using BelveLin.Helpers;

using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;

using CalroVio.Enums;
using LanvaTo.Masters;
using ZenviRex.Views;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters
{
    public class BranchesMstUC : ModifyMastersUC
    {
        FMstApplyScreenConfigHelper conHelp;
        /// <summary>
        /// Set only by EditMaster for ids above zero; AddressReadOnlyForOffline uses it when the
        /// loaded header carries no MstId.
        /// </summary>
        long editId;
        
        public BranchesMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            FMstFeaturesData cg2;
            List<FMstColumnPropertiesData> pcData;

            MstScreenConfigData msc;

            msc = default(MstScreenConfigData);
            cg2 = msc.GetMastersColumns(fmData, new FMstFeaturesData(0), this, MasterTypeId);
            // Create a grid of created columns
            baseMstUC = new FIBaseMstUC(MasterTypeId, cg2, this);

            FMstApplyScreenConfigHelper applyHelper = default(FMstApplyScreenConfigHelper);
            applyHelper.ApplyConfiguration(MasterTypeId, LoginUserSession._userConfigRoleId, cg2, this);

            pcData = _fdh.GetPropertiesColsList(cg2);
            ModifyMasterDesign mmd = new ModifyMasterDesign(this);
            mmd.GetSystemDefinedColumns(_configData, pcData, MasterTypeId);

            conHelp.ApplyBaseMastersConfigurationForH0(_configData, baseMstUC._configData);

            //call design
            Design();

            // Runs after Design, so the buttons it acts on are already laid out.
            _fdh.CreateMasterButtonHideProcess();
        }

        private void Design()
        {
            CustomGrid gbox = _dh.MstDesignProcess(_configData);
            gbox.Margin = new System.Windows.Thickness(10);

            this.Content = gbox;
        }


        #region New Created Methods


        private void BrMobileNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the keystroke, so only all-numeric text reaches the
            // phone boxes.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Char.IsNumber also accepts Unicode number characters beyond 0-9, and an empty string
        /// counts as valid.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }
        public override void CreateMaster()
        {
            // When the session version is RMS, nothing happens at all, not even the base create.
            if (!(LoginUserSession._FVersion == Convert.ToInt32(FVersion.RMS)))
            {
                // The base create runs first so the header controls exist before they are looked
                // up by column name.
                base.CreateMaster();
                // A phone column that is hidden or not a TextBox returns something else and is
                // skipped.
                object objMob = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.MobileNo.ToString());
                if (objMob != null && objMob is TextBox)
                {
                    ((TextBox)objMob).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
                }
                object objAMob = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AltMobileNo.ToString());
                if (objAMob != null && objAMob is TextBox)
                {
                    ((TextBox)objAMob).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
                }
                object objOff = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.OfficeNo.ToString());
                if (objOff != null && objOff is TextBox)
                {
                    ((TextBox)objOff).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
                }

                ZRAHelper zraHelper = new ZRAHelper();
                // The default round-off type for a new branch depends on the ZRA check:
                // ErrorTypeNearest when it passes, ErrorTypeWithRPU otherwise.
                if (zraHelper.ZRAValidation())
                {
                    baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.RoundoffTypeId.ToString(), Convert.ToInt64(MstIdsEnum.ErrorTypeNearest));
                }
                else
                {
                    baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.RoundoffTypeId.ToString(), Convert.ToInt64(MstIdsEnum.ErrorTypeWithRPU));
                }
            }
        }

        public override void BaseMstUCLoadedEventProcess(FMstFeaturesData configData, MstDesignType mstDesignType)
        {
            // The base loaded handler is not called here; the only work done is the offline check
            // for the header's MstId.
            AddressReadOnlyForOffline(configData._headerData.GetLongTValue(MstColumns.MstColNames.MstId.ToString()));
        }

        /// <summary>
        /// The header's MstId comes first and editId is the fallback; with mstId 0 and editId 42
        /// the check runs for 42, and with both at 0 it does nothing.
        /// </summary>
        private void AddressReadOnlyForOffline(long mstId)
        {
            if (mstId > 0 || editId > 0)
            {
                long id = mstId;
                if (id == 0)
                {
                    id = editId;
                }

                bool isBranch = false;
                // The query returns 1 when the branch has a row in OfflineBranchesInfo and 0
                // otherwise; id is a long, so only digits go into the text.
                string strQuery = "If exists(select * From dbo.OfflineBranchesInfo where BranchId = " + id.ToString() + " )\r\n                                                begin\r\n                                                select 1;\r\n                                                end\r\n                                                else\r\n                                                begin\r\n                                                select 0;\r\n                                                end";
                GetDataBaseResultHelper ghf = new GetDataBaseResultHelper();
                string result = ghf.GetResultFromDB(strQuery);
                // Any result other than exactly "1", including null or empty, leaves the fields
                // editable.
                if (!string.IsNullOrEmpty(result) && result.Equals("1"))
                {
                    isBranch = true;
                }

                if (isBranch)
                {
                    // Each call disables the header control for one column, covering name,
                    // address, codes, contacts, tax numbers and all three bank accounts.
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Name.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Address1.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Address2.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Address3.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.VoucherSeriesText.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Code.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Description.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.City.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Country.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.PIN.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.MobileNo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AltMobileNo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.OfficeNo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.ResidenceNo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.ContactPerson.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.Email.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AltEmail.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.PAN.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.TIN.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.GST.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.CST.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.LicenceNo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.CENo.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.CEDivision.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AccountNo1.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BankName1.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BranchDetails1.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AccountNo2.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BankName2.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BranchDetails2.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AccountNo3.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BankName3.ToString());
                    _dh.MakeControlDisable(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.BranchDetails3.ToString());
                }
            }
        }

        /// <summary>
        /// The base edit result is dropped and 0 is always returned; editId and the branch id are
        /// set only for a positive mstId.
        /// </summary>
        public override int EditMaster(Int64 mstId)
        {
            base.EditMaster(mstId);
            if (mstId > 0)
            {
                editId = mstId;
                // The stored BranchId is loaded into the main header after the base edit has
                // filled it.
                BranchIdFillingProcess(mstId, FTabs.Tab1.ToString());
            }
            return 0;
        }
        private void BranchIdFillingProcess(Int64 mstId, string address)
        {
            // Looks up the BranchId mapped to this master in MstBranchId; mstId is a long, so only
            // digits go into the query.
            string query = " (Select BranchId from dbo.MstBranchId where MstId = " + mstId.ToString() + ")";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            // Null means no value came back, and the header BranchId is then left unchanged.
            if (result != null)
            {
                baseMstUC._configData._headerData.AssignKeyValue(MstColumns.MstColNames.BranchId.ToString(), result);
            }
        }
        /// <summary>
        /// Same lookup as BranchIdFillingProcess, but it writes into the popup's
        /// headerpropConfigData instead of the main header.
        /// </summary>
        private void BranchIdPropFillingProcess(Int64 mstId, string address)
        {
            string query = " (Select BranchId from dbo.MstBranchId where MstId = " + mstId.ToString() + ")";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result != null)
            {
                headerpropConfigData._headerData.AssignKeyValue(MstColumns.MstColNames.BranchId.ToString(), result);
            }
        }

        public override FMstFeaturesData GetMstConfigBtnClick(object sender)
        {
            MstScreenConfigData msc;
            msc = default(MstScreenConfigData);

            return msc.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }

        public override FMstFeaturesData GetMstConfigRestoreClick(object sender)
        {
            MstScreenConfigData msc;
            msc = default(MstScreenConfigData);

            return msc.GetMastersColumns(FMData, new FMstFeaturesData(0), this, this.MasterTypeId);
        }
        public override void HeaderPopupOtherFunctionality(long mstId, string address)
        {
            // The numeric filters are attached every time the popup runs, before the branch id is
            // filled.
            ColumnsDynamicValidationProcess();
            if (mstId > 0)
            {
                BranchIdPropFillingProcess(mstId, address);
            }
        }
        private void ColumnsDynamicValidationProcess()
        {
            // Attaches the numeric-only filter to the mobile, alternate mobile and office phone
            // boxes, skipping any column that is not a TextBox.
            object objMob = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.MobileNo.ToString());
            if (objMob != null && objMob is TextBox)
            {
                ((TextBox)objMob).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
            }
            object objAMob = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.AltMobileNo.ToString());
            if (objAMob != null && objAMob is TextBox)
            {
                ((TextBox)objAMob).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
            }
            object objOff = _dh.GetControlByColumnName(baseMstUC._configData.HeaderColsList.ToArray(), MstColumns.MstColNames.OfficeNo.ToString());
            if (objOff != null && objOff is TextBox)
            {
                ((TextBox)objOff).PreviewTextInput += new TextCompositionEventHandler(BrMobileNo_PreviewTextInput);
            }
        }
        public override int SaveMaster()
        {
            // The branch name is read before the base save, and the location and bin names below
            // are built from it.
            string brName = baseMstUC._configData._headerData.GetStringTValue(FMstCols.Name.ToString());
            int saveResult = base.SaveMaster();
            // Only a result of 1 starts the location and bin setup; any other save result is
            // returned unchanged.
            if (saveResult == 1)
            {
                // Read after the save, so this is the id of the saved branch; when it is not above
                // zero, no location is made.
                Int64 branchId = baseMstUC._configData._headerData.GetLongTValue(FMstCols.MstId.ToString());
                // GetMasterId gives the id for the new location; each bin below takes a fresh id
                // the same way.
                Int64 locationId = new MstListHelper().GetMasterId();
                if (locationId > 0 && branchId > 0)
                {
                    DateTime _currTime = DateTime.Now;
                    // Date and time are formatted as yyyy-MM-dd and HH:mm:ss for the CreatedDate
                    // and CreatedTime text columns; the two values come from separate reads of the
                    // clock.
                    string _currDate = _currTime.ToString("yyyy-MM-dd");
                    string curTime = String.Format("{0:HH:mm:ss}", System.DateTime.Now);

                    // A branch named North gives North Loc, and then North Loc Normal Bin, North
                    // Loc Damaged Bin and North Loc Transit Bin.
                    string locationName = brName + " Loc";
                    StringBuilder locBinSb = new StringBuilder();
                    // Single quotes in the name are doubled so they stay inside the SQL string
                    // literal; the location row's parent is the location root id.
                    locBinSb.AppendLine("Insert into dbo.Mst(MstId,Name,TypeId,ParentId,Code,Description,Inactive,GroupId,RoleId,UserId,CreatedDate,CreatedTime,MachineId) \r\nValues(" + locationId.ToString() + ",'" + locationName.Replace("'", "''") + "'," + Convert.ToInt32(MstTypeId.MstLocation).ToString() + "," + Convert.ToInt64(MstIdsEnum.FL0CReO000010101IgiRoot).ToString() + ",'','',0,0," + Convert.ToInt32(MstTypeId.MstLocation).ToString() + ",1,'" + _currDate + "','" + curTime + "','" + LoginUserSessionForDataLib._SysCode + "')");
                    // Links the new location to the branch; both lines are sent as one batch.
                    locBinSb.AppendLine("Insert into dbo.MstLocationBranches (MenuItemId,TransId,MstId,BranchId) \r\nvalues(" + Convert.ToInt32(MstTypeId.MstLocation).ToString() + "," + Convert.ToInt32(MstTypeId.MstLocation).ToString() + "," + locationId.ToString() + "," + branchId.ToString() + ")");

                    // An empty or null reply is treated as success; otherwise no bins are created.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(locBinSb.ToString())))
                    {
                        Int64 eBinId = new MstListHelper().GetMasterId();
                        if (eBinId > 0)
                        {
                            string ebinName = locationName + " Normal Bin";
                            StringBuilder ebsb = new StringBuilder();
                            // Each bin becomes a Mst row under the bin root plus a properties row
                            // tying it to the new location, the branch and its bin type.
                            ebsb.AppendLine("Insert into dbo.Mst(MstId,Name,TypeId,ParentId,Code,Description,Inactive,GroupId,RoleId,UserId,CreatedDate,CreatedTime,MachineId) \r\nValues(" + eBinId.ToString() + ",'" + ebinName.Replace("'", "''") + "'," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt64(MstIdsEnum.FL2BNOLT0000000007Root).ToString() + ",'','',0,0," + Convert.ToInt32(MstTypeId.MstBin).ToString() + ",1,'" + _currDate + "','" + curTime + "','" + LoginUserSessionForDataLib._SysCode + "')");
                            ebsb.AppendLine("Insert into dbo.MstStorageBinProperties (MenuItemId,TransId,MstId,LocationId,BinTypeId,BranchId)\r\nvalues(" + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + eBinId.ToString() + "," + locationId.ToString() + "," + Convert.ToInt64(MstIdsEnum.FBN0NBNRMMA00000101IgiNormalB).ToString() + "," + branchId.ToString() + ")");
                            // Each bin's insert result is not checked, so one bin failing does not
                            // stop the others.
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(ebsb.ToString());
                        }

                        Int64 dBinId = new MstListHelper().GetMasterId();
                        if (dBinId > 0)
                        {
                            string dbinName = locationName + " Damaged Bin";
                            StringBuilder dbsb = new StringBuilder();
                            dbsb.AppendLine("Insert into dbo.Mst(MstId,Name,TypeId,ParentId,Code,Description,Inactive,GroupId,RoleId,UserId,CreatedDate,CreatedTime,MachineId) \r\nValues(" + dBinId.ToString() + ",'" + dbinName.Replace("'", "''") + "'," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt64(MstIdsEnum.FL2BNOLT0000000007Root).ToString() + ",'','',0,0," + Convert.ToInt32(MstTypeId.MstBin).ToString() + ",1,'" + _currDate + "','" + curTime + "','" + LoginUserSessionForDataLib._SysCode + "')");
                            dbsb.AppendLine("Insert into dbo.MstStorageBinProperties (MenuItemId,TransId,MstId,LocationId,BinTypeId,BranchId)\r\nvalues(" + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + dBinId.ToString() + "," + locationId.ToString() + "," + Convert.ToInt64(MstIdsEnum.FBN0DBN0VMA00000102IgiDamagedB).ToString() + "," + branchId.ToString() + ")");
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(dbsb.ToString());
                        }

                        Int64 tBinId = new MstListHelper().GetMasterId();
                        if (tBinId > 0)
                        {
                            string tbinName = locationName + " Transit Bin";
                            StringBuilder tbsb = new StringBuilder();
                            tbsb.AppendLine("Insert into dbo.Mst(MstId,Name,TypeId,ParentId,Code,Description,Inactive,GroupId,RoleId,UserId,CreatedDate,CreatedTime,MachineId) \r\nValues(" + tBinId.ToString() + ",'" + tbinName.Replace("'", "''") + "'," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt64(MstIdsEnum.FL2BNOLT0000000007Root).ToString() + ",'','',0,0," + Convert.ToInt32(MstTypeId.MstBin).ToString() + ",1,'" + _currDate + "','" + curTime + "','" + LoginUserSessionForDataLib._SysCode + "')");
                            tbsb.AppendLine("Insert into dbo.MstStorageBinProperties (MenuItemId,TransId,MstId,LocationId,BinTypeId,BranchId)\r\nvalues(" + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + Convert.ToInt32(MstTypeId.MstBin).ToString() + "," + tBinId.ToString() + "," + locationId.ToString() + "," + Convert.ToInt64(MstIdsEnum.FBN0TBNIOM000000103IgiTransitB).ToString() + "," + branchId.ToString() + ")");
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(tbsb.ToString());
                        }
                    }
                }
            }
            // The base save result is returned unchanged, whatever happens with the location and
            // bins.
            return saveResult;
        }
        #endregion
    } // end class
} // end namespace
