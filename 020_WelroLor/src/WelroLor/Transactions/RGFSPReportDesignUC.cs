/*
 * Describes a barcode search screen that runs the stored procedure FSP_RGFSIBarcodeSearch, with
 * the group panel hidden and sorting disabled. ReportDesign bundles two lists: the filter inputs
 * and buttons shown above the grid, and the grid columns. Both lists give every entry a Position
 * equal to the list's Count at the moment it is added, so positions are consecutive from 0 in the
 * order of the Add calls. In the column list, four login feature flags add optional columns, which
 * shifts the Position of every column added after them.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using GarbeVik.Models;
using BelveLin.Helpers;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
	public struct RGFSPReportDesignUC
	{
		int _menuItemId;

		/// <summary>
		/// Records the menu item id and returns one new report description each time it is called.
		/// </summary>
		public FusilUserReportData ReportDesign(int menuItemId)
		{
			_menuItemId = menuItemId;
			FusilUserReportData reportData = new FusilUserReportData
			{
				reportOptionsList = this.GetReportOptionsList(),
				reportColumnsList = this.GetReportColumnsList(),UseSP =1,HideGroupPanel =1,DisableSorting = 1,
				SPName = "FSP_RGFSIBarcodeSearch"
			};
			return reportData;
		}

		public List<FusilReportColumnsData> GetReportOptionsList()
		{
			// The filters are added in this order: BinId 0, Date 1, ProductId 2, Barcode 3, the
			// nine attribute pickers 4 to 12, Pattern at 13, PartNo 14, StyleNo 15, and the Find,
			// Refresh and FillQty buttons at 16, 17 and 18.
			List<FusilReportColumnsData> reportOptionsList = new List<FusilReportColumnsData>();

            // Hidden text filter; a hidden entry still takes a Position.
            reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.BinId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "BinId",
                Position = reportOptionsList.Count,
				Width = 120,
				IsHidden = true
			});
            
            // Hidden date filter at position 1.
            reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.Date.ToString(),
				DataType = FusilDataTypes.Date.ToString(),
				Caption = "Date",
                Position = reportOptionsList.Count,
				Width = 120,
				IsHidden = true
			});

			// The product picker is a master-data combo tied to the Product master type, with the
			// advanced combo disabled; it is one of the filters left visible.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.ProductId.ToString(),
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Product",
                Position = reportOptionsList.Count,
				Width = 200,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Product) },
			});

			// Visible free-text barcode filter at position 3; it sets Width but no data source.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.Barcode.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Barcode",
                Position = reportOptionsList.Count,
				Width = 190,                
			});

            // From here through Pattern, each attribute filter is a hidden master-data combo with
            // the advanced combo disabled, and each differs only in its name, caption and the
            // MstTypeId it points at.
            reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "BrandId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Brand",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Brand) },
			});

			// Category filter, position 5, bound to the Category master type.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "CategoryId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Category",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Category) },
			});

			// Sub Category filter at position 6.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "SubCategoryId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Sub Category",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.SubCategory) },
			});

			// The Type filter reads its values from the ProductTypes master type, so the column
			// name and the master type name differ here.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "TypeId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Type",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductTypes) },
			});

			// Colour filter at position 8.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "ColourId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Colour",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Colour) },
			});

			// Size filter at position 9.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "SizeId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Size",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Size) },
			});

			// Sub Type filter at position 10.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "SubTypeId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Sub Type",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.SubType) },
			});

			// Fit filter at position 11.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "FitId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Fit",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Fit) },
			});

			// Fashion filter at position 12.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "FashionId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Fashion",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Fashion) },
			});

			// Pattern filter at position 13, the last of the attribute combos.
			reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = "PatternId",
                DisableAdvCombo = true,
				DataType = FusilDataTypes.CMD.ToString(),
				Caption = "Pattern",
                Position = reportOptionsList.Count,
				Width = 100,
				IsHidden = true,
				MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Pattern) },
			});

            // Hidden text filters for part number and style number follow at positions 14 and 15.
            reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.PartNo.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Part No",
                Position = reportOptionsList.Count,
				Width = 120,
				IsHidden = true
			});

            reportOptionsList.Add(new FusilReportColumnsData
			{
				ColumnName = FCols.StyleNo.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Style No",
                Position = reportOptionsList.Count,
				Width = 120,
				IsHidden = true
			});

            // The three buttons are the last filters, so they keep positions 16 to 18 unless an
            // entry is added before them.
            reportOptionsList.Add(new FusilReportColumnsData
            {
                ColumnName = "View",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Find",
                Position = reportOptionsList.Count
            });

            // Refresh takes position 17 and, unlike FillQty, sets no Width.
            reportOptionsList.Add(new FusilReportColumnsData
            {
                ColumnName = "Refresh",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Refresh",
                Position = reportOptionsList.Count,
            });

            // FillQty is the only button given an explicit width.
            reportOptionsList.Add(new FusilReportColumnsData
            {
                ColumnName = "FillQty",
                DataType = FusilDataTypes.Button.ToString(),
                Caption = "Fill Avl Qty to Qty",
                Position = reportOptionsList.Count,
                Width = 130
            });

			return reportOptionsList;
		}

		public List<FusilReportColumnsData> GetReportColumnsList()
		{
			// The columns start with a selection check box and the product, followed by a hidden
			// name and id column for each product attribute.
			List<FusilReportColumnsData> reportColumnsList = new List<FusilReportColumnsData>();

            // Select is one of only two columns here that set ReadOnly to false; the other is Qty.
            reportColumnsList.Add(new FusilReportColumnsData
				{
                    ColumnName = FCols.Select.ToString(),
				    DataType = FusilDataTypes.CheckBox.ToString(),
				    Caption = "Select",
                    ReadOnly=false, 
                    Position = reportColumnsList.Count,
                    Width=100
			});

            // The product name is shown at position 1, and the product id column that follows is
            // hidden.
            reportColumnsList.Add(new FusilReportColumnsData
				{
                    ColumnName =  "ProductName",
                    DataType = FusilDataTypes.Text.ToString(),
                    Caption = "Product", 
                    Position = reportColumnsList.Count,
                    Width=200
			});

            // ProductId reuses the caption "Product" but stays hidden at position 2.
            reportColumnsList.Add(new FusilReportColumnsData
				{
				ColumnName = FCols.ProductId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Product",
                Position = reportColumnsList.Count,
				Width = 120,
				IsHidden = true
			});

            // Barcodes, plural, is the grid column, whereas the filter above uses Barcode.
            reportColumnsList.Add(new FusilReportColumnsData
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FusilDataTypes.Text.ToString(),
                Caption = "Barcodes",
                Position = reportColumnsList.Count,
                Width = 150
            });

            // Each attribute is a pair with the name column first and the id column second; both
            // are hidden and share a caption, so Brand takes positions 4 and 5.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName ="BrandName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Brand",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            // Hidden brand id at position 5, paired with BrandName.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.BrandId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Brand",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });
	
            // Category pair at positions 6 and 7.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "CategoryName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Category", 
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.CategoryId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Category",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Sub Category pair at positions 8 and 9.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "SubCategoryName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Sub Category",
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.SubCategoryId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Sub Category",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Type pair at positions 10 and 11.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "TypeName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Type", 
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.TypeId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Type",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Colour pair at positions 12 and 13.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "ColourName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Colour", 
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.ColourId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Colour",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Size pair at positions 14 and 15.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "SizeName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Size",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.SizeId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Size",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Sub Type pair at positions 16 and 17.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "SubTypeName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Sub Type", 
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.SubTypeId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Sub Type",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Fit pair at positions 18 and 19.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "FitName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Fit",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.FitId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Fit",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Fashion pair at positions 20 and 21.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "FashionName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Fashion",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.FashionId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Fashion",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // Pattern pair at positions 22 and 23, the last attribute pair.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "PatternName",
			    DataType = FusilDataTypes.Text.ToString(),
                Caption = "Pattern",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
           });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.PatternId.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Pattern",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            // PartNo, DesignNo, StyleNo, HSN and IsSerialNoProduct are hidden text columns at
            // positions 24 to 28, and none of them depends on a flag.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.PartNo.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "PartNo",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.DesignNo.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "DesignNo",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.StyleNo.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "StyleNo",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.HSN.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "HSN",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

           reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = FCols.IsSerialNoProduct.ToString(),
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "IsSerialNoProduct",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
                });

			// The first optional column: with EnableExpiryDate true, ExpiryDate takes position 29
			// and PRate moves to 30; without it, PRate is at 29.
			if (LoginUserFeatures.EnableExpiryDate == true)
			{
			    reportColumnsList.Add(new FusilReportColumnsData
			    {
			        ColumnName = "ExpiryDate",

			        DataType = FusilDataTypes.Text.ToString(),
			        Caption = "ExpiryDate",
			        Position = reportColumnsList.Count,
			        Width = 100,
			        IsHidden = true
			    });
			}
           // The price and discount columns PRate, DiscRate, Disc and PCost are hidden, and their
           // data types mix Decimal for rates with Amount for money.
           reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "PRate",
			    DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "PRate",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
			});

			// Disc Rate sits right after PRate, at position 30 or 31 depending on the expiry flag.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "DiscRate",
                DataType = FusilDataTypes.Decimal.ToString(),
				Caption = "Disc Rate",
                Position = reportColumnsList.Count,
				IsHidden=true,
				Width=100
			});

			// Disc is typed as an Amount, not a Decimal.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "Disc",
                DataType = FusilDataTypes.Amount.ToString(),
				Caption = "Disc",
                Position = reportColumnsList.Count,
				IsHidden=true,
				Width=100
			});

           // PCost is the last of the hidden cost columns.
           reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "PCost",
			    DataType = FusilDataTypes.Amount.ToString(),
                Caption = "PCost",  
                Position = reportColumnsList.Count,
                Width=100,
				IsHidden=true
			});

           // MRP and RSP are the first visible columns after the attributes, at positions 33 and
           // 34 without expiry or 34 and 35 with it.
           reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "MRP",
                DataType = FusilDataTypes.Amount.ToString(),
				Caption = "MRP",
                Position = reportColumnsList.Count,
				Width=100
			});

           // RSP is typed as an Amount, like MRP.
           reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "RSP",
                DataType = FusilDataTypes.Amount.ToString(),
				Caption = "RSP",
                Position = reportColumnsList.Count,
				Width=100
			});

            // Both RSP discount columns are visible and typed as Decimal.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "RSPDiscRate",
				DataType = FusilDataTypes.Decimal.ToString(),
				Caption = "RSP Disc Rate",
                Position = reportColumnsList.Count,
				Width=100
                });

            // RSP Disc directly follows RSP Disc Rate.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "RSPDisc",
				DataType = FusilDataTypes.Decimal.ToString(),
				Caption = "RSP Disc",
                Position = reportColumnsList.Count,
				Width=100
                });

            // Available quantity is shown as an integer next to the editable Qty column.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "SPAvlQty",
				DataType = FusilDataTypes.Int.ToString(),
				Caption = "Avl Qty",
                Position = reportColumnsList.Count,
				Width = 80
                });

            // Qty is editable and narrower than the other columns; with no optional column enabled
            // it sits at 38, with ExpiryDate enabled at 39.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "Qty",
				DataType = FusilDataTypes.Int.ToString(),
				Caption = "Qty",
                ReadOnly = false,
                Position = reportColumnsList.Count,
				Width=60,
                
			});

			// Each flag below is compared with true, so a column is added only when its flag is
			// set.
			if (LoginUserFeatures.EnableWSP == true)
			{
			    reportColumnsList.Add(new FusilReportColumnsData
			    {
			        ColumnName = "WSP",
			        DataType = FusilDataTypes.Decimal.ToString(),
			        Caption = "WSP",
			        Position = reportColumnsList.Count,
			        Width = 100
			    });
			}
			
			// OSP follows WSP when both are enabled, for example at 40 and 41 when ExpiryDate is
			// also on.
			if (LoginUserFeatures.EnableOSP == true)
			{
			    reportColumnsList.Add(new FusilReportColumnsData
			    {
			        ColumnName = "OSP",
			        DataType = FusilDataTypes.Decimal.ToString(),
			        Caption = "OSP",
			        Position = reportColumnsList.Count,
			        Width = 100
			    });
			}
			
			// The token flag adds two columns together, TokenRate and then TokenAmt.
			if (LoginUserFeatures.EnableToken == true)
			{
			    reportColumnsList.Add(new FusilReportColumnsData
			    {
			        ColumnName = "TokenRate",
			        DataType = FusilDataTypes.Decimal.ToString(),
			        Caption = "Token Rate",
			        Position = reportColumnsList.Count,
			        Width = 100
			    });

			    // TokenAmt is added only together with TokenRate.
			    reportColumnsList.Add(new FusilReportColumnsData
			    {
			        ColumnName = "TokenAmt",
			        DataType = FusilDataTypes.Decimal.ToString(),
			        Caption = "Token Amt",
			        Position = reportColumnsList.Count,
			        Width = 100
			    });
			
			}

            // BalQty is hidden; its position runs from 39 with no optional column enabled to 44
            // with all of them enabled.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "BalQty",
				DataType = FusilDataTypes.Int.ToString(),
				Caption = "BalQty",
                Position = reportColumnsList.Count,
				IsHidden=true,
				Width=100
			});

            // BId and BarcodeId are hidden identifiers and are the only columns in this list with
            // no Width set.
            reportColumnsList.Add(new FusilReportColumnsData
			{
                ColumnName = "BId",
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "BId",
                Position = reportColumnsList.Count,
				IsHidden=true
			});

			// BarcodeId follows BId, one position later.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "BarcodeId",
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "BarcodeId",
                Position = reportColumnsList.Count,
				IsHidden=true
			});

			// Vendor name and id form the same hidden name-then-id pair as the product attributes.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "VendorName",
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Vendor",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
			});

			// Hidden vendor id, paired with VendorName.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "VendorId",
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "Vendor",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
			});

			// CreatedDate is the last column, held as text and hidden.
			reportColumnsList.Add(new FusilReportColumnsData
			{
				ColumnName = "CreatedDate",
				DataType = FusilDataTypes.Text.ToString(),
				Caption = "CreatedDate",
                Position = reportColumnsList.Count,
				Width=100,
				IsHidden=true
			});

			return reportColumnsList;
		}
	}
}
