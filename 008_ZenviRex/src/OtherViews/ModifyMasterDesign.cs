/*
 * Builds the search header, the main grid and the context menu for a master-modification screen.
 * GetSystemDefinedColumns registers two design rows, adds a header section with four search
 * controls, and adds a body grid. The grid's columns are four fixed ones followed by the property
 * columns the caller supplies. The menu always holds Edit, Rename, Move and Inactive, and it also
 * gets Stock Ledger for the tab-wise master type. Every menu entry references the context-menu
 * handler captured by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenviRex.MastersData;
using CalroVio.Enums;
using ZenviRex.Helpers;
using ZenviRex.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Xpf.Core.Native;
namespace ZenviRex.OtherViews {
    public struct ModifyMasterDesign {
        /// <summary>
        /// If the struct is created through its parameterless default, this field stays null and
        /// every menu entry receives null.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public ModifyMasterDesign(IFContextMenu contextMenu) {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, List<FMstColumnPropertiesData> propColsList, int masterTypeId) {

            #region Body UI
            // Two design rows are registered: row 0 with height 10 and row 1 with height 90.
            // Below, the header section sets RowDefinitions to Zero and the grid sets it to One.
            configData.DesignList.Add(new MstConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new MstConfigDesignData { Row = 1, RowHeight = 90 });


            //HeaderBox GRID
            MstHFD _HFBoxGrid = new MstHFD((int)FTabRowDefinitions.Zero);
            _HFBoxGrid.RowDefinitions = (int)FTabRowDefinitions.Zero;
            _HFBoxGrid.address = FTabs.HFBG.ToString();
            // Pre-increment numbers the search controls 1 to 4 in the order name search, Find,
            // All, Clear.
            var counter = 0;
            configData.HeaderColsList.Add(new FINameSearch(++counter, _HFBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIFind(++counter, _HFBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIAll(++counter, _HFBoxGrid.address).colData);
            configData.HeaderColsList.Add(new FIClear(++counter, _HFBoxGrid.address).colData);
            configData.HfdList.Add(_HFBoxGrid);

            //GRID
            MstBFD body = new MstBFD((int)FTabRowDefinitions.Two);
            body.address = FTabs.BFD.ToString();
            // Unlike ModifyGroupDesign, this grid sets RowDefinitions to One after construction
            // and turns on the group panel.
            body.RowDefinitions = (int)FTabRowDefinitions.One;
            body.ShowGroupPanel = true;
            body.RequiredFooter = (int)TabControlBoolen.True;
            body.SetShowFilterRow((int)TabControlBoolen.True);
            body._customMenuItemsList = ContextMenusList(masterTypeId);
            // Each fixed column takes the list count at creation, so Name gets index 0 and Group
            // gets index 1.
            body.bodyColsList.Add(new FIMstModifyNameStr(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new FIMstModifyGroupStr(body.bodyColsList.Count(), body.address).colData);
            var _code = new FIMstModifyCode(body.bodyColsList.Count(), body.address).colData;
            var _desc = new FIMstModifyDescription(body.bodyColsList.Count(), body.address).colData;
            body.bodyColsList.Add(_code);
            body.bodyColsList.Add(_desc);
            // The property columns are appended after the four fixed ones. They keep the
            // propColsList order and whatever indexes they already carry.
            body.bodyColsList.AddRange(propColsList);

            configData.BfdList.Add(body);

            #endregion

            return configData;
        }

        /// <summary>
        /// Returns the same four entries as ModifyGroupDesign, in the order Edit, Rename, Move,
        /// Inactive, and for one master type appends a fifth.
        /// </summary>
        private List<CustomSettings> ContextMenusList(int masterTypeId) {
            List<CustomSettings> _customsettingsList = new List<CustomSettings>();

            CustomSettings new_customfind = new CustomSettings();
            new_customfind.Header = "Inactive";
            new_customfind.imgSrc = DXImageHelper.GetImageSource("DevAV/Actions/About_32x32.png");
            new_customfind._ifContextmenu = _icontextMenu;

            CustomSettings move_customfind = new CustomSettings();
            move_customfind.Header = "Move";
            move_customfind.imgSrc = DXImageHelper.GetImageSource("Replace", ImageSize.Size32x32, ImageType.Colored);
            move_customfind._ifContextmenu = _icontextMenu;
            CustomSettings rename_customfind = new CustomSettings();
            rename_customfind.Header = "Rename";
            rename_customfind.imgSrc = DXImageHelper.GetImageSource("Images/Actions/EditName_32x32.png");
            rename_customfind._ifContextmenu = _icontextMenu;
            CustomSettings edit_customfind = new CustomSettings();
            edit_customfind.Header = "Edit";
            edit_customfind.imgSrc = DXImageHelper.GetImageSource("Edit", ImageSize.Size32x32, ImageType.Colored);
            edit_customfind._ifContextmenu = _icontextMenu;
            _customsettingsList.Add(edit_customfind);
            _customsettingsList.Add(rename_customfind);
            _customsettingsList.Add(move_customfind);
            _customsettingsList.Add(new_customfind);

            // Only the tab-wise master type gets Stock Ledger. masterTypeId is compared with the
            // enum's integer value, so any other id yields just the four base entries.
            if (masterTypeId.Equals(Convert.ToInt32(MstTypeId.TabWise))) {
                CustomSettings stockledger_customact = GetSLMenuItem();
                if (stockledger_customact != null)
                    _customsettingsList.Add(stockledger_customact);
            }

            return _customsettingsList;
        }

        /// <summary>
        /// Builds a new entry on each call, with an SVG icon rendered into an image source and the
        /// captured context-menu handler attached.
        /// </summary>
        private CustomSettings GetSLMenuItem() {
            return new CustomSettings {
                Header = "Stock Ledger",
                imgSrc = WpfSvgRenderer.CreateImageSource(DXImageHelper.GetImageUri("SvgImages/Chart/ChartType_Line3DStacked.svg"), null),

                _ifContextmenu = _icontextMenu
            };
        }



        /// <summary>
        /// Looks for the first configured module in the order Commercial Management, Inventory
        /// Control, Purchase, Testing, Sales, and takes that module's stock-account report. It
        /// returns the Stock Ledger entry when the session user id is 1 or when that report's menu
        /// item has CanView equal to 1. In every other case, including a null or empty module list,
        /// it returns null.
        /// </summary>
        private CustomSettings AssignSLContextMenu() {
            // Only the first matching module is checked. If Commercial Management is configured
            // but its report cannot be viewed, the result is null even when a later module would
            // allow it.
            if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList != null && FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Count > 0) {
                if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(GALBEVIKModule.CommercialManagement))) {
                    // FirstOrDefault yields null when no menu item has this report id. In that
                    // case the result is null for every user except id 1.
                    var _fusilmenuitem = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.COMGStockAccount))).FirstOrDefault();
                    // User id 1 gets the entry without the menu item's CanView being consulted.
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1) {
                        return GetSLMenuItem();
                    } else if (_fusilmenuitem != null) {
                        if (_fusilmenuitem.CanView.Equals(1)) {
                            return GetSLMenuItem();
                        }
                    }
                } else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(GALBEVIKModule.InventoryControl))) {
                    var _fusilmenuitem = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.INVStockAccount))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1) {
                        return GetSLMenuItem();
                    } else if (_fusilmenuitem != null) {
                        if (_fusilmenuitem.CanView.Equals(1)) {
                            return GetSLMenuItem();
                        }
                    }
                } else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(GALBEVIKModule.Purchase))) {
                    var _fusilmenuitem = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.PURStockAccount))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1) {
                        return GetSLMenuItem();
                    } else if (_fusilmenuitem != null) {
                        if (_fusilmenuitem.CanView.Equals(1)) {
                            return GetSLMenuItem();
                        }
                    }
                } else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(GALBEVIKModule.Testing))) {
                    var _fusilmenuitem = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.TSTStockAccount))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1) {
                        return GetSLMenuItem();
                    } else if (_fusilmenuitem != null) {
                        if (_fusilmenuitem.CanView.Equals(1)) {
                            return GetSLMenuItem();
                        }
                    }
                } else if (FI_SessionLib.Constants.LoginUserSession._AppConfigModulesList.Contains(FI_SessionLib.Constants.LoginUserSession.GetEnumDescription(GALBEVIKModule.Sales))) {
                    var _fusilmenuitem = FI_SessionLib.Constants.LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(ReportIds.SLSStockAccount))).FirstOrDefault();
                    if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1) {
                        return GetSLMenuItem();
                    } else if (_fusilmenuitem != null) {
                        if (_fusilmenuitem.CanView.Equals(1)) {
                            return GetSLMenuItem();
                        }
                    }
                }
            }
            return null;
        }
    }
}
