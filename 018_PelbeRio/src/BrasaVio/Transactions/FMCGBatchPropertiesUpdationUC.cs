/*
 * Shows a modal window for editing one batch's rates and writes the edits back to the database and
 * to the caller's DataRow. The constructor builds a one-panel header design and applies the role's
 * screen configuration to it. It then copies the row's current values into the header and blocks
 * in ShowDialog until the window closes. On Update, the header is validated and an update query
 * keyed by the row's BatchId is run; only an empty result counts as success, which refreshes the
 * row and closes the window. While the user edits, LostKeyboardFocus keeps paired case/piece rates
 * in step and keeps each pair of discount fields down to one non-zero value.
 */
#region NameSpaces

using CalroVio.Enums;
using BelveLin.Helpers;
using BrasaVio.Transactions.Helpers;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Control = System.Windows.Controls.Control;
using MessageBox = FI_MessageLib.Helper.MSGHelper;


#endregion NameSpaces

namespace BrasaVio.Transactions
{
    public class FMCGBatchPropertiesUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private readonly LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private readonly DataRow _rowData;
        private readonly PrepareQueryHelper _pqh;
        private readonly MSGHelper _msgh;
        private FMCGTransHelper _fgh;

        #region Constructor

        public FMCGBatchPropertiesUpdationUC(DataRow rowData)
        {
            // The same DataRow object is kept, so a successful update in
            // MultipleBatchPropertiesUpdationProcess changes the caller's row in place.
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            // The default column set must exist first, because ApplyConfiguration receives it and
            // returns the role-adjusted version that replaces it in the inherited _configData.
            _configData = GetBatchPropertiesUpdationCols();
            // Validate the screen design configuration to assign dynamic changes
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BatchPropertiesUpdation), LoginUserSession._userConfigRoleId, _configData);
            // The header values below are assigned to _configData._headerData only after the
            // header design has been produced from the same config.
            var headerDesignClassObject = _dh.GetHeaderDesignProcess(_configData);

            _configData._headerData.AssignKeyValue(FCols.ItemName.ToString(), _rowData[FCols.ItemName.ToString()]);
            // CF is the only value converted, to int; the other values are passed as they come
            // from the row. The CF value is not written back on success.
            _configData._headerData.AssignKeyValue(FMCGCols.CF.ToString(), Convert.ToInt32(_rowData[FMCGCols.CF.ToString()]));
            _configData._headerData.AssignKeyValue(FMCGCols.CasePRate.ToString(), _rowData[FMCGCols.CasePRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.PiecePRate.ToString(), _rowData[FMCGCols.PiecePRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.PDiscRate.ToString(), _rowData[FMCGCols.PDiscRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.PDiscPerPiece.ToString(), _rowData[FMCGCols.PDiscPerPiece.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.CaseSRate.ToString(), _rowData[FMCGCols.CaseSRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.PieceSRate.ToString(), _rowData[FMCGCols.PieceSRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.SDiscRate.ToString(), _rowData[FMCGCols.SDiscRate.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.SDiscPerPiece.ToString(), _rowData[FMCGCols.SDiscPerPiece.ToString()]);
            _configData._headerData.AssignKeyValue(FMCGCols.PieceMRP.ToString(), _rowData[FMCGCols.PieceMRP.ToString()]);

            // The size is fixed at 500 by 400 here, separate from the 250 by 400 defaults that
            // SetWindowHeightWidth supplies on restore.
            cwin = new CustomWindow(headerDesignClassObject, "Update", "Close", "Batch Properties Updation", false, this)
            {
                Height = 500,
                Width = 400
            };

            // The handler has to be attached before ShowDialog, because ShowDialog does not return
            // until the window is closed.
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            // Because the dialog is modal, the constructor returns only after the window closes,
            // with the row already updated if Update succeeded.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Fills only the dimensions that are zero and leaves configured ones alone. The same
        /// object is changed and returned; for example, height 0 and width 600 become 250 and 600.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            //Default height when none is configured
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 250;
            }
            //Default width when none is configured
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }


        #endregion Constructor

        #region ButtonClick

        /// <summary>
        /// When HeaderValidation fails nothing is saved and the window stays open for correction.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            //Validate HeaderData
            LandevelTransValidationHelper _tdh = new LandevelTransValidationHelper();
            if (_tdh.HeaderValidation(_configData, _configData._headerData))
            {
                MultipleBatchPropertiesUpdationProcess();
            }
        }

        /// <summary>
        /// Batch Property Updation Process
        /// </summary>
        private void MultipleBatchPropertiesUpdationProcess()
        {
            //Get Header Data
            long batchId = Convert.ToInt64(_rowData[FMCGCols.BatchId.ToString()]);
            // The product is read from the ItemName header field as a CommonMstData, giving both
            // the Id used in the update and the Name copied back to the row.
            CommonMstData product = _configData._headerData.GetCMDTValue(FCols.ItemName.ToString());
            var casePRate = _configData._headerData.GetDecimalTValue(FMCGCols.CasePRate.ToString());
            var piecePRate = _configData._headerData.GetDecimalTValue(FMCGCols.PiecePRate.ToString());
            var pDiscRate = _configData._headerData.GetDecimalTValue(FMCGCols.PDiscRate.ToString());
            var pDiscPerPiece = _configData._headerData.GetDecimalTValue(FMCGCols.PDiscPerPiece.ToString());
            var caseSRate = _configData._headerData.GetDecimalTValue(FMCGCols.CaseSRate.ToString());
            var pieceSRate = _configData._headerData.GetDecimalTValue(FMCGCols.PieceSRate.ToString());
            var sDiscRate = _configData._headerData.GetDecimalTValue(FMCGCols.SDiscRate.ToString());
            var sDiscPerPiece = _configData._headerData.GetDecimalTValue(FMCGCols.SDiscPerPiece.ToString());
            var pieceMRP = _configData._headerData.GetDecimalTValue(FMCGCols.PieceMRP.ToString());

            StringBuilder qryBldr = new StringBuilder();
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // The product id is written under the key "ProductId" only when positive, so an
            // unselected product leaves the stored product unchanged.
            if (product.Id > 0)
            {
                dict.Add("ProductId", product.Id);
            }
            // The four case and piece rates are included only when greater than zero, so a zero or
            // negative entry keeps the database value. Example: casePRate 0 leaves CasePRate out
            // of the SET list.
            if (casePRate > 0)
            {
                dict.Add(FMCGCols.CasePRate.ToString(), casePRate);
            }
            if (piecePRate > 0)
            {
                dict.Add(FMCGCols.PiecePRate.ToString(), piecePRate);
            }
            // The discount values and PieceMRP are added unconditionally, so entering 0 clears
            // them in the database.
            dict.Add(FMCGCols.PDiscRate.ToString(), pDiscRate);
            dict.Add(FMCGCols.PDiscPerPiece.ToString(), pDiscPerPiece);
            if (caseSRate > 0)
            {
                dict.Add(FMCGCols.CaseSRate.ToString(), caseSRate);
            }
            if (pieceSRate > 0)
            {
                dict.Add(FMCGCols.PieceSRate.ToString(), pieceSRate);
            }
            dict.Add(FMCGCols.SDiscRate.ToString(), sDiscRate);
            dict.Add(FMCGCols.SDiscPerPiece.ToString(), sDiscPerPiece);
            dict.Add(FMCGCols.PieceMRP.ToString(), pieceMRP);
            // The WHERE clause appends batchId, a long parsed from the row, so it contains only
            // digits and an optional minus sign.
            qryBldr.AppendLine(_pqh.PrepareUpdateQuery(FMCGTables.Mst_FMCG_BatchesMstRates.ToString(), dict, " where BatchId = " + batchId.ToString()));
            // An empty result from the database helper is treated as success. Any other result
            // shows no message here, and the row and window stay as they were.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(qryBldr.ToString())))
            {
                _msgh.MessageBox(MessageType.Success, "Batch Properties updated successfully.");
                // The row receives every entered value, including zero rates that were left out of
                // the update statement.
                _rowData[FMCGCols.BatchId.ToString()] = batchId;
                // The product name is written to a column named "Product", not to the ItemName
                // column that seeded the header.
                _rowData["Product"] = product.Name;
                _rowData[FMCGCols.CasePRate.ToString()] = casePRate;
                _rowData[FMCGCols.PiecePRate.ToString()] = piecePRate;
                _rowData[FMCGCols.PDiscRate.ToString()] = pDiscRate;
                _rowData[FMCGCols.PDiscPerPiece.ToString()] = pDiscPerPiece;
                _rowData[FMCGCols.CaseSRate.ToString()] = caseSRate;
                _rowData[FMCGCols.PieceSRate.ToString()] = pieceSRate;
                _rowData[FMCGCols.SDiscRate.ToString()] = sDiscRate;
                _rowData[FMCGCols.SDiscPerPiece.ToString()] = sDiscPerPiece;
                _rowData[FMCGCols.PieceMRP.ToString()] = pieceMRP;
                cwin.Close();
            }
        }

        #endregion ButtonClick

        #region KeyDown

        /// <summary>
        /// Acts only on header columns, identified by an Address starting with FTabs.H. The base
        /// implementation is always called last, even when columnData is null.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                //Any changes with Panel
                if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    //Set focusing control if required for corresponding panel and do the process
                    _fdh.GetBFD(FTabs.T1.ToString(), _configData);
                    // The case and piece rates of the same kind recompute each other through _fgh.
                    // Each discount pair is mutually exclusive: a positive value in one field
                    // zeroes the other, while entering 0 changes nothing.
                    switch (columnData.ColumnName)
                    {
                        case "ProductId":
                            // CF is refreshed before the piece P and S rates are recomputed.
                            ProductCF();
                            _fgh.GetPiecePRate(_configData);
                            _fgh.GetPieceSRate(_configData);
                            break;

                        case "CasePRate":
                            _fgh.GetPiecePRate(_configData);
                            break;

                        case "PiecePRate":
                            _fgh.GetCasePRate(_configData);
                            break;

                        case "CaseSRate":
                            _fgh.GetPieceSRate(_configData);
                            break;

                        case "PieceSRate":
                            _fgh.GetCaseSRate(_configData);
                            break;

                        case "PDiscRate":
                            // Example: entering PDiscRate 5 sets PDiscPerPiece to 0; the three
                            // cases below follow the same rule for their own pairs.
                            if (rowData.GetDecimalTValue(FMCGCols.PDiscRate.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.PDiscPerPiece.ToString(), 0m);
                            }
                            break;

                        case "PDiscPerPiece":
                            if (rowData.GetDecimalTValue(FMCGCols.PDiscPerPiece.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.PDiscRate.ToString(), 0m);
                            }
                            break;

                        case "SDiscRate":
                            if (rowData.GetDecimalTValue(FMCGCols.SDiscRate.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.SDiscPerPiece.ToString(), 0m);
                            }
                            break;

                        case "SDiscPerPiece":
                            if (rowData.GetDecimalTValue(FMCGCols.SDiscPerPiece.ToString()) > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.SDiscRate.ToString(), 0m);
                            }
                            break;
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Reads the ItemName header value as a long product id, asks _fgh for that product's CF,
        /// and stores the int result in the CF header field.
        /// </summary>
        private void ProductCF()
        {
            long productId = _configData._headerData.GetLongTValue(FCols.ItemName.ToString());
            int result = _fgh.GetProductCF(productId);

            _configData._headerData.AssignKeyValue(FMCGCols.CF.ToString(), result);
        }
        #endregion KeyDown

        #region TransDesign

        /// <summary>
        /// Load Batch Properties Updation columns
        /// </summary>
        /// <returns></returns>
        private FTransFeaturesData GetBatchPropertiesUpdationCols(bool isMultiple = false)
        {
            //Intialize
            FTransFeaturesData _configData = new FTransFeaturesData();

            //HFDs
            HFD _hfd = new HFD()
            {
                GBName = "Batch Properties",
                address = FTabs.H.ToString(),
                RowDefinitions = 0,
                ColumnDefinitions = 0,
            };

            // Pre-incrementing makes the eleven columns take positions 1 through 11 in the order
            // they are added.
            int position = 0;

            // All columns share the panel's address, so they appear in the single "Batch
            // Properties" panel, and LostKeyboardFocus sees them as header columns.
            _configData.HeaderColsList.Add(new BFHeaderProduct(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.FMCGMstProductCF(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstCPRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstPPRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstPDiscRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstPDiscPerPiece(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstCSRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstPSRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstSDiscRate(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstSDiscPerPiece(++position, _hfd.address).colData);
            _configData.HeaderColsList.Add(new Masters.Designs.MstPieceMRP(++position, _hfd.address).colData);
            // The local _configData hides the inherited field, so building a default set here
            // never changes the open screen's state.
            _configData.HfdList.Add(_hfd);

            return _configData;
        }

        /// <summary>
        /// Builds a read-only LABEL column named "Text" sized 350 by 50 at the given position and
        /// address.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData
            {
                ColumnName = "Text",
                Caption = "Properties updation access on the given Source of Report.",
                DataType = FDataTypes.LABEL.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50
            };
            return columnData;
        }

        #endregion TransDesign
        #region UserDesignProcess
        /// <summary>
        /// Get Config Data
        /// </summary>
        /// <param name="sender">sender object</param>
        public void GetConfigData(object sender)
        {
            // When the sub-window configuration reports a change, the current window is closed and
            // a new instance is built for the same row. The new constructor reapplies the
            // configuration and shows its own modal dialog.
            bool isChanged = new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BatchPropertiesUpdation), FOtherTabs.BatchPropertiesUpdation.ToString(), _configData, this);
            if (isChanged)
            {
                cwin.Close();
                // The new instance is not stored; its constructor does all the work, including
                // ShowDialog.
                new FMCGBatchPropertiesUpdationUC(_rowData);
            }
        }


        /// <summary>
        /// Restore
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns a fresh default column set built without the role configuration applied.
            return GetBatchPropertiesUpdationCols(true);
        }

        /// <summary>
        /// Restore to default
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData _configData = GetBatchPropertiesUpdationCols(true);
            // The restored defaults also get a height of 250 and a width of 400 wherever those are
            // zero.
            _configData = SetWindowHeightWidth(_configData);
            return _configData;
        }
        #endregion UserDesignProcess

    }
}
