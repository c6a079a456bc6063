/*
 * Opens a modal window for recording one follow-up against the customer account in a selected
 * DataRow. The constructor builds ten header fields in code and applies the user role's saved
 * screen configuration for the UpdateOutstandingFollowup tab. It then designs the grid, copies the
 * row's AccountId into a hidden field, sizes the window and shows it. Pressing Update validates
 * the required fields, then inserts one row into FI_Trans_Fin_OutstandingFollowup through a single
 * SQL statement. The configuration overrides return the built-in field layout, and GetConfigData
 * reopens the window after configuration is saved.
 */
using BelveLin.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using System;
using System.Windows;
using System.Data;
using System.Linq;
using CalroVio.Enums;
using System.Text;
using CalveRel.Constants;

namespace GalveFen.Transactions
{
    /// <summary>
    /// All work happens in the constructor, which does not return until the dialog is closed.
    /// </summary>
    public class CustomerOutstandingFollowupUpdateUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The grid row the window was opened for; it must have an AccountId column, and it is
        /// passed on again when the window is rebuilt.
        /// </summary>
        DataRow _rowData;
        MSGHelper _msgh;
        public CustomerOutstandingFollowupUpdateUC(DataRow rowData)
        {
            _rowData = rowData;

            // The default layout from GetFollowupUpdateCols is the base, and the role's saved
            // configuration is applied on top of it.
            _dh = new LandevelTransDesigner(this);          
            _configData = GetFollowupUpdateCols();

            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.UpdateOutstandingFollowup), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid grid = _dh.GetHeaderDesignProcess(_configData);

            // Runs after the grid is designed, so the hidden account field is filled on the built
            // header data. A missing column makes the DataRow indexer throw; a DBNull value makes
            // Convert.ToInt64 throw.
            _configData._headerData.AssignKeyValue(FCols.AccountId.ToString(), Convert.ToInt64(_rowData[FCols.AccountId.ToString()]));
            cwin = new CustomWindow(grid, "Update", "Close", "Update Followup", false, this);

            // A size of 0 means none was configured, and it falls back to 420 by 400.
            _configData=SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            // Must be wired before ShowDialog, because ShowDialog blocks until the window closes.
            this.cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);

            cwin.ShowDialog();
        }

        /// <summary>
        /// Replaces only dimensions that are exactly 0. For example, a height of 0 and a width of
        /// 600 become a height of 420 and a width of 600. Non-zero sizes are kept.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0.00)
            {
                configdata.WindowHeight = 420.0;
            }
            if (configdata.WindowWidth == 0.00)
            {
                configdata.WindowWidth = 400.0;
            }
            return configdata;
        }

        /// <summary>
        /// Nothing is saved when header validation fails, and the window stays open.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            LandevelTransValidationHelper ls = new LandevelTransValidationHelper();

            // Checks the header values against the field rules, including IsRequired on the mode,
            // result, type, executive, visit dates and next follow-up date.
            if (ls.HeaderValidation(_configData, _configData._headerData))
            {
                RenameBarcodeProcess();
            }
        }

        /// <summary>
        /// Called when screen configuration is saved. On success the current window is closed and a
        /// new instance is built from the same row. That new instance re-applies the stored
        /// configuration and shows its own dialog, so this call blocks until that dialog is closed.
        /// </summary>
        public void GetConfigData(Object sender)
        {
            FConfigHelper fhelper = new FConfigHelper();
            if (fhelper.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.UpdateOutstandingFollowup), FOtherTabs.UpdateOutstandingFollowup.ToString(), _configData, this))
            {
                cwin.Close();
                CustomerOutstandingFollowupUpdateUC cp = new CustomerOutstandingFollowupUpdateUC(_rowData);
            }
        }

        /// <summary>
        /// Returns the code-defined field list, so configuration editing starts from the built-in
        /// layout and not from the saved one.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(Object sender)
        {
            return GetFollowupUpdateCols();
        }
        /// <summary>
        /// Restore returns the built-in fields with the default 420 by 400 size already filled in.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(Object sender)
        {
            FTransFeaturesData fdata = GetFollowupUpdateCols();
            fdata = SetWindowHeightWidth(fdata);
            return fdata;
        }

        /// <summary>
        /// Reads every header value, builds one INSERT statement and sends it through
        /// GetDataBaseResultHelper. The order of columns in the statement must match the order of
        /// values in the VALUES list.
        /// </summary>
        private void RenameBarcodeProcess()
        {
            long accountId = _configData._headerData.GetLongTValue(FCols.AccountId.ToString());
            // Date fields come back as strings and are put inside quotes in the statement below.
            string _followupOn = _configData._headerData.GetDateyyyyMMddTValue("FollowupOn");
            // Each lookup field contributes only the Id of its selected item.
            long _followupModeId = _configData._headerData.GetCMDTValue("FollowupModeId").Id;
            long _followupResultId = _configData._headerData.GetCMDTValue("FollowupResultId").Id;
            long _followupTypeId = _configData._headerData.GetCMDTValue("FollowupTypeId").Id;
            long _executiveId = _configData._headerData.GetCMDTValue("ExecutiveId").Id;
            string _visitFrom = _configData._headerData.GetDateyyyyMMddTValue("VisitFrom");
            string _visitTo = _configData._headerData.GetDateyyyyMMddTValue("VisitTo");
            string _nextFollowupDate = _configData._headerData.GetDateyyyyMMddTValue("NextFollowupDate");
            // Single quotes are doubled so an apostrophe in the response stays inside its quoted
            // SQL literal; the ?. operator passes a null response through unchanged.
            string _response = _configData._headerData.GetStringTValue("Response")?.Replace("'", "''");
            // The user id comes from the login session, not from the form.
            long _userId= LoginUserSessionForDataLib._userId;

            StringBuilder bd = new StringBuilder();
            // FollowupTransId is always inserted as the literal 0; every other value comes from
            // the header fields read above.
            string q = $@"Insert Into dbo.FI_Trans_Fin_OutstandingFollowup(FollowupTransId,AccountId,FollowupOn,FollowupModeId,FollowupResultId,FollowupTypeId,
ExecutiveId,VisitFrom,VisitTo,NextFollowupDate,Response,UserId) Values 
(0,{accountId},'{_followupOn}',{_followupModeId},{_followupResultId},{_followupTypeId},{_executiveId},'{_visitFrom}','{_visitTo}','{_nextFollowupDate}','{_response}',{_userId})";

            bd.AppendLine(q);
            string result = new GetDataBaseResultHelper().GetResultFromDB(bd.ToString());
            // An empty result string is treated as success and closes the window; any other text
            // leaves the window open.
            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Error, $@"Followup updated successfully.");
                cwin.Close();
            }
        }

        /// <summary>
        /// Defines the ten header fields in display order inside one group named "Followup Update"
        /// on the header tab. Each field's position is the list count at the moment it is added, so
        /// positions run 0 to 9 from the account field to Response.
        /// </summary>
        FTransFeaturesData GetFollowupUpdateCols()
        {
            FTransFeaturesData fdata = new FTransFeaturesData(0);

            // Setting RowDefinitions and ColumnDefinitions to 0 leaves the group's grid layout to
            // the designer.
            HFD hfd = new HFD(0);
            hfd.GBName = "Followup Update";
            hfd.address = FTabs.HeaderTab.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;

            // Every field shares hfd.address, which places them all in the same header group.
            fdata.HeaderColsList.Add(FTransId(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(FollowupOn(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(FollowupModeId(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(FollowupResultId(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(FollowupTypeId(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(FollowupExecutiveId(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(VisitFrom(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(VisitTo(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(NextFollowupDate(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HeaderColsList.Add(Response(fdata.HeaderColsList.Count(), hfd.address));
            fdata.HfdList.Add(hfd);
            return fdata;
        }   
        /// <summary>
        /// Builds the hidden, read-only AccountId field that the constructor fills from the row;
        /// the user never edits it.
        /// </summary>
        public TransColumnPropertiesData FTransId(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Account",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
            return cp;
        }        
        /// <summary>
        /// Unlike the fields after it, Followup On is not marked IsRequired, so validation does not
        /// demand it.
        /// </summary>
        public TransColumnPropertiesData FollowupOn(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "FollowupOn",
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Followup On",
                Position = position,
                Address = address,
                Width = 150,
                LabelWidth = 120,
            };
            return cp;
        }
        /// <summary>
        /// A lookup over the FollowUpMode master type group; both the Id and the Name of that group
        /// are given.
        /// </summary>
        public TransColumnPropertiesData FollowupModeId(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "FollowupModeId",
                DataType = FDataTypes.MstTypeGroup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FollowUpMode), Name = MstTypeGroups.FollowUpMode.ToString() },
                Caption = "Followup Mode",
                Position = position,
                Address = address,
                Width = 150,
                LabelWidth = 120,
                IsRequired = true
            };
            return cp;
        }
        public TransColumnPropertiesData FollowupResultId(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "FollowupResultId",
                DataType = FDataTypes.MstTypeGroup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FollowUpResult), Name = MstTypeGroups.FollowUpResult.ToString() },
                Caption = "Followup Result",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }
        public TransColumnPropertiesData FollowupTypeId(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "FollowupTypeId",
                DataType = FDataTypes.MstTypeGroup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.FollowUpType), Name = MstTypeGroups.FollowUpType.ToString() },
                Caption = "Collection Type",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }
        /// <summary>
        /// The ColumnName is ExecutiveId, which is the name RenameBarcodeProcess reads, even though
        /// the method is called FollowupExecutiveId.
        /// </summary>
        public TransColumnPropertiesData FollowupExecutiveId(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "ExecutiveId",
                DataType = FDataTypes.MstTypeGroup.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Executive), Name = MstTypeGroups.Executive.ToString() },
                Caption = "Collection Person",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }      
        /// <summary>
        /// Visit From and Visit To are separate required dates.
        /// </summary>
        public TransColumnPropertiesData VisitFrom(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "VisitFrom",
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Visit From",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }
        public TransColumnPropertiesData VisitTo(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "VisitTo",
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Visit To",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }       
        /// <summary>
        /// Required, and stored as NextFollowupDate in the insert.
        /// </summary>
        public TransColumnPropertiesData NextFollowupDate(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "NextFollowupDate",
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "Next Followup Date",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                LabelWidth = 120,
            };
            return cp;
        }
        /// <summary>
        /// A free-text area and the only field whose text goes into the insert as entered, apart
        /// from the doubled quotes. It is optional, so it may be empty.
        /// </summary>
        public TransColumnPropertiesData Response(int position, string address)
        {
            TransColumnPropertiesData cp = new TransColumnPropertiesData
            {
                ColumnName = "Response",
                DataType = FDataTypes.TextArea.ToString(),
                Caption = "Response",
                Position = position,
                Address = address,
                Width = 150,
                LabelWidth = 120,
            };
            return cp;
        }
    }
}
