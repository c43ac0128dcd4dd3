/*
 * Holds one permit history record together with a group of route values, and converts each group
 * to and from an encrypted text form. getString encrypts 60 permit values one at a time with
 * DtoEncryptDecrypt, and setObject passes such a string to DtoEncryptDecrypt.stringDecryption and
 * parses the pieces back by position. getRouteString and setRouteObject do the same for 12 route
 * values. Both forms carry SeqNbr, CreateTS, CreateUserId, LastUpdTs and LastUpdUserId, so loading
 * a route string after a permit string overwrites those five. equals and Routeequals return true
 * only for an object of one exact runtime type whose selected values match.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Plain data holder with no checks in any setter: every property and every get/set method pair
    /// reads or writes its backing field directly, so any value, including null strings, zero
    /// numbers and DateTime.MinValue, is accepted and stored as given.
    /// </summary>
    public class ODPermitHistDto
    {
        /// <summary>
        /// Field Name in  Database' OD_OSIZE_PERMITHIST Table
        /// </summary>
        private int accountNbr;
        /// <summary>
        /// permitCD, permitCCYY and seqNbr, together with accountNbr, are the first values written
        /// by getString, at positions 1, 2, 3 and 0 of the encrypted list.
        /// </summary>
        private string permitCD;
        /// <summary>
        /// Int16 is read back with Convert.ToInt16, so a value written by getString always fits the
        /// range -32768 to 32767 on the way back in.
        /// </summary>
        private Int16 permitCCYY;
        private int seqNbr;
        /// <summary>
        /// permitTs is written with DateTime.ToString and read with Convert.ToDateTime, both under
        /// the current culture, unlike the other permit dates, which go through StringUtil.
        /// </summary>
        private DateTime permitTs;

        /// <summary>
        /// accUID is written at position 5 and is also one of the values compared by equals.
        /// </summary>
        private int accUID;
        private DateTime permitIssueTS;
        /// <summary>
        /// permitEffDT is always written through StringUtil.DateTimeToString, even when it is
        /// DateTime.MinValue, and setObject parses it without an empty-string check.
        /// </summary>
        private DateTime permitEffDT;
        private DateTime permitExpDT;
        private String permitStatus;
        private DateTime permitStatusDT;
        private String requesterName;
        private int requesterNbr;
        private DateTime requestDt;
        private String requestType;
        private double length;
        private double width;
        private double grossWGT;
        /// <summary>
        /// vehUnits and totalAxles are Int16 and go through Convert.ToInt16 on the way back, which
        /// throws FormatException on an empty piece.
        /// </summary>
        private Int16 vehUnits;
        private Int16 totalAxles;
        /// <summary>
        /// The four ld location strings are trimmed and turned from null into "" by getString, so
        /// after a round trip surrounding spaces are lost and null comes back as whatever
        /// stringDecryption returns for an empty piece.
        /// </summary>
        private string ldEntryPoint;
        private string ldStartOrigin;
        private string ldExitPoint;
        private string ldFinalDestination;
        private DateTime createTS;
        private string createUserId;
        private string combinedVehF;
        private string escortF;
        /// <summary>
        /// issueTo is trimmed when written, while issueToLimit below is written with ToString and
        /// keeps its surrounding spaces.
        /// </summary>
        private String issueTo;
        private string issueToLimit;
        private String intraTravelAuthNbr;
        private String SSRSexemptAuthNbr;
        private String interStateTravelF;
        private String routingReqF;
        /// <summary>
        /// isConsecutiveDays is a string, not a bool; getString writes it trimmed at position 38.
        /// </summary>
        private String isConsecutiveDays;
        private DateTime lastUpdTs;
        private String lastUpdUserId;
        private String officeId;
        /// <summary>
        /// identicalPermits is parsed with Convert.ToInt32 and no empty check, so an empty piece at
        /// position 41 throws FormatException.
        /// </summary>
        private int identicalPermits;
        private String bilingualF;
        private int mailingAddrUid;
        private String exemptionCode;
        private String farmPltVehF;
        private String srvcLocation;
        private String permitAppStatus;
        private String originalApplicatinF;
        private String evaluationOnlyF;

        /// <summary>
        /// suppNbr is Int16 and is written and read at position 50.
        /// </summary>
        private Int16 suppNbr;
        private String weekendTravelF;
        /// <summary>
        /// permitEffDt2 and permitExpDt2 are always formatted by StringUtil.DateTimeToString, but
        /// setObject maps an empty piece back to DateTime.MinValue.
        /// </summary>
        private DateTime permitEffDt2;
        private DateTime permitExpDt2;
        /// <summary>
        /// permitMm is an Int16 read back with Convert.ToInt16 at position 54.
        /// </summary>
        private Int16 permitMm;
        private DateTime appStatusDate;
        private int contactUid;
        /// <summary>
        /// srvcProviderMailingAddF is filled with "N" by setObject when the decrypted list has 57
        /// or fewer entries.
        /// </summary>
        private String srvcProviderMailingAddF;
        /// <summary>
        /// permitEffDt3 and permitExpDt3 are the last two permit values, positions 58 and 59, and
        /// fall back to DateTime.MinValue when those positions are missing.
        /// </summary>
        private DateTime permitEffDt3;
        private DateTime permitExpDt3;
        /// <summary>
        /// A new object starts with height 11, so a fresh instance writes "11" at position 17 of
        /// getString; setObject always overwrites it with the decrypted value.
        /// </summary>
        private double height = 11;
        /// <summary>
        /// lessorName starts as "" rather than null, so a fresh instance never reaches the null
        /// branch in getString.
        /// </summary>
        private String lessorName = "";

        /// <summary>
        /// r_UID through automatedRoutingFlag are route values; only r_UID through totalDistance
        /// are written by getRouteString, while automatedRoutingFlag is not written by either
        /// conversion method.
        /// </summary>
        private int r_UID;
        private string r_Nbr;
        private string r_Seq;
        private string r_Dist_Seq;
        private string r_IdNbr_Seq;
        private string r_Dir_Seq;
        private string totalDistance;
        private string automatedRoutingFlag;

        /// <summary>
        /// No is a boolean flag
        /// </summary>
        private int no;

        /// <summary>
        /// Yes is a boolean flag
        /// </summary>
        private int yes;
        /// <summary>
        /// viaLocation through city, as well as bridges, warnings, no, yes and regName, are not
        /// written by getString or getRouteString and are not compared by either equals method, so
        /// they exist only on the object and are lost in a round trip through the strings.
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
        /// safetyUsdot is written at position 39 of getString; on the way back an empty piece
        /// becomes 0 instead of throwing.
        /// </summary>
        private int safetyUsdot;
        private string regName;

        /// <summary>
        /// Each instance creates its own logger; it is used by the four conversion methods for
        /// start, end and failure messages.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger =
            new Utility.Standard.Util.AppLogger(typeof(ODPermitDto));

        /// <summary>
        /// Leaves every field at its initial value: zero for numbers, null for strings,
        /// DateTime.MinValue for dates, except height at 11 and lessorName at "".
        /// </summary>
        public ODPermitHistDto()
        { }

        #region getter/setter methods for variable


        /// <returns> the accountNbr</returns>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        /// <summary>
        /// Each get/set method pair reads and writes the same field as the property above it, so
        /// the two forms can be mixed freely; getString and setObject use the methods where they
        /// exist and the properties otherwise.
        /// </summary>
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { accountNbr = value; }


        /// <returns> the permitCD</returns>
        public string PermitCD
        {
            get { return permitCD; }
            set { this.permitCD = value; }
        }
        public String getPermitCD() { return permitCD; }
        public void setPermitCD(String value) { permitCD = value; }

        /// <returns> the permitCCYY</returns>
        public Int16 PermitCCYY
        {
            get { return permitCCYY; }
            set { this.permitCCYY = value; }
        }
        public Int16 getPermitCCYY() { return permitCCYY; }
        public void setPermitCCYY(Int16 value) { permitCCYY = value; }

        /// <returns> the seqNbr</returns>
        public int SeqNbr
        {
            get { return seqNbr; }
            set { this.seqNbr = value; }
        }

        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { seqNbr = value; }



        /// <returns> the permitTs</returns>
        public DateTime PermitTs
        {
            // PermitTs has no get/set method pair, so getString and setObject reach it through the
            // property.
            get { return permitTs; }
            set { this.permitTs = value; }
        }
        /// <returns> the accUID</returns>
        public int AccUID
        {
            get { return accUID; }
            set { this.accUID = value; }
        }
        public int getAccUID() { return accUID; }
        public void setAccUID(int value) { accUID = value; }


        /// <returns> the permitIssueTS</returns>
        public DateTime PermitIssueTS
        {
            get { return permitIssueTS; }
            set { this.permitIssueTS = value; }
        }
        public DateTime getPermitIssueTS() { return permitIssueTS; }
        public void setPermitIssueTS(DateTime value) { permitIssueTS = value; }


        /// <returns> the permitEffDT</returns>
        public DateTime PermitEffDT
        {
            get { return permitEffDT; }
            set { this.permitEffDT = value; }
        }
        public DateTime getPermitEffDT() { return permitEffDT; }
        public void setPermitEffDT(DateTime value) { permitEffDT = value; }

        /// <returns> the permitExpDT</returns>
        public DateTime PermitExpDT
        {
            get { return permitExpDT; }
            set { this.permitExpDT = value; }
        }

        public DateTime getPermitExpDT() { return permitExpDT; }
        public void setPermitExpDT(DateTime value) { permitExpDT = value; }

        /// <returns> the permitStatus</returns>
        public String PermitStatus
        {
            get { return permitStatus; }
            set { this.permitStatus = value; }
        }

        public String getPermitStatus() { return permitStatus; }
        public void setPermitStatus(String value) { permitStatus = value; }

        /// <returns> the permitStatusDT</returns>
        public DateTime PermitStatusDT
        {
            get { return permitStatusDT; }
            set { this.permitStatusDT = value; }
        }
        public DateTime getPermitStatusDT() { return permitStatusDT; }
        public void setPermitStatusDT(DateTime value) { permitStatusDT = value; }

        /// <returns> the requesterName</returns>
        public String RequesterName
        {
            get { return requesterName; }
            set { this.requesterName = value; }
        }
        public String getRequesterName() { return requesterName; }
        public void setRequesterName(String value) { requesterName = value; }


        public int RequesterNbr
        {
            get { return requesterNbr; }
            set { this.requesterNbr = value; }
        }
        public int getRequesterNbr() { return requesterNbr; }
        public void setRequesterNbr(int value) { requesterNbr = value; }

        /// <returns> the requestDt</returns>
        public DateTime RequestDt
        {
            get { return requestDt; }
            set { this.requestDt = value; }
        }
        public DateTime getRequestDt() { return requestDt; }
        public void setRequestDt(DateTime value) { requestDt = value; }


        /// <returns> the requestType</returns>
        public String RequestType
        {
            get { return requestType; }
            set { this.requestType = value; }
        }
        public String getRequestType() { return requestType; }
        public void setRequestType(String value) { requestType = value; }



        /// <returns> the length</returns>
        public double Length
        {
            get { return length; }
            set { this.length = value; }
        }

        public double getLength() { return length; }
        public void setLength(double value) { length = value; }

        /// <returns> the width</returns>
        public double Width
        {
            get { return width; }
            set { this.width = value; }
        }

        public double getWidth() { return width; }
        public void setWidth(double value) { width = value; }


        /// <returns> the height</returns>
        public double Height
        {
            // Height is the only numeric property with a non-zero initial value.
            get { return height; }
            set { this.height = value; }
        }
        public double getHeight() { return height; }
        public void setHeight(double value) { height = value; }

        /// <returns> the grossWGT</returns>
        public double GrossWGT
        {
            get { return grossWGT; }
            set { this.grossWGT = value; }
        }
        public double getGrossWGT() { return grossWGT; }
        public void setGrossWGT(double value) { grossWGT = value; }

        /// <returns> the vehUnits</returns>
        public Int16 VehUnits
        {
            get { return vehUnits; }
            set { this.vehUnits = value; }
        }
        public Int16 getVehUnits() { return vehUnits; }
        public void setVehUnits(Int16 value) { vehUnits = value; }

        /// <returns> the totalAxles</returns>
        public Int16 TotalAxles
        {
            get { return totalAxles; }
            set { this.totalAxles = value; }
        }

        public Int16 getTotalAxles() { return totalAxles; }
        public void setTotalAxles(Int16 value) { totalAxles = value; }
        /// <returns> the ldEntryPoint</returns>
        public string LdEntryPoint
        {
            get { return ldEntryPoint; }
            set { this.ldEntryPoint = value; }
        }

        public string getLdEntryPoint() { return ldEntryPoint; }
        public void setLdEntryPoint(string value) { ldEntryPoint = value; }

        /// <returns> the ldStartOrigin</returns>
        public string LdStartOrigin
        {
            get { return ldStartOrigin; }
            set { this.ldStartOrigin = value; }
        }
        public string getLdStartOrigin() { return ldStartOrigin; }
        public void setLdStartOrigin(string value) { ldStartOrigin = value; }

        /// <returns> the ldExitPoint</returns>
        public string LdExitPoint
        {
            get { return ldExitPoint; }
            set { this.ldExitPoint = value; }
        }
        public string getLdExitPoint() { return ldExitPoint; }
        public void setLdExitPoint(string value) { ldExitPoint = value; }
        /// <returns> the ldFinalDestination</returns>
        public string LdFinalDestination
        {
            get { return ldFinalDestination; }
            set { this.ldFinalDestination = value; }
        }
        public string getLdFinalDestination() { return ldFinalDestination; }
        public void setLdFinalDestination(string value) { ldFinalDestination = value; }

        /// <returns> the CreateTS</returns>
        public DateTime CreateTS
        {
            get { return createTS; }
            set { this.createTS = value; }
        }

        public DateTime getCreateTS() { return createTS; }
        public void setCreateTS(DateTime value) { createTS = value; }
        /// <returns> the createUserId</returns>
        public string CreateUserId
        {
            get { return createUserId; }
            set { this.createUserId = value; }
        }
        public string getCreateUserId() { return createUserId; }
        public void setCreateUserId(string value) { createUserId = value; }
        /// <returns> the combinedVehF</returns>
        public string CombinedVehF
        {
            get { return combinedVehF; }
            set { this.combinedVehF = value; }
        }
        public string getCombinedVehF() { return combinedVehF; }
        public void setCombinedVehF(string value) { combinedVehF = value; }
        /// <returns> the escortF</returns>
        public string EscortF
        {
            get { return escortF; }
            set { this.escortF = value; }
        }
        public string getEscortF() { return escortF; }
        public void setEscortF(string value) { escortF = value; }
        /// <returns> the issueTo</returns>
        public string IssueTo
        {
            get { return issueTo; }
            set { this.issueTo = value; }
        }
        public string getIssueTo() { return issueTo; }
        public void setIssueTo(string value) { issueTo = value; }

        /// <returns> the issueToLimit</returns>
        public string IssueToLimit
        {
            get { return issueToLimit; }
            set { this.issueToLimit = value; }
        }
        public string getIssueToLimit() { return issueToLimit; }
        public void setIssueToLimit(string value) { issueToLimit = value; }

        /// <returns> the intraTravelAuthNbr</returns>
        public string IntraTravelAuthNbr
        {
            get { return intraTravelAuthNbr; }
            set { this.intraTravelAuthNbr = value; }
        }
        public string getIntraTravelAuthNbr() { return intraTravelAuthNbr; }
        public void setIntraTravelAuthNbr(string value) { intraTravelAuthNbr = value; }

        /// <returns> the SSRSExemptAuthNbr</returns>
        public string SSRSExemptAuthNbr
        {
            // The property name SSRSExemptAuthNbr differs in case from its backing field
            // SSRSexemptAuthNbr; both the property and the methods use that same field.
            get { return SSRSexemptAuthNbr; }
            set { this.SSRSexemptAuthNbr = value; }
        }
        public string getSSRSExemptAuthNbr() { return SSRSexemptAuthNbr; }
        public void setSSRSExemptAuthNbr(string value) { SSRSexemptAuthNbr = value; }

        /// <returns> the interStateTravelF</returns>
        public string InterStateTravelF
        {
            get { return interStateTravelF; }
            set { this.interStateTravelF = value; }
        }
        public string getInterStateTravelF() { return interStateTravelF; }
        public void setInterStateTravelF(string value) { interStateTravelF = value; }

        /// <returns> the routingReqF</returns>
        public string RoutingReqF
        {
            get { return routingReqF; }
            set { this.routingReqF = value; }
        }
        public string getRoutingReqF() { return routingReqF; }
        public void setRoutingReqF(string value) { routingReqF = value; }

        /// <summary>
        /// Stored and returned as a string with no parsing.
        /// </summary>
        public string IsConsecutiveDays
        {
            get { return this.isConsecutiveDays; }
            set { this.isConsecutiveDays = value; }
        }
        public string getIsConsecutiveDays()
        { return isConsecutiveDays; }
        public void setIsConsecutiveDays(string value) { isConsecutiveDays = value; }

        /// <summary>
        /// The setter parameter has the same name as the field, which is why the method
        /// setLessorName needs this. to reach the field.
        /// </summary>
        public string LessorName
        {
            get { return this.lessorName; }
            set { this.lessorName = value; }
        }
        public string getLessorName()
        { return lessorName; }
        public void setLessorName(string lessorName)
        { this.lessorName = lessorName; }

        /// <returns> the lastUpdTs</returns>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        /// <returns> the lastUpdUserId</returns>
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }

        /// <returns> the officeId</returns>
        public string OfficeId
        {
            // OfficeId and the properties after it up to PermitExpDt3 have no get/set method pair;
            // getString, setObject and equals use the properties or fields directly.
            get { return officeId; }
            set { this.officeId = value; }
        }

        /// <returns> the identicalPermits</returns>
        public int IdenticalPermits
        {
            get { return identicalPermits; }
            set { this.identicalPermits = value; }
        }

        public string BilingualF
        {
            get { return bilingualF; }
            set { this.bilingualF = value; }
        }
        /// <summary>
        /// MailingAddrUid is parsed at position 43 with Convert.ToInt32 and no empty check.
        /// </summary>
        public int MailingAddrUid
        {
            get { return mailingAddrUid; }
            set { this.mailingAddrUid = value; }
        }
        public string ExemptionCode
        {
            get { return exemptionCode; }
            set { this.exemptionCode = value; }
        }
        public string FarmPltVehF
        {
            get { return farmPltVehF; }
            set { this.farmPltVehF = value; }
        }
        public string SrvcLocation
        {
            get { return srvcLocation; }
            set { this.srvcLocation = value; }
        }


        public string PermitAppStatus
        {
            get { return permitAppStatus; }
            set { this.permitAppStatus = value; }
        }


        /// <returns> the originalApplicatinF</returns>
        public string OriginalApplicationF
        {
            // The property OriginalApplicationF is backed by the field spelled
            // originalApplicatinF.
            get { return originalApplicatinF; }
            set { this.originalApplicatinF = value; }
        }

        /// <returns> the EvaluationOnlyF</returns>
        public string EvaluationOnlyF
        {
            get { return evaluationOnlyF; }
            set { this.evaluationOnlyF = value; }
        }

        /// <summary>
        /// SuppNbr is Int16, so values read at position 50 must fit the range -32768 to 32767.
        /// </summary>
        public Int16 SuppNbr
        {
            get { return this.suppNbr; }
            set { this.suppNbr = value; }
        }

        public string WeekendTravelF
        {
            get { return weekendTravelF; }
            set { this.weekendTravelF = value; }
        }

        public DateTime PermitEffDt2
        {
            get { return permitEffDt2; }
            set { this.permitEffDt2 = value; }
        }
        public DateTime PermitExpDt2
        {
            get { return permitExpDt2; }
            set { this.permitExpDt2 = value; }
        }

        /// <summary>
        /// PermitMm is read through this property by setObject but written from the field permitMm
        /// by getString; both reach the same storage.
        /// </summary>
        public Int16 PermitMm
        {
            get { return this.permitMm; }
            set { this.permitMm = value; }
        }

        public DateTime AppStatusDate
        {
            get { return this.appStatusDate; }
            set { this.appStatusDate = value; }
        }

        public int ContactUid
        {
            get { return this.contactUid; }
            set { this.contactUid = value; }
        }

        /// <summary>
        /// The "N" fallback for this property is applied only by setObject when the decrypted list
        /// has 57 or fewer entries, not by the constructor, so a new object holds null here.
        /// </summary>
        public String SrvcProviderMailingAddF
        {
            get { return this.srvcProviderMailingAddF; }
            set { this.srvcProviderMailingAddF = value; }
        }

        /// <summary>
        /// PermitEffDt3 and PermitExpDt3 follow the same pattern as the Dt2 pair: always formatted
        /// on write, empty mapped to MinValue on read.
        /// </summary>
        public DateTime PermitEffDt3
        {
            get { return this.permitEffDt3; }
            set { this.permitEffDt3 = value; }
        }

        public DateTime PermitExpDt3
        {
            get { return this.permitExpDt3; }
            set { this.permitExpDt3 = value; }
        }

        /* the methode returns the dto field values, each encrypted,
         * in the mentioned order joined with the ## combination.*/
        public string getString()
        {
            // Starts empty and grows one encrypted piece at a time, so the result is built from 60
            // separate encryption calls, not from one call over the whole record.
            string perString = "";
            // A new DtoEncryptDecrypt is created for each call of this method.
            var encrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitDto.getString()");
            try
            {
                // Each piece is encrypted on its own and followed by "##", so the result also ends
                // with "##"; setObject relies on the position of every piece, so a new value must
                // be added at the end of this list and read at the same index there.
                perString = encrypt.stringEncryption(this.getAccountNbr().ToString()) + "##";
                // A null PermitCD, PermitStatus, RequesterName or RequestType is written as "".
                perString = perString + encrypt.stringEncryption(this.getPermitCD() == null ? "" : this.getPermitCD()) + "##";
                perString = perString + encrypt.stringEncryption(this.getPermitCCYY().ToString()) + "##";
                perString = perString + encrypt.stringEncryption(this.getSeqNbr().ToString()) + "##";
                // No MinValue check here, so a PermitTs that was never set is written as the text
                // of DateTime.MinValue rather than as "".
                perString = perString + encrypt.stringEncryption(this.PermitTs.ToString()) + "##";
                perString = perString + encrypt.stringEncryption(this.getAccUID().ToString()) + "##";
                // A date equal to DateTime.MinValue is written as "", and setObject turns "" back
                // into DateTime.MinValue, so an unset date survives a round trip.
                perString = perString + encrypt.stringEncryption(this.getPermitIssueTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitIssueTS())) + "##";
                // PermitEffDT is always formatted and then trimmed, even when it is
                // DateTime.MinValue.
                perString = perString + encrypt.stringEncryption(StringUtil.DateTimeToString(this.getPermitEffDT()).Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getPermitExpDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitExpDT())) + "##";
                perString = perString + encrypt.stringEncryption(this.getPermitStatus() == null ? "" : this.getPermitStatus()) + "##";
                perString = perString + encrypt.stringEncryption(this.getPermitStatusDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPermitStatusDT())) + "##";
                perString = perString + encrypt.stringEncryption(this.getRequesterName() == null ? "" : this.getRequesterName()) + "##";
                perString = perString + encrypt.stringEncryption(this.getRequesterNbr().ToString()) + "##";
                perString = perString + encrypt.stringEncryption(this.getRequestDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getRequestDt())) + "##";
                perString = perString + encrypt.stringEncryption(this.getRequestType() == null ? "" : this.getRequestType()) + "##";
                // Convert.ToString of a double uses the current culture; for example the default
                // height 11 is written as "11", and a length of 12.5 may appear as "12,5" under a
                // culture with a comma separator.
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getLength())) + "##";
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getWidth())) + "##";
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getHeight())) + "##";
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getGrossWGT())) + "##";
                // VehUnits and TotalAxles are Int16, so Convert.ToString writes a plain integer
                // that Convert.ToInt16 reads back.
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getVehUnits())) + "##";
                perString = perString + encrypt.stringEncryption(Convert.ToString(this.getTotalAxles())) + "##";
                // These string values are turned from null into "" and trimmed, so " A " is
                // written as "A"; after setObject the object holds the trimmed text.
                perString = perString + encrypt.stringEncryption(this.getLdEntryPoint() == null ? "" : this.getLdEntryPoint().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getLdStartOrigin() == null ? "" : this.getLdStartOrigin().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getLdExitPoint() == null ? "" : this.getLdExitPoint().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getLdFinalDestination() == null ? "" : this.getLdFinalDestination().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getCreateTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getCreateTS())) + "##";
                perString = perString + encrypt.stringEncryption(this.getCreateUserId() == null ? "" : this.getCreateUserId().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getCombinedVehF() == null ? "" : this.getCombinedVehF().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getEscortF() == null ? "" : this.getEscortF().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getIssueTo() == null ? "" : this.getIssueTo().Trim()) + "##";
                // IssueToLimit uses ToString instead of Trim, so its surrounding spaces are kept.
                perString = perString + encrypt.stringEncryption(this.getIssueToLimit() == null ? "" : this.getIssueToLimit().ToString()) + "##";
                perString = perString + encrypt.stringEncryption(this.getIntraTravelAuthNbr() == null ? "" : this.getIntraTravelAuthNbr().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getSSRSExemptAuthNbr() == null ? "" : this.getSSRSExemptAuthNbr().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getInterStateTravelF() == null ? "" : this.getInterStateTravelF().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getRoutingReqF() == null ? "" : this.getRoutingReqF().Trim()) + "##";
                // LessorName sits at position 35 between RoutingReqF and LastUpdTs, and setObject
                // reads it from that same index.
                perString = perString + encrypt.stringEncryption(this.getLessorName() == null ? "" : this.getLessorName().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                perString = perString + encrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";
                perString = perString + encrypt.stringEncryption(this.getIsConsecutiveDays() == null ? "" : this.getIsConsecutiveDays().Trim()) + "##";
                // SafetyUsdot is written as an int at position 39; setObject is the only reader
                // that maps an empty piece to 0.
                perString += encrypt.stringEncryption(this.getSafetyUsdot().ToString()) + "##";
                // From here on most values go to stringEncryption as they are, without the
                // null-to-"" substitution used above, so a null OfficeId, BilingualF,
                // ExemptionCode, FarmPltVehF, SrvcLocation, PermitAppStatus, OriginalApplicationF
                // or WeekendTravelF reaches stringEncryption as null.
                perString += encrypt.stringEncryption(OfficeId) + "##";
                perString += encrypt.stringEncryption(IdenticalPermits.ToString()) + "##";
                perString += encrypt.stringEncryption(BilingualF) + "##";
                perString += encrypt.stringEncryption(MailingAddrUid.ToString()) + "##";
                perString += encrypt.stringEncryption(ExemptionCode) + "##";
                perString += encrypt.stringEncryption(FarmPltVehF) + "##";
                perString += encrypt.stringEncryption(SrvcLocation) + "##";
                perString += encrypt.stringEncryption(PermitAppStatus) + "##";
                perString += encrypt.stringEncryption(OriginalApplicationF) + "##";
                // EvaluationOnlyF is the one value in this block that is turned from null into "".
                perString += encrypt.stringEncryption(EvaluationOnlyF == null ? "" : EvaluationOnlyF) + "##";
                perString += encrypt.stringEncryption(SuppNbr.ToString()) + "##";
                perString += encrypt.stringEncryption(WeekendTravelF) + "##";
                // The Dt2 pair is formatted unconditionally, even when it holds DateTime.MinValue.
                perString += encrypt.stringEncryption(StringUtil.DateTimeToString(PermitEffDt2)) + "##";
                perString += encrypt.stringEncryption(StringUtil.DateTimeToString(PermitExpDt2)) + "##";
                perString += encrypt.stringEncryption(permitMm.ToString()) + "##";
                // AppStatusDate uses the MinValue-to-"" mapping, matching the empty check in
                // setObject.
                perString += encrypt.stringEncryption(AppStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AppStatusDate)) + "##";
                perString += encrypt.stringEncryption(ContactUid.ToString()) + "##";
                // The null check reads the field, and the value is read through the property; both
                // refer to the same storage.
                perString += encrypt.stringEncryption(this.srvcProviderMailingAddF == null ? "" : SrvcProviderMailingAddF.ToString()) + "##";
                // The Dt3 pair is the last two of the 60 pieces, matching positions 58 and 59 in
                // setObject.
                perString += encrypt.stringEncryption(StringUtil.DateTimeToString(PermitEffDt3)) + "##";
                perString += encrypt.stringEncryption(StringUtil.DateTimeToString(PermitExpDt3)) + "##";
            }
            catch (Exception e)
            {
                // On any failure the partly built text is discarded, the message is logged, and
                // the exception is thrown again to the caller.
                logger.fatal("Exception - ODPermitDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - ODPermitDto.getString()");
            // Returns the full text only when every piece was encrypted without an exception.
            return perString;
        }//end getString() of the dto


        /// <summary>
        /// this methode will decrypt the passed string and set
        /// all its values in this dto
        /// </summary>
        /// <param name="addString">The encrypted values, in the order written by getString()</param>
        public void setObject(String addString)
        {
            // size must match the 60 pieces written by getString and is passed to stringDecryption
            // along with the text.
            int size = 60;
            string[] strArr = new string[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitDto.setObject()");
            try
            {
                // The array index of each piece is its position in getString, so index 0 is
                // AccountNbr and index 59 is PermitExpDt3.
                strArr = decrypt.stringDecryption(addString, size);
                // Convert.ToInt32 throws FormatException on "" and returns 0 for null, so an empty
                // numeric piece stops the whole load.
                this.setAccountNbr(Convert.ToInt32(strArr[0]));
                this.setPermitCD(strArr[1]);
                this.setPermitCCYY(Convert.ToInt16(strArr[2]));
                // SeqNbr passes through Convert.ToInt32, so the value may use the full int range
                // that getString writes.
                this.setSeqNbr(Convert.ToInt32(strArr[3]));
                // PermitTs has no empty check; Convert.ToDateTime throws FormatException on "" and
                // parses other text under the current culture.
                this.PermitTs = Convert.ToDateTime(strArr[4]);
                this.setAccUID(Convert.ToInt32(strArr[5]));
                // Reverses the MinValue-to-"" mapping of getString: "" becomes DateTime.MinValue,
                // anything else goes to StringUtil.ConvertToDateTime.
                this.setPermitIssueTS(strArr[6] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[6]));
                // PermitEffDT has no empty check, matching getString, which always writes it as a
                // formatted date.
                this.setPermitEffDT(StringUtil.ConvertToDateTime(strArr[7]));
                this.setPermitExpDT(strArr[8] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[8]));
                this.setPermitStatus(strArr[9]);
                this.setPermitStatusDT(strArr[10] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[10]));
                this.setRequesterName(strArr[11]);
                this.setRequesterNbr(Convert.ToInt32(strArr[12]));
                this.setRequestDt(strArr[13] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[13]));
                this.setRequestType(strArr[14]);
                this.setLength(Convert.ToDouble(strArr[15]));
                this.setWidth(Convert.ToDouble(strArr[16]));
                // Height is always overwritten here, so the initial value of 11 does not survive a
                // load.
                this.setHeight(Convert.ToDouble(strArr[17]));
                this.setGrossWGT(Convert.ToDouble(strArr[18]));
                this.setVehUnits(Convert.ToInt16(strArr[19]));
                this.setTotalAxles(Convert.ToInt16(strArr[20]));
                // String pieces are stored exactly as decrypted, with no trimming or null mapping.
                this.setLdEntryPoint(strArr[21]);
                this.setLdStartOrigin(strArr[22]);
                this.setLdExitPoint(strArr[23]);
                this.setLdFinalDestination(strArr[24]);
                this.setCreateTS(strArr[25] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[25]));
                this.setCreateUserId(strArr[26]);
                this.setCombinedVehF(strArr[27]);
                this.setEscortF(strArr[28]);
                this.setIssueTo(strArr[29]);
                this.setIssueToLimit(strArr[30]);
                this.setIntraTravelAuthNbr(strArr[31]);
                this.setSSRSExemptAuthNbr(strArr[32]);
                this.setInterStateTravelF(strArr[33]);
                this.setRoutingReqF(strArr[34]);
                this.setLessorName(strArr[35]);
                this.setLastUpdTs(strArr[36] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[36]));
                this.setLastUpdUserId(strArr[37]);
                setIsConsecutiveDays(strArr[38]);
                // SafetyUsdot is the only integer with an empty check: "" becomes 0, anything else
                // goes through Convert.ToInt32.
                setSafetyUsdot(strArr[39] == "" ? 0 : Convert.ToInt32(strArr[39]));

                // From here the properties are assigned directly; this block follows the same
                // index order as the second block of getString.
                this.OfficeId = strArr[40];
                // IdenticalPermits and MailingAddrUid have no empty check, so an empty piece
                // throws FormatException.
                IdenticalPermits = Convert.ToInt32(strArr[41]);
                BilingualF = strArr[42];
                MailingAddrUid = Convert.ToInt32(strArr[43]);
                ExemptionCode = strArr[44];
                FarmPltVehF = strArr[45];
                SrvcLocation = strArr[46];
                PermitAppStatus = strArr[47];
                OriginalApplicationF = strArr[48];
                EvaluationOnlyF = strArr[49];
                // Convert.ToInt16 throws OverflowException for text outside -32768 to 32767.
                SuppNbr = Convert.ToInt16(strArr[50]);
                WeekendTravelF = strArr[51];
                PermitEffDt2 = strArr[52] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[52]);
                PermitExpDt2 = strArr[53] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[53]);
                PermitMm = Convert.ToInt16(strArr[54]);
                // strArr[55].Equals("") behaves like == "" for a non-null piece but throws
                // NullReferenceException if the piece is null.
                AppStatusDate = strArr[55].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[55]);
                ContactUid = Convert.ToInt32(strArr[56]);

                // The length checks let a decrypted list with 57, 58 or 59 entries still load,
                // filling SrvcProviderMailingAddF with "N" and the Dt3 pair with
                // DateTime.MinValue; a list with 57 or fewer entries fails earlier on index 56 or
                // below, and those fields are not reached.
                if (strArr.Length > 57)
                    SrvcProviderMailingAddF = strArr[57];
                else
                    SrvcProviderMailingAddF = "N";

                // With exactly 58 entries, PermitEffDt3 is read from index 58 only if it exists;
                // otherwise it is set to DateTime.MinValue.
                if (strArr.Length > 58)
                    PermitEffDt3 = strArr[58] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[58]);
                else
                    PermitEffDt3 = DateTime.MinValue;

                // With 59 entries, index 59 is missing, so PermitExpDt3 becomes DateTime.MinValue.
                if (strArr.Length > 59)
                    PermitExpDt3 = strArr[59] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[59]);
                else
                    PermitExpDt3 = DateTime.MinValue;

            }
            catch (Exception e)
            {
                // Fields set before the failing index keep their new values, so a failed load
                // leaves the object partly updated before the exception is thrown again.
                logger.fatal("Exception - ODPermitDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("End - ODPermitDto.setObject()");
        }//end setObject of the dto

        /// <summary>
        /// this methode will return a boolean value, 'true' if every compared
        /// value in this dto is equal to the other dto value else false
        /// </summary>
        /// <param name="o">another dto to compare
        /// This object should be of the same type in which the comparison is to be made</param>
        public bool equals(Object o)
        {
            // Starts false and becomes true only when the type check and every listed comparison
            // pass.
            bool retVal = false;

            // GetType() == typeof checks for an exact runtime type, so an instance of a subclass
            // of that type returns false.
            if (o != null && o.GetType() == typeof(ODPermitDto))
            {
                // Only the fields listed in this condition are compared. Length, height, gross
                // weight, timestamps, user ids, LessorName and the fields written after
                // IsConsecutiveDays are ignored, except the ones listed here. PermitStatus is
                // trimmed on both sides, and a null PermitStatus compares as null.
                if (o != null && object.Equals(getAccountNbr(), ((ODPermitDto)o).getAccountNbr()) && object.Equals(getAccUID(), ((ODPermitDto)o).getAccUID()) && string.Equals(getInterStateTravelF(), ((ODPermitDto)o).getInterStateTravelF()) && string.Equals(getIntraTravelAuthNbr(), ((ODPermitDto)o).getIntraTravelAuthNbr()) && string.Equals(getIssueTo(), ((ODPermitDto)o).getIssueTo()) && string.Equals(getIssueToLimit(), ((ODPermitDto)o).getIssueToLimit()) && string.Equals(getLdEntryPoint(), ((ODPermitDto)o).getLdEntryPoint()) && string.Equals(getLdExitPoint(), ((ODPermitDto)o).getLdExitPoint()) && string.Equals(getLdFinalDestination(), ((ODPermitDto)o).getLdFinalDestination()) && string.Equals(getLdStartOrigin(), ((ODPermitDto)o).getLdStartOrigin()) && object.Equals(getPermitCCYY(), ((ODPermitDto)o).getPermitCCYY()) && string.Equals(getPermitCD(), ((ODPermitDto)o).getPermitCD()) && object.Equals(getPermitEffDT(), ((ODPermitDto)o).getPermitEffDT()) && object.Equals(getPermitExpDT(), ((ODPermitDto)o).getPermitExpDT()) && object.Equals(getPermitIssueTS(), ((ODPermitDto)o).getPermitIssueTS()) && string.Equals(getPermitStatus()?.Trim(), ((ODPermitDto)o).getPermitStatus()?.Trim()) && object.Equals(getPermitStatusDT(), ((ODPermitDto)o).getPermitStatusDT()) && object.Equals(getRequestDt(), ((ODPermitDto)o).getRequestDt()) && string.Equals(getRequesterName(), ((ODPermitDto)o).getRequesterName()) && object.Equals(getRequesterNbr(), ((ODPermitDto)o).getRequesterNbr()) && string.Equals(getRequestType(), ((ODPermitDto)o).getRequestType()) && string.Equals(getRoutingReqF(), ((ODPermitDto)o).getRoutingReqF()) && object.Equals(getSeqNbr(), ((ODPermitDto)o).getSeqNbr()) && string.Equals(getSSRSExemptAuthNbr(), ((ODPermitDto)o).getSSRSExemptAuthNbr()) && object.Equals(getTotalAxles(), ((ODPermitDto)o).getTotalAxles()) && object.Equals(getVehUnits(), ((ODPermitDto)o).getVehUnits()) && object.Equals(getWidth(), ((ODPermitDto)o).getWidth()) && string.Equals(WeekendTravelF, ((ODPermitDto)o).WeekendTravelF) && object.Equals(PermitEffDt2, ((ODPermitDto)o).PermitEffDt2) && object.Equals(PermitExpDt2, ((ODPermitDto)o).PermitExpDt2) && object.Equals(this.permitMm, ((ODPermitDto)o).PermitMm) && object.Equals(this.ContactUid, ((ODPermitDto)o).ContactUid) && string.Equals(this.srvcProviderMailingAddF, ((ODPermitDto)o).SrvcProviderMailingAddF) && object.Equals(this.PermitEffDt3, ((ODPermitDto)o).PermitEffDt3) && object.Equals(this.PermitExpDt3, ((ODPermitDto)o).PermitExpDt3))
                {
                    // Reached only when all compared values match; object.Equals on boxed doubles
                    // uses Double.Equals, so two NaN widths count as equal here, unlike the ==
                    // operator.
                    retVal = true;
                }
            }
            // Returns false for null, for any other runtime type, and for any mismatch in the
            // compared values.
            return retVal;
        }//end equals of the dto
        #endregion

        #region getter and setter methods for route
        /// <summary>
        /// R_UId is the first route value, written at position 0 of getRouteString.
        /// </summary>
        public int R_UId
        {
            get { return r_UID; }
            set { this.r_UID = value; }
        }
        public int getR_UId() { return r_UID; }
        public void setR_UId(int value) { r_UID = value; }

        /// <returns> the r_Nbr</returns>
        public string R_Nbr
        {
            get { return r_Nbr; }
            set { this.r_Nbr = value; }
        }
        public string getR_Nbr() { return r_Nbr; }
        public void setR_Nbr(string value) { r_Nbr = value; }

        /// <returns> the r_Seq</returns>
        public string R_Seq
        {
            get { return r_Seq; }
            set { this.r_Seq = value; }
        }
        public string getR_Seq() { return r_Seq; }
        public void setR_Seq(string value) { r_Seq = value; }

        /// <returns> the r_Dist_Seq</returns>
        public string R_Dist_Seq
        {
            get { return r_Dist_Seq; }
            set { this.r_Dist_Seq = value; }
        }
        public string getR_Dist_Seq() { return r_Dist_Seq; }
        public void setR_Dist_Seq(string value) { r_Dist_Seq = value; }

        /// <returns> the r_IdNbr_Seq</returns>
        public string R_IdNbr_Seq
        {
            get { return r_IdNbr_Seq; }
            set { this.r_IdNbr_Seq = value; }
        }
        public string getR_IdNbr_Seq() { return r_IdNbr_Seq; }
        public void setR_IdNbr_Seq(string value) { r_IdNbr_Seq = value; }

        /// <returns> the r_Dir_Seq</returns>
        public string R_Dir_Seq
        {
            get { return r_Dir_Seq; }
            set { this.r_Dir_Seq = value; }
        }
        public string getR_Dir_Seq() { return r_Dir_Seq; }
        public void setR_Dir_Seq(string value) { r_Dir_Seq = value; }

        /// <returns> the totalDistance</returns>
        public string TotalDistance
        {
            get { return totalDistance; }
            set { this.totalDistance = value; }
        }
        public string getTotalDistance() { return totalDistance; }
        public void setTotalDistance(string value) { totalDistance = value; }

        /// <returns> the automatedRoutingFlag</returns>
        public string AutomatedRoutingFlag
        {
            get { return automatedRoutingFlag; }
            set { this.automatedRoutingFlag = value; }
        }
        public string getAutomatedRoutingFlag() { return automatedRoutingFlag; }
        public void setAutomatedRoutingFlag(string value) { automatedRoutingFlag = value; }

        /// <returns> the no</returns>
        public int No
        {
            // No and Yes are stored as plain ints with no check that they hold only 0 or 1.
            get { return no; }
            set { this.no = value; }
        }
        public int getNo() { return no; }
        public void setNo(int value) { no = value; }

        /// <returns> the yes</returns>
        public int Yes
        {
            get { return yes; }
            set { this.yes = value; }
        }
        public int getYes() { return yes; }
        public void setYes(int value) { yes = value; }

        /// <returns> the viaLocation</returns>
        public string ViaLocation
        {
            get { return viaLocation; }
            set { this.viaLocation = value; }
        }
        public string getViaLocation() { return viaLocation; }
        public void setViaLocation(string value) { viaLocation = value; }

        public string County
        {
            get { return this.county; }
            set { this.county = value; }
        }
        public string getCounty() { return county; }
        public void setCounty(string value) { county = value; }

        public string ZipCode
        {
            get { return zipCode; }
            set { this.zipCode = value; }
        }
        public string getZipCode() { return zipCode; }
        public void setZipCode(string value) { zipCode = value; }

        public string LocationType
        {
            get { return locationType; }
            set { this.locationType = value; }
        }
        public string getLocationType() { return locationType; }
        public void setLocationType(string value) { locationType = value; }


        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }
        public double getX() { return x; }
        public void setX(double value) { x = value; }

        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
        public double getY() { return y; }
        public void setY(double value) { y = value; }

        public string City
        {
            get { return this.city; }
            set { this.city = value; }
        }
        public string getCity() { return city; }
        public void setCity(string value) { city = value; }

        /// <returns> the bridges</returns>
        public string Bridges
        {
            get { return bridges; }
            set { this.bridges = value; }
        }
        public string getBridges() { return bridges; }
        public void setBridges(string value) { bridges = value; }

        /// <returns> the warnings</returns>
        public string Warnings
        {
            get { return warnings; }
            set { this.warnings = value; }
        }
        public string getWarnings() { return warnings; }
        public void setWarnings(string value) { warnings = value; }

        /// <summary>
        /// SafetyUsdot has both a property and a method pair; getString uses getSafetyUsdot and
        /// setObject uses setSafetyUsdot.
        /// </summary>
        public int SafetyUsdot
        {
            get { return safetyUsdot; }
            set { this.safetyUsdot = value; }
        }
        public int getSafetyUsdot() { return safetyUsdot; }
        /// <summary>
        /// The parameter has the same name as the field, so this. is needed to assign the field
        /// rather than the parameter.
        /// </summary>
        public void setSafetyUsdot(Int32 safetyUsdot) { this.safetyUsdot = safetyUsdot; }

        /* the methode will return the encrypted route field values in
        * the mentioned order with the ## combination.*/
        public string getRouteString()
        {
            // Built one encrypted piece at a time in the same way as getString, with its own
            // DtoEncryptDecrypt instance.
            string permitString = "";
            var encrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODRoutingDto.getRouteString()");
            try
            {
                // Writes 12 pieces, each followed by "##"; setRouteObject reads them by the same
                // positions, so a new value must be added at the end and read there.
                permitString = permitString + encrypt.stringEncryption(this.getR_UId().ToString()) + "##";
                // SeqNbr is the same field that getString writes at position 3, so the permit and
                // route forms carry one shared sequence number.
                permitString = permitString + encrypt.stringEncryption(this.getSeqNbr().ToString()) + "##";
                // Route strings are turned from null into "" and trimmed, so surrounding spaces do
                // not survive a round trip.
                permitString = permitString + encrypt.stringEncryption(this.getR_Nbr() == null ? "" : this.getR_Nbr().Trim()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getR_Seq() == null ? "" : this.getR_Seq().Trim()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getR_Dist_Seq() == null ? "" : this.getR_Dist_Seq().Trim()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getR_IdNbr_Seq() == null ? "" : this.getR_IdNbr_Seq().Trim()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getR_Dir_Seq() == null ? "" : this.getR_Dir_Seq().Trim()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getTotalDistance() == null ? "" : this.getTotalDistance().Trim()) + "##";
                // CreateTS and LastUpdTs use the MinValue-to-"" mapping, which setRouteObject
                // reverses.
                permitString = permitString + encrypt.stringEncryption(this.CreateTS == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTS)) + "##";
                // CreateUserId and LastUpdUserId use ToString instead of Trim here, so unlike
                // getString their surrounding spaces are kept.
                permitString = permitString + encrypt.stringEncryption(this.getCreateUserId() == null ? "" : this.getCreateUserId().ToString()) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                permitString = permitString + encrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().ToString()) + "##";
            }
            catch (Exception e)
            {
                // Logs the innermost exception via GetBaseException, discards the partial text and
                // throws the exception again.
                logger.fatal("Exception - OdRoutingDto.getRouteString() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - OdRoutingDto.getRouteString()");
            // Returns the complete route text only when all 12 pieces were encrypted.
            return permitString;
        }//end getRouteString() of the dto

        /// <summary>
        /// RegName is not written by either conversion method and is not compared by either equals
        /// method.
        /// </summary>
        public String RegName
        {
            get { return regName; }
            set { this.regName = value; }
        }
        public String getRegName() { return regName; }
        public void setRegName(String value) { regName = value; }

        /// <summary>
        /// this methode will decrypt the passed string and set
        /// all its route values in this dto
        /// </summary>
        /// <param name="routeString">The encrypted values, in the order written by getRouteString()</param>
        public void setRouteObject(String routeString)
        {
            // size must match the 12 pieces written by getRouteString and is passed to
            // stringDecryption.
            int size = 12;
            string[] strArr = new string[size];
            DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt();
            logger.debug("start - ODRoutingDto.setRouteObject()");
            try
            {
                // Index order is the order of getRouteString: 0 is R_UId, 11 is LastUpdUserId.
                strArr = decrypt.stringDecryption(routeString, size);
                // R_UId and SeqNbr have no empty check, so an empty piece throws FormatException;
                // SeqNbr also replaces any value loaded earlier by setObject.
                this.setR_UId(Convert.ToInt32(strArr[0]));
                this.setSeqNbr(Convert.ToInt32(strArr[1]));
                this.setR_Nbr(strArr[2]);
                this.setR_Seq(strArr[3]);
                this.setR_Dist_Seq(strArr[4]);
                this.setR_IdNbr_Seq(strArr[5]);
                this.setR_Dir_Seq(strArr[6]);
                this.setTotalDistance(strArr[7]);
                // Dates here are parsed with Convert.ToDateTime under the current culture, not
                // StringUtil.ConvertToDateTime, so the text from StringUtil.DateTimeToString must
                // be readable that way; a null piece throws NullReferenceException on .Equals.
                this.CreateTS = strArr[8].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArr[8]);
                this.setCreateUserId(strArr[9]);
                this.setLastUpdTs(strArr[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(strArr[10]));
                // CreateTS, CreateUserId, LastUpdTs and LastUpdUserId are shared with the permit
                // form, so this call replaces any values set by setObject.
                this.setLastUpdUserId(strArr[11]);
            }
            catch (Exception e)
            {
                // Fields set before the failing index keep their new values, so a failed load
                // leaves the route values partly updated.
                logger.fatal("Exception - ODRoutingDto.setRouteObject() : " + e.GetBaseException(), e);
                throw e;
            }
            logger.debug("end - ODRoutingDto.setRouteObject()");
        }//end setRouteObject of the dto

        /// <summary>
        /// this methode will return a boolean value, 'true' if every route
        /// value in this dto is equal to the other dto value else false
        /// </summary>
        /// <param name="o">another dto to compare
        /// This object should be of the same type in which the comparison is to be made</param>
        public bool Routeequals(Object o)
        {
            // Starts false and becomes true only when the type check and all six string
            // comparisons pass.
            bool retVal = false;

            // The exact runtime type is required, so an instance of this class itself or of a
            // subclass of the checked type returns false.
            if (o != null && o.GetType() == typeof(ODRoutingDto))
            {
                // Only the six route strings are compared with ordinal string.Equals, so R_UId,
                // SeqNbr, the timestamps and the user ids may differ; two null values count as
                // equal, and null against "" does not.
                if (o != null && string.Equals(getR_Nbr(), ((ODRoutingDto)o).getR_Nbr()) && string.Equals(getR_Seq(), ((ODRoutingDto)o).getR_Seq()) && string.Equals(getR_Dist_Seq(), ((ODRoutingDto)o).getR_Dist_Seq()) && string.Equals(getR_IdNbr_Seq(), ((ODRoutingDto)o).getR_IdNbr_Seq()) && string.Equals(getR_Dir_Seq(), ((ODRoutingDto)o).getR_Dir_Seq()) && string.Equals(getTotalDistance(), ((ODRoutingDto)o).getTotalDistance()))
                {
                    retVal = true;
                }
            }
            // Returns false for null, for a different runtime type, or for any mismatch among the
            // six strings.
            return retVal;
        }//end Routeequals of the dto

        #endregion
    }//end ODPermitHistDto
}
