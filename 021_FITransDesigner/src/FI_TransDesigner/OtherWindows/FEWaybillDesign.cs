/*
 * Builds the fixed layout of the e-way bill details window. The layout is a design grid of one row
 * and three columns, plus three group boxes (Dispatch, Shipping and Transportation), each holding
 * its header fields. Every field is created with the current size of HeaderColsList as its index
 * and with its group's address. The index therefore counts across all groups, while the address
 * ties each field to its box. The boxes are registered in HfdList only after all fields are added.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System.Linq;

namespace FI_TransDesigner.OtherWindows
{
    public readonly struct FEWaybillDesign
    {
        /// <summary>
        /// The argument is accepted and ignored; the struct keeps no state, so every call of
        /// GetEWaybillCols returns an identical new layout.
        /// </summary>
        public FEWaybillDesign(object iContextMenu)
        {

        }
        public FTransFeaturesData GetEWaybillCols()
        {
            var _configData = new FTransFeaturesData(0);

            // A single row entry with height 100.
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100,
            });
            // Column widths 33, 33 and 34 add up to 100, so the three columns fill the row.
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 0,
                ColWidth = 33,
            });
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 1,
                ColWidth = 33,
            });
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Col = 2,
                ColWidth = 34
            });

            // Address H0 with ColumnDefinitions 0 places the Dispatch box in the first grid
            // column. Shipping pairs H1 with column 1, and Transportation pairs H2 with column 2.
            var hfdDispatch = new HFD(0)
            {
                GBName = "Dispatch Details",
                address = FTabs.H0.ToString(),
                RequiredPopup = false,
                RowDefinitions = 0,
                ColumnDefinitions = 0
            };
            // Dispatch fields take indexes 0 to 5, because Count grows by one after each Add.
            _configData.HeaderColsList.Add(new DispName(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);
            _configData.HeaderColsList.Add(new DispAddress1(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);
            _configData.HeaderColsList.Add(new DispAddress2(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);
            _configData.HeaderColsList.Add(new DispLocation(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);
            _configData.HeaderColsList.Add(new DispPin(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);
            _configData.HeaderColsList.Add(new DispStatecode(_configData.HeaderColsList.Count(), hfdDispatch.address).colData);

            

            var hfdShipping = new HFD(0)
            {
                GBName = "Shipping Details",
                address = FTabs.H1.ToString(),
                RequiredPopup = false,
                RowDefinitions = 0,
                ColumnDefinitions = 1
            };
            // Shipping fields continue at indexes 6 through 13.
            _configData.HeaderColsList.Add(new ShipGSTIN(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipLegalName(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipTradeName(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipAddress1(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipAddress2(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipLocation(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipPin(_configData.HeaderColsList.Count(), hfdShipping.address).colData);
            _configData.HeaderColsList.Add(new ShipStatecode(_configData.HeaderColsList.Count(), hfdShipping.address).colData);

          
            var hfdTranportation = new HFD(0)
            {
                GBName = "Transportation Details",
                address = FTabs.H2.ToString(),
                RequiredPopup = false,
                RowDefinitions = 0,
                ColumnDefinitions = 2
            };
            // Transportation fields take indexes 14 through 21. Inserting a field in an earlier
            // group shifts every later index by one.
            _configData.HeaderColsList.Add(new TrpDocNo(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new TrpDocDate(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new TrpName(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new TrpId(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new Distance(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new ModeOfTrp(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new VehicleType(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);
            _configData.HeaderColsList.Add(new VehicleNo(_configData.HeaderColsList.Count(), hfdTranportation.address).colData);

            // Boxes are added in Dispatch, Shipping, Transportation order, matching the H0, H1, H2
            // addresses given to their fields.
            _configData.HfdList.Add(hfdDispatch);
            _configData.HfdList.Add(hfdShipping);
            _configData.HfdList.Add(hfdTranportation);

            return _configData;
        }
    }
}
