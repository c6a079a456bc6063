using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    public partial class LandevelTransDesigner
    {
        /// <summary>
        /// The whole transaction window: the title, voucher number and window buttons row
        /// (FTransInterfaceDesign.GridRow1) above the header and body design with the side button
        /// bar (GetRow2). The button panel is kept on this designer and on the screen
        /// (_FTransInterfaceDesign), where the import, edit and view processes find it.
        /// </summary>
        public object GetTransWindowWithInterface(FTransFeaturesData configData, LandevelMenuItemData fmData, object fusilbaseTransobj)
        {
            CustomGrid transDesign = GetHeaderDesignProcess(configData);

            _interfacedesign = new FTransInterfaceDesign(fusilbaseTransobj, fmData, configData);
            TellaDex.FTransWinUserControl transWindow = fusilbaseTransobj as TellaDex.FTransWinUserControl;
            if (transWindow != null)
            {
                transWindow._FTransInterfaceDesign = _interfacedesign;
            }

            CustomGrid windowGrid = new CustomGrid();
            windowGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            windowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            CustomGrid row1 = _interfacedesign.GridRow1();
            row1.SetValue(Grid.RowProperty, 0);
            windowGrid.Children.Add(row1);

            CustomGrid row2 = _interfacedesign.GetRow2(transDesign);
            row2.SetValue(Grid.RowProperty, 1);
            windowGrid.Children.Add(row2);
            return windowGrid;
        }
    }
}
