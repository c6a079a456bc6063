/*
 * Builds the screen layout for a bulk payslip transaction by filling a caller-supplied
 * FTransFeaturesData. It adds two row heights, a header filter group, a header group of nine
 * columns, and one body grid of per-employee salary columns with a Delete context-menu item. The
 * context-menu object given to the constructor is kept only so the Delete item can be wired to it,
 * so construction must come before GetSystemDefinedColumns. Functionality hands back a rule list
 * for the same configuration object.
 */
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using EvnoVel.Masters;
using TellaDex.Helpers;

namespace EvnoVel.Transactions
{
    public class GenerateBulkPaySlipDesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu, because it is
        /// obtained with an as-cast rather than a cast that throws.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public GenerateBulkPaySlipDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates and returns the same configData instance, so calling it twice on one object
        /// appends a second set of design rows, groups and columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "GPSB";
            // Row indices 0 and 1 match the RowDefinitions values given below to the header group
            // (0) and the body grid (1).
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });

            //Adding Header
            HFD dtHeaderFilter = new HFD(0);
            // This group carries only an address and no columns of its own; it is added to HfdList
            // ahead of the H0 header group.
            dtHeaderFilter.address = FTabs.Header.ToString();
            configData.HfdList.Add(dtHeaderFilter);

            //Adding Header
            HFD dtHeader = new HFD(0);
            dtHeader.GBName = "Header";
            dtHeader.RowDefinitions = 0;
            dtHeader.address = FTabs.H0.ToString();
            // Pre-increment makes the first header column position 1, counting up to 9 for the
            // remarks column; reordering these Add calls renumbers them.
            int position = 0;
            configData.HeaderColsList.Add(new FIDate(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new PRPayLocation(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new PRYear(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new PRMonth(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new PRGetEmployeeDetails(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++position, dtHeader.address).colData);
            configData.HfdList.Add(dtHeader);

            //Adding Body
            BFD dtBody = new BFD(1);
            dtBody.TabName = "Payslip";
            dtBody.RequiredFooter = 1;
            dtBody.address = FTabs.Body.ToString();
            // The Delete item takes the body's address so it belongs to this grid; _icontextMenu
            // is passed through as it is, including when it is null.
            CustomMenuItem _delete = new CustomMenuItem(_icontextMenu, "Delete") { address = dtBody.address };
            dtBody._menuItemsList = new CustomMenuItem[] { _delete };
            dtBody.RowDefinitions = 1;
            // Body positions use their own counter starting at 1, so they run from 1 for the
            // employee code to 21 for the final salary column.
            int colPosition = 0;
            dtBody.bodyColsList.Add(new PRBEmployeeCode(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PREmployee(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBJoiningDate(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBBankName(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBAccNo(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBUAN(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBPANNo(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBPFNumber(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDesigination(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDepartment(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBLeaveDetails(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBLOPDays(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBPaidDays(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBGrossSalary(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBActualSalary(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRPSPayComponentsBtn(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBEarningsAmt(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDeductionsAmt(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBNetSalary(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBRoundOff(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBFinalSalary(++colPosition, dtBody.address).colData);
            configData.BfdList.Add(dtBody);

            // Returns the object that was passed in, now also holding everything added above.
            return configData;
        }

        
        /// <summary>
        /// Creates a new list on each call and adds nothing from configData to it, so callers
        /// always receive zero entries.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> rules = new List<ScreenLevelFunctionalityData>();
            var addParentTrans = configData.HfdList.Count();

            return rules;
        }
    }
}
