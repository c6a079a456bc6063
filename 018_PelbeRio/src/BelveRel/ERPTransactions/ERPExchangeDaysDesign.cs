using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Builds the screen layout for the exchange days setting: a header row holding the Save button
    /// and a second row holding the exchange days text box.
    /// </summary>
    public struct ERPExchangeDaysDesign
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// Description:  To Assign Object values to local variable
        /// </summary>
        /// <param name="obj"></param>
        public ERPExchangeDaysDesign(object obj)
        {
            // The cast yields null when the object does not implement IFContextMenu; the field is
            // stored only and is not read in this struct.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Description: GetExchangeDaysCols
        /// Dev Logic Name: GetExchangeDaysCols
        /// </summary>
        /// <returns></returns>
        public FTransFeaturesData GetExchangeDaysCols()
        {
            var configData = new FTransFeaturesData(0);
            // Two design rows; their heights split the screen, so changing one without the other
            // alters the proportions.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });
            configData.DefaultVS = "EXD";

            var headerData = new HFD(0);
            headerData.GBRequired = false;
            headerData.RequiredPopup = false;
            headerData.address = FTabs.H.ToString();
            headerData.RowDefinitions = 0;
            // Each column's position comes from the current list count, so Save takes position 0
            // and ExchangeDays position 1; reordering these Add calls swaps the positions.
            configData.HeaderColsList.Add(GetSave(configData.HeaderColsList.Count(), headerData.address));

            var predata = new HFD(0);
            predata.GBRequired = false;
            predata.RequiredPopup = false;
            predata.address = FTabs.H0.ToString();
            predata.RowDefinitions = 1;
            // ExchangeDays goes to the H0 address, which lives on row 1, apart from the header
            // holding the Save button.
            configData.HeaderColsList.Add(GetExDays(configData.HeaderColsList.Count(), predata.address));

            // The header definitions are added after their columns, keeping the same H then H0
            // order as the columns.
            configData.HfdList.Add(headerData);
            configData.HfdList.Add(predata);
            return configData;
        }

        private TransColumnPropertiesData GetSave(int position, string address)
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

        private TransColumnPropertiesData GetExDays(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ExchangeDays",
                DataType = FDataTypes.TextEx.ToString(),
                Position = position,
                Address = address,
                Caption = "ExChange Days",
            };
        }

    }
}
