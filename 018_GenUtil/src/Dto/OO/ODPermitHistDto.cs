/*
 * Holds one permit-history record, together with a separate group of route fields, and turns each
 * group into a "##"-delimited string of individually encrypted values and back. getString writes
 * the record as 60 positions and setObject reads them back in the same order; getRouteString and
 * setRouteObject do the same for 12 route positions. The two formats share several fields (SeqNbr,
 * CreateTS, CreateUserId, LastUpdTs, LastUpdUserId), so reading a route string overwrites values
 * the permit string also carries. Most fields have both a property and a get/set method pair over
 * one backing field, so either path reads and writes the same value. equals and Routeequals
 * compare chosen subsets of these fields.
 */
#pragma warning disable IDE1006, IDE0060, CS1591, CS0108
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Mutable record with no validation in any setter; range and format rules only show up when
    /// getString formats values or setObject parses them back, and a failure there is logged and
    /// rethrown.
    /// </summary>
    public class ODPermitHistDto
    {
        /// <summary>
        /// Used by every serialize and parse method to log a debug line on entry and exit and a
        /// fatal line, with the exception message, before rethrowing.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODPermitDto));

        /// <summary>
        /// The permit fields below are written by getString in its own numbered order, not in
        /// declaration order, so position numbers in getString and setObject are the reference for
        /// the string layout.
        /// </summary>
        private int accountNbr;
        private string permitCD;
        /// <summary>
        /// Int16 field: setObject parses it with Convert.ToInt16, so a stored string outside
        /// -32768..32767 throws OverflowException and aborts the whole read.
        /// </summary>
        private Int16 permitCCYY;
        private int seqNbr;
        private DateTime permitTs;
        private int accUID;
        private DateTime permitIssueTS;
        private DateTime permitEffDT;
        private DateTime permitExpDT;
        private string permitStatus;
        private DateTime permitStatusDT;
        private string requesterName;
        private int requesterNbr;
        private DateTime requestDt;
        private string requestType;
        /// <summary>
        /// Starts at 0.0 and Height starts at 11.0, so a fresh instance serializes position 16 as
        /// "0" and position 18 as "11" unless a setter is called first.
        /// </summary>
        private double length = 0.0;
        private double width;
        /// <summary>
        /// Default kept until setHeight, the Height property or setObject replaces it; equals does
        /// not compare this field, so two records differing only in height still count as equal.
        /// </summary>
        private double height = 11.0;
        private double grossWGT;
        private Int16 vehUnits;
        private Int16 totalAxles;
        private string ldEntryPoint;
        private string ldStartOrigin;
        private string ldExitPoint;
        private string ldFinalDestination;
        private DateTime createTS;
        private string createUserId;
        private string combinedVehF;
        private string escortF;
        private string issueTo;
        private string issueToLimit;
        private string intraTravelAuthNbr;
        private string SSRSexemptAuthNbr;
        private string interStateTravelF;
        private string routingReqF;
        /// <summary>
        /// Starts as "" rather than null, so getString writes "" for it even when never set;
        /// setting it to null later is also written as "".
        /// </summary>
        private string lessorName = "";
        private string isConsecutiveDays;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        private int identicalPermits;
        private string bilingualF;
        private int mailingAddrUid;
        private string exemptionCode;
        private string farmPltVehF;
        private string srvcLocation;
        private string permitAppStatus;
        private string originalApplicatinF;
        private string evaluationOnlyF;
        /// <summary>
        /// Int16, written with ToString and read back with Convert.ToInt16 at position 51, so the
        /// same -32768..32767 range applies as for the other Int16 fields.
        /// </summary>
        private Int16 suppNbr;
        private string weekendTravelF;
        /// <summary>
        /// Written at position 55 by reading this field directly rather than through the PermitMm
        /// property; both reach the same value.
        /// </summary>
        private Int16 permitMm;
        private DateTime appStatusDate;
        private int contactUid;
        private string srvcProviderMailingAddF;

        /// <summary>
        /// Leaves every field at its declared default: DateTime fields start at DateTime.MinValue,
        /// which getString writes as "" for the date positions that check for it.
        /// </summary>
        public ODPermitHistDto() 
        {

        }
        /// <summary>
        /// Property and the getAccountNbr/setAccountNbr pair below share the backing field; the
        /// serializers call the methods, other code may use either.
        /// </summary>
        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }
        public string PermitCD
        {
            get
            {
                return this.permitCD;
            }
            set
            {
                this.permitCD = value;
            }
        }

        public string getPermitCD()
        {
            return this.permitCD;
        }
        public void setPermitCD(string value)
        {
            this.permitCD = value;
        }
        public Int16 PermitCCYY
        {
            get
            {
                return this.permitCCYY;
            }
            set
            {
                this.permitCCYY = value;
            }
        }

        public Int16 getPermitCCYY()
        {
            return this.permitCCYY;
        }
        public void setPermitCCYY(Int16 value)
        {
            this.permitCCYY = value;
        }
        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }
        public int getSeqNbr()
        {
            return this.seqNbr;
        }
        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }
        /// <summary>
        /// Has only a property, no get/set pair; getString formats it with plain ToString and
        /// setObject parses it with Convert.ToDateTime, unlike the other dates, which go through
        /// StringUtil.
        /// </summary>
        public DateTime PermitTs
        {
            get
            {
                return this.permitTs;
            }
            set
            {
                this.permitTs = value;
            }
        }
        public int AccUID
        {
            get
            {
                return this.accUID;
            }
            set
            {
                this.accUID = value;
            }
        }
        public int getAccUID()
        {
            return this.accUID;
        }
        public void setAccUID(int value)
        {
            this.accUID = value;
        }
        public DateTime PermitIssueTS
        {
            get
            {
                return this.permitIssueTS;
            }
            set
            {
                this.permitIssueTS = value;
            }
        }

        public DateTime getPermitIssueTS()
        {
            return this.permitIssueTS;
        }
        public void setPermitIssueTS(DateTime value)
        {
            this.permitIssueTS = value;
        }
        /// <summary>
        /// Written at position 8 without the MinValue check the other dates get, so an unset value
        /// is formatted through StringUtil.DateTimeToString instead of becoming "".
        /// </summary>
        public DateTime PermitEffDT
        {
            get
            {
                return this.permitEffDT;
            }
            set
            {
                this.permitEffDT = value;
            }
        }

        public DateTime getPermitEffDT()
        {
            return this.permitEffDT;
        }
        public void setPermitEffDT(DateTime value)
        {
            this.permitEffDT = value;
        }
        public DateTime PermitExpDT
        {
            get
            {
                return this.permitExpDT;
            }
            set
            {
                this.permitExpDT = value;
            }
        }
        public DateTime getPermitExpDT()
        {
            return this.permitExpDT;
        }
        public void setPermitExpDT(DateTime value)
        {
            this.permitExpDT = value;
        }
        public string PermitStatus
        {
            get
            {
                return this.permitStatus;
            }
            set
            {
                this.permitStatus = value;
            }
        }
        public string getPermitStatus()
        {
            return this.permitStatus;
        }
        public void setPermitStatus(string value)
        {
            this.permitStatus = value;
        }
        public DateTime PermitStatusDT
        {
            get
            {
                return this.permitStatusDT;
            }
            set
            {
                this.permitStatusDT = value;
            }
        }
        public DateTime getPermitStatusDT()
        {
            return this.permitStatusDT;
        }
        public void setPermitStatusDT(DateTime value)
        {
            this.permitStatusDT = value;
        }
        public string RequesterName
        {
            get
            {
                return this.requesterName;
            }
            set
            {
                this.requesterName = value;
            }
        }
        public string getRequesterName()
        {
            return this.requesterName;
        }
        public void setRequesterName(string value)
        {
            this.requesterName = value;
        }
        public int RequesterNbr
        {
            get
            {
                return this.requesterNbr;
            }
            set
            {
                this.requesterNbr = value;
            }
        }
        public int getRequesterNbr()
        {
            return this.requesterNbr;
        }
        public void setRequesterNbr(int value)
        {
            this.requesterNbr = value;
        }
        public DateTime RequestDt
        {
            get
            {
                return this.requestDt;
            }
            set
            {
                this.requestDt = value;
            }
        }
        public DateTime getRequestDt()
        {
            return this.requestDt;
        }
        public void setRequestDt(DateTime value)
        {
            this.requestDt = value;
        }
        public string RequestType
        {
            get
            {
                return this.requestType;
            }
            set
            {
                this.requestType = value;
            }
        }
        public string getRequestType()
        {
            return this.requestType;
        }
        public void setRequestType(string value)
        {
            this.requestType = value;
        }
        public double Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }
        public double getLength()
        {
            return this.length;
        }
        public void setLength(double value)
        {
            this.length = value;
        }
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        public double getWidth()
        {
            return this.width;
        }
        public void setWidth(double value)
        {
            this.width = value;
        }
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        public double getHeight()
        {
            return this.height;
        }
        public void setHeight(double value)
        {
            this.height = value;
        }
        public double GrossWGT
        {
            get
            {
                return this.grossWGT;
            }
            set
            {
                this.grossWGT = value;
            }
        }
        public double getGrossWGT()
        {
            return this.grossWGT;
        }
        public void setGrossWGT(double value)
        {
            this.grossWGT = value;
        }
        public Int16 VehUnits
        {
            get
            {
                return this.vehUnits;
            }
            set
            {
                this.vehUnits = value;
            }
        }
        public Int16 getVehUnits()
        {
            return this.vehUnits;
        }
        public void setVehUnits(Int16 value)
        {
            this.vehUnits = value;
        }
        public Int16 TotalAxles
        {
            get
            {
                return this.totalAxles;
            }
            set
            {
                this.totalAxles = value;
            }
        }
        public Int16 getTotalAxles()
        {
            return this.totalAxles;
        }
        public void setTotalAxles(Int16 value)
        {
            this.totalAxles = value;
        }
        public string LdEntryPoint
        {
            get
            {
                return this.ldEntryPoint;
            }
            set
            {
                this.ldEntryPoint = value;
            }
        }
        public string getLdEntryPoint()
        {
            return this.ldEntryPoint;
        }
        public void setLdEntryPoint(string value)
        {
            this.ldEntryPoint = value;
        }
        public string LdStartOrigin
        {
            get
            {
                return this.ldStartOrigin;
            }
            set
            {
                this.ldStartOrigin = value;
            }
        }
        public string getLdStartOrigin()
        {
            return this.ldStartOrigin;
        }
        public void setLdStartOrigin(string value)
        {
            this.ldStartOrigin = value;
        }
        public string LdExitPoint
        {
            get
            {
                return this.ldExitPoint;
            }
            set
            {
                this.ldExitPoint = value;
            }
        }
        public string getLdExitPoint()
        {
            return this.ldExitPoint;
        }
        public void setLdExitPoint(string value)
        {
            this.ldExitPoint = value;
        }
        public string LdFinalDestination
        {
            get
            {
                return this.ldFinalDestination;
            }
            set
            {
                this.ldFinalDestination = value;
            }
        }
        public string getLdFinalDestination()
        {
            return this.ldFinalDestination;
        }
        public void setLdFinalDestination(string value)
        {
            this.ldFinalDestination = value;
        }
        public DateTime CreateTS
        {
            get
            {
                return this.createTS;
            }
            set
            {
                this.createTS = value;
            }
        }
        public DateTime getCreateTS()
        {
            return this.createTS;
        }
        public void setCreateTS(DateTime value)
        {
            this.createTS = value;
        }
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
        public string getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(string value)
        {
            this.createUserId = value;
        }
        public string CombinedVehF
        {
            get
            {
                return this.combinedVehF;
            }
            set
            {
                this.combinedVehF = value;
            }
        }
        public string getCombinedVehF()
        {
            return this.combinedVehF;
        }
        public void setCombinedVehF(string value)
        {
            this.combinedVehF = value;
        }
        public string EscortF
        {
            get
            {
                return this.escortF;
            }
            set
            {
                this.escortF = value;
            }
        }
        public string getEscortF()
        {
            return this.escortF;
        }
        public void setEscortF(string value)
        {
            this.escortF = value;
        }
        public string IssueTo
        {
            get
            {
                return this.issueTo;
            }
            set
            {
                this.issueTo = value;
            }
        }
        public string getIssueTo()
        {
            return this.issueTo;
        }
        public void setIssueTo(string value)
        {
            this.issueTo = value;
        }
        public string IssueToLimit
        {
            get
            {
                return this.issueToLimit;
            }
            set
            {
                this.issueToLimit = value;
            }
        }
        public string getIssueToLimit()
        {
            return this.issueToLimit;
        }
        public void setIssueToLimit(string value)
        {
            this.issueToLimit = value;
        }
        public string IntraTravelAuthNbr
        {
            get
            {
                return this.intraTravelAuthNbr;
            }
            set
            {
                this.intraTravelAuthNbr = value;
            }
        }
        public string getIntraTravelAuthNbr()
        {
            return this.intraTravelAuthNbr;
        }
        public void setIntraTravelAuthNbr(string value)
        {
            this.intraTravelAuthNbr = value;
        }
        public string SSRSExemptAuthNbr
        {
            get
            {
                return this.SSRSexemptAuthNbr;
            }
            set
            {
                this.SSRSexemptAuthNbr = value;
            }
        }
        public string getSSRSExemptAuthNbr()
        {
            return this.SSRSexemptAuthNbr;
        }
        public void setSSRSExemptAuthNbr(string value)
        {
            this.SSRSexemptAuthNbr = value;
        }
        public string InterStateTravelF
        {
            get
            {
                return this.interStateTravelF;
            }
            set
            {
                this.interStateTravelF = value;
            }
        }
        public string getInterStateTravelF()
        {
            return this.interStateTravelF;
        }
        public void setInterStateTravelF(string value)
        {
            this.interStateTravelF = value;
        }
        public string RoutingReqF
        {
            get
            {
                return this.routingReqF;
            }
            set
            {
                this.routingReqF = value;
            }
        }
        public string getRoutingReqF()
        {
            return this.routingReqF;
        }
        public void setRoutingReqF(string value)
        {
            this.routingReqF = value;
        }
        public string IsConsecutiveDays
        {
            get
            {
                return this.isConsecutiveDays;
            }
            set
            {
                this.isConsecutiveDays = value;
            }
        }
        public string getIsConsecutiveDays()
        {
            return this.isConsecutiveDays;
        }
        public void setIsConsecutiveDays(string value)
        {
            this.isConsecutiveDays = value;
        }
        public string LessorName
        {
            get
            {
                return this.lessorName;
            }
            set
            {
                this.lessorName = value;
            }
        }
        public string getLessorName()
        {
            return this.lessorName;
        }
        public void setLessorName(string lessorName)
        {
            this.lessorName = lessorName;
        }
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }
        public string LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }
            set
            {
                this.lastUpdUserId = value;
            }
        }
        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// This field and those after it up to SrvcProviderMailingAddF have only properties;
        /// getString reads them through the properties and setObject assigns them the same way.
        /// </summary>
        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }
        public int IdenticalPermits
        {
            get
            {
                return this.identicalPermits;
            }
            set
            {
                this.identicalPermits = value;
            }
        }
        public string BilingualF
        {
            get
            {
                return this.bilingualF;
            }
            set
            {
                this.bilingualF = value;
            }
        }
        public int MailingAddrUid
        {
            get
            {
                return this.mailingAddrUid;
            }
            set
            {
                this.mailingAddrUid = value;
            }
        }
        public string ExemptionCode
        {
            get
            {
                return this.exemptionCode;
            }
            set
            {
                this.exemptionCode = value;
            }
        }
        public string FarmPltVehF
        {
            get
            {
                return this.farmPltVehF;
            }
            set
            {
                this.farmPltVehF = value;
            }
        }
        public string SrvcLocation
        {
            get
            {
                return this.srvcLocation;
            }
            set
            {
                this.srvcLocation = value;
            }
        }
        public string PermitAppStatus
        {
            get
            {
                return this.permitAppStatus;
            }
            set
            {
                this.permitAppStatus = value;
            }
        }
        public string OriginalApplicationF
        {
            get
            {
                return this.originalApplicatinF;
            }
            set
            {
                this.originalApplicatinF = value;
            }
        }
        public string EvaluationOnlyF
        {
            get
            {
                return this.evaluationOnlyF;
            }
            set
            {
                this.evaluationOnlyF = value;
            }
        }
        public Int16 SuppNbr
        {
            get
            {
                return this.suppNbr;
            }
            set
            {
                this.suppNbr = value;
            }
        }
        public string WeekendTravelF
        {
            get
            {
                return this.weekendTravelF;
            }
            set
            {
                this.weekendTravelF = value;
            }
        }
        /// <summary>
        /// Declared next to its property; getString always formats it at position 53, while
        /// setObject turns an empty position back into DateTime.MinValue.
        /// </summary>
        private DateTime permitEffDt2;
        public DateTime PermitEffDt2
        {
            get
            {
                return this.permitEffDt2;
            }
            set
            {
                this.permitEffDt2 = value;
            }
        }
        /// <summary>
        /// Paired with PermitEffDt2: position 54 in the string, compared in equals, and formatted
        /// even when it is DateTime.MinValue.
        /// </summary>
        private DateTime permitExpDt2;
        public DateTime PermitExpDt2
        {
            get
            {
                return this.permitExpDt2;
            }
            set
            {
                this.permitExpDt2 = value;
            }
        }
        public Int16 PermitMm
        {
            get
            {
                return this.permitMm;
            }
            set
            {
                this.permitMm = value;
            }
        }
        public DateTime AppStatusDate
        {
            get
            {
                return this.appStatusDate;
            }
            set
            {
                this.appStatusDate = value;
            }
        }
        public int ContactUid
        {
            get
            {
                return this.contactUid;
            }
            set
            {
                this.contactUid = value;
            }
        }
        public string SrvcProviderMailingAddF
        {
            get
            {
                return this.srvcProviderMailingAddF;
            }
            set
            {
                this.srvcProviderMailingAddF = value;
            }
        }


        /// <summary>
        /// Lives at position 59, one of the three trailing positions that setObject reads only when
        /// the decoded array is long enough, falling back to DateTime.MinValue otherwise.
        /// </summary>
        private DateTime permitEffDt3;
        public DateTime PermitEffDt3
        {
            get
            {
                return this.permitEffDt3;
            }
            set
            {
                this.permitEffDt3 = value;
            }
        }
        /// <summary>
        /// Lives at position 60, the last one; setObject reads it only when the decoded array has
        /// more than 59 entries.
        /// </summary>
        private DateTime permitExpDt3;
        public DateTime PermitExpDt3
        {
            get
            {
                return this.permitExpDt3;
            }
            set
            {
                this.permitExpDt3 = value;
            }
        }

        /* addString function is use to build the non-primary data from the object to be used in streamming process */
        public string getString()
        {
            // Built up by appending one encrypted value and a "##" marker per position, so the
            // result always ends with "##" and holds 60 markers when no step throws.
            string addString = "";
            // A new encryptor per call; each value is encrypted on its own and the "##" markers
            // stay outside the encrypted text, so a reader can split first and decrypt each piece
            // afterwards.
            GenUtil.Util.DtoEncryptDecrypt encrypt = new GenUtil.Util.DtoEncryptDecrypt();
            // Logged on entry; the matching end line is logged only when every position was built
            // without throwing.
            this.logger.debug("start - ODPermitDto.getString()");
            try
            {
                // A null PermitCD, PermitStatus, RequesterName or RequestType is written as "".
                addString = encrypt.stringEncryption(this.getAccountNbr().ToString()) + "##";     //1
                // PermitCD is not trimmed, unlike the location and user fields further on, so
                // surrounding spaces survive into the string.
                addString += encrypt.stringEncryption(this.getPermitCD() == null ? "" : this.getPermitCD()) + "##";      //2
                // Int16 ToString gives plain digits, for example 2024 becomes "2024", which
                // Convert.ToInt16 reads back at index 2.
                addString += encrypt.stringEncryption(this.getPermitCCYY().ToString()) + "##";    //3
                addString += encrypt.stringEncryption(this.getSeqNbr().ToString()) + "##";        //4
                // ToString and the matching Convert.ToDateTime in setObject both use the current
                // culture, so writer and reader must run under the same culture for PermitTs to
                // round-trip; an unset value is formatted, not sent as "".
                addString += encrypt.stringEncryption(this.PermitTs.ToString()) + "##";    //5	
                addString += encrypt.stringEncryption(this.getAccUID().ToString()) + "##";        //6	
                // DateTime.MinValue is the unset marker: it is written as "" and setObject maps ""
                // back to MinValue, so an unset issue timestamp round-trips as unset.
                addString += encrypt.stringEncryption(this.getPermitIssueTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitIssueTS())) + "##"; //7	
                // The only date here that is trimmed after formatting and is formatted even when
                // it equals DateTime.MinValue, so position 8 is never empty because of an unset
                // value.
                addString += encrypt.stringEncryption(StringUtil.DateTimeToString(this.getPermitEffDT()).Trim()) + "##";  //8
                addString += encrypt.stringEncryption(this.getPermitExpDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitExpDT())) + "##"; //9	
                addString += encrypt.stringEncryption(this.getPermitStatus() == null ? "" : this.getPermitStatus()) + "##"; //10	
                addString += encrypt.stringEncryption(this.getPermitStatusDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitStatusDT())) + "##";//11	
                addString += encrypt.stringEncryption(this.getRequesterName() == null ? "" : this.getRequesterName()) + "##";//12	
                // Numeric fields have no empty form: 0 is written as "0", so an unset requester
                // number reads back as 0.
                addString += encrypt.stringEncryption(this.getRequesterNbr().ToString()) + "##";//13	
                addString += encrypt.stringEncryption(this.getRequestDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getRequestDt())) + "##";	//14
                addString += encrypt.stringEncryption(this.getRequestType() == null ? "" : this.getRequestType()) + "##";	//15
                addString += encrypt.stringEncryption(Convert.ToString(this.getLength())) + "##";	//16
                addString += encrypt.stringEncryption(Convert.ToString(this.getWidth())) + "##";	//17
                addString += encrypt.stringEncryption(Convert.ToString(this.getHeight())) + "##";	//18
                addString += encrypt.stringEncryption(Convert.ToString(this.getGrossWGT())) + "##";//19	
                // Convert.ToString on an Int16 gives plain digits, so 3 units become "3" and are
                // read back with Convert.ToInt16 at index 19.
                addString += encrypt.stringEncryption(Convert.ToString(this.getVehUnits())) + "##";//20	
                addString += encrypt.stringEncryption(Convert.ToString(this.getTotalAxles())) + "##";//21	
                // Location strings are trimmed before encryption, so "  ABC " is stored as "ABC"
                // and reads back without the spaces; null becomes "".
                addString += encrypt.stringEncryption(this.getLdEntryPoint() == null ? "" : this.getLdEntryPoint().Trim()) + "##";//22	
                addString += encrypt.stringEncryption(this.getLdStartOrigin() == null ? "" : this.getLdStartOrigin().Trim()) + "##";//23	
                addString += encrypt.stringEncryption(this.getLdExitPoint() == null ? "" : this.getLdExitPoint().Trim()) + "##";	//24	
                addString += encrypt.stringEncryption(this.getLdFinalDestination() == null ? "" : this.getLdFinalDestination().Trim()) + "##";	//25	
                // Position 26 is also read and written by the route format, which uses the same
                // MinValue-to-empty rule.
                addString += encrypt.stringEncryption(this.getCreateTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getCreateTS())) + "##";	//26	
                addString += encrypt.stringEncryption(this.getCreateUserId() == null ? "" : this.getCreateUserId().Trim()) + "##";//27	
                addString += encrypt.stringEncryption(this.getCombinedVehF() == null ? "" : this.getCombinedVehF().Trim()) + "##";	//28
                addString += encrypt.stringEncryption(this.getEscortF() == null ? "" : this.getEscortF().Trim()) + "##";//29	
                addString += encrypt.stringEncryption(this.getIssueTo() == null ? "" : this.getIssueTo().Trim()) + "##";	//30
                // ToString on a string returns the same text, so IssueToLimit is written
                // untrimmed, unlike its neighbours.
                addString += encrypt.stringEncryption(this.getIssueToLimit() == null ? "" : this.getIssueToLimit().ToString()) + "##";//31	
                addString += encrypt.stringEncryption(this.getIntraTravelAuthNbr() == null ? "" : this.getIntraTravelAuthNbr().Trim()) + "##";//32	
                addString += encrypt.stringEncryption(this.getSSRSExemptAuthNbr() == null ? "" : this.getSSRSExemptAuthNbr().Trim()) + "##";	//33
                addString += encrypt.stringEncryption(this.getInterStateTravelF() == null ? "" : this.getInterStateTravelF().Trim()) + "##"; //34	
                addString += encrypt.stringEncryption(this.getRoutingReqF() == null ? "" : this.getRoutingReqF().Trim()) + "##";//35	
                // Null is still checked even though the field starts as "", because setLessorName
                // and the property accept null.
                addString += encrypt.stringEncryption(this.getLessorName() == null ? "" : this.getLessorName().Trim()) + "##";//36	
                addString += encrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";//37	
                addString += encrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";//38	
                addString += encrypt.stringEncryption(this.getIsConsecutiveDays() == null ? "" : this.getIsConsecutiveDays().Trim()) + "##";	//39
                // Position 40 comes from SafetyUsdot, declared further down with the route fields;
                // setObject reads an empty value here back as 0.
                addString += encrypt.stringEncryption(this.getSafetyUsdot().ToString()) + "##";    //40
                // From here to position 52 most values are passed to stringEncryption as they are,
                // with no null check or trim, so the stored text is exactly the property value.
                addString += encrypt.stringEncryption(this.OfficeId) + "##";                       //41
                addString += encrypt.stringEncryption(this.IdenticalPermits.ToString()) + "##";    //42
                addString += encrypt.stringEncryption(this.BilingualF) + "##";      //43
                addString += encrypt.stringEncryption(this.MailingAddrUid.ToString()) + "##";      //44
                addString += encrypt.stringEncryption(this.ExemptionCode) + "##";                  //45
                addString += encrypt.stringEncryption(this.FarmPltVehF) + "##";     //46
                addString += encrypt.stringEncryption(this.SrvcLocation) + "##";                   //47
                addString += encrypt.stringEncryption(this.PermitAppStatus) + "##";                //48
                addString += encrypt.stringEncryption(this.OriginalApplicationF) + "##";           //49
                // EvaluationOnlyF is the one value in this group with a null check: null becomes
                // "" and setObject assigns "" back, so null reads back as "" rather than null.
                addString += encrypt.stringEncryption(this.EvaluationOnlyF == null ? "" : this.EvaluationOnlyF) + "##";//50
                addString += encrypt.stringEncryption(this.SuppNbr.ToString()) + "##";     //51
                addString += encrypt.stringEncryption(this.WeekendTravelF) + "##";                 //52
                // Both second-period dates are formatted unconditionally, while setObject maps an
                // empty position back to DateTime.MinValue; their unset form is whatever
                // StringUtil.DateTimeToString gives for MinValue.
                addString += encrypt.stringEncryption(StringUtil.DateTimeToString(this.PermitEffDt2)) + "##";    //53
                addString += encrypt.stringEncryption(StringUtil.DateTimeToString(this.PermitExpDt2)) + "##";    //54
                // Reads the backing field rather than the PermitMm property; the value is the same
                // either way.
                addString += encrypt.stringEncryption(this.permitMm.ToString()) + "##";                     //55
                // Uses the same MinValue-to-empty rule as the other guarded dates, so an unset
                // application status date round-trips as unset.
                addString += encrypt.stringEncryption(this.AppStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.AppStatusDate)) + "##";     //56
                addString += encrypt.stringEncryption(this.ContactUid.ToString()) + "##";  //57
                // Null becomes ""; setObject reads position 58 only when the array is long enough
                // and otherwise uses Constants.NO, so a string from before this position existed
                // comes back with that default.
                addString += encrypt.stringEncryption(this.SrvcProviderMailingAddF == null ? "" : this.SrvcProviderMailingAddF.ToString()) + "##";//58
                // Positions 59 and 60 are formatted unconditionally, like positions 53 and 54.
                addString += encrypt.stringEncryption(StringUtil.DateTimeToString(this.PermitEffDt3)) + "##";    //59
                addString += encrypt.stringEncryption(StringUtil.DateTimeToString(this.PermitExpDt3)) + "##";    //60

            }
            catch (Exception ex)
            {
                // The exception is logged as fatal with its message and then rethrown, so callers
                // still see the failure and no partial string is returned.
                this.logger.fatal("Exception - ODPermitDto.getString() : " + ex.Message, ex);
                throw ex;
            }
            this.logger.debug("end - ODPermitDto.getString()");
            // Returns 60 encrypted values, each followed by "##", in the order setObject reads
            // them.
            return addString;
        }
        /* Set all data to object */
        public void setObject(string addString)
        {
           // Expected number of positions, handed to stringDecryption; array index i holds
           // position i + 1 as numbered in getString.
           int vLength = 60;
           // Overwritten by the stringDecryption result, so its own length does not limit what
           // setObject reads; the Length checks near the end look at the returned array.
           string[] tempString = new string[vLength];
            GenUtil.Util.DtoEncryptDecrypt encDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            this.logger.debug("start - ODPermitDto.setObject()");
            try
            {
                // Every later step indexes into this array, so indexes 0 to 56 must exist; only
                // indexes 57, 58 and 59 are checked against Length before use.
                tempString = encDecrypt.stringDecryption(addString, vLength);
                // Convert.ToInt32 throws FormatException on "" or non-digits, so numeric positions
                // must hold text such as "0"; a throw here leaves every field unchanged.
                this.setAccountNbr(Convert.ToInt32(tempString[0]));                             //1
                // Strings are stored as decoded, with no trim and no "" to null conversion, so a
                // null PermitCD written as "" reads back as "".
                this.setPermitCD(tempString[1]);                                                //2
                this.setPermitCCYY(Convert.ToInt16(tempString[2]));                             //3
                this.setSeqNbr(Convert.ToInt32(tempString[3]));                                 //4
                // Parsed with Convert.ToDateTime under the current culture, matching the plain
                // ToString used for position 5; an empty value throws instead of becoming
                // MinValue.
                this.PermitTs =Convert.ToDateTime(tempString[4]);  //5
                this.setAccUID(Convert.ToInt32(tempString[5]));                                 //6
                // Mirrors the write rule: "" becomes DateTime.MinValue and anything else goes
                // through StringUtil.ConvertToDateTime.
                this.setPermitIssueTS(tempString[6] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[6]));   //7
                // No empty check, since getString always formats position 8; the text must be
                // something StringUtil.ConvertToDateTime can read.
                this.setPermitEffDT(StringUtil.ConvertToDateTime(tempString[7]));               //8
                this.setPermitExpDT(tempString[8] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[8]));     //9
                this.setPermitStatus(tempString[9]);                                            //10
                this.setPermitStatusDT(tempString[10] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[10]));//11
                this.setRequesterName(tempString[11]);                                          //12
                this.setRequesterNbr(Convert.ToInt32(tempString[12]));                          //13
                this.setRequestDt(tempString[13] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[13]));       //14
                this.setRequestType(tempString[14]);                                            //15
                this.setLength(Convert.ToDouble(tempString[15]));                              //16
                this.setWidth(Convert.ToDouble(tempString[16]));                               //17
                this.setHeight(Convert.ToDouble(tempString[17]));                              //18
                this.setGrossWGT(Convert.ToDouble(tempString[18]));                            //19
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767 and
                // FormatException for "".
                this.setVehUnits(Convert.ToInt16(tempString[19]));                              //20
                this.setTotalAxles(Convert.ToInt16(tempString[20]));                            //21
                this.setLdEntryPoint(tempString[21]);                                           //22
                this.setLdStartOrigin(tempString[22]);                                          //23
                this.setLdExitPoint(tempString[23]);                                            //24
                this.setLdFinalDestination(tempString[24]);                                     //25
                // Parse failures from this point on leave the fields set above with their new
                // values, because setters run one after another without rollback.
                this.setCreateTS(tempString[25] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[25]));     //26
                this.setCreateUserId(tempString[26]);                                           //27
                this.setCombinedVehF(tempString[27]);                                           //28
                this.setEscortF(tempString[28]);                                               //29
                this.setIssueTo(tempString[29]);                                                //30
                this.setIssueToLimit(tempString[30]);                                           //31
                this.setIntraTravelAuthNbr(tempString[31]);                                     //32
                this.setSSRSExemptAuthNbr(tempString[32]);                                     //33
                this.setInterStateTravelF(tempString[33]);                                     //34
                this.setRoutingReqF(tempString[34]);                                           //35
                this.setLessorName(tempString[35]);                                            //36
                this.setLastUpdTs(tempString[36] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[36]));    //37
                this.setLastUpdUserId(tempString[37]);                                          //38
                this.setIsConsecutiveDays(tempString[38]);                                      //39
                // The one numeric position with an empty check: "" gives 0, so SafetyUsdot can be
                // blank in the string without aborting the read.
                this.setSafetyUsdot(tempString[39] == "" ? 0 : Convert.ToInt32(tempString[39]));//40
                this.OfficeId = tempString[40];                                                 //41
                // Unlike position 40, an empty value here throws FormatException.
                this.IdenticalPermits = Convert.ToInt32(tempString[41]);                        //42
                this.BilingualF = tempString[42];                                               //43
                this.MailingAddrUid = Convert.ToInt32(tempString[43]);                          //44
                this.ExemptionCode = tempString[44];                                            //45
                this.FarmPltVehF = tempString[45];                                              //46
                this.SrvcLocation = tempString[46];                                             //47
                this.PermitAppStatus = tempString[47];                                          //48
                this.OriginalApplicationF = tempString[48];                                     //49
                // Assigned as decoded; a null written as "" comes back as "", not null.
                this.EvaluationOnlyF = tempString[49];                                          //50
                this.SuppNbr = Convert.ToInt16(tempString[50]);                                 //51
                this.WeekendTravelF = tempString[51];                                           //52
                // Same "" to DateTime.MinValue rule as the guarded dates.
                this.PermitEffDt2 = tempString[52] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[52]);  //53
                this.PermitExpDt2 = tempString[53] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[53]);  //54
                this.PermitMm = Convert.ToInt16(tempString[54]);                                //55
                // Equals("") behaves like == "" here but throws NullReferenceException when the
                // entry is null.
                this.AppStatusDate = tempString[55].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[55]);//56
                // Read without a length check, so the decoded array must have at least 57 entries
                // for setObject to succeed.
                this.ContactUid = Convert.ToInt32(tempString[56]);

                // Example: a 57-entry array sets SrvcProviderMailingAddF to Constants.NO and both
                // third-period dates to DateTime.MinValue; a 60-entry array sets all three from
                // the string.
                if (tempString.Length > 57)
                {
                    this.SrvcProviderMailingAddF = tempString[57];
                }
                else
                {
                    // Default used only when position 58 is absent; an empty position 58 is
                    // assigned as "".
                    this.SrvcProviderMailingAddF =GenUtil.Util.Constants.NO;                   //58
                }
                if (tempString.Length > 58)
                {
                    this.PermitEffDt3 = tempString[58] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[58]);
                }
                else
                {
                    // DateTime.MinValue matches the unset marker used by the other dates.
                    this.PermitEffDt3 = DateTime.MinValue;                                     //59
                }
                if (tempString.Length > 59)
                {
                    this.PermitExpDt3 = tempString[59] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempString[59]);

                }
                else
                {
                    this.PermitExpDt3 = DateTime.MinValue;                                     //60
                }
            }
            catch (Exception ex)
            {
                // Logged and rethrown like getString; fields assigned before the failing position
                // keep their new values.
                this.logger.fatal("Exception - ODPermitDto.setObject() : " + ex.Message, ex);
                throw ex;
            }
            // Reached only after every position has been assigned.
            this.logger.debug("End - ODPermitDto.setObject()");
        }
        public bool equals(object o)
        {
            // Starts false and becomes true only when the type check passes and every listed
            // comparison holds.
            bool isEqual = false;

            if (o != null && o.GetType() == typeof(ODPermitDto))
            {
                if (o != null)
                {
                    ODPermitDto that = (ODPermitDto)o;
                    // String comparisons are ordinal and treat two nulls as equal; Object.Equals
                    // on numbers and dates boxes both sides and compares by value, so two
                    // DateTime.MinValue dates are equal.
                    if (Object.Equals(this.getAccountNbr(), that.getAccountNbr())
                        && Object.Equals(this.getAccUID(), that.getAccUID())
                        && string.Equals(this.getInterStateTravelF(), that.getInterStateTravelF())
                        && string.Equals(this.getIntraTravelAuthNbr(), that.getIntraTravelAuthNbr())
                        && string.Equals(this.getIssueTo(), that.getIssueTo())
                        && string.Equals(this.getIssueToLimit(), that.getIssueToLimit())
                        && string.Equals(this.getLdEntryPoint(), that.getLdEntryPoint())
                        && string.Equals(this.getLdExitPoint(), that.getLdExitPoint())
                        && string.Equals(this.getLdFinalDestination(), that.getLdFinalDestination())
                        && string.Equals(this.getLdStartOrigin(), that.getLdStartOrigin())
                        && Object.Equals(this.getPermitCCYY(), that.getPermitCCYY())
                        && string.Equals(this.getPermitCD(), that.getPermitCD())
                        && Object.Equals(this.getPermitEffDT(), that.getPermitEffDT())
                        && Object.Equals(this.getPermitExpDT(), that.getPermitExpDT())
                        && Object.Equals(this.getPermitIssueTS(), that.getPermitIssueTS())
                        && string.Equals(this.getPermitStatus()?.Trim(), that.getPermitStatus()?.Trim())
                        && Object.Equals(this.getPermitStatusDT(), that.getPermitStatusDT())
                        && Object.Equals(this.getRequestDt(), that.getRequestDt())
                        && string.Equals(this.getRequesterName(), that.getRequesterName())
                        && Object.Equals(this.getRequesterNbr(), that.getRequesterNbr())
                        && String.Equals(this.getRequestType(), that.getRequestType())
                        && string.Equals(this.getRoutingReqF(), that.getRoutingReqF())
                        && Object.Equals(this.getSeqNbr(), that.getSeqNbr())
                        && string.Equals(this.getSSRSExemptAuthNbr(), that.getSSRSExemptAuthNbr())
                        && Object.Equals(this.getTotalAxles(), that.getTotalAxles())
                        && Object.Equals(this.getVehUnits(), that.getVehUnits())
                        && Object.Equals(this.getWidth(), that.getWidth())
                        && string.Equals(this.WeekendTravelF, that.WeekendTravelF)
                        && Object.Equals(this.PermitEffDt2, that.PermitEffDt2)
                        && Object.Equals(this.PermitExpDt2, that.PermitExpDt2)
                        && Object.Equals(this.permitMm, that.PermitMm)
                        && Object.Equals(this.ContactUid, that.ContactUid)
                        && string.Equals(this.SrvcProviderMailingAddF, that.SrvcProviderMailingAddF)
                        && Object.Equals(this.PermitEffDt3,that.PermitEffDt3)
                        && Object.Equals(this.PermitExpDt3,that.PermitExpDt3)

            )			
                    {
                        isEqual = true;
                    }
                }
            }
            // Also false when o is null.
            return isEqual;
        }
        //Declared routing required parameters

        private int r_UID;
        /// <summary>
        /// Route fields start here; getRouteString and setRouteObject write and read only these,
        /// plus SeqNbr and the create and update audit fields shared with the permit format.
        /// </summary>
        private string r_Nbr;
        private string r_Seq;
        private string r_Dist_Seq;
        private string r_IdNbr_Seq;
        private string r_Dir_Seq;
        /// <summary>
        /// Kept as a string, not a number; getRouteString trims it and setRouteObject stores it as
        /// decoded.
        /// </summary>
        private string totalDistance;
        private string automatedRoutingFlag;

        /// <summary>
        /// No and Yes are plain ints with accessors; neither serializer writes them and neither
        /// equals method compares them.
        /// </summary>
        private int no;
        private int yes;
        /// <summary>
        /// The location fields from here to Warnings have accessors only; neither getString nor
        /// getRouteString writes them, so they do not survive a round trip through either string.
        /// </summary>
        private string viaLocation;
        private string county;
        private string zipCode;
        private string locationType;
        private double x;
        private double y;
        private string city;
        private string bridges;
        private string warnings;
        /// <summary>
        /// Defaults to 0, which getString writes as "0" at position 40; setObject also maps an
        /// empty position 40 to 0.
        /// </summary>
        private int safetyUsdot=0;

        public int R_UId
        {
            get
            {
                return this.r_UID;
            }
            set
            {
                this.r_UID = value;
            }
        }
        public int getR_UId()
        {
            return this.r_UID;
        }
        public void setR_UId(int value)
        {
            this.r_UID = value;
        }
        public string R_Nbr
        {
            get
            {
                return this.r_Nbr;
            }
            set
            {
                this.r_Nbr = value;
            }
        }
        public string getR_Nbr()
        {
            return this.r_Nbr;
        }
        public void setR_Nbr(string value)
        {
            this.r_Nbr = value;
        }
        public string R_Seq
        {
            get
            {
                return this.r_Seq;
            }
            set
            {
                this.r_Seq = value;
            }
        }
        public string getR_Seq()
        {
            return this.r_Seq;
        }
        public void setR_Seq(string value)
        {
            this.r_Seq = value;
        }
        public string R_Dist_Seq
        {
            get
            {
                return this.r_Dist_Seq;
            }
            set
            {
                this.r_Dist_Seq = value;
            }
        }
        public string getR_Dist_Seq()
        {
            return this.r_Dist_Seq;
        }
        public void setR_Dist_Seq(string value)
        {
            this.r_Dist_Seq = value;
        }
        public string R_IdNbr_Seq
        {
            get
            {
                return this.r_IdNbr_Seq;
            }
            set
            {
                this.r_IdNbr_Seq = value;
            }
        }
        public string getR_IdNbr_Seq()
        {
            return this.r_IdNbr_Seq;
        }
        public void setR_IdNbr_Seq(string value)
        {
            this.r_IdNbr_Seq = value;
        }
        public string R_Dir_Seq
        {
            get
            {
                return this.r_Dir_Seq;
            }
            set
            {
                this.r_Dir_Seq = value;
            }
        }
        public string getR_Dir_Seq()
        {
            return this.r_Dir_Seq;
        }
        public void setR_Dir_Seq(string value)
        {
            this.r_Dir_Seq = value;
        }
        public string TotalDistance
        {
            get
            {
                return this.totalDistance;
            }
            set
            {
                this.totalDistance = value;
            }
        }
        public string getTotalDistance()
        {
            return this.totalDistance;
        }
        public void setTotalDistance(string value)
        {
            this.totalDistance = value;
        }
        public string AutomatedRoutingFlag
        {
            get
            {
                return this.automatedRoutingFlag;
            }
            set
            {
                this.automatedRoutingFlag = value;
            }
        }
        public string getAutomatedRoutingFlag()
        {
            return this.automatedRoutingFlag;
        }
        public void setAutomatedRoutingFlag(string value)
        {
            this.automatedRoutingFlag = value;
        }
        public int No
        {
            get
            {
                return this.no;
            }
            set
            {
                this.no = value;
            }
        }
        public int getNo()
        {
            return this.no;
        }
        public void setNo(int value)
        {
            this.no = value;
        }
        public int Yes
        {
            get
            {
                return this.yes;
            }
            set
            {
                this.yes = value;
            }
        }
        public int getYes()
        {
            return this.yes;
        }
        public void setYes(int value)
        {
            this.yes = value;
        }
        public string ViaLocation
        {
            get
            {
                return this.viaLocation;
            }
            set
            {
                this.viaLocation = value;
            }
        }
        public string getViaLocation()
        {
            return this.viaLocation;
        }
        public void setViaLocation(string value)
        {
            this.viaLocation = value;
        }
        public string County
        {
            get
            {
                return this.county;
            }
            set
            {
                this.county = value;
            }
        }
        public string getCounty()
        {
            return this.county;
        }
        public void setCounty(string value)
        {
            this.county = value;
        }
        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }
            set
            {
                this.zipCode = value;
            }
        }
        public string getZipCode()
        {
            return this.zipCode;
        }
        public void setZipCode(string value)
        {
            this.zipCode = value;
        }
        public string LocationType
        {
            get
            {
                return this.locationType;
            }
            set
            {
                this.locationType = value;
            }
        }
        public string getLocationType()
        {
            return this.locationType;
        }
        public void setLocationType(string value)
        {
            this.locationType = value;
        }
        public double X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }
        public double getX()
        {
            return this.x;
        }
        public void setX(double value)
        {
            this.x = value;
        }
        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
        public double getY()
        {
            return this.y;
        }
        public void setY(double value)
        {
            this.y = value;
        }
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }
        public string getCity()
        {
            return this.city;
        }
        public void setCity(string value)
        {
            this.city = value;
        }
        public string Bridges
        {
            get
            {
                return this.bridges;
            }
            set
            {
                this.bridges = value;
            }
        }
        public string getBridges()
        {
            return this.bridges;
        }
        public void setBridges(string value)
        {
            this.bridges = value;
        }
        public string Warnings
        {
            get
            {
                return this.warnings;
            }
            set
            {
                this.warnings = value;
            }
        }
        public string getWarnings()
        {
            return this.warnings;
        }
        public void setWarnings(string value)
        {
            this.warnings = value;
        }
        /// <summary>
        /// Read and written by the permit format at position 40 even though it is declared among
        /// the route fields.
        /// </summary>
        public int SafetyUsdot
        {
            get
            {
                return this.safetyUsdot;
            }
            set
            {
                this.safetyUsdot = value;
            }
        }
        public int getSafetyUsdot()
        {
            return this.safetyUsdot;
        }
        public void setSafetyUsdot(int safetyUsdot)
        {
            this.safetyUsdot = safetyUsdot;
        }

        /* addString function is use to build the DTO data from the object to be used in streamming process */
        public string getRouteString()
        {
            // Built like getString: 12 encrypted values, each followed by "##", in the order
            // setRouteObject reads them.
            string addString = "";
            GenUtil.Util.DtoEncryptDecrypt encrypt = new GenUtil.Util.DtoEncryptDecrypt();
            this.logger.debug("start - ODRoutingDto.getRouteString()");
            try
            {
                // Convert.ToString on an int gives plain digits, for example 0 becomes "0", which
                // Convert.ToInt32 reads back.
                addString = encrypt.stringEncryption(Convert.ToString(this.getR_UId())) + "##";//1	
                // Position 2 is the permit SeqNbr field, shared with getString position 4.
                addString += encrypt.stringEncryption(Convert.ToString(this.getSeqNbr())) + "##";//2	
                // Route strings are trimmed before writing, so spaces do not survive; null becomes
                // "".
                addString += encrypt.stringEncryption(this.getR_Nbr() == null ? "" : this.getR_Nbr().Trim()) + "##";//3	
                addString += encrypt.stringEncryption(this.getR_Seq() == null ? "" : this.getR_Seq().Trim()) + "##";//4	
                addString += encrypt.stringEncryption(this.getR_Dist_Seq() == null ? "" : this.getR_Dist_Seq().Trim()) + "##";	//5
                addString += encrypt.stringEncryption(this.getR_IdNbr_Seq() == null ? "" : this.getR_IdNbr_Seq().Trim()) + "##";//6	
                addString += encrypt.stringEncryption(this.getR_Dir_Seq() == null ? "" : this.getR_Dir_Seq().Trim()) + "##";//7	
                addString += encrypt.stringEncryption(this.getTotalDistance() == null ? "" : this.getTotalDistance().Trim()) + "##";//8	
                // CreateTS and the fields through position 12 are the same fields getString writes
                // at positions 26, 27, 37 and 38.
                addString += encrypt.stringEncryption(this.CreateTS == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTS)) + "##"; //9	
                // Convert.ToString on a string returns it unchanged, so user ids are written
                // untrimmed here, unlike in getString.
                addString += encrypt.stringEncryption(this.getCreateUserId() == null ? "" : Convert.ToString(this.getCreateUserId())) + "##"; //10	
                addString += encrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";//11	
                addString += encrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : Convert.ToString(this.getLastUpdUserId())) + "##";//12	
            }
            catch (Exception ex)
            {
                // Logs the innermost exception's full text, then rethrows, so callers never get a
                // partial route string.
                this.logger.fatal("Exception - OdRoutingDto.getRouteString() : " + ex.GetBaseException().ToString(), ex);
                throw ex;
            }
            this.logger.debug("end - OdRoutingDto.getRouteString()");
            // The result ends with "##" after position 12.
            return addString;
        }
        /// <summary>
        /// Has accessors only; neither serializer writes it and neither equals method compares it.
        /// </summary>
        string regName;
        public string RegName
        {
            get
            {
                return this.regName;
            }
            set
            {
                this.regName = value;
            }
        }
        public string getRegName()
        {
            return this.regName;
        }
        public void setRegName(string value)
        {
            this.regName = value;
        }

        /// <summary>
        /// Reading a route string overwrites SeqNbr, CreateTS, CreateUserId, LastUpdTs and
        /// LastUpdUserId, so calling it after setObject replaces those permit values with the route
        /// string's values.
        /// </summary>
        public void setRouteObject(string routeString)
        {
            // Expected position count handed to stringDecryption; indexes 0 to 11 are read without
            // any length check.
            int vLength = 12;
            string[] tempString = new string[vLength];
            GenUtil.Util.DtoEncryptDecrypt encDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            this.logger.debug("start - ODRoutingDto.setRouteObject()");
            try
            {
                // All 12 entries must be present, since every index up to 11 is read.
                tempString = encDecrypt.stringDecryption(routeString, vLength);
                // Convert.ToInt32 throws on "", so position 1 must hold digits; a throw here
                // leaves every field unchanged.
                this.setR_UId(Convert.ToInt32(tempString[0]));                       //1
                // SeqNbr is read here as a full Int32, as in setObject.
                this.setSeqNbr(Convert.ToInt32(tempString[1]));                      //2
                this.setR_Nbr(tempString[2]);                                        //3
                this.setR_Seq(tempString[3]);                                        //4
                this.setR_Dist_Seq(tempString[4]);                                   //5
                this.setR_IdNbr_Seq(tempString[5]);                                  //6
                this.setR_Dir_Seq(tempString[6]);                                    //7
                this.setTotalDistance(tempString[7]);                                //8
                // Empty becomes DateTime.MinValue; other text goes through Convert.ToDateTime
                // under the current culture rather than StringUtil.ConvertToDateTime.
                this.CreateTS = tempString[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempString[8]); //9
                this.setCreateUserId(tempString[9]);                                 //10
                // Same empty-to-MinValue rule; a parse failure here leaves the positions read
                // before it already assigned.
                this.setLastUpdTs(tempString[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(tempString[10]));  //11
                this.setLastUpdUserId(tempString[11]);                               //12	
            }
            catch (Exception ex)
            {
                // Logged as fatal and rethrown; route fields assigned before the failure keep
                // their new values.
                this.logger.fatal("Exception - ODRoutingDto.setRouteObject() : " + ex.GetBaseException().ToString(), ex);
                throw ex;
            }
            this.logger.debug("end - ODRoutingDto.setRouteObject()");
        }

        /* Use to check modified value is matching to original value */
        public bool Routeequals(object o)
        {
            // Stays false unless the type check passes and all six route strings match.
            bool isEqual = false;
            if (o != null && o.GetType() == typeof(ODRoutingDto))
            {
                if (o != null)
                {
                    ODRoutingDto that = (ODRoutingDto)o;
                    // Only the six route strings are compared, ordinally, with two nulls counting
                    // as equal; R_UId, SeqNbr and the audit fields do not affect the result, and
                    // "" does not equal null.
                    if (String.Equals(this.getR_Nbr(), that.getR_Nbr())
                        && String.Equals(this.getR_Seq(), that.getR_Seq())
                        && String.Equals(this.getR_Dist_Seq(), that.getR_Dist_Seq())
                        && String.Equals(this.getR_IdNbr_Seq(), that.getR_IdNbr_Seq())
                        && String.Equals(this.getR_Dir_Seq(), that.getR_Dir_Seq())
                        && String.Equals(this.getTotalDistance(), that.getTotalDistance()))
                    {
                        isEqual = true;
                    }
                }
            }
            return isEqual;
        }

    }
}
