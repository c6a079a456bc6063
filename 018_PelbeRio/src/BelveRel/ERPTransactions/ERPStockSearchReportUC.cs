/*
 * Shows a stock search report in a grid and connects its buttons and a right-click menu to barcode
 * maintenance controls. The constructor hands the menu item id and design to the base
 * DynamicUserReports, builds the context menu, attaches it to the Barcodes column and enables
 * editing of the print quantity. Header buttons are routed by column name. View runs only after
 * Validation finds at least one filter set, the update buttons open an updation control over the
 * whole grid source, and any other name goes to the base class. Context menu entries open similar
 * controls for the single row held in the menu's Tag. StockSearchReportDesign supplies the default
 * options and columns, which RestoreDefaultConfig also uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using GarbeVik;
using FI_MessageLib.Helper;

using GarbeVik.Models;
using FI_TransDesigner.CustomControls;
using System.Data;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using Newtonsoft.Json;
using System.Data.SqlClient;
using FI_SessionLib;
using DevExpress.Xpf.Grid;

namespace BelveRel.ERPTransactions
{
    public class ERPStockSearchReportUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for the same menu item.
        /// </summary>
        private int menuItemId;
        /// <summary>
        /// The design this control was created with; Validation reads the user's filter selections
        /// from its _reportOptData.
        /// </summary>
        private LandevelUserReportData _reportData;
        /// <summary>
        /// One menu shared by all entries; every handler looks in its Tag for the row to act on.
        /// </summary>
        CustomContextMenu _contextMenu;
        /// <summary>
        /// The base constructor receives null as its third argument. _contextMenu must be created
        /// before GetMenuItem runs, because that method clears and fills it.
        /// </summary>
        public ERPStockSearchReportUC(int fmmenuItemId, LandevelUserReportData reportData)
            : base(fmmenuItemId, reportData, null)
        {
            menuItemId = fmmenuItemId;

            _reportData = reportData;
            _contextMenu = new CustomContextMenu();

            // Entries are created before the menu is attached to the Barcodes column, so the grid
            // receives a menu that is already filled.
            GetMenuItem();

            _design.AddContextMenuToGrid(_contextMenu, "Barcodes");

            _design.EnableQtyToPrintToEditMode();
        }

        /// <summary>
        /// Dispatches on ColumnName, and a null column does nothing. The case labels must equal the
        /// ColumnName strings in the option list. From StockSearchReportDesign, View and
        /// UpdateAttributes match cases here, and BCPrint reaches the base class through the
        /// default branch.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData,
            DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":                        
                        // With no filter chosen, Validation shows its warning and the base View
                        // handling is skipped.
                        if (!Validation())
                        {
                            return;
                        }
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;                    
                    case "UpdateRSP":
                        UpdateRSPProcess();
                        break;
                    case "UpdateToken":
                        UpdateTokenProcess();
                        break;
                    case "UpdateAttributes":
                        UpdateAttributesProcess();
                        break;
                    case "UpdateWSP":
                        UpdateWSPProcess();
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Per-row buttons, such as the BC Print column, are forwarded to the base unchanged; a
        /// null column is ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData,
            DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// Runs only when the logged-in user's features enable WSP; otherwise this button does
        /// nothing.
        /// </summary>
        private void UpdateWSPProcess()
        {
            if (LoginUserFeatures.EnableWSP)
            {
                // The control receives the grid's whole body data source rather than one row. The
                // summary is refreshed inside the using block, before the control is disposed at
                // its end.
                using (ERPBarcodesWSPUpdationUC cs = new ERPBarcodesWSPUpdationUC(_design.GetBodyDataSource()))
                {
                    _design.UpdateSummary();
                }
            }

        }

        /// <summary>
        /// Follows the same pattern as the WSP update but without a feature check: a control over
        /// the full body source, then a summary refresh, then disposal.
        /// </summary>
        private void UpdateAttributesProcess()
        {
            using (ERPBarcodeAttributesUpdationUC cs = new ERPBarcodeAttributesUpdationUC(_design.GetBodyDataSource()))
            {
                _design.UpdateSummary();
            }
        }

        /// <summary>
        /// Token updation over every row in the grid source, followed by a summary refresh.
        /// </summary>
        private void UpdateTokenProcess()
        {
            using (ERPBarcodesTokenUpdationUC cs = new ERPBarcodesTokenUpdationUC(_design.GetBodyDataSource()))
            {
                _design.UpdateSummary();
            }
        }

        /// <summary>
        /// Rate updation over every row in the grid source, followed by a summary refresh.
        /// </summary>
        private void UpdateRSPProcess()
        {
            using (ERPBarcodesRatesUpdationUC cs = new ERPBarcodesRatesUpdationUC(_design.GetBodyDataSource()))
            {
                _design.UpdateSummary();
            }
        }

        /// <summary>
        /// Returns true when any of the seven master filters has a selected Id above zero, or when
        /// the serial number or barcode text is non-empty. Example: if only Colour is chosen with
        /// Id 4, the Colour test yields true. If nothing is chosen and both strings are null or
        /// empty, the warning is shown and false is returned. The member names are the FCols names
        /// of the options built in StockSearchReportDesign.
        /// </summary>
        private bool Validation()
        {
            if (_reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.ProductGroup.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Brand.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Category.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.SubCategory.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Type.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Colour.ToString()).Id > 0 ||
                _reportData._reportOptData.GetCommonMstDataResultOfMember(FCols.Size.ToString()).Id > 0 ||
                !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(FCols.SerialNo.ToString())) ||
                !string.IsNullOrEmpty(_reportData._reportOptData.GetStringResultOfMember(FCols.Barcodes.ToString())))
            {
                return true;
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Warning, "Please select atleast one Attribute.");
                return false;
            }
        }
        /// <summary>
        /// Clears the menu first so repeated calls do not stack entries, then creates each entry
        /// and wires its Click to the matching handler below.
        /// </summary>
        private void GetMenuItem()
        {
            _contextMenu.Items.Clear();

            var erpbarRenameMi = new MenuItem {Header = "Barcode Rename"};
            erpbarRenameMi.Click += erpbarRenameMi_Click;

            MenuItem erpbarRatesUpdationMi = new MenuItem { Header = "Barcode Rates Updation" };
            erpbarRatesUpdationMi.Click += erpbarRatesUpdationMi_Click;

            var erpbarAttributesUpdationMi = new MenuItem { Header = "Barcode Attributes Updation" };
            erpbarAttributesUpdationMi.Click += erpbarAttributesUpdationMi_Click;

            MenuItem erpbarTokenUpdationMi = new MenuItem { Header = "Barcode Token Updation" };
            erpbarTokenUpdationMi.Click += erpbarTokenUpdationMi_Click;

            MenuItem erpbarWSPUpdationMi = new MenuItem { Header = "Barcode WSP Updation" };
            erpbarWSPUpdationMi.Click += erpbarWSPUpdationMi_Click;

            _contextMenu.Items.Add(erpbarRenameMi);
            _contextMenu.Items.Add(erpbarAttributesUpdationMi);
        }

        /// <summary>
        /// Adds the WSP feature check to the same guard chain the other menu handlers use. The
        /// sender must be a MenuItem and the menu's Tag a DataRowView. The control then works on
        /// that one DataRow, and the summary is refreshed before disposal.
        /// </summary>
        private void erpbarWSPUpdationMi_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUserFeatures.EnableWSP && sender is MenuItem)
            {
                if (_contextMenu.Tag != null & _contextMenu.Tag is DataRowView)
                {
                    DataRowView cs = (DataRowView) _contextMenu.Tag;
                    if (cs != null)
                    {
                        using (ERPBarcodesWSPUpdationUC rs = new ERPBarcodesWSPUpdationUC(cs.Row))
                        {
                                _design.UpdateSummary();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the token updation control for just the tagged row. If Tag is null or holds
        /// another type, nothing happens.
        /// </summary>
        private void erpbarTokenUpdationMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null & _contextMenu.Tag is DataRowView)
                {
                    DataRowView cs = (DataRowView)_contextMenu.Tag;
                    if (cs != null)
                    {
                        using (ERPBarcodesTokenUpdationUC rs = new ERPBarcodesTokenUpdationUC(cs.Row))
                        { 
                                _design.UpdateSummary();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attribute updation for the single tagged row, with the same guards and the same summary
        /// refresh.
        /// </summary>
        private void erpbarAttributesUpdationMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null & _contextMenu.Tag is DataRowView)
                {
                    DataRowView cs = (DataRowView)_contextMenu.Tag;
                    if (cs != null)
                    {
                        using (ERPBarcodeAttributesUpdationUC rs = new ERPBarcodeAttributesUpdationUC(cs.Row))
                        {
                            _design.UpdateSummary();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rate updation for the single tagged row, with the same guards and the same summary
        /// refresh.
        /// </summary>
        private void erpbarRatesUpdationMi_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null & _contextMenu.Tag is DataRowView)
                {
                    DataRowView cs = (DataRowView) _contextMenu.Tag;
                    if (cs != null)
                    {
                        using (ERPBarcodesRatesUpdationUC rs = new ERPBarcodesRatesUpdationUC(cs.Row))
                        {
                            _design.UpdateSummary();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rename also acts on the tagged row, but the summary is not refreshed afterwards.
        /// </summary>
        private void erpbarRenameMi_Click(object sender, RoutedEventArgs e)
        {

            if (sender is MenuItem)
            {
                if (_contextMenu.Tag != null & _contextMenu.Tag is DataRowView)
                {
                    DataRowView cs = (DataRowView)_contextMenu.Tag;
                    if (cs != null)
                    {
                        using (ERPBarcodeRenameUC rs = new ERPBarcodeRenameUC(cs.Row))
                        {
                            
                        }
                    }
                }
            }
        }

        

        #region Restore Default

        /// <summary>
        /// Returns a new default design from StockSearchReportDesign for this control's menu item
        /// id. The struct is created inline, so ReportDesign sets the field on that temporary
        /// value.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            return new StockSearchReportDesign().ReportDesign(menuItemId);
        }

        #endregion
    }

    /// <summary>
    /// Default layout for the stock search. ReportDesign gathers the options and columns and names
    /// the stored procedure through the spFin_Rpt_StockSearchNew member; the list builders hold no
    /// state.
    /// </summary>
    public struct StockSearchReportDesign
    {
        private int _menuItemId;

        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            LandevelUserReportData data = new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.spFin_Rpt_StockSearchNew.ToString()
            };
            return data;
        }
        
        /// <summary>
        /// Builds the filter options in order, with Position equal to the index at insertion:
        /// Product 0, Barcodes 1, up to Type 8, View 9 and UpdateAttributes 10. Each Struct option
        /// carries a MstType whose Id is a MstTypeId value converted to long. These are the
        /// selections Validation reads back by name.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            var data = new List<LandevelReportColumnsData>();
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.ProductGroup.ToString(),
                Caption = "Product",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Product) }
            });
            // Barcodes has no Caption; Validation reads it as text.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.Brand) }
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Category.ToString(),
                Caption = "Category",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductCategories) }
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.SubCategory.ToString(),
                Caption = "Sub Category",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductSubCategory) }
            });
             
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Colour.ToString(),
                 Caption = "Colour",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductColor) }
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Size.ToString(),
                 Caption = "Size",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                 MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductSize) }
            });
            // SerialNo is captioned PartNo here and Part No in the grid columns.
            data.Add(new LandevelReportColumnsData()
            {
                 ColumnName = FCols.SerialNo.ToString(),
                 Caption = "PartNo",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                 
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Type.ToString(),
                 Caption = "Type",
                DataType = LandevelDataTypes.Struct.ToString(),
                Position = data.Count,
                 MstType = new ReportCMD { Id = Convert.ToInt64(MstTypeId.ProductType) }
            });
            // The button options use the literal Button as DataType. View is the button that
            // Validation guards in HeaderButtonProcess.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName ="View",
                DataType = "Button",
                Position = data.Count
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName ="UpdateAttributes",
                 Caption = "Update Attributes",
                DataType = "Button",
                Position = data.Count
            });
            // BC Print has a fixed Position of 50 instead of its index, which would be 11.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName ="BCPrint",
                Caption = "BC Print",
                DataType = "Button",
                Position = 50,
            });
            return data;
        }

        /// <summary>
        /// Builds the grid columns in order, with Position again equal to the index. BarcodeId and
        /// Style are hidden, along with Brand, Category, Sub Category, Part No, Design No, Style No
        /// and Type.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            var data = new List<LandevelReportColumnsData>();
            
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BranchId",
                 Caption = "Branch",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "BinId",
                 Caption = "Bin",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden=true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Style.ToString(),
                 DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100,
                IsHidden = true
            });
            
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ProductGroup",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden=true
            });            
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.ProductGroup.ToString(),
                Caption = "Product",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Category.ToString(),
                 Caption = "Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.SubCategory.ToString(),
                 Caption = "Sub Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100,
                IsHidden=true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Colour.ToString(),
                 Caption = "Colour",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Size.ToString(),
                 Caption = "Size",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });
            data.Add(new LandevelReportColumnsData()
            {
               ColumnName = FCols.SerialNo.ToString(),
                 Caption = "Part No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100,
                IsHidden=true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                 Caption = "Design No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.StyleNo.ToString(),
                Caption = "Style No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100,
                IsHidden = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Type.ToString(),
                 Caption = "Type",
                IsHidden =true ,
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width=100
            });           
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "RackId",
                Caption = "Rack",
                DataType = LandevelDataTypes.String.ToString(),
                Position = data.Count,
                Width = 100
            });
            // Avl Qty and Qty are both Int columns with TotalSum. Only Qty sets ReadOnly to false,
            // which makes it the editable quantity.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = "SPAvlQty",
                 Caption = "Avl Qty",
                DataType = LandevelDataTypes.Int.ToString(),
                Position = data.Count,
                Width=100,
                TotalSum = true
            });
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Qty.ToString(),
                 Caption = "Qty",
                DataType = LandevelDataTypes.Int.ToString(),
                Position = data.Count,
                Width=100,
                TotalSum = true,
                ReadOnly = false
            });
            // A per-row Button column whose clicks go through BodyButtonProcess to the base class.
            data.Add(new LandevelReportColumnsData()
            {
                ColumnName = ERPTransCols.BCPrint.ToString(),
                Caption = "BC Print",
                DataType = "Button",
                Position = data.Count,
                Width=100
            });
            return data;
        }
    }
}
