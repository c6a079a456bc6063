/*
 * Shows a small fixed-size "Hold Transaction" dialog. Its layout comes from HoldTransDesign: one
 * header group, "Hold", at tab address H0, holding two required fields, VS and VNo. The
 * constructor builds the grid from that design and then fills VS and VNo with the caller's values,
 * keyed by the same column names the design used. When the window loads, focus goes to the first
 * control in the H0 group.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class HoldTransactionUC: IDisposable
    {
        FusilTransDesigner _dh;
        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        /// <summary>
        /// vs and vno are stored under the FCols.VS and FCols.VNo keys. GetHolTransactionCols gives
        /// its two header columns those same names, so the values show up in the matching fields.
        /// </summary>
        public HoldTransactionUC(string vs, int vno)
        {
            _dh = new FusilTransDesigner(this);
            _configData = new HoldTransDesign().GetHolTransactionCols();
            
            CustomGrid mainGrid = _dh.GetHeaderDesignProcess(_configData);
            _configData._headerData.AssignKeyValue(FCols.VS.ToString(), vs);
            _configData._headerData.AssignKeyValue(FCols.VNo.ToString(), vno);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Hold Transaction", false);
            // Uses a fixed 150 by 300 size instead of sizing to content. This is enough for the
            // single row that is 100 high.
            cwin.Height = 150;
            cwin.Width = 300;
            cwin.Loaded += Cwin_Loaded;
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper focus = new FControlsFocusHelper();
            // Passes the H0 tab address so focus lands on the same group the hold fields
            // were placed in.
            focus.ScreenOpenFirstControlGotFocus(_configData,FTabs.H0.ToString());
        }

        public void Dispose()
        {
            
        }
    }


    /// <summary>
    /// Produces the column design for the hold dialog. It keeps no state, so the constructor
    /// parameter has no effect on the result.
    /// </summary>
    public struct HoldTransDesign
    {
        public HoldTransDesign(object iContextMenu)
        {


        }

        /// <summary>
        /// Builds one design row of height 100, sets DefaultVS to "POSHold", and places two header
        /// columns in the "Hold" group at H0. Each position is the list count taken just before the
        /// Add, so VS gets position 0 and VNo gets position 1.
        /// </summary>
        public FTransFeaturesData GetHolTransactionCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100,
            });
            configData.DefaultVS = "POSHold";
            HFD _hfd = new HFD(0);
            _hfd.GBName = "Hold";
            _hfd.address = FTabs.H0.ToString();
            _hfd.RowDefinitions = 0;

            // Count() runs before Add, so each new column takes the next free index. If these two
            // lines are reordered, the positions swap.
            configData.HeaderColsList.Add(GetVoucherSeries(configData.HeaderColsList.Count(),_hfd.address));
            configData.HeaderColsList.Add(GetVoucherNo(configData.HeaderColsList.Count(), _hfd.address));

            configData.HfdList.Add(_hfd);
            return (configData);
        }
        /// <summary>
        /// Builds an editable "Un Hold" checkbox column, 220 wide, for the given position and
        /// address.
        /// </summary>
        TransColumnPropertiesData GetUnHold( int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.UnHoldYN.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 220,
                Caption = "Un Hold",

            };
        }
        TransColumnPropertiesData GetVoucherSeries(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VS.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "VS",
               
            };
        }
        /// <summary>
        /// VNo uses BigIntType, while VS is an IntegerData field. Both are marked required, so the
        /// dialog needs values for both.
        /// </summary>
        TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VNo.ToString(),
                DataType = FDataTypes.BigIntType.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "V No",

            };
        }
    }
}
