using System.Windows.Controls;

namespace JalveRio.Features
{
    /// <summary>
    /// The ERP and Add On pages that FIFeaturesUC opens. The sources name no feature for either
    /// page (no switch, helper or script), so each is an empty page in the layout of the other
    /// feature pages.
    /// </summary>
    public class ERPFeaturesUc : UserControl
    {
        public ERPFeaturesUc() { Content = new ScrollViewer { Content = new WrapPanel { Orientation = Orientation.Vertical } }; }
    }

    public class AddOnFeatures : UserControl
    {
        public AddOnFeatures() { Content = new ScrollViewer { Content = new WrapPanel { Orientation = Orientation.Vertical } }; }
    }
}
