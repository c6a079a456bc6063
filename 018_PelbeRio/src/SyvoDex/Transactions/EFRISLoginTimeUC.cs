/*
 * Screen class for the login step. The constructor builds the layout from EFRISLoginTimeDesign and
 * renders it. Pressing the login button fetches the login reply, deserializes it into
 * EFRISLoginData and copies the device and taxpayer values into the header data under their
 * property names.
 */
using CalroVio;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;


namespace SyvoDex.Transactions
{
    public class EFRISLoginTimeUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;

        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;


        /// <summary>
        /// Order matters here: _configData must be filled by the design class before Design() reads
        /// it to build the panel.
        /// </summary>
        public EFRISLoginTimeUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new EFRISLoginTimeDesign(this).GetSystemDefinedColumns(_configData);
            Design();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Window buttons are disabled first, then screen loading runs with the edit
            // transaction id held in _configData.
            _oth.DisableTransWindowButtonsForEFRIS();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }

        void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);

            Content = mainGridPanel;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Every group address used by this screen (Header, H1, H2) begins with H, so the
            // column name is what singles out the login button. The base handler runs afterwards
            // in every case.
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "EFLogin")
                {
                    EFLoginButtonProcess();
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        void EFLoginButtonProcess()
        {
            string response = new EFRIS_Common_Helper().LoginProcessProcess_T103();
            // When LoginDetails.json exists in the application's base directory, its contents
            // replace the reply returned by the login call.
            string path = AppDomain.CurrentDomain.BaseDirectory + "LoginDetails.json";
            if (File.Exists(path))
            {
                StreamReader reader = new StreamReader(path);
                response = reader.ReadToEnd();
            }

            if (!string.IsNullOrEmpty(response))
            {
                JSONForLoginProcess(response);
            }
        }

        string JSONForLoginProcess(string result)
        {
            string sqlQuery = string.Empty;

            // A missing device or taxpayer section leaves the instance made by the field
            // initializer, so the copy still writes every key, with empty strings.
            var customData = JsonConvert.DeserializeObject<EFRISLoginData>(result);


            _configData._headerData = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(customData.device, _configData._headerData);
            _configData._headerData = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(customData.taxpayer, _configData._headerData);
            return sqlQuery;
        }

        override public bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);

            return true;
        }

    }
}
