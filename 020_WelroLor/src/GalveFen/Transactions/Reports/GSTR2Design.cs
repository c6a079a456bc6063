/*
 * Builds the screen layout for a report: two row-design entries, a default view-type string and
 * four header columns that all share one header definition. GetSystemDefinedColumns changes the
 * configData passed in and returns that same instance. The private Get* helpers each build one
 * column descriptor from the position and address they are given.
 */
using GalveFen.Transactions.Reports;
using FI_TransDesigner.Rules;
using System;

namespace GalveFen.Transactions.Reports
{
    public class GSTR2Design
    {
        /// <summary>
        /// Holds the constructor argument only when it implements IFContextMenu; otherwise the
        /// field is null.
        /// </summary>
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The "as" cast never throws: an object of any other type leaves _icontextMenu null.
        /// </summary>
        public GSTR2Design(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData's existing lists rather than replacing them, so calling this twice
        /// on one instance duplicates every entry.
        /// </summary>
        public FI_TransDesigner.TransData.FTransFeaturesData GetSystemDefinedColumns(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {


            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 40
            });

            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 60,

            });

            
            configData.DefaultVS = CalroVio.Enums.FTransTypes.GSTR1.ToString();

            // A single header definition; every column below takes its address string, which ties
            // the columns to this header.
            var HeaderView = new FI_TransDesigner.TransData.HFD(0);
            HeaderView.RowDefinitions = 0;
            HeaderView.GBRequired = false;
            HeaderView.RequiredPopup = false;
            HeaderView.address = CalroVio.Enums.FTabs.Header.ToString();
            // Pre-increment gives positions 1 to 4 in call order: Month 1, Year 2, HSN Desc 3,
            // Generate 4. Reordering these calls reorders the columns.
            int headerviewcounter = 0;
            configData.HeaderColsList.Add(GetMonths(++headerviewcounter, HeaderView.address));
            configData.HeaderColsList.Add(GetYear(++headerviewcounter, HeaderView.address));
            configData.HeaderColsList.Add(GetHSNDesc(++headerviewcounter, HeaderView.address));
            configData.HeaderColsList.Add(GetGenerate(++headerviewcounter, HeaderView.address));
            // Added after its columns; all four already carry this header's address.
            configData.HfdList.Add(HeaderView);

            return configData;
        }

        /// <summary>
        /// A button column, 120 wide, whose ColumnName is what a button handler switches on.
        /// </summary>
        private CalveRel.Constants.TransColumnPropertiesData GetGenerate(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = "Generate",
                DataType = CalroVio.Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Generate"
            };
        }

        /// <summary>
        /// A months picker, 180 wide, filled from the DF_STMonths master group.
        /// </summary>
        private CalveRel.Constants.TransColumnPropertiesData GetMonths(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = "Month",
                DataType = CalroVio.Enums.FDataTypes.Months.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeGroups.DF_STMonths)
                },
                Position = position,
                Address = address,
                Width = 180,
                Caption = "Month"
            };
        }
        /// <summary>
        /// No Width is set here, unlike Month and Generate, so the descriptor's default width
        /// applies.
        /// </summary>
        private CalveRel.Constants.TransColumnPropertiesData GetYear(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = "Year",
                DataType = CalroVio.Enums.FDataTypes.DFinYears.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType()
                {
                    Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.STYears)
                },
                Position = position,
                Address = address,
                Caption = "Year"
            };
        }
        /// <summary>
        /// A Boolean column with its own tooltip text and no master group.
        /// </summary>
        private CalveRel.Constants.TransColumnPropertiesData GetHSNDesc(int position, string address)
        {
            return new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = "HSNDesc",
                DataType = CalroVio.Enums.FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN Desc",
                ToolTip = "HSN On Description"

            };
        }
    }
}
