/*
 * Builds a header-only layout for comparing the local clock with the EFRIS server time. It has two
 * buttons, two spacers, two hidden time fields and a message label, and no grid body. The names of
 * the fields the screen reads or writes come from the nested EFTimeCols enum, so
 * EFRISServerTimeCheckingUC finds them with the same ToString values. GetSystemDefinedColumns
 * fills the configuration it receives and returns that same object.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System.Windows.Forms;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISServerTimeCheckingDesign
    {
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;

        public EFRISServerTimeCheckingDesign(object obj)
        {
            // The as-cast gives null, instead of throwing, when the object passed in does not
            // implement IFContextMenu.
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Two rows with heights 10 and 75. Only row 0 receives columns, since hfd0 uses
            // RowDefinitions 0 and no body definition is added.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 75 });

            // Uses the FIDataTemplate.TP constant, where the excise duty design sets the text "TP"
            // directly.
            configData.DefaultVS = FIDataTemplate.TP;

            HFD hfd0 = new HFD(0);
            // The header address is FTabs.Master.ToString(), which is the enum name "Master".
            hfd0.RowDefinitions = 0; hfd0.GBRequired = false; hfd0.RequiredPopup = false; hfd0.address = FTabs.Master.ToString();

            // Positions are pre-incremented, so they run from 1 to 7: Get=1, spacer=2, EFTGet=3,
            // spacer=4, EFTCurrentTime=5, EFTClientTime=6, EFTMsgTime=7.
            int cnt = 0;
            configData.HeaderColsList.Add(GetBtn(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEFRISBtn(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEFCurrTime(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEFClientTime(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEFMessage(++cnt, hfd0.address));
            configData.HfdList.Add(hfd0);


            return configData;
        }

        /// <summary>
        /// Each member's ToString is used as a ColumnName. Renaming a member therefore renames the
        /// column and every lookup in the screen class at the same time. EFTMsgTime names the
        /// result label, and EFTClientTime and EFTCurrentTime name the two hidden time fields.
        /// </summary>
        public enum EFTimeCols
        {
            // ReSharper disable InconsistentNaming
            EFTGet,
            EFTMsgTime,
            EFTClientTime,
            EFTCurrentTime,
            // ReSharper restore InconsistentNaming        
        }


        /// <summary>
        /// The screen's ButtonProcess matches this EFTGet button to run the time check. No caption
        /// or width is set here.
        /// </summary>
        private TransColumnPropertiesData GetEFRISBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = EFTimeCols.EFTGet.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// A read-only-free ShortText with an empty caption and width 150, placed at positions 2
        /// and 4 between the buttons.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Empty",
                DataType = FDataTypes.ShortText.ToString(),
                Caption = string.Empty,               
                Width = 150,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// Named Get, but the time-check screen's ButtonProcess only reacts to EFTGet.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// A hidden, read-only holder for the local time, which the screen writes as dd/MM/yyyy
        /// HH:mm:ss.
        /// </summary>
        private TransColumnPropertiesData GetEFClientTime(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = EFTimeCols.EFTClientTime.ToString(),
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Width = 250,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Caption = "Client Time",
                Options = "HorzAlignment=Left"
            };
        }

        /// <summary>
        /// A hidden, read-only holder for the server's currentTime text, stored exactly as
        /// received.
        /// </summary>
        private TransColumnPropertiesData GetEFCurrTime(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = EFTimeCols.EFTCurrentTime.ToString(),
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Width = 250,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Caption = "Server Time",
                Options = "HorzAlignment=Left"
            };
        }

        /// <summary>
        /// A label with an empty caption and width 800. The screen sets its text and colour from
        /// the result of the time check.
        /// </summary>
        private TransColumnPropertiesData GetEFMessage(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = EFTimeCols.EFTMsgTime.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Width = 800,
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "",
                Options = "HorzAlignment=Left"
            };
        }
    }
}
