/*
 * Builds the layout for a stock search report and a set of account column definitions for the
 * sales header. ReportDesign is the entry point. It fills a filter/options list and a result
 * columns list, names the stored procedure that supplies the rows, parses one formula column and
 * hands it, with the columns list, to a report helper. Both list builders number each entry by the
 * list's size at the moment it is added, so every entry added under a session feature flag moves
 * the positions of all later entries, while a few entries take a fixed position of 100 instead.
 * The five account structs each build one required, hidden popup column bound to the sales header
 * table, from a position and address the caller supplies.
 */
namespace WelroLor.Transactions {
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using CalveRel.Constants;
    using GarbeVik.Helpers;
    using GarbeVik.Models;
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Linq;
    using FI_SessionLib.Constants;
    using FI_SessionLib.Helpers;
    
    /// <summary>
    /// Produces the full report definition in one call to ReportDesign. The two list builders are
    /// public and can also be called on their own; each builds a new list and reads the session
    /// flags at the moment it is called, so the result follows whatever flags are set then.
    /// </summary>
    public struct StockSearchReportDesign
    {
        int _menuItemId;

        /// <summary>
        /// Assembles the report definition in a fixed order: options, then columns, then the
        /// stored-procedure settings, then the formula columns. The formula step comes last because
        /// the helper is handed the already filled reportColumnsList. A new LandevelUserReportData
        /// is returned on every call.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            this._menuItemId = menuItemId;
           
            var udata = new LandevelUserReportData();
            udata.reportOptionsList = GetReportOptionsList();
            udata.reportColumnsList = GetReportColumnsList();

            // UseSP is an int flag, set to 1 here together with SPName, so the rows for this
            // report are tied to the named stored procedure rather than to anything built in this
            // struct.
            udata.UseSP = 1;
            udata.SPName = "USP_CYRARELStockSearchReportData";
            // The parsed formula element is stored on the result and also passed on, so the helper
            // and the returned data work from the same XElement instance.
            udata.AllFormulaColsXEle = GetFormulaXElement();
            // Must run after reportColumnsList is assigned, since the helper receives that list;
            // moving it above the column step would pass it a null list.
            new LandevelUserReportsHelper().AssignFormulaColsToReportColsList(udata.AllFormulaColsXEle, udata.reportColumnsList);

            return udata;
        }

        /// <summary>
        /// Parses the formula definition from a literal on each call, so each report build gets its
        /// own XElement. It holds a single FormulaData entry named Article with an empty caption,
        /// position 9 and width 200. Its formula joins quoted one-character literals with MRP, RSP
        /// and WSP each rounded to two places, and the StringFormula type marks the result as text.
        /// </summary>
        XElement GetFormulaXElement()
        {
            return XElement.Parse(@"<Formula>
    <FormulaData ColumnName=""Article"" Caption="""" Formula=""'9'+Round(MRP,2)+'6'+Round(RSP,2)+'3'+Round(WSP,2)"" DataType=""StringFormula"" Position=""9"" Width=""200"" />
  </Formula>");
        }

        /// <summary>
        /// Builds the filter and action controls shown above the grid. Each entry takes Position =
        /// clist.Count, which is its 0-based index at insertion, so the unconditional entries run
        /// FromDate 0, ToDate 1, MBranchId 2, up to View 18. Entries added under flags shift
        /// everything after them, and BCPrint alone takes a fixed position.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var clist = new List<LandevelReportColumnsData>();
            // The date range comes first, at positions 0 and 1, typed Date so the UI can offer
            // date input for the report period.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.FromDate.ToString(),
                Caption = "FromDate",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = clist.Count,
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ToDate.ToString(),
                Caption = "ToDate",
                DataType = LandevelDataTypes.Date.ToString(),
                Position = clist.Count,
            });
            // No Caption is set here, so the branch filter keeps whatever caption
            // LandevelReportColumnsData defaults to.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.MBranchId.ToString(),               
                DataType = LandevelDataTypes.String.ToString(),
                Position = clist.Count,
            });
            // A hidden Bool filter. It still takes position 3, so hiding it does not close the gap
            // in numbering.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "IsTrans",
                DataType = LandevelDataTypes.Bool.ToString(),
                IsHidden = true,
                Position = clist.Count
            });
            // Button entries use the literal "Button" as DataType rather than an enum member, so a
            // rename on the enum side will not reach them.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "View1",
                Caption = "View By Voucher",
                Width = 120,
                DataType = "Button",
                Position = clist.Count
            });
            // Spacer entries such as this carry only a caption, a DecimalFormula type and a width;
            // no data settings are given.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "Empty20",
                Caption = " ",
                DataType = FDataTypes.DecimalFormula.ToString(),
                Width = 50,
                Position = clist.Count
            });
            // Hidden check box at position 6; like IsTrans it keeps its slot in the numbering
            // while not shown.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "MasterData",
                Caption = "Show Master Data",
                IsHidden = true,
                Width = 140,
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Position = clist.Count
            });
            // A spacer at position 7 whose caption is mostly spaces ending in "(OR)", given width
            // 1100, placed between the options above it and the product filters that start at
            // position 8.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "Empty1",
                Caption = "                                                                                                         (OR) ",
                DataType = FDataTypes.DecimalFormula.ToString(),               
                Width = 1100,
                Position = clist.Count
            });
            // Product search at position 8. MstType carries the Products enum converted to Int64
            // as its Id, and the group filter below uses the same master type.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.PId.ToString(),
                Caption = "Product",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Products) }
            });
            // Group search sits at position 9 and uses the group-search data type with the
            // Products master type.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "GroupId",
                Caption = "Group",
                DataType = LandevelDataTypes.CmdGroupSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Products) }
            });
            // TableId has no caption and takes position 10.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TableId.ToString(), 
                DataType = LandevelDataTypes.String.ToString(),                
                Position = clist.Count,
            });
            
            // Attribute filters take positions 11 to 17 in the order 1, 2, 3, 5, 6, PartNo, 4.
            // Only Brand and Category are visible; the rest are added hidden, each bound to its
            // own master type.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute1.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefBrand) }
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute2.ToString(),
                Caption = "Category",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefCategory) }
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute3.ToString(),
                IsHidden = true,
                Caption = "Sub Category",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefSubCategory) }
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute5.ToString(),
                IsHidden = true,
                Caption = "Colour",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefColour) }
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute6.ToString(),
                IsHidden = true,
                Caption = "Size",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefSize) }
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.PartNo.ToString(),
                IsHidden = true,
                Caption = "PartNo",
                DataType = LandevelDataTypes.String.ToString(),
                Position = clist.Count,
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute4.ToString(),
                IsHidden = true,
                Caption = "Type",
                DataType = LandevelDataTypes.CmdAutoSearch.ToString(),
                Position = clist.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.CYRARELDefType) }
            });
            // Unlabelled View button at position 18, the last entry whose position is the same
            // whatever flags are set.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "View",
                DataType = "Button",
                Position = clist.Count
            });
            // The check is negated, so Update Attributes is added only when
            // EnableProductMasterAttributies is false. In that case it sits at 19 and Update RSP
            // at 20; otherwise Update RSP takes 19.
            if (!FI_SessionLib.Constants.LoginUserOptions.EnableProductMasterAttributies)
            {
                clist.Add(new LandevelReportColumnsData
                {
                    ColumnName = "UpdateAttributes",
                    Caption = "Update Attributes",
                    DataType = "Button",
                    Width = 120,
                    Position = clist.Count
                });
            }
            // The two RSP update buttons are always present, so they follow View or Update
            // Attributes directly.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "UpdateRSP",
                Caption = "Update RSP",
                DataType = "Button",
                Width = 100,
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "UpdateRSPDisc",
                Caption = "Update RSP Disc",
                DataType = "Button",
                Width = 120,
                Position = clist.Count
            });
            // Token, WSP, OSP and expiry-date buttons each appear only under their own flag, and
            // each one present pushes later entries up by one. With Update Attributes and all four
            // present, the Empty spacer lands at 26; with none of them it lands at 21.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableToken)
            {
                clist.Add(new LandevelReportColumnsData
                {
                    ColumnName = "UpdateToken",
                    Caption = "Update Token",
                    DataType = "Button",
                    Position = clist.Count
                });
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                clist.Add(new LandevelReportColumnsData
                {
                    ColumnName = "UpdateWSP",
                    Caption = "Update WSP",
                    DataType = "Button",
                    Width = 100,
                    Position = clist.Count
                });
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                clist.Add(new LandevelReportColumnsData
                {
                    ColumnName = "UpdateOSP",
                    Caption = "Update OSP",
                    DataType = "Button",
                    Width = 100,
                    Position = clist.Count
                });
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                clist.Add(new LandevelReportColumnsData
                {
                    ColumnName = "UpdateExpDate",
                    Caption = "Update Exp Date",
                    DataType = "Button",
                    Width = 120,
                    Position = clist.Count
                });
            }
            // Spacer that opens the print-quantity block.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "Empty",
                Caption = "  ",
                DataType = FDataTypes.DecimalFormula.ToString(),                
                Width = 50,
                Position = clist.Count
            });
            // Qty To Print is an unsigned decimal input paired with the Fill button that follows.
            // The multiply pair after it repeats the pattern, and both buttons share the caption
            // "Fill".
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "HQtyToPrint",
                Caption = "Qty To Print",
                Width = 80,
                DataType = FDataTypes.UDecimal.ToString(),
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "FillQty",
                Caption = "Fill",
                Width = 60,
                DataType = "Button",                
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "MulQtyToPrint",
                Caption = "Multiply Qty",
                Width = 80,
                DataType = FDataTypes.UDecimal.ToString(),
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "MulQty",
                Caption = "Fill",
                Width = 60,
                DataType = "Button",
                Position = clist.Count
            });
            // The RSP increase/decrease inputs, their "(or)" spacer, and the New RSP fill and
            // update buttons are all added hidden, each still taking a count-based position.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "RSPInc",
                Caption = "RSP Inc %",
                IsHidden = true,
                Width = 80,
                DataType = FDataTypes.Decimal.ToString(),
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "Empty9",
                Caption = "(or) ",
                DataType = FDataTypes.DecimalFormula.ToString(),
                IsHidden = true,
                Width = 50,
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "RSPDec",
                Caption = "RSP Dec %",
                Width = 80,
                IsHidden = true,
                DataType = FDataTypes.Decimal.ToString(),
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "NewRSPFill",
                Caption = "New RSP Fill",
                IsHidden = true,
                Width = 100,
                DataType = "Button",
                Position = clist.Count
            });
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "UpdateNewRSP",
                Caption = "Update New RSP",
                IsHidden = true,
                Width = 120,
                DataType = "Button",
                Position = clist.Count
            });
            // Takes a fixed Position of 100 instead of the count. The largest count-based position
            // in this list is 35 (36 entries before this one with every optional entry present),
            // so 100 stays above all of them.
            clist.Add(new LandevelReportColumnsData
            {
                ColumnName = "BCPrint",
                Caption = "BC Print",
                DataType = "Button",
                Position = 100
            });
            // The caller owns the returned list; a new one is built on every call.
            return clist;
        }


        /// <summary>
        /// Builds the result grid columns. Positions again come from the list's count, except Qty
        /// To Print and BC Print, which are fixed at 100. Visible columns include branch, location,
        /// bin, voucher, product, colour, size, quantity and prices; most descriptive and vendor
        /// columns are added hidden.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var rclist = new List<LandevelReportColumnsData>(); 
            
            // Branch, location, bin and voucher columns take positions 0 to 3, each 100 wide and
            // visible.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "MBranchId",
                Caption = "Branch",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
            });

            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "BinId",
                Caption = "Bin",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
            });

            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VoucherNo",
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            });

            // TableId is visible with no caption, while TableCode, TableDescription and
            // ProductGroup are hidden; they still take positions 4 to 7.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TableId.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TableCode.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.TableDescription.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "ProductGroup",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });

            // Product is the widest of the leading columns at 120 and sits at position 8.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.PId.ToString(),
                Caption = "Product",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 120
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductCode.ToString(),
                Caption = "Product Code",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "ProductDescription",
                Caption = "Product Desc",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "BaseUnit",
                Caption = "Unit",
                DataType = LandevelDataTypes.String.ToString(),
                IsHidden = true,
                Position = rclist.Count,
                Width = 100
            });
            // Attributes 1 to 3 take positions 12 to 14 and are hidden; Colour (attribute 5) and
            // Size (attribute 6) follow at 15 and 16 and are visible. Several Add calls start on
            // the closing line of the previous one but are still separate entries.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute1.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            }); rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute2.ToString(),
                Caption = "Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            }); rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute3.ToString(),
                Caption = "Sub Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute5.ToString(),
                Caption = "Colour",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            }); rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute6.ToString(),
                Caption = "Size",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            // Part, design and style numbers and attribute 4 take positions 17 to 20, all hidden.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.PartNo.ToString(),
                Caption = "Part No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.DesignNo.ToString(),
                Caption = "Design No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.StyleNo.ToString(),
                Caption = "Style No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.ProductAttribute4.ToString(),
                Caption = "Type",
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.RspStartDate.ToString(),
                Caption = "DNA Disc",
                IsHidden = true,
                DataType = LandevelDataTypes.CheckBox.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            // Vendor id, code and description take positions 22 to 24, all hidden and 120 wide.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VendorId",
                Caption = "Vendor",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 120,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VendorCode",
                Caption = "Vendor Code",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 120,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "VendorDescription",
                Caption = "Vendor Description",
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 120,
                IsHidden = true
            });


            // The if has no braces and covers only this Add. When the flag is on, Expiry Date
            // takes position 25 and every later count-based column moves up by one.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                    Caption = "Expiry Date",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });

            // TotalSum marks the quantity column to be totalled. It lands at 26 with expiry
            // enabled, or 25 without it.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "BalQty",
                Caption = "Qty",                
                DataType = LandevelDataTypes.UDecimal.ToString(),
                Position = rclist.Count,
                Width = 100,
                TotalSum = true
            });
            // P Rate uses the Rate data type, while PCost, MRP and RSP use Decimal.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.PRate.ToString(),
                Caption = "P Rate",
                DataType = LandevelDataTypes.Rate.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = CYRARELColNames.PCost.ToString(),
                Caption = "PCost",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "RateConversion",
                Caption = "RateConversion",
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            // MRP and RSP are the visible price columns, and both also feed the Article formula
            // built in GetFormulaXElement.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.MRP.ToString(),
                Caption = "MRP",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.RSP.ToString(),
                Caption = "RSP",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            // New RSP and the two RSP discount columns are added hidden, after RSP.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = "NewRSP",
                Caption = "New RSP",
                IsHidden = true,
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = rclist.Count,
                Width = 100
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                Caption = "RSP Disc Rate",
                DataType = LandevelDataTypes.Rate.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = CYRARELColNames.RSPDisc.ToString(),
                Caption = "RSP Disc",
                DataType = LandevelDataTypes.Decimal.ToString(),
                Position = rclist.Count,
                Width = 100,
                IsHidden = true
            });

            // Qty To Print is the one column here set ReadOnly = false, and it is totalled like
            // Qty. Its Position is fixed at 100 rather than taken from the count.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = FCols.HQtyToPrint.ToString(),
                Caption = "Qty To Print",
                DataType = LandevelDataTypes.UDecimal.ToString(),
                Position = 100,
                ReadOnly = false,
                Width = 100,
                TotalSum = true
            });

            // BC Print is an editable check box and also carries Position 100, the same value as
            // Qty To Print above.
            rclist.Add(new LandevelReportColumnsData
            {
                ColumnName = CYRARELColNames.BCPrint.ToString(),
                Caption = "BC Print",
                DataType = LandevelDataTypes.EditableCheckBox.ToString(),
                Position = 100,
                Width = 100
            });
            // Positions here resume from the list count, not from 100. With expiry enabled and
            // neither fixed column skipped, WSP takes 37; without expiry it takes 36.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.WSP.ToString(),
                    Caption = "WSP",
                    DataType = LandevelDataTypes.Decimal.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.OSP.ToString(),
                    Caption = "OSP",
                    DataType = LandevelDataTypes.Decimal.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
            }
            // Branch-wise barcode rates add three columns together: a second column captioned
            // "Branch" under BarcodeBranchId, then BRSP1 and BRSP2.
            if (FI_SessionLib.Constants.LoginUserOptions.EnableBranchWiseBarcodeRates)
            {
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = FCols.BarcodeBranchId.ToString(),
                    Caption = "Branch",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.BRSP1.ToString(),
                    Caption = "BRSP1",
                    DataType = LandevelDataTypes.Decimal.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.BRSP2.ToString(),
                    Caption = "BRSP2",
                    DataType = LandevelDataTypes.Decimal.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
            }
            // The token feature adds a rate column and an amount column, matching the Update Token
            // button added under the same flag in the options list.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableToken)
            {
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.TokenRate.ToString(),
                    Caption = "Token Rate",
                    DataType = LandevelDataTypes.Rate.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
                rclist.Add(new LandevelReportColumnsData
                {
                    ColumnName = CYRARELColNames.TokenAmt.ToString(),
                    Caption = "Token Amt",
                    DataType =LandevelDataTypes.Decimal.ToString(),
                    Position = rclist.Count,
                    Width = 100
                });
            }
            // Columns added under flags appear only when their flag is set at call time, so the
            // column count varies with the session options.
            return rclist;
        }
    }

    /// <summary>
    /// Wraps one Cash A/C column definition: a required, hidden popup auto-search bound to the
    /// CashAccId column of the sales header table, tagged with the V2020 version.
    /// </summary>
    public struct CYRARELCashAccount
    {
        /// <summary>
        /// The only field; callers read the column definition from here after construction.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied into the definition as given, with no checks; the other
        /// settings are fixed.
        /// </summary>
        public CYRARELCashAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CashAccId.ToString(),
                DataType = FDataTypes.CmdAutoSearch.ToString(),
                Caption = "Cash A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CYRARELCashAcs), Name = MstTypeGroups.AccountsAndBanks.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CashAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Version = Convert.ToInt32(FVersion.V2020),
                IsPopupColumn = true,
                IsHidden = true
            };
        }
    }
    
    /// <summary>
    /// Same layout as the cash column, but bound to CardAccId, captioned Card A/C, with both the
    /// master type group's Id and its Name taken from ARCards.
    /// </summary>
    public struct CYRARELCardAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// As with the cash column, only position and address vary between instances.
        /// </summary>
        public CYRARELCardAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CardAccId.ToString(),
                DataType = FDataTypes.CmdAutoSearch.ToString(),
                Caption = "Card A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ARCards), Name = MstTypeGroups.ARCards.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CardAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Version = Convert.ToInt32(FVersion.V2020),
                IsPopupColumn = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// First UPI column. It uses the ARCards group like the card column, keeps the V2020 version,
    /// and also sets EditCatogery to Invoice, which the cash and card columns do not.
    /// </summary>
    public struct RGFUPIAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address flow straight into the definition; every other property is the same
        /// for each instance.
        /// </summary>
        public RGFUPIAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.UPIAccId.ToString(),
                DataType = FDataTypes.CmdAutoSearch.ToString(),
                IsRequired = true,
                Caption = "UPI A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ARCards), Name = MstTypeGroups.ARCards.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.UPIAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Invoice.ToString(),
                Version = Convert.ToInt32(FVersion.V2020),
                IsPopupColumn = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// This is the second UPI account column. It is keyed by the shared FCols name rather than an
    /// CYRAREL name. Unlike the first UPI column, it sets no Version.
    /// </summary>
    public struct RGFUPIAccount2
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds the definition from the caller's position and address; ColumnName and
        /// TableColumnName are both the shared FCols name.
        /// </summary>
        public RGFUPIAccount2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.UPIAccId2.ToString(),
                DataType = FDataTypes.CmdAutoSearch.ToString(),
                IsRequired = true,
                Caption = "UPI A/C2",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ARCards), Name = MstTypeGroups.ARCards.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPIAccId2.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Invoice.ToString(),
                IsPopupColumn = true,
                IsHidden = true
            };
            if (new FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Third UPI column, built the same way as the second: FCols.UPIAccId3 serves as both column
    /// and table column name, EditCatogery is Invoice and no Version is set.
    /// </summary>
    public struct RGFUPIAccount3
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor sets colData first, so the version check that follows works on a fully
        /// built definition.
        /// </summary>
        public RGFUPIAccount3(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.UPIAccId3.ToString(),
                DataType = FDataTypes.CmdAutoSearch.ToString(),
                IsRequired = true,
                Caption = "UPI A/C3",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ARCards), Name = MstTypeGroups.ARCards.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPIAccId3.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Invoice.ToString(),
                IsPopupColumn = true,
                IsHidden = true
            };
            if (new FVersionHelper().CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
