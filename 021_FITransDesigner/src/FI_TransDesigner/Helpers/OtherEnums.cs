/*
 * Declares column names for chassis and vehicle records, covering master ids, audit fields,
 * engine, battery and charger numbers, quantities and colour. In the root namespace, RedeimCols
 * names point redemption fields.
 */
namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// EngNo and EngineNo, and ChassisNoId and ChassisNo, are separate members with distinct names
    /// and values.
    /// </summary>
    public enum ChassisNoCols
    {
        MstId,
        Name,
        TypeId,
        UserId,
        ParentId,
        CreatedDate,
        CreatedTime,
        MachineId,
        CustomerId,
        AccountId,
        VehicleTypeId,
        ModelId,
        EngNo,
        ChassisNoId,
        ChassisNo,
        VehicleModelId,
        VehicleColorId,
        EngineNo,
        TransId,
        RNo,
        PRNo,
        InputQty,
        OutputQty,
        TabId,
        BinId,
        Qty,
        KeyNo,
        BatteryNo,
        BatteryNo2,
        ChargerNo,
        ControllerNo,
        BatteryMake,
        WheelType,
        MFGDate,
        Disk,
        AutoStart,
        Narration,
        CreateVehicleMaster,
        ColorId,
        VehicleKey,
        // Named by the vehicle sales invoice (the header's location, a chassis row's registration
        // number).
        CiLocationId,
        VehicleNo,
    }
}

namespace FI_TransDesigner
{
    public enum RedeimCols
    {
        RedeimEligibilityPoints,
        AvailablePoints,
        MaxRedimPoints,
        EachPointValue,
        Value,
        RedimPoints,
        LByDiscRate,
    }
}
