/*
 * Holds one T0021 row as plain properties with no logic of its own. It sets fleet and account
 * identity, mailing and physical address blocks, IFTA licence data and vehicle columns side by
 * side. Several columns differ in type from the same-named ones in McsCviewDriver22Dto, so copying
 * between the two types needs explicit parsing or formatting.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One fleet (carrier) record of the CVIEW T0021 file.
    /// </summary>
    [Serializable]
    public class McsCviewDriver21Dto
    {
        public int Uid1 { get; set; }

        /// <summary>
        /// AddrTypeMailCd and AddrTypePhyCd sit beside the Mail and Phy address blocks, and nothing
        /// here checks a code against the fields of its block.
        /// </summary>
        public string AddrTypeMailCd { get; set; }

        public string AddrTypePhyCd { get; set; }

        public DateTime CreateTs { get; set; }

        public DateTime FleetEffDate { get; set; }

        public DateTime FleetExpireDate { get; set; }

        public short FleetNumber { get; set; }

        public string FleetStatusCode { get; set; }

        public DateTime FleetStatusDate { get; set; }

        public DateTime FleetUpdateDate { get; set; }

        public int IrpAccountNumber { get; set; }

        public string IrpAccountType { get; set; }

        public int IrpCarrierIdNumber { get; set; }

        public string LegalName { get; set; }

        public string MailCity { get; set; }

        public string MailCountry { get; set; }

        public string MailCounty { get; set; }

        public string MailState { get; set; }

        public string MailStreetLine1 { get; set; }

        public string MailStreetLine2 { get; set; }

        public string MailZipCode { get; set; }

        public string PhyCity { get; set; }

        public string PhyCountry { get; set; }

        public string PhyCounty { get; set; }

        public string PhyState { get; set; }

        public string PhyStreetLine1 { get; set; }

        public string PhyStreetLine2 { get; set; }

        public string PhyZipCode { get; set; }

        /// <summary>
        /// XmlGenTs and IDRXmlGenTs are two independent timestamps, and both stay DateTime.MinValue
        /// until set.
        /// </summary>
        public DateTime XmlGenTs { get; set; }

        public string FleetType { get; set; }

        public string DBAName { get; set; }

        public string Status { get; set; }

        public DateTime IDRXmlGenTs { get; set; }

        /// <summary>
        /// IftaAccountNumber and CarrierIdNumber are strings, while IrpAccountNumber and
        /// IrpCarrierIdNumber are ints, so the IFTA values can keep leading zeros or letters and
        /// the IRP ones cannot.
        /// </summary>
        public string IftaAccountNumber { get; set; }

        public string CarrierIdNumber { get; set; }

        public string IftaBaseCountry { get; set; }

        public string IftaBaseState { get; set; }

        public string SendingState { get; set; }

        public string IftaLicenseNumber { get; set; }

        public string IftaStatusCode { get; set; }

        public DateTime IftaStatusDate { get; set; }

        public DateTime IftaIssueDt { get; set; }

        public DateTime IftaExpireDt { get; set; }

        public DateTime IftaUpdateDate { get; set; }

        public string NameType { get; set; }

        public string IftaName { get; set; }

        public string IrpStatusCode { get; set; }

        public DateTime IrpStatusDate { get; set; }

        /// <summary>
        /// FleetExpCCYY is a string and FleetExpMM a decimal here, both set independently of
        /// FleetExpireDate, whereas McsCviewDriver22Dto derives both from its date.
        /// </summary>
        public string FleetExpCCYY { get; set; }

        public string Vin { get; set; }

        public decimal FleetExpMM { get; set; }

        public string Type { get; set; }

        public string TitleJurisdiction { get; set; }

        public int WgtGroupNbr { get; set; }

        public int TransactionID { get; set; }

        public string TitleNumber { get; set; }

        public string OwnerName { get; set; }

        /// <summary>
        /// ModelYear is a short here but a string in McsCviewDriver22Dto.
        /// </summary>
        public short ModelYear { get; set; }

        public string Make { get; set; }

        public string Fuel { get; set; }

        /// <summary>
        /// UnladenWeight, NumberOfAxles, Gvw and CombinedAxles are strings in this class but
        /// numbers in McsCviewDriver22Dto.
        /// </summary>
        public string UnladenWeight { get; set; }

        public string NumberOfAxles { get; set; }

        public string LicensePlateNumber { get; set; }

        /// <summary>
        /// TempRegID is an int here and a string in McsCviewDriver22Dto.
        /// </summary>
        public int TempRegID { get; set; }

        public DateTime RegistrationStartDate { get; set; }

        public string UnitNumber { get; set; }

        public DateTime RegistrationExpireDate { get; set; }

        public string OperatorName { get; set; }

        public string SafetyCarrier { get; set; }

        public string Gvw { get; set; }

        public DateTime GvwExpireDate { get; set; }

        public string CombinedAxles { get; set; }

        public int SupNbr { get; set; }
    }
}
