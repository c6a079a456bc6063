/*
 * The schemes master screen is assembled in the constructor: the system layout from
 * FMCGSchemesDesign is adjusted by the user's role configuration and handed to
 * LandevelTransDesigner, which builds the content. Saving runs base, header and body validation,
 * fills an empty branch with id 1, builds the save query through FTransViewModel, and passes it to
 * TransactionSaveProcess under the view model's transaction id. A successful save shows the
 * after-save message and refreshes the screen, and any failure shows one generic error.
 */
using System.Collections.Generic;
using System.Text;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace BrasaVio.Schemes
{
    /// <summary>
    /// FMCG schemes master (menu Schemes Master, 9971): a scheme's name, type, period and branch
    /// in the header and its buy lines (product or brand, quantity, gross, discount, free
    /// quantity) in the grid, saved as a voucher of the menu into FI_Trans_FMCG_SchemesHeader and
    /// FI_Trans_FMCG_SchemesBody, where the sales screens' scheme apply (ApplySchemesHelper) and
    /// the schemes report read them. A scheme saved without a branch holds for every branch ("1").
    /// </summary>
    public class FMCGSchemesUC : LandevelBaseTrans
    {
        private readonly LandevelTransDesigner _dh;
        private readonly FTransViewModel _viewModel;
        private readonly LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();

        public FMCGSchemesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The view model and the designer are created before the layout is built, because the
            // designer takes this control and its result becomes Content.
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FMCGSchemesDesign().GetSystemDefinedColumns(new FTransFeaturesData(0));
            // The role configuration is applied over the system layout, so user changes override
            // the defaults built on the line above.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public override bool ValidTransaction()
        {
            // The checks short-circuit: header validation runs only if the base passes, and body
            // validation runs only if the header passes.
            return base.ValidTransaction() && _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData);
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // The branch is filled before SavingTransaction so that the generated query
                // carries id 1 ("All") whenever no branch was chosen.
                if (_configData._headerData.GetCMDTValue(SchemesCols.Branch.ToString()).Id <= 0)
                {
                    _configData._headerData.AssignKeyValue(SchemesCols.Branch.ToString(), new CommonMstData(1, "All"));
                }
                string result = SavingTransaction(voucherMethod);
                // Only an empty string means success. Null (the transaction id was rejected) and a
                // non-empty result both show the error.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    RefreshTransaction();
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            // The method returns 1 whether or not anything was saved; the outcome is shown to the
            // user only through messages.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            // The query is built before the transaction id is checked, and it is discarded if the
            // check fails.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            if (!_fdh.CheckTransId(_viewModel._transId))
            {
                return null;
            }
            return new GetDataBaseResultHelper().TransactionSaveProcess(new StringBuilder().AppendLine(query).ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the bare system layout, without the role configuration applied in
            // the constructor.
            return new FMCGSchemesDesign().GetSystemDefinedColumns(new FTransFeaturesData(0));
        }
    }

    /// <summary>
    /// The schemes master's layout; each column is saved under the column name of its table.
    /// </summary>
    public struct FMCGSchemesDesign
    {
        /// <summary>
        /// Each column's TableName says which of these two tables it is saved into.
        /// </summary>
        private const string Header = "FI_Trans_FMCG_SchemesHeader", Body = "FI_Trans_FMCG_SchemesBody";

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SCH";
            // Row 0 is 30 high and row 1 is 70 high. The header group uses row 0 and the Buy grid
            // uses row 1.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });
            HFD hfd = new HFD(0) { GBName = "Scheme", address = FTabs.H.ToString(), RowDefinitions = 0 };
            int i = 0;
            // Header positions are pre-incremented from 1: date 1, Scheme Name 2, Scheme Type 3,
            // From Date 4, To Date 5, Branch 6.
            configData.HeaderColsList.Add(new FIDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(Column(SchemesCols.SchemeName, FDataTypes.String, "Scheme Name", Header, ++i, hfd.address, 0, true));
            configData.HeaderColsList.Add(Column(SchemesCols.SchemeType, FDataTypes.ComboBox, "Scheme Type", Header, ++i, hfd.address, MstTypeGroups.SchemeTypes, true));
            configData.HeaderColsList.Add(Column(SchemesCols.FromDate, FDataTypes.Date, "From Date", Header, ++i, hfd.address, 0, true));
            configData.HeaderColsList.Add(Column(SchemesCols.ToDate, FDataTypes.Date, "To Date", Header, ++i, hfd.address, 0, true));
            // Branch is not required because SaveTransaction supplies id 1 when it is empty.
            TransColumnPropertiesData branch = Column(SchemesCols.Branch, FDataTypes.ComboBox, "Branch", Header, ++i, hfd.address, MstTypeGroups.Branches, false);
            // The UI key stays Branch, but the value is stored in the BranchId column.
            branch.TableColumnName = "BranchId";
            configData.HeaderColsList.Add(branch);
            configData.HfdList.Add(hfd);

            BFD bfd = new BFD(1) { TabName = "Buy", address = FTabs.Body.ToString(), RowDefinitions = 1, RequiredFooter = 1, RequiredDefaultRow = 1 };
            // Body positions are post-incremented from 0: Product 0, Brand 1, Qty 2, Gross 3, Disc
            // % 4, Disc 5, Free Qty 6.
            int p = 0;
            // Product and Brand are both optional, so a line may name either one.
            bfd.bodyColsList.Add(Column(SchemesCols.BuyProductId, FDataTypes.Lookup, "Product", Body, p++, bfd.address, MstTypeGroups.Products, false));
            bfd.bodyColsList.Add(Column(SchemesCols.BuyBrandId, FDataTypes.Lookup, "Brand", Body, p++, bfd.address, MstTypeGroups.ProductBrands, false));
            // The five numeric columns share one shape, differing only in column and caption.
            foreach (var (col, caption) in new[] { (SchemesCols.Qty, "Qty"), (SchemesCols.Gross, "Gross"), (SchemesCols.DiscRate, "Disc %"), (SchemesCols.Disc, "Disc"), (SchemesCols.FreeQty, "Free Qty") })
            {
                bfd.bodyColsList.Add(Column(col, FDataTypes.Decimal, caption, Body, p++, bfd.address, 0, false));
            }
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Columns without a master list pass group 0. TableColumnName defaults to the column name,
        /// and every column gets a width of 150.
        /// </summary>
        private static TransColumnPropertiesData Column(SchemesCols column, FDataTypes dataType, string caption, string table, int position, string address, MstTypeGroups group, bool required)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = column.ToString(),
                DataType = dataType.ToString(),
                Caption = caption,
                Position = position,
                Address = address,
                IsRequired = required,
                Width = 150,
                MstTypeGroup = new MstType { Id = (long)group },
                TableName = table,
                TableColumnName = column.ToString(),
                EditCatogery = EditCatogery.Transaction.ToString()
            };
        }
    }
}
