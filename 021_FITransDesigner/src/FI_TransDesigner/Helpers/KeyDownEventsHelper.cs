/*
 * Moves keyboard focus to the next element in tab order, starting from whatever element currently
 * has focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.Helpers
{
    public struct KeyDownEventsHelper
    {
        #region -->Process KeyDown Events
        public void MoveToNextUIElement(KeyEventArgs e)
        {
            TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);

            // Gets the element with keyboard focus.
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

            // Change keyboard focus.
            if (elementWithFocus != null)
            {
                // The key event is marked handled only when focus actually moved, so otherwise the
                // key keeps its normal processing; a null event is allowed.
                if (elementWithFocus.MoveFocus(tRequest))
                {
                    if (e != null)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion->Process KeyDown Events
    }
}
