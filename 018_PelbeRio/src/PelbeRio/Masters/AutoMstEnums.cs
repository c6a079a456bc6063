/*
 * Names master-data tables and columns for vehicle records. Both enums are numbered from zero in
 * declared order, so reordering members renumbers everything after the change.
 */
namespace PelbeRio.Masters
{
    public enum AutoMstTables
    {
        /// <summary>
        /// MstRates is 0 and FI_Trans_ASM_ChassisNoProperties is 11. The trailing comma adds no
        /// member.
        /// </summary>
        MstRates = 0,
        MstTaxes,
        MstVehicleModelColor,
        MstVehicleInfo,
        MstPreferences,
        MstAttributes,
        MstExecutivesCommissions,
        Auto_MstVehicleModelsChassisData,
        MstCRMInfo,
        Auto_MstVehicleServiceSchedule,
        MstVehicleModelServiceSchedule,
        FI_Trans_ASM_ChassisNoProperties,
    }

    public enum AutoMstCols
    {
        EffectiveFrom = 0,
        PriceListId,
        BPriceListId,
        Rate,
        DiscRate,
        TaxClassId,
        TaxRateId,
        ColorId,
        ChassisId,
        Unladenweight,
        SubName ,
        BodyType ,
        LocationOfRTA ,
        FrontA ,
        VehicleKey ,
        RearA ,
        Hypothecation ,
        OtherAxle ,
        CubicCapacity ,
        TandemAxle ,
        FuelUsed ,
        CategoryId ,
        CommissionPercentage,
        CustomerId,
        VehicleTypeId,
        ModelId,
        ManufacturerId,
        VehicleEngNo,
        EngNo,
        ChassisNo,
        /// <summary>
        /// Two separate members share this line: YearOfManufacture is 30 and YrofManufacture is 31.
        /// DateOfRegistration therefore follows at 32.
        /// </summary>
        YearOfManufacture, YrofManufacture,
        DateOfRegistration,
        RTARegisteredat , 
        InsurancePolicyNo , 
        InsuranceType , 
        InsuranceCompany , 
        InsuranceValue , 
        InsurancePremium , 
        InsuranceDueDate , 
        PUCDueDate , 
        RoadTaxDueDate , 
        WheelAlignment , 
        WheelAlignmentB , 
        WheelBalancing , 
        TyreRoation , 
        EOchange , 
        TOChange, 
        InsuranceInfo1,
        InsuranceInfo2,
        NomineeDetails,
        VehicleDetails,
        NomineeName,
        NomineeAge,
        NomineeRelation,
        AvgConsumptionPerDay,
        VehicleImage,
        Clear,
        NoOfDays,
        NoOfKms,
        NextServiceScheduleId,
        ServiceScheduleId,
        ServiceTypeId,
        BatteryNo,
        BatteryNo2,
        BatteryMake,
        ControllerNo,
        ChargerNo,
        WheelType,
        MFGDate
    }
}
