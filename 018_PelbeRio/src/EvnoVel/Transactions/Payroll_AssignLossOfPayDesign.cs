/*
 * Fills the FTransFeaturesData passed in for the loss of pay screen and returns it. The header
 * fields are column builders from elsewhere in the namespace and sit in order on H0. The body grid
 * gets an employee column and a days column, which PREarnings builds from the caption passed in.
 * Functionality returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using EvnoVel.Masters;

namespace EvnoVel.Transactions
{
    /// <summary>
    /// Builds the layout of the unpaid leave days screen: one header group on H0 and one grid on
    /// Body with an employee column and a days column.
    /// </summary>
    public class Payroll_AssignLossOfPayDesign
    {
        IFContextMenu _icontextMenu;
        public Payroll_AssignLossOfPayDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "LOP";
            configData.HeaderLabelWidth = 150;
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // This replaces the 150 set above, so the final header label width is 100.
            configData.HeaderLabelWidth = 100;

            HFD hF = new HFD(00);
            hF.GBName = "Header";
            hF.RowDefinitions = 0;
            hF.address = FTabs.H0.ToString();

            // Header positions run from 1 to 7: date, branch, pay location, year, month,
            // executive, remarks.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, hF.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++i, hF.address).colData);

            configData.HeaderColsList.Add(new PRPayLocation(++i, hF.address).colData);
            configData.HeaderColsList.Add(new PRYear(++i, hF.address).colData);
            configData.HeaderColsList.Add(new PRMonth(++i, hF.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++i, hF.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hF.address).colData);
            configData.HfdList.Add(hF);

            BFD BFD = new BFD(1);
            BFD.TabName = "";
            BFD.RequiredFooter = 1;
            BFD.address = FTabs.Body.ToString();
            // Delete is the only context menu entry and is tied to the Body address. If the
            // constructor's cast produced null, that null is passed on here unchanged.
            CustomMenuItem _item = new CustomMenuItem(_icontextMenu, EnumActions.Delete.ToString());
            _item.address = BFD.address;
            BFD._menuItemsList = new CustomMenuItem[] { _item };
            BFD.RowDefinitions = 1;
            BFD.RequiredDefaultRow = 1;
            int j = 00;
            BFD.bodyColsList.Add(new PREmployeeId(++j, BFD.address).colData);
            // PREarnings gets the caption "Lop Days". The body has two columns: employee at
            // position 1 and this one at 2.
            BFD.bodyColsList.Add(new PREarnings(++j, BFD.address, "Lop Days").colData);
            
            
            configData.BfdList.Add(BFD);
          
            return configData;
        }
        /// <summary>
        /// Returns a new empty list whatever configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> returnList = new List<ScreenLevelFunctionalityData>();

            int HFDCount = configData.HfdList.Count();
            
            return returnList;
        }
    }
}
