// Stand-in for DevExpress (no maker source): flyout over the WPF Popup, placed at its target.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Editors.Flyout
{
    public enum FlyoutPlacement { Left, Top, Right, Bottom }

    public class FlyoutSettings
    {
        public FlyoutPlacement Placement { get; set; } = FlyoutPlacement.Bottom;
        /// <summary>
        /// ShowIndicator and IndicatorHorizontalAlignment are never read here, so no indicator is
        /// drawn at the popup's edge as DevExpress draws one.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
        public HorizontalAlignment IndicatorHorizontalAlignment { get; set; }
    }

    public class FlyoutControl : ContentControl
    {
        private readonly Popup _popup = new Popup { StaysOpen = true };
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(FlyoutControl),
            new PropertyMetadata(false, (d, e) => ((FlyoutControl)d).Show((bool)e.NewValue)));

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public UIElement PlacementTarget { get; set; }
        public FlyoutSettings Settings { get; set; } = new FlyoutSettings();
        public bool AllowMoveAnimation { get; set; }

        public event System.EventHandler PopupLoaded;

        // The flyout itself is shown inside a border in a popup at its target.
        private void Show(bool open)
        {
            if (open && _popup.Child == null)
            {
                var border = new Native.DXBorder { Child = new FlyoutContainerControl(this) };
                _popup.Child = border;
                _popup.Opened += (s, e) => PopupLoaded?.Invoke(border, System.EventArgs.Empty);
            }
            if (open)
            {
                _popup.PlacementTarget = PlacementTarget;
                var p = Settings?.Placement ?? FlyoutPlacement.Bottom;
                _popup.Placement = p == FlyoutPlacement.Top ? PlacementMode.Top : p == FlyoutPlacement.Left ? PlacementMode.Left : p == FlyoutPlacement.Right ? PlacementMode.Right : PlacementMode.Bottom;
            }
            _popup.IsOpen = open;
        }
    }

    public class FlyoutContainerControl : ContentControl
    {
        private readonly FlyoutControl _owner;
        public FlyoutContainerControl(FlyoutControl owner) { _owner = owner; Content = owner; }
        public new DependencyObject TemplatedParent => _owner;
    }
}

namespace DevExpress.Xpf.Editors.Flyout.Native
{
    public class DXBorder : Border { }
}
