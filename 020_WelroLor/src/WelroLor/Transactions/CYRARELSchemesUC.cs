/*
 * Builds and saves a scheme master screen. The design struct supplies the header fields, the Slabs
 * button and the item grid, and the screen applies the role's configuration over them. Saving
 * sends the common header-and-grid query together with one insert per slab as a single batch.
 * Slabs live only in _slabs between the slab dialog and the save. They are replaced when the
 * dialog is confirmed, dropped when the scheme type changes and cleared after a successful save.
 * The header's scheme type at the moment of saving decides whether they go to the quantity table
 * or the value table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// CYRAREL schemes (menu 9989), after the FMCG schemes master: a scheme's name, type, period and
    /// branch in the header, the items it applies to (buy barcode, product, brand or category, and
    /// the items given) in the grid and its slabs (quantity slabs for quantity-slab and buy schemes,
    /// value slabs for value-based ones, edited in SchemeBuyUC and SchemeValueBasedUC), saved as a
    /// voucher of the menu into FISchemesHeader, FISchemesBody, FISchemesBuy and FISchemesValueBased,
    /// where the point of sale's scheme apply (ApplySchemesHelper) and the schemes report read them.
    /// A scheme without a branch holds for every branch ("1"). No script creates these tables, so
    /// the screen creates them on first use with the columns their readers name.
    /// </summary>
    public class CYRARELSchemesUC : LandevelBaseTrans
    {
        private readonly LandevelTransDesigner _dh;
        private readonly FTransViewModel _viewModel;
        private readonly LandevelTransValidationHelper _valHel = new LandevelTransValidationHelper();
        private MSGHelper _msgh;
        /// <summary>
        /// Slabs of the scheme being edited. Only filled slabs are kept here (see FilledSlabs), and
        /// their order sets the RNo each slab is saved with.
        /// </summary>
        internal List<SchemeBuyData> _slabs = new List<SchemeBuyData>();

        /// <summary>The scheme types as the schemes report names them.</summary>
        internal static readonly List<CommonMstData> SchemeTypes = new List<CommonMstData>
        {
            new CommonMstData(1, "Quantity Slab"), new CommonMstData((long)SchemeType.Buy, "Buy"), new CommonMstData((long)SchemeType.ValueBased, "Value Based")
        };

        /// <summary>
        /// The tables are created before the layout is built. The system columns are built before
        /// the role's configuration is applied over them, and Content is set last from the
        /// configured layout.
        /// </summary>
        public CYRARELSchemesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            // Runs every time the screen opens. Each Create Table is guarded by Object_Id, so
            // existing tables are left as they are and no columns are added to them.
            new GetDataBaseResultHelper().ExecuteQueryFromDB(CreateTablesQuery);
            _configData = new CYRARELSchemesDesign().GetSystemDefinedColumns(new FTransFeaturesData(0));
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// One batch of four guarded statements. Every column is Not Null with a default, so
        /// inserts that name only some of the columns still succeed.
        /// </summary>
        internal const string CreateTablesQuery = @"If Object_Id('dbo.FISchemesHeader') Is Null Create Table dbo.FISchemesHeader (EntityId int Identity(1,1) Not Null,
TransId bigint Not Null Default(0), SchemeName nvarchar(250) Not Null Default(''), SchemeType int Not Null Default(0), FromDate datetime Not Null Default(GetDate()),
ToDate datetime Not Null Default(GetDate()), BranchId nvarchar(max) Not Null Default('1'))
If Object_Id('dbo.FISchemesBody') Is Null Create Table dbo.FISchemesBody (EntityId int Identity(1,1) Not Null, TransId bigint Not Null Default(0), RNo int Not Null Default(0),
BuyProductGroupId bigint Not Null Default(0), GetProductGroupId bigint Not Null Default(0), BuyProductId bigint Not Null Default(0), GetProductId bigint Not Null Default(0),
BuyBrandId bigint Not Null Default(0), GetBrandId bigint Not Null Default(0), BuyCategoryId bigint Not Null Default(0), GetCategoryId bigint Not Null Default(0),
BuyBarcode nvarchar(250) Not Null Default(''), GetBarcode nvarchar(250) Not Null Default(''))
If Object_Id('dbo.FISchemesBuy') Is Null Create Table dbo.FISchemesBuy (EntityId int Identity(1,1) Not Null, TransId bigint Not Null Default(0), RNo int Not Null Default(0),
FromQty decimal(18,6) Not Null Default(0), GetQty decimal(18,6) Not Null Default(0), DiscRate decimal(18,6) Not Null Default(0), Disc decimal(18,6) Not Null Default(0),
FixedRate decimal(18,6) Not Null Default(0))
If Object_Id('dbo.FISchemesValueBased') Is Null Create Table dbo.FISchemesValueBased (EntityId int Identity(1,1) Not Null, TransId bigint Not Null Default(0), RNo int Not Null Default(0),
FromValue decimal(18,6) Not Null Default(0), ToValue decimal(18,6) Not Null Default(0), DiscRate decimal(18,6) Not Null Default(0), Disc decimal(18,6) Not Null Default(0))";

        /// <summary>
        /// Read live from the header combo, so changing the type after slabs were entered sends the
        /// save to the other slab table.
        /// </summary>
        private bool IsValueBased
        {
            get { return _configData._headerData.GetCMDTValue(SchemesCols.SchemeType.ToString()).Id == (long)SchemeType.ValueBased; }
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the scheme-type combo is filled here; other combos, such as Branch, are left to
            // the base.
            if (columnData != null && columnData.ColumnName == SchemesCols.SchemeType.ToString() && sender is CustomComboBox)
            {
                ((CustomComboBox)sender).ItemsSource = SchemeTypes;
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName == SchemesCols.SchemeType.ToString())
            {
                // Quantity and value slabs don't carry over from one kind of scheme to the other.
                _slabs = new List<SchemeBuyData>();
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // Each edited grid row is turned into a fresh row through the designer, using the
            // grid's BFD.
            return _dh.NewRowData(bfd);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // The Slabs header button opens the slab dialog, and the base still handles the click
            // afterwards.
            if (columnData != null && columnData.ColumnName == CYRARELSchemesDesign.Slabs)
            {
                SlabsProcess();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The scheme's slabs in the slab grid of its type; OK keeps the filled ones.
        /// </summary>
        private void SlabsProcess()
        {
            System.Collections.ObjectModel.ObservableCollection<SchemeBuyData> source;
            System.Windows.Controls.UserControl slabGrid;
            // The dialog is chosen by the type at the time of the click. Both dialogs get the
            // current _slabs and expose their rows through _bodySource, which is read back after
            // the dialog closes.
            if (IsValueBased)
            {
                var valueSlabs = new SchemeValueBasedUC(_slabs);
                source = valueSlabs._bodySource;
                slabGrid = valueSlabs;
            }
            else
            {
                var qtySlabs = new SchemeBuyUC(_slabs);
                source = qtySlabs._bodySource;
                slabGrid = qtySlabs;
            }
            var cwin = new CustomWindow(slabGrid, "OK", "Close", "Slabs", false, true) { Height = 400, Width = 600 };
            cwin.ShowDialog();
            // Closing without OK leaves the previous slabs untouched.
            if (cwin.OKClicked)
            {
                _slabs = FilledSlabs(source.ToList(), IsValueBased);
            }
        }

        /// <summary>
        /// The slabs that set something: a value band or a quantity with a free quantity, discount
        /// or fixed rate.
        /// </summary>
        internal static List<SchemeBuyData> FilledSlabs(List<SchemeBuyData> slabs, bool valueBased)
        {
            // Example: a quantity slab with FromQty 5 and GetQty 1 is kept, but FromQty 5 with
            // every other value zero, or FromQty 0, is dropped. A value slab needs a ToValue above
            // zero plus a rate or an amount; its FromValue may be zero.
            return slabs.Where(x => valueBased ? x.ToValue > 0 && (x.DiscRate > 0 || x.Disc > 0)
                : x.FromQty > 0 && (x.GetQty > 0 || x.DiscRate > 0 || x.Disc > 0 || x.FixedRate > 0)).ToList();
        }

        public override bool ValidTransaction()
        {
            // Short-circuits, so the header is checked before the grid, and a failing base check
            // stops both.
            return base.ValidTransaction() && _valHel.HeaderValidation(_configData, _configData._headerData) && _valHel.BodyValidation(_configData);
        }

        public override int SaveTransaction(int voucherMethod)
        {
            if (ValidTransaction())
            {
                // Set on the header data itself, so both the query built next and the screen carry
                // the All branch.
                if (_configData._headerData.GetCMDTValue(SchemesCols.Branch.ToString()).Id <= 0)
                {
                    _configData._headerData.AssignKeyValue(SchemesCols.Branch.ToString(), new CommonMstData(1, "All"));
                }
                string result = SavingTransaction(voucherMethod);
                // A null result means the transaction id check in SavingTransaction failed. Only
                // an empty string counts as success; null or any other text shows the same error.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    // Slabs are cleared before the refresh, so the next scheme starts with none.
                    _slabs = new List<SchemeBuyData>();
                    RefreshTransaction();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            // Returns 1 whether or not the save succeeded.
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);
            // The id is checked after the common query is built, and the same id then tags the
            // slab rows and the save call.
            if (!_fdh.CheckTransId(_viewModel._transId))
            {
                return null;
            }
            // Header, grid and slab statements go to the database as one text, so a single
            // TransactionSaveProcess call saves them all.
            return new GetDataBaseResultHelper().TransactionSaveProcess(new StringBuilder().AppendLine(query).AppendLine(SlabsQuery(_viewModel._transId, _slabs, IsValueBased)).ToString(),
                _viewModel._transId, FMData.MenuItemId, voucherMethod);
        }

        /// <summary>
        /// The slab rows of the scheme (/Slabs/Slab), numbered from 1, whose values SlabsQuery's
        /// statements read.
        /// </summary>
        internal static XElement Slabs(long transId, List<SchemeBuyData> slabs, bool valueBased)
        {
            XElement input = new XElement("Slabs");
            for (int i = 0; i < slabs.Count; i++)
            {
                // RNo is the slab's position plus one, so three slabs get 1, 2 and 3 in the order
                // of _slabs. DiscRate and Disc are written for both kinds of slab.
                XElement slab = new XElement("Slab", new XAttribute("TransId", transId), new XAttribute("RNo", i + 1), new XAttribute("DiscRate", slabs[i].DiscRate), new XAttribute("Disc", slabs[i].Disc));
                // Only the attributes of the target table are added, so a value slab carries no
                // FromQty, GetQty or FixedRate.
                if (valueBased)
                {
                    slab.Add(new XAttribute("FromValue", slabs[i].FromValue), new XAttribute("ToValue", slabs[i].ToValue));
                }
                else
                {
                    slab.Add(new XAttribute("FromQty", slabs[i].FromQty), new XAttribute("GetQty", slabs[i].GetQty), new XAttribute("FixedRate", slabs[i].FixedRate));
                }
                input.Add(slab);
            }
            return input;
        }

        /// <summary>
        /// Writes each slab in FISchemesValueBased for a value-based scheme and FISchemesBuy
        /// otherwise; each statement reads its values from its row of the save batch's @batchValues.
        /// </summary>
        internal static string SlabsQuery(long transId, List<SchemeBuyData> slabs, bool valueBased)
        {
            // The {0} in the node filter is filled per slab by string.Format, so any literal brace
            // added to these texts must be doubled.
            string insert = "Insert into dbo.FISchemesBuy (TransId, RNo, FromQty, GetQty, DiscRate, Disc, FixedRate) select T.C.value('@TransId', 'bigint'), T.C.value('@RNo', 'int'), " +
                "T.C.value('@FromQty', 'decimal(18,6)'), T.C.value('@GetQty', 'decimal(18,6)'), T.C.value('@DiscRate', 'decimal(18,6)'), T.C.value('@Disc', 'decimal(18,6)'), " +
                "T.C.value('@FixedRate', 'decimal(18,6)') from @batchValues.nodes('/V/R[@N={0}]') T(C)";
            // The one valueBased flag picks both the table here and the attributes written in
            // Slabs, so within one call they always agree.
            if (valueBased)
            {
                insert = "Insert into dbo.FISchemesValueBased (TransId, RNo, FromValue, ToValue, DiscRate, Disc) select T.C.value('@TransId', 'bigint'), T.C.value('@RNo', 'int'), " +
                    "T.C.value('@FromValue', 'decimal(18,6)'), T.C.value('@ToValue', 'decimal(18,6)'), T.C.value('@DiscRate', 'decimal(18,6)'), T.C.value('@Disc', 'decimal(18,6)') from @batchValues.nodes('/V/R[@N={0}]') T(C)";
            }
            StringBuilder sb = new StringBuilder();
            // One insert per slab. With no slabs the result is an empty string, and the save sends
            // the header and grid alone.
            foreach (XElement slab in Slabs(transId, slabs, valueBased).Elements())
            {
                // AddBatchValues takes the slab's attributes, and its result fills the row filter,
                // tying each insert to its own row.
                sb.AppendLine(string.Format(insert, DorbeVio.GetDataBaseResult.AddBatchValues(slab.Attributes())));
            }
            return sb.ToString();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore rebuilds the system layout without applying the role's configuration.
            return new CYRARELSchemesDesign().GetSystemDefinedColumns(new FTransFeaturesData(0));
        }
    }

    /// <summary>
    /// The schemes screen's layout; each column is saved under the column name of its table.
    /// </summary>
    public struct CYRARELSchemesDesign
    {
        /// <summary>
        /// Name of the header button column that ButtonProcess matches to open the slab dialog.
        /// </summary>
        public const string Slabs = "Slabs";
        private const string Header = "FISchemesHeader", Body = "FISchemesBody";

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SCH";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });
            HFD hfd = new HFD(0) { GBName = "Scheme", address = FTabs.H.ToString(), RowDefinitions = 0 };
            // Header positions start at 1 because of ++i, with the date field first; the grid's
            // p++ starts at 0.
            int i = 0;
            configData.HeaderColsList.Add(new FIDate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(Column(SchemesCols.SchemeName, FDataTypes.String, "Scheme Name", Header, ++i, hfd.address, 0, true));
            configData.HeaderColsList.Add(Column(SchemesCols.SchemeType, FDataTypes.ComboBox, "Scheme Type", Header, ++i, hfd.address, 0, true));
            configData.HeaderColsList.Add(Column(SchemesCols.FromDate, FDataTypes.Date, "From Date", Header, ++i, hfd.address, 0, true));
            configData.HeaderColsList.Add(Column(SchemesCols.ToDate, FDataTypes.Date, "To Date", Header, ++i, hfd.address, 0, true));
            TransColumnPropertiesData branch = Column(SchemesCols.Branch, FDataTypes.ComboBox, "Branch", Header, ++i, hfd.address, MstTypeGroups.Branches, false);
            // The Branch field is stored in BranchId, the header table's column, instead of a
            // column named after the field.
            branch.TableColumnName = "BranchId";
            configData.HeaderColsList.Add(branch);
            // Built directly with no TableName, unlike the fields built by Column.
            configData.HeaderColsList.Add(new TransColumnPropertiesData { ColumnName = Slabs, DataType = FDataTypes.Button.ToString(), Caption = "Slabs", Position = ++i, Address = hfd.address, Width = 100 });
            configData.HfdList.Add(hfd);

            BFD bfd = new BFD(1) { TabName = "Items", address = FTabs.Body.ToString(), RowDefinitions = 1, RequiredFooter = 1, RequiredDefaultRow = 1 };
            int p = 0;
            bfd.bodyColsList.Add(Column(SchemesCols.BuyBarcode, FDataTypes.String, "Buy Barcode", Body, p++, bfd.address, 0, false));
            bfd.bodyColsList.Add(Column(SchemesCols.BuyProductId, FDataTypes.Lookup, "Buy Product", Body, p++, bfd.address, MstTypeGroups.Product, false));
            bfd.bodyColsList.Add(Column(SchemesCols.BuyBrandId, FDataTypes.Lookup, "Buy Brand", Body, p++, bfd.address, MstTypeGroups.Brand, false));
            bfd.bodyColsList.Add(Column(SchemesCols.BuyCategoryId, FDataTypes.Lookup, "Buy Category", Body, p++, bfd.address, MstTypeGroups.Category, false));
            bfd.bodyColsList.Add(Column(SchemesCols.GetBarcode, FDataTypes.String, "Get Barcode", Body, p++, bfd.address, 0, false));
            bfd.bodyColsList.Add(Column(SchemesCols.GetProductId, FDataTypes.Lookup, "Get Product", Body, p++, bfd.address, MstTypeGroups.Product, false));
            bfd.bodyColsList.Add(Column(SchemesCols.GetBrandId, FDataTypes.Lookup, "Get Brand", Body, p++, bfd.address, MstTypeGroups.Brand, false));
            bfd.bodyColsList.Add(Column(SchemesCols.GetCategoryId, FDataTypes.Lookup, "Get Category", Body, p++, bfd.address, MstTypeGroups.Category, false));
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Non-lookup columns pass 0 as the master group. Every column gets width 150 and the
        /// Transaction edit category.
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
