using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using CalveRel.Constants;
using CalroVio.Enums;
using System.Linq;
namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Class of Sales Deatmarcation Autocompletebox which also updates Audit fields
    /// </summary>
    public class SalesInvoicesMSTAutoCompleteBox : MyAutocompleteBox
    {
        /// <summary>
        /// Monitors dropdown item click and textbox lost focus to update the bound object with the selected item
        /// </summary>
        public SalesInvoicesMSTAutoCompleteBox()
        {
            // Both a dropdown click and leaving the textbox commit the selection, so keyboard and
            // mouse picks both reach the bound record.
            SelectedListBoxItemClick += SalesMstAutoCompleteBox_SelectedListBoxItemClick;
            txtMainTextBox.LostFocus += txtMainTextBox_LostFocus;
        }
        /// <summary>
        /// SelectedListBoxItemClick event to select an item from autocomplete dropdown
        /// </summary>
        private void SalesMstAutoCompleteBox_SelectedListBoxItemClick(object sender, EventArgs e)
        {
            var objectToChange = this.DataContext;
            if (objectToChange != null)
            {
                // The sender must be a TextBlock whose DataContext is CommonMstData; any other
                // sender throws on the cast.
                CommonMstData selectedItem = (CommonMstData)(sender as TextBlock).DataContext;
                if (selectedItem != null)
                {
                    this.UpdateSalesCommonMstData(objectToChange, selectedItem);
                }
            }
        }
        /// <summary>
        /// LostFocus event of txtMainTextBox to select if user selects item using up/down keys and click enter or select item using mouse doubleclick and leaves the control
        /// </summary>
        private void txtMainTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var objectToChange = this.DataContext;
            if (objectToChange != null)
            {
                // Also runs after a click commit, so the same item may be written twice; that is
                // harmless because the assignment is repeated.
                CommonMstData selectedItem = (CommonMstData)_dropDownListBox.SelectedItem;
                if (selectedItem != null)
                {
                    this.UpdateSalesCommonMstData(objectToChange, selectedItem);
                }
            }
            // Keeps the popup open while the pointer is over it, so a click into the list still
            // lands.
            if (!_dropDownPopup.IsMouseOver)
            {
                _dropDownPopup.IsOpen = false;
            }
        }
        /// <summary>
        /// UpdateSalesCommonMstData method to update CommonMstdata to associated object in the binding list
        /// </summary>
        private void UpdateSalesCommonMstData(object data, CommonMstData cmd)
        {
            // TypeId picks the target property: Unit, Location, or Executive for employees; other
            // types change nothing.
            if (cmd.TypeId == Convert.ToInt32(MstTypeId.Unit))
            {
                PropertyInfo info = data.GetType().GetProperty("Unit");
                // The property is only replaced when it already holds a value; a null Unit is left
                // null.
                if (info != null && info.GetValue(data, null) != null)
                {
                    data.GetType().GetProperty("Unit").SetValue(data, cmd , null);
                }
            }
            else if (cmd.TypeId == Convert.ToInt32(MstTypeId.Location))
            {
                PropertyInfo info = data.GetType().GetProperty("Location");
                if (info != null && info.GetValue(data, null) != null)
                {
                    data.GetType().GetProperty("Location").SetValue(data, cmd , null);
                }

            }
            else if (cmd.TypeId == Convert.ToInt32(MstTypeId.Mst_Employee))
            {
                // Employee records go into the property named Executive, not Employee.
                PropertyInfo info = data.GetType().GetProperty("Executive");
                if (info != null && info.GetValue(data, null) != null)
                {
                    data.GetType().GetProperty("Executive").SetValue(data, cmd , null);
                }
                
            }
        }
    }
}
