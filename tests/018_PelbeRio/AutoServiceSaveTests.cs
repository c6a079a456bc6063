using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The Auto Service and showroom saves of their designs' columns with the values the screens write: the
    /// save's required check of a grid (BodyFieldsValidationForSave, which the screens'
    /// ValidTransaction runs through BodyValidation) and the header insert (HeaderQueryPreparation,
    /// which GetFTransCommonQuery calls), the columns added as SocietiesSaveTests adds them.
    /// </summary>
    public class AutoServiceSaveTests
    {
        /// <summary>
        /// The job card booking cancellation (Auto_JobcardBookingCancellationDesignUC, menu 2992): its
        /// read-only job card (Auto_JobCardNo, kind TransNo when read-only), which the Fill writes as
        /// the job card master, posted an empty value to FI_Trans_Auto_ServiceHeader, and its
        /// read-only complaint (Auto_ComplaintId, kind ProperCase when read-only), which the grid holds
        /// as the complaint master, was refused by the required check whatever it held.
        /// </summary>
        [Fact]
        public void A_booking_cancellation_posts_its_job_card_and_its_complaint_passes_the_required_check()
        {
            TransColumnPropertiesData complaint = new Auto_ComplaintId(1, FTabs.Body.ToString(), true).colData;
            FTransDynamicData row = Row((complaint.ColumnName, complaint.DataType, string.Empty));
            row.AssignKeyValue(complaint.ColumnName, new CommonMstData { Id = 4, Name = "Noise" });
            BFD grid = Grid(complaint.Address, new List<TransColumnPropertiesData> { complaint }, row);
            var cancellation = default(FTransFeaturesData) with
            {
                _headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>()),
                HeaderColsList = new List<TransColumnPropertiesData> { new Auto_JobCardNo(1, FTabs.H0.ToString(), true).colData },
                BfdList = new List<BFD> { grid },
            };
            new FConfigHelper().AddHeaderMembersToDictionary(cancellation);

            cancellation._headerData.AssignKeyValue(AutoTransCols.JobcardId.ToString(), new CommonMstData { Id = 7, Name = "JC-7" });

            Assert.Equal("Insert into dbo.FI_Trans_Auto_ServiceHeader(TransId,JobcardId) Values(15,7)", new LandevelQueryHelper().HeaderQueryPreparation(cancellation, 15));
            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, cancellation));
        }

        /// <summary>
        /// The vehicle sales return (AutoSR_VSRDesignUC, menu 2941): its grid's read-only, required
        /// colour (AutoSR_ColorId(..., true), kind FLabel when read-only), which the row holds as the
        /// colour master, was refused by the required check, and the row insert posted it empty.
        /// </summary>
        [Fact]
        public void A_vehicle_sales_return_row_with_its_read_only_colour_passes_the_required_check_and_posts_it()
        {
            TransColumnPropertiesData colour = new AutoSR_ColorId(1, FTabs.Body.ToString(), true).colData;
            FTransDynamicData row = Row((colour.ColumnName, colour.DataType, string.Empty), (FCols.LTRNo.ToString(), "Int", 1));
            row.AssignKeyValue(colour.ColumnName, new CommonMstData { Id = 5, Name = "Red" });
            BFD grid = Grid(colour.Address, new List<TransColumnPropertiesData> { colour }, row);
            var screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } };

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Assert.Equal("Insert into dbo.FI_Trans_ASM_Products(TransId,RNo,VehicleColorId) Values(15,1,5)", new LandevelQueryHelper().BodyQueryPreparation(15, screen).Trim());
        }
    }
}
