/*
 * Runs the clock check screen. On the EFTGet button it asks EFRIS_Common_Helper for the server
 * time and stores it, together with the local time, in the hidden header fields. It then colours
 * the message label by the gap between the two times. The constructor applies the role's screen
 * configuration over the design before rendering the header. ClearTransaction clears the Header
 * and Footer addresses.
 */
using System;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISServerTimeCheckingUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;

        public EFRISServerTimeCheckingUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid(); _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new EFRISServerTimeCheckingDesign(this).GetSystemDefinedColumns(_configData);
            // ApplyConfiguration receives the finished design and the login role id, so role
            // settings are applied before Design() renders the layout.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(FMData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Design();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId,
                viewClicked, FMData, this);

            _oth.DisableTransWindowButtonsForEFRIS();
        }

        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Reacts only to the EFTGet column at a header address starting with H. The base result is
        /// returned in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H") && columnData.ColumnName == EFRISServerTimeCheckingDesign.EFTimeCols.EFTGet.ToString())
            {
                EFRISTimeCheckingGetButtonProcess();
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Returns false on every path. An empty reply leaves the fields and the message unchanged.
        /// </summary>
        private bool EFRISTimeCheckingGetButtonProcess()
        {
            var getTimeRes = new EFRIS_Common_Helper().GetServerTIme_T101();

            if (!string.IsNullOrEmpty(getTimeRes))
            {
                var serverTimeData = Newtonsoft.Json.JsonConvert.DeserializeObject<EFRISServerTimeData>(getTimeRes);
                // currentTime is stored as the raw text from the reply, before it is parsed below.
                _configData._headerData.AssignKeyValue(EFRISServerTimeCheckingDesign.EFTimeCols.EFTCurrentTime.ToString(), serverTimeData.currentTime);

                var currDateTime = new CommonHelper().GetServerDate();
                // The invariant culture keeps the dd/MM/yyyy HH:mm:ss format fixed, whatever the
                // machine's regional settings.
                _configData._headerData.AssignKeyValue(EFRISServerTimeCheckingDesign.EFTimeCols.EFTClientTime.ToString(), currDateTime.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));

                var serverDateTime = Convert.ToDateTime(serverTimeData.currentTime);

                // The difference is positive when the local value is ahead of the server.
                var diffRes = currDateTime - serverDateTime;
                // The cast truncates toward zero. A gap of 10 min 59 s gives 10 (green), 11 min
                // gives 11 (red), and −10 min 30 s gives −10 (green).
                int cnt = (int)diffRes.TotalMinutes;

                // The two branches together cover every int, so one of the two messages is always
                // set once the time has parsed.
                if (cnt <= 10 && cnt >= -10)
                {
                    AssignTextAndBackGround("Client and server time difference are less than +-10 minutes.", Brushes.Green);
                }
                else if (cnt > 10 || cnt < -10)
                {
                    AssignTextAndBackGround("More than +-10 minutes time difference between client and server.", Brushes.Red);
                }
            }

            return false;
        }

        /// <summary>
        /// Only the text and foreground change. If the EFTMsgTime control is not an FCustomLabel,
        /// nothing changes.
        /// </summary>
        private void AssignTextAndBackGround(string msg, SolidColorBrush color)
        {
            object result = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), EFRISServerTimeCheckingDesign.EFTimeCols.EFTMsgTime.ToString());

            if (result != null && result is FCustomLabel)
            {
                ((FCustomLabel)result).Text = msg;
                ((FCustomLabel)result).Foreground = color;
            }
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override void ClearTransaction()
        {
            ClearProcess();
        }

        private void ClearProcess()
        {
            new LandevelDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.Header.ToString());
            new LandevelDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.Footer.ToString());
        }
    }
}
