/*
 * A DevExpress flyout that starts with AllowMoveAnimation switched off and adds no other behavior.
 */
using DevExpress.Xpf.Editors.Flyout;

namespace TeltaZa.ControlFactory
{
    public class CustomFlyoutControl : FlyoutControl
    {
        #region Constructor
        public CustomFlyoutControl()
        {
            AllowMoveAnimation = false;
        }
        #endregion
    }
}
