/*
 * Shows a modal dialog for changing a CRM record's next follow-up date and remarks, given that
 * record's DataRow. The constructor builds the column layout, applies the role's saved screen
 * configuration, and blocks in ShowDialog until the window closes. On Update the header is
 * validated, and one batch writes FollowUpDate to the CRM header and Remarks to FHeader for the
 * row's TransId. On success the same values are written back into the DataRow before the window
 * closes. The config interface members rebuild the layout or restore it to defaults.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRHelper;

namespace PelbeRio.ShowRoom.SRCRM
{
    public class FollowupDateChangeUC : FI_TransDesigner.Helpers.LandevelBaseTrans, CalroVio.Enums.IFSubWindowConfig
    {
        #region variables
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Row passed in by the caller; its TransId keys both updates, and it receives the new
        /// values on success, so the caller's data reflects the change.
        /// </summary>
        DataRow _rowData;
        MSGHelper _msgh = new MSGHelper();
        #endregion variables
        public FollowupDateChangeUC(DataRow rowData)
        {

            _rowData = rowData;
           
            _dh = new FusilTransDesigner(this);
            // The default layout is built first, and the role's configuration for
            // FollowUpDateChange is then applied on top of it.
            _configData = GetBarcodeAttributesUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.FollowUpDateChange), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid tpg = _dh.GetHeaderDesignProcess(_configData);
            // OK button is labelled Update and cancel is Close; the window is fixed at 250 by 250.
            cwin = new CustomWindow(tpg, "Update", "Close", "FollowUp Date Change", false, this);
            cwin.Height = 250;
            cwin.Width = 250;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            // Modal: the constructor returns only after the window closes.
            cwin.ShowDialog();

        }
        /// <summary>
        /// Replaces a zero height or width with 250 and keeps non-zero values, e.g. 0 by 400
        /// becomes 250 by 400.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            { configdata.WindowHeight = 250; }
            if (configdata.WindowWidth == 0)
            { configdata.WindowWidth = 250; }
            return configdata;
        }
        private void AssignAttributesToWindow()
        {
            // The date is read as yyyyMMdd text, and that same text is written to the database and
            // stored in the row.
            string followdate=_configData._headerData.GetDateyyyyMMddTValue(AutoSR_TransCols.NextFollowUpDate.ToString());
           string Remarks= _configData._headerData.GetStringTValue(FCols.HRemarks.ToString());
            // Two UPDATE statements run as one batch against the same TransId; remarks have single
            // quotes doubled, and null remarks become empty.
            string query = "Update dbo.FI_Trans_ASM_CRMHeader set FollowUpDate='" + followdate + "' Where TransId= " + (Convert.ToInt64(_rowData[FCols.TransId.ToString()])).ToString()+"update dbo.FHeader set Remarks='" + (Remarks ?? string.Empty).Replace("'", "''") + "' where TransId=" + (Convert.ToInt64(_rowData[FCols.TransId.ToString()])).ToString();
            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
           
            // An empty result string means success; otherwise the returned text is shown and the
            // window stays open.
            if (string.IsNullOrEmpty(res))
            {
               
                _msgh.MessageBox(MessageType.Success, " FollowUp Date updated successfully.");
                _rowData[AutoSR_TransCols.FollowUpDate.ToString()] = followdate;
                _rowData[FCols.HRemarks.ToString()] = Remarks;
                
                cwin.Close();

            }
            else
            {
                _msgh.MessageBox(MessageType.Success, res);
            }
        }

        #region PropertyWindow
        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // Nothing is written unless header validation passes.
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                AssignAttributesToWindow();
            }
        }
        #endregion PropertyWindow
        /// <summary>
        /// With isMultiple false, adds the follow-up date column at index 0 and a remarks column of
        /// height 80 and width 200 at index 1. With isMultiple true, only the empty group is
        /// returned; the config button and restore paths use that form.
        /// </summary>
        private FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            FTransFeaturesData _defaultdata = new FTransFeaturesData(0);
            FI_TransDesigner.TransData.HFD tfb1 = new FI_TransDesigner.TransData.HFD(0);
            tfb1.GBName = "FollowUpDate Change";
            tfb1.address = FTabs.FAddress.ToString();
            tfb1.RowDefinitions = 0;
            tfb1.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                _defaultdata.HeaderColsList.Add(new AutoSR_NextFollowUpDate(_defaultdata.HeaderColsList.Count()
                    ,tfb1.address).colData);
                TransColumnPropertiesData remarks = new FIRemarks(_defaultdata.HeaderColsList.Count(), tfb1.address).colData;
                remarks.Height = 80;
                remarks.Width = 200;
                    _defaultdata.HeaderColsList.Add(remarks);
            }

            _defaultdata.HfdList.Add(tfb1);
            return _defaultdata;
        }

        #region IFSubWindowConfig Members

        /// <summary>
        /// Interface Implementaion for Apply Configuration from Dynamic Config click
        /// </summary>
        /// <param name="sender"></param>
        public void GetConfigData(object sender)
        {
            FConfigHelper _confh = new FConfigHelper();
            // When the sub-window configuration is applied, the window closes and a new instance
            // opens for the same row, so the new layout takes effect.
            if (_confh.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.FollowUpDateChange), FOtherTabs.FollowUpDateChange.ToString(), _configData, this))
            {
                cwin.Close();
                new FollowupDateChangeUC(_rowData);
            }

        }

        #endregion IFSubWindowConfig Members

        #region IFSubWindowConfig Members
        /// <summary>
        /// Interface Implementaion for Dynamic Config btn click
        /// </summary>
        /// <param name="sender"></param>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeAttributesUpdationCols(true);
        }

        #endregion IFSubWindowConfig Members

        #region IFSubWindowConfig Members
        /// <summary>
        /// Interface Implementaion for Dynamic Config Restore click
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the bare group layout with zero window dimensions replaced by 250.
            FTransFeaturesData _defaultdata = GetBarcodeAttributesUpdationCols(true);
            _defaultdata = SetWindowHeightWidth(_defaultdata);
            return _defaultdata;
        }
        #endregion IFSubWindowConfig Members

    }
}
