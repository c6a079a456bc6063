/*
 * Contract that yields master feature configuration for a button click, a restore click, or a
 * sub-window chosen by menu item id.
 */
using ZenviRex.MastersData;

namespace ZenviRex.Rules
{
    public interface IMstConfig
    {
        FMstFeaturesData GetMstConfigBtnClick(object sender);
        FMstFeaturesData GetMstConfigRestoreClick(object sender);
        FMstFeaturesData GetSubWindowsConfigData(object sender, int menuItemId);
    }
}
