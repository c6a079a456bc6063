/*
 * Builds the column layout for a single-batch transaction screen. The constructor takes a
 * context-menu handler and menu data from the object it is given. GetSystemDefinedColumns fills
 * the supplied configuration with a header group of six columns and a body tab "Products" of seven
 * columns with three row menu items. Functionality reads that same configuration to build its
 * list.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions.ERPDesigns
{
    public class ERPSingleBatchUDesignUC
    {
        /// <summary>
        /// This handler is passed to each body menu item created in GetSystemDefinedColumns, so the
        /// handler those items get is fixed by the constructor argument.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// obj may be a LandevelBaseTrans, an IFContextMenu, both or neither; if it is not an
        /// IFContextMenu, _icontextMenu is null and the menu items get null.
        /// </summary>
        public ERPSingleBatchUDesignUC(object obj)
        {
            var forRelease = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (forRelease != null)
            {
                // A LandevelBaseTrans supplies its own FMData, and the early return keeps the
                // fresh instance below from replacing it.
                _fmData = forRelease.FMData;
                return;
            }
            _fmData = new LandevelMenuItemData();
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The configData passed in is changed in place and then returned, so the caller's
            // object and the returned one are the same instance.
            configData.DefaultVS = "SB";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });

            var hfd = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.HeaderTab.ToString()
            };
            // Column numbers are pre-incremented, so the header columns run from 1 to 6 in the
            // order they are added: the date column is 1 and the static batch column is 6.
            int column = 0;
            configData.HeaderColsList.Add(new FIDate(++column, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++column, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++column, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++column, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPProductClass(++column, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPStaticBatchADD(++column, hfd.address).colData);
            configData.HfdList.Add(hfd);

            var bfd = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };

            // All three menu items take the body tab's address, so they are tied to tab B1 and not
            // to the header.
            var modifyUdf = new CustomMenuItem(_icontextMenu, "Modify") { address = bfd.address };
            var deleteUdf = new CustomMenuItem(_icontextMenu, "Delete") { address = bfd.address };
            var deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bfd.address, Header = "Delete Invalid Rows" };
            bfd._menuItemsList = new CustomMenuItem[] { modifyUdf, deleteUdf, deleteInvalidRows };
            var bodColumn = 0;
            bfd.RowDefinitions = 2;

            // Body columns are numbered 1 to 7 in the same way, with product first and rack last;
            // reordering these lines renumbers them.
            bfd.bodyColsList.Add(new FIProduct(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPStaticBatchBarcode(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ErpQty(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPBarcodeId(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPBId(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ERPBin(++bodColumn, bfd.address).colData);
            bfd.bodyColsList.Add(new ErpRack(++bodColumn, bfd.address).colData);
            configData.BfdList.Add(bfd);

            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();
            // This checks the body tab list that GetSystemDefinedColumns fills; if no body tab was
            // configured, no entry is built.
            if (configData.BfdList.Count > 0)
            {
                var bod = new ScreenLevelFunctionalityData(0) { address = FTabs.B1.ToString() };
            }
            return list;
        }
    }
}
