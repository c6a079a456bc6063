/*
 * Describes the product master screen, the largest of these designs. It builds header tabs
 * General, Preferences and Attributes, and grids for Rates, Taxes, Alternative Units, Reorder, BOM
 * sections and FMCG rates. Columns are bound to a tab through its address, and each tab or grid
 * numbers its columns from 1. Which columns and grids appear depends on the EFRIS and ZRA
 * smart-invoice checks, the product alias and product-wise tax options, and the modules listed in
 * the session. Every grid carries a Delete menu item bound to the context menu passed to the
 * constructor.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct ProductsMstDesign
    {
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The context menu is kept only so it can be attached to each grid's Delete item.
        /// </summary>
        public ProductsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #region Design System Defined
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD tabGeneral = new MstHFD(0);
            tabGeneral.RowDefinitions = 0;
            tabGeneral.address = FTabs.General.ToString();
            tabGeneral.TabItemName = "General";
            tabGeneral.SPMargin = new Thickness(5);

            // Counter for the General tab. With no optional feature the columns run: name 1,
            // parent group 2, code 3, description 4, base unit 5, weight 6, PEDMRate 7,
            // non-inventory 8, barcode type 9, HSN 10, product class 11. Each enabled option
            // shifts everything after it by one.
            var sn = 0;

            FMstColumnPropertiesData colhFIMstname = new FIMstName(++sn, tabGeneral.address).colData;
            colhFIMstname.Width = 200;
            configData.HeaderColsList.Add(colhFIMstname);

            FMstColumnPropertiesData colFIMstParentGroup = new FIMstParentGroup(++sn, tabGeneral.address, masterTypeId).colData;
            colFIMstParentGroup.Width = 200;
            configData.HeaderColsList.Add(colFIMstParentGroup);

            FMstColumnPropertiesData colPCode = new PCode(++sn, tabGeneral.address).colData;
            // Only this design relabels the shared code column; the HSN and rack designs keep its
            // default caption.
            colPCode.Caption = "Code / EAN";
            configData.HeaderColsList.Add(colPCode);
            colPCode.Width = 200;

            ZRAHelper _zra = new ZRAHelper();
            // When EFRIS validation passes, the code column narrows from 200 to 145 and an EFRIS
            // search column is inserted right after it, taking number 4 and pushing the
            // description to 5.
            if (_zra.EFRISValidation())
            {
                colPCode.Width = 145;
                configData.HeaderColsList.Add(new EFRISSearch(++sn, tabGeneral.address).colData);
            }

            FMstColumnPropertiesData colPDescription = new FIMstDescription(++sn, tabGeneral.address).colData;
            colPDescription.Width = 200;
            // A fresh helper is created before each check. The same ZRA smart-invoice check runs
            // three times below and drives three changes together: the description becomes
            // read-only and captioned ZRA Product Code, a package unit follows the base unit, and
            // a country column follows the product class.
            _zra = new ZRAHelper();
            if (_zra.ZRASmartInvoiceValidation())
            {
                colPDescription.Caption = "ZRA Product Code";
                colPDescription.IsReadOnly = true;
            }
            configData.HeaderColsList.Add(colPDescription);

            configData.HeaderColsList.Add(new PBaseUnit(++sn, tabGeneral.address).colData);
            
            _zra = new ZRAHelper();
            if (_zra.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new PPackageUnit(++sn, tabGeneral.address).colData);
            }
            configData.HeaderColsList.Add(new PWeight(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new PEDMRate(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new PIsNonInventory(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new PBarcodeType(++sn, tabGeneral.address).colData);
            // The alias column is added only when the product alias option is on, and then it sits
            // between barcode type and HSN.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new PAlias(++sn, tabGeneral.address).colData);
            }

            configData.HeaderColsList.Add(new PHSN(++sn, tabGeneral.address).colData);
            configData.HeaderColsList.Add(new PProductClass(++sn, tabGeneral.address).colData);
            _zra = new ZRAHelper();
            if (_zra.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new PCountry(++sn, tabGeneral.address).colData);
            }

            // The General tab is registered after all its columns, so the tab order in HfdList is
            // General, Preferences, Attributes.
            configData.HfdList.Add(tabGeneral);

            //Bfd Rates
            MstBFD _bfdRates = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Rates",
                address = FTabs.Rates.ToString(),
                RequiredDefaultRow = 1,
            };
            _bfdRates._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
            // When the FMCG check passes, the standard Rates grid is still built and added but
            // marked hidden. The FMCG Rates grid further down depends on the session's module list
            // instead.
            MstScreenConfigData _moduleValidation = new MstScreenConfigData();
            if (_moduleValidation.FMCGModuleValidation())
            {
                _bfdRates.IsHidden = true;
            }
                // Nine rate columns numbered 1 to 9: effective date, price list, unit, NLC,
                // minimum, maximum, rate, MRP and discount rate.
                var ratesSn = 0;
            _bfdRates.bodyColsList.Add(new PBFDEffectiveFrom(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDPriceList(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDUnit(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDNLC(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDMinRate(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDMaxRate(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDRate(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDMRP(++ratesSn, _bfdRates.address).colData);
            _bfdRates.bodyColsList.Add(new PBFDDiscountRate(++ratesSn, _bfdRates.address).colData);

            configData.BfdList.Add(_bfdRates);

            //Bfd Taxes
            MstBFD _taxesBfd = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Taxes",
                address = FTabs.Taxes.ToString(),
            };
            _taxesBfd._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
            _taxesBfd.RequiredDefaultRow = 1;

            // The taxes grid has its own counter: PTaxesEFD 1, tax class 2, tax rate 3.
            var taxesSn = 0;
            //-----
            
            _taxesBfd.bodyColsList.Add(new PTaxesEFD(++taxesSn, _taxesBfd.address).colData);
            _taxesBfd.bodyColsList.Add(new PBFDTaxClass(++taxesSn, _taxesBfd.address).colData);
            _taxesBfd.bodyColsList.Add(new PBFDTaxRate(++taxesSn, _taxesBfd.address).colData);
            //-----

            if (LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN)
            {
            // The Taxes grid is added only when products carry their own taxes; otherwise the HSN
            // master design adds the identical grid, so for a given option value just one of the
            // two screens shows it.
            configData.BfdList.Add(_taxesBfd);
            }





            #region Tabpage_Preferences
            //Header 
            MstHFD _preferencesHfd = new MstHFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabItemName = "Preferences",
                address = FTabs.Preferences.ToString(),
            };

            // The Preferences counter starts at 0, so its columns number from 1: sales account 1,
            // purchase account 2, sales unit 3, purchase unit 4, vendor 5, lead days 6, voucher
            // type 7, sales quantity 8.
            var _sn = 0;

            configData.HeaderColsList.Add(new PSalesAccount(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PPurchaseAccount(++_sn, _preferencesHfd.address).colData);

            configData.HeaderColsList.Add(new PSalesUnit(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PPurchaseUnit(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PVendor(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PLeadDays(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PVoucherType(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PSalesQty(++_sn, _preferencesHfd.address).colData);

            _zra = new ZRAHelper();
            if (_zra.EFRISValidation())
            {
                configData.HeaderColsList.Add(new PPurchaseQty(++sn, tabGeneral.address, true).colData);
            }
            else
            {
            configData.HeaderColsList.Add(new PPurchaseQty(++_sn, _preferencesHfd.address,false).colData);
            }

            configData.HeaderColsList.Add(new PStdSalesRate(++_sn, _preferencesHfd.address).colData);

            configData.HeaderColsList.Add(new PStdPurchaseRate(++_sn, _preferencesHfd.address).colData);
            configData.HeaderColsList.Add(new PMRP(++_sn, _preferencesHfd.address).colData);

            // The Preferences tab declares one row and one column, where General declares zero
            // rows; it is registered second.
            configData.HfdList.Add(_preferencesHfd);

            #endregion Tabpage_Preferences

            #region Tabpage_Attributes

            //Header 
            MstHFD _attributesHfd = new MstHFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabItemName = "Attributes",
                address = FTabs.Attributes.ToString(),
            };

            // Attributes uses a separate counter, _Sn, which differs from _sn and sn only by case.
            // It numbers its twelve columns 1 to 12, from brand to variant.
            var _Sn = 0;

            configData.HeaderColsList.Add(new PBrand(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PCategory(++_Sn, _attributesHfd.address).colData);
            configData.HeaderColsList.Add(new PSubCategory(++_Sn, _attributesHfd.address).colData);
            configData.HeaderColsList.Add(new PType(++_Sn, _attributesHfd.address).colData);            
            
            configData.HeaderColsList.Add(new PColourId(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PSizeId(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PPartNo(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PStyleNo(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PDesignNo(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PSubType(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PStyle(++_Sn, _attributesHfd.address).colData);            
            configData.HeaderColsList.Add(new PVariant(++_Sn, _attributesHfd.address).colData);

            configData.HfdList.Add(_attributesHfd);
            #endregion Tabpage_Attributes

            //Alternative Units
            MstBFD _bfdAltUnits = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Alternative Units",
                IsHidden = true,
                address = FTabs.AlternativeUnits.ToString(),
                RequiredDefaultRow = 1,
            };
            _bfdAltUnits._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });

            // The Alternative Units grid is built hidden and always added. Its columns reuse the
            // General counter sn, reset to 0, giving alternative unit 1, conversion factor 2 and
            // barcode 3.
            sn = 0;
            _bfdAltUnits.bodyColsList.Add(new PBFDAlternativeUnit(++sn, _bfdAltUnits.address).colData);
            _bfdAltUnits.bodyColsList.Add(new PBFConversationFactor(++sn, _bfdAltUnits.address).colData);
            _bfdAltUnits.bodyColsList.Add(new PBFBarcode(++sn, _bfdAltUnits.address).colData);

            configData.BfdList.Add(_bfdAltUnits);
            //Reorder
            MstBFD _bfdReorder = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Reorder",
                IsHidden = true,
                address = FTabs.Reorder.ToString(),
                RequiredDefaultRow = 1,
            };
            _bfdReorder._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });

            // Reorder is also hidden and always added. sn is reset again, so branch, location,
            // reorder level, minimum level and maximum level number 1 to 5.
            sn = 0;
            _bfdReorder.bodyColsList.Add(new PBFDBranch(++sn, _bfdReorder.address).colData);
            _bfdReorder.bodyColsList.Add(new PBFDLocation(++sn, _bfdReorder.address).colData);
            _bfdReorder.bodyColsList.Add(new PBFDReorderLevel(++sn, _bfdReorder.address).colData);
            _bfdReorder.bodyColsList.Add(new PBFDMiniLevel(++sn, _bfdReorder.address).colData);
            _bfdReorder.bodyColsList.Add(new PBFDMaxLevel(++sn, _bfdReorder.address).colData);

            configData.BfdList.Add(_bfdReorder);


            // The BOM Sections grid needs Inventory or Purchase in the session's module list;
            // without either it is not built at all, rather than built hidden.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.Inventory.ToString())
                || LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.Purchase.ToString()))
            {
                //Bfd Sections Bom
                MstBFD _sectionsBFD = new MstBFD(0)
                {
                    RowDefinitions = 1,
                    ColumnDefinitions = 1,
                    TabName = "Sections",
                    address = FTabs.BomSections.ToString(),
                };
                _sectionsBFD._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });
                _sectionsBFD.RequiredDefaultRow = 1;

                // Section, BOM and sequence columns number 1 to 3.
                sn = 0;
                _sectionsBFD.bodyColsList.Add(new PBFDSectionId(++sn, _sectionsBFD.address).colData);
                _sectionsBFD.bodyColsList.Add(new PBFDBOMId(++sn, _sectionsBFD.address).colData);
                _sectionsBFD.bodyColsList.Add(new PBFDSequence(++sn, _sectionsBFD.address).colData);

                configData.BfdList.Add(_sectionsBFD);
            }


            // The FMCG Rates grid appears only when FMCG is in the module list.
            if (LoginUserSession._AppConfigModulesList.Contains(GALBEVIKModule.FMCG.ToString()))
            {
                //Bfd Rates
                MstBFD _fmcgRates = new MstBFD(0)
                {
                    RowDefinitions = 1,
                    ColumnDefinitions = 1,
                    TabName = "FMCG Rates",
                    address = FTabs.FMCGRates.ToString(),
                    RequiredDefaultRow = 1,
                };
                _fmcgRates._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });

                int pos = 0;
                // The effective-date, price-list, MRP and discount-rate columns reuse the standard
                // rate column helpers. Their table and column names are then repointed to
                // MstFMCGRates and its EffectiveFrom, PriceListId, MRP and DiscRate columns,
                // instead of the helpers' own settings.
                FMstColumnPropertiesData effectiveFrom = new PBFDEffectiveFrom(++pos, _fmcgRates.address).colData;
                effectiveFrom.TableName = MstTableNames.MstFMCGRates.ToString();
                effectiveFrom.TableColumnName = MstColNames.EffectiveFrom.ToString();
                _fmcgRates.bodyColsList.Add(effectiveFrom);
                FMstColumnPropertiesData priceList = new PBFDPriceList(++pos, _fmcgRates.address).colData;
                priceList.TableName = MstTableNames.MstFMCGRates.ToString();
                priceList.TableColumnName = MstColNames.PriceListId.ToString();
                _fmcgRates.bodyColsList.Add(priceList);

                // Case and piece rates are added as their FMCG helpers build them. The order is
                // effective date 1, price list 2, case rate 3, piece rate 4, MRP 5, discount rate
                // 6.
                _fmcgRates.bodyColsList.Add(new FMCGMstCaseRate(++pos, _fmcgRates.address).colData);
                _fmcgRates.bodyColsList.Add(new FMCGMstPieceRate(++pos, _fmcgRates.address).colData);
                FMstColumnPropertiesData mRP = new PBFDMRP(++pos, _fmcgRates.address).colData;
                mRP.TableName = MstTableNames.MstFMCGRates.ToString();
                mRP.TableColumnName = MstColNames.MRP.ToString();
                _fmcgRates.bodyColsList.Add(mRP);
                FMstColumnPropertiesData discRate = new PBFDDiscountRate(++pos, _fmcgRates.address).colData;
                discRate.TableName = MstTableNames.MstFMCGRates.ToString();
                discRate.TableColumnName = MstColNames.DiscRate.ToString();
                _fmcgRates.bodyColsList.Add(discRate);

                configData.BfdList.Add(_fmcgRates);
            }

            // BfdList ends up, in order, with Rates, Taxes if enabled, Alternative Units, Reorder,
            // Sections if enabled and FMCG Rates if enabled.
            return configData;
        }
        #endregion Design System Defined
    }
}
