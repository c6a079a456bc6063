/*
 * Shows a list of deposit rows passed in by the caller. The constructor builds the layout from the
 * design's column definitions, then adds every supplied row to the body grid and recalculates the
 * summary. Body focus is set once the control has loaded. Unlike the deposit-type sub-window, this
 * design takes no deposit type id.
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
    public class Soc_DepositsICSubWindowUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        FIDevExpHelper _dexph;

        public Soc_DepositsICSubWindowUC(LandevelMenuItemData fmData, List<FTransDynamicData> subWinSource) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            // The design receives the new config and returns the one kept, which must hold the
            // columns before Design builds the content.
            _configData = new FTransFeaturesData(0);
            _configData = new Soc_DepositsICSubWindowDesignUC(this).GetSystemDefinedColumns(_configData);
            Design();
            BFD Body = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            // Every supplied row is added in order, and the summary is recalculated once at the
            // end.
            for (int i = 0; i < subWinSource.Count; i++)
            {
                _dexph.AddItemsToSource(Body, subWinSource[i]);
            }
            _dexph.UpdateBodySummaryData(Body);
            // Focus waits for Loaded so it applies once the control is shown.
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
