/*
 * Shows a read-only list of deposit rows passed in by the caller. The constructor builds the
 * layout from the design's column definitions, selected by an optional deposit type id. It then
 * adds every supplied row to the body grid and updates the summary totals. Focus moves to the body
 * once the control has loaded.
 */
using BelveLin.Helpers;
using CalveRel.Constants;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PririTix.Transactions.Designs;
using CalroVio.Enums;

namespace PririTix.Transactions
{
    public class Soc_DepositICSubWinUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        FIDevExpHelper _dexph;

        public Soc_DepositICSubWinUC(LandevelMenuItemData fmData, List<FTransDynamicData> subWinSource, long depositTypeid = 0) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            // A fresh config is given to the design, and the config it returns replaces this one.
            // Columns must exist before Design builds the content.
            _configData = new FTransFeaturesData(0);
            _configData = new Soc_DepositICSubWinDesignUC(this).GetSystemDefinedColumns(_configData, depositTypeid);
            Design();
            BFD Body = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            // Rows are added in the caller's list order. The summary is recalculated once, after
            // all of them have been added.
            for (int i = 0; i < subWinSource.Count; i++)
            {
                _dexph.AddItemsToSource(Body, subWinSource[i]);
            }
            _dexph.UpdateBodySummaryData(Body);
            // Focusing is deferred to Loaded so it happens once the control is displayed.
            this.Loaded += Soc_DepositsICSubWindowUC_Loaded;
        }

        private void Soc_DepositsICSubWindowUC_Loaded(object sender, RoutedEventArgs e)
        {
            BFD Body = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.FocusToBody(Body);
        }

        /// <summary>
        /// UserControl Design
        /// </summary>
        private void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
    }
}
