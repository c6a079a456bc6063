/*
 * Builds the layout and stock ledger mapping for one transaction screen. GetSystemDefinedColumns
 * fills a caller's FTransFeaturesData with grid sizes, header columns on H2, summary columns on
 * H3, footer columns on H0 and one product grid on B1, numbering positions with running counters.
 * Some columns appear only under a login feature, a session flag or the ZRA helper's integration
 * check. Functionality then reads the same object and returns one B1 entry that maps barcode,
 * base-unit quantity, rate and bin into the stock ledger. The constructor's object supplies the
 * menu data for barcode types and the callback for the row menu.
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
    /// Both methods read the fields set by the constructor. Functionality expects a configData
    /// already filled by GetSystemDefinedColumns, so build the design with the screen object and
    /// call the two methods in that order.
    /// </summary>
    public class RGFSRFBDesign
    {
        /// <summary>
        /// Null when obj does not implement IFContextMenu; it is handed unchanged to each row menu
        /// item built below.
        /// </summary>
        IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, where it is passed to the barcode type lookup for the ledger
        /// mapping.
        /// </summary>
        LandevelMenuItemData _fmData;
        ZRAHelper _zraHelp;
       
        /// <summary>
        /// obj is usually the owning transaction screen. It is also cast to IFContextMenu so the
        /// grid row menu can call back into it. If obj is not a LandevelBaseTrans, an empty
        /// LandevelMenuItemData is used, so the barcode type lookup in Functionality still gets a
        /// non-null argument.
        /// </summary>
        public RGFSRFBDesign(object obj)
        {
            // The as casts give null rather than throwing for any other type, so the constructor
            // accepts any object, including null. obj may satisfy one cast and not the other.
            LandevelBaseTrans _bt = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            if (_bt != null)
            {
                // FMData is stored as it is; this branch does not replace a null FMData with the
                // empty fallback.
                _fmData = _bt.FMData;
            }
            else
                _fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Adds to the lists already on configData instead of replacing them and returns that same
        /// instance, so calling it twice on one object would add every group and column twice.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Sets DefaultVS to the SRB design name; the companion bin design writes SRBN here
            // instead.
            configData.DefaultVS = Enums.Design.SRB.ToString();

            // HVG Dimensions
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60 });
            // The two column widths add up to 100 (70 + 30), and the body grid below spans both
            // with ColSpan = 2.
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

            // Positions start at 1 because each assignment expression increments _headerIndex and
            // passes the new value. FIDate gets 1, FITime 2 and FIBranch 3, and without ZRA
            // columns FIRemarks ends at 16.
            int _headerIndex = 0;
            configData.HeaderColsList.Add(new FIDate(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITime(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIBranch(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper gets the current index as a plain int, so it cannot advance
                // _headerIndex; CYRARELLocation still takes 4 whether or not these columns were
                // added.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_hfdHeader.address, _headerIndex));
            }
            configData.HeaderColsList.Add(new CYRARELLocation(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            // The to-branch column type is reused here under the caption From Branch; the two
            // flags go straight to its constructor.
            configData.HeaderColsList.Add(new CYRARELToBranch(_headerIndex = _headerIndex + 1, _hfdHeader.address, "From Branch", false, true).colData);
            // Convert.ToInt32 turns the Purchases group enum into its numeric value for this
            // column's constructor.
            configData.HeaderColsList.Add(new FIContraAccount(_headerIndex = _headerIndex + 1, _hfdHeader.address, true, "Purchase A/C", Convert.ToInt32(Enums.MstTypeGroups.Purchases)).colData);
            configData.HeaderColsList.Add(new FITaxClass(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(_headerIndex = _headerIndex + 1, _hfdHeader.address).colData);

            // * Summary Data**
            HFD _hfdSummary = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = Enums.FTabs.H3.ToString()
            };
            // The summary columns go on H3. Their positions continue from the header count
            // rather than starting again at 1.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);
            // With no ZRA columns the four summary columns take 17 to 20, so the footer starts at
            // 21.
            configData.HeaderColsList.Add(new FIBillValue(_headerIndex = _headerIndex + 1, _hfdSummary.address).colData);

            //* Footer Data
            HFD _hfdFooter = new HFD(0)
            {
                address = Enums.FTabs.H0.ToString()
            };
            // The footer sits on H0.
            configData.HeaderColsList.Add(new FIInclusive(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData);
            // The attachment column exists only while the session's DocumentStatus flag is on.
            // With it off, CYRARELDoNotAppendQty takes 22 instead of 23.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData);
            }
            // This column is added with no condition and nothing follows it, so it is always the
            // last header-side column.
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(_headerIndex = _headerIndex + 1, _hfdFooter.address).colData);

            // Final 

            configData.HfdList.Add(_hfdFooter);
            // The groups are listed footer, header, summary, which is not the order their columns
            // were numbered in. Each column names its group only by the address string it copied,
            // so the HFDs can be added last.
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

            // Each row menu item gets the possibly null callback and a name string, and is tied to
            // the grid through the B1 address.
            CustomMenuItem _cmiModify = new CustomMenuItem(_icontextMenu, "Modify")
            {
                address = _bfdBody.address
            };
            CustomMenuItem _cmiDelete = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = _bfdBody.address
            };
            // Only this item sets Header, giving a spaced caption for the DeleteInvalidRows name;
            // the other two keep CustomMenuItem's default.
            CustomMenuItem _cmiDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = _bfdBody.address,
                Header = "Delete Invalid Rows"
            };
            // The array is sized to exactly three, so adding another item means growing this size
            // as well as filling the new slot.
            _bfdBody._menuItemsList = new CustomMenuItem[3];
            _bfdBody._menuItemsList[0] = _cmiModify;
            _bfdBody._menuItemsList[1] = _cmiDelete;
            _bfdBody._menuItemsList[2] = _cmiDeleteInvalidRows;
            _bfdBody.RowDefinitions = 1;

            // Body positions use their own counter, so the B1 grid numbers again from 1,
            // independently of the header side.
            int _bodyIndex = 0;
            _bfdBody.bodyColsList.Add(new FENLATROProduct(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new VELTERELArticleFormulaColumn(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
            _bfdBody.bodyColsList.Add(new FIBaseUnit(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);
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
            // EnableExpiryDate shifts every later body column by one. With it off FIPartNo takes
            // 15; with it on, the expiry column takes 15 and FIPartNo 16.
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
            // The ledger mapping in Functionality reads QtyInBU as both its key and its input
            // quantity.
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
            // WSP and OSP are each added only under their own feature flag. Each flag that is off
            // moves RGFFIAV and every later column back one position.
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
            // The per-row storage bin is a master (Combo) column. Its BBinId is the bin that the
            // stock ledger mapping reads.
            _bfdBody.bodyColsList.Add(new RGFBStorageBin(_bodyIndex = _bodyIndex + 1, _bfdBody.address, Enums.FDataTypes.Combo.ToString(), true).colData);
            // Narration is the last fixed body column; any ZRA columns are appended after it.
            _bfdBody.bodyColsList.Add(new FENLATRONarration(_bodyIndex = _bodyIndex + 1, _bfdBody.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the list built so far, and whatever it returns is appended
                // at the end rather than interleaved.
                _bfdBody.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_bfdBody.address, _bfdBody.bodyColsList));
            }
            //* Final
            configData.BfdList.Add(_bfdBody);
            // Returns the same object that came in, now carrying the body list that Functionality
            // checks.
            return configData;
        }

        /// <summary>
        /// Reads nothing from configData but the BfdList count, so the mapping is fixed and does
        /// not follow which optional columns were added. An empty body list yields an empty list,
        /// not null.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();
            int headercount = configData.HfdList.Count();
            if (configData.BfdList.Count > 0)
            {

                // The returned list holds at most one entry: a B1 functionality block carrying the
                // single ledger mapping built next.
                ScreenLevelFunctionalityData _screenFunctionality = new ScreenLevelFunctionalityData(0)
                {
                    address = Enums.FTabs.B1.ToString(),
                };

                // Every referenced column lives on B1, which is the product grid. Barcode,
                // quantity in base unit, rate and body bin drive the ledger under the RGFS tab id.
                // Renaming any of these columns breaks the mapping.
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
                _screenLevelFunctionalityDataList.Add(_screenFunctionality);
            } 
            // The list is created fresh on every call, so a caller may keep or change it without
            // affecting later calls.
            return _screenLevelFunctionalityDataList;
        }


    }
}
