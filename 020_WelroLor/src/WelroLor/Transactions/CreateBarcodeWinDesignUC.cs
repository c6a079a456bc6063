/*
 * Describes the layout of the create-barcode screen and supplies the column-definition structs
 * used by it and by the Rates grid. GetSystemDefinedColumns appends two design rows, a button
 * group with Save and Clear, and a vertical Barcode Details group to the caller's configuration.
 * Columns from both groups share one header list and are told apart by Address. Expiry date,
 * token, WSP and OSP fields appear only when the matching LoginUserFeatures flag is on, and each
 * enabled field pushes later positions up by one. Each Mst struct wraps one
 * TransColumnPropertiesData built in its constructor from a position and an address.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Builds the create-barcode screen the same way BarcodeRatesWinDesignUC builds the Rates grid:
    /// by appending to a configuration it is given and returning it.
    /// </summary>
    public struct CreateBarcodeWinDesignUC
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _iContextMenu;
        public CreateBarcodeWinDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }
    


        /// <summary>
        /// Only appends to the lists already in configData, so any entries already there stay ahead
        /// of these.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int type, bool requireSaveAdd)
        {
            // Two layout rows, indexed from 0, with heights 20 and 80.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });


            #region HFD

            // Button group at the H0 address, with an empty group-box name and a position counter
            // separate from the detail group's.
            HFD hfdBtn = new HFD(0);
            hfdBtn.GBName = "";
            hfdBtn.RowDefinitions = 0;
            hfdBtn.address = FTabs.H0.ToString();
            int nP = 0;
         
            // Pre-increment gives Save position 1 and Clear position 2 within the button group.
            configData.HeaderColsList.Add(new MstBtnSave(++nP, hfdBtn.address).colData);
            configData.HeaderColsList.Add(new MstBtnClear(++nP, hfdBtn.address).colData);

            // Groups go to HfdList while their columns go to the shared HeaderColsList. The
            // Address on each column ties it to its group.
            configData.HfdList.Add(hfdBtn);

            // Detail group captioned Barcode Details, laid out vertically, at the HFD1 address.
            HFD hfd = new HFD(1);
            hfd.address = FTabs.HFD1.ToString();
            hfd.GBName = "Barcode Details";
            hfd.RowDefinitions = 1;
            hfd.TOrientation = Orientation.Vertical;


            // Positions run from 1 in the order below. With every feature flag off, Barcode is 1,
            // Vendor 16, MRP 17 and DNA Disc 22. With only expiry on, MRP moves to 18. With all
            // four flags on, Token Rate is 23, Token Amt 24, WSP 25, OSP 26 and DNA Disc 27.
            int i = 0;
            configData.HeaderColsList.Add(new MstBarcode(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProduct(++i, hfd.address).colData);
            // The master fields from Brand through Pattern pass the Combo data type explicitly,
            // the same as their default.
            configData.HeaderColsList.Add(new MstProductBrand(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductCategoryId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductSubCategoryId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductTypeId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductSubTypeId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductColourId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductSizeId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductFitId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductFashionId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductPatternId(++i, hfd.address, "Combo").colData);
            configData.HeaderColsList.Add(new MstProductPartNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductDesignNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductStyleNo(++i, hfd.address).colData);
            // Vendor is the one master field here built with the CustomCombo data type.
            configData.HeaderColsList.Add(new MstVendorId(++i, hfd.address, "CustomCombo").colData);
            // Expiry date is added only when the feature is enabled, and passing false leaves it
            // editable.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                configData.HeaderColsList.Add(new MstProductExpiryDate(++i, hfd.address, false).colData);
            }

            // These price fields are editable, unlike the read-only MstMRP, MstPRate, MstRSP and
            // discount columns that make up the Rates grid.
            configData.HeaderColsList.Add(new MstProductMRP(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductPRate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductRSP(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductRSPDiscRate(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new MstProductRSPDisc(++i, hfd.address).colData);
            // Token Rate and Token Amt share one flag, so they appear together or not at all.
            if (LoginUserFeatures.EnableToken)
            {
                configData.HeaderColsList.Add(new MstTokenRate(++i, hfd.address, false).colData);
                configData.HeaderColsList.Add(new MstTokenAmt(++i, hfd.address, false).colData);
            }
            // WSP and OSP each have their own flag, so either can appear without the other.
            if (LoginUserFeatures.EnableWSP)
            {
                configData.HeaderColsList.Add(new MstWSP(++i, hfd.address, false).colData);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                configData.HeaderColsList.Add(new MstOSP(++i, hfd.address, false).colData);
            }

            // Added last, after the optional fields, so its position depends on how many flags are
            // on.
            configData.HeaderColsList.Add(new MstProductDNADisc(++i, hfd.address).colData);
            configData.HfdList.Add(hfd);

            #endregion

            return configData;
        }


        public System.Collections.Generic.List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The create-barcode screen declares no screen-level functions.
            return new System.Collections.Generic.List<ScreenLevelFunctionalityData>();
        }
    }

    internal class CreateBatchCols
    {
        public CreateBatchCols()
        {
        }
    }

    /// <summary>
    /// Mandatory text field for the barcode itself, whose ColumnName is the text of
    /// BarcodesMstEnum.Barcode.
    /// </summary>
    public struct MstBarcode
    {
        public TransColumnPropertiesData colData;
        public MstBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.Barcode.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Barcode", Position = position, Address = address, IsRequired = true };
        }
    }

    /// <summary>
    /// Mandatory product picker of type ComboString, 150 wide, tied to the ProductProduct master
    /// group. Unlike the other masters, its column name comes from FCols.
    /// </summary>
    public struct MstProduct
    {
        public TransColumnPropertiesData colData;
        public MstProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = FCols.Product.ToString(), DataType = FDataTypes.ComboString.ToString(), MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductProduct) }, Caption = "Product", Position = position, Address = address, IsRequired = true, Width = 150 };
        }
    }

    /// <summary>
    /// Master combo. The MstTypeGroups value, converted with Convert.ToInt64, is stored as the Id
    /// of the column's MstTypeGroup.
    /// </summary>
    public struct MstProductBrand
    {
        public TransColumnPropertiesData colData;
        public MstProductBrand(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.BrandId.ToString(), DataType = datatype, Caption = "Brand", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductBrand) } };
        }
    }

    /// <summary>
    /// Branch picker on the Branch master group, built the same way as the product master combos.
    /// </summary>
    public struct MstProductBranchId
    {
        public TransColumnPropertiesData colData;
        public MstProductBranchId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.BranchId.ToString(), DataType = datatype, Caption = "Branch", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.Branch) } };
        }
    }

    /// <summary>
    /// The category, sub category, type, colour, size, fit, fashion and pattern structs differ only
    /// in enum member, caption and master group. The datatype defaults to Combo when the caller
    /// omits it.
    /// </summary>
    public struct MstProductCategoryId
    {
        public TransColumnPropertiesData colData;
        public MstProductCategoryId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.CategoryId.ToString(), DataType = datatype, Caption = "Category", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductCategory) } };
        }
    }

    public struct MstProductSubCategoryId
    {
        public TransColumnPropertiesData colData;
        public MstProductSubCategoryId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.SubCategoryId.ToString(), DataType = datatype, Caption = "Sub Category", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductSubCategory) } };
        }
    }

    public struct MstProductTypeId
    {
        public TransColumnPropertiesData colData;
        public MstProductTypeId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.TypeId.ToString(), DataType = datatype, Caption = "Type", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductType) } };
        }
    }

    public struct MstProductColourId
    {
        public TransColumnPropertiesData colData;
        public MstProductColourId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.ColourId.ToString(), DataType = datatype, Caption = "Colour", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductColour) } };
        }
    }

    public struct MstProductSizeId
    {
        public TransColumnPropertiesData colData;
        public MstProductSizeId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.SizeId.ToString(), DataType = datatype, Caption = "Size", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductSize) } };
        }
    }

    /// <summary>
    /// Part No, Design No and Style No are optional text fields with no Width given and no master
    /// group.
    /// </summary>
    public struct MstProductPartNo
    {
        public TransColumnPropertiesData colData;
        public MstProductPartNo(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.PartNo.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Part No", Position = position, Address = address };
        }
    }
    public struct MstProductDesignNo
    {
        public TransColumnPropertiesData colData;
        public MstProductDesignNo(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.DesignNo.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Design No", Position = position, Address = address };
        }
    }

    /// <summary>
    /// Date field, 150 wide, whose read-only state is chosen by the caller. It also carries a
    /// CommonMst entry whose Name holds a fixed text value.
    /// </summary>
    public struct MstProductExpiryDate
    {
        public TransColumnPropertiesData colData;
        public MstProductExpiryDate(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.ExpiryDate.ToString(), DataType = FDataTypes.Date.ToString(), Position = position, Address = address, IsReadOnly = isReadOnly, Caption = "Expiry Date", Width = 150, CommonMst = new CommonMstData { Name = "1800-01-01" } };
        }
    }

    public struct MstProductStyleNo
    {
        public TransColumnPropertiesData colData;
        public MstProductStyleNo(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.StyleNo.ToString(), DataType = FDataTypes.Text.ToString(), Caption = "Style No", Position = position, Address = address };
        }
    }

    /// <summary>
    /// In the layout, Sub Type sits between Type and Colour, even though its struct is declared
    /// further down.
    /// </summary>
    public struct MstProductSubTypeId
    {
        public TransColumnPropertiesData colData;
        public MstProductSubTypeId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.SubTypeId.ToString(), DataType = datatype, Caption = "Sub Type", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductSubType) } };
        }
    }

    public struct MstProductFitId
    {
        public TransColumnPropertiesData colData;
        public MstProductFitId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.FitId.ToString(), DataType = datatype, Caption = "Fit", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductFit) } };
        }
    }

    public struct MstProductFashionId
    {
        public TransColumnPropertiesData colData;
        public MstProductFashionId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.FashionId.ToString(), DataType = datatype, Caption = "Fashion", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductFashion) } };
        }
    }

    public struct MstProductPatternId
    {
        public TransColumnPropertiesData colData;
        public MstProductPatternId(int position, string address, string datatype = "Combo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.PatternId.ToString(), DataType = datatype, Caption = "Pattern", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ProductPattern) } };
        }
    }
    
    /// <summary>
    /// Vendor picker whose datatype parameter defaults to CustomCombo rather than Combo.
    /// </summary>
    public struct MstVendorId
    {
        public TransColumnPropertiesData colData;
        public MstVendorId(int position, string address, string datatype = "CustomCombo")
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.VendorId.ToString(), DataType = datatype, Caption = "Vendor", Position = position, Address = address, MstTypeGroup = new MstType { Id = System.Convert.ToInt32(MstTypeGroups.Vendor) } };
        }
    }

    /// <summary>
    /// Button columns are 50 high. The newline in the caption puts the shortcut text on a second
    /// line.
    /// </summary>
    public struct MstBtnSave
    {
        public TransColumnPropertiesData colData;
        public MstBtnSave(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.Save.ToString(), DataType = FDataTypes.Button.ToString(), Caption = "Save\n(Ctrl+E)", Position = position, Address = address, Height = 50 };
        }
    }
    /// <summary>
    /// Same shape as Save, named from BarcodesMstEnum.Clear.
    /// </summary>
    public struct MstBtnClear
    {
        public TransColumnPropertiesData colData;
        public MstBtnClear(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.Clear.ToString(), DataType = FDataTypes.Button.ToString(), Caption = "Clear\n(Ctrl+L)", Position = position, Address = address, Height = 50 };
        }
    }

    /// <summary>
    /// Editable MRP for the create screen, 80 wide, named from BarcodesMstEnum.MstMRP. The grid's
    /// MstMRP takes its name from FCols.MRP instead.
    /// </summary>
    public struct MstProductMRP
    {
        public TransColumnPropertiesData colData;
        public MstProductMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.MstMRP.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "MRP", Position = position, Address = address, Width = 80 };
        }
    }

    /// <summary>
    /// Read-only MRP that forms the first Rates grid column, with no Width set.
    /// </summary>
    public struct MstMRP
    {
        public TransColumnPropertiesData colData;
        public MstMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = FCols.MRP.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "MRP", IsReadOnly = true, Position = position, Address = address };
        }
    }

    /// <summary>
    /// Read-only PRate for the Rates grid, named from CYRARELColNames rather than BarcodesMstEnum.
    /// </summary>
    public struct MstPRate
    {
        public TransColumnPropertiesData colData;
        public MstPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = CYRARELColNames.PRate.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "PRate", IsReadOnly = true, Position = position, Address = address };
        }
    }

    /// <summary>
    /// Editable RSP for the create screen, 80 wide, named from BarcodesMstEnum.MstRSP.
    /// </summary>
    public struct MstProductRSP
    {
        public TransColumnPropertiesData colData;
        public MstProductRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.MstRSP.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP", Position = position, Address = address, Width = 80 };
        }
    }

    /// <summary>
    /// BRSP1 and BRSP2 are editable number fields, 80 wide, named from CYRARELColNames.
    /// </summary>
    public struct MstProductBRSP1
    {
        public TransColumnPropertiesData colData;
        public MstProductBRSP1(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = CYRARELColNames.BRSP1.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "BRSP1", Position = position, Address = address, Width = 80 };
        }
    }
    public struct MstProductBRSP2
    {
        public TransColumnPropertiesData colData;
        public MstProductBRSP2(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = CYRARELColNames.BRSP2.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "BRSP2", Position = position, Address = address, Width = 80 };
        }
    }

    /// <summary>
    /// Read-only RSP for the Rates grid, 150 wide, named from FCols.RSP.
    /// </summary>
    public struct MstRSP
    {
        public TransColumnPropertiesData colData;
        public MstRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = FCols.RSP.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP", Position = position, Address = address, IsReadOnly = true, Width = 150 };
        }
    }

    /// <summary>
    /// Editable discount rate for the create screen, 80 wide, named MstRSPDiscRate.
    /// </summary>
    public struct MstProductRSPDiscRate
    {
         public TransColumnPropertiesData colData;
        public MstProductRSPDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.MstRSPDiscRate.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP Disc Rate", Position = position, Address = address, Width = 80 };
        }
    }

    /// <summary>
    /// Read-only grid counterpart, 150 wide. Both RSP Disc Rate structs share a caption but use
    /// different BarcodesMstEnum names, MstRSPDiscRate and RSPDiscRate.
    /// </summary>
    public struct MstRSPDiscRate
    {
         public TransColumnPropertiesData colData;
        public MstRSPDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.RSPDiscRate.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP Disc Rate", Position = position, Address = address, IsReadOnly = true, Width = 150 };
        }
    }

    /// <summary>
    /// Editable RSP discount, 80 wide, named from BarcodesMstEnum.MstRSPDisc.
    /// </summary>
    public struct MstProductRSPDisc
    {
         public TransColumnPropertiesData colData;
        public MstProductRSPDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.MstRSPDisc.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP Disc", Position = position, Address = address, Width = 80 };
        }
    }

    /// <summary>
    /// Read-only RSP discount for the Rates grid, with no Width set, named from
    /// BarcodesMstEnum.RSPDisc.
    /// </summary>
    public struct MstRSPDisc
    {
         public TransColumnPropertiesData colData;
        public MstRSPDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.RSPDisc.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "RSP Disc", Position = position, Address = address, IsReadOnly = true };
        }
    }

    /// <summary>
    /// Editable PCost named MstPCost, paired with the read-only PCost below in the same way as the
    /// other price pairs.
    /// </summary>
    public struct MstProductPCost
    {
         public TransColumnPropertiesData colData;
        public MstProductPCost(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.MstPCost.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "PCost", Position = position, Address = address };
        }
    }

    /// <summary>
    /// Read-only PCost named from BarcodesMstEnum.PCost.
    /// </summary>
    public struct MstPCost
    {
         public TransColumnPropertiesData colData;
        public MstPCost(int position, string address)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.PCost.ToString(), DataType = FDataTypes.Number.ToString(), Caption = "PCost", Position = position, Address = address, IsReadOnly = true };
        }
    }

    /// <summary>
    /// Token Rate is a Number field while Token Amt below is an Integer field. Both are 80 wide and
    /// take their read-only state from the caller.
    /// </summary>
    public struct MstTokenRate
    {
         public TransColumnPropertiesData colData;
        public MstTokenRate(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.TokenRate.ToString(), DataType = FDataTypes.Number.ToString(), Position = position, Address = address, Caption = "Token Rate", Width = 80, IsReadOnly = isReadonly };
        }
    }
    public struct MstTokenAmt
    {
         public TransColumnPropertiesData colData;
        public MstTokenAmt(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.TokenAmt.ToString(), DataType = FDataTypes.Integer.ToString(), Position = position, Address = address, Caption = "Token Amt", Width = 80, IsReadOnly = isReadOnly };
        }
    }

    /// <summary>
    /// WSP is a Number field, 80 wide, whose read-only state comes from the caller. The
    /// create-barcode layout passes false, so it is editable there.
    /// </summary>
    public struct MstWSP
    {
        public TransColumnPropertiesData colData;
        public MstWSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData { ColumnName = BarcodesMstEnum.WSP.ToString(), DataType = FDataTypes.Number.ToString(), Position = position, Address = address, Caption = "WSP", Width = 80, IsReadOnly = isReadonly };
        }
    }
}
