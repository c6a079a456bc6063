/*
 * Runs a barcode-printing screen: the user picks a product in the header, its unit, barcode and
 * price-list rate are filled in, it is added as a body row with a quantity, and then all body rows
 * are printed. The constructor loads the layout from AccStaticBarcodePrintingDesign and renders it
 * through LandevelTransDesigner. LostKeyboardFocus reacts to header fields losing focus, and
 * ButtonProcess handles the header buttons for adding, printing and clearing. Product details come
 * from the Mst tables through inline SQL and are written into header or body dictionaries by
 * column name, so the query aliases must match those column names.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using BribeVo.BarcodePrinting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Screen class built on LandevelBaseTrans; _configData and _fdh, used throughout, come from
    /// that base.
    /// </summary>
    public class AccStaticBarcodePrintingUC:LandevelBaseTrans
    {
        public LandevelTransProcess _oth;
        /// <summary>
        /// Builds the header layout and handles row validation and new-row creation for the grid.
        /// </summary>
        LandevelTransDesigner _dh;
        LandevelTransHelper _fth;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;


        MSGHelper _msgh;

        public CustomGrid mainGridPanel;


        /// <summary>
        /// The designer needs this instance, and _configData must hold the barcode design before
        /// Design runs, because Design renders from it.
        /// </summary>
        public AccStaticBarcodePrintingUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();

            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new AccStaticBarcodePrintingDesign().GetSystemDefinedColumns(1);
            Design();
        }

        void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            Content = mainGridPanel;
        }
        /// <summary>
        /// Row validation is passed straight to the designer's standard check.
        /// </summary>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        /// <summary>
        /// Only header fields, whose Address starts with "H", trigger lookups. Leaving Product
        /// fills unit and barcode, and leaving PriceListId assigns the rate. Every path returns the
        /// base result.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "Product":
                        StaticBarcodeProductFillProcess();
                        break;
                    case "PriceListId":
                        _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                        AssignStaticBarcodeValues(rowData, _configData._headerData, true, false, true);
                        break;
                    default:
                        break;
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Only sets the rate, passing the Product and Rate column names to AssignProductRates.
        /// </summary>
        void AssignStaticBarcodeValues(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            AssignProductRates(rowData, headerData, FCols.Product.ToString(), FCols.Rate.ToString());
        }
        /// <summary>
        /// Does nothing unless both the product id and the header price-list id are above zero. An
        /// empty result from GetProductRates sets Rate to 0m. A result without a usable SalesValue
        /// leaves Rate unchanged. For example, {SalesValue: 45.5} assigns the text "45.5" to Rate.
        /// </summary>
        void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string rateName)
        {
            long _productid = rowData.GetCMDTValue(productName).Id;

            long _pricelist = headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id;

            if (_productid > 0 && _pricelist > 0)
            {
                Dictionary<string, object> dict = _fth.GetProductRates(rowData, headerData, _productid, _pricelist);

                if (dict.Count > 0)
                {
                    string _salesValue = string.Empty;
                    if (dict.ContainsKey(FCols.SalesValue.ToString()))
                    {
                        _salesValue = dict[FCols.SalesValue.ToString()].ToString();
                    }
                    if (!string.IsNullOrEmpty(_salesValue))
                    {
                        rowData.AssignKeyValue(rateName, _salesValue);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(rateName, 0m);
                }
            }
        }

        /// <summary>
        /// Looks up the header product in Mst joined with MstBaseUnit and copies every column of
        /// the first row into the header under its alias, namely Id, Unit and HBarcodes. When no
        /// row is found, the header is left as it was.
        /// </summary>
        private void StaticBarcodeProductFillProcess()
        {
            string _query = @"select p.MstId as Id,
bu.BaseUnitId as Unit,
p.Code as HBarcodes
from dbo.Mst p 
join dbo.MstBaseUnit bu on bu.MstId =p.MstId
where p.MstId = " + _configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id.ToString() + " ";

            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(_query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string _columnName = dt.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(_columnName, dt.Rows[0][_columnName]);
                }
            }
        }

        /// <summary>
        /// Selects products whose base unit's IsSerialNoProduct equals the NotApplicable master id,
        /// and maps each row's Id and HProduct into a CommonMstData.
        /// </summary>
        private void StaticBarcodeProductsList()
        {
            string _query = @"select p.MstId as Id, dbo.MstName(p.MstId) as HProduct
from dbo.Mst p 
join dbo.MstBaseUnit bu on bu.MstId =p.MstId
where bu.IsSerialNoProduct =" + Convert.ToInt64(MstIdsEnum.NotApplicable).ToString() + "";
            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(_query);

            if (dt != null && dt.Rows.Count > 0)
            {
                List<CommonMstData> items = new List<CommonMstData>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData comData = new CommonMstData();
                    comData.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    comData.Name = dt.Rows[i]["HProduct"].ToString();
                    items.Add(comData);
                }
            }
        }

        /// <summary>
        /// Always returns 0. Add runs only when rowData is present; it adds the body row, then
        /// clears the item-address header fields and moves focus back to the product. Clear calls
        /// RefreshTransaction without printing.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                switch (columnData.ColumnName)
                {
                    case "Add":

                        if (rowData != null)
                        {
                            AddButtonClickProcess(rowData);
                            ClearProductsFieldsInHeader(_configData);
                        }
                        break;
                    case "BCPrint":
                        BCPrintProcess();
                        break;
                    case "Clear":
                        RefreshTransaction();
                        break;
                    default:
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends the header data and the body grid's data source to the print helper, with null as
        /// the middle argument, and then refreshes the transaction.
        /// </summary>
        private void BCPrintProcess()
        {
            BFD reqBfd = _fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            BarcodePrintHelper bch = new BarcodePrintHelper();

            bch.BarcodeFileGenerationAndPrintProcessForTransactions(_configData._headerData, null, _dexph.GetBodyDataSource(reqBfd));
            RefreshTransaction();
        }

        /// <summary>
        /// Starts from the default body dictionary for the body tab. Fields are copied and the row
        /// is added to the grid source only when validation passes. If validation fails, the
        /// returned object still holds only the defaults.
        /// </summary>
        FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData)
        {
            BFD reqBfd = _fdh.GetBFD(FTabs.Body.ToString(), this._configData);

            FTransDynamicData bodyData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(reqBfd)));
            if (ValidationForAddProducts(rowData))
            {
                bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
                bodyData.AddMemberToDict(FCols.Unit.ToString(), FDataTypes.Combobox.ToString(), rowData.GetCMDTValue(FCols.Unit.ToString()));
                // Header quantity and rate become body Qty and Rate; the printer reads the
                // body names.
                bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.HQty.ToString()));
                bodyData.AssignKeyValue(FCols.Rate.ToString(), rowData.GetDecimalTValue(FCols.Rate.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.Barcodes.ToString(), rowData.GetStringTValue(AccERPColNames.HBarcodes.ToString()));
                bodyData.AssignKeyValue(AccERPColNames.BNarration.ToString(), rowData.GetStringTValue(AccERPColNames.HNarration.ToString()));
                SetProductAttributes(rowData, bodyData);

                _dexph.AddItemsToSource(reqBfd, bodyData);
            }
            return bodyData;
        }

        /// <summary>
        /// Skipped when no product is selected. Otherwise it reads the product's attribute names
        /// from MstAttributes through dbo.MstName and writes brand, category, sub-category, type
        /// and variant into the body row.
        /// </summary>
        void SetProductAttributes(FTransDynamicData rowData, FTransDynamicData bodyData)
        {
            _fdh.GetBFD(FTabs.Body.ToString(), this._configData);
            long _productId = rowData.GetCMDTValue(FCols.Product.ToString()).Id;
            if (_productId > 0)
            {
                string _sql = @"select dbo.MstName(BrandId) as BrandId ,dbo.MstName(CategoryId) as CategoryId,
dbo.MstName(SubCategoryId) as SubCategoryId,
dbo.MstName(TypeId) as TypeId,dbo.MstName(SubTypeId) as SubTypeId,dbo.MstName(StyleId) as StyleId,dbo.MstName(VariantId) as ProductVariant
from dbo.MstAttributes where MstId = " + _productId.ToString();
                DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(_sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bodyData.AssignKeyValue(FCols.Brand.ToString(), dt.Rows[i]["BrandId"]);
                        bodyData.AssignKeyValue(FCols.Category.ToString(), dt.Rows[0]["CategoryId"]);
                        bodyData.AssignKeyValue(FCols.SubCategory.ToString(), dt.Rows[0]["SubCategoryId"]);
                        bodyData.AssignKeyValue(FCols.Type.ToString(), dt.Rows[i]["TypeId"]);
                        bodyData.AssignKeyValue(FCols.Variant.ToString(), dt.Rows[0]["ProductVariant"]);
                    }
                }

            }
        }

        /// <summary>
        /// The product is checked first, so an empty product with a quantity of 0 shows only the
        /// product message. HQty must be at least 1, so 0.5 is rejected.
        /// </summary>
        bool ValidationForAddProducts(FTransDynamicData rowData)
        {
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                if (rowData.GetDecimalTValue(FCols.HQty.ToString()) >= 1)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Qty should not be less than One.");
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Product Should not be empty.");
                return false;
            }
        }

        /// <summary>
        /// Clears the header fields whose address is the Item tab, then moves focus back to the
        /// product or alias field so the next entry can start.
        /// </summary>
        void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.Item.ToString());
            new AccERPTransHelper().ProductOrAliasFocus(configData);
        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
    }
}
