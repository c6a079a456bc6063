/*
 * Builds the screen layout for the EFRIS configuration screen by filling a caller-supplied
 * FTransFeaturesData with row heights, three header groups and their column definitions.
 * GetSystemDefinedColumns drives the work: for each group it creates an HFD with an address
 * string, then adds columns that carry the same address, and finally registers the HFD itself.
 * Each column comes from a small struct whose constructor fills a single
 * TransColumnPropertiesData. Column names are the EFRISCols enum member names, so the screen code
 * can match buttons and read or write values by those same strings. Positions restart at 1 inside
 * each group.
 */
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalveRel.Constants;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISConfigurationDesign
    {
        /// <summary>
        /// Holds the constructor argument cast to IFContextMenu, or null when that object does not
        /// implement the interface.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public EFRISConfigurationDesign(object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Each member's name becomes a ColumnName through ToString(). Renaming a member therefore
        /// changes the key used to match buttons and to read, store and reload field values.
        /// </summary>
        public enum EFRISCols
        {
            Save, BaseURL, AppId, Version, DataExchangeId, DeviceMAC, DeviceNo, TIN, BRN,
            TaxPayerId, Longitude, Latitude, Clear, Refresh
        }

        /// <summary>
        /// Mutates the passed-in configData and returns that same instance, so a caller may ignore
        /// the return value or assign it back. Calling it twice on one object adds every row, group
        /// and column a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "EFRIS";
            // Declares four layout rows with heights 10, 20, 30 and 40. The groups below refer to
            // the first three rows through RowDefinitions 0, 1 and 2.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });
            //Header
            HFD hfd = new HFD();
            hfd.GBRequired = false;
            // Places the button group in row 0 without a group box or popup.
            hfd.RowDefinitions = 0; hfd.RequiredPopup = false;
            // Enum ToString gives the member name, so the addresses are "Header", "H1" and "H2".
            // All three start with "H", which is the test the screen's ButtonProcess uses before
            // it dispatches a button.
            hfd.address = CalroVio.Enums.FTabs.Header.ToString();
            int hsorder = 0;
            // The prefix increment gives positions 1, 2 and 3 to Save, Clear and Refresh. Each
            // struct is built only to read its colData.
            configData.HeaderColsList.Add(new EFSave(hsorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new EFClear(hsorder += 1, hfd.address).colData);
            configData.HeaderColsList.Add(new EFRefresh(hsorder += 1, hfd.address).colData);
            // A column is tied to its group only by the matching address string. The HFD is added
            // after its columns, and nothing here depends on that order.
            configData.HfdList.Add(hfd);

            //Base URL
            HFD hfdD = new HFD();
            // The Base URL group sits in row 1 and holds only one field.
            hfdD.RowDefinitions = 1;
            hfdD.GBName = "Base URL";
            hfdD.RequiredPopup = false;
            hfdD.address = CalroVio.Enums.FTabs.H1.ToString();
            int dorder = 0;
            // `dorder = dorder + 1` evaluates to the new value, so the single field gets position
            // 1, the same result as `+=`.
            configData.HeaderColsList.Add(new EFBaseURL(dorder = dorder + 1, hfdD.address).colData);
            configData.HfdList.Add(hfdD);


            //EFRISAuthen
            HFD hfdF = new HFD();
            // The Global Info group sits in row 2 and holds ten text fields.
            hfdF.RowDefinitions = 2;
            hfdF.GBName = "Global Info";
            hfdF.RequiredPopup = false;
            hfdF.address = CalroVio.Enums.FTabs.H2.ToString();
            // Counts from 1 to 10 in the order the ten fields are added below, so moving a line
            // changes that field's position.
            int forder = 0;
            configData.HeaderColsList.Add(new EFAppId(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFVersion(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFDataExchangeId(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFDeviceMAC(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFDeviceNo(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFTIN(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFBRN(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFTaxPayerId(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFLongitude(forder += 1, hfdF.address).colData);
            configData.HeaderColsList.Add(new EFLatitude(forder += 1, hfdF.address).colData);
            configData.HfdList.Add(hfdF);
            return configData;
        }
        #region Table Columns
        /// <summary>
        /// Like every struct below, this exists only to build one TransColumnPropertiesData in its
        /// constructor, and callers read the colData field right away.
        /// </summary>
        public struct EFSave
        {
            public TransColumnPropertiesData colData;
            public EFSave(int position, string address)
            {
                // Defines a button type with a width of 150 and IsHidden set to true. Clear and
                // Refresh use the same pattern with a width of 125.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Save.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Button.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Save",
                    Width = 150,
                    IsHidden = true
                };
            }
        }
        /// <summary>
        /// This is the only text field with an explicit Width (435). Like the others it has a
        /// 125-wide label, and it is marked required.
        /// </summary>
        public struct EFBaseURL
        {
            public TransColumnPropertiesData colData;
            public EFBaseURL(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.BaseURL.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Base URL",
                    Width = 435,
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }

        public struct EFAppId
        {
            public TransColumnPropertiesData colData;
            /// <summary>
            /// This text field and the Global Info fields after it set only LabelWidth (125), so
            /// their input width comes from whatever default TransColumnPropertiesData has.
            /// </summary>
            public EFAppId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.AppId.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "App Id",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFVersion
        {
            public TransColumnPropertiesData colData;
            public EFVersion(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Version.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Version",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFDataExchangeId
        {
            public TransColumnPropertiesData colData;
            /// <summary>
            /// The caption's spacing differs from the enum name. Only ColumnName ties the field to
            /// saved data.
            /// </summary>
            public EFDataExchangeId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.DataExchangeId.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "DataExchange Id",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFDeviceMAC
        {
            public TransColumnPropertiesData colData;
            public EFDeviceMAC(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.DeviceMAC.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Device MAC",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFDeviceNo
        {
            public TransColumnPropertiesData colData;
            public EFDeviceNo(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.DeviceNo.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Device No",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFTIN
        {
            public TransColumnPropertiesData colData;
            /// <summary>
            /// The caption and the column name are the same here.
            /// </summary>
            public EFTIN(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.TIN.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "TIN",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        /// <summary>
        /// Unlike the other nine Global Info fields, this one does not set IsRequired and so keeps
        /// the type's default for it.
        /// </summary>
        public struct EFBRN
        {
            public TransColumnPropertiesData colData;
            public EFBRN(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.BRN.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "BRN",
                    LabelWidth = 125
                };
            }
        }
        public struct EFTaxPayerId
        {
            public TransColumnPropertiesData colData;
            public EFTaxPayerId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.TaxPayerId.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "TaxPayer Id",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        /// <summary>
        /// Longitude and Latitude are plain text fields. No numeric type or range check is declared
        /// for them.
        /// </summary>
        public struct EFLongitude
        {
            public TransColumnPropertiesData colData;
            public EFLongitude(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Longitude.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Longitude",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFLatitude
        {
            public TransColumnPropertiesData colData;
            public EFLatitude(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Latitude.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Text.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Latitude",
                    LabelWidth = 125,
                    IsRequired = true
                };
            }
        }
        public struct EFClear
        {
            public TransColumnPropertiesData colData;
            /// <summary>
            /// Clear shares the Header address with Save and Refresh. The screen code routes it by
            /// its ColumnName "Clear".
            /// </summary>
            public EFClear(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Clear.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Button.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Clear",
                    Width = 125,
                    IsHidden = true
                };
            }
        }
        public struct EFRefresh
        {
            public TransColumnPropertiesData colData;
            /// <summary>
            /// Refresh is the third hidden Header button, at position 3.
            /// </summary>
            public EFRefresh(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISCols.Refresh.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.Button.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Refresh",
                    Width = 125,
                    IsHidden = true
                };
            }
        }
        #endregion
    }
}
