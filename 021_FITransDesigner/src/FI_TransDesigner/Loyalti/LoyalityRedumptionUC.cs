using System;
using System.Windows;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Loyalti
{
    /// <summary>
    /// Loyalty redemption window of the sales invoices, opened by their LR button. The constructor
    /// blocks until the window closes; callers then read win.OKClicked.
    /// A points card shows the customer's available points, the card's limits and point value, and
    /// takes the points to redeem. OK writes their value into the invoice header, where the
    /// screen's calculation that follows takes it off the bill.
    /// A discount-rate card shows the bill value and the rate of its band. OK only confirms, and the
    /// screen applies the rate to its lines.
    /// </summary>
    public class LoyalityRedumptionUC : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        public CustomWindow win;
        MSGHelper _msgh = new MSGHelper();
        FTransDynamicData _invoiceHeader;
        LoyalityCardsDefinationData _loyalityDefination;
        decimal _availablePoints;
        string _redeemValueColumn;

        /// <summary>
        /// The module is told by the invoice header: CYRAREL's screen keeps the customer's points in
        /// LoyaltyAvailablePoints and takes the redemption from LoyaltyPointsValue, AccERP's keeps
        /// them in LoyalityPoints and takes it from CCValue. Each caller opens a points card only
        /// with its own points field above zero. The menu item id can't tell them apart, as each
        /// screen opens under several menu items and their user-transaction copies.
        /// </summary>
        public LoyalityRedumptionUC(FTransFeaturesData configData, LoyalityCardsDefinationData loyalityDefination, int menuItemId)
        {
            _invoiceHeader = configData._headerData;
            _loyalityDefination = loyalityDefination;
            _availablePoints = _invoiceHeader.GetDecimalTValue(FCols.LoyaltyAvailablePoints.ToString());
            _redeemValueColumn = FCols.LoyaltyPointsValue.ToString();
            if (_availablePoints <= 0)
            {
                _availablePoints = _invoiceHeader.GetDecimalTValue(FCols.LoyalityPoints.ToString());
                _redeemValueColumn = FCols.CCValue.ToString();
            }

            _dh = new LandevelTransDesigner(this);
            _configData = new LoyalityRedumptionDesign().GetRedumptionCols(loyalityDefination.LByDiscRate != 0);
            CustomGrid header = _dh.GetHeaderDesignProcess(_configData);
            if (loyalityDefination.LByDiscRate != 0)
            {
                decimal billValue = _invoiceHeader.GetDecimalTValue(FCols.TotalBillValueNet.ToString());
                _configData._headerData.AssignKeyValue(FCols.TotalBillValueNet.ToString(), billValue);
                _configData._headerData.AssignKeyValue(FCols.DiscRate.ToString(), LoyalityRedumptionRules.DiscRate(loyalityDefination, billValue));
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.AvailPoints.ToString(), _availablePoints);
                _configData._headerData.AssignKeyValue(FCols.RedimEligibilityPoints.ToString(), loyalityDefination.MinRedimPoints);
                _configData._headerData.AssignKeyValue(FCols.MaxRedimPoints.ToString(), loyalityDefination.MaxRedimPoints);
                _configData._headerData.AssignKeyValue(FCols.EachPointValue.ToString(), loyalityDefination.PointValue);
                // Seeded with the most the bill may redeem, so OK without a change redeems that.
                decimal points = LoyalityRedumptionRules.MaxRedeemPoints(loyalityDefination, _availablePoints);
                _configData._headerData.AssignKeyValue(FCols.Points.ToString(), points);
                _configData._headerData.AssignKeyValue(FCols.RedeemValue.ToString(), LoyalityRedumptionRules.RedeemValue(loyalityDefination, points));
            }

            win = new CustomWindow(header, "OK", "Close", "Loyality Redumption", false);
            win.Height = 280;
            win.Width = 360;
            win.Loaded += Win_Loaded;
            win._ButtonOkClickEvent += Win_ButtonOkClickEvent;
            win.ShowDialog();
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Leaving the points box shows their value.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName.Equals(FCols.Points.ToString()))
            {
                _configData._headerData.AssignKeyValue(FCols.RedeemValue.ToString(),
                    LoyalityRedumptionRules.RedeemValue(_loyalityDefination, _configData._headerData.GetDecimalTValue(FCols.Points.ToString())));
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Points below the card's minimum or above what the bill may redeem keep the window open.
        /// The value goes to the header's Redeem Value (shown, saved and posted to the loyalty
        /// account) and to the field the screen's calculation reads.
        /// </summary>
        private void Win_ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (_loyalityDefination.LByDiscRate == 0)
            {
                decimal points = _configData._headerData.GetDecimalTValue(FCols.Points.ToString());
                decimal maxPoints = LoyalityRedumptionRules.MaxRedeemPoints(_loyalityDefination, _availablePoints);
                if (points < _loyalityDefination.MinRedimPoints)
                {
                    _msgh.MessageBox(MessageType.Warning, "Redeem Points Are Less Than The Redemption Eligibilty Points(" + Math.Round(_loyalityDefination.MinRedimPoints, 2) + ").");
                    return;
                }
                if (points > maxPoints)
                {
                    _msgh.MessageBox(MessageType.Warning, "Redeem Points Can Not Be More Than " + Math.Round(maxPoints, 2) + ".");
                    return;
                }
                decimal redeemValue = LoyalityRedumptionRules.RedeemValue(_loyalityDefination, points);
                _invoiceHeader.AssignKeyValue(FCols.RedeemValue.ToString(), redeemValue);
                _invoiceHeader.AddMemberToDict(_redeemValueColumn, FDataTypes.Decimal.ToString(), redeemValue);
            }
            win.OKClicked = true;
            win.Close();
        }
    }

    /// <summary>
    /// Layout of the redemption window: one header group, read-only but for the points to redeem.
    /// </summary>
    public struct LoyalityRedumptionDesign
    {
        public FTransFeaturesData GetRedumptionCols(bool byDiscRate)
        {
            FTransFeaturesData featuresData = new FTransFeaturesData(0);
            HFD hfdObj = new HFD(0)
            {
                GBName = "Loyality Redumption",
                address = FTabs.H1.ToString(),
                RowDefinitions = 0,
                ColumnDefinitions = 0
            };
            int pos = 0;
            if (byDiscRate)
            {
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.TotalBillValueNet.ToString(), "Bill Value", ++pos, hfdObj.address));
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.DiscRate.ToString(), "Disc Rate", ++pos, hfdObj.address));
            }
            else
            {
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.AvailPoints.ToString(), "Available Points", ++pos, hfdObj.address));
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.RedimEligibilityPoints.ToString(), "Redim Eligibility Points", ++pos, hfdObj.address));
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.MaxRedimPoints.ToString(), "Max Redim Points", ++pos, hfdObj.address));
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.EachPointValue.ToString(), "Each Point Value", ++pos, hfdObj.address));
                TransColumnPropertiesData points = DecimalColumn(FCols.Points.ToString(), "Redeem Points", ++pos, hfdObj.address);
                points.IsReadOnly = false;
                points.IsRequired = true;
                featuresData.HeaderColsList.Add(points);
                featuresData.HeaderColsList.Add(DecimalColumn(FCols.RedeemValue.ToString(), "Redeem Value", ++pos, hfdObj.address));
            }
            featuresData.HfdList.Add(hfdObj);
            return featuresData;
        }

        private TransColumnPropertiesData DecimalColumn(string columnName, string caption, int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = columnName,
                DataType = FDataTypes.Decimal.ToString(),
                Caption = caption,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }
}
