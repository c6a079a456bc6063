/*
 * Builds the column and layout descriptions for a master-configuration screen and opens that
 * screen. Each small struct wraps one FMstColumnPropertiesData whose column name, caption, data
 * type and flags are fixed; callers supply only the position and the section address.
 * FIMstConfigDesign.GetSystemDefinedColumns fills a FMstFeaturesData with row heights per tab, a
 * shared header section and three grid sections (header, body, tab configuration), numbering each
 * section's columns from 1 in the order they are added. GetGroupValueCols and GetDefaultValueCols
 * each append one extra header column. FIMstConfigHelper creates FIMstConfigurationUC, pre-fills
 * its header values from the login session, adjusts two header controls, and only then loads the
 * passed configuration data.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace ZenviRex.MasterConfiguration
{
    /// <summary>
    /// Table-name combo column for a configuration grid. It starts hidden, and
    /// GetSystemDefinedColumns clears IsHidden only when the session system code matches one of a
    /// fixed set of values.
    /// </summary>
    public struct HConfigTableName
    {
        public FMstColumnPropertiesData colData;
        public HConfigTableName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.TableName.ToString(),
                Caption = "Table Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 120,
            };
        }
    }

    /// <summary>
    /// Table-column-name combo column. It is set up like HConfigTableName, hidden by default and
    /// shown under the same system-code condition.
    /// </summary>
    public struct HConfigTableColName
    {
        public FMstColumnPropertiesData colData;
        public HConfigTableColName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.TableColumnName.ToString(),
                Caption = "Table Column Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                IsHidden = true,
                Address = address,
                Width = 120
            };
        }
    }

    /// <summary>
    /// Column-name cell of the body grid. It is read-only, so rows can be edited but the column
    /// they describe cannot be changed, and it is 150 wide.
    /// </summary>
    public struct BConfigColumnName
    {
        public FMstColumnPropertiesData colData;
        public BConfigColumnName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.ColumnName.ToString(),
                Caption = "Column Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only tab-name combo column for the body grid. No width is given, so it keeps whatever
    /// default FMstColumnPropertiesData has.
    /// </summary>
    public struct BConfigTabName
    {
        public FMstColumnPropertiesData colData;
        public BConfigTabName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.TabName.ToString(),
                Caption = "Tab Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as BConfigTabName, used as the first column of the tab-configuration grid.
    /// </summary>
    public struct TConfigTabName
    {
        public FMstColumnPropertiesData colData;
        public TConfigTabName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.TabName.ToString(),
                Caption = "Tab Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Position column. It uses the CurrencyDGrid data type, as Height and Width do, instead of a
    /// combo box.
    /// </summary>
    public struct BConfigPosition
    {
        public FMstColumnPropertiesData colData;
        public BConfigPosition(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.Position.ToString(),
                Caption = "Postiton",
                DataType = FDataTypes.CurrencyDGrid.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct BConfigCaption
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigCaption(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.Caption.ToString(),
                Caption = "Caption",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    public struct BConfigGroupValue
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigGroupValue(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.GroupValue.ToString(),
                Caption = "Group Value",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct BConfigHeight
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigHeight(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.Height.ToString(),
                Caption = "Height",
                DataType = FDataTypes.CurrencyDGrid.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Declared internal, unlike the other column structs, so it can be used only inside this
    /// assembly.
    /// </summary>
    internal struct BConfigWidth
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigWidth(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.Width.ToString(),
                Caption = "Width",
                DataType = FDataTypes.CurrencyDGrid.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Check-box column bound to the IsHidden property name, used in the body grid.
    /// </summary>
    public struct BConfigHide
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigHide(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.IsHidden.ToString(),
                Caption = "Hide",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct BConfigReadonly
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigReadonly(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.IsReadOnly.ToString(),
                Caption = "Readonly",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct BConfigRequried
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BConfigRequried(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.IsRequired.ToString(),
                Caption = "Requried",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct TConfigGBName
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public TConfigGBName(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.GBName.ToString(),
                Caption = "GB Name",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    public struct TConfigCaption
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public TConfigCaption(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.Caption.ToString(),
                Caption = "Caption",
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Check-box column bound to IsHidden for the tab-configuration grid; its settings match
    /// BConfigHide.
    /// </summary>
    public struct TConfigHide
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public TConfigHide(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.IsHidden.ToString(),
                Caption = "Hide",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Default-value column whose name and data type depend on the arguments rather than being
    /// fixed.
    /// </summary>
    public struct FDefaultValueCombo
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        /// <summary>
        /// mstTypeId is widened with Convert.ToInt64 to fill the MstType Id. groupValueIdsStr is
        /// stored unchanged in GroupValue.
        /// </summary>
        public FDefaultValueCombo(int position, string address, int mstTypeId, string colName, string groupValueIdsStr, string datatype)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                MstTypeGroup = new CalveRel.Constants.MstType { Id = Convert.ToInt64(mstTypeId) },
                Caption = "Default Value",
                Position = position,
                Address = address,
                GroupValue = groupValueIdsStr
            };
            // The column name is chosen from colName by an exact, case-sensitive match.
            // "LocationId" gives FCols.DefaultLoc, "BinId" gives FCols.DefaultBin, and anything
            // else, including null, gives FConfigCols.DefaultValue.
            switch (colName)
            {
                case "LocationId":
                    colData.ColumnName = FCols.DefaultLoc.ToString();
                    break;
                case "BinId":
                    colData.ColumnName = FCols.DefaultBin.ToString();
                    break;
                default:
                    colData.ColumnName = FConfigCols.DefaultValue.ToString();
                    break;
            }
            // The datatype argument is checked first. A value of "ComboGroup" is copied literally
            // even when mstTypeId is one of the four types tested next, so State with "ComboGroup"
            // yields "ComboGroup".
            if (datatype == "ComboGroup")
            {
                colData.DataType = "ComboGroup";
            }
            else if (mstTypeId.Equals(Convert.ToInt32(MstTypeId.PaymentModes)) || mstTypeId.Equals(Convert.ToInt32(MstTypeId.State)) || mstTypeId.Equals(Convert.ToInt32(MstTypeId.City)) || mstTypeId.Equals(Convert.ToInt32(MstTypeId.Office)))
            {
                // Reached only for the payment-mode, state, city and office master types. Each
                // enum member is converted to int before it is compared with mstTypeId.
                colData.DataType = FDataTypes.DropDownByGroupingFromDB.ToString();
            }
            else
            {
                // Every other master type, with any datatype other than "ComboGroup", ends up
                // here.
                colData.DataType = FDataTypes.DropDownValue.ToString();
            }
        }
    }

    /// <summary>
    /// Multi-select group-value column using the ComboCheckBox data type and the FConfigCols column
    /// name instead of the FIMstConfigEnums one.
    /// </summary>
    public struct FGroupValueComboCheckBox
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public FGroupValueComboCheckBox(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FConfigCols.GroupValue.ToString(),
                DataType = FDataTypes.ComboCheckBox.ToString(),
                Caption = "Group Value",
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Check-box column for the duplicate-validation flag, 150 wide; it is added only to the body
    /// grid.
    /// </summary>
    public struct BDuplicateValidation
    {
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;
        public BDuplicateValidation(int position, string address)
        {
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = FIMstConfigEnums.DuplicateValidation.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Duplicate Validation",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Supplies the fixed design and the optional extra header columns for the configuration
    /// screen. Each method adds to the FMstFeaturesData passed in and returns that same instance.
    /// </summary>
    public struct FIMstConfigDesign
    {
        private ZenviRex.Controls.IFContextMenu _icontextMenu;
        /// <summary>
        /// The `as` cast stores null, without throwing, when obj does not implement IFContextMenu.
        /// </summary>
        public FIMstConfigDesign(object obj)
        {
            _icontextMenu = obj as ZenviRex.Controls.IFContextMenu;
        }
        /// <summary>
        /// design will correspond to system defined columns
        /// </summary>
        public MastersData.FMstFeaturesData GetSystemDefinedColumns(ZenviRex.MastersData.FMstFeaturesData configData)
        {
            // These two top-level rows split the height 15/85, which sums to 100. The following
            // entries give row 0 of tabs 0, 1 and 2 the full height 100, and those tab numbers
            // match the Tab values set on HBFD, BBFD and TBFD below. DesignList, HeaderColsList,
            // HfdList and BfdList must already be non-null, or Add throws a
            // NullReferenceException.
            configData.DesignList.Add(new ZenviRex.MastersData.MstConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new ZenviRex.MastersData.MstConfigDesignData { Row = 1, RowHeight = 85 });
            configData.DesignList.Add(new ZenviRex.MastersData.MstConfigDesignData { Tab = 0, Row = 0, RowHeight = 100 });
            configData.DesignList.Add(new ZenviRex.MastersData.MstConfigDesignData { Tab = 1, Row = 0, RowHeight = 100 });
            configData.DesignList.Add(new ZenviRex.MastersData.MstConfigDesignData { Tab = 2, Row = 0, RowHeight = 100 });

            // share tab
            #region Share
            ZenviRex.MastersData.MstHFD HFD = new ZenviRex.MastersData.MstHFD(0);
            // The shared section has no column definitions, is addressed by the Share tab name, is
            // shown on a tab labelled "General", and has a margin of 5 on every side.
            HFD.ColumnDefinitions = 0;
            HFD.address = FTabs.Share.ToString();
            HFD.TabItemName = "General";
            HFD.SPMargin = new System.Windows.Thickness(5);

            // Each (hsys = hsys + 1) increments before the value is used, so positions run 1 to 8
            // in the order of the calls, from ConfigModule through ConfigBrowse. Reordering the
            // calls reorders the header controls.
            int hsys = 0;
            // Header columns go into configData.HeaderColsList and not into HFD. They are tied to
            // the section only by the shared address string.
            configData.HeaderColsList.Add(new ConfigModule((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigMaster((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigUserRole((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigGet((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigRestoreDefault((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigSave((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigImport((hsys = hsys + 1), HFD.address).colData);
            configData.HeaderColsList.Add(new ConfigBrowse((hsys = hsys + 1), HFD.address).colData);
            // HFD is added after its columns. The columns refer to it only by address, so the
            // order of the two lists does not link them.
            configData.HfdList.Add(HFD);
            #endregion
            // header tab
            #region Header
            ZenviRex.MastersData.MstBFD HBFD = new ZenviRex.MastersData.MstBFD(0);
            HBFD.address = FTabs.Header.ToString();
            HBFD.SetShowFilterRow(1);
            HBFD.RequiredFooter = 0;

            int hcount = 0;

            // Tab 0 matches the DesignList entry for Tab = 0, which gives this grid the full row
            // height of 100.
            HBFD.Tab = 0;
            HBFD.TabName = "Header Configuration";
            // hcount numbers the header-grid columns the same way hsys does: column name is 1, tab
            // name is 2, and so on up to show-in-report at 12.
            HBFD.bodyColsList.Add(new HConfigColumnName((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigTabName((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigPosition((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigCaption((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigGroupValue((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigDefaultValue((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigHide((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigRequried((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigReadonly((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigWidth((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigHeight((hcount = hcount + 1), HBFD.address).colData);
            HBFD.bodyColsList.Add(new HConfigShowInReport((hcount = hcount + 1), HBFD.address).colData);
            // The two table columns are built into locals, not added inline, so their IsHidden
            // flag can be changed before they enter the list. They take positions 13 and 14.
            FMstColumnPropertiesData TC_HTableName = new HConfigTableName((hcount = hcount + 1), HBFD.address).colData;
            FMstColumnPropertiesData TC_HTableColName = new HConfigTableColName((hcount = hcount + 1), HBFD.address).colData;
            // The comparison is an exact string match against three fixed system codes. For any
            // other code, including an empty one, both columns stay hidden but are still added.
            if (LoginUserSessionForDataLib._SysCode == "0000BEFBF044" || LoginUserSessionForDataLib._SysCode == "0000BEFB598E" || LoginUserSessionForDataLib._SysCode == "LMQBBEFB8C0A")
            {
                TC_HTableName.IsHidden = false;
                TC_HTableColName.IsHidden = false;
            }
            HBFD.bodyColsList.Add(TC_HTableName);
            HBFD.bodyColsList.Add(TC_HTableColName);

            // The header grid becomes the first entry in BfdList; the body and tab grids follow in
            // that order.
            configData.BfdList.Add(HBFD);
            #endregion
            // body tab
            #region Body
            ZenviRex.MastersData.MstBFD BBFD = new ZenviRex.MastersData.MstBFD(0);
            BBFD.address = FTabs.Body.ToString();
            BBFD.SetShowFilterRow(1);
            BBFD.RequiredFooter = 0;

            // bcount starts again at 0 for the body grid, so its first column gets position 1. Tab
            // = 1 matches the second per-tab DesignList entry.
            int bcount = 0;
            BBFD.Tab = 1;
            BBFD.TabName = "Body Configuration";
            // Body positions run 1 to 11 in call order, ending with duplicate validation.
            BBFD.bodyColsList.Add(new BConfigColumnName((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigTabName((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigPosition((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigCaption((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigGroupValue((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigHeight((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigWidth((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigHide((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigReadonly((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BConfigRequried((bcount = bcount + 1), BBFD.address).colData);
            BBFD.bodyColsList.Add(new BDuplicateValidation((bcount = bcount + 1), BBFD.address).colData);
            FMstColumnPropertiesData TC_BTableName = new HConfigTableName((hcount = hcount + 1), HBFD.address).colData;
            FMstColumnPropertiesData TC_BTableColName = new HConfigTableColName((hcount = hcount + 1), HBFD.address).colData;
            // Uses the same three-code check as the header grid, so the table columns in both
            // grids are shown or hidden together.
            if (LoginUserSessionForDataLib._SysCode == "0000BEFBF044" || LoginUserSessionForDataLib._SysCode == "0000BEFB598E" || LoginUserSessionForDataLib._SysCode == "LMQBBEFB8C0A")
            {
                TC_BTableName.IsHidden = false;
                TC_BTableColName.IsHidden = false;
            }
            // These two columns are added to the body grid after the eleven numbered ones, whether
            // or not they are visible.
            BBFD.bodyColsList.Add(TC_BTableName);
            BBFD.bodyColsList.Add(TC_BTableColName);
            configData.BfdList.Add(BBFD);
            #endregion
            // tab tab
            #region Tab
            ZenviRex.MastersData.MstBFD TBFD = new ZenviRex.MastersData.MstBFD(0);
            TBFD.address = FTabs.Tab.ToString();
            TBFD.SetShowFilterRow(1);
            TBFD.RequiredFooter = 0;

            // tcount restarts for the tab grid. Tab = 2 matches the third per-tab DesignList
            // entry, and its four columns get positions 1 to 4.
            int tcount = 0;
            TBFD.Tab = 2;
            TBFD.TabName = "Tab Configuration";
            TBFD.bodyColsList.Add(new TConfigTabName((tcount = tcount + 1), TBFD.address).colData);
            TBFD.bodyColsList.Add(new TConfigGBName((tcount = tcount + 1), TBFD.address).colData);
            TBFD.bodyColsList.Add(new TConfigCaption((tcount = tcount + 1), TBFD.address).colData);
            TBFD.bodyColsList.Add(new TConfigHide((tcount = tcount + 1), TBFD.address).colData);

            configData.BfdList.Add(TBFD);
            #endregion

            // The argument object is returned after changes to its lists. Calling this twice on
            // one instance adds every design row, section and column a second time.
            return configData;
        }
        /// <summary>
        /// Adds the multi-select group-value column together with a Share-addressed section that
        /// has validation turned off. Its position is the current number of header columns, so with
        /// three columns already listed the new one gets position 3. Each call adds another section
        /// entry.
        /// </summary>
        public MastersData.FMstFeaturesData GetGroupValueCols(MastersData.FMstFeaturesData configData, string datatype)
        {
            ZenviRex.MastersData.MstHFD HFD = new ZenviRex.MastersData.MstHFD(0);
            HFD.address = FTabs.Share.ToString();
            HFD.RequiredValidation = false;
            configData.HeaderColsList.Add(new FGroupValueComboCheckBox(configData.HeaderColsList.Count(), HFD.address).colData);
            configData.HfdList.Add(HFD);
            return configData;
        }
        /// <summary>
        /// Adds a default-value column only when mstTypeId is positive. For zero or a negative id
        /// only the section entry is added. As in GetGroupValueCols, the position comes from the
        /// current header-column count.
        /// </summary>
        public MastersData.FMstFeaturesData GetDefaultValueCols(MastersData.FMstFeaturesData configData, int mstTypeId, string colName, string groupValueIdsStr, string datatype)
        {
            ZenviRex.MastersData.MstHFD HFD = new ZenviRex.MastersData.MstHFD(0);
            HFD.address = FTabs.Share.ToString();
            HFD.RequiredValidation = false;
            if (mstTypeId > 0)
            {
                configData.HeaderColsList.Add(new FDefaultValueCombo(configData.HeaderColsList.Count(), HFD.address, mstTypeId, colName, groupValueIdsStr, datatype).colData);
            }
            configData.HfdList.Add(HFD);
            return configData;
        }
    }

    /// <summary>
    /// Opens the configuration control for a menu item and prepares its header before the
    /// configuration values are loaded.
    /// </summary>
    public class FIMstConfigHelper
    {
        /// <summary>
        /// masterTypeId is passed on as the menu-item id for the lookup in
        /// DevExpTransConfigProcess. An exception from any step there is caught here and not passed
        /// on, so the caller gets no error.
        /// </summary>
        public void ConfigurationProcess(FI_SessionLib.Constants.LandevelMenuItemData fmData, int masterTypeId, ZenviRex.MastersData.FMstFeaturesData configData, IMstConfig iconfig)
        {
            try
            {
                DevExpTransConfigProcess(masterTypeId, fmData.BaseMenuItemId, fmData.MenuItemName, fmData.Module, configData, iconfig);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The order matters. The control is created first, its header values and controls are
        /// adjusted next, and GettingConfigurationValuesOfSelectedTransactionNew runs last, after
        /// these changes.
        /// </summary>
        public void DevExpTransConfigProcess(int menuItemId, int baseMenuItemId, string menuItemName, string module, ZenviRex.MastersData.FMstFeaturesData configData, IMstConfig iconfig)
        {
            // Later steps read mstconfig._configData and mstconfig.userrolesList, so they depend
            // on what this constructor sets up from iconfig.
            FIMstConfigurationUC mstconfig = new FIMstConfigurationUC(iconfig);

            // Keeps the session menu items whose MenuItemTypeId is 1 and whose MenuItemId equals
            // menuItemId. Only the first match, fdm[0], is used.
            List<FI_SessionLib.Constants.LandevelMenuItemData> fdm = FI_SessionLib.Constants.LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId.Equals(1)).ToList().Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
            if (fdm != null && fdm.Count > 0)
            {
                // When a session entry matches, Master gets that entry's id and name and Module
                // gets the entry's Module value as it is.
                mstconfig._configData._headerData.AssignKeyValue(FIMstConfigEnums.Master.ToString(), new CalveRel.Constants.CommonMstData { Id = fdm[0].MenuItemId, Name = fdm[0].MenuItemName });
                mstconfig._configData._headerData.AssignKeyValue(FIMstConfigEnums.Module.ToString(), fdm[0].Module);
            }
            else
            {
                // With no match, Master is built from the arguments, and Module is wrapped in a
                // CommonMstData that carries only the name string.
                mstconfig._configData._headerData.AssignKeyValue(FIMstConfigEnums.Master.ToString(), new CalveRel.Constants.CommonMstData { Id = menuItemId, Name = menuItemName });
                mstconfig._configData._headerData.AssignKeyValue(FIMstConfigEnums.Module.ToString(), new CalveRel.Constants.CommonMstData { Name = module });
            }

            // The user role is found by comparing ids with the session's config role id. If
            // nothing matches, the UserRole header value is left unset.
            List<CalveRel.Constants.CommonMstData> tempusr = mstconfig.userrolesList.Where(x => x.Id.Equals(FI_SessionLib.Constants.LoginUserSession._userConfigRoleId)).ToList();
            if (tempusr != null && tempusr.Count > 0)
            {
                mstconfig._configData._headerData.AssignKeyValue(FIMstConfigEnums.UserRole.ToString(), tempusr[0]);
            }

            // For any role id other than 1 or 2, the UserRole combo box is disabled, so the preset
            // role cannot be changed. Nothing happens if that column has no element yet or its
            // element is not a ComboBox.
            if (FI_SessionLib.Constants.LoginUserSession._userConfigRoleId != 1 && FI_SessionLib.Constants.LoginUserSession._userConfigRoleId != 2)
            {
                List<FMstColumnPropertiesData> temp = mstconfig._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FIMstConfigEnums.UserRole.ToString())).ToList();
                if (temp != null && temp.Count > 0 && temp[0].Element != null && temp[0].Element is ComboBox)
                {
                    (temp[0].Element as ComboBox).IsEnabled = false;
                }
            }

            // A positive baseMenuItemId collapses the Get button. Collapsed removes it from the
            // layout entirely instead of leaving an empty space. If the column or its Button
            // element is missing, nothing changes.
            if (baseMenuItemId > 0)
            {
                List<FMstColumnPropertiesData> temp = mstconfig._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.Get.ToString())).ToList();
                if (temp != null && temp.Count > 0 && temp[0].Element != null && temp[0].Element is Button)
                {
                    (temp[0].Element as Button).Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            // Runs after the header values above are set, so the load uses the chosen master,
            // module and role.
            mstconfig.GettingConfigurationValuesOfSelectedTransactionNew(configData);
        }
    }
}
