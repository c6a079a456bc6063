/*
 * Lays out a time-comparison screen as data for the transaction designer, with columns captioned
 * "Server Time" and "Client Time", a message about their difference and a fixed note.
 * GetSystemDefinedColumns fills the passed FTransFeaturesData with row heights and four header
 * groups (H, H1, H2, H3), then returns that same object. Each nested struct builds one
 * TransColumnPropertiesData in its constructor and exposes it as colData. The method copies each
 * colData into HeaderColsList under its group's address. The EFTimeCols enum supplies the column
 * names through ToString.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_URALib.Helpers;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using ToolTip = System.Windows.Controls.ToolTip;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISServerTimeCheckingDesign
    {
        /// <summary>
        /// Set by an as-cast in the constructor, so it holds null rather than throwing when the
        /// passed object does not implement IFContextMenu.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        public EFRISServerTimeCheckingDesign(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }
        /// <summary>
        /// Changes configData in place and returns it, so the caller can use either reference. The
        /// five DesignList entries give rows 0 to 4 heights of 20, 30, 10, 10 and 30. Each group's
        /// RowDefinitions value (0 to 3) matches one of those Row numbers.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = " ";
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 30 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 3, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 4, RowHeight = 30 });
            HFD Reason = new HFD(0);
            Reason.GBRequired = false;
            Reason.RowDefinitions = 0;
            Reason.RequiredPopup = false;
            Reason.address = FTabs.H.ToString();
            // index is reset to 0 before each group, so positions count from 1 within a group;
            // here the Get button takes position 1.
            int index = 0;
            configData.HeaderColsList.Add(new EFTGet(++index, Reason.address).colData);
            configData.HfdList.Add(Reason);
            // Group H1 holds two read-only string columns. EFTCurrentTime is added first, so the
            // column captioned "Server Time" takes position 1 and the one captioned "Client Time"
            // takes position 2.
            HFD PriviewHfd = new HFD(0);
            PriviewHfd.RowDefinitions = 1;
            PriviewHfd.GBName = " ";
            PriviewHfd.RequiredPopup = false;
            PriviewHfd.address = FTabs.H1.ToString();
            index = 0;
            configData.HeaderColsList.Add(new EFTCurrentTime(++index, PriviewHfd.address).colData);
            configData.HeaderColsList.Add(new EFTServerTime(++index, PriviewHfd.address).colData);
            configData.HfdList.Add(PriviewHfd);
            // Group H2 is the only group here that sets GBRequired to true, with the title
            // "Difference Time". Its single message column takes position 1.
            HFD C = new HFD(0);
            C.RowDefinitions = 2;
            C.GBName = "Difference Time";
            C.GBRequired = true;
            C.address = FTabs.H2.ToString();
            index = 0;
            configData.HeaderColsList.Add(new EFTMsgForDifferenceTime(++index, C.address).colData);
            configData.HfdList.Add(C);
            // Group H3 puts a narrow "Note :" column at position 1 and the wide fixed-text note at
            // position 2.
            HFD D = new HFD(0);
            D.RowDefinitions = 3;
            D.GBRequired = false;
            D.RequiredPopup = false;
            D.address = FTabs.H3.ToString();
            index = 0;
            configData.HeaderColsList.Add(new EFTNote(++index, D.address).colData);
            configData.HeaderColsList.Add(new EFTNoteMsg(++index, D.address).colData);
            configData.HfdList.Add(D);
            return configData;
        }
        /// <summary>
        /// ToString turns these member names into ColumnName strings, so renaming a member changes
        /// the name its column is registered under.
        /// </summary>
        public enum EFTimeCols
        {
            EFTGet,
            EFTClientTime,
            EFTCurrentTime,
            EFTDifferenceTime,
            EFTMinutes,
            EFTMsgTime,
            EFTNoteMsg,
            EFTMsgForLessTime
        }
        /// <summary>
        /// Builds the Get column, the only column in this layout with the btn data type, 150 wide.
        /// </summary>
        public struct EFTGet
        {
            public TransColumnPropertiesData colData;

            public EFTGet(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTGet.ToString(),
                    DataType = FDataTypes.btn.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Get",
                    Width = 150,
                };
            }
        }
        /// <summary>
        /// The struct name aside, the column it builds is named EFTClientTime and captioned "Client
        /// Time"; it is read-only with a 100-wide label.
        /// </summary>
        public struct EFTServerTime
        {
            public TransColumnPropertiesData colData;

            public EFTServerTime(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTClientTime.ToString(),
                    DataType = FDataTypes.TransString.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Client Time",
                    LabelWidth = 100,
                    Width = 200,
                    IsReadOnly = true
                };
            }
        }
        /// <summary>
        /// Builds the read-only column named EFTCurrentTime and captioned "Server Time".
        /// </summary>
        public struct EFTCurrentTime
        {
            public TransColumnPropertiesData colData;

            public EFTCurrentTime(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTCurrentTime.ToString(),
                    DataType = FDataTypes.TransString.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Server Time",
                    LabelWidth = 100,
                    Width = 200,
                    IsReadOnly = true
                };
            }
        }
        /// <summary>
        /// Builds a bold TransDateTime column named EFTDifferenceTime, the same column name that
        /// EFTNote registers under.
        /// </summary>
        public struct EFTDifferenceTime
        {
            public TransColumnPropertiesData colData;

            public EFTDifferenceTime(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTDifferenceTime.ToString(),
                    DataType = FDataTypes.TransDateTime.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Difference Time :",
                    Width = 110,
                    LabelWidth = 80,
                    FontWeight = "Bold"
                };
            }
        }
        /// <summary>
        /// Builds the message column named EFTMsgTime, with a two-space caption, 14-point bold text
        /// and width 500.
        /// </summary>
        public struct EFTMsgForDifferenceTime
        {
            public TransColumnPropertiesData colData;

            public EFTMsgForDifferenceTime(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTMsgTime.ToString(),
                    DataType = FDataTypes.TransDateTime.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "  ",
                    Width = 500,
                    FontSize = 14,
                    FontWeight = "Bold"
                };
            }
        }
        /// <summary>
        /// Registers under the EFTDifferenceTime column name, with caption "Note :" and width 40.
        /// </summary>
        public struct EFTNote
        {
            public TransColumnPropertiesData colData;
            public EFTNote(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTDifferenceTime.ToString(),
                    DataType = FDataTypes.TransDateTime.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Note :",
                    Width = 40
                };
            }
        }
        /// <summary>
        /// The whole note text is the Caption, shown bold at font size 16 across a width of 700.
        /// </summary>
        public struct EFTNoteMsg
        {
            public TransColumnPropertiesData colData;

            public EFTNoteMsg(int position, string address)
            {
                colData = new TransColumnPropertiesData()
                {
                    ColumnName = EFTimeCols.EFTNoteMsg.ToString(),
                    DataType = FDataTypes.TransDateTime.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "EFRIS allows maximum of +- 10 minutes time difference between the client and the server.",
                    FontSize = 16,
                    FontWeight = "Bold",
                    Width = 700
                };
            }
        }
    }
}
