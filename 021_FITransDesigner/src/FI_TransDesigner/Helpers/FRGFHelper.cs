/*
 * Helper functions for transaction grids and fields: a right-click handler that shows a barcode
 * context menu only over the Barcodes column, a builder for a hidden article formula column
 * described in JSON, and a text-input filter that keeps commas out of the Barcode text box.
 * Because this is a struct, each event subscription boxes a copy of it, so handlers see the field
 * values held at the moment of subscribing.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaZa.ControlFactory;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// FRGF : Feature Rule Generation Functions
    /// </summary>
    public struct FRGFHelper
    {
        #region AddMenuToGridControl

        /// <summary>
        /// Menu shown when a Barcodes cell is right-clicked.
        /// </summary>
        ContextMenu _cyrarelContextMenu;

        public void AddContextMenuToGrid(BFD bfd, ContextMenu cyrarelContextMenu)
        {
            // Assigned before the subscription below so the boxed copy captured by the delegate
            // already holds the menu; later changes to this value do not reach the handler.
            _cyrarelContextMenu = cyrarelContextMenu;
            // Only grids of type TransDevExpGridControl get the handler; otherwise nothing is
            // attached.
            if (bfd.DevExpGrid)
            {
                TransDevExpGridControl gc = bfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    gc.PreviewMouseRightButtonDown += gc_PreviewMouseRightButtonDown;
                }
            }
        }

        private void gc_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            GridControl gc = sender as GridControl;
            if (gc != null && gc.View is TableView tableView)
            {
                // The clicked cell is found by hit test, since focus has not moved yet.
                TableViewHitInfo hitInfo = tableView.CalcHitInfo(e.OriginalSource as DependencyObject);
                object clickedItem = gc.GetRow(hitInfo.RowHandle);
                GridColumn column = hitInfo.Column as GridColumn;
                string cName = string.Empty;
                // A click that hits no column leaves the grid's menu as it was.
                if (column != null)
                {
                    // Field names with a path keep only the first segment, so "Barcodes.Code" and
                    // "Barcodes" both yield "Barcodes".
                    string[] fsplt = column.FieldName.Split('.');
                    if (fsplt != null && fsplt.Count() > 1)
                    {
                        cName = fsplt[0];
                    }
                    else
                    {
                        cName = column.FieldName;
                    }
                    // Over a Barcodes cell with a row, the stored menu becomes the grid's menu
                    // with the clicked row in its Tag; over any other column an existing menu is
                    // hidden instead.
                    if (cName.Equals("Barcodes"))
                    {
                        //Process for showing Generate Barcode Menu ...
                        if (clickedItem != null)
                        {
                            gc.ContextMenu = _cyrarelContextMenu;
                            gc.ContextMenu.Tag = clickedItem;
                            gc.ContextMenu.Visibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        if (gc.ContextMenu != null)
                        {
                            gc.ContextMenu.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
        }
        #endregion



        #region Article Formula Process
        /// <summary>
        /// Returns an array with one column description: a hidden formula column named Article at
        /// position 2 and width 200, whose formula joins the product, brand, category, colour, size
        /// and design fields.
        /// </summary>
        private JToken GetArticleFormulaColumn()
        {
            JArray dynamicControls = new JArray();
            dynamicControls.Add(
                new JObject(
                    new JProperty("ColumnName", "Article"),
                    new JProperty("Caption", ""),
                    new JProperty("Formula", "ProductId+ +BrandId+ +CategoryId+ +ColourId+ +SizeId+ +DesignNo"),
                    new JProperty("DataType", FDataTypes.Formula.ToString()),
                    new JProperty("Position", 2),
                    new JProperty("Width", 200),
                    new JProperty("IsHidden", true)// Formula Column will be hidden.
                    ));

            return dynamicControls;
        }
        #endregion

        #region Generated Barcode Adding Process
        /// <summary>
        /// Barcode Adding Process
        /// </summary>
        /// <param name="configData"></param>
        public void BarcodeCommaAdding(FTransFeaturesData configData)
        {
            object ctrl = new LandevelDesignerHelper().GetControlByColumnName(configData.HeaderColsList.ToArray(), FCols.Barcode.ToString()); //Get Barcode control from DynamicControls...

            // Nothing is attached unless the Barcode column's control exists and is an
            // FDevExpTextBox.
            if (ctrl != null && ctrl is FDevExpTextBox)
            {
                ((FDevExpTextBox)ctrl).PreviewTextInput += Barcode_PreviewTextInput;
            }
        }

        private void Barcode_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Marking the event handled stops the typed text from being inserted; for example ","
            // is blocked while "7" or "A" passes.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        /// <summary>
        /// Returns false as soon as a comma is found; every other character, letters included,
        /// counts as valid, and empty text returns true.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (c.ToString() == ",") //Get comma ....
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
