/*
 * Builds the layout for the goods inquiry window by filling a caller-supplied FTransFeaturesData:
 * two rows at 10 and 90 percent, a header with a Branch combo box, a Product lookup and a Get
 * button, and a body grid of nine read-only text columns. Every ColumnName comes from a GSIGCEnum
 * member, and the inquiry window reads the header back by the same Branch and Product names and
 * reacts to the button named Get. The body column names equal the GoodsServiceInquiryByCodeData
 * property names, and each private method returns one column description bound to the position and
 * address passed in.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;

namespace SyvoDex.Transactions.URAReports
{
    public class GoodsserviceInquiryByGoodsCodeDesign
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// Only the IFContextMenu view of the argument is kept; an argument without that interface
        /// leaves the field null, since "as" does not throw.
        /// </summary>
        public GoodsserviceInquiryByGoodsCodeDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the given configData and returns that same instance, so a second call on one
        /// instance would add a second header and body.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 });// height In %
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 });// height In %
            configData.DefaultVS = "TP";
            //For header            
            HFD hfd = new HFD((int)FV.Zero);
            hfd.RowDefinitions = 0;
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            // Every header column gets this "H" address, which is also the prefix the window's
            // ButtonProcess checks before acting on a click.
            hfd.address = FTabs.H.ToString();

            // Pre-increment makes header positions 1 to 3: Branch, Product, Get.
            int HI = 0;
            configData.HeaderColsList.Add(GetBranch(++HI, hfd.address)); // Branch
            configData.HeaderColsList.Add(GetProduct(++HI, hfd.address)); // Products
            configData.HeaderColsList.Add(GetBtn(++HI, hfd.address)); // Get

            configData.HfdList.Add(hfd);

            //For Body            
            BFD bfd = new BFD((int)FV.One);
            bfd.TabName = "Goods Quantity";
            bfd.RowDefinitions = 1;            
            bfd.RequiredFooter = (int)FV.One;
            bfd.address = FTabs.B.ToString();
            // Unlike the exchange-rates layout, no SetDonotShowFilterRow call is made for this
            // grid.
            bfd.RequiredDefaultRow = 0;
            // Positions come from the list count before each Add, so they run 0 to 8 from
            // goodsCode to statusCode, the same order as the data class properties.
            bfd.bodyColsList.Add(EFRISGoodsCode(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISHaveOtherUnit(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISHavePieceUnit(bfd.bodyColsList.Count, bfd.address));            
            bfd.bodyColsList.Add(EFRISId(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISMeasureUnit(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISPackageScaledValue(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISPieceMeasureUnit(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISPieceScaledValue(bfd.bodyColsList.Count, bfd.address));
            bfd.bodyColsList.Add(EFRISStatusCode(bfd.bodyColsList.Count, bfd.address));

            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// GSIGCEnum.Get.ToString() yields "Get", the name the window compares against to start the
        /// inquiry.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                ToolTip = "Get EFRIS Branches"
            };
        }
        /// <summary>
        /// Lookup over the Products master group; NotRequiredAll is set on this column and on no
        /// other here, and the window reads its value back as a List of CommonMstData.
        /// </summary>
        private TransColumnPropertiesData GetProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.Product.ToString(),
                DataType = FDataTypes.TextBoxLookup.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Products) },
                NotRequiredAll = true,
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Product"
            };
        }
        /// <summary>
        /// Combo box over the Branch master group; the window later checks the chosen entry's Id
        /// and Code before sending anything.
        /// </summary>
        private TransColumnPropertiesData GetBranch(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.Branch.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Branch"
            };
        }
        /// <summary>
        /// Read-only because the column only shows values returned by the inquiry; all nine body
        /// methods share width 150.
        /// </summary>
        private TransColumnPropertiesData EFRISHaveOtherUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.haveOtherUnit.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Have OtherUnit"
            };
        }
        /// <summary>
        /// Like every body column here, its name comes from the GSIGCEnum member with the same
        /// spelling as the data class property.
        /// </summary>
        private TransColumnPropertiesData EFRISHavePieceUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.havePieceUnit.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Have PieceUnit"
            };
        }
        /// <summary>
        /// ColumnName "id" is lowercase, matching the id property of GoodsServiceInquiryByCodeData.
        /// </summary>
        private TransColumnPropertiesData EFRISId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.id.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Id"
            };
        }
        /// <summary>
        /// Shown as plain text, since the data class holds every field as a string.
        /// </summary>
        private TransColumnPropertiesData EFRISMeasureUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.measureUnit.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "MeasureUnit"
            };
        }
        /// <summary>
        /// Added first, so it sits at body position 0.
        /// </summary>
        private TransColumnPropertiesData EFRISGoodsCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.goodsCode.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Goods Code"
            };
        }
        /// <summary>
        /// Added last, so it sits at body position 8.
        /// </summary>
        private TransColumnPropertiesData EFRISStatusCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.statusCode.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Status Code"
            };
        }
        /// <summary>
        /// Read-only text column for packageScaledValue.
        /// </summary>
        private TransColumnPropertiesData EFRISPackageScaledValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.packageScaledValue.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "PackageScaled Value"
            };
        }
        /// <summary>
        /// Read-only text column for pieceMeasureUnit.
        /// </summary>
        private TransColumnPropertiesData EFRISPieceMeasureUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.pieceMeasureUnit.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Piece MeasureUnit"
            };
        }
        /// <summary>
        /// Read-only text column for pieceScaledValue, at position 7.
        /// </summary>
        private TransColumnPropertiesData EFRISPieceScaledValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = GSIGCEnum.pieceScaledValue.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Piece ScaledValue"
            };
        }
    }
}
