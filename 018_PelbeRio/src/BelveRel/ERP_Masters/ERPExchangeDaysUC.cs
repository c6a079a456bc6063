using System;
using System.Data;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using BelveRel.ERPTransactions;

namespace BelveRel.ERP_Masters
{
    /// <summary>
    /// ERP Exchange Days Setup screen: shows the number of days within which goods may be exchanged
    /// (the one row of FI_Trans_ERP_ExchangeDays that the exchange and sales-return screens read)
    /// and saves it on Save.
    /// </summary>
    public class ERPExchangeDaysUC : FusilBaseTrans
    {
        private FusilTransDesigner _dh;
        private MSGHelper _msgh;

        public ERPExchangeDaysUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            _dh = new FusilTransDesigner(this);
            _configData = new ERPExchangeDaysDesign(this).GetExchangeDaysCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
            GetExistsData();
        }

        /// <summary>
        /// Shows the stored exchange days; an empty table leaves the box empty.
        /// </summary>
        private void GetExistsData()
        {
            try
            {
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select ExchangeDays from dbo." + ERPTables.FI_Trans_ERP_ExchangeDays.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    _configData._headerData.AssignKeyValue("ExchangeDays", dt.Rows[0]["ExchangeDays"].ToString());
                }
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()) && columnData.ColumnName == "Save")
            {
                SaveProcess();
            }
            return 0;
        }

        /// <summary>
        /// Replaces the stored row with the entered number of days.
        /// </summary>
        private void SaveProcess()
        {
            int exchangeDays;
            int.TryParse(_configData._headerData.GetStringTValue("ExchangeDays"), out exchangeDays);
            string table = "dbo." + ERPTables.FI_Trans_ERP_ExchangeDays.ToString();
            string query = "Delete from " + table + Environment.NewLine +
                           "Insert into " + table + " (ExchangeDays) select @input.value('(/ExchangeDays)[1]', 'int')";
            var data = new XElement("ExchangeDays", exchangeDays);
            string result = new DorbeVio.GetDataBaseResult().ExecuteQueryWithXML(data, query);
            if (string.IsNullOrEmpty(result))
            {
                new TellaDex.Helpers.MstListHelper().SaveFScreenSaveHistory((int)CalroVio.Enums.MenuItemId.ERPExchangeDaysSetupFRateConversion, data, "");
                _msgh.MessageBox(MessageType.SuccessMsgType, "Exchange Days Saved Successfully.");
            }
        }
    }
}
