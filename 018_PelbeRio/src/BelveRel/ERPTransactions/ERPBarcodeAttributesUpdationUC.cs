/*
 * Shows a dialog for editing the brand, category, sub-category, type, colour, size, part, design
 * and style attributes of barcode records in FBarcodeMst. The DataRow constructor edits one
 * barcode: it applies the saved screen configuration for the user's config role, loads the current
 * attribute ids from the database and the row's text fields into the header, and on Update writes
 * all nine columns for that BarcodeId. The DataTable constructor edits every row of a report: a
 * caption label replaces the barcode field, and on Update only the filled-in attributes are
 * written, as one UPDATE per row sent in a single batch. When the database call returns an empty
 * string, the displayed rows get the chosen names and the window closes; any other result is shown
 * as a warning. _configData must be built before the header grid is designed and before header
 * values are assigned.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Dialog screen built on the transaction designer; implements IFSubWindowConfig so its layout
    /// can be reconfigured through GetConfigData.
    /// </summary>
    public class ERPBarcodeAttributesUpdationUC : FusilBaseTrans, IFSubWindowConfig
    {
    #region Variable Declaration
        /// <summary>
        /// Designer that turns _configData into the header grid hosted by cwin.
        /// </summary>
        FusilTransDesigner _dh;

        /// <summary>
        /// Dialog window; both update handlers close it after a successful database write.
        /// </summary>
        public CustomWindow cwin;

        /// <summary>
        /// Row edited in single-barcode mode; it supplies BarcodeId and initial values, and gets
        /// the new names written back into it.
        /// </summary>
        DataRow _rowData;

        /// <summary>
        /// Report rows edited in multi-barcode mode; each row must carry a BarcodeId column and
        /// gets the new names written back into it.
        /// </summary>
        DataTable _source;
        /// <summary>
        /// Builds UPDATE statements and formats text values for posting.
        /// </summary>
        PrepareQueryHelper _pqh = new PrepareQueryHelper();

        MSGHelper _msgh = new MSGHelper();

    #endregion

    #region Constructor

        /// <summary>
        /// Single-barcode mode: the header starts with the barcode and the current attributes of
        /// rowData, and Update is handled by cwin__ButtonOkClickEvent.
        /// </summary>
        public ERPBarcodeAttributesUpdationUC(DataRow rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this); ;

            // false puts the barcode field first in the header.
            _configData = GetBarcodeAttributesUpdationCols(false);

            // Saved layout changes for the current config role are applied to the default columns
            // before the grid is built from them.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPBarcodeAttributes), LoginUserSession._userConfigRoleId, _configData);

            CustomGrid headerScreen = _dh.GetHeaderDesignProcess(_configData);

            // Runs after the grid is designed, so the values are assigned into the same header
            // data the grid was built from.
            AssignAttributesToWindow();

            cwin = new CustomWindow(headerScreen, "Update", "Close", "Barcode Attributes Updation", false, this);
            cwin.Height = 500;
            cwin.Width = 450;
            // The handler is attached before ShowDialog so that Update clicks reach it.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.ShowDialog();
        }
        /// <summary>
        /// Fills defaults only where no size is set: a height of 0 becomes 500 and a width of 0
        /// becomes 400, while any non-zero value is kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }
        /// <summary>
        /// Multi-barcode mode: no saved screen configuration is applied and no initial values are
        /// loaded, so every attribute starts empty.
        /// </summary>
        public ERPBarcodeAttributesUpdationUC(DataTable source)
        {
            _source = source;

            _dh = new FusilTransDesigner(this); ;

            // true puts a caption label first instead of the barcode field.
            _configData = GetBarcodeAttributesUpdationCols(true);

            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "Update", "Close", "Barcode Attributes Updation", false);
            cwin.Height = 400;
            cwin.Width = 300;
            // Update is routed to the multi-row handler.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent1);
            cwin.ShowDialog();
        }

        /// <summary>
        /// Header validation must pass first; after that an empty or null source shows a warning
        /// and nothing is written.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            FusilTransValidationHelper _thVal = new FusilTransValidationHelper();

            if (_thVal.HeaderValidation(_configData, _configData._headerData))
            {
                if (_source != null && _source.Rows.Count > 0)
                {
                    MultipleBarcodeAttributesUpdationProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.WarningResourceMsg, "Report should be have atleast one row.");
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the chosen attributes once, then builds one UPDATE per source row that sets only
        /// the chosen ones. For example, with only Brand Id 5 chosen and rows with BarcodeIds 10
        /// and 11, two statements are built that set BrandId = 5, one where BarcodeId = 10 and one
        /// where BarcodeId = 11.
        /// </summary>
        private void MultipleBarcodeAttributesUpdationProcess()
        {
            // Master-data lookups are read by their Id and Name; text fields are read as strings.
            CommonMstData _brand = _configData._headerData.GetCMDTValue(FCols.Brand.ToString());
            CommonMstData _category = _configData._headerData.GetCMDTValue(FCols.Category.ToString());
            CommonMstData _subCategory = _configData._headerData.GetCMDTValue(FCols.SubCategory.ToString());
            CommonMstData _type = _configData._headerData.GetCMDTValue(FCols.Type.ToString());
            CommonMstData _colour = _configData._headerData.GetCMDTValue(FCols.Colour.ToString());
            CommonMstData _size = _configData._headerData.GetCMDTValue(FCols.Size.ToString());
            string _partNo = _configData._headerData.GetStringTValue(FCols.PartNo.ToString());
            string _designNo = _configData._headerData.GetStringTValue(FCols.DesignNo.ToString());
            string _styleNo = _configData._headerData.GetStringTValue(FCols.StyleNo.ToString());


            // All statements are collected here and sent to the database in one call.
            StringBuilder _query = new StringBuilder();

            for (int i = 0; i < _source.Rows.Count; i++)
            {
                // A new dictionary is built for each row, so every row's statement sets the same
                // columns.
                Dictionary<string, object> keyValueDictionary = new Dictionary<string, object>();

                // An Id of 0 or less means the attribute was not chosen, so its column keeps its
                // stored value.
                if (_brand.Id > 0)
                {
                    keyValueDictionary.Add("BrandId", _brand.Id);
                }
                if (_category.Id > 0)
                {
                    keyValueDictionary.Add("CategoryId", _category.Id);
                }
                if (_subCategory.Id > 0)
                {
                    keyValueDictionary.Add("SubCategoryId", _subCategory.Id);
                }
                if (_type.Id > 0)
                {
                    keyValueDictionary.Add("TypeId", _type.Id);
                }
                if (_colour.Id > 0)
                {
                    keyValueDictionary.Add("ColourId", _colour.Id);
                }
                if (_size.Id > 0)
                {
                    keyValueDictionary.Add("SizeId", _size.Id);
                }
                // Empty or null text likewise leaves PartNo, DesignNo and StyleNo unchanged in the
                // database.
                if (!string.IsNullOrEmpty(_partNo))
                {
                    keyValueDictionary.Add("PartNo", _pqh.GetStringValueForPosting(_partNo));
                }
                if (!string.IsNullOrEmpty(_designNo))
                {
                    keyValueDictionary.Add("DesignNo", _pqh.GetStringValueForPosting(_designNo));
                }
                if (!string.IsNullOrEmpty(_styleNo))
                {
                    keyValueDictionary.Add("StyleNo", _pqh.GetStringValueForPosting(_styleNo));
                }
               
                // The row's BarcodeId is parsed as a long and forms the WHERE clause for that row.
                long barcodeId = Convert.ToInt64(_source.Rows[i][FCols.BarcodeId.ToString()]);

                _query.AppendLine(_pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), keyValueDictionary, "where BarcodeId = " + barcodeId));
            }

            // An empty result means the batch succeeded; any other text is the message that is
            // shown.
            string result = new GetDataBaseResultHelper().GetResultFromDB(_query.ToString());

            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.WarningResourceMsg, "Barcode Attributes updated successfully.");
                // Every row receives all nine displayed values, including those of attributes that
                // were not chosen.
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    _source.Rows[i][FCols.Brand.ToString()] = _brand.Name;
                    _source.Rows[i][FCols.Category.ToString()] = _category.Name;
                    _source.Rows[i][FCols.SubCategory.ToString()] = _subCategory.Name;
                    _source.Rows[i][FCols.Type.ToString()] = _type.Name;
                    _source.Rows[i][FCols.Colour.ToString()] = _colour.Name;
                    _source.Rows[i][FCols.Size.ToString()] = _size.Name;
                    _source.Rows[i][FCols.PartNo.ToString()] = _partNo;
                    _source.Rows[i][FCols.DesignNo.ToString()] = _designNo;
                    _source.Rows[i][FCols.StyleNo.ToString()] = _styleNo;
                }
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.WarningResourceMsg, result);
            }
        }

        /// <summary>
        /// Loads the header for single-barcode mode: the barcode text and the three text fields
        /// come from the row, and the six lookup ids are read fresh from FBarcodeMst.
        /// </summary>
        private void AssignAttributesToWindow()
        {
            _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), _rowData[FCols.Barcode.ToString()].ToString());

            long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);

            // The query selects the id columns only; the names stay in the grid row.
            string sql = "select BarcodeId,BrandId,CategoryId,SubCategoryId,ColourId,SizeId,TypeId from dbo.FBarcodeMst where BarcodeId = " + barcodeId;

            DataTable _attributeTable = new GetDataBaseResultHelper().GetDataTableByQuery(sql);

            // If no record matches the BarcodeId, the six lookups stay at their defaults while the
            // barcode and text fields are still filled.
            if (_attributeTable != null && _attributeTable.Rows.Count > 0)
            {
                // The select returns columns such as BrandId, so the row is read by those names
                // and each value is assigned to the matching FCols field such as Brand.
                _configData._headerData.AssignKeyValue(FCols.Brand.ToString(), _attributeTable.Rows[0][FCols.BrandId.ToString()]);
                _configData._headerData.AssignKeyValue(FCols.Category.ToString(), _attributeTable.Rows[0][FCols.CategoryId.ToString()]);
                _configData._headerData.AssignKeyValue(FCols.SubCategory.ToString(), _attributeTable.Rows[0][FCols.SubCategoryId.ToString()]);
                _configData._headerData.AssignKeyValue(FCols.Type.ToString(), _attributeTable.Rows[0][FCols.TypeId.ToString()]);
                _configData._headerData.AssignKeyValue(FCols.Colour.ToString(), _attributeTable.Rows[0][FCols.ColourId.ToString()]);
                _configData._headerData.AssignKeyValue(FCols.Size.ToString(), _attributeTable.Rows[0][FCols.SizeId.ToString()]);
            }

            // These three values come from the grid row, not from the database query.
            _configData._headerData.AssignKeyValue(FCols.PartNo.ToString(), _rowData[FCols.PartNo.ToString()]);
            _configData._headerData.AssignKeyValue(FCols.DesignNo.ToString(), _rowData[FCols.DesignNo.ToString()]);
            _configData._headerData.AssignKeyValue(FCols.StyleNo.ToString(), _rowData[FCols.StyleNo.ToString()]);

        }
        /// <summary>
        /// Single-barcode Update: nothing is written unless header validation passes.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            FusilTransValidationHelper _thVal = new FusilTransValidationHelper();

            if (_thVal.HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeAttributesUpdationProcess();
            }
        }

        /// <summary>
        /// Writes every attribute of the one barcode, whether or not it was changed; a lookup with
        /// Id 0 is written as 0 and empty text is passed to GetStringValueForPosting as it stands.
        /// </summary>
        private void BarcodeAttributesUpdationProcess()
        {
            long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);

            CommonMstData _brand = _configData._headerData.GetCMDTValue(FCols.Brand.ToString());
            CommonMstData _category = _configData._headerData.GetCMDTValue(FCols.Category.ToString());
            CommonMstData _subCategory = _configData._headerData.GetCMDTValue(FCols.SubCategory.ToString());
            CommonMstData _type = _configData._headerData.GetCMDTValue(FCols.Type.ToString());
            CommonMstData _colour = _configData._headerData.GetCMDTValue(FCols.Colour.ToString());
            CommonMstData _size = _configData._headerData.GetCMDTValue(FCols.Size.ToString());
            string _partNo = _configData._headerData.GetStringTValue(FCols.PartNo.ToString());
            string _designNo = _configData._headerData.GetStringTValue(FCols.DesignNo.ToString());
            string _styleNo = _configData._headerData.GetStringTValue(FCols.StyleNo.ToString());

            // Unlike the multi-row path, all nine columns are always included.
            Dictionary<string, object> keyValueDictionary = new Dictionary<string, object>();
            keyValueDictionary.Add("BrandId", _brand.Id);
            keyValueDictionary.Add("CategoryId", _category.Id);
            keyValueDictionary.Add("SubCategoryId", _subCategory.Id);
            keyValueDictionary.Add("TypeId", _type.Id);
            keyValueDictionary.Add("ColourId", _colour.Id);
            keyValueDictionary.Add("SizeId", _size.Id);
            keyValueDictionary.Add("PartNo", _pqh.GetStringValueForPosting(_partNo));
            keyValueDictionary.Add("DesignNo", _pqh.GetStringValueForPosting(_designNo));
            keyValueDictionary.Add("StyleNo", _pqh.GetStringValueForPosting(_styleNo));

            // One statement, limited to the row's BarcodeId.
            string query = _pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), keyValueDictionary, "where BarcodeId = " + barcodeId);

            string result = new GetDataBaseResultHelper().GetResultFromDB(query);

            // On success the grid row shows the new names and the window closes; on failure the
            // returned text is shown and the window stays open.
            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.WarningResourceMsg, "Barcode Attributes updated successfully.");
                _rowData[FCols.Brand.ToString()] = _brand.Name;
                _rowData[FCols.Category.ToString()] = _category.Name;
                _rowData[FCols.SubCategory.ToString()] = _subCategory.Name;
                _rowData[FCols.Type.ToString()] = _type.Name;
                _rowData[FCols.Colour.ToString()] = _colour.Name;
                _rowData[FCols.Size.ToString()] = _size.Name;
                _rowData[FCols.PartNo.ToString()] = _partNo;
                _rowData[FCols.DesignNo.ToString()] = _designNo;
                _rowData[FCols.StyleNo.ToString()] = _styleNo;
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.WarningResourceMsg, result);
            }
        }

        /// <summary>
        /// Builds the default header layout in one group. Each column takes HeaderColsList.Count()
        /// as its position, so the first column gets 0, Brand gets 1 and StyleNo gets 9, following
        /// the order in which they are added.
        /// </summary>
        private FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            HFD hfData = new HFD(0);
            hfData.GBName = "Barcode Attributes";
            hfData.address = FTabs.Header.ToString();
            hfData.RowDefinitions = 0;
            hfData.ColumnDefinitions = 0;

            #region Header Cols

            // Single mode shows the barcode field; multi mode shows a caption label in the same
            // first position.
            if(!isMultiple)
            {
                configData.HeaderColsList.Add(new FIBarcodes(configData.HeaderColsList.Count(), hfData.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(GetLabel(configData.HeaderColsList.Count(), hfData.address));
            }

            // The remaining nine attribute columns are the same in both modes.
            configData.HeaderColsList.Add(new FIBrand(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FICategory(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FISubCategory(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FIType(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FIColour(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FISize(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FIPartNo(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FIDesignNo(configData.HeaderColsList.Count(), hfData.address, false, false).colData);
            configData.HeaderColsList.Add(new FIStyleNo(configData.HeaderColsList.Count(), hfData.address, false, false).colData);

            #endregion

            // The group definition is added after its columns, and the columns refer to it by the
            // Header address.
            configData.HfdList.Add(hfData);
            return configData;
        }
        /// <summary>
        /// Builds a label column that displays the caption text; its position and address are
        /// supplied by the caller.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "Attributes updation access on the given Source of Report.",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50,
            };
            return colData;
        }

        /// <summary>
        /// After the sub-window configuration is saved, the dialog closes and a new single-row
        /// dialog opens for _rowData, so the new layout takes effect.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper _config = new FConfigHelper();

            // Nothing happens unless AssignSubWindowConfiguration returns true.
            if (_config.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.ERPBarcodeAttributes), FOtherTabs.ERPBarcodeAttributes.ToString(), _configData, this))
            {
                cwin.Close();
                ERPBarcodeAttributesUpdationUC boardsbin = new ERPBarcodeAttributesUpdationUC(_rowData);
            }
        }

        //used to assign empty grid structure to design screen
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The caption-label layout is returned here.
            return GetBarcodeAttributesUpdationCols(true);
        }
        //assign single grid screen props to empty grid structure
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // The default layout with the window size filled in by SetWindowHeightWidth.
            FTransFeaturesData configdata = GetBarcodeAttributesUpdationCols(true);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        #endregion
    }
} 
