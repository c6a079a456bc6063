/*
 * Shows the transactions linked to a given transaction in a grid inside a popup window. The
 * constructor builds the layout and the window but does not show them. When the window loads,
 * focus goes to the first control of the LinkedTransactions tab, and the body grid is refilled
 * from a stored procedure. OK only marks the window as confirmed and closes it.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

using System;

using System.Data;
using System.Windows;

namespace PelbeRio.Transactions
{
    public class Auto_GetLinkedTransactionWindowUC : FusilBaseTrans
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid;
        FIDevExpHelper _dexph;

        long _editransId;

        public Auto_GetLinkedTransactionWindowUC(long editransId)
        {
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _editransId = editransId;

            Auto_GetLinkedTransactionWindowDesignUC _GetLinkedTransactionDesignUC = new Auto_GetLinkedTransactionWindowDesignUC(this);
            _configData = _GetLinkedTransactionDesignUC.GetDesignCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The window is kept 100 pixels smaller than the primary screen in each direction and
            // otherwise sizes to its content.
            cwin = new CustomWindow(mainGrid, "OK", "Close", "", false);
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 100;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 100;
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;



        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // OKClicked is set before Close, so the confirmed state is recorded by the time the
            // window shuts.
            cwin.OKClicked = true;
            cwin.Close();
        }

        #region Events whereby transaction get called

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.LinkedTransactions.ToString());
            LTViewProcess();
        }

        #endregion Events whereby transaction get called

        #region FusilBaseTransactionMethods

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 450;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 500;
            }
            return configdata;
        }

        #endregion FusilBaseTransactionMethods

        #region Linked Transactions

        private void LTViewProcess()
        {
            try
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                // The grid is emptied before loading, so each load replaces the rows rather than
                // adding to them.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

                // With an Id of zero or less, no query runs and the grid stays empty.
                if (_editransId > 0)
                {
                    DataTable lts = new FusilTransProcess().GetResultBySP(SPName.spGetLinkedTransBodyByTransid.ToString(), _editransId.ToString());

                    if (lts != null && lts.Rows.Count > 0)
                    {
                        // Each result row becomes a new grid row that starts from the body's
                        // default values. Every column is copied into the key of the same name, so
                        // keys the result does not cover keep their defaults.
                        for (int lt = 0; lt < lts.Rows.Count; lt++)
                        {
                            FTransDynamicData ltRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                            for (int i = 0; i < lts.Columns.Count; i++)
                            {
                                string ConfigKey = lts.Columns[i].ColumnName;
                                ltRow.AssignKeyValue(ConfigKey, lts.Rows[lt][ConfigKey]);
                            }
                            _dexph.AddItemsToSource(bfd, ltRow);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        #endregion Linked Transactions
    }
}
