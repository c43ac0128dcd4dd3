/*
 * Holds one vehicle row as plain mutable state, read and written only through matching get/set
 * pairs with no validation or derived values, so callers fill it field by field before reading it.
 */
using System;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// One vehicle row of the correction-after-audit report: vehicle description, unit and USDOT
    /// numbers, the dates the vehicle was added and deleted, and its status.
    /// </summary>
    public class CommonDtoForAuditReport
    {
        /// <summary>
        /// String fields start as null and keep whatever the setter receives, untrimmed and
        /// unchecked.
        /// </summary>
        private String bodyStyleInd;
        private String fuelTypeInd;
        private String modelCcYy;
        private String modelMakeInd;
        private String unitNbr;
        /// <summary>
        /// An unset USDOT number reads back as 0, not as a missing value.
        /// </summary>
        private int usDotNbr;
        /// <summary>
        /// Both dates are non-nullable, so a date never set reads back as DateTime.MinValue.
        /// </summary>
        private DateTime vehSupEffDt;
        private DateTime delDt;
        private String vin;
        private String vehStatusInd;

        /// <summary>
        /// Each setter overwrites the previous value without side effects, so the last call wins.
        /// </summary>
        public String getBodyStyleInd() { return bodyStyleInd; }
        public void setBodyStyleInd(String bodyStyleInd) { this.bodyStyleInd = bodyStyleInd; }
        public String getFuelTypeInd() { return fuelTypeInd; }
        public void setFuelTypeInd(String fuelTypeInd) { this.fuelTypeInd = fuelTypeInd; }
        public String getModelCcYy() { return modelCcYy; }
        public void setModelCcYy(String modelCcYy) { this.modelCcYy = modelCcYy; }
        public String getModelMakeInd() { return modelMakeInd; }
        public void setModelMakeInd(String modelMakeInd) { this.modelMakeInd = modelMakeInd; }
        public String getUnitNbr() { return unitNbr; }
        public void setUnitNbr(String unitNbr) { this.unitNbr = unitNbr; }
        public int getUsDotNbr() { return usDotNbr; }
        public void setUsDotNbr(int usDotNbr) { this.usDotNbr = usDotNbr; }
        public DateTime getVehSupEffDt() { return vehSupEffDt; }
        public void setVehSupEffDt(DateTime vehSupEffDt) { this.vehSupEffDt = vehSupEffDt; }
        public DateTime getDelDt() { return delDt; }
        public void setDelDt(DateTime delDt) { this.delDt = delDt; }
        public String getVin() { return vin; }
        public void setVin(String vin) { this.vin = vin; }
        public String getVehStatusInd() { return vehStatusInd; }
        public void setVehStatusInd(String vehStatusInd) { this.vehStatusInd = vehStatusInd; }
    }
}
