/*
 * Builds the column layout for a "Deposit Renewal History" body tab. GetSystemDefinedColumns
 * creates one body tab and fills it with two read-only master columns. RrDepositNo and
 * PreRenewalDepositNo each wrap the column settings for one of those columns. The tab is appended
 * to the BfdList of the passed configuration, which is then returned.
 */
using CalroVio;
using CalroVio.Enums;
using PririTix.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using System.Windows;

namespace PririTix.Transactions.Designs
{
    public struct Soc_DepositRenewalDesignWindowUC
    {
        /// <summary>
        /// Set by an "as" cast, so it is null when the constructor argument does not implement
        /// IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public Soc_DepositRenewalDesignWindowUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        #region System Defined
        /// <summary>
        /// Appends one tab to configData.BfdList and returns configData. The shared counter i gives
        /// the columns positions 1 and 2, so any column added later in the same pattern continues
        /// the sequence.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            #region Common
            #region Body
            BFD bfdBody = new BFD(1);
            bfdBody.TabName = "Deposit Renewal History";
            bfdBody.address = FTabs.Body.ToString();
            int i = 0;
            bfdBody.bodyColsList.Add(new RrDepositNo(++i, bfdBody.address).colData);
            bfdBody.bodyColsList.Add(new PreRenewalDepositNo(++i, bfdBody.address).colData);
            
            
            configData.BfdList.Add(bfdBody);
            #endregion
            #endregion
            return configData;
        }
        #endregion
    }
    public struct RrDepositNo
    {
        public TransColumnPropertiesData colData;

        public RrDepositNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RenewalDepositNo.ToString(),
                DataType = FDataTypes.MASTER.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }

    public struct PreRenewalDepositNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same settings as RrDepositNo except the column name, the caption and a fixed width of
        /// 175 for the longer caption.
        /// </summary>
        public PreRenewalDepositNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.PreRenewalDepositNo.ToString(),
                DataType = FDataTypes.MASTER.ToString(),
                Caption = "Previous Renewal Deposit No",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 175
            };
        }
    }
}
