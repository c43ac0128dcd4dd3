/*
 * Holds one transmittal detail line: account, fleet and supplement keys, a jurisdiction, vehicle
 * and mileage values, money amounts and audit fields. Several counts and mileages, such as
 * NoOfVeh, JurisMiles and TotJurisMiles, are kept as strings, while TotMileage and RegWgt are
 * ints, so callers convert between them. Every property only reads or writes its field.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class TransmittalDetailDto
    {
        /// <summary>
        /// An int account number, so values above 2147483647 cannot be held.
        /// </summary>
        private int accountNo;
        private short fleetNo;
        private short fleetExpYear;
        private short fleetExpMonth;
        private short supNo;
        private String juris;
        private String flDbaName;
        private String activityType;
        /// <summary>
        /// Held as text, so a blank or non-numeric count is accepted here. Parsing it is left to
        /// the caller.
        /// </summary>
        private String noOfVeh;
        private String vehType;
        /// <summary>
        /// Stored as an int. No unit or range is enforced here.
        /// </summary>
        private int regWgt;
        private String regMonths;
        private String jurisMiles;
        /// <summary>
        /// These 0.0m initializers give the same value as the default, but with scale 1, so
        /// ToString returns "0.0" instead of "0". amountDue has no initializer and prints "0" until
        /// it is set.
        /// </summary>
        private decimal mileagePercent = 0.0m;
        private decimal vehicleFullM = 0.0m;
        private decimal totCreditM = 0.0m;
        private decimal irpFeeM = 0.0m;
        private decimal creditM = 0.0m;
        private String totJurisMiles;
        private decimal amountDue;
        private int totMileage;
        private String officeId;
        /// <summary>
        /// Exposed through the upper-case LAST_UPD_TS property. It reads DateTime.MinValue until
        /// set.
        /// </summary>
        private DateTime Last_Upd_Ts;
        private String Last_Upd_UserID;
        private String workStationId;

        /// <summary>
        /// Money values are not rounded and no scale is enforced. A value set with more decimal
        /// places comes back exactly as given.
        /// </summary>
        public decimal CreditM
        {
            get { return creditM; }
            set { this.creditM = value; }
        }

        public decimal IrpFeeM
        {
            get { return irpFeeM; }
            set { this.irpFeeM = value; }
        }
        
        public int AccountNo
        {
            get { return accountNo; }
            set { this.accountNo = value; }
        }
        

        public String ActivityType
        {
            get { return activityType; }
            set { this.activityType = value; }
        }

        public decimal AmountDue
        {
            get { return amountDue; }
            set { this.amountDue = value; }
        }
        

        public String FlDbaName
        {
            get { return flDbaName; }
            set { this.flDbaName = value; }
        }        

        public short FleetExpMonth
        {
            get { return fleetExpMonth; }
            set { this.fleetExpMonth = value; }
        }
        

        public short FleetExpYear
        {
            get { return fleetExpYear; }
            set { this.fleetExpYear = value; }
        }
        

        public short FleetNo
        {
            get { return fleetNo; }
            set { this.fleetNo = value; }
        }
        
        public String Juris
        {
            get { return juris; }
            set { this.juris = value; }
        }

        /// <summary>
        /// Mileage held as text. A value such as "1,250" is stored as is, and any numeric meaning
        /// depends on how the caller parses it.
        /// </summary>
        public String JurisMiles
        {
            get { return jurisMiles; }
            set { this.jurisMiles = value; }
        }

        /// <summary>
        /// A decimal with no enforced range. Whether it holds a fraction such as 0.25 or a whole
        /// percentage such as 25 is decided by whoever sets it.
        /// </summary>
        public decimal MileagePercent
        {
            get { return mileagePercent; }
            set { this.mileagePercent = value; }
        }
        

        public String NoOfVeh
        {
            get { return noOfVeh; }
            set { this.noOfVeh = value; }
        }


        public String RegMonths
        {
            get { return regMonths; }
            set { this.regMonths = value; }
        }
        

        public int RegWgt
        {
            get { return regWgt; }
            set { this.regWgt = value; }
        }
        

        public short SupNo
        {
            get { return supNo; }
            set { this.supNo = value; }
        }

        public decimal TotCreditM
        {
            get { return totCreditM; }
            set { this.totCreditM = value; }
        }
        

        public String TotJurisMiles
        {
            get { return totJurisMiles; }
            set { this.totJurisMiles = value; }
        }
        

        public decimal VehicleFullM
        {
            get { return vehicleFullM; }
            set { this.vehicleFullM = value; }
        }
        

        public String VehType
        {
            get { return vehType; }
            set { this.vehType = value; }
        }

        /// <summary>
        /// The int counterpart to the string mileage fields. It reads 0 until set.
        /// </summary>
        public int TotMileage
        {
            get { return totMileage; }
            set { this.totMileage = value; }
        }

        public String OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        
        public DateTime LAST_UPD_TS
        {
            get { return Last_Upd_Ts; }
            set { this.Last_Upd_Ts = value; }
        }

        /// <summary>
        /// Wraps the Last_Upd_UserID field. It reads null until set.
        /// </summary>
        public String LAST_UPD_USERID
        {
            get { return Last_Upd_UserID; }
            set { this.Last_Upd_UserID = value; }
        }

        public String WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }
    }
}
