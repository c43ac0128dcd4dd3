/*
 * Carries one vehicle's audit fee figures for a jurisdiction: new fee, credit, permit, base and ad
 * valorem amounts, their original counterparts, and an optional original VehicleFeeRecord. The
 * response constructor fills the query, vehicle ids, jurisdiction and four amounts from a
 * VehicleFeeResponse. Every other figure stays at its default until its setter runs, and toString
 * writes most fields for logging.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using System;
using System.Collections.Generic;
using System.Text;


namespace com.welvidex.feecalc.log
{
    public class VehicleAuditFeeRecord : LogRecord
    {
        /// <summary>
        /// A query field of this class, separate from the inherited q; because setQuery here is not
        /// an override, a call through a LogRecord reference runs the base setQuery and leaves this
        /// field unchanged.
        /// </summary>
        private Query query;
     

        /// <summary>
        /// Replaced wholesale by the response constructor or by setVehicleIds; setVin appends to
        /// whichever list is current.
        /// </summary>
        private List<String> vehicleIds = new List<String>();
        /// <summary>
        /// Empty string rather than null until a value is set.
        /// </summary>
        private String jurisdiction ="";
        private double feeAmount;
        /// <summary>
        /// feeAmount2 and vehFullMonth get values only through their setters.
        /// </summary>
        private double feeAmount2;
        private double vehFullMonth;
        private double creditAmount;
        /// <summary>
        /// Trailer amounts are held as strings and start as "0", whereas the double amounts start
        /// at 0.
        /// </summary>
        private String trailerFeeAmount ="0";

        /// <summary>
        /// Permit amounts get values only through their setters.
        /// </summary>
        private double permitFeeAmount;
        private double permitCreditFeeAmount;
        private double advaloremTaxM;
        /// <summary>
        /// Of the original figures, only originalIRPFeeM and originalCreditM are filled by the
        /// response constructor; the permit and ad valorem originals come only from setters.
        /// </summary>
        private double originalIRPFeeM;
        private double originalCreditM;
        private double originalPrmtFeeM;
        private double originalPrmtCreditFeeM;
        private double originalAdvlrmTaxM;
        private double baseAmount;
        private double baseExtraAmount;
        private String originalTrailerFee ="0";
        /// <summary>
        /// Zero until setResponseStatus runs; toString does not print it.
        /// </summary>
        private int responseStatus;


        /// <summary>
        /// Null until setOriginalVehicleFeeRecord runs.
        /// </summary>
        private VehicleFeeRecord originalVehicleFeeRecord = null;
        /// <summary>
        /// Leaves every field at its initializer: no query, an empty id list, an empty
        /// jurisdiction, zero amounts and "0" trailer strings.
        /// </summary>
        public VehicleAuditFeeRecord()
        {

        }

        /// <summary>
        /// A null response throws NullReferenceException on the first line; amounts are read by
        /// their HandCalcKeys names through getDoubleValue.
        /// </summary>
        public VehicleAuditFeeRecord(VehicleFeeResponse vehicleFeeResponse)
        {
            query = vehicleFeeResponse.getQuery();
            vehicleIds = vehicleFeeResponse.getAllVehicleIds();
            jurisdiction = vehicleFeeResponse.getJurisdiction();
            // NEW_AUDIT_FEES becomes feeAmount, and on the next line OLD_CREDIT_AUDIT_FEES becomes
            // creditAmount.
            feeAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_AUDIT_FEES);
            creditAmount = vehicleFeeResponse.getDoubleValue(HandCalcKeys.OLD_CREDIT_AUDIT_FEES);

            // NEW_ORIGINAL_FEE becomes originalIRPFeeM, and CREDIT_ORIGINAL_FEE becomes
            // originalCreditM.
            originalIRPFeeM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.NEW_ORIGINAL_FEE);
            originalCreditM = vehicleFeeResponse.getDoubleValue(HandCalcKeys.CREDIT_ORIGINAL_FEE);

        }

        public double getBaseAmount()
        {
            return baseAmount;
        }

        public double getBaseExtraAmount()
        {
            return baseExtraAmount;
        }

        public double getCreditAmount()
        {
            return creditAmount;
        }

        public double getFeeAmount()
        {
            return feeAmount;
        }

        public double getFeeAmount2()
        {
            return feeAmount2;
        }

        /// <summary>
        /// Declared new, so a call through a LogRecord reference reaches the base method, not this
        /// field.
        /// </summary>
        public new String getJurisdiction()
        {
            return jurisdiction;
        }

        public double getPermitCreditFeeAmount()
        {
            return permitCreditFeeAmount;
        }

        public double getPermitFeeAmount()
        {
            return permitFeeAmount;
        }

        public Query getQuery()
        {
            return query;
        }

        public int getResponseStatus()
        {
            return responseStatus;
        }

        public String getTrailerFeeAmount()
        {
            return trailerFeeAmount;
        }

        public double getVehFullMonth()
        {
            return vehFullMonth;
        }

        public  List<String> getVehicleIds()
        {
            return vehicleIds;
        }

        public void setBaseAmount(double d)
        {
            this.baseAmount = d;
        }

        public void setBaseExtraAmount(double d)
        {
            this.baseExtraAmount = d;
        }

        public void setCreditAmount(double d)
        {
            this.creditAmount = d;
        }

        public void setFeeAmount(double d)
        {
            this.feeAmount = d;
        }

        public void setFeeAmount2(double d)
        {
            this.feeAmount2 = d;
        }

        public void setJurisdiction(String Jurisdictionstring)
        {
            this.jurisdiction = Jurisdictionstring;
        }

        public void setPermitCreditFeeAmount(double d)
        {
            this.permitCreditFeeAmount = d;
        }

        public void setPermitFeeAmount(double d)
        {
            this.permitFeeAmount = d;
        }

        /// <summary>
        /// Sets only this class's query field, not the inherited q.
        /// </summary>
        public void setQuery(Query query)
        {
            this.query = query;
        }

        public void setResponseStatus(int i)
        {
            this.responseStatus = i;
        }

        public void setTrailerFeeAmount(String TrailerFeeAmountstring)
        {
            this.trailerFeeAmount = TrailerFeeAmountstring;
        }

        public void setVehFullMonth(double d)
        {
            this.vehFullMonth = d;
        }

        /// <summary>
        /// Stores the given reference; after null, setVin throws NullReferenceException.
        /// </summary>
        public void setVehicleIds(List<String> vins)
        {
            this.vehicleIds = vins;
        }

        /// <summary>
        /// Appends to the current list, which may be the one taken from the response.
        /// </summary>
        public void setVin(String vin)
        {
            vehicleIds.Add(vin);

        }

        /// <summary>
        /// Labelled VehicleFeeRecord; it omits responseStatus, the ad valorem figures and the
        /// separate original amounts, and shows originals only through originalVehicleFeeRecord.
        /// </summary>
        public String toString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("VehicleFeeRecord=[query=");
            sb.Append(query);
            sb.Append(", vehicleIds=");
            // Ids A and B print as [A, B]; a null list prints nothing after "vehicleIds=", since
            // appending a null string adds nothing.
            sb.Append(vehicleIds == null ? null : "[" + String.Join(", ", vehicleIds) + "]");
            sb.Append(", jurisdiction=");
            sb.Append(jurisdiction);
            sb.Append(", feeAmount=");
            sb.Append(feeAmount);
            sb.Append(", feeAmount2=");
            sb.Append(feeAmount2);
            sb.Append(", vehicleFullMonth=");
            sb.Append(vehFullMonth);
            sb.Append(", creditAmount=");
            sb.Append(creditAmount);

            sb.Append(", permitFeeAmount=");
            sb.Append(permitFeeAmount);
            sb.Append(", trailerFeeAmount=");
            sb.Append(trailerFeeAmount);
            sb.Append(", permitCreditFeeAmount=");
            sb.Append(permitCreditFeeAmount);
            sb.Append(", baseAmount=");
            sb.Append(baseAmount);
            sb.Append(", baseExtraAmount=");
            sb.Append(baseExtraAmount);

            sb.Append(", OriginalVehicleFeeRecord=");
            // Uses that record's own string form, and appends nothing when it is null.
            sb.Append(originalVehicleFeeRecord);
            sb.Append("]");
            return sb.ToString();
        }

        public VehicleFeeRecord getOriginalVehicleFeeRecord()
        {
            return originalVehicleFeeRecord;
        }

        public void setOriginalVehicleFeeRecord(VehicleFeeRecord record)
        {
            originalVehicleFeeRecord = record;
        }

        public double getAdvaloremTaxM()
        {
            return advaloremTaxM;
        }

        public double getOriginalAdvlrmTaxM()
        {
            return originalAdvlrmTaxM;
        }

        public double getOriginalCreditM()
        {
            return originalCreditM;
        }

        public double getOriginalIRPFeeM()
        {
            return originalIRPFeeM;
        }

        public double getOriginalPrmtCreditFeeM()
        {
            return originalPrmtCreditFeeM;
        }

        public double getOriginalPrmtFeeM()
        {
            return originalPrmtFeeM;
        }

        public void setAdvaloremTaxM(double d)
        {
            advaloremTaxM = d;
        }

        public void setOriginalAdvlrmTaxM(double d)
        {
            this.originalAdvlrmTaxM = d;
        }

        public void setOriginalCreditM(double d)
        {
            originalCreditM = d;
        }

        public void setOriginalIRPFeeM(double d)
        {
            originalIRPFeeM = d;
        }

        public void setOriginalPrmtCreditFeeM(double d)
        {
            originalPrmtCreditFeeM = d;
        }

        public void setOriginalPrmtFeeM(double d)
        {
            originalPrmtFeeM = d;
        }

        /// <summary>
        /// Starts as "0" and changes only through setOriginalTrailerFee.
        /// </summary>
        public String getOriginalTrailerFee()
        {
            return originalTrailerFee;
        }

        public void setOriginalTrailerFee(String OriginalTrailerFeestring)
        {
            originalTrailerFee = OriginalTrailerFeestring;
        }
    }
}
