/*
 * Builds the layout data for two customer screens, one for creating customers and one for
 * searching them, each returned as an FTransFeaturesData. Each layout sets row heights, fills one
 * shared HeaderColsList with columns for one or more header groups, and adds one body tab with its
 * own column list. Columns are linked to their group or tab by a shared address string rather than
 * by being stored inside it. The struct's only state is the context menu handler given at
 * construction, and when that handler is null the body tabs get no Delete menu item.
 */
using CalroVio;
using CalveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace FI_TransDesigner.OtherWindows
{
    public struct FCCDesign
    {
        /// <summary>
        /// Null when the constructor argument is not an IFContextMenu, and also in a
        /// default(FCCDesign), since a struct can be created without running this constructor.
        /// </summary>
        IFContextMenu _iContextMenu;
        public FCCDesign(object iContextMenu)
        {
            // The 'as' cast yields null instead of throwing, so an argument of the wrong type
            // silently leaves both layouts without the Delete item.
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetCustomerCreationCols()
        {
            // Rows 0, 1 and 2 get heights 15, 20 and 65, which add up to 100. Their indexes match
            // the RowDefinitions given below: the creation group is 0, the details group is 1 and
            // the body tab is 2.
            FTransFeaturesData TransFData = new FTransFeaturesData(0);
            TransFData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 15 });
            TransFData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            TransFData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });
            TransFData.DefaultVS = "SO";



            HFD hfd = new HFD(0);
            hfd.GBName = "Creation";
            hfd.address = CalroVio.Enums.FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            // Each column's index is the list's current Count, so indexes run in insertion order
            // across both header groups. The first group takes 0 to 4, and CustEmail in the second
            // group then gets 5. Moving or inserting a line shifts every later index.
            TransFData.HeaderColsList.Add(new CustomerId(TransFData.HeaderColsList.Count(), hfd.address).colData);
            TransFData.HeaderColsList.Add(new CustMobileNo(TransFData.HeaderColsList.Count(), 200, true, false, hfd.address).colData);
            TransFData.HeaderColsList.Add(new CustName(TransFData.HeaderColsList.Count(), "Customer", 200, true, false, hfd.address).colData);
            TransFData.HeaderColsList.Add(new Search(TransFData.HeaderColsList.Count(), hfd.address).colData);
            TransFData.HeaderColsList.Add(new Clear(TransFData.HeaderColsList.Count(), hfd.address).colData);
            // The group is added after its columns, but the order does not tie them together; only
            // the matching address does.
            TransFData.HfdList.Add(hfd);

            HFD hfd1 = new HFD(0);
            hfd1.GBName = "Customer Details";
            hfd1.address = CalroVio.Enums.FTabs.H1.ToString();
            hfd1.RowDefinitions = 1;
            TransFData.HeaderColsList.Add(new CustEmail(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustAddress1(TransFData.HeaderColsList.Count(), hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustAddress2(TransFData.HeaderColsList.Count(), hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustAddress3(TransFData.HeaderColsList.Count(), hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustGSTN(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustState(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustDOB(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            TransFData.HeaderColsList.Add(new CustDOA(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            // The flag is read on every call. When it is set, the details group has 10 columns
            // instead of 8.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                TransFData.HeaderColsList.Add(new LCCardNo(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
                TransFData.HeaderColsList.Add(new LCCardType(TransFData.HeaderColsList.Count(), 200, false, hfd1.address).colData);
            }
            TransFData.HfdList.Add(hfd1);


            // The body tab takes row 2 and the B1 address, so its columns and menu item are kept
            // apart from the header columns.
            BFD bfd = new BFD(1);
            bfd.TabName = "Customer Search";
            bfd.address = CalroVio.Enums.FTabs.B1.ToString();
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 2;
            // Without a handler, _menuItemsList keeps whatever the BFD constructor gave it.
            if(_iContextMenu!=null)
            {
                CustomMenuItem cdel = new CustomMenuItem(_iContextMenu, "Delete");
                // The menu item is given the tab's address, the same tag the tab's columns carry.
                cdel.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[1] { cdel };
            }
            // Body indexes restart at 0 because they count bfd.bodyColsList, not the header list.
            bfd.bodyColsList.Add(new CustomerId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new Edit(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CustName(bfd.bodyColsList.Count(), "Name", 90, false, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustMobileNo(bfd.bodyColsList.Count(), 90, false, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustEmail(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustGSTN(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustBState(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustBCustDOB(bfd.bodyColsList.Count(), 90, bfd.address).colData);
            bfd.bodyColsList.Add(new CustBCustDOA(bfd.bodyColsList.Count(), 90, bfd.address).colData);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                bfd.bodyColsList.Add(new LCBCardNo(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
                bfd.bodyColsList.Add(new LCBCardType(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            }
            // Fill is always the last body column. Its index is 11 with loyalty points enabled and
            // 9 without.
            bfd.bodyColsList.Add(new Fill(bfd.bodyColsList.Count(), bfd.address).colData);
            TransFData.BfdList.Add(bfd);

            return TransFData;
        }
        public FTransFeaturesData GetCustomerSearchCols()
        {
            // There are only two rows here: 30 for the search header (row 0) and 70 for the result
            // grid (row 1).
            FTransFeaturesData TransFData = new FTransFeaturesData(0);
            TransFData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            TransFData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });


            TransFData.DefaultVS = "SO";

            HFD hfd = new HFD(0);
            hfd.GBName = "Customer Search";
            hfd.address = CalroVio.Enums.FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            // The header indexes run from 0 to 4: mobile number, OR, name, Search, Clear. Both
            // search fields are 150 wide here, while the creation layout uses 200.
            TransFData.HeaderColsList.Add(new CustMobileNo(TransFData.HeaderColsList.Count(), 150, false, false, hfd.address).colData);
            TransFData.HeaderColsList.Add(new OR(TransFData.HeaderColsList.Count(), hfd.address).colData);
            TransFData.HeaderColsList.Add(new CustName(TransFData.HeaderColsList.Count(), "Name", 150, false, false, hfd.address).colData);
            TransFData.HeaderColsList.Add(new Search(TransFData.HeaderColsList.Count(), hfd.address).colData);
            TransFData.HeaderColsList.Add(new Clear(TransFData.HeaderColsList.Count(), hfd.address).colData);
            TransFData.HfdList.Add(hfd);

            BFD bfd = new BFD(1);
            bfd.TabName = "Customer Search";
            // This layout uses the Body address in row 1, not B1 in row 2 as in the creation
            // layout.
            bfd.address = CalroVio.Enums.FTabs.Body.ToString();
            bfd.SetGCMinHeight(250);
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            if (_iContextMenu != null)
            {
                CustomMenuItem cdel = new CustomMenuItem(_iContextMenu, "Delete");
                cdel.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[1] { cdel };
            }
            // This body has no Edit column and no loyalty columns, so its indexes are 0 to 5
            // whether or not loyalty points are enabled.
            bfd.bodyColsList.Add(new CustomerId(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new CustName(bfd.bodyColsList.Count(), "Name", 90, false, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustMobileNo(bfd.bodyColsList.Count(), 90, false, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustEmail(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            bfd.bodyColsList.Add(new CustGSTN(bfd.bodyColsList.Count(), 90, true, bfd.address).colData);
            bfd.bodyColsList.Add(new Fill(bfd.bodyColsList.Count(), bfd.address).colData);
            TransFData.BfdList.Add(bfd);

            return TransFData;
        }
    }
}
