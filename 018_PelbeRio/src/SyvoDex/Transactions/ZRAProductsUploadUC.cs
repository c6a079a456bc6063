/*
 * A WPF transaction screen that lists active products of one fixed type that are not yet marked as
 * uploaded. The user can fill or correct each product's unit, country, class and tax values, write
 * them back to the product master tables, and pass each product to an upload helper together with
 * the company TIN and branch. The constructor builds the column configuration and lays out a
 * hidden progress panel above the generated header. It then loads company details into the header
 * data. Header buttons are routed through ButtonProcess to get products, fill defaults, update,
 * upload, remove incomplete rows or refresh. The progressBar and progressText fields are shared by
 * the update and upload loops.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Screen class whose handlers all work on _configData, assigned in the constructor: its
    /// _headerData holds the header inputs and company values, and the body grid's rows are reached
    /// through _dexph with the Body tab key.
    /// </summary>
    public class ZRAProductsUploadUC : LandevelBaseTrans
    {
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        private MSGHelper _msgh;
        /// <summary>
        /// Created in GetPrograssbar during Design. The update and upload loops show, advance and
        /// collapse these two controls, and each access on the dispatcher is guarded against null.
        /// </summary>
        ProgressBar progressBar;
        TextBlock progressText;

        /// <summary>
        /// The order of steps matters: the column definitions must exist before Design builds the
        /// header from them, and the company values are written into header data only after the
        /// layout exists.
        /// </summary>
        public ZRAProductsUploadUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);

            // Replaces the empty feature data with one that carries the screen's system-defined
            // columns; Design reads these columns to generate the header panel.
            _configData = new ZRAProductsUploadDesign(this).GetSystemDefinedColumns(_configData);

            Design();

            // The TIN and branch loaded here are read back as HTIN and BranchId by
            // TransactionValidation and by every upload call.
            GetCompanyData();
        }

        private void GetCompanyData()
        {
            // Only the first returned row is used. If CompanyDetails has no rows, HTIN and
            // BranchId stay unset and TransactionValidation stops any upload.
            string companyDatacmd = $@"select TIN,CENo,CEDivision From dbo.CompanyDetails";
            DataTable companyDt = new GetDataBaseResultHelper().GetDataTableByQuery(companyDatacmd);

            if (companyDt != null && companyDt.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue("HTIN", companyDt.Rows[0]["TIN"]);
                // CENo is stored under the key BranchId, which is the key the upload reads.
                _configData._headerData.AssignKeyValue("BranchId", companyDt.Rows[0]["CENo"]);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }

        private void Design()
        {
            CustomGrid mainGridPanel = new CustomGrid();

            // Row 0 sizes to the progress panel, which has no height while both of its controls
            // are collapsed. Row 1 is the only star row, so it takes all of the remaining height
            // for the header.
            mainGridPanel.RowDefinitions.Add(
                new RowDefinition() { Height = new GridLength(10, GridUnitType.Auto) });
            mainGridPanel.RowDefinitions.Add(
                 new RowDefinition() { Height = new GridLength(90, GridUnitType.Star) });

            CustomGrid HeaderPanel = _dh.GetHeaderDesignProcess(_configData);

            // The header goes into row 1 so that the progress bar and its text appear above it.
            HeaderPanel.SetValue(Grid.RowProperty, 1);
            var progress = GetPrograssbar();
            progress.SetValue(Grid.RowProperty, 0);

            mainGridPanel.Children.Add(progress);
            mainGridPanel.Children.Add(HeaderPanel);

            this.Content = mainGridPanel;
        }

        /// <summary>
        /// Builds a vertical panel with a fixed-size bar and a bold text line. Both start collapsed
        /// and become visible only while the update or upload loop runs.
        /// </summary>
        private StackPanel GetPrograssbar()
        {
            // Add progress bar
            var progressPanal = new StackPanel() { Orientation = Orientation.Vertical };
            progressPanal.SetValue(Grid.RowProperty, 0);

            progressBar = new ProgressBar();
            progressBar.Name = "progressBar";
            progressBar.Height = 20;
            progressBar.VerticalAlignment = VerticalAlignment.Center;
            progressBar.Width = 300;
            progressBar.Visibility = Visibility.Collapsed;

            progressText = new TextBlock();
            progressText.Name = "progressText";
            progressText.HorizontalAlignment = HorizontalAlignment.Center;
            progressText.VerticalAlignment = VerticalAlignment.Center;
            progressText.Foreground = new SolidColorBrush(Colors.Black);
            progressText.FontWeight = FontWeights.Bold;
            progressText.Visibility = Visibility.Collapsed;

            progressPanal.Children.Add(progressBar);
            progressPanal.Children.Add(progressText);

            return progressPanal;
        }

        /// <summary>
        /// Only a menu item whose header equals "Delete" is handled, by passing it to the row
        /// delete process. Any other sender, or a null sender, returns null.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem command = (sender as CustomMenuItem);
                if (command != null && command.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(command, _configData, this, false);
                }
            }
            return null;
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Addresses starting with "H" mark header columns; body combos go straight to the base
            // handler.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FCols.ProductGroupId.ToString())
                {
                    ComboBox? cb = sender as ComboBox;
                    // The list is filled only on the first load, while ItemsSource is still null,
                    // so later loads keep the existing items and do not query again.
                    if (cb != null && cb.ItemsSource == null)
                    {
                        cb.ItemsSource = GetMstGroupsListByTypeId(Convert.ToInt32(MstTypeId.ProductsRegForm));
                    }
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The returned list always starts with an entry Id 1 named "All". After it come the Name
        /// and MstId of each active group row (GroupId 1) of the given type, in the order the query
        /// returns them. GetProductsProcess treats "All" in first place as a request for no group
        /// filter.
        /// </summary>
        public List<CommonMstData> GetMstGroupsListByTypeId(int typeId)
        {
            List<CommonMstData> mstDataList = new();
            mstDataList.Add(new CommonMstData { Id = 1, Name = "All" });
            string Cmd = "select Name,MstId From dbo.Mst where TypeId = " + typeId + " and GroupId =1 and Inactive = 0 ";

            DataTable mstDt = new GetDataBaseResultHelper().GetDataTableByQuery(Cmd.ToString());
            if (mstDt != null && mstDt.Rows.Count > 0)
            {
                for (int i = 0; mstDt.Rows.Count > i; i++)
                {
                    CommonMstData mstdata = new CommonMstData();
                    mstdata.Id = Convert.ToInt64(mstDt.Rows[i]["MstId"]);
                    mstdata.Name = mstDt.Rows[i]["Name"].ToString();
                    mstDataList.Add(mstdata);
                }
            }
            return mstDataList;
        }

        /// <summary>
        /// Returns 0 and skips the base handler, so leaving a field triggers no processing on this
        /// screen.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return 0;
        }

        /// <summary>
        /// Dispatches header buttons by column name; body buttons and unmatched names reach only
        /// the base call. UploadToZRAProcess and UpdateProductsProcess return Tasks that are not
        /// awaited here. Each runs on this thread up to its first await, and then
        /// base.ButtonProcess runs while the loop continues.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == FCols.GetProducts.ToString())
                {
                    GetProductsProcess();
                }
                else if (columnData.ColumnName == FCols.Fill.ToString())
                {
                    FillHeaderValuesProcess();
                }
                else if (columnData.ColumnName == FCols.UploadProducts.ToString())
                {
                    UploadToZRAProcess();
                }
                else if (columnData.ColumnName == FCols.UpdateProducts.ToString())
                {
                    UpdateProductsProcess();
                }
                else if (columnData.ColumnName == FCols.Refresh.ToString())
                {
                    RefreshProcess();
                }
                else if (columnData.ColumnName == FCols.RemoveInvalid.ToString())
                {
                    RemovceInvalidAndExportToExcel();
                }
            }
            return base.ButtonProcess(sender,columnData, rowData);
        }

        private void RefreshProcess()
        {
            RefreshTransaction();
        }

        /// <summary>
        /// Loads the pending products into the body grid. The query takes active rows of the fixed
        /// type with GroupId 0 that have no entry in FI_Trans_ZRA_MstUpload with IsUploaded = 1,
        /// optionally limited to the selected product groups.
        /// </summary>
        private void GetProductsProcess()
        {
            String cmd = string.Empty;
            List<CommonMstData> productGroupsList = _configData._headerData.GetTValue(FCols.ProductGroupId.ToString()) as List<CommonMstData>;
            // The group filter applies only when the multi-select value is a non-empty list whose
            // first entry is not the "All" item (Id 1). A null value, an empty list or "All" in
            // first place falls through to the unfiltered query.
            if (productGroupsList != null && productGroupsList.Count > 0 && productGroupsList[0].Id != 1)
            {
                string productGroups = string.Empty;
                // Joins the selected Ids with commas and adds no comma after the last one; for
                // example, Ids 5, 8 and 12 give "5,8,12" for the IN clause.
                for (int i = 0; productGroupsList.Count > i; i++)
                {
                    if (productGroupsList.Count <= i + 1)
                    {
                        productGroups += productGroupsList[i].Id.ToString();
                    }
                    else
                    {
                        productGroups += productGroupsList[i].Id + ",";
                    }
                }

                // For each product, the tax class, tax rate and rate come from the row with the
                // latest EffectiveFrom. Values that are missing or have no match in the
                // left-joined ZRA table are returned as 0, so RemoveInvalid can flag them later.
                cmd = $@"select a.MstId,a.Description as Code,b.BaseUnitId,ISNULL(b.HSN,0) as HSN,b.ProductClassId,ISNULL(c.PackageUnitId,0) as PackageUnitId,ISNULL(c.CountryId,0) as CountryId,
ISNULL((select TOP(1) TaxClassId From dbo.MstTaxes where MstId = a.MstId order by EffectiveFrom desc),0) as TaxClassId,
ISNULL((select TOP(1) TaxRateId From dbo.MstTaxes where MstId = a.MstId order by EffectiveFrom desc),0) as TaxRateId,
ISNULL((select TOP(1) Rate From dbo.MstRates where MstId = a.MstId order by EffectiveFrom desc),0) as Rate
From dbo.Mst a
join dbo.MstBaseUnit b on a.MstId = b.MstId
left join dbo.FI_Trans_ZRA_ProductMst c on a.MstId = c.MstId
Where a.ParentId in ({productGroups})
and a.MstId not in (select MstId From dbo.FI_Trans_ZRA_MstUpload where IsUploaded = 1)
and a.Inactive = 0 and a.GroupId = 0 and a.TypeId = 1119";
            }
            else
            {
                cmd = $@"select a.MstId,a.Description as Code,b.BaseUnitId,ISNULL(b.HSN,0) as HSN,b.ProductClassId,ISNULL(c.PackageUnitId,0) as PackageUnitId,ISNULL(c.CountryId,0) as CountryId,
ISNULL((select TOP(1) TaxClassId From dbo.MstTaxes where MstId = a.MstId order by EffectiveFrom desc),0) as TaxClassId,
ISNULL((select TOP(1) TaxRateId From dbo.MstTaxes where MstId = a.MstId order by EffectiveFrom desc),0) as TaxRateId,
ISNULL((select TOP(1) Rate From dbo.MstRates where MstId = a.MstId order by EffectiveFrom desc),0) as Rate
From dbo.Mst a
join dbo.MstBaseUnit b on a.MstId = b.MstId
left join dbo.FI_Trans_ZRA_ProductMst c on a.MstId = c.MstId
Where a.MstId not in (select MstId From dbo.FI_Trans_ZRA_MstUpload where IsUploaded = 1)
and a.Inactive = 0 and a.GroupId = 0 and a.TypeId = 1119";
            }

            DataTable productsDt = new GetDataBaseResultHelper().GetDataTableByQuery(cmd);
            // When the query finds nothing, the grid is left as it was and only a warning is
            // shown.
            if (productsDt != null && productsDt.Rows.Count > 0)
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
                // Existing rows are cleared only once new products have been found, so the grid
                // then holds just this query's result.
                if (bodyList != null && bodyList.Count > 0)
                {
                    _dexph.ClearBodyDataSource(bfd, 0);
                }
                for (int i = 0; i < productsDt.Rows.Count; i++)
                {
                    // Each row starts from the default values of the body columns, so columns that
                    // are not assigned below keep their defaults.
                    FTransDynamicData SingleRowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    SingleRowData.AssignKeyValue(FCols.ProductId.ToString(), Convert.ToInt64(productsDt.Rows[i]["MstId"]));
                    SingleRowData.AssignKeyValue(FCols.ProductCode.ToString(), productsDt.Rows[i]["Code"].ToString());
                    SingleRowData.AssignKeyValue(FCols.BaseUnitId.ToString(), Convert.ToInt64(productsDt.Rows[i]["BaseUnitId"]));
                    // The HSN value from MstBaseUnit fills the ClassificationId column, and
                    // UpdadProductsPropertiesProcess writes that column back to HSN.
                    SingleRowData.AssignKeyValue(FCols.ClassificationId.ToString(), Convert.ToInt64(productsDt.Rows[i]["HSN"]));
                    SingleRowData.AssignKeyValue(FCols.ProductClassId.ToString(), Convert.ToInt64(productsDt.Rows[i]["ProductClassId"]));
                    SingleRowData.AssignKeyValue(FCols.PackageUnitId.ToString(), Convert.ToInt64(productsDt.Rows[i]["PackageUnitId"]));
                    SingleRowData.AssignKeyValue(FCols.CountryId.ToString(), Convert.ToInt64(productsDt.Rows[i]["CountryId"]));
                    SingleRowData.AssignKeyValue(FCols.TaxClassId.ToString(), Convert.ToInt64(productsDt.Rows[i]["TaxClassId"]));
                    SingleRowData.AssignKeyValue(FCols.TaxRateId.ToString(), Convert.ToInt64(productsDt.Rows[i]["TaxRateId"]));
                    SingleRowData.AssignKeyValue(FCols.DefaultRate.ToString(), Convert.ToDecimal(productsDt.Rows[i]["Rate"]));
                    // Every loaded row is marked "No", which matches the query's exclusion of
                    // products already flagged as uploaded.
                    SingleRowData.AssignKeyValue(FCols.IsUploaded.ToString(), "No");
                    _dexph.AddItemsToSource(bfd, SingleRowData);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "There is no pending products.");
            }
        }

        /// <summary>
        /// Copies the header defaults into every body row, hidden rows included, because it uses
        /// the full body source. The four required values are copied unconditionally after
        /// FillValidation. Classification, tax class and tax rate are copied only when their header
        /// Id is above 0, so rows keep their own values for any of these left empty in the header.
        /// </summary>
        private void FillHeaderValuesProcess()
        {
            if (FillValidation())
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
                if (bodyList != null && bodyList.Count > 0)
                {
                    for (int i = 0; i < bodyList.Count(); i++)
                    {
                        bodyList[i].AssignKeyValue(FCols.BaseUnitId.ToString(), _configData._headerData.GetCMDTValue(FCols.HBaseUnitId.ToString()));
                        bodyList[i].AssignKeyValue(FCols.PackageUnitId.ToString(), _configData._headerData.GetCMDTValue(FCols.HPackageUnitId.ToString()));
                        bodyList[i].AssignKeyValue(FCols.CountryId.ToString(), _configData._headerData.GetCMDTValue(FCols.HCountryId.ToString()));
                        bodyList[i].AssignKeyValue(FCols.ProductClassId.ToString(), _configData._headerData.GetCMDTValue(FCols.HProductClassId.ToString()));
                        
                        // The header value is read once for the check and again to assign it; an
                        // Id of 0 means nothing was chosen.
                        if(_configData._headerData.GetCMDTValue(FCols.HClassificationId.ToString()).Id > 0)
                        {
                            bodyList[i].AssignKeyValue(FCols.ClassificationId.ToString(), _configData._headerData.GetCMDTValue(FCols.HClassificationId.ToString()));
                        }

                        if (_configData._headerData.GetCMDTValue(FCols.HTaxClassId.ToString()).Id > 0)
                        {
                            bodyList[i].AssignKeyValue(FCols.TaxClassId.ToString(), _configData._headerData.GetCMDTValue(FCols.HTaxClassId.ToString()));
                        }

                        if (_configData._headerData.GetCMDTValue(FCols.HTaxRateId.ToString()).Id > 0)
                        {
                            bodyList[i].AssignKeyValue(FCols.TaxRateId.ToString(), _configData._headerData.GetCMDTValue(FCols.HTaxRateId.ToString()));
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Body should not be empty.");
                }
            }
        }

        /// <summary>
        /// Checks the fields in a fixed order: base unit, package unit, country, product class. It
        /// stops at the first one with Id 0, shows only that field's warning and returns false.
        /// With base unit and country both missing, the user sees only "BaseUnit required.".
        /// </summary>
        private bool FillValidation()
        {
            if (_configData._headerData.GetCMDTValue(FCols.HBaseUnitId.ToString()).Id > 0)
            {
                if (_configData._headerData.GetCMDTValue(FCols.HPackageUnitId.ToString()).Id > 0)
                {
                    if (_configData._headerData.GetCMDTValue(FCols.HCountryId.ToString()).Id > 0)
                    {
                        if (_configData._headerData.GetCMDTValue(FCols.HProductClassId.ToString()).Id > 0)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Warning, "Product Class required.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Warning, "Country required.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Package UnitId required.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "BaseUnit required.");
            }
            return false;
        }

        /// <summary>
        /// Writes one grid row back to the product tables by executing a single SQL batch built
        /// from the row's Ids.
        /// </summary>
        private void UpdadProductsPropertiesProcess(FTransDynamicData rowData)
        {
            StringBuilder cmd = new StringBuilder();
            // The batch inserts or updates the MstBaseUnit row (base unit, HSN from
            // ClassificationId, product class) and the FI_Trans_ZRA_ProductMst row (package unit,
            // country). For taxes, a row that already has the same class and rate is reused. If
            // not, a row with the same class and today's EffectiveFrom gets the new rate.
            // Otherwise a new row is inserted with RNo set to the product's highest RNo plus 1, or
            // 1 when it has none; a product whose highest RNo is 4 gets 5.
            string PropertiesCmd = $@"IF Exists (Select MstId From dbo.MstBaseUnit where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id})
Begin
Update dbo.MstBaseUnit set BaseUnitId = {rowData.GetCMDTValue(FCols.BaseUnitId.ToString()).Id},HSN = {rowData.GetCMDTValue(FCols.ClassificationId.ToString()).Id},
ProductClassId = {rowData.GetCMDTValue(FCols.ProductClassId.ToString()).Id} where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}
end
else
begin
Insert Into dbo.MstBaseUnit(MstId,BaseUnitId,HSN,ProductClassId) Values ({rowData.GetCMDTValue(FCols.ProductId.ToString()).Id},
{rowData.GetCMDTValue(FCols.BaseUnitId.ToString()).Id},{rowData.GetCMDTValue(FCols.ClassificationId.ToString()).Id},{rowData.GetCMDTValue(FCols.ProductClassId.ToString()).Id})
end

IF Exists (Select MstId From dbo.FI_Trans_ZRA_ProductMst where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id})
Begin
Update dbo.FI_Trans_ZRA_ProductMst set PackageUnitId = {rowData.GetCMDTValue(FCols.PackageUnitId.ToString()).Id},
CountryId = {rowData.GetCMDTValue(FCols.CountryId.ToString()).Id} where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}
end
else
begin
Insert Into dbo.FI_Trans_ZRA_ProductMst(MstId,PackageUnitId,CountryId) Values ({rowData.GetCMDTValue(FCols.ProductId.ToString()).Id},
{rowData.GetCMDTValue(FCols.PackageUnitId.ToString()).Id}, {rowData.GetCMDTValue(FCols.CountryId.ToString()).Id})
end

IF Exists (select MstId From dbo.MstTaxes where MstId  = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id} 
and TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id} and TaxRateId = {rowData.GetCMDTValue(FCols.TaxRateId.ToString()).Id})
Begin
Update dbo.MstTaxes set TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id}, TaxRateId = {rowData.GetCMDTValue(FCols.TaxRateId.ToString()).Id} 
where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}  and TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id} 
and TaxRateId = {rowData.GetCMDTValue(FCols.TaxRateId.ToString()).Id} 
End
Else
Begin
if Exists(select MstId From dbo.MstTaxes where MstId  = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id} 
and TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id} and EffectiveFrom = CAST(GETDATE() AS DATE)) 
Begin
Update dbo.MstTaxes set TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id}, TaxRateId = {rowData.GetCMDTValue(FCols.TaxRateId.ToString()).Id} 
where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}  and TaxClassId = {rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id} 
and EffectiveFrom = CAST(GETDATE() AS DATE)
End
Else 
Begin
Insert Into dbo.MstTaxes(RNo,MstId,EffectiveFrom,TaxClassId,TaxRateId) Values
((select ISNULL(Max(RNo)+1,1) from dbo.MstTaxes where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}),
{rowData.GetCMDTValue(FCols.ProductId.ToString()).Id},GETDATE(),{rowData.GetCMDTValue(FCols.TaxClassId.ToString()).Id},{rowData.GetCMDTValue(FCols.TaxRateId.ToString()).Id})
End
End

Update dbo.MstRates set UnitId = {rowData.GetCMDTValue(FCols.BaseUnitId.ToString()).Id} where MstId = {rowData.GetCMDTValue(FCols.ProductId.ToString()).Id}";

            // The last statement of the batch sets UnitId on every MstRates row of the product to
            // the row's base unit.
            cmd.AppendLine(PropertiesCmd);
            new GetDataBaseResultHelper().ExecuteQueryFromDB(cmd.ToString());
        }

        /// <summary>
        /// Saves the properties of every visible body row after BodyValidation passes and the user
        /// confirms. Progress is shown in the shared bar, and one result message appears at the
        /// end.
        /// </summary>
        private async Task UpdateProductsProcess()
        {
            if (new LandevelTransValidationHelper().BodyValidation(_configData))
            {
                BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                // Only visible rows are processed, so rows hidden in the grid are not written.
                ObservableCollection<FTransDynamicData> bodyList = _dexph.GetVisableBodyDataSource(bfd);
                if (bodyList != null && bodyList.Count > 0)
                {
                    if (new MSGHelper().MessageBox(MessageType.Information, "Are you sure, want to update products properties?", "Yes", "No"))
                    {
                        // The count is taken once before the loop and used both as the loop bound
                        // and as the divisor for progress.
                        int bodySourceCount = bodyList.Count;
                        double progressValue = 0;
                        string errorMessage = null;
                        try
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                if (progressBar != null && progressText != null)
                                {
                                    progressBar.Visibility = Visibility.Visible;
                                    progressText.Visibility = Visibility.Visible;
                                    progressBar.Value = 0;
                                    progressText.Text = "Updating... Please Wait...";
                                }
                            });

                            // The loop runs on a pool thread, but each row's database write is
                            // sent to the UI dispatcher and awaited, so the rows are saved one at
                            // a time and in grid order.
                            await Task.Run(async () =>
                            {
                                for (int i = 0; i < bodySourceCount; i++)
                                {
                                    await Dispatcher.Invoke(async () =>
                                    {
                                        UpdadProductsPropertiesProcess(bodyList[i]);
                                    });
                                    // Progress is the share of finished rows; with 3 rows it
                                    // becomes 33.33, 66.67 and then 100 after the last row.
                                    progressValue = ((double)(i + 1) / bodySourceCount) * 100;
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        if (progressBar != null && progressText != null)
                                        {
                                            progressBar.Value = progressValue;
                                            progressText.Text = $"Products Properties Updating Count: {i + 1}/{bodySourceCount}  ";
                                        }
                                    });
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            // An exception from any row ends the loop, so later rows are not
                            // saved; rows already written stay written.
                            errorMessage = "Error occurred: " + ex.Message;
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                progressText.Text = errorMessage;
                            });
                        }
                        finally
                        {
                            // The result message is shown in finally: the error text after an
                            // exception, otherwise the success message.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                progressBar.Visibility = Visibility.Collapsed;
                                progressText.Visibility = Visibility.Collapsed;
                                if (errorMessage != null)
                                    _msgh.MessageBox(MessageType.Warning, errorMessage);
                                else
                                    _msgh.MessageBox(MessageType.Information, "Products Properties Updated Sucessfully.");
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends every visible body row to the upload helper. It runs only when the company TIN and
        /// branch are present, the body passes BodyValidation and the user confirms that properties
        /// were updated first.
        /// </summary>
        private async Task UploadToZRAProcess()
        {
            // Company values are checked before the body, so a missing TIN or branch is reported
            // even when the body is empty.
            if (TransactionValidation())
            {
                if (new LandevelTransValidationHelper().BodyValidation(_configData))
                {
                    BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
                    ObservableCollection<FTransDynamicData> bodyList = _dexph.GetVisableBodyDataSource(bfd);
                    if (bodyList != null && bodyList.Count > 0)
                    {
                        // The confirmation asks the user to run Update first, because the upload
                        // takes each row's values from the grid and not from the tables.
                        if (new MSGHelper().MessageBox(MessageType.Information, "Please verify product properties are updated. \nIf updated click on yes for upload in smart invoice " +
                            "\nelse first update products then upload in smart invoice.", "Yes", "No"))
                        {
                            List<ZRAPendingProdList> _msgDataList = new List<ZRAPendingProdList>();
                            string errorMessage = null;
                            int bodySourceCount = bodyList.Count;
                            double progressValue = 0;
                            try
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    if (progressBar != null && progressText != null)
                                    {
                                        progressBar.Visibility = Visibility.Visible;
                                        progressText.Visibility = Visibility.Visible;
                                        progressBar.Value = 0;
                                        progressText.Text = "Uploading... Please Wait...";
                                    }
                                });

                                await Task.Run(async () =>
                                {
                                    for (int i = 0; i < bodySourceCount; i++)
                                    {
                                        await Dispatcher.Invoke(async () =>
                                        {
                                            // Each row is uploaded with the TIN and branch from
                                            // header data, and the call is awaited on the
                                            // dispatcher before progress moves on, so only one
                                            // upload is in flight at a time.
                                            ZRAPendingProdList _msgData = await new ZRAProductsBulkUploadHelper().UploadProductsBulkProcess(bodyList[i], 
                                            _configData._headerData.GetStringTValue("HTIN"), _configData._headerData.GetStringTValue("BranchId"));
                                            // A result is kept only when it is non-null and
                                            // carries a ProductId; rows that return null, or an
                                            // empty ProductId, add nothing to the list.
                                            if (_msgData != null && !string.IsNullOrEmpty(_msgData.ProductId))
                                            {
                                                _msgDataList.Add(_msgData);
                                            }
                                        });
                                        progressValue = ((double)(i + 1) / bodySourceCount) * 100;
                                        Application.Current.Dispatcher.Invoke(() =>
                                        {
                                            if (progressBar != null && progressText != null)
                                            {
                                                progressBar.Value = progressValue;
                                                progressText.Text = $"Uploading count: {i + 1}/{bodySourceCount}  ";
                                            }
                                        });
                                    }
                                });
                            }
                            catch (Exception ex)
                            {
                                errorMessage = "Error occurred: " + ex.Message;
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    progressText.Text = errorMessage;
                                });
                            }
                            finally
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    progressBar.Visibility = Visibility.Collapsed;
                                    progressText.Visibility = Visibility.Collapsed;

                                    // When any results were collected, they are shown in the
                                    // helper's window in place of the success message. The success
                                    // message appears only when nothing was collected and no
                                    // exception occurred.
                                    if (_msgDataList != null && _msgDataList.Count > 0)
                                    {
                                        new ZRAProductsBulkUploadHelper().NegativeBalancesListWindow(_msgDataList);
                                    }
                                    else if (errorMessage == null)
                                    {
                                        _msgh.MessageBox(MessageType.Information, "Products Uploaded Sucessfully.");
                                    }
                                    // The error text is shown after the results window, so a
                                    // partial run can show both.
                                    if (errorMessage != null)
                                    {
                                        _msgh.MessageBox(MessageType.Warning, errorMessage);
                                    }
                                    // The screen is refreshed after every upload attempt, whether
                                    // it succeeded, failed or returned results.
                                    RefreshTransaction();
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks HTIN and then BranchId, the values GetCompanyData copied from CompanyDetails.
        /// Only the first missing one is reported, and the method returns true only when both are
        /// non-empty.
        /// </summary>
        private bool TransactionValidation()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue("HTIN")))
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue("BranchId")))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Company branchId required.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Company TIN required.");
            }
            return false;
        }

        /// <summary>
        /// Works on the full body source, hidden rows included. The incomplete rows are passed to
        /// the export helper first and then removed from the grid, so the export still has them.
        /// </summary>
        private void RemovceInvalidAndExportToExcel()
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd);
            if (bodyList != null && bodyList.Count > 0)
            {
                // A row is invalid if any of ProductId, BaseUnitId, PackageUnitId, CountryId,
                // ProductClassId, ClassificationId, TaxClassId or TaxRateId has Id 0, or if
                // DefaultRate is 0. A row with every Id set but TaxRateId 0 is removed.
                List<FTransDynamicData> invalidDataList = bodyList.Where(x => 
                x.GetCMDTValue(FCols.ProductId.ToString()).Id == 0 || x.GetCMDTValue(FCols.BaseUnitId.ToString()).Id == 0 ||
                x.GetCMDTValue(FCols.PackageUnitId.ToString()).Id == 0 || x.GetCMDTValue(FCols.CountryId.ToString()).Id == 0 ||
                x.GetCMDTValue(FCols.ProductClassId.ToString()).Id == 0 || x.GetCMDTValue(FCols.ClassificationId.ToString()).Id == 0 || x.GetCMDTValue(FCols.TaxClassId.ToString()).Id == 0 ||
                x.GetCMDTValue(FCols.TaxRateId.ToString()).Id == 0 || x.GetDecimalTValue(FCols.DefaultRate.ToString()) == 0).ToList();

                if (invalidDataList != null && invalidDataList.Count > 0)
                {
                    // The columns and the data share the key "Products", which ties the column
                    // list to its rows in the export.
                    Dictionary<string, List<LandevelReportColumnsData>> reportColumnsData = new Dictionary<string, List<LandevelReportColumnsData>>()
                    { { "Products", AssignTransColumnsToReportColumn(bfd) } };

                    List<Dictionary<string, object>> dataList = ConvertBodySourceToDictionary(invalidDataList, bfd);
                    Dictionary<string, List<Dictionary<string, object>>> reportData = new Dictionary<string, List<Dictionary<string, object>>>()
                    { { "Products", dataList } };

                    // The export is named by the menu item and gets an empty parameter dictionary.
                    new DynamicExportHelper(FMData.MenuItemId, FMData.MenuItemName).
                        ExportDataProcessForCommon(new Dictionary<string, object>(), reportColumnsData, reportData);

                    // Rows are removed one by one from the bound collection, which drops them from
                    // the grid.
                    foreach (FTransDynamicData singleData in invalidDataList)
                    {
                        bodyList.Remove(singleData);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Invalid data not found. All data is correct.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Body should not be empty.");
            }
        }

        /// <summary>
        /// Turns each grid row into a dictionary keyed by body column name, with each value
        /// converted by its data type for the export. A column whose value lookup returns null is
        /// left out of that row's dictionary. Column names must be unique, because Add throws on a
        /// repeated key.
        /// </summary>
        private List<Dictionary<string, object>> ConvertBodySourceToDictionary(List<FTransDynamicData> bodySource, BFD bfd)
        {
            List<Dictionary<string, object>> dataList = new List<Dictionary<string, object>>();

            for (int bodyRowsCount = 0; bodyRowsCount < bodySource.Count; bodyRowsCount++)
            {
                Dictionary<string, object> singleRowData = new Dictionary<string, object>();
                for (int i = 0; i < bfd.bodyColsList.Count; i++)
                {
                    FTransValuesData? data = bodySource[bodyRowsCount].GetValue(bfd.bodyColsList[i].ColumnName);
                    if (data != null)
                    {
                        // The data type is first mapped to a type name, and the switch picks the
                        // conversion from that name.
                        switch (FDataTypeNames.Meant(data.DataType))
                        {
                            case "LookUpCombo":
                            case "Combo":
                            case "CustomCombo":
                            case "ComboString":
                            case "VoucherString":
                            case "ImportString":
                                // Combo-style values export their display Name. A null value
                                // exports as an empty string, but a non-null value that is not a
                                // CommonMstData adds no key.
                                if (data.TValue != null)
                                {
                                    CommonMstData? comData = data.TValue as CommonMstData;
                                    if (comData != null)
                                        singleRowData.Add(bfd.bodyColsList[i].ColumnName, comData.Name);
                                }
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, "");
                                break;

                            // Numeric types export their converted value, or 0 when the value is
                            // null.
                            case "Decimal":
                            case "Amount":
                            case "Rate":
                            case "Qty":
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, new GetValuesOfDict().GetDecimalResultOfMember(data.TValue));
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, 0);
                                break;

                            case "Int":
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, new GetValuesOfDict().GetIntResultOfMember(data.TValue));
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, 0);
                                break;

                            case "Long":
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, new GetValuesOfDict().GetLongValue(data.TValue));
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, 0);
                                break;

                            // Dates are converted by the date helper, and a null date exports as
                            // the current date and time.
                            case "Date":
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, new GetValuesOfDict().GetDateyyyyMMddOfMember(data.TValue));
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, DateTime.Now);
                                break;

                            // Check boxes export as 1 for true and 0 for false or null.
                            case "CheckBox":
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, Convert.ToInt32(new GetValuesOfDict().GetBooleanResultOfMember(data.TValue)));
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, 0);
                                break;

                            // Any other type exports its text form, or an empty string when null.
                            default:
                                if (data.TValue != null)
                                    singleRowData.Add(bfd.bodyColsList[i].ColumnName, data.TValue.ToString());
                                else singleRowData.Add(bfd.bodyColsList[i].ColumnName, string.Empty);
                                break;
                        }
                    }
                }
                dataList.Add(singleRowData);
            }
            return dataList;
        }

        /// <summary>
        /// Builds one report column for each body column, copying its name, data type and caption,
        /// with a fixed width of 150.
        /// </summary>
        private List<LandevelReportColumnsData> AssignTransColumnsToReportColumn(BFD bfd)
        {
            List<LandevelReportColumnsData> singleColData = new List<LandevelReportColumnsData>();
            for (int i = 0; i < bfd.bodyColsList.Count(); i++)
            {
                // Position is the list count before the add, so the columns are numbered 0, 1, 2
                // and so on, in body column order.
                singleColData.Add(new LandevelReportColumnsData()
                {
                    ColumnName = bfd.bodyColsList[i].ColumnName,
                    DataType = bfd.bodyColsList[i].DataType,
                    Caption = bfd.bodyColsList[i].Caption,
                    Position = singleColData.Count,
                    Width = 150
                });
            }
            return singleColData;
        }
    }
}
