/*
 * Builds the screen layout for an exchange-fluctuation book entry by filling a passed-in
 * FTransFeaturesData and returning that same object. GetSystemDefinedColumns adds the grid sizing,
 * a base header group and a main header group whose columns all go into one shared HeaderColsList,
 * and then one body grid with two context-menu entries and nine amount and balance columns. Every
 * column is created with an index and the address of the group it belongs to. Functionality
 * returns an empty list, so this screen defines no screen-level ledger or pending rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using DImage = System.Drawing.Image;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds the context menu target handed to the body menu items and the helper that decides on
    /// and supplies the optional exchange-rate header columns.
    /// </summary>
    public struct FinERPBookExFluctuationDesign
    {
        private IFContextMenu _icontextMenu;
        private ZRAHelper _zraHelp;

        public FinERPBookExFluctuationDesign(object obj)
        {
            // The as cast leaves the field null when obj does not implement IFContextMenu, and
            // that null then goes unchanged into both body menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "EXF";

            #region Tabular Design

            // Two grid rows (heights 35 and 65) and two grid columns (widths 70 and 30); the
            // header and body groups below each set ColSpan 2 to stretch across both columns.
            configData.DesignList.Add(new TransConfigDesignData
            { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData
            { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData
            { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData
            { Col = 1, ColWidth = 30 });

            #endregion
            #region HFD

            #region Header1

            //Base
            var baseHfd = new HFD(0);
            baseHfd.address = FTabs.H0.ToString();

            // Base header indices come from the running length of HeaderColsList, so FIInclusive
            // gets 0 and the attachment column gets 1, but only when DocumentStatus is true.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(),
                baseHfd.address).colData);
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(),
                    baseHfd.address).colData);

            #endregion
            #region Header2

            //Header
            var headerHfd = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                ColSpan = 2,
                address = FTabs.Header.ToString()
            };

            // Date and branch take their index from a local counter rather than from the list
            // length: FIDate gets 1, FIBranch gets 2, and the exchange-rate helper receives num as
            // 2.
            int num = 0;
            configData.HeaderColsList.Add(new FIDate(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++num, headerHfd.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(headerHfd.address, num));

            // The counter restarts at the list length and is pre-incremented. With the attachment
            // column present and no exchange-rate columns the count is 4, so FinBookExAccount gets
            // 5 and FinAdd gets 11.
            num = configData.HeaderColsList.Count;
            configData.HeaderColsList.Add(new FinBookExAccount(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FInShowZeroBalAcc(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FInBtnFill(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FinBookExContraAccount(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++num, headerHfd.address).colData);
            configData.HeaderColsList.Add(new FinAdd(++num, headerHfd.address).colData);
            // Groups are registered only after all their columns are listed, with the base group
            // ahead of the header group.
            configData.HfdList.Add(baseHfd);
            configData.HfdList.Add(headerHfd);

            #endregion
            #region BFD

            //Body
            var bodyBfd = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString()
            };
            // Both entries are bound to the body address so the menu acts on the B1 grid; only the
            // second sets its own Header text.
            var DeleteInvalidRows = new CustomMenuItem(_icontextMenu, FTrans1CtxMnu.Delete.ToString())
            { address = bodyBfd.address };
            var DeleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu,
            FTrans1CtxMnu.DeleteInvalidRows.ToString()) { address = bodyBfd.address, Header = "Delete Invalid Rows" };
            bodyBfd._menuItemsList = new[] { DeleteInvalidRows, DeleteInvalidRowsMenu };

            bodyBfd.RowDefinitions = 1;
            bodyBfd.ColSpan = 2;

            // Body indices come from bodyColsList.Count at each add, giving 0 for FinExFluAccount
            // through 8 for FInExchangeFluctuation, so reordering these lines renumbers the
            // columns.
            bodyBfd.bodyColsList.Add(new FinExFluAccount(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinExFluContraAccount(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinBXFDebit(bodyBfd.bodyColsList.Count(), bodyBfd.address, true).colData);
            bodyBfd.bodyColsList.Add(new FinBXFDebitInCC(bodyBfd.bodyColsList.Count(), bodyBfd.address, true).colData);
            bodyBfd.bodyColsList.Add(new FinBXFCredit(bodyBfd.bodyColsList.Count(), bodyBfd.address, true).colData);
            bodyBfd.bodyColsList.Add(new FinBXFCreditInCC(bodyBfd.bodyColsList.Count(), bodyBfd.address, true).colData);
            bodyBfd.bodyColsList.Add(new BBalance(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FinBalanceInCC(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);
            bodyBfd.bodyColsList.Add(new FInExchangeFluctuation(bodyBfd.bodyColsList.Count(), bodyBfd.address).colData);

            configData.BfdList.Add(bodyBfd);

            #endregion

            #endregion

            return configData;
        }

        /// <summary>
        /// Returns a new empty list whatever configData holds, so no ledger or pending entries are
        /// built for this screen.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }

    }
}
