/*
 * Shows a small modal dialog that asks for one decimal value for a named column. It copies that
 * value back into a caller's row object, the first row of a caller's DataTable, or both. The
 * constructor builds a one-field layout with CYRARELQtyBDesign, renders it through
 * FusilTransDesigner, seeds 1 when the column is Qty, and then blocks in ShowDialog. Enter and OK
 * both run btnOk_Click, which reads the field as a decimal, writes it out and closes the window.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Runtime;


using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using TellaDex.Helpers;
using System.Data;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class CYRARELQtySubWinUC : FI_TransDesigner.Helpers.LandevelBaseTrans
    {
        private FusilTransDesigner _dh;
        /// <summary>
        /// Left public; its OKClicked flag is set to true only by btnOk_Click.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin = null;
        private FTransDynamicData _rowData;
        private DataTable _dt;
        private string _colName;
        /// <summary>
        /// All work, including ShowDialog, runs inside the constructor, so it returns only after
        /// the window closes. A null rowData or dt just leaves that target unset. colName must not
        /// be null, because Equals is called on it.
        /// </summary>
        public CYRARELQtySubWinUC(FTransDynamicData rowData, DataTable dt, string colName)
        {
            if (rowData != null)
            {
                this._rowData = rowData;
            }
            this._colName = colName;
            if (dt != null)
            {
                this._dt = dt;
            }
            this._dh = new FusilTransDesigner(this);
            CYRARELQtyBDesign design = new CYRARELQtyBDesign(this);
            _configData = design.GetHolTransactionCols(colName);
            Grid mainGrid = _dh.GetHeaderDesignProcess(this._configData);
            // Only the Qty column is seeded, with 1; other columns get no seed here.
            if (colName.Equals(FCols.Qty.ToString()))
            {
                this._configData._headerData.AssignKeyValue(FCols.Qty.ToString(), 1);
            }
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "OK", "Close", colName, false, true);
            // The 650 by 1000 fallback lands only in _configData; the dialog itself is then fixed
            // at 150 by 300.
            this._configData = SetWindowHeightWidth(this._configData);
            cwin.Height = 150;
            cwin.Width = 300;
            // Enter is caught at the preview stage, before the focused field handles it, and
            // confirms exactly like OK.
            cwin.PreviewKeyDown += cwin_PreviewKeyDown;

            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(this.btnOk_Click);
            cwin.ShowDialog();
        }

        void cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.btnOk_Click(sender, e);
            }
        }
        /// <summary>
        /// A zero height or width counts as unset, so 0 by 800 becomes 650 by 800.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 650;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }
            return configdata;
        }

        /// <summary>
        /// Runs once the window has loaded. It hooks the Remark text box if that column is in the
        /// header data, then moves focus to the first control so typing can start at once.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            if (this._configData._headerData._MyDict.ContainsKey(FCols.Remark.ToString()))
            {
                var TransColumnPropertiesData = this._configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Remark.ToString())).FirstOrDefault();
                if (TransColumnPropertiesData != null && TransColumnPropertiesData.Element != null)
                {
                    UIElement currentElement = TransColumnPropertiesData.Element as UIElement;
                    if (currentElement is TextBox)
                    {
                        TextBox tam = currentElement as TextBox;
                        tam.KeyDown += CYRARELQtySubWinUC_KeyDown;
                        tam.PreviewKeyDown += CYRARELQtySubWinUC_PreviewKeyDown;
                    }
                }
            }

            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(this._configData);

        }
        void CYRARELQtySubWinUC_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        void CYRARELQtySubWinUC_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// OKClicked is set before closing, so it reads true after a confirm but is left untouched
        /// by the Close button. The DataTable write needs at least one row and a column named
        /// colName, or the indexing throws.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            if (this._rowData != null)
            {
                this._rowData.AssignKeyValue(this._colName, this._configData._headerData.GetDecimalTValue(this._colName));
            }
            if (this._dt != null)
            {
                this._dt.Rows[0][this._colName] = this._configData._headerData.GetDecimalTValue(this._colName);
            }
            cwin.Close();
        }
    }


    /// <summary>
    /// Builds the dialog's layout config: one design row and one header group holding a single
    /// decimal field. The argument is cast with as, so an object that is not IFContextMenu leaves
    /// _iContextMenu null.
    /// </summary>
    public struct CYRARELQtyBDesign
    {
        FI_TransDesigner.Rules.IFContextMenu _iContextMenu;
        public CYRARELQtyBDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as FI_TransDesigner.Rules.IFContextMenu;
        }

        public FTransFeaturesData GetHolTransactionCols(string colName)
        {
            FTransFeaturesData configdata = new FTransFeaturesData(0);

            //Design List for Row and Column
            configdata.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 100
            });

            HFD h = new HFD(0);
            h.GBName = " ";
            h.address = FTabs.TabsLeftMiddleOne.ToString();
            h.RowDefinitions = 0;
            // Position is read from Count before the Add, so the only column gets position 0.
            configdata.HeaderColsList.Add(this.SubWinQty(configdata.HeaderColsList.Count(), h.address, colName));
            configdata.HfdList.Add(h);
            return configdata;
        }
        private CalveRel.Constants.TransColumnPropertiesData SubWinQty(int position, string address, string colName)
        {
            return new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = colName,
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address
            };
        }


    }
}
