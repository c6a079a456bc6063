/*
 * Defines column descriptors for transaction header grids on CYRARELHeader and AccHeader, plus two
 * button columns. Each struct wraps one TransColumnPropertiesData that its constructor builds from
 * the given position and address, and callers read it through colData. Master columns that set
 * CommonMst read their default id from LoginUserSession._userWiseBranchPreferences when the struct
 * is constructed. Most constructors then hide the column when FVersionHelper.CheckVersion returns
 * true; the two button columns skip that check.
 */
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;

namespace JalveRio.Views
{
    /// <summary>
    /// Price list column for CYRARELHeader. The default value comes from the logged-in user's branch
    /// preferences.
    /// </summary>
    public struct CYRARELPriceList
    {
        /// <summary>
        /// Set by the constructor; a struct created with default keeps the default value of this
        /// field.
        /// </summary>
        public TransColumnPropertiesData colData;

        public CYRARELPriceList(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.PriceListId.ToString(),
                DataType = Enums.FDataTypes.Master.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.PriceList) },
                TableName = "CYRARELHeader",
                TableColumnName = "PriceListId",
                Position = position,
                Address = address,
                EditCatogery = Enums.EditCatogery.Editable.ToString(),
                CommonMst = new CommonMstData { Id = LoginUserSession._userWiseBranchPreferences.PriceListId }
            };
            // Hides the column when the version check returns true; otherwise the column stays as
            // it was built above.
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Same price list column as CYRARELPriceList, but for AccHeader. Here ColumnName is a literal
    /// and TableColumnName comes from the enum, the reverse of CYRARELPriceList.
    /// </summary>
    public struct AccPriceList
    {
        public TransColumnPropertiesData colData;

        public AccPriceList(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "PriceListId",
                DataType = Enums.FDataTypes.Master.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.PriceList) },
                TableName = "AccHeader",
                TableColumnName = Enums.FTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = Enums.EditCatogery.Editable.ToString(),
                CommonMst = new CommonMstData { Id = LoginUserSession._userWiseBranchPreferences.PriceListId }
            };
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Button column named Add, 80 wide, with no table or master binding. It is EditOnNew, sets
    /// DisableEnterKey and is not passed through the version check.
    /// </summary>
    public struct AccERPAdd
    {
        public TransColumnPropertiesData colData;

        public AccERPAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "Add",
                DataType = Enums.FDataTypes.Button.ToString(),
                DisableEnterKey = true,
                Position = position,
                Address = address,
                Width = 80,
                EditCatogery = Enums.EditCatogery.EditOnNew.ToString()
            };
        }
    }

    /// <summary>
    /// Required location for CYRARELHeader, defaulting to the user's branch location. No
    /// EditCatogery is set, so the column keeps the default that TransColumnPropertiesData gives.
    /// </summary>
    public struct CYRARELLocation
    {
        public TransColumnPropertiesData colData;

        public CYRARELLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = Enums.FDataTypes.Master.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.Location) },
                TableName = "CYRARELHeader",
                TableColumnName = "LocationId",
                Position = position,
                Address = address,
                CommonMst = new CommonMstData { Id = LoginUserSession._userWiseBranchPreferences.LocationId }
            };
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    public struct AccLocation
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Unlike CYRARELLocation, this column is always hidden and has no branch default. The version
        /// check below cannot change that.
        /// </summary>
        public AccLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "LocationId",
                Caption = "Location",
                DataType = Enums.FDataTypes.Master.ToString(),
                IsRequired = true,
                IsHidden = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.Location) },
                TableName = "AccHeader",
                TableColumnName = "LocationId",
                Position = position,
                Address = address
            };
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Storage bin for CYRARELHeader. It is required but non-editable, so the user's preferred bin is
    /// the value used.
    /// </summary>
    public struct CYRARELStorageBin
    {
        public TransColumnPropertiesData colData;

        public CYRARELStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BinId",
                Caption = "Storage Bin",
                DataType = Enums.FDataTypes.Master.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.StorageBin) },
                TableName = "CYRARELHeader",
                TableColumnName = "BinId",
                Position = position,
                Address = address,
                EditCatogery = Enums.EditCatogery.NonEditable.ToString(),
                CommonMst = new CommonMstData { Id = LoginUserSession._userWiseBranchPreferences.BinId }
            };
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Storage bin for AccHeader: required and EditOnNew, but unlike CYRARELStorageBin it gets no
    /// default bin from the user's preferences.
    /// </summary>
    public struct AccStorageBin
    {
        public TransColumnPropertiesData colData;

        public AccStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "BinId",
                Caption = "Storage Bin",
                DataType = Enums.FDataTypes.Master.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(Enums.MstTypeGroups.StorageBin) },
                TableName = "AccHeader",
                TableColumnName = "BinId",
                Position = position,
                Address = address,
                EditCatogery = Enums.EditCatogery.EditOnNew.ToString()
            };
            FVersionHelper versionHelper = new FVersionHelper();
            if (versionHelper.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Button column linked to the DocumentAttachment tab through OtherTabId, with the caption DA
    /// and a full tooltip. It is built hidden and is not passed through the version check.
    /// </summary>
    public struct FIDocumentAttachment
    {
        public TransColumnPropertiesData colData;

        public FIDocumentAttachment(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.DocumentAttachment.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(Enums.FOtherTabs.DocumentAttachment),
                Position = position,
                Address = address,
                Caption = "DA",
                IsHidden = true,
                ToolTip = "Document Attachment"
            };
        }
    }
}
