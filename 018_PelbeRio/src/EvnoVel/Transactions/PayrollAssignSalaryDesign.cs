/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a salary-assignment transaction.
 * The layout has a header label width, two row heights, one header group of five columns, and an
 * "Employees" body grid with a Delete context-menu item. Each body row holds an employee's pay
 * structure, effective date, gross and basic amounts, a pay-components column, a validation column
 * and organisational fields. Compared with the bulk payslip design, it has no separate header
 * filter group and it asks the body for a default row.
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
    public class PayrollAssignSalaryDesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu; it is handed
        /// unchanged to the Delete menu item.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public PayrollAssignSalaryDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // "AS" is the default placed on the configuration; the bulk payslip design puts "GPSB"
            // in the same property.
            configData.DefaultVS = "AS";
            configData.HeaderLabelWidth = 150;
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // This second assignment replaces the 150 set above, so the header label width the
            // caller receives is 100.
            configData.HeaderLabelWidth = 100;
            //Adding Header
            HFD dtHeader = new HFD(0);
            dtHeader.GBName = "Header";
            dtHeader.RowDefinitions = 0;
            dtHeader.address = FTabs.H0.ToString();
            // Header positions run from 1 for the date to 5 for the remarks.
            int position = 0;
            configData.HeaderColsList.Add(new FIDate(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new PRPayLocation(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, dtHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++position, dtHeader.address).colData);
            configData.HfdList.Add(dtHeader);

            //Adding Body
            BFD dtBody = new BFD(1);
            dtBody.TabName = "Employees";
            dtBody.RequiredFooter = 1;
            dtBody.address = FTabs.Body.ToString();
            CustomMenuItem _delete = new CustomMenuItem(_icontextMenu, "Delete") { address = dtBody.address };
            dtBody._menuItemsList = new CustomMenuItem[] { _delete };
            dtBody.RowDefinitions = 1;
            // Of the grids built here and in the sibling designs, only this one sets
            // RequiredDefaultRow.
            dtBody.RequiredDefaultRow = 1;
            // Body positions restart at 1 and reach 14 for the comments column.
            int colPosition = 0;
            dtBody.bodyColsList.Add(new PRBEmployeeId(++colPosition, dtBody.address, false).colData);
            dtBody.bodyColsList.Add(new PRBPayStructureId(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBAlias(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDescription(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBEffectiveFrom(++colPosition, dtBody.address).colData);            
            dtBody.bodyColsList.Add(new PRGrAmount(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBBasicPercent(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBBasicAmount(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRPayComponentsBtn(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRValidation(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDesigination(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBDepartment(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBEmployment(++colPosition, dtBody.address).colData);
            dtBody.bodyColsList.Add(new PRBComments(++colPosition, dtBody.address).colData);
            configData.BfdList.Add(dtBody);            
            return configData;
        }

        /// <summary>
        /// Always returns an empty list; the contents of configData do not change the result.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> rules = new List<ScreenLevelFunctionalityData>();
            var addParentTrans = configData.HfdList.Count();

            return rules;
        }
        
    }
}
