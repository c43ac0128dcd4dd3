/*
 * Adds a correction key and eight further values to the vehicle fee record it inherits from
 * VehicleFeeDto. Each value can be reached both as a property and as a get/set method pair that
 * works through that property.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The vehicle fee record of an error correction: the same columns as VehicleFeeDto, kept in the correction
    /// tables under the correction's key CorUid.
    /// </summary>
    [Serializable]
    public class CorrectionVehicleFeeDto : VehicleFeeDto
    {
        /// <summary>
        /// Correction key, shared by the CorUid property and getCorUid/setCorUid.
        /// </summary>
        private int corUid;

        public int CorUid
        {
            get { return corUid; }
            set { corUid = value; }
        }

        public int getCorUid()
        {
            return corUid;
        }

        public void setCorUid(int corUid)
        {
            this.corUid = corUid;
        }

        /// <summary>
        /// Each auto-property is the only store for its value. Its get/set methods read and write
        /// the property itself, so a value set one way is seen the other way.
        /// </summary>
        public decimal AdvaloremTaxM { get; set; }
        public decimal getAdvaloremTaxM() { return AdvaloremTaxM; }
        public void setAdvaloremTaxM(decimal value) { AdvaloremTaxM = value; }

        public decimal BaseExtraM { get; set; }
        public decimal getBaseExtraM() { return BaseExtraM; }
        public void setBaseExtraM(decimal value) { BaseExtraM = value; }

        public decimal BaseM { get; set; }
        public decimal getBaseM() { return BaseM; }
        public void setBaseM(decimal value) { BaseM = value; }

        public decimal PermitCrdFeeM { get; set; }
        public decimal getPermitCrdFeeM() { return PermitCrdFeeM; }
        public void setPermitCrdFeeM(decimal value) { PermitCrdFeeM = value; }

        public decimal PermitFeeM { get; set; }
        public decimal getPermitFeeM() { return PermitFeeM; }
        public void setPermitFeeM(decimal value) { PermitFeeM = value; }

        /// <summary>
        /// Held as a string, unlike the decimal amounts around it.
        /// </summary>
        public string TrailerFeeF { get; set; }
        public string getTrailerFeeF() { return TrailerFeeF; }
        public void setTrailerFeeF(string value) { TrailerFeeF = value; }

        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime SuppEffectiveDate { get; set; }
        public DateTime getSuppEffectiveDate() { return SuppEffectiveDate; }
        public void setSuppEffectiveDate(DateTime value) { SuppEffectiveDate = value; }

        public string SupplementType { get; set; }
        public string getSupplementType() { return SupplementType; }
        public void setSupplementType(string value) { SupplementType = value; }
    }
}
