/*
 * Builds the layout and stock-ledger settings for an imports transaction screen by filling a
 * caller-supplied FTransFeaturesData. GetSystemDefinedColumns sets a default value and three
 * layout rows. It then adds two header groups that share one header column list, and one body
 * group of 36 columns. Most body columns are read-only fields bound to table
 * "FI_Trans_ZRA_ImportsUpdated", followed by product, rate and tax/amount columns. Functionality
 * reads configData.BfdList, so it yields a stock-ledger entry only when called after a body group
 * has been added. Each body column comes from a private ZRA* factory, a nested struct, or a column
 * type whose colData field is read.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using ZenviRex.Controls;
using FI_TransDesigner.TransData;
using System.Linq;
using System;

namespace SyvoDex.Transactions
{
    public class GetImportsDesign
    {
        /// <summary>
        /// Filled with obj cast by "as", so it is null when obj is null or is not an IFContextMenu;
        /// the constructor does not throw in that case.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// The menu item id passed to the constructor, stored as given.
        /// </summary>
        private int _menuItemId;
        public GetImportsDesign(object obj, int menuItemId)
        {
            _icontextMenu = obj as IFContextMenu;
            _menuItemId = menuItemId;
        }

        /// <summary>
        /// Appends to configData's lists instead of replacing them, so calling this twice on the
        /// same object duplicates rows, groups and columns. It returns the same instance it was
        /// given. configData and its DesignList, HeaderColsList, HfdList and BfdList must be
        /// non-null, or the first Add on a null list throws.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "IMP";
            // Rows 0, 1 and 2 get heights 30, 15 and 55. The header, second header and body groups
            // below set RowDefinitions 0, 1 and 2, the same indexes as these rows.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 55 });
            // The group's address is the name of FTabs.Header, and every header column below is
            // built with that same string. A column joins this group through its address, not
            // through a separate list.
            HFD hfd = new HFD(0);
            hfd.GBName = "Header";
            hfd.address = FTabs.Header.ToString();
            // "headercnt += 1" yields the incremented value, so header positions start at 1: Date
            // 1, Time 2, Branch 3, Location 4, StorageBin 5, Executive 6, RefBillNo 7, RefBillDate
            // 8, Remarks 9.
            int headercnt = 0;
            hfd.RowDefinitions = 0;
            configData.HeaderColsList.Add(new FIDate(headercnt += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new FITime(headercnt += 1, hfd.address).colData);

            configData.HeaderColsList.Add(new FIBranch(headercnt += 1,hfd.address).colData);
            configData.HeaderColsList.Add(new FILocation(headercnt+=1,hfd.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(headercnt += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(headercnt += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(headercnt += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(headercnt += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(headercnt += 1, hfd.address).colData);
            // The second header group reuses HeaderColsList and the same counter, so its columns
            // continue at 10 (LastReqDate), 11 (GetImports) and 12 (UpdateImports). Only the
            // Header2 address separates them from the first group.
            HFD RHfd = new HFD(0);
            RHfd.GBName = "Products";
            RHfd.address = FTabs.Header2.ToString();
            // Only this group turns RequiredValidation off; the first group keeps whatever the HFD
            // constructor sets.
            RHfd.RequiredValidation = false;
            RHfd.RowDefinitions = 1;
            configData.HeaderColsList.Add(new AccLastReqDate(headercnt += 1, RHfd.address).colData);
            configData.HeaderColsList.Add(new AccGetImports(headercnt += 1, RHfd.address).colData);
            configData.HeaderColsList.Add(new AccUpdateImports(headercnt += 1, RHfd.address).colData);

            // Groups are added after their columns, in the order Header then Header2.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(RHfd);
            // Body group on the FTabs.Body address, with a footer requested. Functionality uses
            // the same Body name for its tab and address fields.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();
            AccERPTransHelper erptransHelper = new AccERPTransHelper();
            // RequiredDefaultRow is set to 1 only when the helper's ValidationForRowAdding returns
            // true. Otherwise it keeps the BFD constructor's value.
            if (erptransHelper.ValidationForRowAdding())
            {
                bfd.RequiredDefaultRow = 1;
            }
            // Body columns take their position from the list count before each Add, so numbering
            // is zero-based, unlike the header. Example: TaskCode 0, DeclarationDate 1,
            // DeclarationNo 2, ItemSequence 3, HSCode 4, ItemName 5. Inserting or reordering a
            // line shifts every later position.
            bfd.RowDefinitions = 2;
            bfd.bodyColsList.Add(ZRATaskCode(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(ZRADeclarationDate(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRADeclarationNo(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAItemSequence(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAHSCode(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAItemName(bfd.bodyColsList.Count(),bfd.address));
            // The two nested structs fill positions 6 (ClassificationCode) and 7 (ImportsStatus).
            // They are the only editable-type body columns among the imports fields, and set no
            // IsReadOnly flag.
            bfd.bodyColsList.Add(new AccClassificationCode(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccImportsStatus(bfd.bodyColsList.Count(),bfd.address).colData);
            // The narration column takes position 8. Its caption is replaced before the Add, so
            // the stored entry carries "Remarks".
            TransColumnPropertiesData narration = new FINarration(bfd.bodyColsList.Count(), bfd.address).colData;
            narration.Caption = "Remarks";
            bfd.bodyColsList.Add(narration);
            // Positions 9 through 23 run from ImptItemSttsCd to DeclarationRefNum in the order
            // written here.
            bfd.bodyColsList.Add(ZRAImptItemSttsCd(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAOriginNationCode(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAExportNationCode(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAPackage(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAPackagingUnitCode(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAQty(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAQuantityUnitCode(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAGrossWeight(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRANetWeight(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAInvcFcurAmt(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAInvcFcurCd(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAInvcFcurExcrt(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRASupplierName(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRAAgentName(bfd.bodyColsList.Count(),bfd.address));
            bfd.bodyColsList.Add(ZRADeclarationRefNum(bfd.bodyColsList.Count(),bfd.address));

            // The product column is hidden and not required, but is still added, so it occupies
            // position 24 and shifts the columns after it.
            TransColumnPropertiesData productsCol = new FIProduct(bfd.bodyColsList.Count(), bfd.address).colData;
            productsCol.IsHidden = true;
            productsCol.IsRequired = false;
            bfd.bodyColsList.Add(productsCol);

            // The rate column is likewise hidden and optional, at position 25.
            TransColumnPropertiesData rateCol = new FIRate(bfd.bodyColsList.Count(), bfd.address).colData;
            rateCol.IsHidden = true;
            rateCol.IsRequired = false;
            bfd.bodyColsList.Add(rateCol);
            // Amount and tax columns fill positions 26 to 35: Gross, GMD, AV, CGST rate and
            // amount, SGST rate and amount, IGST rate and amount, and Net. The body ends with 36
            // columns.
            bfd.bodyColsList.Add(new AccGross(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccGMD(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccCGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccSGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccIGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccNet(bfd.bodyColsList.Count(), bfd.address).colData);

            // The body group is added only here, after all its columns. The count check in
            // Functionality depends on this Add having run.
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Returns an empty list when configData has no body group. Otherwise it returns a list
        /// with one ScreenLevelFunctionalityData holding one stock-ledger entry, however many body
        /// groups exist. The list is built fresh on each call; configData is only read.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataLst = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData slfd = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData stkData = new FTransStockLedgerData(0);
                AccERPScreenConfigData accerpScreenConfigData1 = new AccERPScreenConfigData();
                // Key and InputQty are both set from GetTransactionQtyType with the same
                // configData, each through its own new AccERPScreenConfigData instance.
                stkData.Key = accerpScreenConfigData1.GetTransactionQtyType(configData);
                // Column references are stored as enum names (ToString) with tab names of
                // FTabs.Body. This is the same string used as the body group's address in
                // GetSystemDefinedColumns.
                stkData.BarcodeId = FCols.ProductName.ToString();
                stkData.BarcodeIdTabName = FTabs.Body.ToString();
                AccERPScreenConfigData accerpScreenConfigData2 = new AccERPScreenConfigData();
                stkData.InputQty = accerpScreenConfigData2.GetTransactionQtyType(configData);
                stkData.InputQtyTabName = FTabs.Body.ToString();
                stkData.BinId = FCols.FStorageBinId.ToString();
                // The tab id comes from StockLedgerTabIds rather than FTabs, unlike the other
                // tab-name fields set here.
                stkData.TabId = StockLedgerTabIds.ProductsTab.ToString();
                stkData.Rate = FCols.RATE.ToString();
                stkData.RateTabName = FTabs.Body.ToString();
                // Stock valuation postings are requested for this entry. This is the only boolean
                // flag set on the ledger data here.
                stkData.RequiredStockValuationPostings = true;
                slfd._screenLevelStockLedgerList.Add(stkData);
                // The functionality entry is addressed to the same Body tab as the ledger data it
                // holds.
                slfd.address = FTabs.Body.ToString();
                screenLevelFunctionalityDataLst.Add(slfd);
            }
            return screenLevelFunctionalityDataLst;
        }

        /// <summary>
        /// Each ZRA* factory returns a new read-only column bound to "FI_Trans_ZRA_ImportsUpdated".
        /// Position and address come from the caller. TableColumnName equals ColumnName in every
        /// factory except ZRAQty.
        /// </summary>
        private TransColumnPropertiesData ZRATaskCode(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "TaskCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Task Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "TaskCode",
            };
        }
        /// <summary>
        /// Uses the FIDate data type with width 110, the widest of the date and code columns.
        /// </summary>
        private TransColumnPropertiesData ZRADeclarationDate(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "DeclarationDate",
                DataType = FDataTypes.FIDate.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                Caption = "Declaration Date",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "DeclarationDate",
            };
        }
        /// <summary>
        /// Item sequence is the only column typed FIInt among the ZRA* factories.
        /// </summary>
        private TransColumnPropertiesData ZRAItemSequence(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ItemSequence",
                DataType = FDataTypes.FIInt.ToString(),
                Position = position,
                Address = address,
                Width = 70,
                Caption = "Item Seq",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "ItemSequence"
            };
        }
        /// <summary>
        /// Width 80 and a string type, like the other short code columns.
        /// </summary>
        private TransColumnPropertiesData ZRAHSCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "HSCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "HS Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "HSCode",
            };
        }

        /// <summary>
        /// Width 200, the widest column set by any factory in this class.
        /// </summary>
        private TransColumnPropertiesData ZRAItemName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ItemName",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Item Name",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "ItemName",
            };
        }
        /// <summary>
        /// The origin and export nation code factories differ only in names and caption; both use
        /// string type and width 100.
        /// </summary>
        private TransColumnPropertiesData ZRAOriginNationCode(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "OriginNationCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Origin Nation Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "OriginNationCode",
            };
        }
        private TransColumnPropertiesData ZRAExportNationCode(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ExportNationCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Export Nation Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "ExportNationCode",
            };
        }
        /// <summary>
        /// Package and the two weight factories use FIDecimal, so these values are handled as
        /// decimals rather than as quantities.
        /// </summary>
        private TransColumnPropertiesData ZRAPackage(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Package",
                DataType = FDataTypes.FIDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Package",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "Package"
            };
        }
        /// <summary>
        /// Sets a ToolTip carrying the full name, because the caption is abbreviated.
        /// </summary>
        private TransColumnPropertiesData ZRAPackagingUnitCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "PkgUnitCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Pkg Unit Code ",
                ToolTip = "Packaging Unit Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "PkgUnitCode"
            };
        }

        /// <summary>
        /// The grid column is named "MainUnitQty" but binds to table column "Qty". It is the one
        /// factory where the two names differ, and its type is FIQty rather than FIDecimal.
        /// </summary>
        private TransColumnPropertiesData ZRAQty(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "MainUnitQty",
                DataType = FDataTypes.FIQty.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Qty",
                IsReadOnly=true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "Qty",
            };
        }
        /// <summary>
        /// String column holding the unit code for the quantity in ZRAQty.
        /// </summary>
        private TransColumnPropertiesData ZRAQuantityUnitCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "QtyUnitCode",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Qty Unit Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "QtyUnitCode"
            };
        }
        /// <summary>
        /// Decimal column at width 80; ZRANetWeight below follows the same pattern.
        /// </summary>
        private TransColumnPropertiesData ZRAGrossWeight(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GrossWeight",
                DataType = FDataTypes.FIDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Gross Weight",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "GrossWeight",
            };
        }
        private TransColumnPropertiesData ZRANetWeight(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "NetWeight",
                DataType = FDataTypes.FIDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Net Weight",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "NetWeight",
            };
        }

        /// <summary>
        /// Supplier gets width 100 and agent gets width 150. Both are plain read-only strings.
        /// </summary>
        private TransColumnPropertiesData ZRASupplierName(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "SupplierName",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Supplier Name",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "SupplierName",
            };
        }
        private TransColumnPropertiesData ZRAAgentName(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "AgentName",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Agent Name",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "AgentName",
            };
        }

        
        /// <summary>
        /// The three invoice foreign-currency factories set short captions plus full-text tooltips.
        /// The amount and exchange rate are FIDecimal; the currency code is a string.
        /// </summary>
        private TransColumnPropertiesData ZRAInvcFcurAmt(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "InvcFcurAmt",
                DataType = FDataTypes.FIDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Invc Fcur Amt",
                ToolTip = "Invoice Foreign Currency Amount",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "InvcFcurAmt",
            };
        }
        private TransColumnPropertiesData ZRAInvcFcurCd(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "InvcFcurCd",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "invc Fcur Cd",
                ToolTip = "Invoice Foreign Currency",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "InvcFcurCd",
            };
        }
        private TransColumnPropertiesData ZRAInvcFcurExcrt(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "InvcFcurExcrt",
                DataType = FDataTypes.FIDecimal.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Invc Fcur Exc Rt",
                ToolTip = "Invoice Foreign Currency Exchange Rate",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "InvcFcurExcrt",
            };
        }
        /// <summary>
        /// Added last among the ZRA* columns, at body position 23, just before the hidden product
        /// column.
        /// </summary>
        private TransColumnPropertiesData ZRADeclarationRefNum(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "DeclarationRefNum",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Decl Ref Num",
                ToolTip="Declaration Reference Number",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "DeclarationRefNum",
            };
        }
        /// <summary>
        /// Added at body position 2, between declaration date and item sequence.
        /// </summary>
        private TransColumnPropertiesData ZRADeclarationNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "DeclarationNo",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Decl No",
                ToolTip = "Declaration Number",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "DeclarationNo",
            };
        }
        /// <summary>
        /// Added at body position 9, right after the Remarks column.
        /// </summary>
        private TransColumnPropertiesData ZRAImptItemSttsCd(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ImptItemSttsCd",
                DataType = FDataTypes.FIString.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Impt Item Stts Cd",
                ToolTip = "Import Item Status Code",
                IsReadOnly = true,
                TableName = "FI_Trans_ZRA_ImportsUpdated",
                TableColumnName = "ImptItemSttsCd",
            };
        }


        /// <summary>
        /// Exposes its column through the public colData field, the same shape as the other column
        /// types this class reads with ".colData". The column is typed CBGItem, and its
        /// MstTypeGroup Id is MstTypeId.ZraClassificationCode converted to long. Width and
        /// IsReadOnly are not set, so they keep the TransColumnPropertiesData defaults.
        /// </summary>
        public struct AccClassificationCode
        {
            public TransColumnPropertiesData colData;
            public AccClassificationCode(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = "ClassificationCode",
                    DataType = FDataTypes.CBGItem.ToString(),
                    MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ZraClassificationCode) },
                    Position = position,
                    Address = address,
                    Caption = "Classification Code",
                    TableName = "FI_Trans_ZRA_ImportsUpdated",
                    TableColumnName = "ClassificationCode",
                };
            }
        }
        /// <summary>
        /// Built like AccClassificationCode, but uses MstTypeId.ZraImportsStatus and also sets a
        /// ToolTip equal to its caption.
        /// </summary>
        public struct AccImportsStatus
        {
            public TransColumnPropertiesData colData;
            public AccImportsStatus(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = "ImportsStatus",
                    DataType = FDataTypes.CBGItem.ToString(),
                    MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ZraImportsStatus)},
                    Position = position,
                    Address = address,
                    Caption = "Imports Status",
                    ToolTip = "Imports Status",
                    TableName = "FI_Trans_ZRA_ImportsUpdated",
                    TableColumnName = "ImportsStatus",
                };
            }
        }

    }
}
