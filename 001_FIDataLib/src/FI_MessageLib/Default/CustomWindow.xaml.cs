using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_MessageLib.Default
{
    /// <summary>
    /// Dialog host for a sub-window: a title bar, the caller's content, and OK / Cancel buttons with the
    /// caller's captions (a button with an empty caption is not shown).
    /// OK: when a handler is attached to _ButtonOkClickEvent, only that handler runs and it decides
    /// whether the window closes; otherwise OKClicked becomes true and the window closes, unless
    /// _closeWindow is false. Cancel, X and Escape close it with OKClicked left false.
    /// </summary>
    public partial class CustomWindow : Window
    {
        public delegate void ButtonOkRoutedEventHandler(object sender, RoutedEventArgs e);

        /// <summary>Raised by the OK button instead of the default close.</summary>
        public event ButtonOkRoutedEventHandler _ButtonOkClickEvent;

        public bool OKClicked = false;

        /// <summary>When false, OK without a handler only sets OKClicked and the window stays open.</summary>
        public bool _closeWindow = true;

        private readonly bool _defaultFocusOnTabItem;
        private readonly IFSubWindowConfig _subWindowConfig;

        public CustomWindow(UIElement uc, string okTitle, string cancelTitle, string title, bool defaultFocusOnTabItem = false, bool isCancelShow = true)
        {
            InitializeComponent();
            _defaultFocusOnTabItem = defaultFocusOnTabItem;
            SetContent(uc, okTitle, cancelTitle, title, isCancelShow);
        }

        /// <summary>
        /// A sub-window whose screen layout the user may configure: the Config button hands the click
        /// to the content's GetConfigData. btnConfigText is the window's title. The window has no
        /// restore-design button (the content's interface offers no restore to call), so
        /// btnRestoreDesignVisibility changes nothing.
        /// </summary>
        public CustomWindow(UIElement uc, string btnSaveText, string btnCancelText, string btnConfigText, bool btnRestoreDesignVisibility, IFSubWindowConfig subWindowConfig)
        {
            InitializeComponent();
            _subWindowConfig = subWindowConfig;
            SetContent(uc, btnSaveText, btnCancelText, btnConfigText, true);
            if (_subWindowConfig != null)
            {
                btnConfig.Visibility = Visibility.Visible;
            }
        }

        /// <summary>The content element the window was made with.</summary>
        public UIElement CC { get; private set; }

        private void SetContent(UIElement uc, string okTitle, string cancelTitle, string title, bool isCancelShow)
        {
            CC = uc;
            contentHost.Content = uc;
            Title = title;
            lblHeader.Text = title;
            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Collapsed;
            }
            if (string.IsNullOrEmpty(cancelTitle) || !isCancelShow)
            {
                btnCancel.Visibility = Visibility.Collapsed;
            }
            MaxHeight = SystemParameters.WorkArea.Height;
            MaxWidth = SystemParameters.WorkArea.Width;
            SetBackground();
            KeyDown += CustomWindow_KeyDown;
            Loaded += CustomWindow_Loaded;
        }

        private void SetBackground()
        {
            // A null brush keeps the XAML default until the session sets its colours.
            if (LoginUserSessionForDataLib._LayoutBackground != null)
            {
                totalGrid.Background = LoginUserSessionForDataLib._LayoutBackground;
            }
            if (LoginUserSessionForDataLib._headerBackground != null)
            {
                gdHeader.Background = LoginUserSessionForDataLib._headerBackground;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_ButtonOkClickEvent != null)
            {
                _ButtonOkClickEvent(sender, e);
                return;
            }
            OKClicked = true;
            if (_closeWindow)
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = false;
            Close();
        }

        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {
            _subWindowConfig?.GetConfigData(sender);
        }

        private void CustomWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && !e.Handled)
            {
                OKClicked = false;
                Close();
            }
        }

        private void CustomWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (_defaultFocusOnTabItem)
            {
                TabItem tab = FindFirst<TabItem>(contentHost);
                tab?.Focus();
            }
        }

        private static T FindFirst<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindFirst<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void lblHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
