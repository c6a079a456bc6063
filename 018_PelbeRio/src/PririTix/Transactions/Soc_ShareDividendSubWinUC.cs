/*
 * Opens a window with the layout from Soc_ShareDividendSubWinDesignUC, loads the caller's rows
 * into its body grid, recomputes the body summary and focuses the grid on load. Rendering must
 * happen before the body is filled, because the body is found through the _configData that Design
 * rendered.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using PririTix.Helpers;
using System.Windows.Controls;
using CalveRel.Constants;
using TellaDex.Helpers;
using BelveLin.Helpers;
using DevExpress.Xpf.Grid;
using System.Windows.Controls.Primitives;

namespace PririTix.Transactions
{
    public class Soc_ShareDividendSubWinUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        FIDevExpHelper _dexph;
        #region Constructors

        public Soc_ShareDividendSubWinUC(LandevelMenuItemData fmData, List<FTransDynamicData> subWinSource)
            : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(FI_TransactionRespLib.Transactions.TransMode.Add);
            // The design helper returns the features object with its columns added, and that
            // object becomes _configData.
            _configData = new Soc_ShareDividendSubWinDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();

            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            // Rows go in one by one in list order. An empty list still leads to a summary update.
            for (int i = 0; i < subWinSource.Count; i++)
            {
                _dexph.AddItemsToSource(bfd, subWinSource[i]);
            }
            _dexph.UpdateBodySummaryData(bfd);
            this.Loaded += new RoutedEventHandler(Soc_DepositsICSubWindowUC_Loaded);
        }
        /// <summary>
        /// Runs when the control is loaded, so the grid is shown before it takes focus.
        /// </summary>
        void Soc_DepositsICSubWindowUC_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.FocusToBody(bfd);
        }
        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// Configuration is left to FConfigHelper, and the result is always true.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        #endregion
    }
}
