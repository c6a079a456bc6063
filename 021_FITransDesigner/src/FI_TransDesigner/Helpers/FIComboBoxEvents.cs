/*
 * Loads an item list into a combo box of either of two control types, and routes the Return key
 * from that box to the rule engine. AssignBarcodesListToComboBox stores the IFControls, swaps in
 * the list and attaches one key handler per control; the handler passes the box and its column
 * definition to ForLocalSelfEventsProcess. FocusToComboBox only swaps the list and moves focus.
 */
using DevExpress.Xpf.Editors;
using CalveRel.Constants;
using System.Collections.Generic;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Because this is a struct, the delegate built from cb_PreviewKeyDown captures a boxed copy,
    /// so each handler keeps the _ifControls value present when it was attached; later changes to
    /// this instance do not reach it.
    /// </summary>
    public struct FIComboBoxEvents
    {
        FI_TransDesigner.Rules.IFControls _ifControls;
        public void AssignBarcodesListToComboBox(FTransValuesData fData, List<CommonMstData> barcodesList, FI_TransDesigner.Rules.IFControls ifControls)
        {
            // Must be set before AttachKeyHandler, since the handler copies the struct at that
            // moment.
            this._ifControls = ifControls;
            if (fData != null && fData.Element != null)
            {
                if (fData.Element is DevExpress.Xpf.Editors.ComboBoxEdit)
                {
                    DevExpress.Xpf.Editors.ComboBoxEdit cb = (fData.Element) as DevExpress.Xpf.Editors.ComboBoxEdit;
                    // Clearing first makes the control take the list again even when the same list
                    // instance is passed.
                    cb.ItemsSource = null;
                    cb.ItemsSource = barcodesList;
                    // Any handler attached by an earlier call is removed before the new one is attached.
                    AttachKeyHandler(cb);
                }
                else if (fData.Element is System.Windows.Controls.ComboBox)
                {
                    System.Windows.Controls.ComboBox cb = (fData.Element) as System.Windows.Controls.ComboBox;
                    cb.ItemsSource = null;
                    cb.ItemsSource = barcodesList;
                    AttachKeyHandler(cb);
                }
            }
        }
        /// <summary>
        /// Weak keys let a control be collected while listed here; the table holds at most one
        /// handler per control so it can be removed on the next assignment.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.UIElement, System.Windows.Input.KeyEventHandler> _keyHandlers = new System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.UIElement, System.Windows.Input.KeyEventHandler>();
        private void AttachKeyHandler(System.Windows.UIElement element)
        {
            System.Windows.Input.KeyEventHandler old;
            if (_keyHandlers.TryGetValue(element, out old))
            {
                element.PreviewKeyDown -= old;
                _keyHandlers.Remove(element);
            }
            System.Windows.Input.KeyEventHandler handler = new System.Windows.Input.KeyEventHandler(this.cb_PreviewKeyDown);
            element.PreviewKeyDown += handler;
            _keyHandlers.Add(element, handler);
        }
        private void cb_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Return is acted on, and only once AssignBarcodesListToComboBox has set a
            // non-null IFControls; e.Handled is not set, so the key keeps routing.
            if (e.Key == System.Windows.Input.Key.Return && _ifControls != null)
            {
                if (sender is ComboBoxEdit)
                {
                    ComboBoxEdit cb = sender as ComboBoxEdit;
                    if (cb != null && cb.Tag != null)
                    {
                        // A Tag of another type reaches the call as null.
                        _ifControls.ForLocalSelfEventsProcess(sender, cb.Tag as TransColumnPropertiesData);
                    }
                }
                else if (sender is System.Windows.Controls.ComboBox)
                {
                    System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;
                    if (cb != null && cb.Tag != null)
                    {
                        _ifControls.ForLocalSelfEventsProcess(sender, cb.Tag as TransColumnPropertiesData);
                    }
                }
            }
        }
        public void FocusToComboBox(FTransValuesData tvData, List<CommonMstData> barcodesList)
        {
            // Unlike the assign method, this neither stores IFControls nor attaches a key handler.
            if (tvData != null && tvData.Element != null)
            {
                if (tvData.Element is DevExpress.Xpf.Editors.ComboBoxEdit)
                {
                    DevExpress.Xpf.Editors.ComboBoxEdit cb = tvData.Element as DevExpress.Xpf.Editors.ComboBoxEdit;
                    cb.ItemsSource = null;
                    cb.ItemsSource = barcodesList;
                    cb.Focus();
                }
                else if (tvData.Element is System.Windows.Controls.ComboBox)
                {
                    System.Windows.Controls.ComboBox cb = tvData.Element as System.Windows.Controls.ComboBox;
                    cb.ItemsSource = null;
                    cb.ItemsSource = barcodesList;
                    cb.Focus();
                }
            }
        }
    }
}
