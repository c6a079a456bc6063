/*
 * Asks for a salesman in a small modal window and writes the choice into a row passed in by the
 * caller. The constructor builds a one-field header from SalesManDesign, sizes the window and
 * calls ShowDialog itself, so constructing the object blocks until the window closes. OK, or Enter
 * pressed anywhere in the window, copies the header's OTId value into the row's OTId and sets
 * cwin.OKClicked before closing, which lets the caller tell OK from Close through cwin.
 */
using CalveRel.Constants;
using WelroLor.Transactions;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public class CYRARELSalesManWin:FusilBaseTrans
    {
        private FusilTransDesigner _dh;
        public FI_MessageLib.Default.CustomWindow cwin;
        private FTransDynamicData _rowData;

        public CYRARELSalesManWin(FTransDynamicData rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            var _customDesign = new SalesManDesign(this);
            _configData = _customDesign.GetHolTransactionCols();
            var parentGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new FI_MessageLib.Default.CustomWindow(parentGrid, "OK", "Close", "Salesman", false, true);

            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = 150;
            cwin.Width = 300;

            cwin.PreviewKeyDown += _cwin_PreviewKeyDown;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;

            // ShowDialog runs inside the constructor, so every handler has to be attached before
            // this line.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Enter is caught in the window's preview stage, so it confirms even while the lookup has
        /// focus.
        /// </summary>
        private void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnOk_Click(sender, e);
            }
        }

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 650;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }

            return configdata;
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            var _fh = new FControlsFocusHelper();
            _fh.ScreenOpenFirstControlGotFocus(_configData);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // OKClicked is set before Close, so it is already true when ShowDialog returns to the
            // caller.
            cwin.OKClicked = true;
            // The lookup's value is read from the header data under the same OTId name that
            // SalesmanId gives the column.
            _rowData.AssignKeyValue(FCols.OTId.ToString(), _configData._headerData.GetCMDTValue(FCols.OTId.ToString()));
            this.cwin.Close();
        }
    }

    public struct SalesManDesign
    {
        IFContextMenu _iContextMenu;
        /// <summary>
        /// The argument is kept only if it implements IFContextMenu; otherwise the field is null.
        /// </summary>
        public SalesManDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetHolTransactionCols()
        {
            var configData = new FTransFeaturesData(0);

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100
            });

            configData.DefaultVS = "POSHold";

            var hfd = new HFD(0);
            hfd.GBName = " ";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            // HeaderColsList is still empty here, so the salesman lookup gets position 0.
            configData.HeaderColsList.Add(SalesmanId(configData.HeaderColsList.Count(), hfd.address));
            configData.HfdList.Add(hfd);

            return configData;
        }

        private TransColumnPropertiesData GetUnHold(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.UnHold.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 220,
                Caption = "Un Hold",
            };
        }

        /// <summary>
        /// A lookup column bound to OTId that lists masters of the Salesman group.
        /// </summary>
        private TransColumnPropertiesData SalesmanId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.OTId.ToString(),
                Caption = "Salesman",
                DataType = FDataTypes.Lookup.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Salesman) },
                Position = position,
                Address = address,
            };

        }
    }
}
