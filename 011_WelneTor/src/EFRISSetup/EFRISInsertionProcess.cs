/*
 * Sets up EFRIS support during installation. Stored procedures come first. In online mode only, it
 * then adds accounting reports and procedures, commodity data, default masters, a metadata script
 * and two extra sales-invoice columns. ZRAInsertionProcess and AccInsertionProcess supply shared
 * procedures and reports, and AccToolScriptHelpr supplies the balance-quantity column. The
 * buyer-type column is built here as SQL text: a function, a column bound to it and per-menu-item
 * layout rows, run as one batch.
 */
using CalroVio.Enums;
using WelneTor.AccSetup;
using WelneTor.CommonSetup;
using WelneTor.Helpers;
using WelneTor.ZRASetup;
using System;
using System.Collections.Generic;
using System.Text;

namespace WelneTor.EFRISSetup
{
    public class EFRISInsertionProcess
    {
        private FISetupHelper _helper;

        private MstScript _msthelper;

        public void EFRISScriptInsertionProcess()
        {
            // ZRA procedures are installed before the EFRIS ones, and in every mode, unlike the
            // steps under the mode check.
            new ZRAInsertionProcess().ZRAStoredProceduresInsertion();

            EFRISStoredProceduresInsertion();

            // Ordinal, case-sensitive match. Any other mode value stops after the two procedure
            // steps.
            if (SetupSession._LMode.Equals("Online"))
            {
                new AccInsertionProcess().AccUserReportsInsertion();

                new AccInsertionProcess().AccStoredProceduresInsertion();

                EFRISTableValuesInsert();

                EFRISDefaultMastersInsertion();

                EFRISPendingsScriptInsertion();

                AddBalQtyColToSalesInvForEFRIS();

                AddBuyerTypeColToSalesInvForEFRIS();
            }
        }

        public void EFRISStoredProceduresInsertion()
        {
            var  filesList = EFRISStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(filesList);
        }

        private List<string> EFRISStoredProceduresFilesList()
        {
            return new List<string>()
            {
                { @"/WelneTor;component/EFRISSetup/Procedures/EFRISProcedures.xml" },
            };
        }

        private void EFRISPendingsScriptInsertion()
        {
            var filesList = EFRISPendingsScriptFilesList();
            _helper.SqlFilesScriptInsertion(filesList);
        }

        private List<string> EFRISPendingsScriptFilesList()
        {
            return new List<string>()
            {
                { @"/WelneTor;component/EFRISSetup/Pendings/EFRIS_MetaDataFillAtExtView.txt" },
            };
        }

        private void AddBalQtyColToSalesInvForEFRIS()
        {
            // The function script is appended before the column script, and both run in one
            // GetResult call. Only the FISalesInvoices menu item gets the column.
            var memberBuilder = new StringBuilder();
            var imList = new List<int>();
            imList.Add((int)MenuItemId.FISalesInvoices);

            memberBuilder.AppendLine(new AccToolScriptHelpr().AccBalanceQtyFunInsertion());

            memberBuilder.AppendLine(new AccToolScriptHelpr().AccBalanceQtyColInsertion(imList));

            new DataConnectionHelper().GetResult(memberBuilder.ToString());
        }

        private void AddBuyerTypeColToSalesInvForEFRIS()
        {
            var memberBuilder = new StringBuilder();
            var imList = new List<int>();
            imList.Add((int)MenuItemId.FISalesInvoices);

            memberBuilder.AppendLine(BuyerTypeFunInsertion());

            memberBuilder.AppendLine(BuyerTypeColInsertion(imList));

            new DataConnectionHelper().GetResult(memberBuilder.ToString());
        }

        public string BuyerTypeFunInsertion()
        {
            var insertQuery = new StringBuilder();

            // Registers BuyerType in dbo.LandevelToolMst by numeric id, description and Function
            // type. The INSERT has no column list, so value order must match the table.
            var fMstScript = " Insert into dbo.LandevelToolMst Values(" + Convert.ToInt32(TToolColIds.BuyerType) + ",'" + _msthelper.GetEnumDescription(TToolColIds.BuyerType) + "'," + Convert.ToInt32(FToolMstTypes.Function) + ") ";
            insertQuery.AppendLine(fMstScript);
            {
                // Looks up the function body by BuyerType's description. When nothing is found,
                // only the tool-master row is returned, with no dbo.LandevelFunctions row.
                var fmt = new TransToolTablesHelper().GetFunctionInsertByFunId(_msthelper.GetEnumDescription(TToolColIds.BuyerType));

                if (fmt != null)
                {
                    // The FunctionParameter and FunctionCode attribute values are placed inside
                    // single quotes as they stand, with an empty string in the second column.
                    string _str = " Insert into dbo.LandevelFunctions Values(" + Convert.ToInt32(TToolColIds.BuyerType) + ",'','" +  fmt.Attribute("FunctionParameter").Value + "','" + fmt.Attribute("FunctionCode").Value + "')";
                    insertQuery.AppendLine(_str);
                }

                return insertQuery.ToString();
            }
        }

        public string BuyerTypeColInsertion(List<int> menuItemIdsList)
        {
            var insertQuery = new StringBuilder();

            // Adds the BuyerTypeId column to the tool master and binds it in
            // dbo.LandevelColumnProperties as a String column of kind Function. Its fourth value
            // is the BuyerType function id, so this must run after BuyerTypeFunInsertion's script.
            var colScript = " Insert into dbo.LandevelToolMst Values(" + Convert.ToInt32(TToolColIds.BuyerTypeId) + ",'" + _msthelper.GetEnumDescription(TToolColIds.BuyerTypeId) + "'," + Convert.ToInt32(FToolMstTypes.Column) + ") " + Environment.NewLine +
                            " Insert into dbo.LandevelColumnProperties Values(" + Convert.ToInt32(TToolColIds.BuyerTypeId) + ",'" + "String" + "','" + "Function" + "'," + Convert.ToInt32(TToolColIds.BuyerType) + ",0,'','','',1,'LostFocus')";
            insertQuery.AppendLine(colScript);

            // A null or empty list yields only the two statements above. A list holding one menu
            // item id yields three INSERT statements.
            if (menuItemIdsList != null && menuItemIdsList.Count > 0)
            {
                for (int ix = 0; ix < menuItemIdsList.Count; ix++)
                {
                    // Each menu item gets one layout row captioned 'Buyer Type', with 'H1' and the
                    // BuyerTypeId column id.
                    insertQuery.AppendLine("Insert into dbo.LandevelUserDataStructure Values(" + menuItemIdsList[ix] + ",1," + Convert.ToInt32(TToolColIds.BuyerTypeId) + ",'H1',0,0,'Buyer Type',0,1,0)");
                }
            }

            return insertQuery.ToString();
        }

        private void EFRISTableValuesInsert()
        {
            var filesList = EFRISTableValuesInsertScriptList();
            _helper.SqlFilesScriptInsertion(filesList);
        }

        private List<string> EFRISTableValuesInsertScriptList()
        {
            return new List<string>
            {
                { @"/WelneTor;component/EFRISSetup/Files/FI_EFRIS_CommoditiesData.txt" }
            };
        }

        private void EFRISDefaultMastersInsertion()
        {
            // Agent masters go first and currencies second, each script in its own GetResult call.
            var MSTScript = new MstScript();
            DataConnectionHelper DHelper = new DataConnectionHelper();
            DHelper.GetResult(MSTScript.GetAgentMstAsBuyerTypeScriptForEFRIS());
            DHelper.GetResult(MSTScript.GetUgandaCurrenciesScript());
        }
    }
}
