/*
 * Adds one body-grid definition for listing masters to a configuration: an editable check-box
 * column and a read-only name column. It returns the same configuration object that was passed in.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;

namespace ZenviRex.OtherViews
{
    /// <summary>
    /// The inactive-masters dialog: one grid (section Masters) listing each inactive master's name
    /// beside a check box that marks it to be made active again.
    /// </summary>
    public struct ShowInactiveMastersDesign
    {
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            MstBFD body = new MstBFD((int)FTabRowDefinitions.Two);
            body.TabName = "Inactive Masters";
            body.address = FTabs.Masters.ToString();
            // The filter row is switched on through the TabControlBoolen value rather than a bool.
            body.SetShowFilterRow((int)TabControlBoolen.True);
            // Position 0 puts the check box before the name (Position 1); only the name column is
            // read-only, so the check box stays editable.
            body.bodyColsList.Add(new FMstColumnPropertiesData
            {
                ColumnName = FMstCols.Inactive.ToString(),
                Caption = "Active",
                DataType = FMstDataTypes.CheckBox.ToString(),
                Width = 60,
                Position = 0,
                Address = body.address
            });
            body.bodyColsList.Add(new FMstColumnPropertiesData
            {
                ColumnName = FMstCols.Name.ToString(),
                Caption = "Name",
                DataType = FMstDataTypes.String.ToString(),
                Width = 250,
                Position = 1,
                Address = body.address,
                IsReadOnly = true
            });
            // The section is appended, so calling this twice on one configuration adds two Masters
            // grids.
            configData.BfdList.Add(body);
            return configData;
        }
    }
}
