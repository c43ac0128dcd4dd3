/*
 * Gathers the details of one failed vehicle operation: account, fleet and supplement identifiers,
 * the vehicle and jurisdiction being processed, SQL state, code and message, a stack-trace string
 * and an application message. Each field has one get and one set method that store or return it
 * with no checks or conversion. toString joins everything into one bracketed summary led by the
 * application message. A new instance starts with ints at 0 and strings at null, and any field
 * never set keeps that value.
 */
namespace com.welvidex.feecalc.dto
{
    public class VehicleErrorResponse
    {
        /// <summary>
        /// Account, fleet and supplement numbers are ints, so an unset one reads as 0 and cannot be
        /// told apart from a real 0.
        /// </summary>
        private int accountNumber;
        private int fleetNumber;
        /// <summary>
        /// Expiry is kept as two separate ints rather than one date, so nothing checks that they
        /// form a valid date. Any int, such as month 13, is stored as given.
        /// </summary>
        private int fleetExpiryCCYY;
        private int fleetExpiryMonth;
        private int supplementNumber;
        private string baseJurisdiction;
        private string supplementType;
        private string serviceType;
        /// <summary>
        /// Kept separate from fleetNumber and baseJurisdiction, and nothing here copies one set of
        /// values into the other.
        /// </summary>
        private int processingFleetNumber;
        private string processingVehicleId;
        private string processingJurisdiction;
        /// <summary>
        /// These SQL fields are filled only by callers, because this class never inspects an
        /// exception itself, so they stay null and 0 unless set.
        /// </summary>
        private string sqlState;
        private int sqlErrorCode;
        private string sqlErrorMessage;
        /// <summary>
        /// Holds the trace as plain text, which toString appends in full inside the brackets.
        /// </summary>
        private string errorStackTrace;
        private string applicationErrorMessage;

        /// <summary>
        /// Sets nothing, so every value arrives through the set methods afterwards.
        /// </summary>
        public VehicleErrorResponse()
        {

        }
        public int getAccountNumber()
        {
            return this.accountNumber;
        }


        public string getBaseJurisdiction()
        {
            return this.baseJurisdiction;
        }

        public string getSqlErrorMessage()
        {
            return this.sqlErrorMessage;
        }

        public string getErrorStackTrace()
        {
            return this.errorStackTrace;
        }


        public int getFleetExpiryCCYY()
        {
            return this.fleetExpiryCCYY;
        }


        public int getFleetExpiryMonth()
        {
            return this.fleetExpiryMonth;
        }


        public int getFleetNumber()
        {
            return this.fleetNumber;
        }


        public string getProcessingJurisdiction()
        {
            return this.processingJurisdiction;
        }


        public string getServiceType()
        {
            return this.serviceType;
        }


        public int getSqlErrorCode()
        {
            return this.sqlErrorCode;
        }


        public string getSqlState()
        {
            return this.sqlState;
        }

        public int getSupplementNumber()
        {
            return this.supplementNumber;
        }

        public string getSupplementType()
        {
            return this.supplementType;
        }


        public string getProcessingVehicleId()
        {
            return this.processingVehicleId;
        }


        /// <summary>
        /// Setters take any value, including zero, negative numbers, null or empty strings, and
        /// overwrite the previous value.
        /// </summary>
        public void setAccountNumber(int i)
        {
            this.accountNumber = i;
        }


        public void setBaseJurisdiction(string BaseJurisdictionstring)
        {
            this.baseJurisdiction = BaseJurisdictionstring;
        }


        public void setSqlErrorMessage(string SqlErrorMessagestring)
        {
            this.sqlErrorMessage = SqlErrorMessagestring;
        }


        public void setErrorStackTrace(string ErrorStackTracestring)
        {
            this.errorStackTrace = ErrorStackTracestring;
        }


        public void setFleetExpiryCCYY(int i)
        {
            this.fleetExpiryCCYY = i;
        }


        public void setFleetExpiryMonth(int i)
        {
            this.fleetExpiryMonth = i;
        }


        public void setFleetNumber(int i)
        {
            this.fleetNumber = i;
        }


        public void setProcessingJurisdiction(string ProcessingJurisdictionstring)
        {
            this.processingJurisdiction = ProcessingJurisdictionstring;
        }


        public void setServiceType(string ServiceTypestring)
        {
            this.serviceType = ServiceTypestring;
        }


        public void setSqlErrorCode(int i)
        {
            this.sqlErrorCode = i;
        }


        public void setSqlState(string SqlStatestring)
        {
            this.sqlState = SqlStatestring;
        }


        public void setSupplementNumber(int i)
        {
            this.supplementNumber = i;
        }


        public void setSupplementType(string SupplementTypestring)
        {
            this.supplementType = SupplementTypestring;
        }


        public void setProcessingVehicleId(string ProcessingVehicleIdstring)
        {
            this.processingVehicleId = ProcessingVehicleIdstring;
        }


        public int getProcessingFleetNumber()
        {
            return this.processingFleetNumber;
        }


        public void setProcessingFleetNumber(int i)
        {
            this.processingFleetNumber = i;
        }


        public string getApplicationErrorMessage()
        {
            return this.applicationErrorMessage;
        }


        public void setApplicationErrorMessage(string ApplicationErrorMessagestring)
        {
            this.applicationErrorMessage = ApplicationErrorMessagestring;
        }

        /// <summary>
        /// Because it is named toString, Object.ToString is not overridden, and this summary
        /// appears only when the method is called by name.
        /// </summary>
        public string toString()
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder();
            // The message comes first with no separator, so "Rate missing" with account 42 starts
            // as "Rate missing[AccountNumber=42, FleetNumber=0". A null message appends nothing,
            // and the text then begins with "[".
            buf.Append(applicationErrorMessage);
            buf.Append("[AccountNumber=");
            buf.Append(accountNumber);
            buf.Append(", FleetNumber=");
            buf.Append(fleetNumber);
            buf.Append(", FleetExpiryCCYY=");
            buf.Append(fleetExpiryCCYY);
            buf.Append(", FleetExpiryMonth=");
            buf.Append(fleetExpiryMonth);
            buf.Append(", SupplementNumber=");
            buf.Append(supplementNumber);
            buf.Append(", SupplementType=");
            buf.Append(supplementType);
            buf.Append(", ServiceType=");
            buf.Append(serviceType);
            buf.Append(", BaseJurisdiction=");
            buf.Append(baseJurisdiction);
            buf.Append(", ProcessingVehicleId=");
            buf.Append(processingVehicleId);
            buf.Append(", ProcessingJurisdiction=");
            buf.Append(processingJurisdiction);
            buf.Append(", ProcessingFleetNumber=");
            buf.Append(processingFleetNumber);
            // Unset SQL fields show as "SQLState=, SQLErrorCode=0", since null strings append
            // nothing and ints default to 0.
            buf.Append(", SQLState=");
            buf.Append(sqlState);
            buf.Append(", SQLErrorCode=");
            buf.Append(sqlErrorCode);
            buf.Append(", SQLErrorMessage=");
            buf.Append(sqlErrorMessage);
            // A trace containing line breaks keeps them, so the result is a single line only when
            // errorStackTrace has none.
            buf.Append(", ErrorStackTrace=");
            buf.Append(errorStackTrace);
            buf.Append("]");
            return buf.ToString();
        }
    }
}
