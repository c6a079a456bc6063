/*
 * Builds the screen description that EFRISGoodsUploadVerificationUC hands to its designer. It sets
 * up a two-row, three-column layout, a header panel H0 holding the Get button, a header panel H1
 * holding the Upload All button, and one body grid, "Goods Upload", with ten columns.
 * GetSystemDefinedColumns fills the FTransFeaturesData it is given and returns the same object,
 * and each private helper returns one column definition. The names set here are the keys the
 * upload screen reads, writes and switches on, such as MstId, Status, Select, UploadErrors and the
 * button names, so renaming one here needs the same change there.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISProductsVerificationDesign
    {
        /// <summary>
        /// Set from the constructor argument; the as-cast leaves it null when the object does not
        /// implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        public EFRISProductsVerificationDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region DesignList
            // Row heights 10 and 90 sum to 100, as do column widths 30, 40 and 30.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 30 });

            #endregion DesignList

            configData.DefaultVS = "TP";
            #region Header Columns

            // The panel's address is the FTabs member name "H0", and its "H" prefix is how
            // ButtonProcess recognises header buttons.
            var _h1 = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                GBRequired = false,
                RequiredPopup = false,
                address = FTabs.H0.ToString(),
            };
            int _hindex1 = 0;

            // Positions are counted per panel with a pre-increment, so the single button in each
            // header panel gets position 1.
            configData.HeaderColsList.Add(this.GetBtn(++_hindex1, _h1.address));

            var _h2 = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 2,
                GBRequired = false,
                RequiredPopup = false,
                address = FTabs.H1.ToString(),
            };
            int _hindex2 = 0;

            configData.HeaderColsList.Add(this.GetUploadAll(++_hindex2, _h2.address));

            // Both panels are registered after their buttons are added to HeaderColsList, and each
            // button names its panel through Address.
            configData.HfdList.Add(_h1);
            configData.HfdList.Add(_h2);

            #endregion Header Columns

            #region Body Columns

            // The body grid spans all three layout columns, and its address "Body" gives the "B"
            // prefix that routes the row Upload button.
            var _b1 = new BFD(1)
            {
                TabName = "Goods Upload",
                RowDefinitions = 1,
                RequiredFooter = 1,
                ColSpan = 3,
            };
            _b1.SetDonotShowFilterRow(1);
            _b1.address = FTabs.Body.ToString();
            _b1.RequiredDefaultRow = 0;


            // Each column's position is the list count before it is added, so positions run 0 to 9
            // in the order of these calls, and moving a call moves the column.
            _b1.bodyColsList.Add(this.EFRISMstId(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISProductId(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISId(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISProductCode(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISProductAlias(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISDescription(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISStatus(_b1.bodyColsList.Count(), _b1.address));
            // Select is the check box that UploadAllProductsProcess filters on; the load query
            // does not fill it.
            _b1.bodyColsList.Add(this.GetSelect(_b1.bodyColsList.Count(), _b1.address));
            _b1.bodyColsList.Add(this.EFRISUpload(_b1.bodyColsList.Count(), _b1.address));
            // In bulk mode UploadErrors receives both error and success texts, and its caption is
            // "Uploaded Status".
            _b1.bodyColsList.Add(this.EFRISUploadErrors(_b1.bodyColsList.Count(), _b1.address));

            configData.BfdList.Add(_b1);

            #endregion Body Columns

            return configData;
        }

        /// <summary>
        /// The name text of STGIEnum.Get is "Get", which is what ButtonProcess matches.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            var _brtn = new TransColumnPropertiesData
            {
                ColumnName = STGIEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                ToolTip = "Get"
            };
            return _brtn;
        }

        /// <summary>
        /// The literal "UploadAll" must match the case label in ButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetUploadAll(int position, string address)
        {
            var _btn = new TransColumnPropertiesData
            {
                ColumnName = "UploadAll",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Upload All",
            };
            return _btn;
        }

        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            var _btn = new TransColumnPropertiesData
            {
                ColumnName = "Select",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
            };
            return _btn;
        }

        private TransColumnPropertiesData ProductCode(int position, string address)
        {
            var _btn = new TransColumnPropertiesData
            {
                ColumnName = STGIEnum.productCode.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Product Code",
            };
            return _btn;
        }

        /// <summary>
        /// Hidden and read-only, this column holds the product's numeric id from the load query,
        /// which the upload methods parse with Convert.ToInt64.
        /// </summary>
        private TransColumnPropertiesData EFRISMstId(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = "MstId",
                IsReadOnly = true,
                IsHidden = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "MstId",
            };
            return _column;
        }

        /// <summary>
        /// GoodsUploadDataPreparation sends this column's value as goodsName.
        /// </summary>
        private TransColumnPropertiesData EFRISProductId(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = FCols.EFRISProductId.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Product",
            };
            return _column;
        }

        /// <summary>
        /// Holds the goods id stored in dbo.EFRIS_MstData, shown with the caption GoodsId.
        /// </summary>
        private TransColumnPropertiesData EFRISId(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = "EFRISId",
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 130,
                Caption = "GoodsId",
            };
            return _column;
        }

        /// <summary>
        /// Sent as the commodity category id; GoodsUploadProcessValidation requires it to be
        /// non-empty.
        /// </summary>
        private TransColumnPropertiesData EFRISProductCode(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = FCols.productCode.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 140,
                Caption = "Commodity CategoryId",
            };
            return _column;
        }

        /// <summary>
        /// Sent as the goods code and used as the key of the goods inquiry;
        /// MasterSavingProcessForURA stops with a message when it is empty.
        /// </summary>
        private TransColumnPropertiesData EFRISProductAlias(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = FCols.productAlias.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Goods Code",
            };
            return _column;
        }

        private TransColumnPropertiesData EFRISDescription(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = FCols.productDescription.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Description",
            };
            return _column;
        }

        /// <summary>
        /// Holds "Pending" or "Uploaded"; uploads go ahead only for "Pending".
        /// </summary>
        private TransColumnPropertiesData EFRISStatus(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = "Status",
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Status",
            };
            return _column;
        }

        /// <summary>
        /// Per-row button whose name ButtonProcess matches for addresses that start with "B".
        /// </summary>
        private TransColumnPropertiesData EFRISUpload(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = "Upload",
                IsReadOnly = true,
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Upload",
            };
            return _column;
        }

        private TransColumnPropertiesData EFRISUploadErrors(int position, string address)
        {
            var _column = new TransColumnPropertiesData
            {
                ColumnName = "UploadErrors",
                IsReadOnly = true,
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 260,
                Caption = "Uploaded Status",
            };
            return _column;
        }
    }
}
