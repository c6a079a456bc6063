/*
 * Loads and saves a single settings row. The constructor builds the layout, applies the role's
 * configuration, then fills the fields from the table, creating it first if absent. Only the Save
 * button acts: it packs the three entered values into an XML element that a delete-then-insert
 * query reads, so the table never holds more than the one row written. On success the session's
 * article is updated and the saved element goes to the screen's save history. Any failure text
 * from the database is shown as it is.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// CYRAREL Settings (menu 9983): the one row of dbo.CYRARELSettings that the module reads, the
    /// article formula (read at login into LoginUserSession.CYRARELArticle), the round-off type of
    /// the barcode RSP and MRP (CYRARELCalculationHelper.SetRounoffForBarcodeRates) and the exchange
    /// days of the sales returns (CYRARELTransHelper.GetExchangeDays). Save replaces the row. No
    /// script creates the table, so the screen creates it on first use.
    /// </summary>
    public class CYRARELSettingsUC : LandevelBaseTrans
    {
        private LandevelTransDesigner _dh;
        private MSGHelper _msgh;
        /// <summary>
        /// The ids 0 to 5 are what RSPMRPRoundoffType stores; the names are only shown in the
        /// combo.
        /// </summary>
        private readonly List<CommonMstData> _roundoffTypes = new List<CommonMstData>
        {
            new CommonMstData(0, "Whole Number"), new CommonMstData(1, "Round To Ten"), new CommonMstData(2, "Ending With 5"),
            new CommonMstData(3, "Ending With 9"), new CommonMstData(4, "Nearest Whole Number"), new CommonMstData(5, "No Roundoff")
        };

        public CYRARELSettingsUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            _configData = new CYRARELSettingsDesign().GetSettingsCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
            // Called last, after the role's configuration, so the stored values land on the
            // configured header data.
            GetExistsData();
        }

        /// <summary>
        /// Built from the enum name, so the table name always follows
        /// CYRARELTables.CYRARELSettings.
        /// </summary>
        private static readonly string Table = "dbo." + CYRARELTables.CYRARELSettings.ToString();

        /// <summary>
        /// Shows the stored row; with no row the article is empty and the numbers zero.
        /// </summary>
        private void GetExistsData()
        {
            // Guarded by Object_Id, so an existing table and its row survive each opening of the
            // screen.
            string create = "If Object_Id('" + Table + "') Is Null Create Table " + Table +
                " (Article nvarchar(max) Not Null Default(''), RSPMRPRoundoffType int Not Null Default(0), ExchangeDays int Not Null Default(0))";
            new GetDataBaseResultHelper().ExecuteQueryFromDB(create);
            // top(1) has no order and takes any row; Save keeps at most one.
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select top(1) Article, RSPMRPRoundoffType, ExchangeDays from " + Table);
            if (dt != null && dt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.Article.ToString(), dt.Rows[0]["Article"].ToString());
                int type = Convert.ToInt32(dt.Rows[0]["RSPMRPRoundoffType"]);
                // A stored type outside 0 to 5 shows as an empty selection rather than failing.
                CommonMstData roundoffType = _roundoffTypes.FirstOrDefault(x => x.Id == type);
                if (roundoffType == null)
                {
                    roundoffType = new CommonMstData();
                }
                _configData._headerData.AssignKeyValue(CYRARELColNames.RSPMRPRoundoffType.ToString(), roundoffType);
                // Exchange days are shown as text because the field is a TextEx.
                _configData._headerData.AssignKeyValue(CYRARELSettingsDesign.ExchangeDays, dt.Rows[0]["ExchangeDays"].ToString());
            }
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName == CYRARELColNames.RSPMRPRoundoffType.ToString() && sender is CustomComboBox)
            {
                ((CustomComboBox)sender).ItemsSource = _roundoffTypes;
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the Save column in a header address is handled. Every other button click
            // returns 0 without reaching the base.
            if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()) && columnData.ColumnName == CYRARELColNames.Save.ToString())
            {
                SaveProcess();
            }
            return 0;
        }

        /// <summary>
        /// Replaces the stored row with the entered values. The new article takes effect at once, as
        /// at the next login.
        /// </summary>
        private void SaveProcess()
        {
            FTransDynamicData hd = _configData._headerData;
            int exchangeDays = 0;
            // Empty text or text that is not a whole number saves as 0 days; for example "7" saves
            // 7 and "7.5" saves 0.
            int.TryParse(hd.GetStringTValue(CYRARELSettingsDesign.ExchangeDays), out exchangeDays);
            string article = hd.GetStringTValue(CYRARELColNames.Article.ToString());
            // The column is Not Null, so a missing article is saved as an empty string.
            if (article == null)
            {
                article = string.Empty;
            }
            var data = new XElement("CYRARELSettings",
                new XAttribute("Article", article),
                new XAttribute("RSPMRPRoundoffType", hd.GetCMDTValue(CYRARELColNames.RSPMRPRoundoffType.ToString()).Id),
                new XAttribute("ExchangeDays", exchangeDays));
            // Delete and insert run as one query with the XML as @input, so the row is replaced
            // rather than added to.
            string query = "Delete from " + Table + Environment.NewLine +
                "Insert into " + Table + " (Article, RSPMRPRoundoffType, ExchangeDays) select @input.value('(/CYRARELSettings/@Article)[1]', 'nvarchar(max)'), " +
                "@input.value('(/CYRARELSettings/@RSPMRPRoundoffType)[1]', 'int'), @input.value('(/CYRARELSettings/@ExchangeDays)[1]', 'int')";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(data, query);
            if (string.IsNullOrEmpty(result))
            {
                // Set only after the database accepts the save, so a failed save leaves the
                // session's article as it was.
                LoginUserSession.CYRARELArticle = article;
                new MstListHelper().SaveFScreenSaveHistory((int)CalroVio.Enums.MenuItemId.CYRARELSettings, data, "");
                _msgh.MessageBox(MessageType.SuccessMsgType, "Settings Saved Successfully.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, result);
            }
        }
    }

    /// <summary>
    /// The settings screen's layout: the Save button, then the three settings.
    /// </summary>
    public struct CYRARELSettingsDesign
    {
        public const string ExchangeDays = "ExchangeDays";

        public FTransFeaturesData GetSettingsCols()
        {
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });
            configData.DefaultVS = "SET";
            var buttons = new HFD(0) { GBRequired = false, RequiredPopup = false, address = FTabs.H.ToString(), RowDefinitions = 0 };
            // Positions come from the list count, so Save gets 0 and Article, the roundoff type
            // and exchange days get 1 to 3 in the order added.
            configData.HeaderColsList.Add(Column(CYRARELColNames.Save.ToString(), FDataTypes.Button, "Save", configData.HeaderColsList.Count, buttons.address, 100));
            // The settings go to a separate H0 group with a Settings box; the Save button's H
            // group has no box.
            var settings = new HFD(0) { GBName = "Settings", RequiredPopup = false, address = FTabs.H0.ToString(), RowDefinitions = 1 };
            configData.HeaderColsList.Add(Column(CYRARELColNames.Article.ToString(), FDataTypes.TextEx, "Article", configData.HeaderColsList.Count, settings.address, 400));
            configData.HeaderColsList.Add(Column(CYRARELColNames.RSPMRPRoundoffType.ToString(), FDataTypes.ComboBox, "RSP / MRP Roundoff", configData.HeaderColsList.Count, settings.address, 200));
            configData.HeaderColsList.Add(Column(ExchangeDays, FDataTypes.TextEx, "Exchange Days", configData.HeaderColsList.Count, settings.address, 100));
            configData.HfdList.Add(buttons);
            configData.HfdList.Add(settings);
            return configData;
        }

        /// <summary>
        /// ToolTip repeats the caption. No table is set, as the settings are saved by SaveProcess's
        /// own query.
        /// </summary>
        private static TransColumnPropertiesData Column(string name, FDataTypes dataType, string caption, int position, string address, int width)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = name,
                DataType = dataType.ToString(),
                Caption = caption,
                ToolTip = caption,
                Position = position,
                Address = address,
                Width = width
            };
        }
    }
}
