/*
 * Shows a modal window that lists the transactions linked to one loan voucher number. The
 * constructor builds a header-and-body grid from system-defined column settings, stores the given
 * number under the VoucherNo header key and opens the window. Once the window has loaded, or when
 * the header View button is pressed, LTViewProcess clears the body. It then refills the body with
 * one row for each record returned by a stored procedure that receives the header values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using static CalroVio.Enums.Enums;
using FI_TransDesigner.OtherWindows;
using System.Windows.Controls;
using System.Windows;

namespace PririTix.Transactions
{
    public class Soc_LinkedTransactionsWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private CustomGrid mainGrid;
        private FIDevExpHelper _dexph;
        string _loanNo;
        public Soc_LinkedTransactionsWinUC(string loanNo)
        {
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _loanNo = loanNo;
            _configData = new Soc_LinkedTransactionsDesignWinUC().GetSystemDefinedColumns();
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The number must be in the header before the window opens, because LTViewProcess
            // reads it back from the header and not from _loanNo.
            _configData._headerData.AssignKeyValue(SocERPCols.VoucherNo.ToString(), _loanNo);
            cwin = new CustomWindow(mainGrid, "", "Close", "Linked Transactions", false, this);
            cwin.Height = 500d;
            cwin.Width = 560d;
            // The handler is subscribed before ShowDialog because ShowDialog does not return until
            // the window is closed, so a later subscription would miss the Loaded event.
            cwin.Loaded += Cwin_Loaded;
            cwin.ShowDialog();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty number skips the automatic load, and the body stays empty until View is
            // pressed.
            if(!string.IsNullOrEmpty(_loanNo))
            {
                LTViewProcess();
            }
        }

        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        case "View":
                            LTViewProcess();
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        private void LTViewProcess()
        {
            try
            {
                // The number is read from the header, so a View press uses whatever value the
                // header holds at that moment.
                String loanNo = _configData._headerData.GetStringTValue(SocERPCols.VoucherNo.ToString());
                BFD bfd = _dexph.GetBFD(FTabs.B.ToString(), _configData);
                // The body is cleared even when the number is empty, so old rows never sit beside
                // a fresh result.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

                if (!string.IsNullOrEmpty(loanNo))
                {
                    DataTable result = new LandevelTransProcess().GetResultBySP(SPName.FIsp_Soc_GetLinkedTransInfo.ToString(), _configData._headerData);
                    if(result != null && result.Rows.Count>0)
                    {
                        for (int i = 0; i < result.Rows.Count; i++)
                        {
                            // Each row starts from the body's default values, and then every
                            // returned column is assigned under its own column name.
                            FTransDynamicData itemPost = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                            for (int j = 0; j < result.Columns.Count; j++)
                            {
                                string columnName = result.Columns[j].ColumnName;
                                itemPost.AssignKeyValue(columnName, result.Rows[i][columnName]);
                            }
                            _dexph.AddItemsToSource(bfd, itemPost);
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        public void GetConfigData(object sender)
        {
            
        }
    }
}
