/*
 * Shows a dialog for editing the classification attributes of one barcode or of every barcode in a
 * report, and writes the chosen values to FBarcodeMst. The single-row constructor preloads the
 * form from the database and the row, while the table constructor starts from an empty form with
 * an explanatory label. On OK, header validation runs, then one batch of SQL is built per barcode:
 * the FBarcodeMst update, an edited-barcode insert and an XML history record of old versus new
 * values. The batch is sent in one call; an empty result string means success, and then the
 * in-memory row or rows are refreshed and the window closes. Any other result string is shown to
 * the user and the window stays open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using System.Collections.Generic;
using BelveLin.Helpers;
using ZenviRex;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Edits barcode attributes in one of two modes chosen by constructor: _rowData is set for a
    /// single barcode, _source for a whole report table.
    /// </summary>
    public class CYRARELBarcodeAttributesUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer helper that turns _configData into the header grid placed in the window.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Grid row of the single barcode being edited; it supplies BarcodeId, B_Id, J_No and the
        /// part, design and style numbers, and it gets the new display names after a successful
        /// save.
        /// </summary>
        DataRow _rowData;
        /// <summary>
        /// Report table for the multiple mode; every row needs BarcodeId and B_Id columns, and
        /// every attribute column is overwritten after a successful save.
        /// </summary>
        DataTable _source;
        PrepareQueryHelper _pqh;
        MSGHelper _msgh;
        /// <summary>
        /// Single-barcode mode: the layout is built, role-specific screen settings are applied, and
        /// the current values are loaded before the window is created, so the grid opens filled in.
        /// </summary>
        public CYRARELBarcodeAttributesUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            _configData = GetBarcodeAttributesUpdationCols(false);
            // Screen configuration is applied for the Barcode_Attributes tab and the logged-in
            // role, and may change columns or window size before the grid is built.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.Barcode_Attributes, LoginUserSession._userConfigRoleId, _configData);
            var gridtest = _dh.GetHeaderDesignProcess(_configData);
            // Must run after _configData is final and before the window is shown, because it also
            // records the original values that the history XML later compares against.
            AssignAttributesToWindow();
            cwin = new CustomWindow(gridtest, "Update", "Close",
                "Barcode Attributes Updation", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            // Called last so that the OK handler is already attached when the dialog opens.
            cwin.ShowDialog();
        }
        /// <summary>
        /// Treats a zero height or width as not configured and fills in the 580 by 400 defaults; a
        /// configured 700 by 0 becomes 700 by 400. The object passed in is changed and also
        /// returned.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0) { configdata.WindowHeight = 580; }
            if (configdata.WindowWidth == 0) { configdata.WindowWidth = 400; }
            return configdata;
        }
        /// <summary>
        /// Multiple-barcode mode: no role configuration is applied and no values are preloaded, so
        /// the form opens empty and only the fields the user fills are written.
        /// </summary>
        public CYRARELBarcodeAttributesUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            _configData = GetBarcodeAttributesUpdationCols(true);
            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "Update", "Close",
                "Barcode Attributes Updation", false);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// OK handler for the multiple mode; if validation fails nothing happens and the window
        /// stays open, and an empty or missing source only shows a notice.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                if (_source != null && _source.Rows.Count > 0)
                {
                    MultipleBarcodeAttributesUpdationProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Report should be have atleast one row.");
                }

            }
        }
        /// <summary>
        /// Applies the entered attributes to every row of _source in one database round trip. Only
        /// lookups with an Id above zero and non-empty text fields become part of the update, so
        /// blank fields leave each barcode's stored value untouched; DNADisc is always written as 0
        /// or 1.
        /// </summary>
        private void MultipleBarcodeAttributesUpdationProcess()
        {
            var brand = _configData._headerData.GetCMDTValue(FCols.Brand.ToString());
            var cat = _configData._headerData.GetCMDTValue(FCols.Category.ToString());
            var subcat = _configData._headerData.GetCMDTValue(FCols.SubCategory.ToString());
            var type = _configData._headerData.GetCMDTValue(FCols.Type.ToString());
            var col = _configData._headerData.GetCMDTValue(FCols.Colour.ToString());
            var size = _configData._headerData.GetCMDTValue(FCols.Size.ToString());
            var subType = _configData._headerData.GetCMDTValue(FCols.SubType.ToString());
            var fit = _configData._headerData.GetCMDTValue(FCols.Fit.ToString());
            var fashion = _configData._headerData.GetCMDTValue(FCols.Fashion.ToString());
            var pattern = _configData._headerData.GetCMDTValue(FCols.Pattern.ToString());
            var part = _configData._headerData.GetStringTValue(FCols.PartNo.ToString());
            var design = _configData._headerData.GetStringTValue(FCols.DesignNo.ToString());
            var style = _configData._headerData.GetStringTValue(FCols.StyleNo.ToString());
            // The boolean checkbox value is turned into 1 or 0 for both the SQL column and the
            // grid cell.
            var dna = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FCols.DNADisc.ToString()));
            StringBuilder SBquery = new StringBuilder();
            for (int t = 0; t < _source.Rows.Count; t++)
            {
                // A new dictionary per row keeps the parameters separate, even though every row
                // gets the same set.
                Dictionary<string, dynamic> dbparams = new Dictionary<string, dynamic>();
                if (brand.Id > 0) { dbparams.Add("BrandId", brand.Id); }
                if (cat.Id > 0) { dbparams.Add("CategoryId", cat.Id); }
                if (subcat.Id > 0) { dbparams.Add("SubCategoryId", subcat.Id); }
                if (type.Id > 0) { dbparams.Add("TypeId", type.Id); }
                if (col.Id > 0) { dbparams.Add("ColourId", col.Id); }
                if (size.Id > 0) { dbparams.Add("SizeId", size.Id); }
                // Text values pass through GetStringValueForPosting before they go into the query
                // text, while Ids are added as numbers.
                if (!string.IsNullOrEmpty(part)) { dbparams.Add("PartNo", _pqh.GetStringValueForPosting(part)); }
                if (!string.IsNullOrEmpty(design)) { dbparams.Add("DesignNo", _pqh.GetStringValueForPosting(design)); }
                if (!string.IsNullOrEmpty(style)) { dbparams.Add("StyleNo", _pqh.GetStringValueForPosting(style)); }
                if (subType.Id > 0) { dbparams.Add("SubTypeId", subType.Id); }
                if (fit.Id > 0) { dbparams.Add("FitId", fit.Id); }
                if (fashion.Id > 0) { dbparams.Add("FashionId", fashion.Id); }
                if (pattern.Id > 0) { dbparams.Add("PatternId", pattern.Id); }
                dbparams.Add("DNADisc", dna);
                // Parsing through Int64 turns the cell into plain integer text for the WHERE
                // clause; a value such as "00123" becomes "123", and a non-numeric cell throws
                // before anything is sent.
                var barcode = Convert.ToInt64(_source.Rows[t][FCols.BarcodeId.ToString()].ToString()).ToString();
                var bId = _source.Rows[t][FCols.B_Id.ToString()].ToString();
                SBquery.AppendLine(_pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), dbparams, "where BarcodeId = " + barcode));
                {
                    // For each barcode, the update, the edited-barcode insert and its history row
                    // are appended in that order, so each barcode contributes three statements to
                    // the batch.
                    SBquery.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcode.ToString()));
                    SBquery.AppendLine(BarcodeAttributesUpdateHistory(Convert.ToInt64(barcode), Convert.ToInt64(bId)));
                }
            }
            // The whole batch runs as one call; its string result is used as the error signal,
            // with empty meaning success.
            var filterList = new GetDataBaseResultHelper().GetResultFromDB(SBquery.ToString());
            if (string.IsNullOrEmpty(filterList))
            {
                _msgh.MessageBox(MessageType.Information, "Barcode Attributes updated successfully.");
                // Every attribute column of every row is overwritten with the entered names,
                // including fields that were left blank and so were not written to the database.
                for (int t = 0; t < _source.Rows.Count; t++)
                {
                    _source.Rows[t][FCols.Brand.ToString()] = brand.Name;
                    _source.Rows[t][FCols.Category.ToString()] = cat.Name;
                    _source.Rows[t][FCols.SubCategory.ToString()] = subcat.Name;
                    _source.Rows[t][FCols.Type.ToString()] = type.Name;
                    _source.Rows[t][FCols.Colour.ToString()] = col.Name;
                    _source.Rows[t][FCols.Size.ToString()] = size.Name;
                    _source.Rows[t][FCols.PartNo.ToString()] = part;
                    _source.Rows[t][FCols.DesignNo.ToString()] = design;
                    _source.Rows[t][FCols.StyleNo.ToString()] = style;
                    _source.Rows[t][FCols.SubType.ToString()] = subType.Name;
                    _source.Rows[t][FCols.Fit.ToString()] = fit.Name;
                    _source.Rows[t][FCols.Fashion.ToString()] = fashion.Name;
                    _source.Rows[t][FCols.Pattern.ToString()] = pattern.Name;
                    _source.Rows[t][FCols.DNADisc.ToString()] = dna;
                }
                // Closing only on success lets the user fix the input and retry after an error
                // message.
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, filterList);
            }
        }
        /// <summary>
        /// Fills the single-barcode form with the current values. Lookup Ids and DNADisc come from
        /// a fresh FBarcodeMst query, while J_No, PartNo, DesignNo and StyleNo come from the grid
        /// row. Each AssignEditTValue after AssignKeyValue keeps that value as the original, which
        /// BarcodeAttributesUpdateHistory reads back as the old value.
        /// </summary>
        private void AssignAttributesToWindow()
        {
            _configData._headerData.AssignKeyValue(FCols.J_No.ToString(), _rowData[FCols.J_No.ToString()].ToString());
            // Int64 conversion makes sure only a number is put into the interpolated query; a
            // non-numeric BarcodeId throws here.
            var barCode = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            var query = $"select BarcodeId,BrandId,CategoryId,SubCategoryId,ColourId,SizeId,TypeId,SubTypeId,FitId,FashionId,PatternId,DNADisc from dbo.FBarcodeMst where BarcodeId = {barCode}";
            var dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            // When no master row exists, the lookups and DNADisc stay unset but the text fields
            // below are still loaded from the grid row.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                _configData._headerData.AssignKeyValue(FCols.Brand.ToString(), dataTable.Rows[0][FCols.BrandId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Brand.ToString());
                _configData._headerData.AssignKeyValue(FCols.Category.ToString(), dataTable.Rows[0][FCols.CategoryId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Category.ToString());
                _configData._headerData.AssignKeyValue(FCols.SubCategory.ToString(), dataTable.Rows[0][FCols.SubCategoryId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.SubCategory.ToString());
                _configData._headerData.AssignKeyValue(FCols.Type.ToString(), dataTable.Rows[0][FCols.TypeId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Type.ToString());
                _configData._headerData.AssignKeyValue(FCols.Colour.ToString(), dataTable.Rows[0][FCols.ColourId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Colour.ToString());
                _configData._headerData.AssignKeyValue(FCols.Size.ToString(), dataTable.Rows[0][FCols.SizeId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Size.ToString());
                _configData._headerData.AssignKeyValue(FCols.SubType.ToString(), dataTable.Rows[0][FCols.SubTypeId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.SubType.ToString());
                _configData._headerData.AssignKeyValue(FCols.Fit.ToString(), dataTable.Rows[0][FCols.FitId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Fit.ToString());
                _configData._headerData.AssignKeyValue(FCols.Fashion.ToString(), dataTable.Rows[0][FCols.FashionId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Fashion.ToString());
                _configData._headerData.AssignKeyValue(FCols.Pattern.ToString(), dataTable.Rows[0][FCols.PatternId.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.Pattern.ToString());
                _configData._headerData.AssignKeyValue(FCols.DNADisc.ToString(), dataTable.Rows[0][FCols.DNADisc.ToString()]);
                _configData._headerData.AssignEditTValue(FCols.DNADisc.ToString());
            }
            // These three come from the grid row rather than the query, which does not select
            // them.
            _configData._headerData.AssignKeyValue(FCols.PartNo.ToString(), _rowData[FCols.PartNo.ToString()]);
            _configData._headerData.AssignEditTValue(FCols.PartNo.ToString());
            _configData._headerData.AssignKeyValue(FCols.DesignNo.ToString(), _rowData[FCols.DesignNo.ToString()]);
            _configData._headerData.AssignEditTValue(FCols.DesignNo.ToString());
            _configData._headerData.AssignKeyValue(FCols.StyleNo.ToString(), _rowData[FCols.StyleNo.ToString()]);
            _configData._headerData.AssignEditTValue(FCols.StyleNo.ToString());
        }
        /// <summary>
        /// OK handler for the single mode; the update runs only when header validation passes.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeAttributesUpdationProcess();
            }
        }

        /// <summary>
        /// Saves the form for the single barcode in _rowData. Unlike the multiple mode, every
        /// attribute is written, including zero Ids and empty text, so clearing a field in the form
        /// clears it in FBarcodeMst.
        /// </summary>
        private void BarcodeAttributesUpdationProcess()
        {
            var barCode = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            var bId = Convert.ToInt64(_rowData[FCols.B_Id.ToString()]);
            var brand = _configData._headerData.GetCMDTValue(FCols.Brand.ToString());
            var cat = _configData._headerData.GetCMDTValue(FCols.Category.ToString());
            var subcat = _configData._headerData.GetCMDTValue(FCols.SubCategory.ToString());
            var type = _configData._headerData.GetCMDTValue(FCols.Type.ToString());
            var col = _configData._headerData.GetCMDTValue(FCols.Colour.ToString());
            var size = _configData._headerData.GetCMDTValue(FCols.Size.ToString());
            var subType = _configData._headerData.GetCMDTValue(FCols.SubType.ToString());
            var fit = _configData._headerData.GetCMDTValue(FCols.Fit.ToString());
            var fashion = _configData._headerData.GetCMDTValue(FCols.Fashion.ToString());
            var pattern = _configData._headerData.GetCMDTValue(FCols.Pattern.ToString());
            var dna = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FCols.DNADisc.ToString()));
            var part = _configData._headerData.GetStringTValue(FCols.PartNo.ToString());
            var design = _configData._headerData.GetStringTValue(FCols.DesignNo.ToString());
            var style = _configData._headerData.GetStringTValue(FCols.StyleNo.ToString());
            StringBuilder SBquery = new StringBuilder();
            Dictionary<string, dynamic> dbparams = new Dictionary<string, dynamic>();
            dbparams.Add("BrandId", brand.Id);
            dbparams.Add("CategoryId", cat.Id);
            dbparams.Add("SubCategoryId", subcat.Id);
            dbparams.Add("TypeId", type.Id);
            dbparams.Add("ColourId", col.Id);
            dbparams.Add("SizeId", size.Id);
            dbparams.Add("SubTypeId", subType.Id);
            dbparams.Add("FitId", fit.Id);
            dbparams.Add("FashionId", fashion.Id);
            dbparams.Add("PatternId", pattern.Id);
            dbparams.Add("PartNo", _pqh.GetStringValueForPosting(part));
            dbparams.Add("DesignNo", _pqh.GetStringValueForPosting(design));
            dbparams.Add("StyleNo", _pqh.GetStringValueForPosting(style));
            dbparams.Add("DNADisc", dna);
            // Update, edited-barcode insert and history run as one batch, in the same order as the
            // multiple mode.
            SBquery.AppendLine(_pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), dbparams, "where BarcodeId = " + barCode.ToString()));
            SBquery.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barCode.ToString()));
            SBquery.AppendLine(BarcodeAttributesUpdateHistory(barCode, bId));
            var filterList = new GetDataBaseResultHelper().GetResultFromDB(SBquery.ToString());
            // An empty result means the batch succeeded; any text is an error message that is
            // shown while the window stays open.
            if (string.IsNullOrEmpty(filterList))
            {
                _msgh.MessageBox(MessageType.Information, "Barcode Attributes updated successfully.");
                _rowData[FCols.Brand.ToString()] = brand.Name;
                _rowData[FCols.Category.ToString()] = cat.Name;
                _rowData[FCols.SubCategory.ToString()] = subcat.Name;
                _rowData[FCols.Type.ToString()] = type.Name;
                _rowData[FCols.Colour.ToString()] = col.Name;
                _rowData[FCols.Size.ToString()] = size.Name;
                // SubType, Fit, Fashion and Pattern are written only when the grid has those
                // columns, so reports without them do not throw; the other columns must exist.
                if (_rowData.Table.Columns.Contains(FCols.SubType.ToString()))
                {
                    _rowData[FCols.SubType.ToString()] = subType.Name;
                }
                if (_rowData.Table.Columns.Contains(FCols.Fit.ToString()))
                {
                    _rowData[FCols.Fit.ToString()] = fit.Name;
                }
                if (_rowData.Table.Columns.Contains(FCols.Fashion.ToString()))
                {
                    _rowData[FCols.Fashion.ToString()] = fashion.Name;
                }
                if (_rowData.Table.Columns.Contains(FCols.Pattern.ToString()))
                {
                    _rowData[FCols.Pattern.ToString()] = pattern.Name;
                }
                _rowData[FCols.PartNo.ToString()] = part;
                _rowData[FCols.DesignNo.ToString()] = design;
                _rowData[FCols.StyleNo.ToString()] = style;
                _rowData[FCols.DNADisc.ToString()] = dna;
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, filterList);
            }
        }
        /// <summary>
        /// Builds the history insert for one barcode as an AttributesUpdate XML element with one
        /// child per attribute, pairing the stored original (edit) value with the value now in the
        /// form. The result is returned as SQL text for the caller's batch and is not run here.
        /// </summary>
        private string BarcodeAttributesUpdateHistory(long barcodeId, long bId)
        {
            var brand = _configData._headerData.GetCMDTValue(FCols.Brand.ToString());
            var cat = _configData._headerData.GetCMDTValue(FCols.Category.ToString());
            var subcat = _configData._headerData.GetCMDTValue(FCols.SubCategory.ToString());
            var type = _configData._headerData.GetCMDTValue(FCols.Type.ToString());
            var col = _configData._headerData.GetCMDTValue(FCols.Colour.ToString());
            var size = _configData._headerData.GetCMDTValue(FCols.Size.ToString());
            var subType = _configData._headerData.GetCMDTValue(FCols.SubType.ToString());
            var fit = _configData._headerData.GetCMDTValue(FCols.Fit.ToString());
            var fashion = _configData._headerData.GetCMDTValue(FCols.Fashion.ToString());
            var pattern = _configData._headerData.GetCMDTValue(FCols.Pattern.ToString());
            var dna = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FCols.DNADisc.ToString()));
            var part = _configData._headerData.GetStringTValue(FCols.PartNo.ToString());
            var design = _configData._headerData.GetStringTValue(FCols.DesignNo.ToString());
            var style = _configData._headerData.GetStringTValue(FCols.StyleNo.ToString());
            var editBrandValue = _configData._headerData.GetEditCMDTValue(FCols.Brand.ToString());
            var editCategoryValue = _configData._headerData.GetEditCMDTValue(FCols.Category.ToString());
            var editSubCategoryValue = _configData._headerData.GetEditCMDTValue(FCols.SubCategory.ToString());
            var editTypeValue = _configData._headerData.GetEditCMDTValue(FCols.Type.ToString());
            var editColourValue = _configData._headerData.GetEditCMDTValue(FCols.Colour.ToString());
            var editSizeValue = _configData._headerData.GetEditCMDTValue(FCols.Size.ToString());
            var editSubTypeValue = _configData._headerData.GetEditCMDTValue(FCols.SubType.ToString());
            var editFitValue = _configData._headerData.GetEditCMDTValue(FCols.Fit.ToString());
            var editFashionValue = _configData._headerData.GetEditCMDTValue(FCols.Fashion.ToString());
            var editPatternValue = _configData._headerData.GetEditCMDTValue(FCols.Pattern.ToString());
            // The stored DNADisc value is read back and converted to 0 or 1 so that it compares
            // with the new value in the same form.
            var editDNADisc = Convert.ToInt32(_configData._headerData.GetEditTValue(FCols.DNADisc.ToString()));
            // Old text values start empty so that a missing original is logged as an empty string
            // instead of throwing on ToString.
            var oldpart = string.Empty;
            var olddesign = string.Empty;
            var oldstyle = string.Empty;
            if(_configData._headerData.GetEditTValue(FCols.PartNo.ToString()) != null)
            {
                oldpart = _configData._headerData.GetEditTValue(FCols.PartNo.ToString()).ToString();
            }
            if (_configData._headerData.GetEditTValue(FCols.DesignNo.ToString()) != null)
            {
                olddesign = _configData._headerData.GetEditTValue(FCols.DesignNo.ToString()).ToString();
            }
            if (_configData._headerData.GetEditTValue(FCols.StyleNo.ToString()) != null)
            {
                oldstyle = _configData._headerData.GetEditTValue(FCols.StyleNo.ToString()).ToString();
            }
            var history = new XElement("AttributesUpdate");
            // Each call adds one element with the attribute name, the old value and the new value;
            // fourteen attributes are logged in the order shown.
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("BrandId", editBrandValue.Id.ToString(), brand.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("CategoryId", editCategoryValue.Id.ToString(), cat.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("SubCategoryId", editSubCategoryValue.Id.ToString(), subcat.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("TypeId", editTypeValue.Id.ToString(), type.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("ColourId", editColourValue.Id.ToString(), col.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("SizeId", editSizeValue.Id.ToString(), size.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("SubTypeId", editSubTypeValue.Id.ToString(), subType.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("FitId", editFitValue.Id.ToString(), fit.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("FashionId", editFashionValue.Id.ToString(), fashion.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("PatternId", editPatternValue.Id.ToString(), pattern.Id.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("DNADisc", editDNADisc.ToString(), dna.ToString()));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("PartNo", oldpart, part));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("DesignNo", olddesign, design));
            history.Add(new CYRARELTransHelper().PrepareEditMstXelement("StyleNo", oldstyle, style));
            // The label "Attributes Update" is passed with the barcode and B_Id to build the
            // history insert.
            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, history.ToString(), "Attributes Update");
        }
        /// <summary>
        /// Builds the header layout for a single HD1 group. Each column gets the current list
        /// length as its position, so the order of these calls sets the order on screen: the first
        /// entry is the barcode field in the single mode or the explanatory label in the multiple
        /// mode, followed by the same fourteen attribute fields.
        /// </summary>
        FTransFeaturesData GetBarcodeAttributesUpdationCols(bool isMultiple)
        {
            var configData = new FTransFeaturesData();
            var hfd = new HFD();
            hfd.GBName = "Barcode Attributes";
            hfd.address = FTabs.HD1.ToString();
            // Zero row and column definitions leave the grid arrangement to the designer.
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                configData.HeaderColsList.Add(new FIBarcodes(configData.HeaderColsList.Count(), hfd.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(GetLabel(configData.HeaderColsList.Count(), hfd.address));
            }
            configData.HeaderColsList.Add(new FIBrand(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FICategory(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FISubCategory(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIType(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIColour(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FISize(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FISubType(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIFit(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIFashion(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIPattern(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIPartNo(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIDesignNo(configData.HeaderColsList.Count(), hfd.address).colData);
            configData.HeaderColsList.Add(new FIStyleNo(configData.HeaderColsList.Count(), hfd.address).colData);
            // The two false arguments set DNADisc apart from the other fields; they are passed to
            // FIDNADisc as they stand.
            configData.HeaderColsList.Add(new FIDNADisc(configData.HeaderColsList.Count(), hfd.address, false, false).colData);
            configData.HfdList.Add(hfd);
            return configData;
        }
        /// <summary>
        /// Creates a read-only text item for the multiple mode in place of a barcode selector, at
        /// the given position and address, sized 350 by 50.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData labelData = new TransColumnPropertiesData();
            labelData.ColumnName = "Text";
            labelData.Caption = "Attributes updation access on the given Source of Report.";
            labelData.DataType = FDataTypes.Label.ToString();
            labelData.Position = position;
            labelData.Address = address;
            labelData.Width = 350;
            labelData.Height = 50;
            return labelData;
        }
        /// <summary>
        /// If the sub-window configuration for this tab is saved, the window is closed and a new
        /// single-barcode instance is opened from _rowData, so the new settings are applied by the
        /// constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration((int)FOtherTabs.Barcode_Attributes,
                FOtherTabs.Barcode_Attributes.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodeAttributesUpdationUC(_rowData);
            }
        }
        /// <summary>
        /// Gives the configuration screen the full layout in the multiple form.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeAttributesUpdationCols(true);
        }
        /// <summary>
        /// Restore returns the multiple-mode layout with the default window size filled in, so the
        /// restored settings have a usable height and width.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var data = GetBarcodeAttributesUpdationCols(true);
            data = SetWindowHeightWidth(data);
            return data;
        }
    }
}
