/*
 * Builds the layout of the rate conversion screen. Row 0 is 10 high and holds header H with a Save
 * button. Row 1 is 90 high and holds body grid BF, titled Products, with Keys and Value text
 * columns, a default row, a footer and a Delete context menu item. ERPRateConversionUC renders
 * this layout and matches on the "Save", "Delete", "Keys" and "Value" names set here.
 */
using FI_TransDesigner.Rules;
using System.Linq;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;

namespace BelveRel.ERPTransactions
{
    public struct ERPRateConversionDesign
    {
        /// <summary>
        /// Null when the constructor's object does not implement IFContextMenu. Its only use is to
        /// build the Delete menu item.
        /// </summary>
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// Description:  To Assign Object values to local variable
        /// </summary>
        /// <param name="obj"></param>
        public ERPRateConversionDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Description:  GetRateConversionCols
        /// Dev Logic Name: GetRateConversionCols
        /// </summary>
        /// <returns></returns>
        public FTransFeaturesData GetRateConversionCols()
        {
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });
            configData.DefaultVS = "RC";

            var headerData = new HFD(0);
            headerData.GBRequired = false;
            headerData.RequiredPopup = false;
            headerData.address = FTabs.H.ToString();
            headerData.RowDefinitions = 0;
            // The Save position is the number of header columns already in the list.
            configData.HeaderColsList.Add(GetERPSave(configData.HeaderColsList.Count(), headerData.address));
            configData.HfdList.Add(headerData);

            var predata = new BFD(1);
            predata.TabName = "Products";
            predata.RequiredFooter = 1;
            predata.address = FTabs.BF.ToString();
            predata.RequiredDefaultRow = 1;
            // ERPRateConversionUC compares a clicked item against the "Delete" text, so the two
            // strings must stay the same.
            var row = new CustomMenuItem(_icontextMenu, "Delete");
            row.address = predata.address;
            predata._menuItemsList = new CustomMenuItem[1];
            predata._menuItemsList[0] = row;
            predata.RowDefinitions = 1;

            // Keys gets position 1 and Value gets 2. Their column names are also the row keys the
            // screen reads and writes, and the table columns it loads from.
            int position = 0;
            predata.bodyColsList.Add(GetERPKey(++position, predata.address));
            predata.bodyColsList.Add(GetERPValue(++position, predata.address));

            configData.BfdList.Add(predata);
            return configData;
        }

        private TransColumnPropertiesData GetERPSave(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Save",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Save",
                ToolTip = "Save",
            };
        }

        private TransColumnPropertiesData GetERPKey(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Keys",
                DataType = FDataTypes.TextBlk.ToString(),
                Position = position,
                Address = address,
                Caption = "Keys"
            };
        }

        /// <summary>
        /// Only Value is marked required; Keys has no IsRequired setting.
        /// </summary>
        private TransColumnPropertiesData GetERPValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Value",
                DataType = FDataTypes.TextBlk.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Value"
            };
        }
    }
}
