/*
 * Turns focused text boxes and grid cell editors into fields fed by a borderless on-screen numeric
 * keypad window. Setting the attached property on a control hooks its focus events. On focus, one
 * shared keypad window is created and later shown from the control's LayoutUpdated event; on lost
 * focus it is closed and dropped. Keypad commands go to RunCommand, which edits the focused
 * control through the static TouchScreenText property, whose setter builds decimal values digit by
 * digit using the TypedKey and TextAfterDot fields. All state is static, so one focused control
 * and one keypad are tracked at a time, and Tab, Enter and the Shift/Ctrl flags are passed on to
 * the hosting grid when the editor sits in a grid cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.TouchKeyboard
{
    /// <summary>
    /// Keypad window; OnGotFocus creates the instances and keeps them in _InstanceObject. Most
    /// members are static so the command and focus handlers can reach the window and the focused
    /// control without an instance reference.
    /// </summary>
    public class NumericTouchScreenKeyboard : Window
    {


        /// <summary>
        /// Width the constructor gives each new keypad; a change affects only keypads created
        /// afterwards. The 300 default matches the fixed offset in syncchild, so the keypad sits
        /// flush with the right screen edge only while the width stays 300.
        /// </summary>
        private static double _WidthTouchKeyboard = 300;
        public static double WidthTouchKeyboard
        {
            get
            {
                return _WidthTouchKeyboard;
            }
            set
            {
                _WidthTouchKeyboard = value;
            }
        }
        /// <summary>
        /// Last digit or "." pressed, read by the TouchScreenText setter to choose between dot
        /// handling and decimal-digit handling; the minus and plus commands leave it unchanged.
        /// </summary>
        public static string TypedKey = string.Empty;
        /// <summary>
        /// Empty while an integer is being typed. After the dot key it holds the integer text, and
        /// after each following digit it holds the value formatted as "0.00", which the setter
        /// splits to place the next digit.
        /// </summary>
        public static string TextAfterDot = string.Empty;

        /// <summary>
        /// The one keypad window, or null when none is open; every close path sets it back to null
        /// so the next eligible GotFocus builds a new one.
        /// </summary>
        private static Window _InstanceObject = null;

        /// <summary>
        /// Look of the focused control saved in OnGotFocus and written back in OnLostFocus; shared
        /// by all controls, so it holds whatever the latest eligible control had.
        /// </summary>
        private static Brush _PreviousTextBoxBackgroundBrush = null;
        private static Brush _PreviousTextBoxBorderBrush = null;
        private static Thickness _PreviousTextBoxBorderThickness;
        /// <summary>
        /// Editor the keypad writes into; set on GotFocus and left pointing at the last control
        /// after LostFocus, and the focus moves in the Cmd*Process methods start from it.
        /// </summary>
        private static Control _CurrentControl;

        /// <summary>
        /// Builds a keypad and resets the typing state, so a fresh keypad always starts in integer
        /// mode.
        /// </summary>
        public NumericTouchScreenKeyboard()
        {
            this.Width = WidthTouchKeyboard;

            SetStyle();
            SetCommandBinding();

            TypedKey = string.Empty;
            TextAfterDot = string.Empty;

            // These key events arrive only while the keypad window itself has keyboard focus,
            // which SetStyle requests.
            this.KeyDown += new System.Windows.Input.KeyEventHandler(NumericTouchScreenKeyboard_KeyDown);
            this.PreviewKeyDown += new KeyEventHandler(NumericTouchScreenKeyboard_PreviewKeyDown);
            this.Loaded += new RoutedEventHandler(NumericTouchScreenKeyboard_Loaded);
            this.KeyUp += new KeyEventHandler(NumericTouchScreenKeyboard_KeyUp);
        }
        /// <summary>
        /// Releasing Shift or Ctrl clears the flag that KeyDown set, so the flags follow the
        /// physical modifier state while the keypad has focus.
        /// </summary>
        void NumericTouchScreenKeyboard_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.LeftShift || e.Key == Key.RightShift))
            {
                shiftClicked = false;
            }
            else if ((e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl))
            {
                ctrlClicked = false;
            }
        }

        void NumericTouchScreenKeyboard_Loaded(object sender, RoutedEventArgs e)
        {
            // Pulls the grid's modifier flags into the static ones once the keypad has loaded, so
            // a modifier state recorded by the grid still counts here.
            SetShiftClickedToWindow();
        }
        /// <summary>
        /// Return closes the keypad and moves focus to the next element before the bubbling KeyDown
        /// handler sees the key; the event is not marked handled here.
        /// </summary>
        void NumericTouchScreenKeyboard_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
                CmdEnterProcess();
        }
        void NumericTouchScreenKeyboard_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the keypad and moves focus with FocusNavigationDirection.First from
            // the current control.
            if (e.Key.Equals(Key.Escape))
            {
                CmdEscProcess();
            }
            else if (e.Key.Equals(Key.Tab))
            {
                // Tab and Return go to CmdTabProcessNew with the modifier flags; it closes the
                // keypad and, for grid cell editors, replays the key to the grid. RunCommand
                // raises synthetic Tab and Return events on the keypad to reach this branch.
                CmdTabProcessNew(e, shiftClicked, ctrlClicked);
            }
            else if (e.Key.Equals(Key.Return))
            {
                CmdTabProcessNew(e, shiftClicked, ctrlClicked);
            }
            else if ((e.Key == Key.LeftShift || e.Key == Key.RightShift))
            {
                // Flags set here are cleared by the KeyUp handler and handed to the grid by
                // DevGridTextEditing and SetShiftClickedToGridControl.
                shiftClicked = true;
            }
            else if ((e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl))
            {
                ctrlClicked = true;
            }
        }

        #region "TouchKey Command binding"

        /// <summary>
        /// Commands for the keypad buttons; SetCommandBinding binds each one to RunCommand at class
        /// level, and RunCommand tells them apart by reference.
        /// </summary>
        public static RoutedUICommand CmdTlide = new RoutedUICommand();
        public static RoutedUICommand Cmd1 = new RoutedUICommand();
        public static RoutedUICommand Cmd2 = new RoutedUICommand();
        public static RoutedUICommand Cmd3 = new RoutedUICommand();
        public static RoutedUICommand Cmd4 = new RoutedUICommand();
        public static RoutedUICommand Cmd5 = new RoutedUICommand();
        public static RoutedUICommand Cmd6 = new RoutedUICommand();
        public static RoutedUICommand Cmd7 = new RoutedUICommand();
        public static RoutedUICommand Cmd8 = new RoutedUICommand();
        public static RoutedUICommand Cmd9 = new RoutedUICommand();
        public static RoutedUICommand Cmd0 = new RoutedUICommand();

        public static RoutedUICommand CmdDot = new RoutedUICommand();
        public static RoutedUICommand CmdMinus = new RoutedUICommand();
        public static RoutedUICommand CmdPlus = new RoutedUICommand();
        public static RoutedUICommand CmdBackspace = new RoutedUICommand();
        public static RoutedUICommand CmdTab = new RoutedUICommand();
        public static RoutedUICommand CmdEnter = new RoutedUICommand();
        public static RoutedUICommand CmdClear = new RoutedUICommand();
        public static RoutedUICommand CmdClose = new RoutedUICommand();

        /// <summary>
        /// Modifier state shared by all keypad instances: it is copied from the grid on Loaded and
        /// copied back on LostFocus and on Tab/Return.
        /// </summary>
        private static bool shiftClicked = false;
        private static bool ctrlClicked = false;




        #endregion

        #region "style setting"
        /// <summary>
        /// setting touch key pad style
        /// </summary>
        private void SetStyle()
        {
            // Loads the dictionary fresh for each new keypad and takes the window's Style from its
            // NumericKeyStyle key; the indexer gives null when the key is absent, so the cast then
            // yields no style.
            ResourceDictionary objRes = new ResourceDictionary();

            objRes.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Themes/NumericGeneric.xaml", UriKind.RelativeOrAbsolute);
            Style = (Style)objRes["NumericKeyStyle"];

            // Requests focus so the window's key handlers receive the physical keyboard.
            this.Focus();

        }
        /// <summary>
        /// Registers bindings at class level, so they apply to every keypad instance. The method
        /// runs in each constructor and registers the bindings again each time.
        /// </summary>
        private static void SetCommandBinding()
        {

            #region TouchKeyBoard Command

            CommandBinding CmdBndTlide = new CommandBinding(CmdTlide, RunCommand);

            CommandBinding objBinding0 = new CommandBinding(Cmd1, RunCommand);
            CommandBinding objBinding1 = new CommandBinding(Cmd2, RunCommand);
            CommandBinding objBinding2 = new CommandBinding(Cmd3, RunCommand);
            CommandBinding objBinding3 = new CommandBinding(Cmd4, RunCommand);
            CommandBinding objBinding4 = new CommandBinding(Cmd5, RunCommand);
            CommandBinding objBinding5 = new CommandBinding(Cmd6, RunCommand);
            CommandBinding objBinding6 = new CommandBinding(Cmd7, RunCommand);
            CommandBinding objBinding7 = new CommandBinding(Cmd8, RunCommand);
            CommandBinding objBinding8 = new CommandBinding(Cmd9, RunCommand);
            CommandBinding objBinding9 = new CommandBinding(Cmd0, RunCommand);

            CommandBinding objBinding10 = new CommandBinding(CmdDot, RunCommand);
            CommandBinding objBinding11 = new CommandBinding(CmdMinus, RunCommand);
            CommandBinding objBinding12 = new CommandBinding(CmdPlus, RunCommand);
            CommandBinding objBinding13 = new CommandBinding(CmdBackspace, RunCommand);

            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), CmdBndTlide);

            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding0);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding1);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding2);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding3);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding4);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding5);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding6);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding7);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding8);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding9);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding10);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding11);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding12);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), objBinding13);

            CommandBinding CmdTabBndTlide = new CommandBinding(CmdTab, RunCommand);
            CommandBinding CmdEnterBndTlide = new CommandBinding(CmdEnter, RunCommand);
            CommandBinding CmdClearBndTlide = new CommandBinding(CmdClear, RunCommand);
            CommandBinding CmdCloseBndTlide = new CommandBinding(CmdClose, RunCommand);

            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), CmdTabBndTlide);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), CmdEnterBndTlide);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), CmdClearBndTlide);
            CommandManager.RegisterClassCommandBinding(typeof(NumericTouchScreenKeyboard), CmdCloseBndTlide);

            #endregion TouchKeyBoard Command

        }


        /// <summary>
        /// Single handler for every keypad command. Digit and dot keys record TypedKey and then
        /// assign TouchScreenText plus the character. The getter supplies the current text, and the
        /// setter decides what the control finally shows; for a numeric field, the appended text
        /// may be reshaped or ignored.
        /// </summary>
        private static void RunCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == Cmd1)
            {
                TypedKey = "1";
                TouchScreenText = TouchScreenText + "1";
            }
            else if (e.Command == Cmd2)
            {
                TypedKey = "2";
                TouchScreenText = TouchScreenText + "2";
            }
            else if (e.Command == Cmd3)
            {
                TypedKey = "3";
                TouchScreenText = TouchScreenText + "3";
            }
            else if (e.Command == Cmd4)
            {
                TypedKey = "4";
                TouchScreenText = TouchScreenText + "4";
            }
            else if (e.Command == Cmd5)
            {
                TypedKey = "5";
                TouchScreenText = TouchScreenText + "5";
            }
            else if (e.Command == Cmd6)
            {
                TypedKey = "6";
                TouchScreenText = TouchScreenText + "6";
            }
            else if (e.Command == Cmd7)
            {
                TypedKey = "7";
                TouchScreenText = TouchScreenText + "7";
            }
            else if (e.Command == Cmd8)
            {
                TypedKey = "8";
                TouchScreenText = TouchScreenText + "8";
            }
            else if (e.Command == Cmd9)
            {
                TypedKey = "9";
                TouchScreenText = TouchScreenText + "9";
            }
            else if (e.Command == Cmd0)
            {
                TypedKey = "0";
                TouchScreenText = TouchScreenText + "0";
            }
            else if (e.Command == CmdDot)
            {
                // TypedKey is set before the assignment because the setter's dot branch checks it
                // and removes the appended dot again.
                TypedKey = ".";
                TouchScreenText = TouchScreenText + ".";
            }
            else if (e.Command == CmdMinus)
                TouchScreenText = TouchScreenText + "-";
            else if (e.Command == CmdPlus)
                TouchScreenText = TouchScreenText + "=";
            else if (e.Command == CmdBackspace)
            {
                // Backspace empties the whole field rather than one character. Dot mode is left
                // first, the text is cleared, and then CmdClearProcess resets TypedKey and moves
                // focus First.
                TextAfterDot = string.Empty;
                if (!string.IsNullOrEmpty(TouchScreenText))
                {
                    TouchScreenText = string.Empty;
                }
                CmdClearProcess();
            }
            else if (e.Command == CmdTab)
            {
                if (_InstanceObject != null)
                {
                    // Raises a synthetic Tab KeyDown on the keypad window. Its KeyDown handler
                    // runs CmdTabProcessNew, which closes the keypad, sets _InstanceObject to null
                    // and forwards Tab to a grid editor.
                    _InstanceObject.RaiseEvent(new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, PresentationSource.FromVisual((Visual)Keyboard.FocusedElement), 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent });
                }
                // Runs after the synthetic key, so _InstanceObject is already null and this call
                // only clears state and moves focus to the next element.
                CmdTabProcess();
            }
            else if (e.Command == CmdEnter)
            {
                if (_InstanceObject != null)
                {
                    // Enter is sent to the keypad as Tab, not Return, so a grid editor receives a
                    // Tab key through CmdTabProcessNew.
                    _InstanceObject.RaiseEvent(new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, PresentationSource.FromVisual((Visual)Keyboard.FocusedElement), 0, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent });
                }
                // Writes to the separate TouchScreenKeyboard class's property, not to this class's
                // TouchScreenText.
                TouchScreenKeyboard.TouchScreenText = TouchScreenKeyboard.TouchScreenText + "     ";
                // Clears state and moves focus to the next element from _CurrentControl.
                CmdEnterProcess();

            }
            else if (e.Command == CmdClear)
            {
                // Goes through the setter: a plain TextBox becomes empty, while a numeric field
                // with a digit in TypedKey and an empty TextAfterDot parses the empty text and
                // shows "0".
                TouchScreenText = "";
                if (_InstanceObject != null)
                {
                    // A synthetic Return reaches the KeyDown handler's Return branch, which closes
                    // the keypad through CmdTabProcessNew before CmdEnterProcess moves focus on.
                    _InstanceObject.RaiseEvent(new System.Windows.Input.KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, PresentationSource.FromVisual((Visual)Keyboard.FocusedElement), 0, Key.Return) { RoutedEvent = Keyboard.KeyDownEvent });
                }
                CmdEnterProcess();


            }
            else if (e.Command == CmdClose)
            {
                CmdEscProcess();
            }

        }
        #endregion "style setting end"

        #region TouchKey Command Process

        /// <summary>
        /// Close path for Escape and CmdClose; focus is moved back only when a keypad was open.
        /// </summary>
        private static void CmdEscProcess()
        {
            ClearStaticFields();

            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
                _CurrentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }
        }

        /// <summary>
        /// Resets the typing state and moves focus First from the current control without closing
        /// the keypad.
        /// </summary>
        private static void CmdClearProcess()
        {
            ClearStaticFields();

            _CurrentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }
        /// <summary>
        /// Close path for Return and for the Enter and Clear commands; focus moves Next from
        /// _CurrentControl even when no keypad was open.
        /// </summary>
        private static void CmdEnterProcess()
        {
            ClearStaticFields();

            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
            }
            _CurrentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        /// <summary>
        /// Same steps as CmdEnterProcess; used after the synthetic Tab.
        /// </summary>
        private static void CmdTabProcess()
        {
            ClearStaticFields();
            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
            }

            _CurrentControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
        /// <summary>
        /// Close path for real or synthetic Tab and Return key events. Unlike the other close paths
        /// it does not move focus itself; for a DevExpress TextEdit it hands the key event and
        /// modifier flags to the owning grid.
        /// </summary>
        private static void CmdTabProcessNew(KeyEventArgs e, bool shiftclked, bool ctrlClicked)
        {
            ClearStaticFields();

            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
            }

            if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
            {
                DevGridTextEditing(e,shiftclked,ctrlClicked);
            }
        }
        /// <summary>
        /// Forwards the key only when the editor is a cell of an FIDevExpGridColumn whose parent is
        /// a TransDevExpGridControl. The column's Tag must be TransColumnPropertiesData, and the
        /// view model must have more than two columns with Columns[1]._ifcontrols set; otherwise
        /// nothing happens.
        /// </summary>
        private static void DevGridTextEditing(KeyEventArgs e,bool shiftclked,bool ctrlClicked)
        {
            DevExpress.Xpf.Editors.TextEdit edit = _CurrentControl as DevExpress.Xpf.Editors.TextEdit;
            if (edit != null && edit.DataContext != null)
            {
                DevExpress.Xpf.Grid.EditGridCellData gridCell = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                if (gridCell != null)
                {
                    CustomControls.FIDevExpGridColumn gridColumn = gridCell.Column as CustomControls.FIDevExpGridColumn;
                    if (gridColumn != null && gridColumn.Parent != null && gridColumn.Parent is Helpers.TransDevExpGridControl)
                    {
                        Helpers.TransDevExpGridControl grid = gridColumn.Parent as Helpers.TransDevExpGridControl;
                        if (grid != null && gridColumn.Tag is CalveRel.Constants.TransColumnPropertiesData && grid._viewModel != null && grid._viewModel.Columns.Count > 2 && grid._viewModel.Columns[1]._ifcontrols != null)
                        {
                            // Shift is merged, so a grid flag that is already true stays true,
                            // while Ctrl is overwritten with the keypad's value.
                            if (!grid.shiftClicked)
                            {
                                grid.shiftClicked = shiftclked;
                            }
                            grid.ctrlClicked = ctrlClicked;

                            // Passes the key first to an FIControlEvents object built on the
                            // second column's _ifcontrols and then to the grid's own
                            // PreviewKeydownProcess, both with the grid as sender.
                            Helpers.FIControlEvents events = new Helpers.FIControlEvents(grid._viewModel.Columns[1]._ifcontrols);
                            events.txt_PreviewKeyDown(grid, e);
                            grid.PreviewKeydownProcess(grid, e);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the setter to integer mode; every close path calls this first.
        /// </summary>
        private static void ClearStaticFields()
        {
            TypedKey = string.Empty;
            TextAfterDot = string.Empty;
        }

        #endregion

        /// <summary>
        /// Places the keypad at a fixed spot on the primary screen, 300 device-independent pixels
        /// left of its right edge and 150 from the top, and shows it. It runs on each LayoutUpdated
        /// of the focused control and each move of the host window, and any exception is swallowed.
        /// </summary>
        private static void syncchild()
        {
            try
            {
                if (_CurrentControl != null && _InstanceObject != null)
                {
                    _InstanceObject.Left = SystemParameters.PrimaryScreenWidth - 300;
                    _InstanceObject.Top = 150;
                    // This is the only place in the class where the keypad is shown; OnGotFocus
                    // only creates it.
                    _InstanceObject.Show();


                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same grid lookup as DevGridTextEditing; when it matches, the static flags take
        /// the grid's Shift and Ctrl state.
        /// </summary>
        private void SetShiftClickedToWindow()
        {
            DevExpress.Xpf.Editors.TextEdit edit = _CurrentControl as DevExpress.Xpf.Editors.TextEdit;
            if (edit != null && edit.DataContext != null)
            {
                DevExpress.Xpf.Grid.EditGridCellData gridCell = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                if (gridCell != null)
                {
                    CustomControls.FIDevExpGridColumn gridColumn = gridCell.Column as CustomControls.FIDevExpGridColumn;
                    if (gridColumn != null && gridColumn.Parent != null && gridColumn.Parent is Helpers.TransDevExpGridControl)
                    {
                        Helpers.TransDevExpGridControl grid = gridColumn.Parent as Helpers.TransDevExpGridControl;
                        if (grid != null && gridColumn.Tag is CalveRel.Constants.TransColumnPropertiesData && grid._viewModel != null && grid._viewModel.Columns.Count > 2 && grid._viewModel.Columns[1]._ifcontrols != null)
                        {
                            shiftClicked = grid.shiftClicked;
                            ctrlClicked = grid.ctrlClicked;
                        }
                    }
                }
            }
        }

        #region "TouchScreenKeyboard attached property"

        /// <summary>
        /// Attached bool property; any change of its value on a FrameworkElement hooks the focus
        /// handlers.
        /// </summary>
        public static readonly DependencyProperty TouchScreenKeyboardProperty =
   DependencyProperty.RegisterAttached("NumericTouchScreenKeyboard",
   typeof(bool), typeof(NumericTouchScreenKeyboard),
   new UIPropertyMetadata(false, TouchScreenKeyboardPropertyChanged));

        public static bool GetTouchScreenKeyboard(DependencyObject obj)
        {
            return (bool)obj.GetValue(TouchScreenKeyboardProperty);
        }

        public static void SetTouchScreenKeyboard(DependencyObject obj, bool value)
        {
            obj.SetValue(TouchScreenKeyboardProperty, value);
        }

        /// <summary>
        /// The getter reads the focused control's content. For numeric editors it returns only the
        /// positive integer part: "12.75" gives "12", while 0, negatives and unparseable text give
        /// an empty string. Parsing uses the current culture.
        /// </summary>
        public static string TouchScreenText
        {
            get
            {
                if (_CurrentControl is TextBox)
                {
                    // DecimalTextBox is tested inside the TextBox branch, so it is reached only if
                    // it derives from TextBox.
                    if (_CurrentControl is CustomControls.DecimalTextBox)
                    {
                       
                        decimal number = default(decimal);
                        Decimal.TryParse(((TextBox)_CurrentControl).Text, out number);
                        if (number > 0)
                        {
                            return Math.Truncate(number).ToString("0");
                        }
                        else
                        {
                            return string.Empty;
                        }

                    }
                    // Plain text boxes return their text unchanged, so appending a key just
                    // extends it.
                    return ((TextBox)_CurrentControl).Text;

                }
                else if (_CurrentControl is PasswordBox)
                {
                    return ((PasswordBox)_CurrentControl).Password;
                }
                else if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
                {
                    // A DevExpress TextEdit is always treated as numeric, the same way as
                    // DecimalTextBox.
                    decimal number = default(decimal);
                    Decimal.TryParse(((DevExpress.Xpf.Editors.TextEdit)_CurrentControl).Text, out number);
                    if (number > 0)
                    {
                        return Math.Truncate(number).ToString("0");
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            }
            // For numeric editors the setter does not write the value as given. It has three
            // modes, chosen by TypedKey and TextAfterDot: the dot key, digits after a dot, and
            // integer digits.
            set
            {
                if (_CurrentControl is TextBox)
                {
                   

                    if (_CurrentControl is CustomControls.DecimalTextBox)
                    {
                        // Dot key: value is the getter's integer text plus ".", for example "12.".
                        // The dot is removed again, the field shows "12", and TextAfterDot becomes
                        // "12", which switches to decimal mode.
                        if (TypedKey.Equals("."))
                        {
                            string newVal = value.ToString().Remove(value.Length - 1, 1);
                            (_CurrentControl as TextBox).Text = newVal;
                            TextAfterDot = newVal;
                            return;
                        }

                        // Decimal mode ignores value and builds the text from TextAfterDot and
                        // TypedKey, keeping at most two decimals.
                        if (!string.IsNullOrEmpty(TextAfterDot))
                        {
                            string[] valueArr = TextAfterDot.Split('.');
                            string resultValue = string.Empty;
                            if (valueArr != null && valueArr.Count() > 1)
                            {
                                // i is never incremented and both branches break, so only the
                                // first fraction digit counts. "12.50" with key 7 gives "12.57",
                                // and key 3 then gives "12.53", replacing the second decimal. A
                                // first digit of 0 is replaced by the key, so "12.00" with key 4
                                // gives "12.40".
                                int i = 0;
                                foreach (char item in valueArr[1])
                                {
                                    if (i == 0 && item.ToString() != "0")
                                    {
                                        resultValue = valueArr[0] + "." + item + TypedKey;
                                        break;
                                    }
                                    else if (i == 0 && item.ToString() == "0")
                                    {
                                        resultValue = valueArr[0] + "." + TypedKey + "0";
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // First digit after the dot: TextAfterDot has no '.', so "12" with
                                // key 5 becomes "12.50".
                                resultValue = TextAfterDot + "." + TypedKey + "0";
                            }

                            // A failed parse leaves 0, shown as "0.00". The "0.00" format always
                            // keeps two decimals, and the formatted text becomes the next
                            // TextAfterDot.
                            decimal number = default(decimal);
                            Decimal.TryParse(resultValue, out number);
                            (_CurrentControl as TextBox).Text = number.ToString("0.00");
                            TextAfterDot = number.ToString("0.00");
                            return;

                        }
                        else
                        {
                            // Integer mode parses the appended text and writes it back. Because
                            // the getter returns empty for 0, a leading zero is replaced: "0"
                            // followed by key 5 shows "5". Text that doesn't parse shows "0".
                            decimal number = default(decimal);
                            Decimal.TryParse(value, out number);
                            (_CurrentControl as TextBox).Text = number.ToString();
                            return;
                        }
                    }
                    ((TextBox)_CurrentControl).Text = value;
                }
                else if (_CurrentControl is PasswordBox)
                {
                    ((PasswordBox)_CurrentControl).Password = value;
                }
                else if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
                {
                    if (_CurrentControl is DevExpress.Xpf.Editors.TextEdit)
                    {
                        // TextEdit follows the same three modes as DecimalTextBox.
                        if (TypedKey.Equals("."))
                        {
                            string newVal = value.ToString().Remove(value.Length - 1, 1);
                            (_CurrentControl as DevExpress.Xpf.Editors.TextEdit).Text = newVal;
                            TextAfterDot = newVal;
                            return;
                        }

                        if (!string.IsNullOrEmpty(TextAfterDot))
                        {
                            string[] valueArr = TextAfterDot.Split('.');
                            string resultValue = string.Empty;
                            if (valueArr != null && valueArr.Count() > 1)
                            {
                                int i = 0;
                                foreach (char item in valueArr[1])
                                {
                                    if (i == 0 && item.ToString() != "0")
                                    {
                                        resultValue = valueArr[0] + "." + item + TypedKey;
                                        break;
                                    }
                                    else if (i == 0 && item.ToString() == "0")
                                    {
                                        resultValue = valueArr[0] + "." + TypedKey + "0";
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                resultValue = TextAfterDot + "." + TypedKey + "0";
                            }

                            decimal number = default(decimal);
                            Decimal.TryParse(resultValue, out number);
                            (_CurrentControl as DevExpress.Xpf.Editors.TextEdit).Text = number.ToString("0.00");
                            TextAfterDot = number.ToString("0.00");
                            return;

                        }
                        else
                        {
                            // In integer mode a grid cell also pushes the parsed number into the
                            // row object under the column's ColumnName, before the editor text is
                            // set.
                            decimal number = default(decimal);
                            Decimal.TryParse(value, out number);

                            DevExpress.Xpf.Grid.EditGridCellData gridCell = (_CurrentControl as DevExpress.Xpf.Editors.TextEdit).DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                            if (gridCell != null && gridCell.Row != null && gridCell.Column != null)
                            {
                                CustomControls.FIDevExpGridColumn gridColumn = gridCell.Column as CustomControls.FIDevExpGridColumn;
                                if (gridColumn != null && gridColumn.Tag != null && gridColumn.Tag is CalveRel.Constants.TransColumnPropertiesData)
                                {
                                    CalveRel.Constants.TransColumnPropertiesData data = gridColumn.Tag as CalveRel.Constants.TransColumnPropertiesData;
                                    TransData.FTransDynamicData row = gridCell.Row as TransData.FTransDynamicData;
                                    if (row != null)
                                    {
                                        row.AssignKeyValue( data.ColumnName,number);
                                    }
                                }
                            }

                            (_CurrentControl as DevExpress.Xpf.Editors.TextEdit).Text = number.ToString();
                            return;
                        }
                    }
                    ((DevExpress.Xpf.Editors.TextEdit)_CurrentControl).Text = value;
                }

            }
        }

        /// <summary>
        /// The new value isn't read: every change of the property, to true or to false, adds
        /// another GotFocus and LostFocus pair to the element.
        /// </summary>
        private static void TouchScreenKeyboardPropertyChanged(DependencyObject sender,DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement control = sender as FrameworkElement;
            if (control != null)
            {
                control.GotFocus += new RoutedEventHandler(OnGotFocus);
                control.LostFocus += new RoutedEventHandler(OnLostFocus);
            }
        }

        /// <summary>
        /// Only a TextBox or DevExpress TextEdit that is not read-only opens the keypad; other
        /// senders are ignored here but still run OnLostFocus.
        /// </summary>
        private static void OnGotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null && !tb.IsReadOnly)
            {
                Control cntrl = sender as Control;
                // Saves the control's look so OnLostFocus can restore it.
                _PreviousTextBoxBackgroundBrush = cntrl.Background;
                _PreviousTextBoxBorderBrush = cntrl.BorderBrush;
                _PreviousTextBoxBorderThickness = cntrl.BorderThickness;

                _CurrentControl = cntrl;

                // An open keypad is reused; a new one is built only after the previous one was
                // closed and set to null.
                if (_InstanceObject == null)
                {
                    FrameworkElement fe = cntrl as FrameworkElement;
                    // Walks up logical parents to the host Window to hook its move and activation
                    // events. If no Window is on the chain, the walk stops at the top element and
                    // nothing is hooked. Each new keypad adds these handlers again.
                    while (true)
                    {
                        if (fe is Window)
                        {
                           
                                ((Window)fe).LocationChanged += new EventHandler(TouchScreenKeyboard_LocationChanged);
                            ((Window)fe).Activated += new EventHandler(TouchScreenKeyboard_Activated);
                            ((Window)fe).Deactivated += new EventHandler(TouchScreenKeyboard_Deactivated);
                            break;
                        }

                        if (fe.Parent as FrameworkElement == null)
                            break;
                        fe = fe.Parent as FrameworkElement;
                    }
                    _InstanceObject = new NumericTouchScreenKeyboard();
                   // AllowsTransparency needs WindowStyle.None by the time the window is shown;
                   // both are set here, before syncchild calls Show.
                   _InstanceObject.AllowsTransparency = true;
                    _InstanceObject.WindowStyle = WindowStyle.None;
                    _InstanceObject.ShowInTaskbar = false;
                    _InstanceObject.ShowInTaskbar = false;
                    _InstanceObject.Topmost = true;
                    // The keypad is shown through syncchild from this LayoutUpdated handler or the
                    // window move handler. The handler is added once for each keypad built for
                    // this control.
                    cntrl.LayoutUpdated += new EventHandler(tb_LayoutUpdated);


                }
            }
            else
            {
                // Same steps for a DevExpress TextEdit.
                DevExpress.Xpf.Editors.TextEdit edit = sender as DevExpress.Xpf.Editors.TextEdit;
                if (edit != null && !edit.IsReadOnly)
                {
                    Control cntrl = sender as Control;
                    _PreviousTextBoxBackgroundBrush = cntrl.Background;
                    _PreviousTextBoxBorderBrush = cntrl.BorderBrush;
                    _PreviousTextBoxBorderThickness = cntrl.BorderThickness;

                    _CurrentControl = cntrl;

                    if (_InstanceObject == null)
                    {
                        FrameworkElement fe = cntrl as FrameworkElement;
                        while (true)
                        {
                            if (fe is Window)
                            {

                                ((Window)fe).LocationChanged += new EventHandler(TouchScreenKeyboard_LocationChanged);
                                ((Window)fe).Activated += new EventHandler(TouchScreenKeyboard_Activated);
                                ((Window)fe).Deactivated += new EventHandler(TouchScreenKeyboard_Deactivated);
                                break;
                            }

                            if (fe.Parent as FrameworkElement == null)
                                break;
                            fe = fe.Parent as FrameworkElement;
                        }
                        _InstanceObject = new NumericTouchScreenKeyboard();
                        _InstanceObject.AllowsTransparency = true;
                        _InstanceObject.WindowStyle = WindowStyle.None;
                        _InstanceObject.ShowInTaskbar = false;
                        _InstanceObject.ShowInTaskbar = false;
                        _InstanceObject.Topmost = true;
                        cntrl.LayoutUpdated += new EventHandler(tb_LayoutUpdated);


                    }
                }
            }
            
        }

        /// <summary>
        /// When the host window is deactivated, the keypad stops being topmost and no longer stays
        /// above other windows.
        /// </summary>
        private static void TouchScreenKeyboard_Deactivated(object sender, EventArgs e)
        {
            if (_InstanceObject != null)
            {
                _InstanceObject.Topmost = false;
            }

        }

        /// <summary>
        /// When the host window is activated again, the keypad becomes topmost again.
        /// </summary>
        private static void TouchScreenKeyboard_Activated(object sender, EventArgs e)
        {
            if (_InstanceObject != null)
            {
                _InstanceObject.Topmost = true;
            }
        }

        /// <summary>
        /// Host window moved; syncchild puts the keypad at the same fixed screen point, so it does
        /// not follow the window.
        /// </summary>
        private static void TouchScreenKeyboard_LocationChanged(object sender, EventArgs e)
        {
            

            syncchild();


        }

        /// <summary>
        /// Runs on every layout pass of the focused control.
        /// </summary>
        static void tb_LayoutUpdated(object sender, EventArgs e)
        {

          
         syncchild();


        }
        /// <summary>
        /// Reverse of SetShiftClickedToWindow: writes the keypad's flags into the grid, under the
        /// same lookup conditions.
        /// </summary>
        private static void SetShiftClickedToGridControl()
        {
            if (_CurrentControl != null)
            {
                DevExpress.Xpf.Editors.TextEdit edit = _CurrentControl as DevExpress.Xpf.Editors.TextEdit;
                if (edit != null && edit.DataContext != null)
                {
                    DevExpress.Xpf.Grid.EditGridCellData gridCell = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                    if (gridCell != null)
                    {
                        CustomControls.FIDevExpGridColumn gridColumn = gridCell.Column as CustomControls.FIDevExpGridColumn;
                        if (gridColumn != null && gridColumn.Parent != null && gridColumn.Parent is Helpers.TransDevExpGridControl)
                        {
                            Helpers.TransDevExpGridControl grid = gridColumn.Parent as Helpers.TransDevExpGridControl;
                            if (grid != null && gridColumn.Tag is CalveRel.Constants.TransColumnPropertiesData && grid._viewModel != null && grid._viewModel.Columns.Count > 2 && grid._viewModel.Columns[1]._ifcontrols != null)
                            {
                                grid.shiftClicked = shiftClicked;
                                grid.ctrlClicked = ctrlClicked;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Restores the look saved by the latest eligible OnGotFocus, hands the modifier flags to
        /// the grid, then closes the keypad; the next eligible GotFocus creates a fresh one.
        /// </summary>
        private static void OnLostFocus(object sender, RoutedEventArgs e)
        {
            (sender as Control).Background = _PreviousTextBoxBackgroundBrush;
            (sender as Control).BorderBrush = _PreviousTextBoxBorderBrush;
            (sender as Control).BorderThickness = _PreviousTextBoxBorderThickness;

            // Runs before the close so the grid keeps the Shift/Ctrl state after the keypad is
            // gone.
            SetShiftClickedToGridControl();

            if (_InstanceObject != null)
            {
                if (_InstanceObject.IsVisible)
                    _InstanceObject.Close();
                _InstanceObject = null;
            }

        }

        #endregion "TouchScreenKeyboard attached property"
    }
}
