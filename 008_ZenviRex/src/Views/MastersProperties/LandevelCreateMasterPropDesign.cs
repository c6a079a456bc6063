/*
 * Builds a fixed screen layout by appending row sizes, header sections and body sections to the
 * lists of the configuration object passed in, then returns that object. Outer grid rows and
 * per-tab rows come first, then two header sections, then four body sections split between tab 0
 * and tab 1. Each section numbers its columns with its own local counter, pre-incremented, so a
 * column's number is its place among that section's Add calls, starting at 1. The constructor only
 * stores a context-menu reference, which GetSystemDefinedColumns never reads.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System.Windows;

namespace ZenviRex.Views.MastersProperties
{
    public struct LandevelCreateMasterPropDesign
    {
        private IFContextMenu _icontextMenu;
        public LandevelCreateMasterPropDesign(object obj)
        {
            // The as cast gives null instead of throwing when obj does not implement
            // IFContextMenu, so the field may be null.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Appends to configData's existing lists without clearing them, so calling this twice on
        /// the same object adds every entry again; configData and its lists must be non-null.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // Entries with no Tab set describe the outer grid; its three row heights 10, 80 and 10
            // add up to 100, as do each tab's pairs below (30 and 70, 10 and 90).
            configData.DesignList.Add(new MstConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new MstConfigDesignData { Row = 1, RowHeight = 80 });
            configData.DesignList.Add(new MstConfigDesignData { Row = 2, RowHeight = 10 });
            // Tab 0 and tab 1 each get two rows, matching the Tab values given to the four body
            // sections further down.
            configData.DesignList.Add(new MstConfigDesignData { Tab = 0, Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new MstConfigDesignData { Tab = 0, Row = 1, RowHeight = 70 });
            configData.DesignList.Add(new MstConfigDesignData { Tab = 1, Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new MstConfigDesignData { Tab = 1, Row = 1, RowHeight = 90 });

            var hfd = new MstHFD(0);
            hfd.address = FTabs.Header.ToString();
            hfd.TabItemName = "General";
            hfd.RowDefinitions = 2;
            hfd.SPMargin = new Thickness(5);
            // Pre-increment makes the first column 1, so Save, Update and Clear get 1, 2 and 3.
            int hcc = 0;
            // Columns from both header sections share one HeaderColsList and differ only by the
            // address string passed in.
            configData.HeaderColsList.Add(new FIMstSave(++hcc, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstUpdate(++hcc, hfd.address).colData);
            configData.HeaderColsList.Add(new FIMstClear(++hcc, hfd.address).colData);
            configData.HfdList.Add(hfd);

            var hfdHi = new MstHFD(0);
            hfdHi.address = FTabs.HeaderHi.ToString();
            hfdHi.TabItemName = "General";
            hfdHi.RowDefinitions = 0;
            hfdHi.SPMargin = new Thickness(5);
            // A fresh counter restarts numbering at 1 for the HeaderHi section, so its three
            // columns also get 1 to 3.
            int hhcc = 0;
            configData.HeaderColsList.Add(new FIMstHMasterId(++hhcc, hfdHi.address).colData);
            configData.HeaderColsList.Add(new FIMstHMstType(++hhcc, hfdHi.address).colData);
            configData.HeaderColsList.Add(new FIMstGet(++hhcc, hfdHi.address).colData);
            configData.HfdList.Add(hfdHi);

            var bfdprop = new MstBFD(1);
            bfdprop.address = FTabs.PropHi.ToString();
            bfdprop.TabName = "Mst Properties";
            bfdprop.IsHeaderDesign = true;
            bfdprop.HeaderMaxHeight = 150;
            bfdprop.Tab = 0;
            int bpcc = 0;
            // This section's fourteen columns are numbered 1 to 14, with the FIMstAdd column last
            // at 14.
            bfdprop.bodyColsList.Add(new FIMstHColumnName(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHCaption(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHDataType(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHAddress(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHPosition(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHWidth(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHIsRequired(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHIsHidden(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHIsReadOnly(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHTableName(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstHTableColumnName(++bpcc, bfdprop.address).colData);
            // Only this column passes a third argument, false, to its constructor.
            bfdprop.bodyColsList.Add(new FIMstHTypeId(++bpcc, bfdprop.address, false).colData);
            bfdprop.bodyColsList.Add(new FIMstHIsSecondaryTable(++bpcc, bfdprop.address).colData);
            bfdprop.bodyColsList.Add(new FIMstAdd(++bpcc, bfdprop.address).colData);
            configData.BfdList.Add(bfdprop);

            var bfdhiprop = new MstBFD(1);
            bfdhiprop.address = FTabs.MstPropHi.ToString();
            bfdhiprop.ColumnDefinitions = 1;
            bfdhiprop.RequiredDefaultRow = 0;
            bfdhiprop.RequiredFooter = 0;
            bfdhiprop.Tab = 0;
            int bphcc = 0;
            // Lists much the same fields as the section above through different column types and
            // has no add column, giving thirteen columns numbered 1 to 13.
            bfdhiprop.bodyColsList.Add(new FIMstColumnName(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstCaption(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstDataType(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstAddress(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstPosition(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstWidth(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstIsRequired(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstIsHidden(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstIsReadOnly(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstTableName(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstTableColumnName(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIBMstTypeId(++bphcc, bfdhiprop.address).colData);
            bfdhiprop.bodyColsList.Add(new FIMstIsSecondaryTable(++bphcc, bfdhiprop.address).colData);
            configData.BfdList.Add(bfdhiprop);
            
            var bfdtabname = new MstBFD(1);
            bfdtabname.address = FTabs.TabHi.ToString();
            bfdtabname.TabName = "Tab Names";
            bfdtabname.IsHeaderDesign = true;
            bfdtabname.Tab = 1;
            int btnpcc = 0;
            // The tab-names header section has a single column, numbered 1.
            bfdtabname.bodyColsList.Add(new FIMstReqTabName(++btnpcc, bfdtabname.address).colData);

            var bfdtnHi = new MstBFD(1);
            bfdtnHi.address = FTabs.MstTabHi.ToString();
            bfdtnHi.RequiredFooter = 0;
            bfdtnHi.RequiredDefaultRow = 0;
            bfdtnHi.Tab = 1;
            int bfdtnhcc = 0;
            bfdtnHi.bodyColsList.Add(new FIMstAddress(++bfdtnhcc, bfdtnHi.address).colData);
            bfdtnHi.bodyColsList.Add(new FIMstTabName(++bfdtnhcc, bfdtnHi.address).colData);

            // Both tab 1 sections are added only after both are built, so BfdList ends in the
            // order PropHi, MstPropHi, TabHi, MstTabHi.
            configData.BfdList.Add(bfdtabname);
            configData.BfdList.Add(bfdtnHi);

            return configData;
        }
    }
}
