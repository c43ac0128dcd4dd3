/*
 * Gathers the data for one audit download of a fleet account. This covers registrant and DBA
 * names, customer, fleet and expiry numbers, the audit and mileage date ranges, vehicle counts by
 * kind, a supplement number, a list of per-jurisdiction rows, and five groups of distance,
 * percentage and fee totals. Each value can be read or written through an upper-case property or a
 * get/set method pair, and both reach the same private field. Nothing here computes the totals
 * from the jurisdiction rows, so whoever fills the object must keep them consistent.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.IRP
{
    public class IrpAuditDownloadDto
    {
        // Private fields
        private string registrantName = "";
        /// <summary>
        /// Text fields start as "" rather than null, so getters return an empty string for a
        /// registrant or DBA name that was never set.
        /// </summary>
        private string dbaName = "";
        private int customerNo = 0;
        /// <summary>
        /// Fleet number, expiry month and expiry year are Int16, so values above 32767 can't be
        /// stored, while four-digit years and months 1 to 12 fit.
        /// </summary>
        private Int16 flNbr = 0;
        private Int16 flExpMm = 0;
        private Int16 flExpCcyy = 0;
        /// <summary>
        /// All four dates start at DateTime.MinValue, so an unassigned range reads as MinValue to
        /// MinValue.
        /// </summary>
        private DateTime auditFromDt = DateTime.MinValue;
        private DateTime auditToDt = DateTime.MinValue;
        private DateTime mileageFromDt = DateTime.MinValue;
        private DateTime mileageToDt = DateTime.MinValue;
        /// <summary>
        /// Vehicle counts start at 0 and are separate fields, and nothing here sums them or ties
        /// them to the jurisdiction rows.
        /// </summary>
        private int tractorsCount = 0;
        private int truckTractorsCount = 0;
        private int truckCount = 0;
        private int busesCount = 0;
        private string supplementNbr = "";
        /// <summary>
        /// Starts as an empty list, so rows can be appended to a new object without a null check;
        /// the JurisDetails setter can still replace it with null.
        /// </summary>
        private List<JURISDICTION_DETAILS> jDetails = new List<JURISDICTION_DETAILS>();
        /// <summary>
        /// Distance totals are long and the matching percentages and fees are decimal. Each of the
        /// five groups (without N, actual, E1, E2, N) has one distance, one percent and one fee
        /// field. The percent and fee fields have no initialiser and start at decimal's default of
        /// 0.
        /// </summary>
        private long totalWithoutNType = 0L;
        private long totalActualType = 0L;
        private long totalE1Type = 0L;
        private long totalE2Type = 0L;
        private long totalNType = 0L;
        private decimal totalPercentWithoutNType;
        private decimal totalPercentActualType;
        private decimal totalPercentE1Type;
        private decimal totalPercentE2Type;
        private decimal totalPercentNType;
        private decimal totalFeesWithoutNType;
        private decimal totalFeesActualType;
        private decimal totalFeesE1Type;
        private decimal totalFeesE2Type;
        private decimal totalFeesNType;

        // Getter and Setter for REGISTRANT_NAME
        public string REGISTRANT_NAME
        {
            // The property and getRegistrantName/setRegistrantName both use registrantName, and
            // assigning null through either replaces the "" default with null.
            get { return registrantName; }
            set { registrantName = value; }
        }

        // Alternative Getter
        public string getRegistrantName()
        {
            return registrantName;
        }

        // Alternative Setter
        public void setRegistrantName(string rgName)
        {
            registrantName = rgName;
        }

        // Getter and Setter for DBA_NAME
        public string DBA_NAME
        {
            // DBA_NAME shares dbaName with getDbaName/setDbaName and starts as an empty string.
            get { return dbaName; }
            set { dbaName = value; }
        }

        // Alternative Getter
        public string getDbaName()
        {
            return dbaName;
        }

        // Alternative Setter
        public void setDbaName(string dba)
        {
            dbaName = dba;
        }

        // Getter and Setter for CUSTOMER_NO
        public int CUSTOMER_NO
        {
            // CUSTOMER_NO is the property form; the method forms are two overloads that are both
            // named getCustomerNo.
            get { return customerNo; }
            set { customerNo = value; }
        }

        // Alternative Getter
        public int getCustomerNo()
        {
            return customerNo;
        }

        // Alternative Setter
        public void getCustomerNo(int custNo)
        {
            // Despite the get prefix, this overload takes a value and stores it, acting as the
            // setter for customerNo.
            customerNo = custNo;
        }

        // Getter and Setter for FL_NBR
        public Int16 FL_NBR
        {
            // Assigning through the property needs an Int16, so an int expression must be cast,
            // and in the default unchecked context (short)40000 wraps to -25536.
            get { return flNbr; }
            set { flNbr = value; }
        }

        // Alternative Getter
        public Int16 getFlNbr()
        {
            return flNbr;
        }

        // Alternative Setter
        public void setFlNbr(Int16 flNo)
        {
            flNbr = flNo;
        }

        // Getter and Setter for FL_EXP_MM
        public Int16 FL_EXP_MM
        {
            // FL_EXP_MM accepts any Int16, so months outside 1 to 12 are stored without complaint.
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        // Alternative Getter
        public Int16 getFlExpMm()
        {
            return flExpMm;
        }

        // Alternative Setter
        public void setFlExpMm(Int16 value)
        {
            flExpMm = value;
        }

        // Getter and Setter for FL_EXP_CCYY
        public Int16 FL_EXP_CCYY
        {
            // FL_EXP_CCYY holds the year as one number, separate from FL_EXP_MM, and no date is
            // built from the pair here.
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }

        // Alternative Getter
        public Int16 getFlExpCcyy()
        {
            return flExpCcyy;
        }

        // Alternative Setter
        public void setFlExpCcyy(Int16 value)
        {
            flExpCcyy = value;
        }

        // Getter and Setter for AUDIT_FROM_DT
        public DateTime AUDIT_FROM_DT
        {
            // No check keeps AUDIT_FROM_DT before AUDIT_TO_DT, because the two are set
            // independently.
            get { return auditFromDt; }
            set { auditFromDt = value; }
        }

        // Alternative Getter
        public DateTime getAuditFromDt()
        {
            return auditFromDt;
        }

        // Alternative Setter
        public void setAuditFromDt(DateTime value)
        {
            auditFromDt = value;
        }

        // Getter and Setter for AUDIT_TO_DT
        public DateTime AUDIT_TO_DT
        {
            get { return auditToDt; }
            set { auditToDt = value; }
        }

        // Alternative Getter
        public DateTime getAuditToDt()
        {
            return auditToDt;
        }

        // Alternative Setter
        public void setAuditToDt(DateTime value)
        {
            auditToDt = value;
        }

        // Getter and Setter for MILEAGE_FROM_DT
        public DateTime MILEAGE_FROM_DT
        {
            // Mileage dates are kept apart from the audit dates and, like them, are not compared
            // to each other here.
            get { return mileageFromDt; }
            set { mileageFromDt = value; }
        }

        // Alternative Getter
        public DateTime getMileageFromDt()
        {
            return mileageFromDt;
        }

        // Alternative Setter
        public void setMileageFromDt(DateTime value)
        {
            mileageFromDt = value;
        }

        // Getter and Setter for MILEAGE_TO_DT
        public DateTime MILEAGE_TO_DT
        {
            get { return mileageToDt; }
            set { mileageToDt = value; }
        }

        // Alternative Getter
        public DateTime getMileageToDt()
        {
            return mileageToDt;
        }

        // Alternative Setter
        public void setMileageToDt(DateTime value)
        {
            mileageToDt = value;
        }

        // Getter and Setter for TRACTORS_COUNT
        public int TRACTORS_COUNT
        {
            // TRACTORS_COUNT, like the other counts, is a plain int and accepts negative values.
            get { return tractorsCount; }
            set { tractorsCount = value; }
        }

        // Alternative Getter
        public int getTractorsCount()
        {
            return tractorsCount;
        }

        // Alternative Setter
        public void setTractorsCount(int tCount)
        {
            tractorsCount = tCount;
        }

        // Getter and Setter for TRUCK_TRACTORS_COUNT
        public int TRUCK_TRACTORS_COUNT
        {
            // The method pair for this property is spelled
            // getTructTractorsCount/setTructTractorsCount and reaches the same field.
            get { return truckTractorsCount; }
            set { truckTractorsCount = value; }
        }

        // Alternative Getter
        public int getTructTractorsCount()
        {
            return truckTractorsCount;
        }

        // Alternative Setter
        public void setTructTractorsCount(int ttCount)
        {
            truckTractorsCount = ttCount;
        }

        // Getter and Setter for TRUCK_COUNT
        public int TRUCK_COUNT
        {
            get { return truckCount; }
            set { truckCount = value; }
        }

        // Alternative Getter
        public int getTructCount()
        {
            return truckCount;
        }

        // Alternative Setter
        public void setTructCount(int tCount)
        {
            truckCount = tCount;
        }

        // Getter and Setter for BUSES_COUNT
        public int BUSES_COUNT
        {
            // BUSES_COUNT is the last of four counts and is independent of the other three.
            get { return busesCount; }
            set { busesCount = value; }
        }

        // Alternative Getter
        public int getBusesCount()
        {
            return busesCount;
        }

        // Alternative Setter
        public void setBusesCount(int bCount)
        {
            busesCount = bCount;
        }

        // Getter and Setter for SUPPLEMENT_NBR
        public string SUPPLEMENT_NBR
        {
            // The supplement number is text here, unlike the numeric fleet fields, and starts as
            // an empty string.
            get { return supplementNbr; }
            set { supplementNbr = value; }
        }

        // Alternative Getter
        public string getSupplementNbr()
        {
            return supplementNbr;
        }

        // Alternative Setter
        public void setSupplementNbr(string suppNbr)
        {
            supplementNbr = suppNbr;
        }

        // Getter and Setter for JurisDetails
        public List<JURISDICTION_DETAILS> JurisDetails
        {
            // Returns the live list, not a copy, so callers that add or remove rows change this
            // object's list directly. The setter stores the given reference as is, null included.
            get { return jDetails; }
            set { jDetails = value; }
        }

        // Alternative Getter
        public List<JURISDICTION_DETAILS> getJursidictionDetails()
        {
            // Hands out the same list reference as JurisDetails.
            return jDetails;
        }

        // Alternative Setter
        public void getJursidictionDetails(List<JURISDICTION_DETAILS> jurDetails)
        {
            // This overload named getJursidictionDetails takes a list and stores it, so it is the
            // setter for jDetails; the reference is kept, not copied.
            jDetails = jurDetails;
        }

        // Getter and Setter for TOTAL_DISTANCE_WITHOUT_N_TYPE
        public long TOTAL_DISTANCE_WITHOUT_N_TYPE
        {
            // Stored as given, and nothing here derives it from the other four distance totals or
            // from the jurisdiction rows' DISTANCE values.
            get { return totalWithoutNType; }
            set { totalWithoutNType = value; }
        }

        // Alternative Getter
        public long getTotalWithoutNType()
        {
            return totalWithoutNType;
        }

        // Alternative Setter
        public void setTotalWithoutNType(long value)
        {
            totalWithoutNType = value;
        }

        // Getter and Setter for TOTAL_DISTANCE_ACTUAL_TYPE
        public long TOTAL_DISTANCE_ACTUAL_TYPE
        {
            // The actual, E1, E2 and N distance totals are separate long fields, so their sum is
            // never stored and a caller needing it must add them.
            get { return totalActualType; }
            set { totalActualType = value; }
        }

        // Alternative Getter
        public long getTotalActualType()
        {
            return totalActualType;
        }

        // Alternative Setter
        public void setTotalActualType(long value)
        {
            totalActualType = value;
        }

        // Getter and Setter for TOTAL_DISTANCE_E1_TYPE
        public long TOTAL_DISTANCE_E1_TYPE
        {
            get { return totalE1Type; }
            set { totalE1Type = value; }
        }

        // Alternative Getter
        public long getTotalE1Type()
        {
            return totalE1Type;
        }

        // Alternative Setter
        public void setTotalE1Type(long value)
        {
            totalE1Type = value;
        }

        // Getter and Setter for TOTAL_DISTANCE_E2_TYPE
        public long TOTAL_DISTANCE_E2_TYPE
        {
            get { return totalE2Type; }
            set { totalE2Type = value; }
        }

        // Alternative Getter
        public long getTotalE2Type()
        {
            return totalE2Type;
        }

        // Alternative Setter
        public void setTotalE2Type(long value)
        {
            totalE2Type = value;
        }

        // Getter and Setter for TOTAL_DISTANCE_N_TYPE
        public long TOTAL_DISTANCE_N_TYPE
        {
            get { return totalNType; }
            set { totalNType = value; }
        }

        // Alternative Getter
        public long getTotalNType()
        {
            return totalNType;
        }

        // Alternative Setter
        public void setTotalNType(long value)
        {
            totalNType = value;
        }

        // Getter and Setter for TOTAL_PERCENT_WITHOUT_N_TYPE
        public decimal TOTAL_PERCENT_WITHOUT_N_TYPE
        {
            // Percent totals are decimal and accept any value, with no 0 to 100 range or rounding
            // applied.
            get { return totalPercentWithoutNType; }
            set { totalPercentWithoutNType = value; }
        }

        // Alternative Getter
        public decimal getTotalPercentWithoutNType()
        {
            return totalPercentWithoutNType;
        }

        // Alternative Setter
        public void setTotalPercentWithoutNType(decimal value)
        {
            totalPercentWithoutNType = value;
        }

        // Getter and Setter for TOTAL_PERCENT_ACTUAL_TYPE
        public decimal TOTAL_PERCENT_ACTUAL_TYPE
        {
            get { return totalPercentActualType; }
            set { totalPercentActualType = value; }
        }

        // Alternative Getter
        public decimal getTotalPercentActualType()
        {
            return totalPercentActualType;
        }

        // Alternative Setter
        public void setTotalPercentActualType(decimal value)
        {
            totalPercentActualType = value;
        }

        // Getter and Setter for TOTAL_PERCENT_E1_TYPE
        public decimal TOTAL_PERCENT_E1_TYPE
        {
            // E1 and E2 percents are stored like the others, with no check that all the percents
            // add up to 100.
            get { return totalPercentE1Type; }
            set { totalPercentE1Type = value; }
        }

        // Alternative Getter
        public decimal getTotalPercentE1Type()
        {
            return totalPercentE1Type;
        }

        // Alternative Setter
        public void setTotalPercentE1Type(decimal value)
        {
            totalPercentE1Type = value;
        }

        // Getter and Setter for TOTAL_PERCENT_E2_TYPE
        public decimal TOTAL_PERCENT_E2_TYPE
        {
            get { return totalPercentE2Type; }
            set { totalPercentE2Type = value; }
        }

        // Alternative Getter
        public decimal getTotalPercentE2Type()
        {
            return totalPercentE2Type;
        }

        // Alternative Setter
        public void setTotalPercentE2Type(decimal value)
        {
            totalPercentE2Type = value;
        }

        // Getter and Setter for TOTAL_PERCENT_N_TYPE
        public decimal TOTAL_PERCENT_N_TYPE
        {
            // TOTAL_PERCENT_N_TYPE pairs with TOTAL_DISTANCE_N_TYPE and TOTAL_FEES_N_TYPE by name
            // only, and the class doesn't link the three.
            get { return totalPercentNType; }
            set { totalPercentNType = value; }
        }

        // Alternative Getter
        public decimal getTotalPercentNType()
        {
            return totalPercentNType;
        }

        // Alternative Setter
        public void setTotalPercentNType(decimal value)
        {
            totalPercentNType = value;
        }

        // Getter and Setter for TOTAL_FEES_WITHOUT_N_TYPE
        public decimal TOTAL_FEES_WITHOUT_N_TYPE
        {
            // Fee totals are stored as assigned with no rounding, so decimal keeps the exact value
            // passed in; for example, 12.345 stays 12.345.
            get { return totalFeesWithoutNType; }
            set { totalFeesWithoutNType = value; }
        }

        // Alternative Getter
        public decimal getTotalFeesWithoutNType()
        {
            return totalFeesWithoutNType;
        }

        // Alternative Setter
        public void setTotalFeesWithoutNType(decimal value)
        {
            totalFeesWithoutNType = value;
        }

        // Getter and Setter for TOTAL_FEES_ACTUAL_TYPE
        public decimal TOTAL_FEES_ACTUAL_TYPE
        {
            get { return totalFeesActualType; }
            set { totalFeesActualType = value; }
        }

        // Alternative Getter
        public decimal getTotalFeesActualType()
        {
            return totalFeesActualType;
        }

        // Alternative Setter
        public void setTotalFeesActualType(decimal value)
        {
            totalFeesActualType = value;
        }

        // Getter and Setter for TOTAL_FEES_E1_TYPE
        public decimal TOTAL_FEES_E1_TYPE
        {
            // This is the E1 fee total; the fee fields start at 0 through decimal's default rather
            // than an initialiser, which gives the same value.
            get { return totalFeesE1Type; }
            set { totalFeesE1Type = value; }
        }

        // Alternative Getter
        public decimal getTotalFeesE1Type()
        {
            return totalFeesE1Type;
        }

        // Alternative Setter
        public void setTotalFeesE1Type(decimal value)
        {
            totalFeesE1Type = value;
        }

        // Getter and Setter for TOTAL_FEES_E2_TYPE
        public decimal TOTAL_FEES_E2_TYPE
        {
            get { return totalFeesE2Type; }
            set { totalFeesE2Type = value; }
        }

        // Alternative Getter
        public decimal getTotalFeesE2Type()
        {
            return totalFeesE2Type;
        }

        // Alternative Setter
        public void setTotalFeesE2Type(decimal value)
        {
            totalFeesE2Type = value;
        }

        // Getter and Setter for TOTAL_FEES_N_TYPE
        public decimal TOTAL_FEES_N_TYPE
        {
            // Last of the five fee totals, and like the others it stays 0 until set.
            get { return totalFeesNType; }
            set { totalFeesNType = value; }
        }

        // Alternative Getter
        public decimal getTotalFeesNType()
        {
            return totalFeesNType;
        }

        // Alternative Setter
        public void setTotalFeesNType(decimal value)
        {
            totalFeesNType = value;
        }
    }
}
