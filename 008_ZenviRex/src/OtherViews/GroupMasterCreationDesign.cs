/*
 * Builds the header layout for a group-creation screen. It configures one header section, appends
 * four header columns to the passed configuration and returns that same configuration object. Each
 * column carries the section's address so that it attaches to that section.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Helpers;
using System.Windows.Controls;
using ZenviRex.Controls;
using System.Windows;
using DevExpress.Xpf.Core;
namespace ZenviRex.OtherViews
{
    public struct GroupMasterCreationDesign
    {
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int menuItemId)
        {
            MstHFD header = new MstHFD((int)FTabRowDefinitions.Zero);
            header.RowDefinitions = (int)FTabRowDefinitions.Zero;
            header.ColumnDefinitions = (int)FTabColumnDefinitions.One;
            header.address = FTabs.HFCF.ToString();
            header.TabItemName = "Create Group";
            header.WPOrientation = Orientation.Vertical;
            header.SPMargin = new Thickness(5);

            // Pre-increment numbers the columns 1 to 4 in the order Name, Group, Code,
            // Description. Only the Group column also receives menuItemId.
            var counter = 0;
            configData.HeaderColsList.Add(new FIMstName(++counter, header.address).colData);
            configData.HeaderColsList.Add(new FIMstGroup(++counter, header.address, menuItemId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++counter, header.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++counter, header.address).colData);
            configData.HfdList.Add(header);

            return configData;
        }
    }
}
