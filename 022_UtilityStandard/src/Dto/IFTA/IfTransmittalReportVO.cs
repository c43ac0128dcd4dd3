/*
 * Holds one transmittal report row as private fields behind plain get/set properties. No member
 * computes or checks anything, so every total, rate and flag is exactly what the caller stored.
 * The amount and rate fields are double except PrvPaidM, which is decimal, so arithmetic that
 * mixes them needs an explicit cast. Each instance also creates its own AppLogger for its type
 * through a field initializer.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTransmittalReportVO
    {
        private AppLogger logger = new AppLogger(typeof(IfTransmittalReportVO));
        /// <summary>
        /// Can, FltNbr, ReturnYear, ReturnQtr, FuelType and Jur are separate values with no
        /// combined check. ReturnQtr is a plain int with no range limit.
        /// </summary>
        private int can;
        private int fltNbr;
        private int returnYear;
        private int returnQtr;
        private string fuelType;
        private string jur;
        /// <summary>
        /// SurchargeF and WaiveIntF are strings, so whatever flag text the caller sets is kept as
        /// is, with no bool conversion.
        /// </summary>
        private string surchargeF;
        /// <summary>
        /// The mile and gallon counts are int, so fractional values cannot be stored.
        /// TotalTaxMiles, TaxableGallons and NetGallons are not derived from TotalMiles or
        /// TaxPaidGallons; each is set on its own.
        /// </summary>
        private int totalMiles;
        private int totalTaxMiles;
        private int taxableGallons;
        private int taxPaidGallons;
        private int netGallons;
        /// <summary>
        /// CalcTaxAmtDue, RtnTaxAmtDue and PrvTaxAmtDue are three separate fields, and CalcIntDue,
        /// RtnIntAmtDue, OriRtnIntAmtDue, PrvIntDue and IntDue are five more. TotalDue is not
        /// computed from any of them, so a caller that changes one has to update the others itself.
        /// As double values they hold binary fractions, so 0.1 is not stored exactly and sums can
        /// drift slightly. Rounding is left to the code that shows or stores them.
        /// </summary>
        private double calcTaxAmtDue;
        private double rtnIntAmtDue;
        private double rtnTaxAmtDue;
        private double oriRtnIntAmtDue;
        /// <summary>
        /// ReturnType and ReturnStatus are free strings and AmendmentNbr is an int. The class does
        /// not tie an amendment number to any return type.
        /// </summary>
        private string returnType;
        private int amendmentNbr;
        /// <summary>
        /// FiledDate, LastPaidDate, RemittedDate, RateEffDate and ProcessedDate are non-nullable
        /// DateTime, so a date never set reads as DateTime.MinValue. Code that needs "no date" has
        /// to test for that value.
        /// </summary>
        private DateTime filedDate;
        private string returnStatus;
        /// <summary>
        /// MpgFactor is stored as given, and no member here derives it from the mile or gallon
        /// fields.
        /// </summary>
        private double mpgFactor;
        private double intDue;
        private double totalDue;
        private DateTime lastPaidDate;
        private DateTime remittedDate;
        private string createUserId;
        /// <summary>
        /// foreignFeesM, calcIntDue, prvIntDue, prvTaxAmtDue, fuelTaxRate and surchargeRate are
        /// declared as Double, which is the same type as double, so their properties return them
        /// with no conversion.
        /// </summary>
        private Double foreignFeesM;
        private DateTime rateEffDate;
        private Double calcIntDue;
        private Double prvIntDue;
        private Double prvTaxAmtDue;
        private DateTime processedDate;
        /// <summary>
        /// JurCode is a second string beside Jur, and setting one does not change the other.
        /// </summary>
        private string jurCode;
        private Double fuelTaxRate;
        private Double surchargeRate;
        /// <summary>
        /// AuditUid and Tin are plain int values with no range check, and an unset one reads as 0.
        /// </summary>
        private int auditUid;
        private int tin;
        private string waiveIntF;
        private DateTime lastUpdTs;
        /// <summary>
        /// PrvPaidM is the only decimal amount in this class. Combining it with the double amounts
        /// needs an explicit cast, and converting a very large or non-finite double to decimal
        /// throws OverflowException.
        /// </summary>
        private decimal prvPaidM;
        private String workstationId;
        private String officeId;
        private DateTime createTs;
        /// <summary>
        /// The update user id uses an underscore field and an upper-case LAST_UPD_USERID property,
        /// unlike the camel-case pairs around it. Code that sets it by name must use that exact
        /// spelling.
        /// </summary>
        private String _LAST_UPD_USERID;
        public int Can
        {
            get
            {
                return can;
            }

            set
            {
                can = value;
            }
        }

        public int FltNbr
        {
            get
            {
                return fltNbr;
            }

            set
            {
                fltNbr = value;
            }
        }

        /// <summary>
        /// ReturnYear and ReturnQtr are int here but short in IfTaxReturnUploadDto. Copying into
        /// that class needs an explicit cast, and values above 32,767 do not fit.
        /// </summary>
        public int ReturnYear
        {
            get
            {
                return returnYear;
            }

            set
            {
                returnYear = value;
            }
        }

        public int ReturnQtr
        {
            get
            {
                return returnQtr;
            }

            set
            {
                returnQtr = value;
            }
        }

        public string FuelType
        {
            get
            {
                return fuelType;
            }

            set
            {
                fuelType = value;
            }
        }

        public string Jur
        {
            get
            {
                return jur;
            }

            set
            {
                jur = value;
            }
        }

        public string SurchargeF
        {
            get
            {
                return surchargeF;
            }

            set
            {
                surchargeF = value;
            }
        }

        public int TotalMiles
        {
            get
            {
                return totalMiles;
            }

            set
            {
                totalMiles = value;
            }
        }

        public int TotalTaxMiles
        {
            get
            {
                return totalTaxMiles;
            }

            set
            {
                totalTaxMiles = value;
            }
        }

        public int TaxableGallons
        {
            get
            {
                return taxableGallons;
            }

            set
            {
                taxableGallons = value;
            }
        }

        public int TaxPaidGallons
        {
            get
            {
                return taxPaidGallons;
            }

            set
            {
                taxPaidGallons = value;
            }
        }

        public int NetGallons
        {
            get
            {
                return netGallons;
            }

            set
            {
                netGallons = value;
            }
        }

        public double CalcTaxAmtDue
        {
            get
            {
                return calcTaxAmtDue;
            }

            set
            {
                calcTaxAmtDue = value;
            }
        }

        public double RtnIntAmtDue
        {
            get
            {
                return rtnIntAmtDue;
            }

            set
            {
                rtnIntAmtDue = value;
            }
        }

        public double RtnTaxAmtDue
        {
            get
            {
                return rtnTaxAmtDue;
            }

            set
            {
                rtnTaxAmtDue = value;
            }
        }

        public double OriRtnIntAmtDue
        {
            get
            {
                return oriRtnIntAmtDue;
            }

            set
            {
                oriRtnIntAmtDue = value;
            }
        }

        public string ReturnType
        {
            get
            {
                return returnType;
            }

            set
            {
                returnType = value;
            }
        }

        public int AmendmentNbr
        {
            get
            {
                return amendmentNbr;
            }

            set
            {
                amendmentNbr = value;
            }
        }

        public DateTime FiledDate
        {
            get
            {
                return filedDate;
            }

            set
            {
                filedDate = value;
            }
        }

        public string ReturnStatus
        {
            get
            {
                return returnStatus;
            }

            set
            {
                returnStatus = value;
            }
        }

        public double MpgFactor
        {
            get
            {
                return mpgFactor;
            }

            set
            {
                mpgFactor = value;
            }
        }

        public double IntDue
        {
            get
            {
                return intDue;
            }

            set
            {
                intDue = value;
            }
        }

        public double TotalDue
        {
            get
            {
                return totalDue;
            }

            set
            {
                totalDue = value;
            }
        }

        public DateTime LastPaidDate
        {
            get
            {
                return lastPaidDate;
            }

            set
            {
                lastPaidDate = value;
            }
        }

        public DateTime RemittedDate
        {
            get
            {
                return remittedDate;
            }

            set
            {
                remittedDate = value;
            }
        }

        public string CreateUserId
        {
            get
            {
                return createUserId;
            }

            set
            {
                createUserId = value;
            }
        }

        public double ForeignFeesM
        {
            get
            {
                return foreignFeesM;
            }

            set
            {
                foreignFeesM = value;
            }
        }

        public DateTime RateEffDate
        {
            get
            {
                return rateEffDate;
            }

            set
            {
                rateEffDate = value;
            }
        }

        public double CalcIntDue
        {
            get
            {
                return calcIntDue;
            }

            set
            {
                calcIntDue = value;
            }
        }

        public double PrvIntDue
        {
            get
            {
                return prvIntDue;
            }

            set
            {
                prvIntDue = value;
            }
        }

        public double PrvTaxAmtDue
        {
            get
            {
                return prvTaxAmtDue;
            }

            set
            {
                prvTaxAmtDue = value;
            }
        }

        public DateTime ProcessedDate
        {
            get
            {
                return processedDate;
            }

            set
            {
                processedDate = value;
            }
        }

        public string JurCode
        {
            get
            {
                return jurCode;
            }

            set
            {
                jurCode = value;
            }
        }

        public double FuelTaxRate
        {
            get
            {
                return fuelTaxRate;
            }

            set
            {
                fuelTaxRate = value;
            }
        }

        public double SurchargeRate
        {
            get
            {
                return surchargeRate;
            }

            set
            {
                surchargeRate = value;
            }
        }

        public int AuditUid
        {
            get
            {
                return auditUid;
            }

            set
            {
                auditUid = value;
            }
        }

        public int Tin
        {
            get
            {
                return tin;
            }

            set
            {
                tin = value;
            }
        }

        public string WaiveIntF
        {
            get
            {
                return waiveIntF;
            }

            set
            {
                waiveIntF = value;
            }
        }

        /// <summary>
        /// LastUpdTs, CreateTs, CreateUserId, WorkstationId and OfficeId are only stored. Nothing
        /// here sets them to the current time or user when other members change.
        /// </summary>
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }

        public decimal PrvPaidM
        {
            get
            {
                return prvPaidM;
            }

            set
            {
                prvPaidM = value;
            }
        }

        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string LAST_UPD_USERID
        {
            get
            {
                return _LAST_UPD_USERID;
            }

            set
            {
                _LAST_UPD_USERID = value;
            }
        }
    }
}
