/*
 * Describes the header layout of a master entry screen: one "General" section on the header tab,
 * laid out vertically with a 5-unit margin, plus five column definitions that all point at that
 * tab's address. GetSystemDefinedColumns appends all of these to the caller's configuration and
 * returns that same object, so each call adds another set.
 */
namespace PelbeRio.Masters
{
    using CalroVio.Enums;
    using ZenviRex.Controls;
    using ZenviRex.Helpers;
    using ZenviRex.MastersData;
    using System.Windows;
    using System.Windows.Controls;

    public struct Auto_ServiceExecutivesDesignUC
    {
        private IFContextMenu _icontextMenu;

        public Auto_ServiceExecutivesDesignUC( IFContextMenu contextMenu )
        {
            this._icontextMenu = contextMenu;
        }

        public FMstFeaturesData GetSystemDefinedColumns( FMstFeaturesData configData, int masterTypeId )
        {
            var data = new MstHFD( 0 );
            data.RowDefinitions = 0;
            data.address = FTabs.HeaderTab.ToString();
            data.TabItemName = "General";
            data.SPMargin = new Thickness( 5 );
            data.WPOrientation = Orientation.Vertical;

            // The increment inside each call gives positions 1 to 5 in call order: name 1, parent
            // group 2, code 3, description 4, commission 5.
            int i = 0;
            configData.HeaderColsList.Add( new FIMstName( i = i + 1, data.address ).colData );
            configData.HeaderColsList.Add( new FIMstParentGroup( i = i + 1, data.address, masterTypeId ).colData );
            configData.HeaderColsList.Add( new FIMstCode( i = i + 1, data.address ).colData );
            configData.HeaderColsList.Add( new FIMstDescription( i = i + 1, data.address ).colData );
            configData.HeaderColsList.Add( new AutoMst_Commission( i = i + 1, data.address ).colData);
            configData.HfdList.Add( data );
            return configData;
        }
    }
}
