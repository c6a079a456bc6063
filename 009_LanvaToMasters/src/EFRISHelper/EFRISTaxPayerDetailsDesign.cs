/*
 * Describes the layout of the tax payer lookup form as data: three row heights, three header
 * sections and the columns in each, all appended to a caller-supplied FMstFeaturesData. A search
 * section holds the editable TIN box and the button that starts the lookup. A thin section holds
 * one empty label. A details section holds eight read-only boxes that the window fills from the
 * lookup response. Every column name comes from TPEnum.ToString(), and the window uses those same
 * strings as header-data keys, so a column and its enum member must stay in step.
 */
using System;
using System.Windows;
using FI_SessionLib.Constants;
using ZenviRex.MastersData;
using ZenviRex.Helpers;
using CalroVio.Enums;
using LanvaTo.Masters.Helpers;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters.EFRISHelper
{
    public class EFRISTaxPayerDetailsDesign
    {
        /// <summary>
        /// Mutates configData in place and returns the same instance, so a caller may ignore the
        /// return value. Nothing is cleared or checked first, so calling it twice on one object
        /// appends every row, section and column a second time.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // Rows 0 and 2 are 30 high and row 1 is 10; these Row numbers match the RowDefinitions
            // values 0, 1 and 2 given to the three sections below.
            configData.DesignList.Add(new MstConfigDesignData
            {
                Row = 0,
                RowHeight = 30
            });

            configData.DesignList.Add(new MstConfigDesignData
            {
                Row = 1,
                RowHeight = 10
            });

            configData.DesignList.Add(new MstConfigDesignData
            {
                Row = 2,
                RowHeight = 30
            });


            // Search section H1, on row 0, holds the editable TIN box and the lookup button.
            MstHFD Hfd1 = new MstHFD(0);
            Hfd1.RowDefinitions = 0;
            Hfd1.address = FTabs.H1.ToString();
            Hfd1.TabItemName = "Search";

            // Each section keeps its own counter and pre-increments it, so positions start at 1
            // within a section: HTIN gets 1 and GetTaxPayer gets 2.
            int hf1 = 0;
            configData.HeaderColsList.Add(GetHTin(++hf1, Hfd1.address));
            configData.HeaderColsList.Add(GetTaxPayer(++hf1, Hfd1.address));

            // Details section H3 sits on row 2; its columns get positions 1 to 8 in the order
            // added, with TIN first and taxpayerType last.
            MstHFD Hfd = new MstHFD(0);
            Hfd.RowDefinitions = 2;
            Hfd.TabItemName = "Tax Payer Details";
            Hfd.address = FTabs.H3.ToString();

            int hf = 0;
            configData.HeaderColsList.Add(TINNumber(++hf, Hfd.address));
            configData.HeaderColsList.Add(ninBrn(++hf, Hfd.address));
            configData.HeaderColsList.Add(legalName(++hf, Hfd.address));
            configData.HeaderColsList.Add(businessName(++hf, Hfd.address));
            configData.HeaderColsList.Add(contactNumber(++hf, Hfd.address));
            configData.HeaderColsList.Add(contactEmail(++hf, Hfd.address));
            configData.HeaderColsList.Add(address(++hf, Hfd.address));
            configData.HeaderColsList.Add(taxpayerType(++hf, Hfd.address));

            // Section H2, on the short row 1, carries only an empty label and sets no TabItemName.
            MstHFD Hfd2 = new MstHFD(0);
            Hfd2.RowDefinitions = 1;
            Hfd2.address = FTabs.H2.ToString();

            int hf2 = 0;
            configData.HeaderColsList.Add(GetEmptyLabel(++hf2, Hfd2.address));

            // Sections are listed in address order H1, H2, H3, which differs from the order they
            // were built in.
            configData.HfdList.Add(Hfd1);
            configData.HfdList.Add(Hfd2);
            configData.HfdList.Add(Hfd);

            return configData;
        }

        /// <summary>
        /// Button column; the window's HButtonProcess matches on this ColumnName and on an address
        /// beginning with "H" to start the lookup.
        /// </summary>
        private FMstColumnPropertiesData GetTaxPayer(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.GetTaxPayer.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Get TaxPayer",
            };
        }

        /// <summary>
        /// Label with an empty ColumnName and no Caption, used as the only column of section H2.
        /// </summary>
        private FMstColumnPropertiesData GetEmptyLabel(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = "",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 120,
            };
        }

        /// <summary>
        /// The only editable text box in the form; the window reads it under the HTIN key and sends
        /// it as the tin to look up. It shares the caption "TIN" with the read-only TIN column, but
        /// the two keys differ.
        /// </summary>
        private FMstColumnPropertiesData GetHTin(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.HTIN.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Width = 180,
                Caption = "TIN",
            };
        }
        /// <summary>
        /// This and the other result columns below are read-only and set no Width; the window
        /// blanks and refills them after each lookup.
        /// </summary>
        private FMstColumnPropertiesData TINNumber(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.TIN.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TIN",
                IsReadOnly = true,
            };
        }
        private FMstColumnPropertiesData ninBrn(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.ninBrn.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Nin Brn",
                IsReadOnly = true,
            };
        }

        private FMstColumnPropertiesData legalName(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.legalName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Legal Name",
                IsReadOnly = true,
            };
        }
        private FMstColumnPropertiesData businessName(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.businessName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Business Name",
                IsReadOnly = true,
            };
        }
        private FMstColumnPropertiesData contactNumber(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.contactNumber.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Contact Number",
                IsReadOnly = true,
            };
        }
        private FMstColumnPropertiesData contactEmail(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.contactEmail.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Contact Email",
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// Inside this method the name address refers to the string parameter, so Address receives
        /// the section address.
        /// </summary>
        private FMstColumnPropertiesData address(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.address.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Address",
                IsReadOnly = true,
            };
        }
        private FMstColumnPropertiesData taxpayerType(int position, string address)
        {
            return new FMstColumnPropertiesData
            {
                ColumnName = TPEnum.taxpayerType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TaxPayer Type",
                IsReadOnly = true,
            };
        }
    }
}
