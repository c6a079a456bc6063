/*
 * Contract for importing and exporting masters; the browse and advanced-import methods take a WPF
 * Window, and every member returns an int.
 */
using System.Windows;

namespace ZenviRex.Rules
{
    public interface IFMstImport
    {
        int ImportMaster();
        int GSF();
        int BrowseAndImport(Window win);
        int BrowseAndGroupsImport(Window win);
        int ImportSaveTransaction();
        int ImportGroupsSaveTransaction();
        int AdvGSF();
        int AdvMastersImportProcess(Window win);
        int ExportMaster();
    }
}
