/*
 * Rebuilds a saved print design inside a PrintDesignPanel from XML. Both public methods find the
 * design element with GetDesignXElement and hand it to LoadDesign. LoadDesign first copies the
 * design flags, print settings, page size and margins into the panel's data objects. It then walks
 * the children in document order to create group boxes with their titles and fields, body grids
 * with their columns, and images. Every control is wired to the panel's handlers and added to its
 * lists and canvas. Attribute values reach properties by name through SetProperties or the Text,
 * Int and Double readers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using CalroVio.Enums;

namespace IxneTor
{
    /// <summary>
    /// Loads a saved print format back into the designer: it reads what NewPrintDesignXMLHelper
    /// writes (the PrintFormatData element with its page settings, the Header and Footer group
    /// boxes with their fields and titles, the Body1, Body2... grids with their columns, and the
    /// images) and rebuilds the panel's boxes, grids and settings from it. Lines are not
    /// rebuilt: the writer keeps only their position.
    /// </summary>
    public class NewExistingFormatLoadHelper
    {
        /// <summary>
        /// The panel that receives every setting and control; the loader keeps no state of its own,
        /// so group boxes and images from each load are added next to those the panel already
        /// holds.
        /// </summary>
        private PrintDesignPanel _printDesignPanel;

        public NewExistingFormatLoadHelper(PrintDesignPanel panel)
        {
            _printDesignPanel = panel;
        }

        /// <summary>
        /// A stored format, as listed from the database: the design is its PrintFormatData
        /// element (the record itself, or the one nested in it).
        /// </summary>
        public void SetSelectedExistingFormatValues(XElement formatXEle)
        {
            // Unlike the browse path, this leaves the name box as it is.
            LoadDesign(GetDesignXElement(formatXEle));
        }

        /// <summary>
        /// A format exported to a file; its name is shown as the name of the design.
        /// </summary>
        public void SetSelectedExistingFormatValuesUsingBrowseButton(XElement formatXEle)
        {
            XElement designXEle = GetDesignXElement(formatXEle);
            // The name box only changes when the design carries a PrintFormatName attribute.
            if (designXEle.Attribute("PrintFormatName") != null)
            {
                _printDesignPanel._propertiesPanel.txtInvoiceName.Text = designXEle.Attribute("PrintFormatName").Value;
            }
            LoadDesign(designXEle);
        }

        private XElement GetDesignXElement(XElement formatXEle)
        {
            // An element whose own children include Header, Footer or any name starting with Body
            // is taken as the design itself. A record wrapping it is searched for its first
            // PrintFormatData element at any depth.
            if (formatXEle.Elements().Any(x => x.Name.LocalName == "Header" || x.Name.LocalName.StartsWith("Body") || x.Name.LocalName == "Footer"))
            {
                return formatXEle;
            }
            XElement designXEle = formatXEle.Descendants("PrintFormatData").FirstOrDefault();
            // With neither, the given element is loaded as it is, which turns all three part flags
            // off and reads settings only from its attributes.
            return designXEle ?? formatXEle;
        }

        private void LoadDesign(XElement designXEle)
        {
            // Settings come first because SetDraftValues, called for every box, title and field,
            // reads the PrintMode set here.
            SetDesignProperties(designXEle);
            SetPageProperties(designXEle);

            // Bodies are taken only in sequence. With children Body1 and Body3, the second is
            // compared with Body2 and skipped, and a Body2 placed before Body1 is skipped too.
            int bodyNo = 0;
            // Children other than Header, Footer, the next BodyN and Image are passed over.
            foreach (XElement child in designXEle.Elements())
            {
                string name = child.Name.LocalName;
                // Group boxes from both the Header and the Footer are built the same way and
                // placed on the same canvas.
                if (name == "Header" || name == "Footer")
                {
                    foreach (XElement gbXEle in child.Elements())
                    {
                        AddGroupBox(gbXEle);
                    }
                }
                else if (name == "Body" + (bodyNo + 1))
                {
                    bodyNo++;
                    AddBody(child, bodyNo);
                }
                else if (name == "Image")
                {
                    foreach (XElement imageXEle in child.Elements())
                    {
                        AddImage(imageXEle);
                    }
                }
            }
        }

        #region Settings

        private void SetDesignProperties(XElement designXEle)
        {
            // Two objects get the part switches: the panel's own settings and the copy behind the
            // design properties check boxes, so both reflect the loaded Header, Body and Footer
            // state. Every other setting goes only into the panel's object.
            DesignPropertitesData data = _printDesignPanel._designProWinData;
            DesignPropertitesData flags = _printDesignPanel._propertiesPanel._designPropertites._designPropData;

            // The writer writes Header, a body element and Footer only for the parts that are on.
            flags.Header = data.Header = designXEle.Element("Header") != null ? 1 : 0;
            // Body is on when any child's name starts with Body, whether or not that child is
            // taken in sequence by LoadDesign.
            flags.Body = data.Body = designXEle.Elements().Any(x => x.Name.LocalName.StartsWith("Body")) ? 1 : 0;
            flags.Footer = data.Footer = designXEle.Element("Footer") != null ? 1 : 0;

            // Text and Int keep the current value when the attribute is missing, and Int also
            // keeps it when the value is not a whole number.
            data.PrintMode = Text(designXEle, "PrintMode", data.PrintMode);
            data.DefaultPrinter = Text(designXEle, "DefaultPrinter", data.DefaultPrinter);
            data.DoNotShowPromptWhilePrinting = Int(designXEle, "DoNotShowPromptWhilePrinting", data.DoNotShowPromptWhilePrinting);
            data.NoOfCopies = Text(designXEle, "NoOfCopies", data.NoOfCopies);
            data.ApplyToAllUsers = Int(designXEle, "ApplyToAllUsers", data.ApplyToAllUsers);
            data.FixedBody = Int(designXEle, "FixedBody", data.FixedBody);
            data.PrintTwoCopiesInTheSamePage = Int(designXEle, "PrintTwoCopiesInTheSamePage", data.PrintTwoCopiesInTheSamePage);
            data.VerticalPrinting = Int(designXEle, "VerticalPrinting", data.VerticalPrinting);
            data.HorizontalPrinting = Int(designXEle, "HorizontalPrinting", data.HorizontalPrinting);
            data.ShouldNotPrintHeaderOnEveryPage = Int(designXEle, "ShouldNotPrintHeaderOnEveryPage", data.ShouldNotPrintHeaderOnEveryPage);
            data.FooterShouldPrintOnEveryPage = Int(designXEle, "FooterShouldPrintOnEveryPage", data.FooterShouldPrintOnEveryPage);
            data.PrintFooterOnLastPageWhereFooterDesigned = Int(designXEle, "PrintFooterOnLastPageWhereFooterDesigned", data.PrintFooterOnLastPageWhereFooterDesigned);
            data.Landscape = Int(designXEle, "Landscape", data.Landscape);
            data.ShowPrintPreview = Int(designXEle, "ShowPrintPreview", data.ShowPrintPreview);
            // Several attributes carry longer names than their properties: MultipleBodyFooter
            // fills MBF, MultipleHeader fills MH, EnablePwdForSoftCopy fills PwdForSC and
            // PrintPageNoofNoOfPages fills PPNOfNFP.
            data.MBF = Int(designXEle, "MultipleBodyFooter", data.MBF);
            data.MH = Int(designXEle, "MultipleHeader", data.MH);
            data.PwdForSC = Int(designXEle, "EnablePwdForSoftCopy", data.PwdForSC);
            data.PPNOfNFP = Int(designXEle, "PrintPageNoofNoOfPages", data.PPNOfNFP);
            data.EnableAdvPrinting = Int(designXEle, "EnableAdvPrinting", data.EnableAdvPrinting);

            // The writer stores the print method as the PrintMethods value; the designer holds
            // its description.
            if (designXEle.Attribute("PrintMethod") != null)
            {
                int method = Convert.ToInt32(designXEle.Attribute("PrintMethod").Value);
                // A number with no PrintMethods member, e.g. 99, leaves PrintMethod unchanged.
                if (Enum.IsDefined(typeof(PrintMethods), method))
                {
                    data.PrintMethod = PrintLibHelper.GetEnumDescription((PrintMethods)method);
                }
            }
        }

        private void SetPageProperties(XElement designXEle)
        {
            PagePropertiesData page = _printDesignPanel._pagePropertiesData;
            // Sizes are read as invariant-culture doubles and margins as ints, each keeping the
            // panel's value when missing or unreadable.
            page.Height = Double(designXEle, "PageHeight", page.Height);
            page.Width = Double(designXEle, "PageWidth", page.Width);
            page.Left = Int(designXEle, "Left", page.Left);
            page.Top = Int(designXEle, "Top", page.Top);
            page.Right = Int(designXEle, "Right", page.Right);
            page.Bottom = Int(designXEle, "Bottom", page.Bottom);
            page.BLLeft = Int(designXEle, "BLLeft", page.BLLeft);
            page.BLTop = Int(designXEle, "BLTop", page.BLTop);
            page.BLRight = Int(designXEle, "BLRight", page.BLRight);
            page.BLBottom = Int(designXEle, "BLBottom", page.BLBottom);
        }

        #endregion

        #region Group Boxes, Fields And Titles

        private void AddGroupBox(XElement gbXEle)
        {
            GroupBoxPanel gbPanel = new GroupBoxPanel();
            // Attributes are copied before SetDraftValues, which derives the draft width and left
            // from the Width and Left just loaded.
            SetProperties(gbPanel.MyProperties, gbXEle);
            SetDraftValues(gbPanel.MyProperties);
            gbPanel.groupBox.Margin = new System.Windows.Thickness(0);
            gbPanel.groupBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gbPanel.groupBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The panel's double-click and delete handlers are attached here, so the reloaded box
            // responds to them.
            gbPanel.groupBox.MouseDoubleClick += _printDesignPanel.groupBox_MouseDoubleClick;
            gbPanel.DeleteContextMenu += _printDesignPanel.gbPanel_DeleteContextMenu;
            gbPanel._groupBoxList.Add(gbPanel);
            // The box goes into the panel's list and canvas, and the last box loaded becomes the
            // panel's current gbPanel.
            _printDesignPanel.gbPanelList.Add(gbPanel);
            _printDesignPanel.mypanel.PrintPanel.Children.Add(gbPanel);
            _printDesignPanel.gbPanel = gbPanel;

            foreach (XElement fieldXEle in gbXEle.Elements())
            {
                // Children are told apart by their Type attribute; a child whose Type is missing
                // or has another value is skipped.
                string type = Text(fieldXEle, "Type", string.Empty);
                if (type == "Label")
                {
                    AddTitle(gbPanel, fieldXEle);
                }
                else if (type == "Field" || type == "CompanyInfo" || type == "PageItems")
                {
                    AddField(gbPanel, fieldXEle, type);
                }
            }
        }

        private void AddTitle(GroupBoxPanel gbPanel, XElement titleXEle)
        {
            TitleLabel title = new TitleLabel();
            SetProperties(title.MyProperties, titleXEle);
            // SetProperties skips Value for control properties, so the title's text is set from it
            // explicitly.
            title.MyProperties.Text = Text(titleXEle, "Value", string.Empty);
            SetDraftValues(title.MyProperties);
            title.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            title.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            title.label.MouseDoubleClick += _printDesignPanel.Titlelabel_MouseDoubleClick;
            title.DeleteContextMenu += _printDesignPanel.lblTitle_DeleteContextMenu;
            gbPanel._listTitles.Add(title);
            gbPanel.Children.Add(title);
        }

        /// <summary>
        /// The field's kind comes back as the label Tag the writer reads: CompanyInfo, PageItems,
        /// Formula, BarcodeImage and QRCode (with their properties in the field's Tag), function
        /// and FI column data.
        /// </summary>
        private void AddField(GroupBoxPanel gbPanel, XElement fieldXEle, string type)
        {
            string columnType = Text(fieldXEle, "ColumnType", string.Empty);
            string title = Text(fieldXEle, "Title", string.Empty);
            // A formula field is constructed with the text FormulaOptionIsEnabled and receives its
            // stored Title as MyProperties.Text below; other fields are constructed with their
            // Title.
            FieldLabel field = columnType == "Formula" ? new FieldLabel("FormulaOptionIsEnabled") : new FieldLabel(title);
            SetProperties(field.MyProperties, fieldXEle);
            SetDraftValues(field.MyProperties);

            // The Type test comes first, so a CompanyInfo or PageItems field keeps its Type as the
            // Tag whatever its ColumnType. A field matching none of the branches gets no Tag here.
            if (type == "CompanyInfo" || type == "PageItems")
            {
                field.label.Tag = type;
            }
            else if (columnType == "Formula")
            {
                field.label.Tag = "Formula";
                field.MyProperties.Text = title;
            }
            else if (columnType == "BarcodeImage")
            {
                BarcodeImagePropertiesData barcodeData = new BarcodeImagePropertiesData();
                // A missing nested properties element leaves the data object at its defaults,
                // since SetProperties returns on null.
                SetProperties(barcodeData, fieldXEle.Element("BarcodeImageProparties"));
                field.label.Tag = "BarcodeImage";
                field.MyProperties.Tag = barcodeData;
            }
            else if (columnType == "QRCode")
            {
                QRCodePropertiesData qrCodeData = new QRCodePropertiesData();
                SetProperties(qrCodeData, fieldXEle.Element("QRCodeProparties"));
                field.label.Tag = "QRCode";
                field.MyProperties.Tag = qrCodeData;
            }
            else if (columnType == "Function")
            {
                // Function and FI column data go straight into label.Tag, whereas barcode and QR
                // code data go into MyProperties.Tag beside a string kind in label.Tag.
                FunctionColumnData functionData = new FunctionColumnData();
                SetProperties(functionData, fieldXEle.Element("FunctionProparties"));
                field.label.Tag = functionData;
            }
            else if (columnType == "FIColumn")
            {
                AddFIColumnData fiData = new AddFIColumnData();
                SetProperties(fiData, fieldXEle.Element("FIColumnProparties"));
                field.label.Tag = fiData;
            }

            field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            field.label.MouseDoubleClick += _printDesignPanel.label_MouseDoubleClick;
            field.DeleteContextMenu += _printDesignPanel.lblField_DeleteContextMenu;
            gbPanel._fieldLablesList.Add(field);
            gbPanel.Children.Add(field);
        }

        #endregion

        #region Bodies

        /// <summary>
        /// Body1 goes into the grid the panel already holds; each further body gets a new grid.
        /// </summary>
        private void AddBody(XElement bodyXEle, int bodyNo)
        {
            DataGridCollection dgCollection;
            // bodyNo counts from 1. With one grid already in the panel, Body1 reuses index 0,
            // while Body2 finds 2 > 1 and gets a new grid appended to _dgCollection.
            if (bodyNo <= _printDesignPanel._dgCollection.Count)
            {
                dgCollection = _printDesignPanel._dgCollection[bodyNo - 1];
            }
            else
            {
                dgCollection = _printDesignPanel.AddBodyDataToThePanel();
                _printDesignPanel._dgCollection.Add(dgCollection);
            }

            PrintableDataGrid dg = dgCollection.PrintableDG;
            SetProperties(dg._propertiesData, bodyXEle);
            // SubTotals attributes are applied to the same properties object after the body's, so
            // a name present in both takes the SubTotals value.
            SetProperties(dg._propertiesData, bodyXEle.Element("SubTotals"));
            // The loaded Height is applied to the grid itself, while Left and Top move the grid's
            // parent on the canvas when that parent is a UIElement.
            dg.Height = dg._propertiesData.Height;
            System.Windows.UIElement dgPanel = dg.Parent as System.Windows.UIElement;
            if (dgPanel != null)
            {
                Canvas.SetLeft(dgPanel, dg._propertiesData.Left);
                Canvas.SetTop(dgPanel, dg._propertiesData.Top);
            }

            // Existing columns are removed first, so loading into a reused grid replaces its
            // columns instead of adding to them.
            dg.Columns.Clear();
            XElement columnsXEle = bodyXEle.Element("Columns");
            if (columnsXEle != null)
            {
                foreach (XElement columnXEle in columnsXEle.Elements())
                {
                    PrintableBodyColumnPropertiesData data = new PrintableBodyColumnPropertiesData();
                    // The renames send the Foreground attribute to HForeground and the IsValid
                    // attribute to ULWithBold.
                    SetProperties(data, columnXEle, new Dictionary<string, string> { { "Foreground", "HForeground" }, { "IsValid", "ULWithBold" } });
                    if (data.IsFormula)
                    {
                        // The writer stores a formula column's FormulaName as its Title.
                        data.FormulaName = data.Title;
                        data.Formula = data.Name;
                    }
                    XElement fiXEle = columnXEle.Element("FIColumn");
                    // FI settings are read only when both FIColumn and its FIColumnProparties
                    // child exist; the FI data then takes the column's Title, and the column is
                    // flagged as an FI column.
                    if (fiXEle != null && fiXEle.Element("FIColumnProparties") != null)
                    {
                        SetProperties(data._fiColumnPropertiesData, fiXEle.Element("FIColumnProparties"));
                        data._fiColumnPropertiesData.Title = data.Title;
                        data.IsFIColumn = true;
                    }
                    // BodyName ties the column to the grid it was loaded into.
                    data.BodyName = dg.Name;

                    PrintableDataGridTextColumn col = new PrintableDataGridTextColumn(data, string.Empty);
                    col.propertiesMenu.Click += _printDesignPanel.ProperitesMenu_Click;
                    // Width is set after construction and defaults to 100 when the attribute is
                    // missing or not a number.
                    col.Width = Double(columnXEle, "Width", 100);
                    dg.Columns.Add(col);
                }
            }
        }

        #endregion

        #region Images

        private void AddImage(XElement imageXEle)
        {
            // Only entries with Type="Image" are loaded; any other entry is skipped.
            if (Text(imageXEle, "Type", string.Empty) != "Image")
            {
                return;
            }
            string value = Text(imageXEle, "Value", string.Empty);
            MyDraggablePanel canvasPanel = new MyDraggablePanel();
            PrintableImage img = new PrintableImage(canvasPanel);

            // The value Logo stands for the company logo, loaded from CommonPrintPropertiesLists
            // rather than from a file, and the panel's Tag keeps the word Logo.
            if (value.Equals(CompanyProp.Logo.ToString()))
            {
                img.Source = new CommonPrintPropertiesLists().GetCompanyLogo();
                canvasPanel.Tag = CompanyProp.Logo.ToString();
            }
            else
            {
                // The writer keeps the path relative to the application folder.
                string filePath = AppDomain.CurrentDomain.BaseDirectory + value;
                // An image whose file is missing is dropped without creating a control.
                if (!System.IO.File.Exists(filePath))
                {
                    return;
                }
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(filePath, UriKind.Absolute);
                // OnLoad reads the whole file during EndInit, so no handle stays open on it.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                img.Source = bitmap;
                // The Tag holds the full path, while the XML held it relative.
                canvasPanel.Tag = filePath;
            }

            SetProperties(img.MyProperties, imageXEle);
            // Size and position fall back to 100 by 75 at 0, 0 when missing or unreadable.
            canvasPanel.Width = Double(imageXEle, "Width", 100);
            canvasPanel.Height = Double(imageXEle, "Height", 75);
            canvasPanel.isFooterTitle = Int(imageXEle, "IsFooterTitle", 0);
            Canvas.SetLeft(canvasPanel, Double(imageXEle, "Left", 0));
            Canvas.SetTop(canvasPanel, Double(imageXEle, "Top", 0));
            img.Stretch = Stretch.Uniform;
            img.DeleteContextMenu += _printDesignPanel.img_DeleteContextMenu;
            img.imagePropertiesMenu.Click += _printDesignPanel.imagePropertiesMenu_Click;
            canvasPanel.DataContext = img.DataContext;
            canvasPanel.Children.Add(img);
            _printDesignPanel.mypanel.PrintPanel.Children.Add(canvasPanel);
            // Every image panel is listed in _listHeaderDragPanel, and isFooterTitle is the only
            // mark of a footer image.
            _printDesignPanel._listHeaderDragPanel.Add(canvasPanel);
        }

        #endregion

        #region Attribute Reading

        /// <summary>
        /// Copies each attribute onto the writable property of the same name (or of the name that
        /// renames gives for it). Type, Title and Value name the element itself and are not
        /// copied onto design properties that hold a kind of their own.
        /// </summary>
        private void SetProperties(object target, XElement ele, Dictionary<string, string> renames = null)
        {
            // A null target or element, such as a missing nested properties element, changes
            // nothing.
            if (target == null || ele == null)
            {
                return;
            }
            bool isControlProperties = target is MyControlProperties;
            foreach (XAttribute att in ele.Attributes())
            {
                string name = att.Name.LocalName;
                // The skip tests the attribute's own name, before any rename.
                if (isControlProperties && (name == "Type" || name == "Title" || name == "Value"))
                {
                    continue;
                }
                if (renames != null && renames.ContainsKey(name))
                {
                    name = renames[name];
                }
                // Only public instance properties are matched, by exact name; attributes without a
                // writable match are ignored.
                PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite)
                {
                    try
                    {
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        // Strings are taken as they are, and other types convert with the
                        // invariant culture, so "12.5" fills a double the same way on every
                        // machine. A bool takes "True" or "False" but not "1". Nullable properties
                        // convert to their underlying type.
                        object value = type == typeof(string) ? att.Value : Convert.ChangeType(att.Value, type, System.Globalization.CultureInfo.InvariantCulture);
                        property.SetValue(target, value, null);
                    }
                    catch (Exception)
                    {
                        // A value of another form (for example a decimal in an int setting) keeps
                        // the default.
                    }
                }
            }
        }

        private void SetDraftValues(MyControlProperties properties)
        {
            // PrintMode comes from the panel's settings loaded in SetDesignProperties; a null mode
            // counts as a mode other than draft print.
            string printMode = _printDesignPanel._designProWinData.PrintMode ?? string.Empty;
            properties.PrintMode = printMode;
            if (printMode.Equals("DraftPrint"))
            {
                // Draft print scales width and left by 7.2, e.g. Width 10 gives DraftWidth 72; any
                // other mode copies them unchanged.
                properties.DraftWidth = properties.Width * 7.2;
                properties.DraftLeft = properties.Left * 7.2;
            }
            else
            {
                properties.DraftWidth = properties.Width;
                properties.DraftLeft = properties.Left;
            }
        }

        private static string Text(XElement ele, string name, string defaultValue)
        {
            // An attribute that is present but empty returns the empty string, not the default.
            return ele.Attribute(name) != null ? ele.Attribute(name).Value : defaultValue;
        }

        private static int Int(XElement ele, string name, int defaultValue)
        {
            int value;
            // Parsed with the current culture as a whole number; "12.5" or a missing attribute
            // gives the default.
            return ele.Attribute(name) != null && int.TryParse(ele.Attribute(name).Value, out value) ? value : defaultValue;
        }

        private static double Double(XElement ele, string name, double defaultValue)
        {
            double value;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no group
            // separators, so "1,200" gives the default.
            return ele.Attribute(name) != null && double.TryParse(ele.Attribute(name).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        #endregion
    }
}
