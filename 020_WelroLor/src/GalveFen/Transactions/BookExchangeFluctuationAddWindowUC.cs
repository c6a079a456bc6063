/*
 * Shows a modal add dialog for one header entry: a party plus an amount in either DebitInCC or
 * CreditInCC. The constructor builds the header grid from the design's column configuration, wires
 * the OK handler and then blocks in ShowDialog, so construction returns only after the dialog is
 * closed. Losing focus on a header amount keeps the two amounts mutually exclusive. OK closes the
 * window with OKClicked set only after the party and amount checks pass.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;

namespace GalveFen.Transactions
{
    public class BookExchangeFluctuationAddWindowUC : LandevelBaseTrans, IFSubWindowConfig
    {
        public CustomWindow cwin;
        public MSGHelper _msgh;
        LandevelTransDesigner _dh;
        private FI_TransDesigner.CustomControls.CustomGrid mainGrid = new FI_TransDesigner.CustomControls.CustomGrid();

        public BookExchangeFluctuationAddWindowUC()
        {
            _dh = new LandevelTransDesigner(this);
            var design = new RenriVio.BookExchangeFluctuationAddWindowDesign(this);

            _configData = design.GetSystemDefinedColumns();

            // The list is created when the design returns none, so later code that reads it gets
            // an empty list rather than null.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            mainGrid = _dh.GetHeaderDesignProcess(_configData);


            cwin = new CustomWindow(mainGrid, "Ok", "Cancel", "Add", false, this);
            cwin.Width = 580;
            cwin.Height = 220;

            cwin._ButtonOkClickEvent += btnOk_Click;

            // ShowDialog is modal, so the constructor does not finish until the dialog is closed.
            cwin.ShowDialog();


        }

        public void GetConfigData(object sender)
        {
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only header fields, whose Address starts with "H", are handled here; body cells
                // go straight to the base handler.
                if (columnData.Address.StartsWith("H"))
                {
                    _fdh.GetBFD(FTabs.Footer.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        // A positive debit clears the credit and the reverse: entering DebitInCC
                        // 100 sets CreditInCC to 0. Entering 0 or a negative value leaves the
                        // other side unchanged.
                        case nameof(FinColNames.DebitInCC):
                            if (_configData._headerData.GetDecimalTValue(nameof(FinColNames.DebitInCC)) > 0)
                            {
                                _configData._headerData.AssignKeyValue(nameof(FinColNames.CreditInCC), 0m);
                            }
                            break;
                        case nameof(FinColNames.CreditInCC):
                            if (_configData._headerData.GetDecimalTValue(nameof(FinColNames.CreditInCC))  > 0)
                            {
                                _configData._headerData.AssignKeyValue(nameof(FinColNames.DebitInCC), 0m);
                            }
                            break;
                    }
                   
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // A party id of 0 or less means no party is chosen, and the amount check runs only
            // once a party is chosen.
            if (_configData._headerData.GetCMDTValue(FCols.BESIUid.ToString()).Id > 0)
            {
                if (_configData._headerData.GetDecimalTValue(nameof(FinColNames.DebitInCC)) > 0 || _configData._headerData.GetDecimalTValue(nameof(FinColNames.CreditInCC)) > 0)
                {
                    // OKClicked is set before Close so the flag is already true when the dialog
                    // returns.
                    cwin.OKClicked = true;
                    cwin.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.ST_PromptMessages, "DebitInCC or CreditInCC should be greater than zero.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.ST_PromptMessages, "Please select party.");
            }
        }
    }
}
