/*
 * Builds a small Hold Transaction window for a given voucher series and number. The constructor
 * creates a LandevelTransDesigner, gets a one-group header layout from ERPHoldTransDesign and
 * turns it into a grid. It then writes vs and vno into the header data and puts the grid in a
 * CustomWindow with OK and Close buttons, 300 wide and 150 high. The layout has two required
 * fields, voucher series and voucher number, on a single row 100 high, and its default voucher
 * series is POSHold.
 */
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

using FI_MessageLib.Default;
using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    public class ERPHoldTransactionUC : IDisposable
    {
        LandevelTransDesigner _dh;
        public FTransFeaturesData _configData;
        public CustomWindow cwin;

        public ERPHoldTransactionUC(string vs, int vno)
        {
            _dh = new LandevelTransDesigner(this);
            _configData = new ERPHoldTransDesign().GetHolTransactionCols();
            var mygrid = _dh.GetHeaderDesignProcess(_configData);
            // These values go into _configData._headerData after the grid has already been built
            // from the same config object.
            _configData._headerData.AssignKeyValue(FCols.VoucherSeries.ToString(), vs);
            _configData._headerData.AssignKeyValue(FCols.VoucherNo.ToString(), vno);
            cwin = new CustomWindow(mygrid, "OK", "Close", "Hold Transaction");
            cwin.Height = 150;
            cwin.Width = 300;
        }

        public void Dispose()
        {
            
        }
    }

    public struct ERPHoldTransDesign
    {
        /// <summary>
        /// The constructor argument is not used; the struct's methods keep no state.
        /// </summary>
        public ERPHoldTransDesign(object iContextMenu)
        {

        }

        #region Hold
        public FTransFeaturesData GetHolTransactionCols()
        {
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 100 });
            configData.DefaultVS = "POSHold";

            var sptree = new HFD(0);
            sptree.GBName = "Hold"; sptree.address = FTabs.Header.ToString(); sptree.RowDefinitions = 0;
            // Positions come from the list count, so they start at 0: voucher series 0, voucher
            // number 1.
            configData.HeaderColsList.Add(GetVoucherSeries(configData.HeaderColsList.Count(), sptree.address));
            configData.HeaderColsList.Add(GetVoucherNo(configData.HeaderColsList.Count(), sptree.address));
           
            configData.HfdList.Add(sptree);
            return configData;
        }

        private CalveRel.Constants.TransColumnPropertiesData GetUnHold(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.UnitStd.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 220,
                Caption="Un Hold",
            };
        }

        private CalveRel.Constants.TransColumnPropertiesData GetVoucherSeries(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherSeries.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption= "VS",
            };
        }

        /// <summary>
        /// The voucher number is typed Int32 here, matching the int passed in as vno.
        /// </summary>
        private CalveRel.Constants.TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Int32.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption= "V No",
            };
        }
        #endregion Hold

     
    }
}
