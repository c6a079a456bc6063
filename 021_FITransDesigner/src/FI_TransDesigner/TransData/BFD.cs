/*
 * Holds the setup of one transaction entry tab: its column list, tab item, body and footer grids,
 * menu items, condition strings and layout numbers. The constructor's argument picks the body. 1
 * builds a DevExpress grid control through FIDevExpHelper, 2 marks a header design with no body
 * grid, and any other value builds an FTransEntryDataGrid. A footer grid is built in every case.
 * The Set methods hand the stored DevExpGC object to a new FIDevExpHelper, so they reach the same
 * control the constructor made.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// As a struct, a BFD is copied on assignment and when passed by value, so a change to a copy
    /// leaves the original alone; default(BFD) and new array elements skip the constructor and
    /// leave every reference field null.
    /// </summary>
    public struct BFD
    {
        public String address;
        public String TabName;
        public List<TransColumnPropertiesData> bodyColsList;
        public int RequiredFooter;
        public CustomTabItem tabItem;
        public FTransEntryDataGrid dgBody;
        public FTransEntryFooterDataGrid dgFooter;
        public CustomMenuItem[] _menuItemsList;
        public String Key;
        public string Condition;
        public string ConditionValue;
        public bool CheckBody;
        public bool DevExpGrid;
        public object DevExpGC;
        public bool IsHeaderDesign;
        public bool EnableCopyPasteRows;
        public int RowSpan;
        public int ColSpan;
        public int RowDefinitions;
        public int ColumnDefinitions;
        public int RequiredDefaultRow;
        public string UserTabItemName;
        public Orientation TOrientation;
        /// <summary>
        /// 0 marks a grid whose rows are not saved with the transaction (a design's view-only grid).
        /// </summary>
        public int RequiredToSave;

        /// <summary>
        /// new BFD() creates a DevExpress grid, as BFD(1) does.
        /// </summary>
        public BFD() : this(1)
        {
        }

        public BFD(int isDevExpGrid)
        {
            address = string.Empty;
            TabName = string.Empty;
            bodyColsList = new List<TransColumnPropertiesData>();
            RequiredFooter = 0;
            tabItem = new CustomTabItem();
            IsHeaderDesign = false;
            DevExpGrid = false;
            // 1 gives a DevExpress grid held only as object in DevExpGC; 2 gives a header design
            // with neither body grid; any other value, such as 0, gives an FTransEntryDataGrid in
            // dgBody.
            if (isDevExpGrid == 1)
            {
                dgBody = null;
                this.DevExpGC = new FIDevExpHelper().GetDevExpGridControl();
                DevExpGrid = true;
            }
            else if (isDevExpGrid == 2)
            {
                dgBody = null;
                this.DevExpGC = null;
                this.IsHeaderDesign = true;
            }
            else
            {
                this.dgBody = new FTransEntryDataGrid();
                this.DevExpGrid = false;
                this.DevExpGC = null;
            }
            // The footer grid is built whichever mode was chosen.
            this.dgFooter = new FTransEntryFooterDataGrid();
            this._menuItemsList = null;
            this.Key = string.Empty;
            this.Condition = string.Empty;
            this.ConditionValue = string.Empty;
            this.CheckBody = true;
            EnableCopyPasteRows = false;
            RowDefinitions = 0;
            ColumnDefinitions = 0;
            this.RowSpan = -1;
            this.ColSpan = -1;
            RequiredDefaultRow = 0;
            UserTabItemName = string.Empty;
            TOrientation = Orientation.Horizontal;
        }
        /// <summary>
        /// DevExpGC is null unless the constructor ran with 1.
        /// </summary>
        public void SetGCMinHeight(double minDevExpGridHeight)
        {
            new FIDevExpHelper().SetGCMinGridHeight(DevExpGC, minDevExpGridHeight);
        }
        public void SetDonotShowFilterRow(int donotShow)
        {
            new FIDevExpHelper().SetGCDonotShowFilterRow(DevExpGC, donotShow);
        }
        public void SetDonotRequiredRowDelete(int donotRequiredRowDelete)
        {
            new FIDevExpHelper().SetGCDonotRequiredRowDelete(DevExpGC, donotRequiredRowDelete);
        }
        public void SetDonotRequiredRowModify(int donotRequiredRowModify)
        {
            new FIDevExpHelper().SetGCDonotRequiredRowModify(DevExpGC, donotRequiredRowModify);
        }
        /// <summary>
        /// Writes to the bfd argument, not to this instance, and that argument is a copy, so the
        /// caller must store the result, e.g. item = item.SetRequiredDefaultRow(1, item).
        /// </summary>
        public BFD SetRequiredDefaultRow(int donotRequiredRowModify, BFD bfd)
        {
            bfd.RequiredDefaultRow = donotRequiredRowModify;
            return bfd;
        }
        public void SetGCMinWidth(double minDevExpGridWidth)
        {
            new FIDevExpHelper().SetGCMinGridWidth(DevExpGC, minDevExpGridWidth);
        }
    }
}
