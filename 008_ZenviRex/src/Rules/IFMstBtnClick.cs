/*
 * Contract for handling a WPF button click, given its column definition and the row's data.
 */
using ZenviRex.MastersData;
using System.Windows;

namespace ZenviRex.Rules
{
    public interface IFMstBtnClick
    {
        void ButtonProcess(object sender, RoutedEventArgs e, FMstColumnPropertiesData columnData, FMstDynamicData rowData);
    }
}
