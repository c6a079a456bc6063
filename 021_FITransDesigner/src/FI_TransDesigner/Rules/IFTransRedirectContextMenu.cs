/*
 * Contract for building context menus: for header labels from column data, and for body columns
 * from column data, the BFD and the row.
 */
using System.Windows.Controls;
using CalveRel.Constants;
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.Rules
{
    public interface IFTransRedirectContextMenu
    {
        ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData);
        ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData,BFD bfd, FTransDynamicData rowData);
    }
}
