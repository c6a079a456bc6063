using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Out barcodes window of a serial-number product row (CYRARELCurrentStockHelper): the product's
    /// barcodes in stock in the row's bin, over CYRARELOutBarcodesAddDesignUC. The user ticks the
    /// barcodes going out with their quantities (the ones picked before come ticked), or types them
    /// in Barcodes; OK takes them when each fits its stock (unless negative stock is allowed) and
    /// together they make the row's quantity. The stock is the bin's current stock, whatever the
    /// voucher's date. The constructor shows the window modally; the caller reads cwin.OKClicked and
    /// the grid it hands back (HandBack).
    /// </summary>
    public class CYRARELOutBarcodesAddUC : LandevelBaseTrans
    {
        private LandevelTransDesigner _dh;
        private FIDevExpHelper _dexph;
        private MSGHelper _msgh;
        public CustomWindow cwin;
        private readonly decimal _qtyInBU;

        public CYRARELOutBarcodesAddUC(CommonMstData binId, CommonMstData product, decimal qtyInBU, List<CommonMstData> pickedBarcodes, LandevelMenuItemData fmData, DateTime date)
        {
            FMData = fmData;
            _qtyInBU = qtyInBU;
            _dh = new LandevelTransDesigner(this);
            _configData = new CYRARELOutBarcodesAddDesignUC(this).GetBOMSearchPanelCols();
            var grid = _dh.GetHeaderDesignProcess(_configData);
            _configData._headerData.AssignKeyValue(FCols.ProductName.ToString(), product);
            _configData._headerData.AssignKeyValue(CYRARELColNames.ProductName.ToString(), product?.Name ?? string.Empty);
            FillBarcodes(binId?.Id ?? 0, product?.Id ?? 0, pickedBarcodes ?? new List<CommonMstData>());
            cwin = new CustomWindow(grid, "OK", "Close", "Out Barcodes", false, true) { Height = 450, Width = 1000 };
            cwin._ButtonOkClickEvent += BtnOk_Click;
            cwin.ShowDialog();
        }

        internal const string StockBarcodesQuery = @"Select fb.BarcodeId as BarcodeId, fc.BId as QStockId, fb.Barcode as BARCODE, fc.Qty as SPAvlQty, f.RSP as BarRate, fb.ExpiryDate as ExpiryDate,
mb.IsSerialNoProduct as IsSerialNoProduct, dbo.MstName(fb.BrandId) as Brand, dbo.MstName(fb.CategoryId) as Category, dbo.MstName(fb.SubCategoryId) as SubCategory,
dbo.MstName(fb.TypeId) as Type, dbo.MstName(fb.ColourId) as FgColour, dbo.MstName(fb.SizeId) as FgSize, dbo.MstName(fb.SubTypeId) as SubType, dbo.MstName(fb.FitId) as FFit,
dbo.MstName(fb.FashionId) as FashionName, dbo.MstName(fb.PatternId) as FPattern, fb.PartNo as PartNo, fb.StyleNo as StyleNo, fb.DesignNo as DesignNo
From dbo.FI_Trans_CYRAREL_CurrentStock fc Join dbo.FBarcodeMst fb on fc.BarcodeId = fb.BarcodeId Join dbo.FBRates f on f.BId = fc.BId
Join dbo.MstBaseUnit mb on fb.ProductId = mb.MstId
Where fb.ProductId = @ProductId And fc.BinId = @BinId And fc.Qty > 0
Order by fb.ExpiryDate, fb.Barcode";

        /// <summary>
        /// One grid row per barcode and batch in stock; a barcode picked before comes ticked with its
        /// quantity.
        /// </summary>
        private void FillBarcodes(long binId, long productId, List<CommonMstData> picked)
        {
            BFD bfd = _fdh.GetBFD(FTabs.TabDetails.ToString(), _configData);
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(new ParameterizedQuery(StockBarcodesQuery) { Parameters = { { "@ProductId", productId }, { "@BinId", binId } } });
            for (int i = 0; dt != null && i < dt.Rows.Count; i++)
            {
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                foreach (DataColumn column in dt.Columns)
                {
                    object value = dt.Rows[i][column];
                    if (value == DBNull.Value)
                    {
                        continue;
                    }
                    if (row._MyDict.ContainsKey(column.ColumnName))
                    {
                        row.AssignKeyValue(column.ColumnName, value);
                    }
                    else
                    {
                        row.AddMemberToDict(column.ColumnName, FDataTypes.Long.ToString(), value);
                    }
                }
                CommonMstData before = picked.FirstOrDefault(x => x.Id == row.GetLongTValue(FCols.BarcodeId.ToString()) && x.ParentId == row.GetLongTValue(FCols.QStockId.ToString()));
                if (before != null)
                {
                    decimal qty;
                    decimal.TryParse(before.TypeName, out qty);
                    row.AssignKeyValue(FCols.Select.ToString(), true);
                    row.AssignKeyValue(FCols.SPLQty.ToString(), qty);
                }
                _dexph.AddItemsToSource(bfd, row);
            }
            CountItems();
        }

        private List<FTransDynamicData> Rows()
        {
            return _dexph.GetBodyDataSource(_fdh.GetBFD(FTabs.TabDetails.ToString(), _configData)).ToList();
        }

        private void CountItems()
        {
            _configData._headerData.AssignKeyValue(CYRARELColNames.NoOfItems.ToString(), Rows().Count(x => x.GetBooleanTValue(FCols.Select.ToString())).ToString());
        }

        /// <summary>
        /// Ticking a barcode fills its quantity, when the header's Qty Fill For First Check is on,
        /// with what the row still needs (at most its stock); unticking clears it.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && rowData != null && columnData.ColumnName == FCols.Select.ToString())
            {
                if (!rowData.GetBooleanTValue(FCols.Select.ToString()))
                {
                    rowData.AssignKeyValue(FCols.SPLQty.ToString(), 0m);
                }
                else if (_configData._headerData.GetBooleanTValue(CYRARELColNames.FillQty.ToString()) && rowData.GetDecimalTValue(FCols.SPLQty.ToString()) == 0)
                {
                    decimal picked = Rows().Where(x => x != rowData).Sum(x => x.GetDecimalTValue(FCols.SPLQty.ToString()));
                    rowData.AssignKeyValue(FCols.SPLQty.ToString(), Math.Max(0, Math.Min(rowData.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()), _qtyInBU - picked)));
                }
                CountItems();
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Barcodes typed or scanned in Barcodes (comma separated) are ticked with one each.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName == CYRARELColNames.HBarcodes.ToString())
            {
                var typed = (_configData._headerData.GetStringTValue(CYRARELColNames.HBarcodes.ToString()) ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
                foreach (var row in Rows().Where(x => typed.Contains(x.GetStringTValue(FCols.BARCODE.ToString())) && !x.GetBooleanTValue(FCols.Select.ToString())))
                {
                    row.AssignKeyValue(FCols.Select.ToString(), true);
                    row.AssignKeyValue(FCols.SPLQty.ToString(), 1m);
                }
                _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), string.Empty);
                CountItems();
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            string error = PickError(Rows(), _qtyInBU, LoginUserOptions.AllowNegativeStock);
            if (error != null)
            {
                _msgh.MessageBox(MessageType.Error, error);
                return;
            }
            HandBack();
            cwin.OKClicked = true;
            cwin.Close();
        }

        /// <summary>
        /// What the caller reads: the grid as B1, each row with IsFilled (ticked), BarcodeNo,
        /// Qty (the quantity going out), OQty (its stock) and Rate.
        /// </summary>
        private void HandBack()
        {
            BFD products = _fdh.GetBFD(FTabs.TabDetails.ToString(), _configData);
            products.address = FTabs.B1.ToString();
            _configData.BfdList.Add(products);
            foreach (FTransDynamicData row in Rows())
            {
                row.AddMemberToDict(FCols.IsFilled.ToString(), FDataTypes.CheckBox.ToString(), row.GetBooleanTValue(FCols.Select.ToString()));
                row.AddMemberToDict(FCols.BarcodeNo.ToString(), FDataTypes.String.ToString(), row.GetStringTValue(FCols.BARCODE.ToString()));
                row.AddMemberToDict(FCols.Qty.ToString(), FDataTypes.Decimal.ToString(), row.GetDecimalTValue(FCols.SPLQty.ToString()));
                row.AddMemberToDict(FCols.OQty.ToString(), FDataTypes.Decimal.ToString(), row.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString()));
                row.AddMemberToDict(FCols.Rate.ToString(), FDataTypes.Decimal.ToString(), row.GetDecimalTValue(FCols.BarRate.ToString()));
            }
        }

        /// <summary>
        /// Why the ticked barcodes can't go out, or null: none ticked, a ticked one without quantity
        /// or (without negative stock) above its stock, or together not the row's quantity.
        /// </summary>
        internal static string PickError(List<FTransDynamicData> rows, decimal qtyInBU, bool allowNegativeStock)
        {
            var picked = rows.Where(x => x.GetBooleanTValue(FCols.Select.ToString())).ToList();
            if (picked.Count == 0)
            {
                return "Please select atleast one barcode.";
            }
            FTransDynamicData bad = picked.FirstOrDefault(x => x.GetDecimalTValue(FCols.SPLQty.ToString()) <= 0
                || (!allowNegativeStock && x.GetDecimalTValue(FCols.SPLQty.ToString()) > x.GetDecimalTValue(CYRARELColNames.SPAvlQty.ToString())));
            if (bad != null)
            {
                return "Qty of barcode '" + bad.GetStringTValue(FCols.BARCODE.ToString()) + "' should be greater than zero and not above its available qty.";
            }
            decimal total = picked.Sum(x => x.GetDecimalTValue(FCols.SPLQty.ToString()));
            if (qtyInBU > 0 && total != qtyInBU)
            {
                return "The selected barcodes' qty (" + total + ") should be the row's qty (" + qtyInBU + ").";
            }
            return null;
        }
    }
}
