/*
 * Extends the rate column so that, after every key release while editing, a value above 100 is
 * replaced with "0.00".
 */
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised decimal column datagrid for stock entry
    /// </summary>
    public class EntryDataGridPercentageColumn : EntryDataGridRateColumn
    {
        #region "Constructors"

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, Object dataItem)
        {
            TextBox textBoxx = (TextBox)base.GenerateEditingElement(cell, dataItem);
            textBoxx.PreviewKeyUp += textBox_PreviewKeyUp;
            return textBoxx;
        }

        /// <summary>
        /// Text that does not parse as a decimal is left alone, and exactly 100 stays; typing 1, 0,
        /// 1 turns "101" into "0.00".
        /// </summary>
        private void textBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            decimal percentage;
            if (decimal.TryParse(textBox.Text, out percentage) && percentage > 100)
            {
                textBox.Text = "0.00";
            }
        }


        #endregion
    }
}
