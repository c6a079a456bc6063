/*
 * Describes a device initialisation screen as data: header groups, grid tabs and their columns,
 * each column a TransColumnPropertiesData made by a small factory method. GetSystemDefinedColumns
 * fills the given FTransFeaturesData with row and column sizes, a default view name and two header
 * groups. The second group leaves out its Save Classification Codes button when the session runs
 * Offline. The three internal Get…BFD methods each add one read-only grid tab for standard codes,
 * classification codes or stock items, and are called separately from the header setup. Column
 * positions come from a counter incremented before each add, so they start at 1 in list order.
 */
using CalroVio;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;

namespace  JalveRio.Views
{
    public class ZRADeviceInitilazationConfigDesign
    {

        /// <summary>
        /// Context menu taken from the constructor argument.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public ZRADeviceInitilazationConfigDesign(object obj)
        {

            // The as cast gives null instead of throwing when obj does not implement
            // IFContextMenu, so this field may be null.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates the configData passed in and returns that same instance. Its DesignList,
        /// HeaderColsList and HfdList must already exist, since items are added to each.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            // Three row entries (heights 20, 20 and 60) and one column entry (width 100). Header
            // uses RowDefinitions 0, Header2 uses 1, and every body tab uses 2, matching these
            // three rows.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 100 });


            // Default view name for the screen, kept exactly as spelled.
            configData.DefaultVS = "Initilazation";


            #region HFD -1


            HFD Header = new HFD(0);
            Header.RowDefinitions = 0;
            Header.ColumnDefinitions = 0;
            Header.RequiredPopup = false;
            Header.GBName = "Device Initilazation";
            // Every column in this group is built with this address. That is how a column in the
            // flat HeaderColsList is tied to HFD1 rather than HFD2.
            Header.address = CalroVio.Enums.FTabs.HFD1.ToString();
            // Positions are taken with ++ZRs, so the first column gets 1. Branches is 1, HTIN 2,
            // BranchId 3, DeviceSerialNo 4 and Initilize 5.
            int ZRs = 0;
            configData.HeaderColsList.Add(ZRAHBranchId(++ZRs, Header.address));
            configData.HeaderColsList.Add(ZRAHTIN(++ZRs, Header.address));
            configData.HeaderColsList.Add(ZRABranchId(++ZRs, Header.address));
            configData.HeaderColsList.Add(ZRADeviceSerialNo(++ZRs, Header.address));
            configData.HeaderColsList.Add(ZRAInitilize(++ZRs, Header.address));

            // The group itself is added after its columns. Its columns reach HeaderColsList
            // through the Address they carry, not through the HFD object.
            configData.HfdList.Add(Header);
            #endregion


            #region HFD -1
            HFD Header2 = new HFD(0);
            Header2.RowDefinitions = 1;
            Header2.ColumnDefinitions = 0;
            Header2.RequiredPopup = false;
            Header2.GBName = "Standard Codes And ClassificationCodes";
            // HFD2 address, which separates these columns from the first group's within the same
            // HeaderColsList.
            Header2.address = CalroVio.Enums.FTabs.HFD2.ToString();
            // Separate counter, so numbering restarts at 1 for this group.
            int ZRZZs = 0;
            configData.HeaderColsList.Add(ZRALastReqDate(++ZRZZs, Header2.address));
            configData.HeaderColsList.Add(ZRASelectCodes(++ZRZZs, Header2.address));
            configData.HeaderColsList.Add(ZRAClassificationCodes(++ZRZZs, Header2.address));
            // String.Equals here is ordinal and case-sensitive, so only the exact value "Offline"
            // hides the button. _dataBaseMode must not be null, because Equals is called on it.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(ZRASaveClassificationCodes(++ZRZZs, Header2.address));
            } 
            // Because positions come from the counter, this button is 5 online and 4 offline, so
            // numbering has no gap either way.
            configData.HeaderColsList.Add(ZRASelectStockItems(++ZRZZs, Header2.address));

            configData.HfdList.Add(Header2);
            #endregion

            return configData;
        }

        /// <summary>
        /// Adds the Standard Codes tab to configData.BfdList. Each call adds another BFD, so
        /// calling it twice gives two such tabs.
        /// </summary>
        internal void GetStandardBFD(FTransFeaturesData configData)
        {

            #region 'BFD' -2

            BFD BFD1 = new BFD(1);
            BFD1.address = CalroVio.Enums.FTabs.BFD1.ToString();
            BFD1.TabName = "Standard Codes";
            BFD1.RowDefinitions = 2;
            // The restriction constant is converted to its integer value before being passed. The
            // other two tabs set the same restriction.
            BFD1.SetDonotShowFilterRow((int)CalroVio.Enums.FilterRowConstactRestrictions.DoNotAllowFilterRow);
            // Positions 1 to 6: the three class-level fields first, then the three detail fields.
            int ZRs = 0;
            // The first three column names match ClsList properties (cdCls, cdClsNm, userDfnNm1).
            BFD1.bodyColsList.Add(ZRAcdCls(++ZRs, BFD1.address));
            BFD1.bodyColsList.Add(ZRAcdClsNm(++ZRs, BFD1.address));
            BFD1.bodyColsList.Add(ZRAuserDfnNm1(++ZRs, BFD1.address));
            // The next three column names match DtlList properties (cd, cdNm, userDfnCd1).
            BFD1.bodyColsList.Add(ZRAcd(++ZRs, BFD1.address));
            BFD1.bodyColsList.Add(ZRAcdNm(++ZRs, BFD1.address));
            BFD1.bodyColsList.Add(ZRAuserDfnCd1(++ZRs, BFD1.address));
            configData.BfdList.Add(BFD1);

            #endregion
        }

        /// <summary>
        /// Adds the Classification Codes tab: six read-only string columns at positions 1 to 6,
        /// each with its own BFD2 address.
        /// </summary>
        internal void GetClassificationBFD(FTransFeaturesData configData)
        {
            #region 'BFD' -3

            BFD BFD2 = new BFD(1);
            BFD2.address = CalroVio.Enums.FTabs.BFD2.ToString();
            BFD2.TabName = "Classification Codes";
            BFD2.RowDefinitions = 2;
            BFD2.SetDonotShowFilterRow((int)CalroVio.Enums.FilterRowConstactRestrictions.DoNotAllowFilterRow);
            int ZRs = 0;
            BFD2.bodyColsList.Add(ZRAItemClsCd(++ZRs, BFD2.address));
            BFD2.bodyColsList.Add(ZRAItemClsNm(++ZRs, BFD2.address));
            BFD2.bodyColsList.Add(ZRAItemClsLvl(++ZRs, BFD2.address));
            BFD2.bodyColsList.Add(ZRATaxTyCd(++ZRs, BFD2.address));
            BFD2.bodyColsList.Add(ZRAMjrTgYn(++ZRs, BFD2.address));
            BFD2.bodyColsList.Add(ZRAUseYn(++ZRs, BFD2.address));


            configData.BfdList.Add(BFD2);

            #endregion
        }

        /// <summary>
        /// Adds the Get Stock Items tab: ten read-only string columns at positions 1 to 10.
        /// </summary>
        internal void GetSelectStockItemsBFD(FTransFeaturesData configData)
        {
            #region 'BFD' -4

            BFD BFD3 = new BFD(1);
            BFD3.address = CalroVio.Enums.FTabs.BFD3.ToString();
            BFD3.TabName = "Get Stock Items";
            BFD3.RowDefinitions = 2;
            BFD3.SetDonotShowFilterRow((int)CalroVio.Enums.FilterRowConstactRestrictions.DoNotAllowFilterRow);
            int ZRs = 0;
            BFD3.bodyColsList.Add(ZRATaskCode(++ZRs, BFD3.address));
            // dclDe is typed String, unlike LastReqDate, which is typed DateTime.
            BFD3.bodyColsList.Add(ZRADeclarationDate(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAItemSequence(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAHSCode(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAClsCd(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAitemCd(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAimptItemSttsCd(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAremark(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAmodrNm(++ZRs, BFD3.address));
            BFD3.bodyColsList.Add(ZRAmodrId(++ZRs, BFD3.address));

            configData.BfdList.Add(BFD3);

            #endregion
        }



        #region HFD Property Columns
        /// <summary>
        /// Button column in HFD1, with the same text as ColumnName and caption.
        /// </summary>
        private TransColumnPropertiesData ZRAInitilize(int position, string address)
        {

            // DataType is stored as the enum member's name, through ToString, rather than as the
            // enum itself.
            return new TransColumnPropertiesData
            {
                ColumnName = "Initilize",
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Initilize",

            };
        }
        /// <summary>
        /// The options screens in this project identify a clicked header button by ColumnName (for
        /// example "Save"), not by Caption. The ColumnName values on these buttons are therefore
        /// the ones to keep stable.
        /// </summary>
        private TransColumnPropertiesData ZRASelectCodes(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "SelectCodes",
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Select Standard Codes",
            };
        }
        private TransColumnPropertiesData ZRAClassificationCodes(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "ClassificationCodes",
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Select Classification Codes",
            };
        }
        /// <summary>
        /// This is the one button column here with a Foreground set, green. It is added only when
        /// the session is not Offline.
        /// </summary>
        private TransColumnPropertiesData ZRASaveClassificationCodes(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "SaveClassificationCodes",
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Save Classification Codes",
                Foreground = "Green"
            };
        }
        private TransColumnPropertiesData ZRASelectStockItems(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "SelectStockItems",
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Caption = "Get Stock Items",
            };
        }

        /// <summary>
        /// Popup column named Branches, required, with no Width set. MstTypeGroup.Id comes from
        /// Convert.ToInt64 on the dcBranch enum member, which yields that member's underlying
        /// numeric value.
        /// </summary>
        private TransColumnPropertiesData ZRAHBranchId(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "Branches",
                DataType = Enums.FDataTypes.AsyncPupUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(Enums.MstTypeGroups.dcBranch) },
                Position = position,
                Address = address,
                Caption = "Branch",
            };
        }
        /// <summary>
        /// ColumnName is HTIN but the caption reads TPIN. Code that looks the column up must use
        /// HTIN. The column is flagged both required and read-only.
        /// </summary>
        private TransColumnPropertiesData ZRAHTIN(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "HTIN",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "TPIN",
                IsRequired = true,
                IsReadOnly = true


            };
        }

        /// <summary>
        /// The only column in this class that sets LabelWidth (150). It is also required and
        /// read-only.
        /// </summary>
        private TransColumnPropertiesData ZRADeviceSerialNo(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "DeviceSerialNo",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 150,
                Width = 300,
                Caption = "Device Serial No",
                IsRequired = true,
                IsReadOnly = true
            };
        }
        #endregion

        #region BFD Property Columns
        /// <summary>
        /// Although it sits among the body column builders, GetSystemDefinedColumns adds it to the
        /// HFD1 header at position 3.
        /// </summary>
        private TransColumnPropertiesData ZRABranchId(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "BranchId",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "BranchId",
                IsReadOnly = true,
                Width = 100,
            };
        }
        /// <summary>
        /// Detail code column. It and the other tab columns below are all read-only strings that
        /// differ only in name, caption and width.
        /// </summary>
        private TransColumnPropertiesData ZRAcd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "cd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Code",
                IsReadOnly = true,
                Width = 120
            };
        }
        private TransColumnPropertiesData ZRAcdNm(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "cdNm",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Code Name",
                IsReadOnly = true,
                Width = 300
            };
        }
        /// <summary>
        /// Caption repeats the ColumnName as is, as does userDfnNm1 below.
        /// </summary>
        private TransColumnPropertiesData ZRAuserDfnCd1(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "userDfnCd1",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "userDfnCd1",
                IsReadOnly = true,
                Width = 150
            };
        }
        /// <summary>
        /// Class-level code column, placed first in the Standard Codes tab.
        /// </summary>
        private TransColumnPropertiesData ZRAcdCls(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "cdCls",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Class Code",
                IsReadOnly = true,
                Width = 100
            };
        }
        private TransColumnPropertiesData ZRAcdClsNm(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "cdClsNm",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Class Code Name",
                IsReadOnly = true,
                Width = 250
            };
        }
        private TransColumnPropertiesData ZRAuserDfnNm1(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "userDfnNm1",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "userDfnNm1",
                IsReadOnly = true,
                Width = 150
            };
        }

        /// <summary>
        /// Classification tab columns use lower camel case names, in the same style as the response
        /// property names.
        /// </summary>
        private TransColumnPropertiesData ZRAItemClsCd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "itemClsCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Item Cls Cd",
                IsReadOnly = true,
                Width = 120
            };
        }
        private TransColumnPropertiesData ZRAItemClsNm(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "itemClsNm",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Item Cls Nm",
                IsReadOnly = true,
                Width = 350
            };
        }
        private TransColumnPropertiesData ZRAItemClsLvl(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "itemClsLvl",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Item Cls Lvl",
                IsReadOnly = true,
                Width = 100
            };
        }
        /// <summary>
        /// Column name taxTyCd. The caption splits it only partly, as "Tax TyCd".
        /// </summary>
        private TransColumnPropertiesData ZRATaxTyCd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "taxTyCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Tax TyCd",
                IsReadOnly = true,
                Width = 100
            };
        }
        private TransColumnPropertiesData ZRAMjrTgYn(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "mjrTgYn",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Mjr TgYn",
                IsReadOnly = true,
                Width = 100
            };
        }
        private TransColumnPropertiesData ZRAUseYn(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "useYn",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "use Yn",
                IsReadOnly = true,
                Width = 100
            };
        }

        /// <summary>
        /// DateTime typed header column with no IsReadOnly flag set, unlike most of the columns in
        /// this class.
        /// </summary>
        private TransColumnPropertiesData ZRALastReqDate(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "LastReqDate",
                DataType = Enums.FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Last Req Date"

            };
        }

        /// <summary>
        /// Stock item columns mostly use width 80. The exceptions are taskCd and hsCd (80 as well),
        /// dclDe at 110 and itemSeq at 70.
        /// </summary>
        private TransColumnPropertiesData ZRATaskCode(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "taskCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Task Code",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRADeclarationDate(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "dclDe",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                Caption = "Declaration Date",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAItemSequence(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "itemSeq",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 70,
                Caption = "Item Seq",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAHSCode(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "hsCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "HS Code",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// ColumnName ClsCd starts with a capital letter, unlike the other camel case stock item
        /// names. Lookups by name must match that exact case.
        /// </summary>
        private TransColumnPropertiesData ZRAClsCd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "ClsCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "ClsCd",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAitemCd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "itemCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "ItemCd",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAimptItemSttsCd(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "imptItemSttsCd",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "imptItemSttsCd",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAremark(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "remark",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "Remark",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAmodrNm(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "modrNm",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "ModrNm",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData ZRAmodrId(int position, string address)
        {

            return new TransColumnPropertiesData
            {
                ColumnName = "modrId",
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                Caption = "ModrId",
                IsReadOnly = true
            };
        }
        #endregion

        #region Header Rules
        /// <summary>
        /// Returns a new empty list on every call, so the screen gets no screen-level rules.
        /// Callers may modify the returned list without affecting later calls.
        /// </summary>
        internal System.Collections.Generic.List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new System.Collections.Generic.List<ScreenLevelFunctionalityData>();
        }
        #endregion
    }
}
