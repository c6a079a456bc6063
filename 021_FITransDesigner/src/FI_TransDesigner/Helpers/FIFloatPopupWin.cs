/*
 * Builds and opens a flyout popup of header columns next to the clicked button. On the first click
 * for an HFD, its visible popup columns are rendered into a wrap panel inside a group box and
 * scroll viewer. The flyout then gets that content, a fixed width, the column list in its Tag and
 * two handlers. Later clicks find the content already set and only refocus and reopen. On popup
 * load the column list is read back from Tag to set focus, and Escape closes the flyout.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Editors.Flyout.Native;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.Helpers
{
    public class FIFloatPopupWin
    {

        /// <summary>
        ///  Get Float Popup Window Process
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="hfd"></param>
        /// <param name="obj"></param>
        /// <param name="sender"></param>
        public void GetFloatPopupWindowProcess(FTransFeaturesData configData, HFD hfd, object obj, object sender)
        {
            // Only button clicks open the popup; any other sender, or an HFD without a flyout
            // control, leaves everything unchanged.
            if (sender is SimpleButton)
            {
                if (hfd.flyctrl != null)
                {
                    // Existing content means the popup was built before; it is reopened as is, so
                    // column changes made after the first build do not show and the handlers are
                    // not attached again.
                    if (hfd.flyctrl.Content != null)
                    {
                        var popupCols = configData.HeaderColsList.Where(x => x.Address.Equals(hfd.address) && (!x.IsHidden && x.IsPopupColumn)).ToList();
                        if (popupCols != null && popupCols.Count > 0)
                        {
                            new FV2DesignerHelper().FirstControlFocus(popupCols.ToArray());
                        }
                        hfd.flyctrl.PlacementTarget = sender as UIElement;
                        hfd.flyctrl.IsOpen = true;
                    }
                    else
                    {
                        // Only columns of this HFD's address that are visible and flagged as popup
                        // columns are shown; if none match, no content is built and the flyout
                        // stays closed.
                        var popupCols = configData.HeaderColsList.Where(x => x.Address.Equals(hfd.address) && (!x.IsHidden && x.IsPopupColumn)).ToList();
                        if (popupCols != null && popupCols.Count > 0)
                        {
                            CustomScrollViewer customScrollViewer = new CustomScrollViewer();
                            customScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                            customScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                            CustomGrid customGrid = new CustomGrid();
                            WrapPanel customWrapPanel = new WrapPanel();
                            customWrapPanel.Orientation = hfd.TOrientation;
                            for (int i = 0; i < popupCols.Count(); ++i)
                            {
                                // The current edit's category locks columns from other areas:
                                // Inventory locks Financial and InventoryFinancial columns,
                                // Financial locks Inventory and InventoryFinancial, and
                                // InventoryFinancial locks all three; other categories or modes
                                // change nothing.
                                if (configData._editTransDetails != null)
                                {
                                    switch (configData._editTransDetails.EditCatogery)
                                    {
                                        case "Inventory":
                                            if (popupCols[i].EditCatogery.Equals(EditCatogery.Financial.ToString()) || popupCols[i].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                            {
                                                popupCols[i].IsReadOnly = true;
                                            }
                                            break;

                                        case "Financial":
                                            if (popupCols[i].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || popupCols[i].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()))
                                            {
                                                popupCols[i].IsReadOnly = true;
                                            }
                                            break;

                                        case "InventoryFinancial":
                                            if (popupCols[i].EditCatogery.Equals(EditCatogery.InventoryFinancial.ToString()) || popupCols[i].EditCatogery.Equals(EditCatogery.Inventory.ToString()) || popupCols[i].EditCatogery.Equals(EditCatogery.Financial.ToString()))
                                            {
                                                popupCols[i].IsReadOnly = true;
                                            }
                                            break;
                                    }
                                }
                                // Runs after the read-only check, so the column passed in already
                                // carries its updated IsReadOnly flag when its control is added to
                                // the wrap panel.
                                new LandevelTransDesigner(obj).HeaderColumnAddingProcess(popupCols[i], customWrapPanel, configData._headerData._MyDict, hfd.IsDevExpDesign, configData);
                            }
                            GroupBox gb = new GroupBox();
                            gb.Header =hfd.GBName;
                            gb.Content = customWrapPanel;
                            customGrid.Children.Add(gb);
                            customScrollViewer.Content = customGrid;
                            // Setting Content here sends every later click for this flyout into
                            // the reuse branch above.
                            hfd.flyctrl.Content = customScrollViewer;
                            hfd.flyctrl.Width = 550;
                            hfd.flyctrl.PlacementTarget = sender as UIElement;
                            // Tag keeps the column list for Flyctrl_PopupLoaded, which receives
                            // only the popup's visual parts and must reach the list through the
                            // flyout.
                            hfd.flyctrl.Tag = popupCols;
                            // Handlers are attached only here, once per flyout, because this
                            // branch runs only while the content is empty.
                            hfd.flyctrl.PopupLoaded += new EventHandler(Flyctrl_PopupLoaded);
                            hfd.flyctrl.PreviewKeyDown += new KeyEventHandler(Flyctrl_PreviewKeyDown);
                            hfd.flyctrl.IsOpen = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Escape closes whichever flyout raised the key event; other keys pass through untouched.
        /// </summary>
        private void Flyctrl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                FlyoutControl flyoutControl = sender as FlyoutControl;
                if (flyoutControl != null)
                {
                    flyoutControl.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Walks from the popup border to its container and on to the templating FlyoutControl,
        /// then focuses the first popup column's control only if that flyout has a column list in
        /// Tag and an FTransDynamicData data context; any other sender is ignored.
        /// </summary>
        private void Flyctrl_PopupLoaded(object sender, EventArgs e)
        {
            DXBorder dXBorder = sender as DXBorder;
            if (dXBorder != null)
            {
                FlyoutContainerControl flyoutContainerControl = dXBorder.Child as FlyoutContainerControl;
                if (flyoutContainerControl != null)
                {
                    FlyoutControl flyoutControl = flyoutContainerControl.TemplatedParent as FlyoutControl;
                    if (flyoutControl != null && flyoutControl.Tag != null && (flyoutControl.DataContext != null && flyoutControl.DataContext is FTransDynamicData))
                    {
                        List<TransColumnPropertiesData> popupCols = flyoutControl.Tag as List<TransColumnPropertiesData>;
                        if (popupCols.Count > 0)
                        {
                            new FV2DesignerHelper().FirstControlFocusForFlyoutControl(popupCols.ToArray());
                        }
                    }
                }
            }
        }
    }
}
