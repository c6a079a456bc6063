/*
 * Builds the layout of a voucher entry screen: GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData with layout rows, three header panels and one product grid, and returns that
 * same object. Which columns appear depends on the menu item id and on login-session flags.
 * Functionality then reads the filled data and, when it holds a body panel, describes one
 * stock-ledger posting tied to the body tab's product, quantity, bin and rate columns.
 * GetSystemDefinedColumns therefore has to run on the data before Functionality; otherwise
 * Functionality returns an empty list.
 */
using CalroVio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public class OSDesign
    {
        /// <summary>
        /// Comes from an "as" cast in the constructor, so it is null when the passed object does
        /// not implement IFContextMenu; both body-grid menu items receive it.
        /// </summary>
        private readonly IFContextMenu _icontextMenu;
        private readonly ZRAHelper _zraHelp;
        /// <summary>
        /// Compared with MenuItemId.FDbNote to choose the default VS and to decide whether the tax
        /// class, smart-invoice flags and tax rate code columns are added.
        /// </summary>
        private readonly int _menuItemId;
        public OSDesign(object obj, int menuItemId)
        {
            _icontextMenu = obj as IFContextMenu;
            _menuItemId = menuItemId;
        }
        /// <summary>
        /// Adds to configData's existing lists rather than replacing them, so running this twice on
        /// one object adds every row, panel and column a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // FDbNote screens get the default VS "Ex"; every other menu item gets "OS".
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.FDbNote))
            {
                configData.DefaultVS = "Ex";
            }
            else
            {
                configData.DefaultVS = "OS";
            }
            
            // The row numbers 0, 1 and 2 match the RowDefinitions given to the Header panel, the
            // Products header panel and the body grid below, so these heights of 30, 15 and 55 go
            // to those panels in that order.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 55 });

            HFD hPanel1 = new HFD(0)
            {
                GBName = "Header",
                address = Enums.FTabs.H2.ToString()
            };
            // One position counter runs through all three header panels and is pre-incremented, so
            // Date is 1. With no optional column, Date to CopyVNoFill take 1 to 20 and ProductCode
            // takes 21. Each optional column that is added shifts every later position up by one.
            int colPos1 = 0;

            hPanel1.RowDefinitions = 0;

            configData.HeaderColsList.Add(new FIDate(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FITime(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++colPos1, hPanel1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hPanel1.address, colPos1));
            }
            configData.HeaderColsList.Add(new FILocation(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIAccount(++colPos1, hPanel1.address, false, Convert.ToInt32(Enums.MstTypeGroups.Customers)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++colPos1, hPanel1.address, false, "Contra A/C", Convert.ToInt32(Enums.MstTypeGroups.Customers)).colData);
            configData.HeaderColsList.Add(new AccPriceList(++colPos1, hPanel1.address).colData);

            // Tax class is added only on FDbNote screens where ZRASmartInvoiceValidation passes,
            // and it sits between price list and voucher type.
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.FDbNote))
            {
                var zraHelp = new ZRAHelper();                
                if (zraHelp.ZRASmartInvoiceValidation())
                {
                    configData.HeaderColsList.Add(new FITaxClass(++colPos1, hPanel1.address).colData);
                }
            }
            configData.HeaderColsList.Add(new FIVoucherType(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++colPos1, hPanel1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++colPos1, hPanel1.address).colData);

            // The Products header panel sits on tab H1 with RequiredValidation off. Its columns
            // keep counting from colPos1 rather than starting again.
            HFD hPanel2 = new HFD(0)
            {
                GBName = "Products",
                address = Enums.FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1
            };

            // When the alias option is on, the alias column comes before product code and takes
            // the position the code would otherwise have.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++colPos1, hPanel2.address).colData);
            }


            configData.HeaderColsList.Add(new AccProductCode(++colPos1, hPanel2.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++colPos1, hPanel2.address).colData);

            // Both checks read the same flag, so unit id, conversion factor and qty-in-base are
            // added together or not at all, with qty placed between them.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++colPos1, hPanel2.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++colPos1, hPanel2.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++colPos1, hPanel2.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
                configData.HeaderColsList.Add(new AccHHQtyInBase(++colPos1, hPanel2.address).colData);

            configData.HeaderColsList.Add(new FHeaderRate(++colPos1, hPanel2.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++colPos1, hPanel2.address).colData);

            // The third panel has no GBName and sits on tab H0. It collects option columns such as
            // append-qty, attachments, product creation and smart-invoice flags.
            HFD hPanel3 = new HFD(0)
            {
                address = Enums.FTabs.H0.ToString()
            };

            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++colPos1, hPanel3.address).colData);

            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++colPos1, hPanel3.address).colData);
            }

            // Product creation is offered in every database mode except "Offline".
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++colPos1, hPanel3.address).colData);
            }

            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.FDbNote))
            {
                var zraHelp = new ZRAHelper();
                if (zraHelp.ZRASmartInvoiceValidation())
                {
                    // All three smart-invoice flag columns depend on the same FDbNote and
                    // validation check as the tax class column.
                    configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++colPos1, hPanel3.address).colData);
                    configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(++colPos1, hPanel3.address).colData);
                    configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(++colPos1, hPanel3.address).colData);
                }
            }

            // Panels are registered in the order H0, Header (H2), Products (H1), which differs
            // from the order their columns were numbered in.
            configData.HfdList.Add(hPanel3);
            configData.HfdList.Add(hPanel1);
            configData.HfdList.Add(hPanel2);

            // The body grid uses RequiredFooter 1 and sits on the Body tab; it and the menu items
            // share this address.
            BFD bPanel1 = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = Enums.FTabs.Body.ToString()
            };

            // ValidationForRowAdding is called twice on this instance: here to request a default
            // row, and again below to make the product cell editable.
            var by = new AccERPTransHelper();
            if (by.ValidationForRowAdding())
            {
                bPanel1.RequiredDefaultRow = 1;
            }

            // Both menu items use the same context menu and body address, and the array is sized
            // exactly for these two entries.
            CustomMenuItem product = new CustomMenuItem(_icontextMenu,"Delete")
            {
                address = bPanel1.address
            };

            CustomMenuItem product1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = bPanel1.address,
                Header = "Delete Invalid Rows"
            };

            bPanel1._menuItemsList = new CustomMenuItem[2];
            bPanel1._menuItemsList[0] = product;
            bPanel1._menuItemsList[1] = product1;

            bPanel1.RowDefinitions = 2;

            // Each body column takes its position from the column count just before it is added,
            // so positions are zero-based and without gaps. Product is 0 and base unit is 1. With
            // multi-units on, unit id is 2, conversion factor 3 and HSN 4. With it off, HSN is 2,
            // qty 3 and rate 4.
            var proName = new FIProduct(bPanel1.bodyColsList.Count(), bPanel1.address).colData;
            // Typing a product into the grid requires the product cell to be writable; it holds
            // the product's id, which the Add writes, as the purchase voucher's does.
            if (by.ValidationForRowAdding())
            {
                proName.DataType = Enums.FDataTypes._DataGridRepoGItemProduct.ToString();
                proName.IsReadOnly = false;
            }

            bPanel1.bodyColsList.Add(proName);
            bPanel1.bodyColsList.Add(new FIBaseUnit(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bPanel1.bodyColsList.Add(new AccBUnitId(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
                bPanel1.bodyColsList.Add(new AccBCF(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            }
            bPanel1.bodyColsList.Add(new FIProductHSN(bPanel1.bodyColsList.Count(), bPanel1.address, false).colData);
            bPanel1.bodyColsList.Add(new FIQty(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
                bPanel1.bodyColsList.Add(new AccBQtyInBase(bPanel1.bodyColsList.Count(), bPanel1.address).colData);

            bPanel1.bodyColsList.Add(new FIRate(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            // The tax rate code column follows rate only on FDbNote screens that pass the
            // smart-invoice check, and it moves gross and every later column down one position.
            if (_menuItemId == Convert.ToInt32(Enums.MenuItemId.FDbNote))
            {
                var zraHelp = new ZRAHelper();
                if (zraHelp.ZRASmartInvoiceValidation())
                {
                    bPanel1.bodyColsList.Add(new AccTaxRateCode(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
                }
            }
            bPanel1.bodyColsList.Add(new AccGross(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIAV(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIMRP(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIMRPAmount(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIDiscRate(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIDisc(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIAddlDiscRate(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FIAddlDisc(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new AccGMD(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new AccNet(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            bPanel1.bodyColsList.Add(new FINarration(bPanel1.bodyColsList.Count(), bPanel1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                bPanel1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bPanel1.address, bPanel1.bodyColsList));
            }

            // Only one body panel is added, so Functionality always finds one after this call.
            configData.BfdList.Add(bPanel1);

            return configData;
        }
        /// <summary>
        /// Builds at most one functionality entry. It is created only when configData already holds
        /// a body panel, which GetSystemDefinedColumns supplies.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> obj = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData stockLedgeData = new FTransStockLedgerData(0);
                // Key and InputQty are both set from GetTransactionQtyType for this configData,
                // each through a new AccERPScreenConfigData instance.
                stockLedgeData.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                // The product, quantity and rate lookups all point at the Body tab, matching the
                // grid's address. The bin column and the stock-ledger tab id are given separately.
                stockLedgeData.BarcodeId = Enums.FCols.ProductName.ToString();
                stockLedgeData.BarcodeIdTabName = Enums.FTabs.Body.ToString();
                stockLedgeData.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                stockLedgeData.InputQtyTabName = Enums.FTabs.Body.ToString();
                stockLedgeData.BinId = Enums.FCols.FStorageBinId.ToString();
                stockLedgeData.TabId = Enums.StockLedgerTabIds.FBody.ToString();
                stockLedgeData.Rate = Enums.FCols.RATE.ToString();
                stockLedgeData.RateTabName = Enums.FTabs.Body.ToString();
                // Stock valuation postings are always requested for this screen.
                stockLedgeData.RequiredStockValuationPostings = true;
                config._screenLevelStockLedgerList.Add(stockLedgeData);
                config.address = Enums.FTabs.Body.ToString();
                obj.Add(config);
            }
            // Returns an empty list when configData has no body panel.
            return obj;
        }
    }
}
