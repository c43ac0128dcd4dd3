/*
 * Holds one T0028 vehicle row as plain properties, one column each, joined with a partial part
 * that derives FleetExpCCYY and FleetExpMM from FleetExpireDate. It matches McsCviewDriver22Dto
 * member for member, with the same types, except that it has no IDRXmlGenTs, TransactionID or
 * TempRegID. It is also not [Serializable].
 */
using System;

namespace Utility.Standard.Dto.IRP
{
/// <summary>
/// One vehicle record of the CVIEW T0028 (driver/vehicle) file, one column of T0028_DRIVER each.
/// </summary>
public partial class McsCviewDriver28Dto
{
    public DateTime CreateTs { get; set; }
    /// <summary>
    /// Setting this also changes the derived FleetExpCCYY and FleetExpMM.
    /// </summary>
    public DateTime FleetExpireDate { get; set; }
    public short FleetNumber { get; set; }
    public string Fuel { get; set; }
    /// <summary>
    /// Gvw and UnladenWeight are ints here, while McsCviewDriver21Dto holds both as strings.
    /// </summary>
    public int Gvw { get; set; }
    public DateTime GvwExpireDate { get; set; }
    public string IftaLicenseNumber { get; set; }
    public string InterstateFlag { get; set; }
    public DateTime InvoiceDate { get; set; }
    public int IrpAccountNumber { get; set; }
    public int IrpCarrierIdNumber { get; set; }
    public string IrpStatusCode { get; set; }
    public DateTime IrpStatusDate { get; set; }
    public DateTime LastUpdateDate { get; set; }
    public string LicensePlateNumber { get; set; }
    public string Make { get; set; }
    public string Model { get; set; }
    public string ModelYear { get; set; }
    public short NumberOfAxles { get; set; }
    public short CombinedAxles { get; set; }
    public string OperatorName { get; set; }
    public string OwnerName { get; set; }
    public DateTime PaymentDate { get; set; }
    public DateTime RegistrationExpireDate { get; set; }
    public DateTime RegistrationStartDate { get; set; }
    /// <summary>
    /// SafetyCarrier is an int, while McsCviewDriver21Dto holds it as a string.
    /// </summary>
    public int SafetyCarrier { get; set; }
    public DateTime SupCreateTs { get; set; }
    public DateTime SupEffectiveDate { get; set; }
    /// <summary>
    /// SupNbr is a short, unlike the int SupNbr of McsCviewDriver21Dto.
    /// </summary>
    public short SupNbr { get; set; }
    public string SupType { get; set; }
    public string TitleJurisdiction { get; set; }
    public string TitleNumber { get; set; }
    public string Type { get; set; }
    public int Uid1 { get; set; }
    public string UnitNumber { get; set; }
    public int UnladenWeight { get; set; }
    public string VehSrvcType { get; set; }
    public string Vin { get; set; }
    public short WgtGroupNbr { get; set; }
    public string FleetType { get; set; }
    public DateTime XmlGenTs { get; set; }
    public string Status { get; set; }
}
}
