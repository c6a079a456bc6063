using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.TouchKeyboard
{
    /// <summary>
    /// The on-screen text keyboard of the touch screens: the letter and digit twin of
    /// NumericTouchScreenKeyboard. A control turns it on with SetTouchScreenKeyboard(control, true);
    /// while such a control has the focus, one keyboard window is shown at the bottom of the primary
    /// screen and its keys type into the control through TouchScreenText. All of its state is
    /// static, so the keyboard is shared by every control that sets the attached property.
    /// </summary>
    public class TouchScreenKeyboard : Window
    {
        private static readonly string[] KeyRows = { "1234567890", "qwertyuiop", "asdfghjkl", "zxcvbnm.,-" };

        private static Window _InstanceObject = null;
        private static Control _CurrentControl;
        private static bool _capsOn = false;

        public static RoutedUICommand CmdKey = new RoutedUICommand();
        public static RoutedUICommand CmdSpace = new RoutedUICommand();
        public static RoutedUICommand CmdBackspace = new RoutedUICommand();
        public static RoutedUICommand CmdClear = new RoutedUICommand();
        public static RoutedUICommand CmdCaps = new RoutedUICommand();
        public static RoutedUICommand CmdTab = new RoutedUICommand();
        public static RoutedUICommand CmdEnter = new RoutedUICommand();
        public static RoutedUICommand CmdClose = new RoutedUICommand();

        static TouchScreenKeyboard()
        {
            foreach (RoutedUICommand command in new[] { CmdKey, CmdSpace, CmdBackspace, CmdClear, CmdCaps, CmdTab, CmdEnter, CmdClose })
            {
                CommandManager.RegisterClassCommandBinding(typeof(TouchScreenKeyboard), new CommandBinding(command, RunCommand));
            }
        }

        public TouchScreenKeyboard()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            Topmost = true;
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = GetKeysPanel();
        }

        /// <summary>
        /// One row of buttons per entry of KeyRows, then a row with the space bar and the editing
        /// keys. The buttons take no focus, so the edited control keeps it while keys are pressed.
        /// </summary>
        private StackPanel GetKeysPanel()
        {
            StackPanel keys = new StackPanel { Margin = new Thickness(4) };
            foreach (string row in KeyRows)
            {
                StackPanel rowPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
                foreach (char key in row)
                {
                    rowPanel.Children.Add(GetKey(key.ToString(), CmdKey, key.ToString(), 48));
                }
                keys.Children.Add(rowPanel);
            }
            StackPanel lastRow = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            lastRow.Children.Add(GetKey("Caps", CmdCaps, null, 64));
            lastRow.Children.Add(GetKey("Space", CmdSpace, null, 200));
            lastRow.Children.Add(GetKey("Back", CmdBackspace, null, 64));
            lastRow.Children.Add(GetKey("Clear", CmdClear, null, 64));
            lastRow.Children.Add(GetKey("Tab", CmdTab, null, 64));
            lastRow.Children.Add(GetKey("Enter", CmdEnter, null, 64));
            lastRow.Children.Add(GetKey("Close", CmdClose, null, 64));
            keys.Children.Add(lastRow);
            return keys;
        }

        private Button GetKey(string caption, RoutedUICommand command, string parameter, double width)
        {
            return new Button
            {
                Content = caption,
                Command = command,
                CommandParameter = parameter,
                CommandTarget = this,
                Width = width,
                Height = 48,
                Margin = new Thickness(2),
                Focusable = false,
                FontSize = 16
            };
        }

        private static void RunCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == CmdKey)
            {
                string key = e.Parameter as string;
                TouchScreenText = TouchScreenText + (_capsOn ? key.ToUpperInvariant() : key);
            }
            else if (e.Command == CmdSpace)
            {
                TouchScreenText = TouchScreenText + " ";
            }
            else if (e.Command == CmdBackspace)
            {
                string text = TouchScreenText;
                if (!string.IsNullOrEmpty(text))
                {
                    TouchScreenText = text.Substring(0, text.Length - 1);
                }
            }
            else if (e.Command == CmdClear)
            {
                TouchScreenText = string.Empty;
            }
            else if (e.Command == CmdCaps)
            {
                _capsOn = !_capsOn;
            }
            else if (e.Command == CmdTab || e.Command == CmdEnter)
            {
                // Like the numeric keyboard: the keyboard closes and the focus moves on.
                CloseKeyboard();
                if (_CurrentControl != null)
                {
                    _CurrentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
            else if (e.Command == CmdClose)
            {
                CloseKeyboard();
            }
        }

        private static void CloseKeyboard()
        {
            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
            }
        }

        /// <summary>
        /// Reads and writes the text of the control that has the keyboard (a TextBox, which includes
        /// the DevExpress TextEdit, or a PasswordBox). With no control the getter returns an empty
        /// string and the setter does nothing.
        /// </summary>
        public static string TouchScreenText
        {
            get
            {
                if (_CurrentControl is TextBox)
                {
                    return ((TextBox)_CurrentControl).Text;
                }
                else if (_CurrentControl is PasswordBox)
                {
                    return ((PasswordBox)_CurrentControl).Password;
                }
                else if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
                {
                    return ((DevExpress.Xpf.Editors.TextEdit)_CurrentControl).Text;
                }
                return string.Empty;
            }
            set
            {
                if (_CurrentControl is TextBox)
                {
                    TextBox tb = (TextBox)_CurrentControl;
                    tb.Text = value;
                    tb.CaretIndex = tb.Text.Length;
                }
                else if (_CurrentControl is PasswordBox)
                {
                    ((PasswordBox)_CurrentControl).Password = value;
                }
                else if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
                {
                    ((DevExpress.Xpf.Editors.TextEdit)_CurrentControl).Text = value;
                }
            }
        }

        #region "TouchScreenKeyboard attached property"

        public static readonly DependencyProperty TouchScreenKeyboardProperty =
            DependencyProperty.RegisterAttached("TouchScreenKeyboard", typeof(bool), typeof(TouchScreenKeyboard),
            new UIPropertyMetadata(false, TouchScreenKeyboardPropertyChanged));

        public static bool GetTouchScreenKeyboard(DependencyObject obj)
        {
            return (bool)obj.GetValue(TouchScreenKeyboardProperty);
        }

        public static void SetTouchScreenKeyboard(DependencyObject obj, bool value)
        {
            obj.SetValue(TouchScreenKeyboardProperty, value);
        }

        private static void TouchScreenKeyboardPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement control = sender as FrameworkElement;
            if (control != null)
            {
                // The handlers are taken off first, so setting the property twice hooks them once.
                control.GotFocus -= OnGotFocus;
                control.LostFocus -= OnLostFocus;
                if ((bool)e.NewValue)
                {
                    control.GotFocus += OnGotFocus;
                    control.LostFocus += OnLostFocus;
                }
            }
        }

        /// <summary>
        /// Only editable text controls get the keyboard; it is shown at the bottom centre of the
        /// primary screen.
        /// </summary>
        private static void OnGotFocus(object sender, RoutedEventArgs e)
        {
            Control control = sender as Control;
            TextBox tb = sender as TextBox;
            DevExpress.Xpf.Editors.TextEdit edit = sender as DevExpress.Xpf.Editors.TextEdit;
            bool editable = (tb != null && !tb.IsReadOnly) || (edit != null && !edit.IsReadOnly) || sender is PasswordBox;
            if (control == null || !editable)
                return;

            _CurrentControl = control;
            if (_InstanceObject == null)
            {
                _InstanceObject = new TouchScreenKeyboard();
                _InstanceObject.Show();
                _InstanceObject.Left = (SystemParameters.PrimaryScreenWidth - _InstanceObject.ActualWidth) / 2;
                _InstanceObject.Top = SystemParameters.PrimaryScreenHeight - _InstanceObject.ActualHeight - 40;
            }
        }

        private static void OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (sender == _CurrentControl)
            {
                CloseKeyboard();
            }
        }

        #endregion "TouchScreenKeyboard attached property"
    }
}
