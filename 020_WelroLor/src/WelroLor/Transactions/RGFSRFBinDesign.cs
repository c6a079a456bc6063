/*
 * Builds the layout and stock ledger mapping for the SRBN transaction design.
 * GetSystemDefinedColumns writes grid sizes, header columns on H2 (including from-branch,
 * from-location and from-bin columns), summary columns on H3, footer columns on H0 and one product
 * grid on B1 into the caller's FTransFeaturesData, giving each column a running position. Login
 * features, the session document flag and the ZRA helper's check decide which optional columns
 * appear. Functionality then turns the filled object into a one-entry list that ties barcode,
 * base-unit quantity, rate and bin on B1 to the stock ledger. The constructor's object supplies
 * the context menu callback and menu data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Convert = System.Convert;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds what the constructor takes from the screen object. GetSystemDefinedColumns must run on
    /// a configData before Functionality can return anything for it.
    /// </summary>
    public class RGFSRFBinDesign
    {
        /// <summary>
        /// Stays null when obj is not an IFContextMenu; every grid menu item receives it unchanged.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Used only in Functionality, as the argument of the barcode type lookup.
        /// </summary>
        LandevelMenuItemData _fmData;
        ZRAHelper _zraHelp;


        /// <summary>
        /// obj supplies the menu item data and the context menu callback. A non-LandevelBaseTrans
        /// falls back to an empty LandevelMenuItemData, so the barcode type lookup still gets a
        /// non-null argument.
        /// </summary>
        public RGFSRFBinDesign(object obj)
        {
            // Both casts use as, so a mismatched or null obj gives null fields instead of an
            // exception.
            LandevelBaseTrans _bt = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            if (_bt != null)
            {
                // The screen's FMData is stored as is, even if it is null; only a non-screen obj
                // gets the empty fallback.
                _fmData = _bt.FMData;
            }
            else
                _fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Appends to configData's existing lists and hands back the same instance; a second call
        /// on that object would duplicate every group and column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Marks this configuration with the SRBN design name, where the SRB design writes SRB.
            configData.DefaultVS = Enums.Design.SRBN.ToString();

            // HVG Dimensions
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });
            // Column widths 70 and 30 add up to 100, and the B1 grid later spans both columns.
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // * Header Data

            HFD _hfdHeader = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = Enums.FTabs.H2.ToString()
            };

            // Each assignment expression bumps _headerIndex before passing it, so numbering starts
            // at 1: FIDate 1, FITime 2, FIBranch 3.
            int _headerIndex = 0;
            configData.HeaderColsList.Add(new FIDate(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The index goes to the helper by value, so whatever the helper adds does not
                // advance _headerIndex; CYRARELLocation takes 4 either way.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_hfdHeader.address, _headerIndex));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            // The header location and bin come before the three from columns.
            configData.HeaderColsList.Add(new CYRARELStorageBin(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            // The three from columns take 6, 7 and 8. That is two more header columns than the SRB
            // design has, so FIRemarks ends at 18 instead of 16.
            configData.HeaderColsList.Add(new RGFSTToBranch(_headerIndex = _headerIndex + 1, _hfdHeader.address, "From Branch").colData);
            // The From Location and From Bin captions are passed to the to-location and
            // to-storage-bin column types.
            configData.HeaderColsList.Add(new CYRARELToLocation(_headerIndex = _headerIndex + 1, _hfdHeader.address, "From Location").colData);
            configData.HeaderColsList.Add(new CYRARELToStorageBin(_headerIndex = _headerIndex + 1, _hfdHeader.address, "From Bin").colData);
            // The Purchases group enum is converted to its int value before reaching the column
            // constructor.
            configData.HeaderColsList.Add(new FIContraAccount(_headerIndex = _headerIndex + 1, _hfdHeader.address, true, "Purchase A/C", Convert.ToInt32(Enums.MstTypeGroups.Purchases)).colData);
            configData.HeaderColsList.Add(new FITaxClass(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            // FIRemarks closes the H2 group; without ZRA columns it sits at 18.
            configData.HeaderColsList.Add(new FIRemarks(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);

            // * Summary Data**
            HFD _hfdSummary = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = Enums.FTabs.H3.ToString()
            };
            // Summary positions continue from the header count and are placed on H3.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            // With no ZRA columns the summary runs from 19 to 22, and the footer starts at 23.
            configData.HeaderColsList.Add(new FIBillValue(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);

            //* Footer Data
            HFD _hfdFooter = new HFD(0)
            {
                address = Enums.FTabs.H0.ToString()
            };
            // Footer columns go on H0.
            configData.HeaderColsList.Add(new FIInclusive(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData);
            // DocumentStatus decides whether the attachment column exists. When on, it takes 24
            // and CYRARELDoNotAppendQty takes 25; when off, CYRARELDoNotAppendQty takes 24.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData);
            }
            // Added with no condition, this is always the last header-side column.
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData); 

            // Final 
            configData.HfdList.Add(_hfdFooter);
            // The HFD groups go in as footer, header, summary, after all their columns. Columns
            // carry their group's address string, not a reference to the HFD.
            configData.HfdList.Add(_hfdHeader);
            configData.HfdList.Add(_hfdSummary);

            // * Body Data

            BFD _bfdBody = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = Enums.FTabs.B1.ToString(),
                ColSpan = 2
            };

            // The menu items share the B1 address and the callback from the constructor, which may
            // be null.
            CustomMenuItem _cmiModify = new CustomMenuItem(_icontextMenu, "Modify")
            {
                address = _bfdBody.address
            };
            CustomMenuItem _cmiDelete = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = _bfdBody.address
            };
            // Only this item gets an explicit Header, spacing out the DeleteInvalidRows name.
            CustomMenuItem _cmiDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = _bfdBody.address,
                Header = "Delete Invalid Rows"
            };
            // A fixed array of three, so a fourth menu item needs both a larger size and its own
            // assignment.
            _bfdBody._menuItemsList = new CustomMenuItem[3];
            _bfdBody._menuItemsList[0] = _cmiModify;
            _bfdBody._menuItemsList[1] = _cmiDelete;
            _bfdBody._menuItemsList[2] = _cmiDeleteInvalidRows;
            _bfdBody.RowDefinitions = 1;

            // A separate counter restarts body positions at 1 for the B1 grid.
            int _bodyIndex = 0;

            _bfdBody.bodyColsList.Add(new FENLATROProduct(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new VELTERELArticleFormulaColumn(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FIBaseUnit(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            // FIProductHSN is given a single false flag, while the brand through pattern columns
            // each get two true flags.
            _bfdBody.bodyColsList.Add(new FIProductHSN(_bodyIndex = _bodyIndex + 1, _bfdBody.address, false).colData);
            _bfdBody.bodyColsList.Add(new FIBrand(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FICategory(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FISubCategory(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FIType(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FIColour(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FISize(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FISubType(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FIFit(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FIFashion(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FIPattern(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            // EnableExpiryDate moves every later body column one place. When off, FIPartNo is 15;
            // when on, the expiry column is 15 and FIPartNo 16.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                _bfdBody.bodyColsList.Add(new CYRARELExpiryDate(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true).colData);
            }
            _bfdBody.bodyColsList.Add(new FIPartNo(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new FPendingVNo(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FPendingQty(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FPendingBalanceQty(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new CYRARELUnitId(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFCF(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATROQty(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            // QtyInBU is the name the ledger mapping uses for both its key and its input quantity.
            _bfdBody.bodyColsList.Add(new CYRARELQtyInBU(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATRORateInBU(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATRORate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new CYRARELGross(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFFIMRP(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FIMRPAmount(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATRODiscRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATRODisc(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATROAddlDiscRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATROAddlDisc(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFGMD(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new CYRARELWinPRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new RGFPCost(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            _bfdBody.bodyColsList.Add(new RGFRSP(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true, true).colData);
            // WSP and OSP depend on separate feature flags; each one that is off moves RGFFIAV and
            // all later columns back by one.
            if (LoginUserFeatures.EnableWSP)
            {
                _bfdBody.bodyColsList.Add(new RGFWSP(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true).colData);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                _bfdBody.bodyColsList.Add(new RGFOSP(_bodyIndex = _bodyIndex + 1, _bfdBody.address, true).colData);
            }
            _bfdBody.bodyColsList.Add(new RGFFIAV(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFFICGSTRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFCGST(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFFISGSTRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFSGST(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFFIIGSTRate(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new RGFIGST(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new CYRARELNet(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FENLATROBarcodes(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            // This body bin is built as a Combo column. BBinId is the name the ledger mapping
            // reads for the bin, taken from B1 rather than from the header bins.
            _bfdBody.bodyColsList.Add(new RGFBStorageBin(_bodyIndex = _bodyIndex + 1, _bfdBody.address, Enums.FDataTypes.Combo.ToString(), true).colData);
            _bfdBody.bodyColsList.Add(new FENLATRONarration(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper is handed the list built so far; its returned columns are appended
                // after FENLATRONarration.
                _bfdBody.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_bfdBody.address, _bfdBody.bodyColsList));
            }
            //* Final
            configData.BfdList.Add(_bfdBody);
            // The same configData comes back, ready for Functionality.
            return configData;
        }

        /// <summary>
        /// Produces the same ledger mapping as the SRB design: barcode, quantity in base unit, rate
        /// and body bin on B1 under RGFS. It returns an empty list if no body definition has
        /// been added yet.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // A new list on each call, so the caller owns it.
            List<ScreenLevelFunctionalityData> _screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            int headercount = configData.HfdList.Count();
            // Only the count of BfdList is checked, so the mapping does not change with which
            // optional body columns were added.
            if (configData.BfdList.Count > 0)
            {

                // At most one B1 block is created, so the list holds zero or one entry.
                ScreenLevelFunctionalityData _screenFunctionality = new ScreenLevelFunctionalityData(0)
                {
                    address = Enums.FTabs.B1.ToString(),
                };

                // TransBarcodeType is computed anew from _fmData on each call, through a fresh
                // TransConfigHelper.
                FTransStockLedgerData _stockLedger = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData),
                    Key = CYRARELColNames.QtyInBU.ToString(),
                    BarcodeId = Enums.FCols.ProductId.ToString(),
                    BarcodeIdTabName = Enums.FTabs.B1.ToString(),
                    InputQty = CYRARELColNames.QtyInBU.ToString(),
                    InputQtyTabName = Enums.FTabs.B1.ToString(),
                    TabId = Enums.StockLedgerTabIds.RGFS.ToString(),
                    Rate = Enums.FCols.Rate.ToString(),
                    RateTabName = Enums.FTabs.B1.ToString(),
                    BinId = CYRARELColNames.BBinId.ToString(),
                    BinIdTabName = Enums.FTabs.B1.ToString(),
                };
                _screenFunctionality._screenLevelStockLedgerList.Add(_stockLedger);
                // The block is added to the result only after its ledger entry is attached, so the
                // returned block always carries that entry.
                _screenLevelFunctionalityDataList.Add(_screenFunctionality);
            }
            return _screenLevelFunctionalityDataList;
        }
    }
}
