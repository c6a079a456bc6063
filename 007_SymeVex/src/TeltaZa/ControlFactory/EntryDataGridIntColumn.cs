/*
 * Provides a grid text column whose display is right-aligned and whose editing text box accepts
 * only digit characters typed as text input. The base column produces the editing box, and this
 * class then aligns it, pads it and attaches input handlers each time the grid asks for one.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using System.Text.RegularExpressions;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Inherited datagrid Text Column which allows to input onlynumbers
    /// </summary>
    public class EntryDataGridIntColumn : System.Windows.Controls.DataGridTextColumn
    {
        #region Constructor        

        public EntryDataGridIntColumn()
        {
            //Setting Resource Style for our custom datagrid cell
            Setter objSetter = new Setter();
            objSetter.Property = TextBlock.TextAlignmentProperty;
            objSetter.Value = TextAlignment.Right;

            Setter pSetter = new Setter();
            pSetter.Property = TextBlock.PaddingProperty;
            pSetter.Value = new Thickness(0, 2, 2, 0);

            Style style = new Style(typeof(TextBlock));
            style.Setters.Add(objSetter);
            style.Setters.Add(pSetter);          
            this.ElementStyle = style;

        }
        #endregion

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, Object dataItem)
        {
            // The cast relies on the base text column returning a TextBox as its editing element.
            TextBox textBoxx = (TextBox)base.GenerateEditingElement(cell, dataItem);
            textBoxx.TextAlignment = TextAlignment.Right;
            textBoxx.VerticalContentAlignment = VerticalAlignment.Stretch;
            textBoxx.VerticalAlignment = VerticalAlignment.Stretch;
            textBoxx.Padding = new Thickness(0, 2, 0, 0);
            textBoxx.PreviewTextInput += textBox_PreviewTextInput;
            textBoxx.KeyDown += textBox_KeyDown;

            return textBoxx;
        }


        /// <summary>
        /// When the keypad decimal key is pressed, the caret moves one place right; the decimal
        /// character itself is rejected by the preview handler, so the text stays the same.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Decimal)
            {
                (sender as TextBox).SelectionStart = (sender as TextBox).SelectionStart + 1;
            }
        }

        /// <summary>
        /// Marks the input handled, which discards it, when the incoming text holds any character
        /// outside 0-9: "7" passes, while "-" or "." is blocked, so signs and fractions cannot be
        /// typed.
        /// </summary>
        private void textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex("[^0-9]+");
            e.Handled = regEx.IsMatch((e.Text));

        }
      
    }
}
