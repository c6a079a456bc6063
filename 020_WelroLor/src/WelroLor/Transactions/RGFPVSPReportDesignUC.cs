/*
 * Declares a barcode search report that runs through the stored procedure FSP_RGFPVBarcodeSearch.
 * ReportDesign bundles two lists into one FusilUserReportData: filter and button controls from
 * GetReportOptionsList, and grid columns from GetReportColumnsList, with grouping and sorting
 * switched off. The grid lists selectable product rows with price fields, an available quantity
 * and an editable Qty, and some columns appear only when the matching LoginUserFeatures flag is
 * on. In both lists each entry takes its Position from the list's Count just before it is added.
 * The order of Add calls is therefore the display order, and a skipped conditional entry moves
 * every later one down by one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Runtime;


using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using TellaDex.Helpers;
using GarbeVik.Models;
using CalroVio.Enums;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// A default instance is usable. ReportDesign sets _menuItemId on the instance it is called on,
    /// so a copy of the struct keeps its own value.
    /// </summary>
    public struct RGFPVSPReportDesignUC
    {
        /// <summary>
        /// Written only by ReportDesign, from its argument.
        /// </summary>
        private int _menuItemId;

        /// <summary>
        /// Both lists are built fresh on every call, so the LoginUserFeatures flags are read at
        /// that moment. UseSP, HideGroupPanel and DisableSorting are int flags, each set to 1 here.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                HideGroupPanel = 1,
                DisableSorting = 1,
                SPName = "FSP_RGFPVBarcodeSearch",
            };
        }

        /// <summary>
        /// Eighteen entries at positions 0 to 17: fifteen filters followed by three buttons. The
        /// entries not marked IsHidden are Product, Barcode and the three buttons. Hidden entries
        /// still take a position, so removing one renumbers everything after it.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList()
        {
            List<FusilReportColumnsData> option_list = new List<FusilReportColumnsData>();
            // BinId and Date are hidden string and date options at positions 0 and 1, so Product
            // is the first visible option even though it sits at position 2.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BinId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "BinId",
                Position = option_list.Count,
                Width = 120,
                IsHidden = true,
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Date.ToString(),
                DataType = FusilDataTypes.Date.ToString(),
                Caption = "Date",
                Position = option_list.Count,
                Width = 120,
                IsHidden = true,
            });
            // Product is a combo whose choices come from the Products_Show master type, converted
            // to a long id. DisableAdvCombo is set on it, as on every combo option in this list.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Product",
                Position = option_list.Count,
                Width = 200,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Products_Show),
                },
            });
            // Barcode is free text at position 3. Its name comes from FCols.Barcode, while the
            // grid column uses FCols.Barcodes, a different enum member.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Barcode.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Barcode",
                Position = option_list.Count,
                Width = 190
            });
            // From here on, the attribute combos give ColumnName as string literals, while the
            // grid list uses FCols members for the same ids. An enum's ToString returns its member
            // name, so "BrandId" and FCols.BrandId.ToString() agree only while that member keeps
            // that exact name. Each combo takes its choices from its own MstTypeId, here
            // Brands_Show, and all of them are hidden with width 100.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "BrandId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Brand",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Brands_Show),
                },
            });
            // Category, Sub Category and Type follow the same pattern at positions 5, 6 and 7.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "CategoryId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Category",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Category_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "SubCategoryId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Sub Category",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Sub_Category_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "TypeId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Type",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Types_Show),
                },
            });
            // Colour, Size, Sub Type, Fit, Fashion and Pattern fill positions 8 to 13, each bound
            // to its own master type id.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "ColourId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Colour",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Colours_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "SizeId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Size",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Sizes_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "SubTypeId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Sub Type",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Sub_Types_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "FitId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Fit",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Fits_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "FashionId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Fashion",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Fashion_Show),
                },
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "PatternId",
                DisableAdvCombo = true,
                DataType = FusilDataTypes.ADVComboBox.ToString(),
                Caption = "Pattern",
                Position = option_list.Count,
                Width = 100,
                IsHidden = true,
                MstType = new ReportCMD()
                {
                    Id = Convert.ToInt64(MstTypeId.Pattern_Show),
                },
            });
            // PartNo is a hidden string option at position 14, the last filter before the buttons.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.PartNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Part No",
                Position = option_list.Count,
                Width = 120,
                IsHidden = true
            });
            // Find at 15 and Refresh at 16 set no Width, unlike the FillQty button at 130. Their
            // width is whatever FusilReportColumnsData leaves by default.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "View",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Find",
                Position = option_list.Count,
            });
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "Refresh",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Refresh",
                Position = option_list.Count,
            });
            // The last option, at position 17. Its caption names the grid's Avl Qty and Qty
            // columns, which are SPAvlQty and Qty in GetReportColumnsList.
            option_list.Add(new FusilReportColumnsData()
            {
                ColumnName = "FillQty",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Fill Avl Qty to Qty",
                Position = option_list.Count,
                Width = 130,
            });
            return option_list;
        }

        /// <summary>
        /// With every LoginUserFeatures flag off, the grid has 46 columns, from Select at 0 to
        /// CreatedDate at 45. With EnableExpiryDate, EnableWSP, EnableOSP and EnableToken all on,
        /// it has 51, with CreatedDate at 50. Only Select and Qty set ReadOnly to false explicitly.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList()
        {
            List<FusilReportColumnsData> op = new List<FusilReportColumnsData>();
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Select.ToString(),
                DataType = FusilDataTypes.CheckBox.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = op.Count,
                Width = 100,
            });
            // ProductName is the visible product text. ProductId next to it is hidden but shares
            // the caption Product, so the id sits in the grid as a hidden column.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "ProductName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Product",
                Position = op.Count,
                Width = 200
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Product",
                Position = op.Count,
                Width = 120,
                IsHidden = true,
            });

            // Barcodes is visible at position 3 with width 150. The next visible column is Rate,
            // because everything from BrandName through IsSerialNoProduct is hidden.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Barcodes",
                Position = op.Count,
                Width = 150
            });

            // Each attribute comes as a hidden Name and Id pair, name first, at positions 4 to 23:
            // Brand 4-5, Category 6-7, Sub Category 8-9, Type 10-11, Colour 12-13, Size 14-15, Sub
            // Type 16-17, Fit 18-19, Fashion 20-21 and Pattern 22-23. The Id entries use FCols
            // members, while the Name entries use literals.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "BrandName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Brand",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BrandId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Brand",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "CategoryName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Category",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.CategoryId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Category",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "SubCategoryName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Category",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.SubCategoryId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Category",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "TypeName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Type",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.TypeId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Type",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "ColourName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Colour",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.ColourId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Colour",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "SizeName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Size",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.SizeId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Size",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "SubTypeName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Type",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.SubTypeId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Type",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "FitName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fit",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.FitId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fit",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "FashionName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fashion",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.FashionId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fashion",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "PatternName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Pattern",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.PatternId.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Pattern",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            // PartNo, DesignNo, StyleNo, HSN and IsSerialNoProduct are hidden strings at positions
            // 24 to 28. They are the last fixed block before the first conditional column.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.PartNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "PartNo",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "DesignNo",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.StyleNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "StyleNo",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.HSN.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "HSN",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.IsSerialNoProduct.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "IsSerialNoProduct",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            // ExpiryDate is added only when EnableExpiryDate is on, and then it takes position 29.
            // When the flag is off, Rate takes 29 instead and every later column sits one lower.
            // For example, Qty lands at 40 with the flag on and at 39 with it off.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                op.Add(new FusilReportColumnsData()
                {
                    ColumnName = "ExpiryDate",
                    DataType = FusilDataTypes.String.ToString(),
                    Caption = "ExpiryDate",
                    Position = op.Count,
                    Width = 100,
                    IsHidden = true,
                });
            }
            // The visible column named Rate carries the caption PRate. The column actually named
            // PRate is hidden with that same caption, so the user sees one PRate header.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "Rate",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "PRate",
                Position = op.Count,
                Width = 100,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "PRate",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "PRate",
                Position = op.Count,
                Width = 100,
                IsHidden = true
            }
                );
            // DiscRate and Disc are hidden. DiscRate is typed Decimal, while Disc, PCost, MRP and
            // RSP use Numeric, and RSPDiscRate and RSPDisc go back to Decimal.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "DiscRate",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "Disc Rate",
                Position = op.Count,
                IsHidden = true,
                Width = 100,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "Disc",
                DataType = FusilDataTypes.Numeric.ToString(),
                Caption = "Disc",
                Position = op.Count,
                IsHidden = true,
                Width = 100,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "PCost",
                DataType = FusilDataTypes.Numeric.ToString(),
                Caption = "PCost",
                Position = op.Count,
                Width = 100,
                IsHidden = true
            }
                );
            // MRP and RSP are the first visible price columns after Rate. The visible RSP Disc
            // Rate and RSP Disc columns follow them.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "MRP",
                DataType = FusilDataTypes.Numeric.ToString(),
                Caption = "MRP",
                Position = op.Count,
                Width = 100
            }
                );
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "RSP",
                DataType = FusilDataTypes.Numeric.ToString(),
                Caption = "RSP",
                Position = op.Count,
                Width = 100
            }
                );
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "RSPDiscRate",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "RSP Disc Rate",
                Position = op.Count,
                Width = 100
            }
                );
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "RSPDisc",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "RSP Disc",
                Position = op.Count,
                Width = 100
            }
            );
            // SPAvlQty and Qty both use the Qty data type, and of the two only Qty sets ReadOnly
            // to false.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "SPAvlQty",
                DataType = FusilDataTypes.Qty.ToString(),
                Caption = "Avl Qty",
                Position = op.Count,
                Width = 80
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "Qty",
                DataType = FusilDataTypes.Qty.ToString(),
                Caption = "Qty",
                ReadOnly = false,
                Position = op.Count,
                Width = 60
            });
            // WSP, OSP and the two token columns follow Qty in that order, each added only when
            // its own flag is on. For example, with expiry off and all three flags on, Qty stays
            // at 39 and WSP, OSP, TokenRate and TokenAmt take 40 to 43, which pushes BalQty from
            // 40 to 44.
            if (LoginUserFeatures.EnableWSP)
            {
                op.Add(new FusilReportColumnsData()
                {
                    ColumnName = "WSP",
                    DataType = FusilDataTypes.Decimal.ToString(),
                    Caption = "WSP",
                    Position = op.Count,
                    Width = 100
                });
            }
            if (LoginUserFeatures.EnableOSP)
            {
                op.Add(new FusilReportColumnsData()
                {
                    ColumnName = "OSP",
                    DataType = FusilDataTypes.Decimal.ToString(),
                    Caption = "OSP",
                    Position = op.Count,
                    Width = 100
                });
            }
            // EnableToken adds two columns, so this flag alone moves every later column by two.
            if (LoginUserFeatures.EnableToken)
            {
                op.Add(new FusilReportColumnsData()
                {
                    ColumnName = "TokenRate",
                    DataType = FusilDataTypes.Decimal.ToString(),
                    Caption = "Token Rate",
                    Position = op.Count,
                    Width = 100
                });
                op.Add(new FusilReportColumnsData()
                {
                    ColumnName = "TokenAmt",
                    DataType = FusilDataTypes.Decimal.ToString(),
                    Caption = "Token Amt",
                    Position = op.Count,
                    Width = 100
                });
            }

            // The trailing block is all hidden: BalQty, BId, BarcodeId, then the Vendor name and
            // id pair. BId and BarcodeId set no Width.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "BalQty",
                DataType = FusilDataTypes.Qty.ToString(),
                Caption = "BalQty",
                Position = op.Count,
                IsHidden = true,
                Width = 100,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "BId",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "BId",
                Position = op.Count,
                IsHidden = true
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "BarcodeId",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "BarcodeId",
                Position = op.Count,
                IsHidden = true
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "VendorName",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Vendor",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "VendorId",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Vendor",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });



            // CreatedDate is typed String rather than Date. It is added unconditionally after
            // everything else, so it is always the final column.
            op.Add(new FusilReportColumnsData()
            {
                ColumnName = "CreatedDate",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "CreatedDate",
                Position = op.Count,
                Width = 100,
                IsHidden = true,
            });
            return op;
        }
    }
}
