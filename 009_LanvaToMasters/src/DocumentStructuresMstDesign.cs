/*
 * Builds the layout for a document structures master: a General header tab and one grid tab
 * listing required document types. The five header columns are numbered 1 to 5 and tagged with the
 * tabGeneral address. The grid's two columns live in its own bodyColsList under the tbcMstBody1
 * address. The grid carries a Delete menu item tied to the IFContextMenu passed to the
 * constructor, and it is added to BfdList after the header tab goes into HfdList.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace LanvaTo.Masters
{
    public struct DocumentStructuresMstDesign
    {
        IFContextMenu _icontextMenu;

        public DocumentStructuresMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            var mh = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabGeneral.ToString(),
                TabItemName = "General",
                SPMargin = new System.Windows.Thickness(5)
            };
            int s = 0;
            configData.HeaderColsList.Add(new FIMstName(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
            configData.HfdList.Add(mh);

            // The grid descriptor holds its own column list, so its columns never enter
            // HeaderColsList.
            var bfdMh = new MstBFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabName = "Required Document Types",
                address = FTabs.tbcMstBody1.ToString(),
                RequiredDefaultRow = 1
            };
            // The Delete item refers to the context menu stored by the constructor.
            bfdMh._customMenuItemsList.Add(new CustomSettings
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            // Grid columns restart at 1: document type is 1 and details is 2.
            int s1 = 0;
            bfdMh.bodyColsList.Add(new BFDDocumentType(++s1, bfdMh.address).colData);
            bfdMh.bodyColsList.Add(new BFDDetials(++s1, bfdMh.address).colData);
            configData.BfdList.Add(bfdMh);
            return configData;
        }
    }
}
