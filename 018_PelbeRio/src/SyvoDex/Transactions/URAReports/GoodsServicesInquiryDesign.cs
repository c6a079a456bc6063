/*
 * Builds the layout for the goods inquiry screen by adding row heights, a default view setting,
 * two header field groups and their columns to a given FTransFeaturesData. The first group,
 * addressed "Header", holds the inputs: a Branch picker, a hidden product code box, a Product
 * picker and the Get button. The second, addressed "H1" and titled "Goods Quantity", holds fifteen
 * read-only text boxes whose column names match the properties of GoodsServicesInquiryData. Each
 * column factory returns a new TransColumnPropertiesData, and GetSystemDefinedColumns supplies its
 * position and group address, so positions follow the order of its calls.
 */
using System;

using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.URAReports
{
    // This Class Is Used for For Design Purpose Only.
    public class GoodsServicesInquiryDesign
    {
        IFContextMenu _icontextMenu;

        public GoodsServicesInquiryDesign(object obj)
        {
            // The as cast leaves the field null, without throwing, when the object passed in does
            // not implement IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Changes configData in place and returns the same instance, so the caller's reassignment
        /// keeps the same object. Nothing here clears the lists first, so calling it twice on one
        /// object would add every row, group and column a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Adds one design entry per row, RCR0 to RCR2, each paired with its own RCD height
            // constant.
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)Enums.RC.RCR0, RowHeight = (int)Enums.RCD.RC10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)Enums.RC.RCR1, RowHeight = (int)Enums.RCD.RC60 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)Enums.RC.RCR2, RowHeight = (int)Enums.RCD.RC30 });

            configData.DefaultVS = VSEnum.TP.ToString();

            // First group: column ECN.C0, row HFDEnum.R0, with its address taken from
            // FTabs.Header. Every column added below gets this address, which is one of the
            // "H"-prefixed addresses the screen's ButtonProcess admits.
            HFD hfd = new HFD((int)ECN.C0);
            hfd.RowDefinitions = (int)HFDEnum.R0;
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            hfd.address = FTabs.Header.ToString();

            #region -> FTab.Header <- Elements

            // pos is pre-incremented on each call, so positions start one past X0 and follow call
            // order: Branch gets X0+1, the hidden product code X0+2, Product X0+3 and Get X0+4.
            // Reordering these calls reorders the fields.
            int pos = (int)XMLnPos.X0;
            configData.HeaderColsList.Add(GetBranch(++pos, hfd.address));
            configData.HeaderColsList.Add(ProductCode(++pos, hfd.address));
            configData.HeaderColsList.Add(GetProduct(++pos, hfd.address));
            // This column is named STGIEnum.Get, the name the screen's ButtonProcess compares
            // against to start the inquiry. Renaming it here would leave the button with only the
            // base handling.
            configData.HeaderColsList.Add(GetBtn(++pos, hfd.address));

            #endregion -> Row0 Col0 - FTab.Header <- Elements

            // Columns from both groups go into the same HeaderColsList and differ only by their
            // address, so the address is what separates the two groups in that list.
            configData.HfdList.Add(hfd);

            // Second group, with address "H1": the read-only values returned by the service.
            HFD hfd2 = new HFD((int)ECN.C1);
            // GBName gives this group its title; the group uses column ECN.C1 and row HFDEnum.R1.
            hfd2.GBName = "Goods Quantity"; hfd2.RowDefinitions = (int)HFDEnum.R1; hfd2.address = FTabs.H1.ToString();

            #region -> FTab.GB1 <- Elements

            // pos1 restarts at X0, so positions in H1 are counted separately from the Header
            // group. The trailing numbers give each field's offset from X0; for example, the
            // currency box sits at X0+3.
            int pos1 = (int)XMLnPos.X0;

            configData.HeaderColsList.Add(EFRISCommodityCategoryCode(++pos1, hfd2.address));//1
            configData.HeaderColsList.Add(EFRISCommodityCategoryName(++pos1, hfd2.address));//2
            configData.HeaderColsList.Add(EFRISCurrency(++pos1, hfd2.address));//3
            configData.HeaderColsList.Add(EFRISGoodsCode(++pos1, hfd2.address));//4
            configData.HeaderColsList.Add(EFRISExclusion(++pos1, hfd2.address));//5
            configData.HeaderColsList.Add(EFRISGoodsName(++pos1, hfd2.address));//6
            configData.HeaderColsList.Add(EFRISGoodsTypeCode(++pos1, hfd2.address));//7
            configData.HeaderColsList.Add(EFRISHaveExciseTax(++pos1, hfd2.address));//8
            configData.HeaderColsList.Add(EFRISId(++pos1, hfd2.address));//9
            configData.HeaderColsList.Add(EFRISMeasureUnit(++pos1, hfd2.address));//10
            configData.HeaderColsList.Add(EFRISRemarks(++pos1, hfd2.address));//11
            // Positions follow call order, not declaration order: stock takes offset 12 and the
            // prewarning offset 13, even though EFRISStockPrewarning is declared last in the
            // class.
            configData.HeaderColsList.Add(EFRISStock(++pos1, hfd2.address));//12
            configData.HeaderColsList.Add(EFRISStockPrewarning(++pos1, hfd2.address));//13
            configData.HeaderColsList.Add(EFRISTaxRate(++pos1, hfd2.address));//14
            configData.HeaderColsList.Add(EFRISUnitPricexRate(++pos1, hfd2.address));//15

            #endregion -> Row0 Col0 - FTab.GB1 <- Elements

            configData.HfdList.Add(hfd2);

            return configData;
        }

        /// <summary>
        /// A command button rather than a data field; the caller supplies the Header group's
        /// address for it.
        /// </summary>
        TransColumnPropertiesData GetBtn(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.Get.ToString(), DataType = FDataTypes.CS_COMMAND_BUTTON.ToString(),
                Position = position, Address = address, Caption = "Get", ToolTip = "Get EFRIS Branches" };
            return colData;
        }

        /// <summary>
        /// A CS_TRANS_MODAL_EFRIS picker limited to the ProdServices master group. Before querying,
        /// the screen reads this column's Id and Alias and needs the Id above 0 and the Alias
        /// non-empty.
        /// </summary>
        TransColumnPropertiesData GetProduct(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.Product.ToString(), DataType = FDataTypes.CS_TRANS_MODAL_EFRIS.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ProdServices) },
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Product" };
            return colData;
        }

        /// <summary>
        /// A text box with IsHidden set; it still takes position X0+2, between Branch and Product.
        /// </summary>
        TransColumnPropertiesData ProductCode(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.productCode.ToString(), DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, IsHidden = true, LabelWidth = 110, Width = 200, Caption = "Product Code" };
            return colData;
        }

        /// <summary>
        /// The same picker type as Product, but limited to the BranchTID master group. The screen
        /// needs its Id above 0 and its Code non-empty, and the Code is the branch value that goes
        /// into the request JSON.
        /// </summary>
        TransColumnPropertiesData GetBranch(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.Branch.ToString(), DataType = FDataTypes.CS_TRANS_MODAL_EFRIS.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BranchTID) },
                Position = position, Address = address,  LabelWidth = 110, Width = 200, Caption = "Branch" };
            return colData;
        }

        #region ----- EFRIS Fields -----
        /// <summary>
        /// Each field from here down is a read-only text box with the same label width and width as
        /// the inputs. Its ColumnName equals one GoodsServicesInquiryData property, so a reply
        /// field and its display column share the same string.
        /// </summary>
        TransColumnPropertiesData EFRISCommodityCategoryCode(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.commodityCategoryCode.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Category Code" };
            return colData;
        }

        TransColumnPropertiesData EFRISCommodityCategoryName(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.commodityCategoryName.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Category Name" };
            return colData;
        }

        TransColumnPropertiesData EFRISCurrency(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.currency.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Currency" };
            return colData;
        }

        TransColumnPropertiesData EFRISGoodsCode(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.goodsCode.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Goods Code" };
            return colData;
        }

        TransColumnPropertiesData EFRISExclusion(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.exclusion.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Exclusion" };
            return colData;
        }

        TransColumnPropertiesData EFRISGoodsName(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.goodsName.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Goods Name" };
            return colData;
        }

        TransColumnPropertiesData EFRISGoodsTypeCode(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.goodsTypeCode.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "GoodsTypeCode" };
            return colData;
        }

        /// <summary>
        /// A text box rather than a yes/no control, matching the string property of the same name
        /// in the reply record.
        /// </summary>
        TransColumnPropertiesData EFRISHaveExciseTax(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.haveExciseTax.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Have ExciseTax" };
            return colData;
        }

        /// <summary>
        /// Shows the id string from the reply record, which is separate from the Id of the Product
        /// picker that the screen checks.
        /// </summary>
        TransColumnPropertiesData EFRISId(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.id.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Id" };
            return colData;
        }

        TransColumnPropertiesData EFRISMeasureUnit(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.measureUnit.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "MeasureUnit" };
            return colData;
        }

        TransColumnPropertiesData EFRISRemarks(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.remarks.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Remarks" };
            return colData;
        }

        TransColumnPropertiesData EFRISStock(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.stock.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Stock" };
            return colData;
        }

        TransColumnPropertiesData EFRISTaxRate(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.taxRate.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "TaxRate" };
            return colData;
        }

        /// <summary>
        /// The method name differs, but the column is STGIEnum.unitPrice and its caption is
        /// UnitPrice.
        /// </summary>
        TransColumnPropertiesData EFRISUnitPricexRate(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.unitPrice.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "UnitPrice" };
            return colData;
        }

        /// <summary>
        /// Its column name matches the stockPrewarning property of the reply record, and
        /// GetSystemDefinedColumns places it right after stock.
        /// </summary>
        TransColumnPropertiesData EFRISStockPrewarning(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            { ColumnName = STGIEnum.stockPrewarning.ToString(), IsReadOnly = true, DataType = FDataTypes.CS_TEXTBOX.ToString(),
                Position = position, Address = address, LabelWidth = 110, Width = 200, Caption = "Stock Prewarning" };
            return colData;
        }
        #endregion ----- EFRIS Fields -----
    } 
}
