// Stand-in for DevExpress (no maker source): a button that opens its popup content on click.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Core
{
    public class DropDownButton : SimpleButton
    {
        public object PopupContent { get; set; }
        public ImageSource ArrowGlyph { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if (PopupContent is PopupMenu menu) menu.ShowPopup(this);
            else if (PopupContent is UIElement element) new Popup { Child = element, PlacementTarget = this, StaysOpen = false, IsOpen = true };
        }
    }
}
