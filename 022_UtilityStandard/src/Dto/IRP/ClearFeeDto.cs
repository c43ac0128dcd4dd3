/*
 * Holds one clearing-house fee row as plain properties with no logic, and its vehicle count, cont,
 * lives in the other partial part. Unlike most of the IRP DTOs here, it carries no [Serializable]
 * attribute.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One row of the clearing-house fee table: the vehicle and supplement it belongs to, the fees
    /// as the source jurisdiction sent them (SRC) and as calculated here (CALC), each as full,
    /// registration and AAVT amounts with their credits, and the row's audit columns.
    /// </summary>
    public partial class ClearFeeDto
    {
        /// <summary>
        /// CRSAccountNbr and AccountNbr are separate numbers; nothing here derives one from the
        /// other.
        /// </summary>
        public int CRSAccountNbr { get; set; }

        public int AccountNbr { get; set; }

        public short FleetNbr { get; set; }

        public short FleetExpCCYY { get; set; }

        public short FleetExpMM { get; set; }

        public short SuppNbr { get; set; }

        public string JUR { get; set; }

        public string VIN { get; set; }

        public string RegistrantName { get; set; }

        public string VehType { get; set; }

        /// <summary>
        /// Up to five supplement type indicators are held in fixed slots, not in a list.
        /// </summary>
        public string Supp_Typ_Ind1 { get; set; }

        public string Supp_Typ_Ind2 { get; set; }

        public string Supp_Typ_Ind3 { get; set; }

        public string Supp_Typ_Ind4 { get; set; }

        public string Supp_Typ_Ind5 { get; set; }

        public DateTime SuppEffDate { get; set; }

        public string FleetType { get; set; }

        public int RegNbrMM { get; set; }

        /// <summary>
        /// Weights are whole numbers, and LBSKiloInd below is only a text flag; no conversion
        /// between units happens in this class.
        /// </summary>
        public int MaxGrossWgt { get; set; }

        public int UnladenWgt { get; set; }

        public decimal MLGPercent { get; set; }

        /// <summary>
        /// No code here compares a SRC amount with its CALC counterpart or sets ErrorInd from them;
        /// any such check happens outside this class.
        /// </summary>
        public decimal SRCFullFee { get; set; }

        public decimal SrcRegFee { get; set; }

        public decimal SrcAAVTFee { get; set; }

        public decimal SRCFullCreditFee { get; set; }

        public decimal SrcRegCreditFee { get; set; }

        public decimal SrcAAVTCreditFee { get; set; }

        public decimal CALCFullFee { get; set; }

        public decimal CALCRegFee { get; set; }

        public decimal CALCAAVTFee { get; set; }

        public decimal CALCFullCreditFee { get; set; }

        public decimal CALCRegCreditFee { get; set; }

        public decimal CALCAAVTCreditFee { get; set; }

        public string DFLT_PCT_USED_IND { get; set; }

        public string ErrorInd { get; set; }

        public DateTime RunDate { get; set; }

        /// <summary>
        /// ExchangeRate is stored alongside the amounts but is not applied to them here.
        /// </summary>
        public decimal ExchangeRate { get; set; }

        public string LBSKiloInd { get; set; }

        public decimal OrgSRCFee { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserId { get; set; }

        public string OfficeId { get; set; }

        public string WorkStationId { get; set; }

        public DateTime PaymentDt { get; set; }

        public int Mileage { get; set; }
    }
}
