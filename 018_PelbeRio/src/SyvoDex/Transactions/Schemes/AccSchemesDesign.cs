/*
 * Builds the fixed screen layout for the scheme transaction, as a FTransFeaturesData that
 * AccSchemesUC hands to its designer to draw. The header has an H1 strip of Save, Clear and View
 * buttons and an H2 group box named Header with date range, property type, scheme type and branch
 * fields. The body is one B1 grid named Products with product, quantity, free product and free
 * quantity columns. Each column gets a 1-based position from a counter that is pre-incremented on
 * every add, so the order of the Add calls is the on-screen order.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions.Schemes
{
    public class AccSchemesDesign
    {
        /// <summary>
        /// Returns a new configuration on each call. Header column groups go into HfdList only
        /// after their columns are added, H1 before H2, and the single body group goes into BfdList
        /// last.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(int type)
        {

            #region Transaction Features
            FTransFeaturesData _configData = new FTransFeaturesData();
            #endregion

            #region Design
            // Row heights are set only for rows 0, 1 and 3; row 2 gets no entry here.
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 60 });
            #endregion

            #region Default VS
            // AccSchemesUC.VoucherDataQueryPreparation reads this default voucher series to look
            // up the next voucher number.
            _configData.DefaultVS = "SCH";
            #endregion

            #region Header - General

            #region H0 FDisplay
            HFD hfd01 = new HFD();
            hfd01.address = FTabs.H1.ToString();
            // The H1 strip holds only buttons and is drawn without a group box.
            hfd01.GBRequired = false;
            int h01Cols = 0;

            // Pre-increment gives Save, Clear and View positions 1, 2 and 3 within H1.
            _configData.HeaderColsList.Add(GetSave(++h01Cols, hfd01.address));

            _configData.HeaderColsList.Add(GetClear(++h01Cols, hfd01.address));

            _configData.HeaderColsList.Add(View(++h01Cols, hfd01.address));

            #endregion

            #region Header Group Box

            HFD hfd0201 = new HFD();
            hfd0201.GBName = "Header";
            hfd0201.RowDefinitions = 1;
            hfd0201.address = FTabs.H2.ToString();
            int hc01Cols = 0;

            // The five header fields take positions 1 to 5 in the H2 group, in this order.
            _configData.HeaderColsList.Add(new AccFromDate(++hc01Cols, hfd0201.address).colData);
            _configData.HeaderColsList.Add(new AccToDate(++hc01Cols, hfd0201.address).colData);
            _configData.HeaderColsList.Add(new AccSchemePropertyType(++hc01Cols, hfd0201.address).colData);
            _configData.HeaderColsList.Add(new AccMSchemeType(++hc01Cols, hfd0201.address).colData);
            _configData.HeaderColsList.Add(new AccSchemeBranchId(++hc01Cols, hfd0201.address).colData);

            #endregion

            _configData.HfdList.Add(hfd01);
            _configData.HfdList.Add(hfd0201);
            #endregion

            #region If Scheme Free Qty/Free Disc

            // Body group B1 with one footer and one default empty row; AccSchemesUC finds this
            // group by the B1 address when it validates and saves rows.
            BFD bfd02 = new BFD(1);
            bfd02.TabName = "Products";
            bfd02.address = FTabs.B1.ToString();
            bfd02.RequiredFooter = 1;
            bfd02.RequiredDefaultRow = 1;
            bfd02.RowDefinitions = 2;
            int bfd02Cols = 0;

            // Column order here is the grid order; the save code reads cells by column name, not
            // by position.
            bfd02.bodyColsList.Add(new AccSchemeProductId(++bfd02Cols, bfd02.address).colData);
            bfd02.bodyColsList.Add(new AccSchemeQty(++bfd02Cols, bfd02.address).colData);
            bfd02.bodyColsList.Add(new AccSchemeFreeProductId(++bfd02Cols, bfd02.address).colData);
            bfd02.bodyColsList.Add(new AccSchemeFreeQty(++bfd02Cols, bfd02.address).colData);

            _configData.BfdList.Add(bfd02);

            #endregion

            return _configData;
        }

        /// <summary>
        /// The ColumnName of each button must match a case label in AccSchemesUC.ButtonProcess,
        /// which dispatches on that name.
        /// </summary>
        private TransColumnPropertiesData GetSave(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Save",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Save",
                ToolTip = "Save"
            };
        }

        /// <summary>
        /// Clear button; ButtonProcess maps its name to a reset of the transaction.
        /// </summary>
        private TransColumnPropertiesData GetClear(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Clear",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear",
                ToolTip = "Clear"
            };
        }

        /// <summary>
        /// View button; ButtonProcess maps its name to opening the scheme view window.
        /// </summary>
        private TransColumnPropertiesData View(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "View",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "View",
                ToolTip = "View"
            };
        }

    }
}
