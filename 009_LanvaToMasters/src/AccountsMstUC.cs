/*
 * Shows a modal dialog for creating or editing an account master and writes the result to the
 * database when Ok is pressed. The constructor builds the screen configuration, applies role
 * settings, builds the grid, optionally pre-fills fields from a one-row table, and then blocks in
 * ShowDialog until the window closes. The Ok handler validates the header data and chooses update
 * or insert from the stored edit id, which EditMaster sets. After a successful insert the new id
 * and name are left in _cmd for the caller once the constructor returns.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using FI_MessageLib.Default;
using LanvaTo.Masters.MstColumns;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace LanvaTo.Masters
{
    public class AccountsMstUC : ModifyMastersUC
    {
        /// <summary>
        /// Dialog that hosts the grid; the Ok handler and the header Save button both close it.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// Holds the grid from Design first, then the one from baseMstUC.Design, which is the grid
        /// passed to the dialog.
        /// </summary>
        CustomGrid cg;
        /// <summary>
        /// Stays null unless an insert succeeds; it then holds the new master id and the entered
        /// name.
        /// </summary>
        public CommonMstData _cmd;
        LandevelMenuItemData _fmData;

        /// <summary>
        /// The systemDesign argument is not read; both constructors pass true to the base.
        /// </summary>
        public AccountsMstUC(LandevelMenuItemData fmData, bool systemDesign) : base(fmData, true)
        {
            ConstructureProcess(fmData,null);
        }

        public AccountsMstUC(LandevelMenuItemData fmData, bool systemDesign, DataTable crmdt) : base(fmData, true)
        {
            ConstructureProcess(fmData, crmdt);
        }

        /// <summary>
        /// Order matters: baseMstUC must exist before CreateMaster and AssignCRMData use it, and
        /// ShowDialog comes last because it blocks until the window closes.
        /// </summary>
        void ConstructureProcess(LandevelMenuItemData fmData,DataTable crmdt)
        {
            _fmData = fmData;
            // A zero menu id means no menu context, so the Accounts menu id and the AccountMst
            // type are used. This also changes the caller's fmData object.
            if (fmData.MenuItemId == 0)
            {
                fmData.MenuItemId = Convert.ToInt32(MstTypeId.Accounts);
                this.MasterTypeId = Convert.ToInt32(MstTypeId.AccountMst);
            }

            // Column definitions come from AccountsMstDesign for the current master type, and the
            // base screen is built from them.
            FMstFeaturesData configData1 = new AccountsMstDesign(this).GetSystemDefinedColumns(new FMstFeaturesData(0), this.MasterTypeId);
            baseMstUC = new FIBaseMstUC(this.MasterTypeId, configData1, this);
            FMstApplyScreenConfigHelper applyConfigHelper = new FMstApplyScreenConfigHelper();
            applyConfigHelper.ApplyConfiguration(this.MasterTypeId, LoginUserSession._userConfigRoleId, configData1, this);

            var columnsList = _fdh.GetPropertiesColsList(configData1);
            new ModifyMasterDesign(this).GetSystemDefinedColumns(_configData, columnsList, this.MasterTypeId);
            Design();
            this.CreateMaster();
            if (crmdt != null)
            {
                AssignCRMData(crmdt);
            }
            // The dialog wraps cg as it stands after CreateMaster, so it shows the grid from
            // baseMstUC.Design and not the one from Design.
            cwin = new CustomWindow(cg, "Ok", "Cancel", "Customer Creation", false);
            cwin.Height = 500;
            cwin.Width = 800;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();

        }

        public override void CreateMaster()
        {
            // Replaces the grid that Design set, and hooks Loaded so focus can be set once the
            // controls are in the visual tree.
            cg = baseMstUC.Design();
            cg.Loaded += Cg_Loaded;
            this.Content = cg;
            base.SaveButtonVisibilityProcess(_fmData);
            base.CreateMaster();
        }

        /// <summary>
        /// Only row 0 is read, and it must have Customer, MobileNo, Email, Address1, Address2 and
        /// Address3 columns. A null or empty table leaves the header data unchanged.
        /// </summary>
        void AssignCRMData(DataTable crmdt)
        {
            if (crmdt != null && crmdt.Rows.Count > 0)
            {
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.Name.ToString(), crmdt.Rows[0]["Customer"]);
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.MobileNo.ToString(), crmdt.Rows[0]["MobileNo"]);
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.Email.ToString(), crmdt.Rows[0]["Email"]);
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.Address1.ToString(), crmdt.Rows[0]["Address1"]);
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.Address2.ToString(), crmdt.Rows[0]["Address2"]);
                this.baseMstUC._configData._headerData.AssignKeyValue(MstColNames.Address3.ToString(), crmdt.Rows[0]["Address3"]);
            }
        }

        /// <summary>
        /// Focus is set on Loaded because WPF controls cannot take focus before they are loaded.
        /// </summary>
        void Cg_Loaded(object sender, RoutedEventArgs e)
        {
            LandevelMstDesignerHelper fmdh = new LandevelMstDesignerHelper();
            fmdh.FirstControlFocus(baseMstUC._configData.HeaderColsList.ToArray());
        }

        /// <summary>
        /// A success is an empty or null string returned by ExecuteQueryFromDB. A failed validation
        /// clears OKClicked and the window stays open.
        /// </summary>
        void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (this.baseMstUC != null)
            {
                if (this.ValidateMaster(this.baseMstUC._configData, this.baseMstUC._configData._headerData))
                {
                    // A positive edit id, set by EditMaster, means an existing record, so an
                    // update query is run. On success only a message is shown; the window and
                    // OKClicked are not changed.
                    if (this.baseMstUC._configData._editMstDetails._EditMstId > 0)
                    {
                        string qry = _viewModel.GetMstUpdateQuery(this.baseMstUC._configData._editMstDetails._EditMstId, baseMstUC._configData, this.MasterTypeId);
                        if (!string.IsNullOrEmpty(qry) && string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(qry)))
                        {
                            MSGHelper msgHelper = new MSGHelper();
                            msgHelper.MessageBox(MessageType.Success, "Master Updated Successfully.");
                        }
                    }
                    else
                    {
                        MstListHelper mstListHelper = new MstListHelper();
                        // A new id is taken from MstListHelper, and only a positive value leads to
                        // an insert.
                        long autoIncValue = mstListHelper.GetMasterId();

                        if (autoIncValue > 0)
                        {
                            string qry = _viewModel.GetMstSaveQuery(autoIncValue, baseMstUC._configData, this.MasterTypeId);
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(qry)))
                            {
                                _cmd = new CommonMstData();
                                _cmd.Id = autoIncValue;
                                _cmd.Name = baseMstUC._configData._headerData.GetStringTValue(MstColNames.Name.ToString());
                                MSGHelper msgHelper = new MSGHelper();
                                msgHelper.MessageBox(MessageType.Success, "Master Created Successfully.");
                                // OKClicked is set before Close so the caller can tell a
                                // successful save from a cancel.
                                cwin.OKClicked = true;
                                cwin.Close();
                            }
                        }
                    }
                }
                else
                {
                    cwin.OKClicked = false;
                }
            }
        }

        void Design()
        {
            cg = _dh.MstDesignProcess(_configData);
            cg.Margin = new Thickness(10);
            this.Content = cg;
        }

        /// <summary>
        /// rowData must be an FMstDynamicData whose AccountId holds a positive id; otherwise
        /// nothing is loaded.
        /// </summary>
        void EditProcess(object rowData)
        {
            if (rowData != null)
            {
                FMstDynamicData rowDatum = rowData as FMstDynamicData;
                if (rowDatum.GetCMDTValue(MstColNames.AccountId.ToString()).Id > 0)
                {
                    this.EditMaster(rowDatum.GetCMDTValue(MstColNames.AccountId.ToString()).Id);
                }
            }
        }

        /// <summary>
        /// Clears header and body, records mstId so the next Ok runs an update, and loads the
        /// record. The base EditMaster is called whether or not the id is positive.
        /// </summary>
        public override int EditMaster(long mstId)
        {
            if (mstId > 0 && this.baseMstUC != null)
            {
                _dh._fdh.HeaderClearProcess(baseMstUC._configData);
                _dh._fdh.BodyClearProcess(baseMstUC._configData);
                baseMstUC._configData._editMstDetails._EditMstId = mstId;
                this.baseMstUC.createlabel.Text = "Edit Master";
                MstEditProcessHelper mepHelper = new MstEditProcessHelper();
                mepHelper.MstEditProcess(mstId, baseMstUC._configData, this);
            }
            return base.EditMaster(mstId);
        }

        public override int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            // Only header buttons, whose Address begins with "H", are handled. Save closes the
            // dialog when SaveMaster returns a positive value, and every path returns 0.
            if (columnData != null && rowData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Save":
                        if (this.SaveMaster() > 0 && this.cwin != null)
                        {
                            this.cwin.Close();
                        }
                        break;
                    case "Edit":
                        EditProcess(rowData);
                        break;
                }
            }
            return 0;
        }
    }
}
