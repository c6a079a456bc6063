
/*
 * Builds grid column definitions for the show room screens. Each struct wraps one public colData
 * field and fills it in its constructor from the caller's position and address plus fixed values.
 * A caller writes, say, new AutoSR_Rate(3, addr).colData to get a ready column. Column names, data
 * types and table bindings come from enum members turned into strings, so the stored text is each
 * member's name. Some constructors set DataType in the initializer and then replace it when the
 * column is read-only, so the final type depends on that flag. The types are grouped for shared
 * DMS columns, PDI job cards and sales invoice lines.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace PelbeRio.ShowRoom.SRHelper
{
    /// <summary>
    /// Check box column. Its ColumnName is the text of AutoSR_TransCols.Refresh, which enum
    /// ToString gives as "Refresh". No TableName or TableColumnName is set, so this code does not
    /// tie it to a stored table column.
    /// </summary>
    public struct AutoSR_Refresh
    {
        /// <summary>
        /// Only the constructor fills this field. new AutoSR_Refresh() or default(AutoSR_Refresh)
        /// skips the constructor and leaves colData at its type's default value. The same holds for
        /// every struct here.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Width is fixed at 100. Only the grid position and address come from the caller.
        /// </summary>
        public AutoSR_Refresh(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Refresh.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Refresh",
                Width = 100
            };
        }
    }

    /// <summary>
    /// Check box column captioned "Delete Selected Items". It is wider than the Refresh column (170
    /// against 100) to fit that caption, and like Refresh it sets no table binding.
    /// </summary>
    public struct AutoSR_DSItems
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Through ishidden the caller decides whether the column is hidden. Every other setting is
        /// fixed.
        /// </summary>
        public AutoSR_DSItems(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.DSItems.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Delete Selected Items",
                Width = 170,
                IsHidden = ishidden
            };
        }
    }


    #region DMS Common
    //VehicleTypeId
    public struct AutoSR_VehicleTypeId
    {
        /// <summary>
        /// Holds the finished column. Callers read it after construction, since the struct has no
        /// other members.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// This column is backed by the vehicle type master list. When it is read-only, the
        /// DataType set below is replaced by LongMst.
        /// </summary>
        public AutoSR_VehicleTypeId(int position, string address, bool IsReadOnly = false, bool IsHidden = false)
        {
            // The master group id comes from Convert.ToInt64 on the enum member, which yields its
            // underlying numeric value, not its name. The column is bound to VehicleTypeId in
            // FI_Trans_ASM_Products and uses the delete-confirm edit category.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleTypeId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Type",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Mst_ASM_ProductDetails_VehicleType)
                },
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleTypeId.ToString(),
                Width = 150d,
                IsReadOnly = IsReadOnly,
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.Table_With_Delete_Confirm.ToString()
            };

            // A read-only vehicle type is shown as a master rather than a dropdown, as the read-only
            // vehicle model is, so the user cannot open the list at all. This swap happens after
            // the initializer, so the DataType set above holds only when IsReadOnly is false.
            if(IsReadOnly)
            {
                colData.DataType = FDataTypes.LongMst.ToString();
            }
        }

    }

    //VehicleColorId
    public struct AutoSR_ColorId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Unlike the vehicle type column, this one has no MstTypeGroup and no IsHidden option. It
        /// sets IsRequired to true whatever IsReadOnly is, so a read-only colour column is still
        /// marked required. BaseOnColumnName names the VehicleModelId column of the same table.
        /// </summary>
        public AutoSR_ColorId(int position, string address, bool IsReadOnly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Color",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                BaseOnColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                Width = 150d,
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
            // Read-only turns the colour dropdown into LongMst, the same way the vehicle type
            // column does. The BaseOnColumnName link is kept, but a read-only column never opens
            // the filtered list.
            if (IsReadOnly)
            {
                colData.DataType = FDataTypes.LongMst.ToString();
            }
        }

    }

    //ChassisNos
    public struct AutoSR_ChassisNos
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Fixed read-only form: captioned "Chassis Nos", with IsReadOnly always true and
        /// IsRequired left unset. It is bound to ChassisNos in FI_Trans_ASM_Products.
        /// </summary>
        public AutoSR_ChassisNos(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ChassisNos.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis Nos",
                IsReadOnly = true,
                Width = 150d,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.ChassisNos.ToString()
            };
        }

        /// <summary>
        /// Overload for callers that choose the flags. It sets no Caption, so the caption keeps the
        /// type's starting value rather than "Chassis Nos". Called with IsReadOnly true and
        /// isrequired false, it gives the same binding as the short form but without that caption.
        /// </summary>
        public AutoSR_ChassisNos(int position, string address, bool IsReadOnly, bool isrequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ChassisNos.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.ChassisNos.ToString(),
                Position = position,
                Address = address,
                Width = 150d,
                IsReadOnly = IsReadOnly,
                IsRequired = isrequired
            };
        }

    }

    //EngineNos
    public struct AutoSR_EngineNos
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Read-only engine number column. Unlike AutoSR_ChassisNos, neither overload sets a
        /// TableName or TableColumnName, so this code does not bind it to a table column.
        /// </summary>
        public AutoSR_EngineNos(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.EngineNos.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Engine No's",
                IsReadOnly = true,
                Width = 150d
            };
        }

        /// <summary>
        /// Flag-taking overload. As with the chassis overload it sets no Caption, so "Engine No's"
        /// appears only in the two-argument form.
        /// </summary>
        public AutoSR_EngineNos(int position, string address, bool IsReadOnly, bool isrequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.EngineNos.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                Position = position,
                Address = address,
                Width = 150d,
                IsReadOnly = IsReadOnly,
                IsRequired = isrequired
            };
        }

    }

    //Disc
    public struct AutoSR_Disc
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The discount amount, a decimal, which the screens also turn back into a rate when it is
        /// typed. It is stored in the Dis column.
        /// </summary>
        public AutoSR_Disc(int position, string address)
        {
            // ColumnName and TableColumnName come from two different enums. The grid name is the
            // text of AutoSR_TransCols.Disc, while the stored column is FTableColumns.Dis, so the
            // two names differ and a lookup must use the right one.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Disc.ToString(),
                DataType = FDataTypes.FDecimalLabel.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc",
                Width = 100,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.Dis.ToString()
            };
        }

    }

    //DiscRate
    public struct AutoSR_DiscRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Numeric mask column for the discount rate, stored in FTableColumns.DisRt of
        /// FI_Trans_ASM_Products. It sets no IsReadOnly, unlike AV and the tax columns.
        /// </summary>
        public AutoSR_DiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.DiscRate.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc Rate",
                Width = 100,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.DisRt.ToString()
            };
        }

    }

    //AV
    public struct AutoSR_Av
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Read-only numeric mask column. Its grid name AV differs from its stored column,
        /// FTableColumns.AssValue.
        /// </summary>
        public AutoSR_Av(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.AV.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                Width = 100,
                IsReadOnly = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.AssValue.ToString(),

            };
        }

    }

    /// <summary>
    /// Hidden, read-only tax rate column stored as CgstRt. The CGST, SGST and IGST rate and amount
    /// types below all follow this hidden, read-only pattern and differ only in names, data types
    /// and widths.
    /// </summary>
    public struct AutoSR_CGSTRate
    {
        public TransColumnPropertiesData colData;

        public AutoSR_CGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.CGSTRate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.CgstRt.ToString(),
            };
        }

    }



    //CGST
    public struct AutoSR_CGST
    {
        public TransColumnPropertiesData colData;

        public AutoSR_CGST(int position, string address)
        {
            // Sets no Caption, and both names come from FCols.CGST rather than AutoSR_TransCols.
            // Its width of 110 is a little wider than the rate column's 100, and its EditCatogery
            // is None.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.CGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }

    }

    /// <summary>
    /// SGST rate counterpart of AutoSR_CGSTRate, stored in FTableColumns.SgstRt.
    /// </summary>
    public struct AutoSR_SGSTRate
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.SGSTRate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.SgstRt.ToString(),
            };
        }

    }

    //SGST
    public struct AutoSR_SGST
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SGST(int position, string address)
        {
            // SGST amount, built like AutoSR_CGST, with FCols.SGST as both names and no Caption.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.SGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }

    }


    //IGSTRate
    public struct AutoSR_IGSTRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// IGST rate, hidden and read-only, stored in FTableColumns.IgstRt.
        /// </summary>
        public AutoSR_IGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.IGSTRate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.IgstRt.ToString(),
            };
        }

    }


    //IGST
    public struct AutoSR_IGST
    {
        public TransColumnPropertiesData colData;

        public AutoSR_IGST(int position, string address)
        {
            // IGST amount, built like the CGST and SGST amounts, with FCols.IGST as both names.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.IGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }

    }

    //Net
    public struct AutoSR_Net
    {
        public TransColumnPropertiesData colData;

        public AutoSR_Net(int position, string address)
        {
            // The grid calls this column Net, but its TableColumnName is FCols.Amt. The net figure
            // is therefore saved in the Amt column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Net.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.Amt.ToString(),
                Position = position,
                Address = address,
                Caption = "Net",
                Width = 100,
                IsReadOnly = true
            };
        }

    }

    //Gross
    public struct AutoSR_Gross
    {
        public TransColumnPropertiesData colData;

        public AutoSR_Gross(int position, string address)
        {
            // Read-only gross column whose grid and table names both come from
            // AutoSR_TransCols.Gross.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Gross.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.Gross.ToString(),
                Position = position,
                Address = address,
                Caption = "Gross",
                Width = 100,
                IsReadOnly = true
            };
        }

    }

    //GMD
    public struct AutoSR_GMD
    {
        public TransColumnPropertiesData colData;

        public AutoSR_GMD(int position, string address)
        {
            // It is flagged both hidden and read-only, with the same name for grid and table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.GMD.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.GMD.ToString(),
                Position = position,
                Address = address,
                Caption = "GMD",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }

    }


    //Rate
    public struct AutoSR_Rate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Rate is always required. isreadonly defaults to false, so new AutoSR_Rate(2, addr) gives
        /// an editable required column; passing true keeps it required but read-only. The stored
        /// column is FTableColumns.Rt.
        /// </summary>
        public AutoSR_Rate(int position, string address, bool isreadonly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Rate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate",
                Width = 100,
                IsRequired = true,
                IsReadOnly = isreadonly,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.Rt.ToString(),
                EditCatogery = EditCatogery.None.ToString()
            };
        }

    }

    //HSN
    public struct AutoSR_HSN
    {
        /// <summary>
        /// The only struct here whose field is a ZenviRex.MastersData.FMstColumnPropertiesData
        /// rather than a TransColumnPropertiesData.
        /// </summary>
        public ZenviRex.MastersData.FMstColumnPropertiesData colData;

        public AutoSR_HSN(int position, string address)
        {
            // Bound to the HSN column of MstAccountGeneral, not to a transaction products table.
            // Its list comes from the Prod_HSN_Codes master type.
            colData = new ZenviRex.MastersData.FMstColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HSN.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                TableName = AutoSR_Tables.MstAccountGeneral.ToString(),
                TableColumnName = AutoSR_TransCols.HSN.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Prod_HSN_Codes)
                },
                Caption = "HSN / SAC",
                Position = position,
                Address = address,
                Width = 200
            };
        }

    }

    //Reason
    public struct AutoSR_Reason
    {
        public TransColumnPropertiesData colData;

        public AutoSR_Reason(int position, string address)
        {
            // The group id comes from MstTypeGroups.AutoTransReasons, a different enum from the
            // MstTypeId used by the vehicle and HSN columns; Convert.ToInt64 returns its numeric
            // value either way. Reason and Comments both store into FTransReasons, and both are
            // required.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Reason.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.AutoTransReasons)
                },
                TableName = AutoSR_Tables.FTransReasons.ToString(),
                TableColumnName = AutoSR_TransCols.Reason.ToString(),
                Caption = "Reason",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }

    }

    //Comments
    public struct AutoSR_Comments
    {
        public TransColumnPropertiesData colData;

        public AutoSR_Comments(int position, string address)
        {
            // Grid and stored names both come from FCols.Description, while the caption shows
            // "Comments".
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Description.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                TableName = AutoSR_Tables.FTransReasons.ToString(),
                TableColumnName = FCols.Description.ToString(),
                Caption = "Comments",
                Position = position,
                Address = address,
                IsRequired = true
            };
        }

    }
    #endregion






    #region PDI

    //JobCardNo
    public struct AutoSR_PDIJobcardNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PDIJobcardNo(int position, string address)
        {
            // The grid name is PDIJobcardNo, but the stored column in FI_Trans_ASM_PDIJobcardNo is
            // JobcardNo.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PDIJobcardNo.ToString(),
                DataType = FDataTypes.FMultiTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Jobcard No",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_PDIJobcardNo.ToString(),
                TableColumnName = AutoSR_TransCols.JobcardNo.ToString(),
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
        }
    }

    //VehicleModelId
    public struct AutoSR_PDIVModelId
    {
        public TransColumnPropertiesData colData;

        public AutoSR_PDIVModelId(int position, string address, bool IsReadOnly = false)
        {
            // Searchable dropdown on the vehicle model master, stored in
            // FI_Trans_ASM_PDIJobcardNoDetails. It stays required even when read-only.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                DataType = FDataTypes.FTableSearchDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Model",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Mst_ASM_ProductDetails_VehicleModel)
                },
                TableName = AutoSR_Tables.FI_Trans_ASM_PDIJobcardNoDetails.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                IsRequired = true,
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Table_With_Delete_Confirm.ToString()
            };

            // The PDI types swap a read-only dropdown for FLabel, not the LongMst used in the
            // common region. With IsReadOnly true, new AutoSR_PDIVModelId(1, addr,
            // true).colData.DataType ends as FLabel's name.
            if (IsReadOnly)
            {
                colData.DataType = FDataTypes.FLabel.ToString();
            }

        }
    }

    //VehicleColorId
    public struct AutoSR_PDIVColorId
    {
        public TransColumnPropertiesData colData;

        public AutoSR_PDIVColorId(int position, string address, bool IsReadOnly = false)
        {
            // Colour column for the PDI details table. BaseOnColumnName names VehicleModelId, the
            // ColumnName that AutoSR_PDIVModelId builds for the same table. It is required
            // whatever IsReadOnly is.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Color",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_PDIJobcardNoDetails.ToString(),
                BaseOnColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
            // Read-only turns it into FLabel, as for the PDI model column.
            if (IsReadOnly)
            {
                colData.DataType = FDataTypes.FLabel.ToString();
            }
        }
    }

    //VehicleTypeId
    public struct AutoSR_PDIVTypeId
    {
        public TransColumnPropertiesData colData;

        public AutoSR_PDIVTypeId(int position, string address, bool IsReadOnly = false, bool IsHidden = false)
        {
            // PDI copy of AutoSR_VehicleTypeId bound to FI_Trans_ASM_PDIJobcardNoDetails. It sets
            // no Width, and read-only yields FLabel rather than LongMst.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleTypeId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Type",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Mst_ASM_ProductDetails_VehicleType)
                },
                TableName = AutoSR_Tables.FI_Trans_ASM_PDIJobcardNoDetails.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleTypeId.ToString(),
                IsReadOnly = IsReadOnly,
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.Table_With_Delete_Confirm.ToString()
            };
            if (IsReadOnly)
            {
                colData.DataType = FDataTypes.FLabel.ToString();
            }
        }

    }


    //PDIChassisNo
    public struct AutoSR_PDIChassisNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The parameter order here is IsHidden then IsReadOnly, the reverse of AutoSR_PDIVTypeId.
        /// A positional call such as new AutoSR_PDIChassisNo(4, addr, true) hides the column and
        /// leaves it editable; named arguments keep the two apart.
        /// </summary>
        public AutoSR_PDIChassisNo(int position, string address, bool IsHidden = false, bool IsReadOnly = false)
        {
            // The grid name is ChassisNo, while the stored column is ChassisNoId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ChassisNo.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                TableName = AutoSR_Tables.FI_Trans_ASM_PDIJobcardNoDetails.ToString(),
                TableColumnName = AutoSR_TransCols.ChassisNoId.ToString(),
                IsReadOnly = IsReadOnly,
                IsRequired = true,
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.Table_With_Delete_Confirm.ToString()
            };
            // A read-only chassis column is shown as FLabel. It stays required either way.
            if(IsReadOnly)
            {
                colData.DataType = FDataTypes.FLabel.ToString();
            }
        }
    }

    //PDIIssueTypeId
    public struct AutoSR_PDIIssueTypeId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Bound to IssueTypeId in FI_Trans_Auto_Products. It sets no MstTypeGroup, unlike the
        /// claim column that shares the table.
        /// </summary>
        public AutoSR_PDIIssueTypeId(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.IssueTypeId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                TableName = AutoSR_Tables.FI_Trans_Auto_Products.ToString(),
                TableColumnName = AutoSR_TransCols.IssueTypeId.ToString(),
                Caption = "Issue Type",
                Width = 150,
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
        }

    }

    //PDIClaimId
    public struct AutoSR_PDIClaimId
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PDIClaimId(int position, string address, bool IsReadOnly)
        {
            // Claim dropdown that draws on the MstTypeGroups.AutoWCClaims group and is stored in
            // ClaimId of FI_Trans_Auto_Products.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ClaimId.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.AutoWCClaims)
                },
                Position = position,
                Address = address,
                Caption = "Claim",
                TableName = AutoSR_Tables.FI_Trans_Auto_Products.ToString(),
                TableColumnName = AutoSR_TransCols.ClaimId.ToString(),
                Width = 100,
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
        }
    }

    //InvoiceNo
    public struct AutoSR_JBInvoiceNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_JBInvoiceNo(int position, string address)
        {
            // The column name is JobcardTransId, but it saves to JBInvoiceNo. It is a read-only
            // number, the job card invoice's TransId.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.JobcardTransId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "JI VNo",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableColumnName = AutoSR_TransCols.JBInvoiceNo.ToString(),
                TableName = AutoSR_Tables.FI_Trans_Auto_WarrantyClaims.ToString()
            };
            
        }
    }

    //WCSend
    public struct AutoSR_WCSend
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses FGridCheckBox rather than the FCheckBox of the Refresh and delete columns. It is
        /// stored in Send of FI_Trans_Auto_WarrantyClaims.
        /// </summary>
        public AutoSR_WCSend(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Send.ToString(),
                DataType = FDataTypes.FGridCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Send",
                Width = 100,

                TableColumnName = AutoSR_TransCols.Send.ToString(),
                TableName = AutoSR_Tables.FI_Trans_Auto_WarrantyClaims.ToString()
            };
        }
    }

    //JIRNo
    public struct AutoSR_JIRNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_JIRNo(int position, string address)
        {
            // Integer column stored in JIRNo of FI_Trans_Auto_WarrantyClaims, set hidden and
            // read-only.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.JIRNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "JI RNo",
                Width = 90,
                IsReadOnly=true,
                IsHidden=true,
                Position = position,
                Address = address,
                TableColumnName = AutoSR_TransCols.JIRNo.ToString(),
                TableName = AutoSR_Tables.FI_Trans_Auto_WarrantyClaims.ToString()
            };

        }
    }

    //WCReceived
    public struct AutoSR_WCReceived
    {
        public TransColumnPropertiesData colData;
        public AutoSR_WCReceived(int position, string address)
        {
            // Grid check box whose column name is Received but whose caption is "Del". No
            // TableName or TableColumnName is set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Received.ToString(),
                DataType = FDataTypes.FGridCheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Del",
                Width = 60
            };
        }
    }




    //JobCardNo
    public struct AutoSR_JobCardNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Shares the PDIJobcardNo grid name with AutoSR_PDIJobcardNo. Here it is a required
        /// dropdown stored in LinkedId of FLinkedData, not a text box in the job card table.
        /// </summary>
        public AutoSR_JobCardNo(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PDIJobcardNo.ToString(),
                DataType = FDataTypes.FTableDropDown.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = isReadOnly,
                Caption = "Jobcard No",
                Width = 200,

                TableColumnName = AutoSR_TransCols.LinkedId.ToString(),
                TableName = AutoSR_Tables.FLinkedData.ToString()
            };
            // A read-only job card number becomes FHyperlink, unlike the FLabel or LongMst swaps
            // elsewhere. The shown value is then a link rather than a dropdown.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.FHyperlink.ToString();
            }
        }
    }
    #endregion



    #region SalesInvoice

    //SIProduct
    public struct AutoSR_SIProduct
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Searchable product dropdown on the Prod_Products master, stored in ProductId of
        /// FI_Trans_ASM_SIProducts. The caller decides IsRequired.
        /// </summary>
        public AutoSR_SIProduct(int position, string address,bool IsRequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.FTableSearchDropDown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Prod_Products)
                },
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.ProductId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Table_Editable.ToString(),
                IsRequired= IsRequired
            };
        }

    }

    //SIQty
    public struct AutoSR_SIQty
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SIQty(int position, string address,bool IsReadOnly, bool IsRequired)
        {
            // Both IsReadOnly and IsRequired come from the caller. A width of 60 makes it the
            // narrowest of the invoice columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Qty.ToString(),
                DataType = FDataTypes.FLimitedNumericSlider.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 60,
                IsReadOnly= IsReadOnly,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.Qty.ToString(),
                IsRequired = IsRequired,
                EditCatogery = EditCatogery.Table_Editable.ToString()
            };
        }

    }

    public struct AutoSR_SIRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The invoice rate is always required and is stored under AutoSR_TransCols.Rate. The
        /// common AutoSR_Rate instead stores into FTableColumns.Rt and lets the caller make it
        /// read-only.
        /// </summary>
        public AutoSR_SIRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Rate.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate",
                Width = 100,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.Rate.ToString(),
                EditCatogery = EditCatogery.None.ToString(),
                IsRequired = true
            };
        }

    }

    //SIGross
    public struct AutoSR_SIGross
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SIGross(int position, string address)
        {
            // Read-only gross for invoice lines, the same as AutoSR_Gross but stored in
            // FI_Trans_ASM_SIProducts.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Gross.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.Gross.ToString(),
                Position = position,
                Address = address,
                Caption = "Gross",
                Width = 100,
                IsReadOnly = true
            };
        }

    }

    //SIDisc
    public struct AutoSR_SIDisc
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Unlike AutoSR_Disc, which uses FDecimalLabel and FTableColumns.Dis, this one stores into
        /// the AutoSR_TransCols.Disc column of the invoice table.
        /// </summary>
        public AutoSR_SIDisc(int position, string address)
        {
            // The invoice line discount amount is a plain decimal, which can be edited.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Disc.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc",
                Width = 100,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.Disc.ToString()
            };
        }

    }

    //SIDiscRate
    public struct AutoSR_SIDiscRate
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SIDiscRate(int position, string address)
        {
            // Invoice discount rate, stored under the AutoSR_TransCols.DiscRate name rather than
            // the FTableColumns.DisRt used in the common region.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.DiscRate.ToString(),
                DataType = FDataTypes.FNumericDecimalMask.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc Rate",
                Width = 100,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.DiscRate.ToString()
            };
        }

    }

    //SIGMD
    public struct AutoSR_SIGMD
    {
        public TransColumnPropertiesData colData;

        public AutoSR_SIGMD(int position, string address)
        {
            // Hidden, read-only GMD for invoice lines, the counterpart of AutoSR_GMD in
            // FI_Trans_ASM_SIProducts.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.GMD.ToString(),
                DataType = FDataTypes.FDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.GMD.ToString(),
                Position = position,
                Address = address,
                Caption = "GMD",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }

    }

    #endregion
}
