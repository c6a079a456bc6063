namespace CalroVio.Enums
{
    /// <summary>
    /// Implicit values from 0 in declared order; the blank lines group the members but do not
    /// affect the numbering.
    /// </summary>
    public enum EInvCols
    {
        EInvAckNo,
        EInvAckDate,
        EInvCategory,
        EInvDocNo,
        EInvDocType,
        EInvDocDate,
        EInvEComGSTIN,
        EInvIGSTOnINTRA,
        EInvIRN,
        EInvQRCode,
        EInvRegRev,

        /// <summary>
        /// The Ewb members continue the numbering after EInvRegRev.
        /// </summary>
        EwbDispAddress1,
        EwbDispAddress2,
        EwbDispLocation,
        EwbDispName,
        EwbDispPin,
        EwbDispStateCode,

        EwbDistance,
        EwbDt,
        EwbModeOfTrp,
        EwbNo,

        EwbShipAddress1,
        EwbShipAddress2,
        EwbShipGSTIN,
        EwbShipLeagalName,
        EwbShipLocation,
        EwbShipPin,
        EwbShipStateCode,
        EwbShipTradeName,

        EwbTrpDocDate,
        EwbTrpDocNo,
        EwbTrpId,
        EwbTrpName,

        EwbValidTill,
        EwbVehicleNo,
        EwbVehicleType,
    }
}
