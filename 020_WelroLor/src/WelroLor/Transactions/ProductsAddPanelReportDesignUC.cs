/*
 * Describes a report used by a product add panel. Rows come from the procedure named in SPName,
 * which matches products to barcodes. The result pairs a short list of hidden option columns with
 * a long list of grid columns. Each column's Position is the list count at the moment it is added,
 * so the positions are always contiguous. When a feature flag in LoginUserFeatures leaves a column
 * out, every later column moves down one index. Only the Select option column and Qty set ReadOnly
 * to false.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// A struct that keeps no state apart from the menu item id, which ReportDesign writes before
    /// it builds the result.
    /// </summary>
    public struct ProductsAddPanelReportDesignUC
    {
        int _menuItemId;
        /// <summary>
        /// Builds both column lists fresh on each call, so feature flag changes since the last call
        /// are reflected. It also sets UseSP and HideGroupPanel to 1 and fixes SPName to the given
        /// procedure.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            // Create report design data
            FusilUserReportData _fUserReportData = new FusilUserReportData
            {
                reportOptionsList = this.GetReportOptionsList(),
                reportColumnsList = this.GetReportColumnsList(),
                UseSP = 1,
                HideGroupPanel = 1,
                SPName = "FSP_CYRARELBarcodeScanByProductId"
            };

            return _fUserReportData;
        }


        /// <summary>
        /// Every option column here is hidden, and their positions run from 0 to 4. BinId and
        /// HBinId share the caption "BinId", and so do HProductId and the other pairs, so only
        /// ColumnName tells them apart.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> _returnList = new List<FusilReportColumnsData>();

            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.BinId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "BinId", Position = _returnList.Count, Width = 120, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = CYRARELColNames.HBinId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "BinId", Position = _returnList.Count, Width = 120, IsHidden = true });

            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.HProductId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "HProduct", Position = _returnList.Count, Width = 120, IsHidden = true });
            
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.TransDate.ToString(), DataType = FusilDataTypes.DateData.ToString(), Caption = "Date", Position = _returnList.Count, Width = 120, IsHidden = true });
            // "AllowNegativeStock" is a literal string rather than an FCols value. A rename
            // elsewhere will not update it.
            _returnList.Add(new FusilReportColumnsData { ColumnName = "AllowNegativeStock", DataType = FusilDataTypes.IntegerData.ToString(), Caption = "AllowNegativeStock", Position = _returnList.Count, Width = 120, IsHidden = true });
            return _returnList;
        }
        /// <summary>
        /// Columns mostly come in pairs: a name column followed by its hidden id column, which
        /// shares the caption. The visible columns are Select, Product, Barcodes, SP Avl Qty, Qty,
        /// PCost, MRP, RSP, Vendor and CreatedDate, along with any feature-gated rate columns.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {

            List<FusilReportColumnsData> _returnList = new List<FusilReportColumnsData>();

            // The Select option column is always at position 0. ProductName is 1, ProductId is 2,
            // BarCode is 3, SPAvlQty is 4 and the editable Qty is 5.
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.Used.ToString(), DataType = FusilDataTypes.OptionData.ToString(), Caption = "Select", ReadOnly = false, Position = _returnList.Count, Width = 100 });

            _returnList.Add(new FusilReportColumnsData { ColumnName = "ProductName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Product", Position = _returnList.Count, Width = 200 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.ProductId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Product", Position = _returnList.Count, Width = 120, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.BarCode.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Barcodes", Position = _returnList.Count, Width = 150 });
            
            _returnList.Add(new FusilReportColumnsData { ColumnName = "SPAvlQty", DataType = FusilDataTypes.DecimalData.ToString(), Caption = "SP Avl Qty", Position = _returnList.Count, Width = 80 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "Qty", DataType = FusilDataTypes.DecimalData.ToString(), Caption = "Qty",ReadOnly = false, Position = _returnList.Count, Width = 60 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "BrandName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Brand", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.BrandId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Brand", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "CategoryName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Category", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.CategoryId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Category", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "SubCategoryName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Sub Category", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.SubCategoryId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Sub Category", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "TypeName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Type", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.TypeId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Type", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "ColourName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Colour", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.ColourId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Colour", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "SizeName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Size", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.SizeId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Size", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "SubTypeName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Sub Type", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.SubTypeId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Sub Type", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "FitName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Fit", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.FitId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Fit", Position = _returnList.Count, Width = 100, IsHidden = true });

            _returnList.Add(new FusilReportColumnsData { ColumnName = "FashionName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Fashion", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.FashionId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Fashion", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "PatternName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Pattern", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.PatternId.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "Pattern", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.PartNo.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "PartNo", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.DesignNo.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "DesignNo", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.StyleNo.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "StyleNo", Position = _returnList.Count, Width = 100 ,IsHidden = true});


            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.HSNNo.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "HSN", Position = _returnList.Count, Width = 100 ,IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.IsSerialNoProduct.ToString(), DataType = FusilDataTypes.StringData.ToString(), Caption = "IsSerialNoProduct", Position = _returnList.Count, Width = 100, IsHidden = true });
            // This is the first column that depends on a flag. HSN is at 29 and IsSerialNoProduct
            // at 30, so ExpiryDate takes 31 when it is enabled. When it is off, DNADesc moves from
            // 32 down to 31 and every column after it shifts the same way.
            if (LoginUserFeatures.EnableExpiryDate)
                _returnList.Add(new FusilReportColumnsData { ColumnName = "ExpiryDate", DataType = FusilDataTypes.StringData.ToString(), Caption = "ExpiryDate", Position = _returnList.Count, Width = 100, IsHidden = true });

            _returnList.Add(new FusilReportColumnsData { ColumnName = FCols.DNADesc.ToString(), DataType = FusilDataTypes.OptionData.ToString(), Caption = "DNADisc", Position = _returnList.Count, Width = 100, IsHidden = true });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "PRate", DataType = FusilDataTypes.RateData.ToString(), Caption = "PRate", Position = _returnList.Count,IsHidden=true, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "DiscRate", DataType = FusilDataTypes.RateData.ToString(), Caption = "Disc Rate", Position = _returnList.Count,IsHidden=true, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "Disc", DataType = FusilDataTypes.AmountData.ToString(), Caption = "Disc", Position = _returnList.Count,IsHidden=true, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "PCost", DataType = FusilDataTypes.AmountData.ToString(), Caption = "PCost", Position = _returnList.Count, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "MRP", DataType = FusilDataTypes.AmountData.ToString(), Caption = "MRP", Position = _returnList.Count, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "RSP", DataType = FusilDataTypes.AmountData.ToString(), Caption = "RSP", Position = _returnList.Count, Width = 100 });
            
            // The WSP, OSP and token flags are checked on their own, and EnableToken adds two
            // columns. With all four flags on, BalQty is at 43 and CreatedDate at 48. With all of
            // them off, BalQty is at 38 and CreatedDate at 43.
            if (LoginUserFeatures.EnableWSP)
                _returnList.Add(new FusilReportColumnsData { ColumnName = "WSP", DataType = FusilDataTypes.RateData.ToString(), Caption = "WSP", Position = _returnList.Count, Width = 100 });

            if (LoginUserFeatures.EnableOSP)
                _returnList.Add(new FusilReportColumnsData { ColumnName = "OSP", DataType = FusilDataTypes.RateData.ToString(), Caption = "OSP", Position = _returnList.Count, Width = 100 });

            if (LoginUserFeatures.EnableToken)
            {
                _returnList.Add(new FusilReportColumnsData { ColumnName = "TokenRate", DataType = FusilDataTypes.RateData.ToString(), Caption = "Token Rate", Position = _returnList.Count, Width = 100 });
                _returnList.Add(new FusilReportColumnsData { ColumnName = "TokenAmt", DataType = FusilDataTypes.RateData.ToString(), Caption = "Token Amt", Position = _returnList.Count, Width = 100 });
            }
            _returnList.Add(new FusilReportColumnsData { ColumnName = "BalQty", DataType = FusilDataTypes.DecimalData.ToString(), Caption = "BalQty", Position = _returnList.Count, IsHidden = true, Width = 100 });

            
            // BId and BarcodeId are hidden and set no Width, unlike the other columns, which all
            // give one.
            _returnList.Add(new FusilReportColumnsData { ColumnName = "BId", DataType = FusilDataTypes.StringData.ToString(), Caption = "BId", Position = _returnList.Count, IsHidden = true});
            _returnList.Add(new FusilReportColumnsData { ColumnName = "BarcodeId", DataType = FusilDataTypes.StringData.ToString(), Caption = "BarcodeId", Position = _returnList.Count, IsHidden = true });              
            
            
            // VendorName is shown, and VendorId is kept hidden under the same "Vendor" caption,
            // the same pattern as the other name and id pairs.
            _returnList.Add(new FusilReportColumnsData { ColumnName = "VendorName", DataType = FusilDataTypes.StringData.ToString(), Caption = "Vendor", Position = _returnList.Count, Width = 100 });
            _returnList.Add(new FusilReportColumnsData { ColumnName = "VendorId", DataType = FusilDataTypes.StringData.ToString(), Caption = "Vendor", Position = _returnList.Count, Width = 100 ,IsHidden=true});

            _returnList.Add(new FusilReportColumnsData { ColumnName = "CreatedDate", DataType = FusilDataTypes.StringData.ToString(), Caption = "CreatedDate", Position = _returnList.Count, Width = 100});
            return (_returnList);
        }
    } 
}
