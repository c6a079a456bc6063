/*
 * Describes the login screen's layout as data: five row heights, three header groups and the
 * columns that sit in each group. GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData and hands the same object back. Every column comes from a small struct whose
 * constructor builds one TransColumnPropertiesData from a position and a group address. The
 * address links a column to its HFD entry, and positions count from 1 again inside each group.
 * Column names follow the property names of the login data classes, so values later copied into
 * the header under those names match these fields.
 */
using CalroVio;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    public class EFRISLoginTimeDesign
    {
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The passed object is kept only when it implements IFContextMenu; otherwise the field is
        /// null, since the as cast returns null instead of throwing.
        /// </summary>
        public EFRISLoginTimeDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Adds to the lists already inside configData rather than replacing them, so calling it
        /// twice on one object would add every row and column twice. The screen class passes a
        /// freshly created FTransFeaturesData and keeps the returned reference.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = " ";
            // Five rows, numbered 0 to 4, with heights 10, 30, 35, 10 and 15, which add up to 100.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 10
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 30
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 10,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 4,
                RowHeight = 15
            });


            //----------------------Header tab --------------------------------
            var hfdParent = new HFD(0) { GBRequired = false, RowDefinitions = 0, RequiredPopup = false, address = Enums.FTabs.Header.ToString() };

            // The prefix increment makes the first position 1, not 0. The login button is the only
            // column in this group, so it gets position 1.
            int posH = 0;

            // The button's address is the text of Enums.FTabs.Header, which begins with H. That is
            // the condition ButtonProcess in the screen class checks before looking at the column
            // name.
            configData.HeaderColsList.Add(new EFLoginIn(++posH, hfdParent.address).colData);
            // Each group is added to HfdList after its columns, giving the group order Header, H1,
            // H2.
            configData.HfdList.Add(hfdParent);

            //----------------------Device tab --------------------------------
            var hfdGrid = new HFD(0) { GBRequired = true, GBName = "Device", RowDefinitions = 1, RequiredPopup = false, address = Enums.FTabs.H1.ToString() };
            // Device positions run from 1 to 8 in the order of the calls below. Moving a line
            // changes the Position of that column and of those after it.
            int posGrid = 0;

            configData.HeaderColsList.Add(new EFBranchCode(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFBranchId(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFDeviceModel(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFDeviceNo(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFDEviceStatus(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFOfflineAmount(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFOfflineDays(++posGrid, hfdGrid.address).colData);
            configData.HeaderColsList.Add(new EFOfflineValue(++posGrid, hfdGrid.address).colData);


            // The Device group is declared with GBRequired true, GBName Device and RowDefinitions
            // 1. The header group used false with no name and 0, and the Tax Payer group below
            // uses 2.
            configData.HfdList.Add(hfdGrid);
            //----------------------Tax Payer tab --------------------------------


            var hfdPayer = new HFD(0) { GBRequired = true, GBName = "Tax Payer", RowDefinitions = 2, RequiredPopup = false, address = Enums.FTabs.H2.ToString() };

            // A third counter, again starting from 0, so the twelve Tax Payer columns take
            // positions 1 to 12.
            int posP = 0;

            configData.HeaderColsList.Add(new EFBusinessName(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFContactEmail(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFContactMobile(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFContactNumber(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFDepartmentId(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFId(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFLegalName(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFNinBrn(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFPlaceOfBusiness(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFTaxpayerRegistrationStatusId(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFTaxpayerStatusId(++posP, hfdPayer.address).colData);
            configData.HeaderColsList.Add(new EFTin(++posP, hfdPayer.address).colData);

            configData.HfdList.Add(hfdPayer);


            // Returns the same instance it was given, now holding five rows, three groups and 21
            // columns (1 + 8 + 12).
            return configData;
        }
        /// <summary>
        /// Builds the login button column with data type BUTTON, a caption and width 150. Unlike
        /// the text columns it sets no label width. Its column name comes from the
        /// EFRISLogCols.EFLogin member, which ButtonProcess compares against the literal EFLogin,
        /// so the two spellings must stay equal.
        /// </summary>
        public struct EFLoginIn
        {
            public TransColumnPropertiesData colData;

            public EFLoginIn(int position, string address)
            {
                // Only Position and Address come from the caller; every other property is fixed
                // for this column.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.EFLogin.ToString(),
                    DataType = Enums.FDataTypes.BUTTON.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "EFRIS Login",
                    Width = 150,


                };
            }
        }
        /// <summary>
        /// Text column for branchCode. It is created first in the Device group, so it gets position
        /// 1 and the H1 address. The text columns in this class share width 150 and label width
        /// 120.
        /// </summary>
        public struct EFBranchCode
        {
            public TransColumnPropertiesData colData;

            public EFBranchCode(int position, string address)
            {
                // The column name keeps the spelling of the branchCode property, the key under
                // which the login copy stores its value.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.branchCode.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Branch Code",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for branchId, second in the Device group, so position 2 at address H1.
        /// </summary>
        public struct EFBranchId
        {
            public TransColumnPropertiesData colData;

            public EFBranchId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.branchId.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Branch Id",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for deviceModel, third in the Device group, so position 3.
        /// </summary>
        public struct EFDeviceModel
        {
            public TransColumnPropertiesData colData;

            public EFDeviceModel(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.deviceModel.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Device Model",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for deviceNo, fourth in the Device group, so position 4.
        /// </summary>
        public struct EFDeviceNo
        {
            public TransColumnPropertiesData colData;

            public EFDeviceNo(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.deviceNo.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Device No",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for deviceStatus, fifth in the Device group, so position 5.
        /// </summary>
        public struct EFDEviceStatus
        {
            public TransColumnPropertiesData colData;

            public EFDEviceStatus(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.deviceStatus.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Device Status",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for offlineAmount, sixth in the Device group, so position 6. It is declared
        /// as TEXT, matching the string property it is filled from.
        /// </summary>
        public struct EFOfflineAmount
        {
            public TransColumnPropertiesData colData;

            public EFOfflineAmount(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.offlineAmount.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Offline Amount",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for offlineDays, seventh in the Device group, so position 7. Like the other
        /// values it is kept as text.
        /// </summary>
        public struct EFOfflineDays
        {
            public TransColumnPropertiesData colData;

            public EFOfflineDays(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.offlineDays.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Offline Days",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for offlineValue, eighth and last in the Device group, so position 8.
        /// </summary>
        public struct EFOfflineValue
        {
            public TransColumnPropertiesData colData;

            public EFOfflineValue(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.offlineValue.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Offline Value",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }

        /// <summary>
        /// Text column for businessName. It is the first Tax Payer column, so it gets position 1
        /// and the H2 address.
        /// </summary>
        public struct EFBusinessName
        {
            public TransColumnPropertiesData colData;

            public EFBusinessName(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.businessName.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Business Name",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for contactEmail, second in the Tax Payer group, so position 2.
        /// </summary>
        public struct EFContactEmail
        {
            public TransColumnPropertiesData colData;

            public EFContactEmail(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.contactEmail.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Contact Email",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for contactMobile, third in the Tax Payer group, so position 3.
        /// </summary>
        public struct EFContactMobile
        {
            public TransColumnPropertiesData colData;

            public EFContactMobile(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.contactMobile.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Contact Mobile",
                    Width = 150,
                    LabelWidth = 120,


                };
            }
        }
        /// <summary>
        /// Text column for contactNumber, fourth in the Tax Payer group, so position 4.
        /// </summary>
        public struct EFContactNumber
        {
            public TransColumnPropertiesData colData;

            public EFContactNumber(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.contactNumber.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Contact Number",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for departmentId, fifth in the Tax Payer group, so position 5.
        /// </summary>
        public struct EFDepartmentId
        {
            public TransColumnPropertiesData colData;

            public EFDepartmentId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.departmentId.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Department Id",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for id, sixth in the Tax Payer group, so position 6. Its caption is Id.
        /// </summary>
        public struct EFId
        {
            public TransColumnPropertiesData colData;

            public EFId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.id.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Id",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for legalName, seventh in the Tax Payer group, so position 7.
        /// </summary>
        public struct EFLegalName
        {
            public TransColumnPropertiesData colData;

            public EFLegalName(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.legalName.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Legal Name",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for ninBrn, eighth in the Tax Payer group, so position 8. The caption keeps
        /// the same words.
        /// </summary>
        public struct EFNinBrn
        {
            public TransColumnPropertiesData colData;

            public EFNinBrn(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.ninBrn.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Nin Brn",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for placeOfBusiness, ninth in the Tax Payer group, so position 9.
        /// </summary>
        public struct EFPlaceOfBusiness
        {
            public TransColumnPropertiesData colData;

            public EFPlaceOfBusiness(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.placeOfBusiness.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = " Place Of Business ",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for taxpayerRegistrationStatusId, tenth in the Tax Payer group, so position
        /// 10.
        /// </summary>
        public struct EFTaxpayerRegistrationStatusId
        {
            public TransColumnPropertiesData colData;

            public EFTaxpayerRegistrationStatusId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.taxpayerRegistrationStatusId.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = " Taxpayer Registration Status Id ",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for taxpayerStatusId, eleventh in the Tax Payer group, so position 11.
        /// </summary>
        public struct EFTaxpayerStatusId
        {
            public TransColumnPropertiesData colData;

            public EFTaxpayerStatusId(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.taxpayerStatusId.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = " Tax Payer Status Id",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for taxpayerType. Its name matches the taxpayerType key that the login copy
        /// writes from the taxpayer data class.
        /// </summary>
        public struct EFTaxpayerType
        {
            public TransColumnPropertiesData colData;

            public EFTaxpayerType(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.taxpayerType.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Tax Payer Type",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
        /// <summary>
        /// Text column for tin, created twelfth and last in the Tax Payer group, so position 12. It
        /// is captioned TIN.
        /// </summary>
        public struct EFTin
        {
            public TransColumnPropertiesData colData;

            public EFTin(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = EFRISLogCols.tin.ToString(),
                    DataType = Enums.FDataTypes.TEXT.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "TIN",
                    Width = 150,
                    LabelWidth = 120,

                };
            }
        }
    }
}
