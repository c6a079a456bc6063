/*
 * Declares the import steps that implementers supply. Only BrowseAndImport takes a WPF Window, and
 * only ImportCalculateSummaryValues receives rows, as an untyped object sequence.
 */
using System.Collections.Generic;
using System.Windows;

namespace CalveRel.Rules
{
    public interface IFImport
    {
        int ImportTransaction();
        int ImportColumns();
        int GSF();

        int BrowseAndImport(Window win);
        int ImportCalculateTransaction();
        int ImportSaveTransaction();
        int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource);
        int ImportRestoreColumns();
    }
}
