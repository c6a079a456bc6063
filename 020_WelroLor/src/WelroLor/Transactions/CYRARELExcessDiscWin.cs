/*
 * Shows a small modal "Excess Disc" dialog for one invoice line, where the user edits either a
 * discount rate or a discount amount, and each value is recomputed from the other as focus leaves
 * it. When the window loads, it looks up the product's allowed discount rate for the header's
 * price list and effective date. On OK, a rate above that allowed rate needs a Yes answer and a
 * successful OTP step before it is accepted. An accepted rate is written to the line row, and the
 * line is recalculated through the shared calculation helper. The recalculated rate and amount are
 * then copied back into the dialog fields, and the window closes.
 */
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class CYRARELExcessDiscWin : LandevelBaseTrans
    {
        /// <summary>
        /// Designer bound to this transaction; it builds the header control grid from _configData.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The invoice line being edited; validation writes the accepted discount back into it.
        /// </summary>
        FTransDynamicData _rowData;
        BFD _mainBFD;
        /// <summary>
        /// Header data of the main invoice; the price list and effective date for the rate lookup
        /// come from here.
        /// </summary>
        FTransDynamicData _MainHeaderData;
        LandevelMenuItemData _mainFMData;
        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// The constructor does not return until the dialog closes, because ShowDialog is its last
        /// call.
        /// </summary>
        public CYRARELExcessDiscWin(FTransDynamicData rowData, FTransDynamicData _headerData, BFD mainBFD,
                                LandevelMenuItemData mainFMData)
        {
            _rowData = rowData;
            _MainHeaderData = _headerData;
            _mainBFD = mainBFD;
            _mainFMData = mainFMData;
            _dh = new LandevelTransDesigner(this);
            ExcessDiscDesign ExcessDiscDesign = new ExcessDiscDesign(this);
            // _configData must exist before the header grid is built from it, and before the
            // discount fields are seeded.
            _configData = ExcessDiscDesign.GetHolTransactionCols();

            Grid HeaderControlsGrid = _dh.GetHeaderDesignProcess(_configData);

            // Seeds the dialog fields with the line's current discount rate and amount.
            _configData._headerData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), _rowData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()));
            _configData._headerData.AssignKeyValue(Enums.FCols.Disc.ToString(), _rowData.GetDecimalTValue(Enums.FCols.Disc.ToString()));
            cwin = new CustomWindow(HeaderControlsGrid, "OK", "Close", "Excess Disc", false);
            // Fills in 650 by 1000 only where the config size is zero; the dialog itself is then
            // sized directly to 150 by 300.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = 150;
            cwin.Width = 300;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();

        }

        private void _cwin_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                btnOk_Click(sender, e);
            }
        }

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0) { configdata.WindowHeight = 650; }
            if (configdata.WindowWidth == 0) { configdata.WindowWidth = 1000; }
            return configdata;
        }

        /// <summary>
        /// Sets the first control's focus, then loads the allowed rate, so productDiscRate is ready
        /// before OK can be validated.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper cFocusObj = new FControlsFocusHelper();
            cFocusObj.ScreenOpenFirstControlGotFocus(_configData);

            CheckDiscRateOfProduct();
        }

        /// <summary>
        /// Reacts only to columns whose Address starts with "H". Editing the rate recomputes the
        /// amount, and editing the amount recomputes the rate; the base handler's result is always
        /// returned.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD objBFDUom = _fdh.GetBFD(Enums.FTabs.CYRARELInvoiceHeader.ToString(), _configData);
                long lQtyAddValPrec = _configData._headerData.GetLongTValue(Enums.FCols.QtyAddValPrec.ToString());
                switch (columnData.ColumnName)
                {
                    case "DiscRate":
                        DiscRateProcess();
                        break;
                    case "Disc":
                        DiscAmountProcess();
                        break;

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Takes the newest MstRates row for this product and price list whose EffectiveFrom is on
        /// or before the header date, with a null rate read as 0. If the result is empty,
        /// productDiscRate stays 0, so any positive rate then counts as excess.
        /// </summary>
        private void CheckDiscRateOfProduct()
        {
            long prodId = _rowData.GetCMDTValue(Enums.FCols.MstId.ToString()).Id;
            long priceListId = _MainHeaderData.GetCMDTValue(Enums.FCols.PriceListId.ToString()).Id;
            string effectiveFrom = _MainHeaderData.GetDateyyyyMMddTValue(Enums.FCols.EffectiveFrom.ToString());
            string query = string.Format("Select top(1) ISNULL(a.DiscRate,0) as DiscRate from dbo.MstRates a\r\n" +
                                         "Where a.MstId IN({0})\r\n" +
                                         "And a.PriceListId IN({1})\r\n" +
                                         "And a.EffectiveFrom <=('{2}')\r\n" +
                                         "Order by a.EffectiveFrom desc", prodId, priceListId, (effectiveFrom ?? string.Empty).Replace("'", "''"));
            string res = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(res))
            {
                // If parsing fails, oResult is 0, and that 0 is still stored.
                decimal.TryParse(res, out decimal oResult);
                productDiscRate = oResult;
            }
        }

        /// <summary>
        /// Allowed rate for the product; ValidateDiscRate compares the entered rate against it.
        /// </summary>
        decimal productDiscRate = 0m;

        private void DiscRateProcess()
        {
            decimal discRate = _configData._headerData.GetDecimalTValue(Enums.FCols.DiscRate.ToString());
            DiscAmountCalc(discRate);
        }

        /// <summary>
        /// Derives the rate from the entered amount and the line Amount through the helper, and
        /// overwrites the DiscRate field with it.
        /// </summary>
        private void DiscAmountProcess()
        {
            decimal discRate;
            decimal discAmount = _configData._headerData.GetDecimalTValue(Enums.FCols.Disc.ToString());
            decimal amount = _rowData.GetDecimalTValue(Enums.FCols.Amount.ToString());
            CYRARELTransHelper cyraRelTransHelper = new CYRARELTransHelper();
            discRate = cyraRelTransHelper.RSPDiscRateCalculation(discAmount, amount);
            _configData._headerData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), discRate);
        }

        /// <summary>
        /// Amount times rate over 100; for example, an amount of 2000 at rate 5 gives a Disc of
        /// 100. A rate above 100 leaves Disc unchanged.
        /// </summary>
        private void DiscAmountCalc(decimal discRate)
        {
            decimal amount = _rowData.GetDecimalTValue(Enums.FCols.Amount.ToString());
            if (discRate <= 100)
            {
                _configData._headerData.AssignKeyValue(Enums.FCols.Disc.ToString(), (amount * discRate) / 100);
            }
        }

        /// <summary>
        /// Closes with OKClicked set only when validation returns true; otherwise the dialog stays
        /// open.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateDiscRate())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// Returns true in two cases: the rate is within the allowed rate, or the user confirms the
        /// excess and the OTP step succeeds. Declining or a failed OTP returns false, and nothing
        /// is written to the row.
        /// </summary>
        private bool ValidateDiscRate()
        {
            bool isValid = false;
            if (_configData._headerData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()) > productDiscRate)
            {
                if (_msgh.MessageBox(CalroVio.Enums.MessageType.YesNo, "Given disc rate is greater then product disc rate.\n Are you sure want to generate OTP. ?", "Yes", "No"))
                {
                    var otphelper = new FI_TransDesigner.Helpers.OTPHelper();
                    if (otphelper.GenerateOTPForRGFPOSDiscRateValidate(_mainFMData.MenuItemId))
                    {
                        // The rate is copied to the row first, so the calculation helper runs on
                        // the new value.
                        _rowData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()));
                        // A zero rate also clears the row's Disc, so no old amount survives the
                        // recalculation.
                        if (_rowData.GetDecimalTValue(CalroVio.Enums.FCols.DiscRate.ToString()).Equals(0))
                        {
                            _rowData.AssignKeyValue(Enums.FCols.Disc.ToString(), 0m);
                        }

                        CYRARELCalculationHelper cyraRelCalculationHelper = new CYRARELCalculationHelper();

                        cyraRelCalculationHelper.CYRARELCalculations(_mainBFD, _rowData, _MainHeaderData, false, true, false, false, _mainFMData);

                        // The fields are refreshed from the row after recalculation, because the
                        // helper may adjust the rate and amount.
                        _configData._headerData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), _rowData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()));
                        _configData._headerData.AssignKeyValue(Enums.FCols.Disc.ToString(), _rowData.GetDecimalTValue(Enums.FCols.Disc.ToString()));
                        return true;
                    }
                }

            }

            else
            {
                // Same write, recalculate and refresh sequence as the OTP branch, run with no
                // confirmation.
                _rowData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), _configData._headerData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()));
                if (_rowData.GetDecimalTValue(CalroVio.Enums.FCols.DiscRate.ToString()).Equals(0))
                {
                    _rowData.AssignKeyValue(Enums.FCols.Disc.ToString(), 0m);
                }
                CYRARELCalculationHelper cyraRelCalculationHelper = new CYRARELCalculationHelper();
                cyraRelCalculationHelper.CYRARELCalculations(_mainBFD, _rowData, _MainHeaderData, false, true, false, false, _mainFMData);
                _configData._headerData.AssignKeyValue(Enums.FCols.DiscRate.ToString(), _rowData.GetDecimalTValue(Enums.FCols.DiscRate.ToString()));
                _configData._headerData.AssignKeyValue(Enums.FCols.Disc.ToString(), _rowData.GetDecimalTValue(Enums.FCols.Disc.ToString()));
                return true;
            }
            return isValid;
        }
    }

    /// <summary>
    /// Builds the feature configuration that lays out the dialog's two header fields.
    /// </summary>
    public struct ExcessDiscDesign
    {
        IFContextMenu _iContextMenu;
        public ExcessDiscDesign(object iContextMenu)
        {
            // Stored as null when the passed object does not implement IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetHolTransactionCols()
        {
            // One design row, 100 high, with the "POSDisc" view set as its default.
            FTransFeaturesData _configData = new FTransFeaturesData(0);
            _configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100 });
            _configData.DefaultVS = "POSDisc";

            HFD _objHFD = new HFD(0);
            _objHFD.GBName = " ";
            _objHFD.address = Enums.FTabs.HeaderTab1.ToString();
            _objHFD.RowDefinitions = 0;
            // Count is read before each Add, so the rate field gets position 0 and the amount
            // field position 1, both in the same header tab.
            _configData.HeaderColsList.Add(ExcessDiscRate(_configData.HeaderColsList.Count(), _objHFD.address));
            _configData.HeaderColsList.Add(ExcessDisc(_configData.HeaderColsList.Count(), _objHFD.address));
            _configData.HfdList.Add(_objHFD);
            return _configData;
        }

        private TransColumnPropertiesData ExcessDiscRate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.DiscRate.ToString(),
                Caption = "Disc Rate",
                DataType = Enums.FDataTypes.TDecimal.ToString(),
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// The amount uses the money type, while the rate uses a plain decimal.
        /// </summary>
        private TransColumnPropertiesData ExcessDisc(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.Disc.ToString(),
                Caption = "Disc",
                DataType = Enums.FDataTypes.TMoney.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
