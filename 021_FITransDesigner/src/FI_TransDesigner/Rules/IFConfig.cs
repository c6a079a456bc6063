/*
 * Contract for building transaction feature data from a config click, a restore click, or a
 * sub-window's menu item id.
 */
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Rules
{
    public interface IFConfig
    {
        FTransFeaturesData GetTransConfigBtnClick(object sender);
        FTransFeaturesData GetTransConfigRestoreClick(object sender);
        FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId);
    }
}
