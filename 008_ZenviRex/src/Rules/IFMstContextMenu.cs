/*
 * Typed form of the context-menu contract, using master dynamic row data.
 */
namespace ZenviRex.Rules
{
    public interface IFMstContextMenu
    {
        MastersData.FMstDynamicData MenuItemClick(object sender);

        bool RowDeleteValidations(MastersData.FMstDynamicData rowData);
    }
}
