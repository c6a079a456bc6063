/*
 * Fills a caller-supplied FTransFeaturesData with the layout for the ad-hoc earnings and
 * deductions screen. The layout has two design rows, a header group of seven columns and a body
 * grid of three columns with a Delete menu item. The context-menu object given to the constructor
 * is passed into that menu item.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using EvnoVel.Masters;
using TellaDex.Helpers;
using CalroVio.Enums;

namespace EvnoVel.Transactions
{
    public class AdhocEarningsAndDeductionsDesign
    {
        IFContextMenu _icontextMenu;
        public AdhocEarningsAndDeductionsDesign(object obj)
        {
            // The as cast yields null instead of throwing when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Changes configData in place and returns the same instance. Calling it twice on one
        /// object adds the design rows, groups and columns again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region designList          
            configData.DefaultVS = "AED";
            configData.HeaderLabelWidth = 150;
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            #endregion

            #region headerDesign 
            // This assignment replaces the 150 set above, so the header label width is 100 when
            // the method returns.
            configData.HeaderLabelWidth = 100;
            HFD H = new HFD(0);
            H.GBName = "Header";
            H.RowDefinitions = 0;
            H.address = FTabs.Header.ToString();
            // Pre-increment numbers the header columns 1 through 7 in the order they are added,
            // from FIDate first to FIRemarks last.
            int Hc = 0;
            configData.HeaderColsList.Add(new FIDate(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new PRPayLocation(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new PRYear(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new PRMonth(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++Hc, H.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++Hc, H.address).colData);
            configData.HfdList.Add(H);
            #endregion

            #region body

            BFD B = new BFD(1);
            B.TabName = "";
            B.RequiredFooter = 1;
            B.address = FTabs.Body.ToString();


            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, FMenuItems.Delete.ToString());
            deleteMenu.address = B.address;
            B._menuItemsList = new CustomMenuItem[] { deleteMenu };
            B.RowDefinitions = 1;
            B.RequiredDefaultRow = 1;
            // The body columns are numbered 1 to 3 the same way: employee, pay component, then the
            // earnings column captioned Earnings/Deductions.
            int Bc = 0;

            B.bodyColsList.Add(new PREmployeeId(++Bc, B.address).colData);
            B.bodyColsList.Add(new PRBPayComponents(++Bc, B.address).colData);
            B.bodyColsList.Add(new PREarnings(++Bc, B.address, "Earnings/Deductions").colData);


            configData.BfdList.Add(B);

            #endregion
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Nothing is added to this list, so callers always receive an empty list.
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            int hfdListCount = configData.HfdList.Count();

            return list;
        }
    }
}
