/*
 * Builds the layout for the EFRIS system dictionary screen by filling a caller-supplied
 * FTransFeaturesData with row heights, an H-addressed set of header controls and three read-only
 * body grids. GetSystemDefinedColumns is the only entry point, and each private Get helper returns
 * one TransColumnPropertiesData. The column names chosen here are the keys the screen code matches
 * on later. In the header these are "Get", "GetServerDictionary" and "ShowDate". In each grid they
 * are "name", "value" and "description", which also match the table column names copied into the
 * rows.
 */
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISSystemDictionaryUpdateDesign
    {
        /// <summary>
        /// The as cast stores obj only when it is an IFContextMenu and leaves the field null
        /// otherwise, without throwing.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public EFRISSystemDictionaryUpdateDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Adds to and returns the same configData instance, so calling it twice on one object
        /// would add every layout entry a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });

            #region H Tab

            configData.DefaultVS = FTabs.TP.ToString();
            HFD hfd = new HFD(0);
            hfd.RowDefinitions = 0;
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            hfd.address = FTabs.H.ToString();
            // Pre-increment numbers the header controls from 1 in the order added: Get=1, Empty=2,
            // Get Server Dictionary=3, Empty=4, ShowDate=5.
            int j = 0;
            configData.HeaderColsList.Add(GetBtn(++j, hfd.address));
            // The Empty columns have a single-space caption and a fixed width of 150, and sit as
            // blank fillers between the buttons.
            configData.HeaderColsList.Add(GetEmpty(++j, hfd.address));
            configData.HeaderColsList.Add(GetEFRISBtn(++j, hfd.address));
            configData.HeaderColsList.Add(GetEmpty(++j, hfd.address));
            // ShowDate starts with the not-updated caption, and the screen overwrites it with the
            // latest import time when one is recorded.
            configData.HeaderColsList.Add(GetShowDate(++j, hfd.address));
            configData.HfdList.Add(hfd);

            #endregion

            #region Body-Grid

            // The three grids share one layout and differ only in TabName and address. The screen
            // finds each grid by its B1, B2 or B3 address, so those addresses must stay paired
            // with the country code, currency type and rate unit loaders.
            BFD bfd = new BFD(1);
            bfd.TabName = "Country Code Data";
            bfd.RowDefinitions = 1;
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            bfd.SetDonotShowFilterRow(1);
            bfd.RequiredDefaultRow = 0;
            // Positions come from the current list Count, giving name=0, value=1, description=2
            // within each grid, unlike the header, which starts at 1.
            bfd.bodyColsList.Add(GetName(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetValue(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetDescription(bfd.bodyColsList.Count(), bfd.address));

            BFD bfd1 = new BFD(1);
            bfd1.TabName = "Currency Type Data";
            bfd1.RowDefinitions = 1;
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.B2.ToString();
            bfd1.SetDonotShowFilterRow(1);
            bfd1.RequiredDefaultRow = 0;
            bfd1.bodyColsList.Add(GetName(bfd1.bodyColsList.Count(), bfd1.address));
            bfd1.bodyColsList.Add(GetValue(bfd1.bodyColsList.Count(), bfd1.address));
            bfd1.bodyColsList.Add(GetDescription(bfd1.bodyColsList.Count(), bfd1.address));

            BFD bfd2 = new BFD(1);
            bfd2.TabName = "Rate Unit Data";
            bfd2.RowDefinitions = 1;
            bfd2.RequiredFooter = 1;
            bfd2.address = FTabs.B3.ToString();
            bfd2.SetDonotShowFilterRow(1);
            bfd2.RequiredDefaultRow = 0;
            bfd2.bodyColsList.Add(GetName(bfd2.bodyColsList.Count(), bfd2.address));
            bfd2.bodyColsList.Add(GetValue(bfd2.bodyColsList.Count(), bfd2.address));
            bfd2.bodyColsList.Add(GetDescription(bfd2.bodyColsList.Count(), bfd2.address));

            configData.BfdList.Add(bfd);
            configData.BfdList.Add(bfd1);
            configData.BfdList.Add(bfd2);
            
            #endregion

            return configData;
        }

        /// <summary>
        /// ButtonProcess switches on the ColumnName GetServerDictionary to start the server
        /// download, so that name must not change independently of it.
        /// </summary>
        private TransColumnPropertiesData GetEFRISBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "GetServerDictionary",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 170,
                Caption = "Get Server Dictionary",
                ToolTip = "Get EFRIS Server Dictionary"
            };
        }

        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Empty",
                DataType = FDataTypes.String.ToString(),
                Caption = " ",
                Width = 150,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// The width of 580 gives room for the long status caption and for the replacement date
        /// text.
        /// </summary>
        private TransColumnPropertiesData GetShowDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ShowDate",
                DataType = FDataTypes.String.ToString(),
                Caption = "**** Server System Dictionary Not Updated, Please Update Server Dictionary. ****",
                Width = 580,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// No Width is set, so this button takes the default from TransColumnPropertiesData. Its
        /// ColumnName "Get" routes to loading the saved tables.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };
        }

        /// <summary>
        /// The three body columns are read-only ClearText, 300 wide. Their ColumnName values must
        /// equal the table column names, because rows are filled by copying each DataTable column
        /// into the key of the same name.
        /// </summary>
        private TransColumnPropertiesData GetDescription(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "description",
                DataType = FDataTypes.ClearText.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsReadOnly = true,
                Caption = "Description"
            };
        }

        private TransColumnPropertiesData GetName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "name",
                DataType = FDataTypes.ClearText.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsReadOnly = true,
                Caption = "Name"
            };
        }

        private TransColumnPropertiesData GetValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "value",
                DataType = FDataTypes.ClearText.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsReadOnly = true,
                Caption = "Value"
            };
        }
    }
}
