/*
 * Builds the header column layout for a barcode generation window. GetSystemDefinedColumns creates
 * one header group, appends column definitions to the FTransFeaturesData it is given in a fixed
 * order, registers the group and returns the same object. Each small struct below builds one
 * TransColumnPropertiesData in its constructor and exposes it through its colData field, with a
 * column name, data type, caption and width, plus the position and address the caller passes in.
 * Positions come from one counter that is pre-incremented for every column added, so they run 1,
 * 2, 3 and so on with no gaps, whichever optional columns are skipped. The type argument and the
 * session's expiry-date flag decide which rate and expiry columns appear, and Functionality
 * contributes an empty list.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds the context menu passed in at construction and produces both the header column layout
    /// and the screen-level functionality list for the window.
    /// </summary>
    public struct CYRARELBarcodeGenerationWindowDesign
    {
        /// <summary>
        /// Set only by the constructor; it stays null when the struct is created with default, or
        /// when the passed object does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _iContextMenu;

        /// <summary>
        /// Takes an untyped object and narrows it with an as cast, so an argument of the wrong type
        /// gives a null field instead of an InvalidCastException.
        /// </summary>
        public CYRARELBarcodeGenerationWindowDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Mutates and returns the same configData by appending to HeaderColsList and HfdList, so
        /// calling it twice on one object adds every column again and adds a second group with the
        /// same address. configData and both of its lists must already exist, or the first Add
        /// throws a NullReferenceException.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int type)
        {
            // True only for type 1, but the rate columns that take this flag are added only for
            // type 2, where it is still false, so those columns are visible whenever they appear.
            bool IsHiddenRateColumn = false;

            if (type == 1)
                IsHiddenRateColumn = true;

            // A single header group receives every column; its address string is copied into each
            // column's Address, which places the columns in this group.
            HFD hfd = new HFD(0);

            // The address is the text name of the FTabs.H0 enum member, not its numeric value.
            hfd.address = FTabs.H0.ToString();
            // Zero row and column definitions are set explicitly, and the group is captioned
            // "Attributes".
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            hfd.GBName = "Attributes";

            // Shared position counter; the pre-increment makes the first column position 1. With
            // type 2 and expiry enabled, Barcode is 1, Part No 15, P Rate 16, RSP Disc 20, Expiry
            // Date 21 and Clear 24. With any other type and expiry off, Save Add is 16 and Clear
            // is 18.
            int i = 0;

            // Barcode and Product take no hidden or read-only arguments; Product is the only
            // column in this file marked required.
            configData.HeaderColsList.Add(new CYRARELBarcodeNo(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new BFHeaderProduct(++i, hfd.address).colData);

            // The arguments are isReadOnly then isHidden. Brand, Category and Sub Category are
            // editable selectors but hidden, while Colour and Size pass false for both and are the
            // visible attribute columns. Colour is added before Size although its struct is
            // declared later, because the order of the Add calls, not the order of declaration,
            // sets the position.
            configData.HeaderColsList.Add(new BFIBrand(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new BFICategory(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new BFISubCategory(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new BFIColour(++i, hfd.address, false, false).colData);
            configData.HeaderColsList.Add(new BFISize(++i, hfd.address, false, false).colData);

            // Type, Sub Type, Fit, Fashion and Pattern follow the same pattern: editable
            // master-type selectors that are hidden.
            configData.HeaderColsList.Add(new BFIType(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new FIBSubType(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new FIBFit(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new FIBFashion(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new FIBPattern(++i, hfd.address, false, true).colData);

            // Style No, Design No and Part No are hidden lookups. Style No comes first here, which
            // is the reverse of their declaration order.
            configData.HeaderColsList.Add(new BFIStyleNo(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new BFIDesignNo(++i, hfd.address, false, true).colData);
            configData.HeaderColsList.Add(new BFIPartNo(++i, hfd.address, false, true).colData);

            // Each of the five rate columns is guarded by the same type == 2 test, so they appear
            // together in the order P Rate, MRP, RSP, RSP Disc Rate, RSP Disc, or not at all. Any
            // other type value, including 1, skips all five, and the expiry and button columns
            // move up five positions.
            if (type == 2)
            {
                // P Rate takes only a hidden flag, because its struct fixes IsReadOnly to false.
                configData.HeaderColsList.Add(new BRGFPRateForAS(++i, hfd.address, IsHiddenRateColumn).colData);
            }

            if (type == 2)
            {
                // MRP, RSP and both discount columns pass false for read-only, so all of them are
                // editable.
                configData.HeaderColsList.Add(new BRGFMRP(++i, hfd.address, false, IsHiddenRateColumn).colData);
            }

            if (type == 2)
            {
                configData.HeaderColsList.Add(new BRGFRSP(++i, hfd.address, false, IsHiddenRateColumn).colData);
            }

            if (type == 2)
            {
                configData.HeaderColsList.Add(new BRGFRSPDiscRate(++i, hfd.address, false, IsHiddenRateColumn).colData);
            }

            if (type == 2)
            {
                configData.HeaderColsList.Add(new BRGFRSPDisc(++i, hfd.address, false, IsHiddenRateColumn).colData);
            }

            // Read from the logged-in session's features at call time, so this column depends on
            // session state rather than on type. When present, it sits after any rate columns and
            // before the buttons.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                // Passing false keeps the date editable.
                configData.HeaderColsList.Add(new BRGFExpiryDate(++i, hfd.address, false).colData);
            }

            // The buttons are added last, so their positions always follow every attribute, rate
            // and expiry column, in the order Save Add, Save, Clear.
            configData.HeaderColsList.Add(new BtnSaveAdd(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new BtnSave(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new BtnClear(++i, hfd.address).colData);

            // The group is registered only after its columns are added; by then every column
            // already carries its address string.
            configData.HfdList.Add(hfd);

            // Returns the instance that was passed in, now holding the added entries.
            return configData;
        }

        /// <summary>
        /// Ignores configData and builds a new empty list on every call, so this struct gives the
        /// window no screen-level functionality entries.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> data = new List<ScreenLevelFunctionalityData>
            {
            };
            return data;
        }

    }

    /// <summary>
    /// Barcode column definition. Like every struct below, its constructor fills colData in one
    /// object initializer, and callers read only colData.
    /// </summary>
    public struct CYRARELBarcodeNo
    {
        /// <summary>
        /// Public field that carries the built definition out to GetSystemDefinedColumns, which
        /// reads it right after construction.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Uses SystemDefined1 with a lookup data type and width 150, and sets no hidden, read-only
        /// or required flag.
        /// </summary>
        public CYRARELBarcodeNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined1.ToString(),
                DataType = FDataTypes.OLookup.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    public struct BFHeaderProduct
    {
        public TransColumnPropertiesData colData;

        public BFHeaderProduct(int position, string address)
        {
            // Keyed by FCols.Product instead of a SystemDefined slot. It uses MstTypeSelector, not
            // the O-prefixed selector of the attribute columns, and its group is the product
            // master type, with the enum member converted to its Int64 value for the Id.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.MstTypeSelector.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ProductMasterType) },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }

    public struct BFIBrand
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Brand binds SystemDefined18 to the brand master type group; the enum member is converted
        /// to Int64 for the Id.
        /// </summary>
        public BFIBrand(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined18.ToString(),
                Caption = "Brand",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BrandMasterType) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            // DataType is left out of the initializer and chosen here. A read-only column becomes
            // a plain text box and an editable one a master type selector. The same choice repeats
            // in Category, Sub Category, Type, Size, Colour, Sub Type, Fit, Fashion and Pattern.
            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }

        }
    }

    public struct BFICategory
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Category binds SystemDefined19 to the category master type group.
        /// </summary>
        public BFICategory(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined19.ToString(),
                Caption = "Category",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CategoryMasterType) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BFISubCategory
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Sub Category binds SystemDefined20 to the SubCategoryMaster group.
        /// </summary>
        public BFISubCategory(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined20.ToString(),
                Caption = "Sub Category",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SubCategoryMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BFIType
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Type binds SystemDefined21 to the TypeMaster group.
        /// </summary>
        public BFIType(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {

                ColumnName = FCols.SystemDefined21.ToString(),
                Caption = "Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.TypeMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BFISize
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Size maps to SystemDefined23 while Colour maps to SystemDefined22, so slot numbers
        /// follow neither the declaration order nor the order in which the columns are added.
        /// </summary>
        public BFISize(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {

                ColumnName = FCols.SystemDefined23.ToString(),
                Caption = "Size",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SizeMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BFIColour
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Colour binds SystemDefined22 to the ColourMaster group, with the same 150 width as the
        /// other main attribute columns.
        /// </summary>
        public BFIColour(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined22.ToString(),
                Caption = "Colour",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ColourMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BFIPartNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Part No, Design No and Style No use SystemDefined24, 25 and 26 with a fixed lookup type.
        /// Unlike the selector columns, their data type does not change with isReadOnly, which only
        /// sets IsReadOnly.
        /// </summary>
        public BFIPartNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined24.ToString(),
                DataType = FDataTypes.OLookup.ToString(),
                Caption = "Part No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };
        }
    }

    public struct BFIDesignNo
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Design No uses SystemDefined25, between Part No's 24 and Style No's 26.
        /// </summary>
        public BFIDesignNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined25.ToString(),
                DataType = FDataTypes.OLookup.ToString(),
                Caption = "Design No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };
        }
    }

    public struct BFIStyleNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Style No uses SystemDefined26 and is the first of the three lookups to be added.
        /// </summary>
        public BFIStyleNo(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined26.ToString(),
                DataType = FDataTypes.OLookup.ToString(),
                Caption = "Style No",
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 150,
                IsReadOnly = isReadOnly
            };
        }
    }

    /// <summary>
    /// The expiry column is keyed by an CYRARELColNames name rather than a SystemDefined column, and it
    /// has no hidden parameter.
    /// </summary>
    public struct BRGFExpiryDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Uses the date data type and sets no IsHidden value, so the caller can control only
        /// read-only, through the one flag.
        /// </summary>
        public BRGFExpiryDate(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                DataType = FDataTypes.ODate.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadOnly,
                Caption = "Expiry Date",
                Width = 150
            };
        }
    }

    /// <summary>
    /// Save button; its ColumnName is the literal "Save" rather than an enum name, and its width is
    /// 80.
    /// </summary>
    public struct BtnSave
    {
        public TransColumnPropertiesData colData;

        public BtnSave(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "Save",
                DataType = FDataTypes.OButton.ToString(),
                Caption = "Save",
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }

    public struct BtnSaveAdd
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Save Add is the only column here with a tooltip, and at 100 it is wider than the other
        /// two buttons.
        /// </summary>
        public BtnSaveAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "SaveAdd",
                DataType = FDataTypes.OButton.ToString(),
                Caption = "Save Add",
                ToolTip = "Save and Add to Body.",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }

    public struct BtnClear
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Clear button, with the literal column name "Clear" and the same 80 width as Save.
        /// </summary>
        public BtnClear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "Clear",
                DataType = FDataTypes.OButton.ToString(),
                Caption = "Clear",
                Position = position,
                Address = address,
                Width = 80
            };
        }
    }

    public struct BRGFRSP
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// RSP and MRP use SystemDefined columns with formatted text, while P Rate and both RSP
        /// discount fields use CYRARELColNames names with long text.
        /// </summary>
        public BRGFRSP(int position, string address, bool isreadonly, bool isHidend)
        {
            // RSP sits in SystemDefined27 at width 120, the width shared by all five rate columns.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined27.ToString(),
                DataType = FDataTypes.OFormattedText.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = 120,
                IsHidden = isHidend,
                IsReadOnly = isreadonly
            };
        }
    }

    public struct FIBSubType
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Sub Type, Fit, Fashion and Pattern use SystemDefined41 through 44 and are narrower, at
        /// width 100, than the other attribute columns at 150.
        /// </summary>
        public FIBSubType(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined41.ToString(),
                Caption = "Sub Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FITSubTypeMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct FIBFit
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Fit binds SystemDefined42 to the FITFit group and uses the same read-only switch as Sub
        /// Type.
        /// </summary>
        public FIBFit(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined42.ToString(),
                Caption = "Fit",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FITFit) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct FIBFashion
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Fashion binds SystemDefined43 to the FITFashionMaster group.
        /// </summary>
        public FIBFashion(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined43.ToString(),
                Caption = "Fashion",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FITFashionMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct FIBPattern
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Pattern binds SystemDefined44 to the FITPatternMaster group.
        /// </summary>
        public FIBPattern(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined44.ToString(),
                Caption = "Pattern",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.FITPatternMaster) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            if (isReadOnly)
            { colData.DataType = FDataTypes.OTextBox.ToString(); }
            else
            { colData.DataType = FDataTypes.OMstTypeSelector.ToString(); }
        }
    }

    public struct BRGFRSPDiscRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The discount rate is keyed by CYRARELColNames.RSPDiscRate as long text, and both flags
        /// pass straight through.
        /// </summary>
        public BRGFRSPDiscRate(int position, string address, bool isreadonly, bool isHidend)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FDataTypes.OLongText.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = 120,
                IsHidden = isHidend,
                IsReadOnly = isreadonly
            };
        }
    }

    public struct BRGFRSPDisc
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The discount amount is keyed by CYRARELColNames.RSPDisc, and it is added immediately
        /// after the discount rate.
        /// </summary>
        public BRGFRSPDisc(int position, string address, bool isreadonly, bool isHidend)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.RSPDisc.ToString(),
                DataType = FDataTypes.OLongText.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc",
                Width = 120,
                IsHidden = isHidend,
                IsReadOnly = isreadonly
            };
        }
    }

    public struct BRGFMRP
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// MRP uses SystemDefined73, far from the other slots in this file, with formatted text
        /// like RSP.
        /// </summary>
        public BRGFMRP(int position, string address, bool isReadonly, bool isHidend)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.SystemDefined73.ToString(),
                DataType = FDataTypes.OFormattedText.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP",
                Width = 120,
                IsHidden = isHidend,
                IsReadOnly = isReadonly
            };
        }
    }

    public struct BRGFPRateForAS
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Accepts only a hidden flag; IsReadOnly is fixed to false, so a caller cannot make P Rate
        /// read-only through this constructor.
        /// </summary>
        public BRGFPRateForAS(int position, string address,bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PRate.ToString(),
                DataType = FDataTypes.OLongText.ToString(),
                Position = position,
                Address = address,
                Caption = "P Rate",
                Width = 120,
                IsHidden = isHiden,
                IsReadOnly = false
            };
        }
    }

}
