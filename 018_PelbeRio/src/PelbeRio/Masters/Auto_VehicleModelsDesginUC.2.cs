/*
 * Supplies the system-defined columns for vehicle-model masters. GetSystemDefinedColumns returns
 * the feature data unchanged, so this master gets no header tab or columns from this step.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Masters
{
    public struct Auto_VehicleModelsDesginUC
    {
        IFContextMenu _icontextMenu;
        public Auto_VehicleModelsDesginUC(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(
            FMstFeaturesData configData, int masterTypeId)
        {
            return configData;
        }
    }
}
