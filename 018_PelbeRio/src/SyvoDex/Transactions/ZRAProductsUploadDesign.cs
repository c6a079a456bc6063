/*
 * Builds the screen layout for a product upload transaction. GetSystemDefinedColumns adds row
 * heights and column widths to the configuration it is given. It then adds three header groups and
 * one body grid, each filled with column descriptors. Each descriptor comes from a private factory
 * method that takes a position from that group's own counter and the group's address. The update
 * and upload buttons are added only when the session database mode is not "Offline". Functionality
 * returns an empty list, so the screen defines no screen-level behaviour here.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public class ZRAProductsUploadDesign
    {
        /// <summary>
        /// Set by the constructor with an `as` cast, so it is null whenever the argument does not
        /// implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public ZRAProductsUploadDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes the configData it is given and returns that same object. DesignList,
        /// HeaderColsList, HfdList and BfdList must already exist, because Add is called on each. A
        /// second call on the same object appends a second full set of entries.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Declares three rows (heights 20, 20 and 60) and two columns (width 50 each). The
            // groups below refer to these through RowDefinitions, ColumnDefinitions and ColSpan:
            // H0 is at row 0, column 0; H1 is at row 0, column 1; the upload group is at row 1
            // across both columns; the body grid is at row 2 across both columns.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 50 });

            #region Branch

            // First header group, addressed as FTabs.H0. Its columns are stored in the shared
            // configData.HeaderColsList, and the address copied into each column is what ties that
            // column to this group.
            HFD headerDetails = new HFD(0);
            headerDetails.RowDefinitions = 0;
            headerDetails.ColumnDefinitions = 0;
            headerDetails.RequiredPopup = false;
            headerDetails.GBName = "Get Products Data";
            headerDetails.address = FTabs.H0.ToString();
            // Each position is taken with a pre-increment, so the first position is 1. Online, the
            // positions are ProductGroup 1, GetProducts 2, UpdateProducts 3, Refresh 4 and
            // RemoveInvalid 5. Offline, UpdateProducts is skipped, so Refresh becomes 3 and
            // RemoveInvalid becomes 4.
            int cnt = 0;
            configData.HeaderColsList.Add(ZRAProductGroup(++cnt, headerDetails.address));
            configData.HeaderColsList.Add(ZRAGetProducts(++cnt, headerDetails.address));
            // This is a case-sensitive comparison against "Offline", made on the static session
            // field. The field must be non-null here, because Equals is called on it.
            if (!FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(ZRAUpdateProducts(++cnt, headerDetails.address));
            }
            configData.HeaderColsList.Add(ZRARefresh(++cnt, headerDetails.address));
            configData.HeaderColsList.Add(ZRARemoveInvalid(++cnt, headerDetails.address));

            // The group descriptor is added after its columns. Its address must match the Address
            // given to those columns.
            configData.HfdList.Add(headerDetails);

            #endregion Branch

            #region ZRASideTotals

            // Second header group, at FTabs.H1. Its counter restarts, so positions repeat the
            // 1-based numbering of the first group and are unique only within one address.
            HFD headerTRADetails = new HFD(0);
            headerTRADetails.RowDefinitions = 0;
            headerTRADetails.ColumnDefinitions = 1;
            headerTRADetails.RequiredPopup = false;
            headerTRADetails.GBName = ("Upload Products Data");
            headerTRADetails.address = FTabs.H1.ToString();
            // Online, the positions are BranchId 1, HTIN 2 and UploadProducts 3. Offline, the
            // group holds only the two read-only text fields.
            int hder = 0;
            configData.HeaderColsList.Add(ZRABranchId(++hder, headerTRADetails.address));
            configData.HeaderColsList.Add(ZRAHTIN(++hder, headerTRADetails.address));
            // This is the same mode check as in the first group. Both buttons that push product
            // data appear or disappear together.
            if (!FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(ZRAUploadProducts(++hder, headerTRADetails.address));
            }
            
            configData.HfdList.Add(headerTRADetails);

            #endregion ZRASideTotals

            #region Upload
            // Third header group, at FTabs.H2. It holds one default value per product attribute,
            // using the H-prefixed column names, plus a Fill button. Its positions run from 1
            // (HBaseUnitId) to 8 (Fill).
            HFD uploadDetails = new HFD(0);
            uploadDetails.RowDefinitions = 1;
            uploadDetails.ColSpan = 2;
            uploadDetails.RequiredPopup = false;
            uploadDetails.GBName = "Upload";
            uploadDetails.address = FTabs.H2.ToString();
            int count = 0;
            configData.HeaderColsList.Add(ZRAHBaseUnitId(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHPackageUnitId(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHCountryId(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHProductClass(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHProductClassication(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHTaxclassId(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAHTaxRate(++count, uploadDetails.address));
            configData.HeaderColsList.Add(ZRAGetFill(++count, uploadDetails.address));
            configData.HfdList.Add(uploadDetails);
            #endregion Upload
            #region MemberLevels

            // Body grid, shown on a tab named "Products". Unlike the header groups, its columns go
            // into the grid's own bodyColsList rather than configData.HeaderColsList.
            BFD memberBfdDetails = new BFD(1);
            memberBfdDetails.address = FTabs.Body.ToString();
            memberBfdDetails.TabName = "Products";
            memberBfdDetails.RowDefinitions = 2;
            memberBfdDetails.ColSpan = 2;
            memberBfdDetails.SetDonotShowFilterRow(1);
            // Grid positions run from 1 to 11 in the order added: IsUploaded, ProductId,
            // ProductCode, BaseUnitId, PackageUnitId, CountryId, ProductClassId, ClassificationId,
            // TaxClassId, TaxRateId, DefaultRate.
            int gridcnt = 0;

            memberBfdDetails.bodyColsList.Add(ZRAIsUploaded(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRAProductId(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRAProductCode(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRABaseUnitId(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRAPackageUnitId(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRACountryId(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRAProductClass(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRAProductClassication(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRATaxClass(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRATaxRate(++gridcnt, memberBfdDetails.address));
            memberBfdDetails.bodyColsList.Add(ZRADefaultRate(++gridcnt, memberBfdDetails.address));
            configData.BfdList.Add(memberBfdDetails);
            #endregion MemberLevels

            return configData;
        }

        /// <summary>
        /// Every factory below builds a new TransColumnPropertiesData on each call. Only position
        /// and address come from the caller; the name, type, caption and width are fixed.
        /// ColumnName is the key the rest of the screen uses, so renaming one changes which field
        /// the column binds to.
        /// </summary>
        private TransColumnPropertiesData ZRAGetProducts(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "GetProducts",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Get Products",
            };
        }
        private TransColumnPropertiesData ZRAGetFill(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Fill",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Fill",
            };
        }
        /// <summary>
        /// Unlike the other selection columns, this one uses the LookUp type and sets no
        /// MstTypeGroup.
        /// </summary>
        private TransColumnPropertiesData ZRAProductGroup(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ProductGroupId",
                DataType = FDataTypes.LookUp.ToString(),
                Caption = "Product Group",
                Position = position,
                Address = address,
                Width = 200
            };
        }
        /// <summary>
        /// A label with a single-space caption. It is the only factory whose width comes from the
        /// caller instead of being fixed.
        /// </summary>
        private TransColumnPropertiesData ZRAEmptyLbl(int position, string address, int width)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "LBL",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = width,
                Caption = " ",
            };
        }
        /// <summary>
        /// Added only when the database mode is not "Offline".
        /// </summary>
        private TransColumnPropertiesData ZRAUpdateProducts(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "UpdateProducts",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Update Products",
            };
        }
        /// <summary>
        /// Added to the H1 group, and only when the database mode is not "Offline".
        /// </summary>
        private TransColumnPropertiesData ZRAUploadProducts(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "UploadProducts",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Upload Products",
            };
        }
        private TransColumnPropertiesData ZRARefresh(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Refresh",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Refresh",
            };
        }

        /// <summary>
        /// The only column in this file that sets a ToolTip. The tooltip text gives the button's
        /// purpose more fully than its caption does.
        /// </summary>
        private TransColumnPropertiesData ZRARemoveInvalid(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "RemoveInvalid",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Remove Invalid",
                ToolTip = "Remove Invalid Rows And Export",
            };
        }
        /// <summary>
        /// The column name "HTIN" differs from its caption "TPIN", so code must look it up as
        /// "HTIN". It is required and also read-only, so its value has to be filled in by code, not
        /// typed by the user.
        /// </summary>
        private TransColumnPropertiesData ZRAHTIN(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HTIN",
                DataType = FDataTypes.TextView.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "TPIN",
                IsRequired = true,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Read-only but not marked required, unlike HTIN, which sits beside it in the same group.
        /// </summary>
        private TransColumnPropertiesData ZRABranchId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "BranchId",
                DataType = FDataTypes.TextView.ToString(),
                Position = position,
                Address = address,
                Caption = "BranchId",
                IsReadOnly = true,
                Width = 100
            };
        }
        /// <summary>
        /// A check box column named "Selected", with width 80.
        /// </summary>
        private TransColumnPropertiesData ZRASelect(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Selected",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Selected",
                Width = 80
            };
        }
        /// <summary>
        /// Both required and read-only in the grid. Rows must therefore arrive with ProductId
        /// already set.
        /// </summary>
        private TransColumnPropertiesData ZRAProductId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ProductId",
                DataType = FDataTypes.TextBox.ToString(),
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Product",
                IsReadOnly = true,
                Width = 250
            };
        }
        /// <summary>
        /// A paged lookup. Its MstTypeGroup.Id is the numeric value of MstTypeGroups._1120BaseUnit,
        /// converted to long, and that id selects the group of values the lookup offers.
        /// </summary>
        private TransColumnPropertiesData ZRABaseUnitId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "BaseUnitId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1120BaseUnit)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Base Unit",
                Width = 150
            };
        }
        /// <summary>
        /// Header counterpart of ZRABaseUnitId. It uses the same lookup group under the name
        /// "HBaseUnitId", so a header default and the grid cell are kept apart by name.
        /// </summary>
        private TransColumnPropertiesData ZRAHBaseUnitId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HBaseUnitId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1120BaseUnit)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Base Unit",
                Width = 150
            };
        }
        /// <summary>
        /// Lookup group comes from MstTypeGroups._1971PackagingUnit. It matches ZRAHPackageUnitId
        /// except for the column name.
        /// </summary>
        private TransColumnPropertiesData ZRAPackageUnitId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "PackageUnitId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1971PackagingUnit)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Package Unit",
                Width = 150
            };
        }
        private TransColumnPropertiesData ZRAHPackageUnitId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HPackageUnitId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1971PackagingUnit)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Package Unit",
                Width = 150
            };
        }
        /// <summary>
        /// The lookup draws on the MstTypeGroups.Country group and is required in the grid.
        /// </summary>
        private TransColumnPropertiesData ZRACountryId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "CountryId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Country)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Country",
                Width = 150
            };
        }
        private TransColumnPropertiesData ZRAHCountryId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HCountryId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Country)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Country",
                Width = 150
            };
        }
        /// <summary>
        /// Read-only text view, so the code shown in the grid cannot be edited.
        /// </summary>
        private TransColumnPropertiesData ZRAProductCode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ProductCode",
                DataType = FDataTypes.TextView.ToString(),
                Position = position,
                Address = address,
                Caption = "Code",
                IsReadOnly = true,
                Width = 150
            };
        }
        /// <summary>
        /// The grid version is 120 wide, while the header version ZRAHProductClass is 150 wide.
        /// Both use MstTypeGroups._1693ProductClass.
        /// </summary>
        private TransColumnPropertiesData ZRAProductClass(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ProductClassId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1693ProductClass)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Product Class",
                Width = 120
            };
        }
        private TransColumnPropertiesData ZRAHProductClass(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HProductClassId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups._1693ProductClass)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Product Class",
                Width = 150
            };
        }
        /// <summary>
        /// Takes its lookup id from MstTypeId, not MstTypeGroups. It is not marked required,
        /// although its header counterpart ZRAHProductClassication is.
        /// </summary>
        private TransColumnPropertiesData ZRAProductClassication(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ClassificationId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Classification)
                },
                Position = position,
                Address = address,
                Caption = "Classification Code",
                Width = 120
            };
        }
        private TransColumnPropertiesData ZRAHProductClassication(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HClassificationId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Classification)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Classification Code",
                Width = 150
            };
        }
        /// <summary>
        /// Required in the grid. The header default, ZRAHTaxclassId, uses the same
        /// MstTypeId.TaxClass lookup but is not required.
        /// </summary>
        private TransColumnPropertiesData ZRATaxClass(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "TaxClassId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxClass)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Tax Class",
                Width = 150
            };
        }
        /// <summary>
        /// Not required, so the upload group's tax class default may stay empty.
        /// </summary>
        private TransColumnPropertiesData ZRAHTaxclassId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HTaxClassId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxClass)
                },
                Position = position,
                Address = address,
                Caption = "Tax Class",
                Width = 150
            };
        }
        /// <summary>
        /// Required in the grid. The header counterpart, ZRAHTaxRate, is not.
        /// </summary>
        private TransColumnPropertiesData ZRATaxRate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "TaxRateId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxRate)
                },
                IsRequired = true,
                Position = position,
                Address = address,
                Caption = "Tax Rate",
                Width = 150
            };
        }
        /// <summary>
        /// Not required, unlike the grid's TaxRateId.
        /// </summary>
        private TransColumnPropertiesData ZRAHTaxRate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HTaxRateId",
                DataType = FDataTypes.PagedLookUp.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.TaxRate)
                },
                Position = position,
                Address = address,
                Caption = "Tax Rate",
                Width = 150
            };
        }
        /// <summary>
        /// The only numeric (FNumber) column in this file. It is required, so each grid row needs a
        /// rate.
        /// </summary>
        private TransColumnPropertiesData ZRADefaultRate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "DefaultRate",
                DataType = FDataTypes.FNumber.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate",
                Width = 100,
                IsRequired =true
            };
        }
        /// <summary>
        /// Plain text view that is neither read-only nor required. It sits at position 1, so it is
        /// the first grid column.
        /// </summary>
        private TransColumnPropertiesData ZRAIsUploaded(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "IsUploaded",
                DataType = FDataTypes.TextView.ToString(),
                Position = position,
                Address = address,
                Caption = "Is Uploaded",
                Width = 90
            };
        }
        #region Functinality
        /// <summary>
        /// Ignores configData and returns a new, empty list on every call.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
        #endregion
    }
}
