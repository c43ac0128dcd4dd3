using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODPermitDto
    {

        /// <summary>
        /// ODPermitDto implements an Class instance of Java ODPermitDto.
        /// It performs the following major operations:
        /// -	Associate ODPermitDto to ODPermitDto instance
        /// -	Associate Account UID to ODPermitDto instance
        /// -	Associate ODPermitDto UID to ODPermitDto instance
        /// -	Associate ODPermitDto Nbr to ODPermitDto instance
        /// -	Associate ODPermitDto Status to ODPermitDto instance
        /// -	Associate ODPermitDto Issue TS to ODPermitDto instance
        /// -	Associate ODPermitDto Effective Date to ODPermitDto instance
        /// -	Associate ODPermitDto Expiration Date to ODPermitDto instance
        /// -	Associate Work Station Id to ODPermitDto instance
        /// </summary> 
        
        public ODPermitDto()
        {
        }
        public ODPermitDto(ODPermitDto oDPermitDto)
        {
            AccountNbr = oDPermitDto.AccountNbr;
            PermitCD = oDPermitDto.PermitCD;
            PermitCCYY = oDPermitDto.PermitCCYY;
            SeqNbr = oDPermitDto.SeqNbr;
            AccUID = oDPermitDto.AccUID;
            PermitNbr = oDPermitDto.PermitNbr;
            ApplicationNbr = oDPermitDto.ApplicationNbr;
            PermitIssueTS = oDPermitDto.PermitIssueTS;
            PermitEffDT = oDPermitDto.PermitEffDT;
            PermitExpDT = oDPermitDto.PermitExpDT;
            PermitStatus = oDPermitDto.PermitStatus;
            PermitStatusDT = oDPermitDto.PermitStatusDT;
            RequesterName = oDPermitDto.RequesterName;
            RequesterNbr = oDPermitDto.RequesterNbr;
            RequestDt = oDPermitDto.RequestDt;
            RequestType = oDPermitDto.RequestType;
            Length = oDPermitDto.Length;
            Width = oDPermitDto.Width;
            Height = oDPermitDto.Height;
            GrossWGT = oDPermitDto.GrossWGT;
            VehUnits = oDPermitDto.VehUnits;
            TotalAxles = oDPermitDto.TotalAxles;
            LdEntryPoint = oDPermitDto.LdEntryPoint;
            LdStartOrigin = oDPermitDto.LdStartOrigin;
            LdExitPoint = oDPermitDto.LdExitPoint;
            LdFinalDestination = oDPermitDto.LdFinalDestination;
            CreateTS = oDPermitDto.CreateTS;
            CreateUserId = oDPermitDto.CreateUserId;
            CombinedVehF = oDPermitDto.CombinedVehF;
            IssueTo = oDPermitDto.IssueTo;
            IssueToLimit = oDPermitDto.IssueToLimit;
            IntraTravelAuthNbr = oDPermitDto.IntraTravelAuthNbr;
            SSRSExemptAuthNbr = oDPermitDto.SSRSExemptAuthNbr;
            InterStateTravelF = oDPermitDto.InterStateTravelF;
            RoutingReqF = oDPermitDto.RoutingReqF;
            IsConsecutiveDays = oDPermitDto.IsConsecutiveDays;
            LastUpdTs = oDPermitDto.LastUpdTs;
            LastUpdUserId = oDPermitDto.LastUpdUserId;
            OfficeId = oDPermitDto.OfficeId;
            IdenticalPermits = oDPermitDto.IdenticalPermits;
            BilingualF = oDPermitDto.BilingualF;
            MailingAddrUid = oDPermitDto.MailingAddrUid;
            ExemptionCode = oDPermitDto.ExemptionCode;
            FarmPltVehF = oDPermitDto.FarmPltVehF;
            SrvcLocation = oDPermitDto.SrvcLocation;
            PermitAppStatus = oDPermitDto.PermitAppStatus;
            OriginalApplicationF = oDPermitDto.OriginalApplicationF;
            EvaluationOnlyF = oDPermitDto.EvaluationOnlyF;
            SuppNbr = oDPermitDto.SuppNbr;
            WeekendTravelF = oDPermitDto.WeekendTravelF;
            PermitEffDt2 = oDPermitDto.PermitEffDt2;
            PermitExpDt2 = oDPermitDto.PermitExpDt2;
            PermitMm = oDPermitDto.PermitMm;
            WorkStationId = oDPermitDto.WorkStationId;
            AppStatusDate = oDPermitDto.AppStatusDate;
            ContactUid = oDPermitDto.ContactUid;
            SrvcProviderMailingAddF = oDPermitDto.SrvcProviderMailingAddF;
            PermitEffDt3 = oDPermitDto.PermitEffDt3;
            PermitExpDt3 = oDPermitDto.PermitExpDt3;
            EscortF = oDPermitDto.EscortF;
            LessorName = oDPermitDto.LessorName;
            SafetyUsdot = oDPermitDto.SafetyUsdot;
        }


        private AppLogger logger = new AppLogger(typeof(ODPermitDto));

        private String workStationId;

        /// <summary>
        /// getter method for WorkStationId
        /// </summary>
        ///  
        public String WorkStationId
        {
            set { workStationId = value; }
            get { return workStationId; }
        }

        /// <summary>
        /// Holds value of Variable AccountNbr
        /// </summary>
        private int accountNbr;

        /// <summary>
        /// getter method for AccountNbr
        /// </summary>
        ///  
        public int AccountNbr
        {
            set { accountNbr = value; }
            get { return accountNbr; }
        }

        /// <summary>
        /// holds value of accountNbr
        /// </summary>
        public int getAccountNbr() { return accountNbr; }
        /// <summary>
        /// sets value of accountNbr
        /// </summary>
        public void setAccountNbr(int value) { accountNbr = value; }

        /// <summary>
        /// Holds value of Variable PermitCD
        /// </summary>
        private String permitCD;

        /// <summary>
        /// getter method for PermitCD
        /// </summary>
        ///  
        public String PermitCD
        {
            set { permitCD = value; }
            get { return permitCD; }
        }

        /// <summary>
        /// holds value of permitCD
        /// </summary>
        public String getPermitCD() { return permitCD; }
        /// <summary>
        /// sets value of permitCD
        /// </summary>
        public void setPermitCD(String value) { permitCD = value; }

        /// <summary>
        /// Holds value of Variable PermitCCYY
        /// </summary>
        private short permitCCYY;

        /// <summary>
        /// getter method for PermitCCYY
        /// </summary>
        ///  
        public short PermitCCYY
        {
            set { permitCCYY = value; }
            get { return permitCCYY; }
        }

        /// <summary>
        /// holds value of permitCCYY
        /// </summary>
        public short getPermitCCYY() { return permitCCYY; }
        /// <summary>
        /// sets value of permitCCYY
        /// </summary>
        public void setPermitCCYY(short value) { permitCCYY = value; }

        /// <summary>
        /// Holds value of Variable SeqNbr
        /// </summary>
        private int seqNbr;

        /// <summary>
        /// getter method for SeqNbr
        /// </summary>
        ///  
        public int SeqNbr
        {
            set { seqNbr = value; }
            get { return seqNbr; }
        }

        /// <summary>
        /// holds value of seqNbr
        /// </summary>
        public int getSeqNbr() { return seqNbr; }
        /// <summary>
        /// sets value of seqNbr
        /// </summary>
        public void setSeqNbr(int value) { seqNbr = value; }

        /// <summary>
        /// Holds value of Variable AccUID
        /// </summary>
        private int accUID;

        /// <summary>
        /// getter method for AccUID
        /// </summary>
        ///  
        public int AccUID
        {
            set { accUID = value; }
            get { return accUID; }
        }

        /// <summary>
        /// holds value of accUID
        /// </summary>
        public int getAccUID() { return accUID; }
        /// <summary>
        /// sets value of accUID
        /// </summary>
        public void setAccUID(int value) { accUID = value; }

        /// <summary>
        /// Holds value of Variable PermitNbr
        /// </summary>
        private String permitNbr;

        /// <summary>
        /// getter method for PermitNbr
        /// </summary>
        ///  
        public String PermitNbr
        {
            set { permitNbr = value; }
            get { return permitNbr; }
        }

        /// <summary>
        /// Holds value of Variable ApplicationNbr
        /// </summary>
        private int applicationNbr;

        /// <summary>
        /// getter method for ApplicationNbr
        /// </summary>
        ///  
        public int ApplicationNbr
        {
            set { applicationNbr = value; }
            get { return applicationNbr; }
        }

        /// <summary>
        /// Holds value of Variable PermitIssueTS
        /// </summary>
        private DateTime permitIssueTS;

        /// <summary>
        /// getter method for PermitIssueTS
        /// </summary>
        ///  
        public DateTime PermitIssueTS
        {
            set { permitIssueTS = value; }
            get { return permitIssueTS; }
        }

        /// <summary>
        /// holds value of permitIssueTS
        /// </summary>
        public DateTime getPermitIssueTS() { return permitIssueTS; }
        /// <summary>
        /// sets value of permitIssueTS
        /// </summary>
        public void setPermitIssueTS(DateTime value) { permitIssueTS = value; }

        /// <summary>
        /// Holds value of Variable PermitEffDT
        /// </summary>
        private DateTime permitEffDT;

        /// <summary>
        /// getter method for PermitEffDT
        /// </summary>
        ///  
        public DateTime PermitEffDT
        {
            set { permitEffDT = value; }
            get { return permitEffDT; }
        }

        /// <summary>
        /// holds value of permitEffDT
        /// </summary>
        public DateTime getPermitEffDT() { return permitEffDT; }
        /// <summary>
        /// sets value of permitEffDT
        /// </summary>
        public void setPermitEffDT(DateTime value) { permitEffDT = value; }

        /// <summary>
        /// Holds value of Variable PermitExpDT
        /// </summary>
        private DateTime permitExpDT;

        /// <summary>
        /// getter method for PermitExpDT
        /// </summary>
        ///  
        public DateTime PermitExpDT
        {
            set { permitExpDT = value; }
            get { return permitExpDT; }
        }

        /// <summary>
        /// holds value of permitExpDT
        /// </summary>
        public DateTime getPermitExpDT() { return permitExpDT; }
        /// <summary>
        /// sets value of permitExpDT
        /// </summary>
        public void setPermitExpDT(DateTime value) { permitExpDT = value; }

        /// <summary>
        /// Holds value of Variable PermitStatus
        /// </summary>
        private String permitStatus;

        /// <summary>
        /// getter method for PermitStatus
        /// </summary>
        ///  
        public String PermitStatus
        {
            set { permitStatus = value; }
            get { return permitStatus; }
        }

        /// <summary>
        /// holds value of permitStatus
        /// </summary>
        public String getPermitStatus() { return permitStatus; }
        /// <summary>
        /// sets value of permitStatus
        /// </summary>
        public void setPermitStatus(String value) { permitStatus = value; }

        /// <summary>
        /// Holds value of Variable PermitStatusDT
        /// </summary>
        private DateTime permitStatusDT;

        /// <summary>
        /// getter method for PermitStatusDT
        /// </summary>
        ///  
        public DateTime PermitStatusDT
        {
            set { permitStatusDT = value; }
            get { return permitStatusDT; }
        }

        /// <summary>
        /// holds value of permitStatusDT
        /// </summary>
        public DateTime getPermitStatusDT() { return permitStatusDT; }
        /// <summary>
        /// sets value of permitStatusDT
        /// </summary>
        public void setPermitStatusDT(DateTime value) { permitStatusDT = value; }

        /// <summary>
        /// Holds value of Variable RequesterName
        /// </summary>
        private String requesterName;

        /// <summary>
        /// getter method for RequesterName
        /// </summary>
        ///  
        public String RequesterName
        {
            set { requesterName = value; }
            get { return requesterName; }
        }

        /// <summary>
        /// holds value of requesterName
        /// </summary>
        public String getRequesterName() { return requesterName; }
        /// <summary>
        /// sets value of requesterName
        /// </summary>
        public void setRequesterName(String value) { requesterName = value; }

        /// <summary>
        /// Holds value of Variable RequesterNbr
        /// </summary>
        private int requesterNbr;

        /// <summary>
        /// getter method for RequesterNbr
        /// </summary>
        ///  
        public int RequesterNbr
        {
            set { requesterNbr = value; }
            get { return requesterNbr; }
        }

        /// <summary>
        /// holds value of requesterNbr
        /// </summary>
        public int getRequesterNbr() { return requesterNbr; }
        /// <summary>
        /// sets value of requesterNbr
        /// </summary>
        public void setRequesterNbr(int value) { requesterNbr = value; }

        /// <summary>
        /// Holds value of Variable RequestDt
        /// </summary>
        private DateTime requestDt;

        /// <summary>
        /// getter method for RequestDt
        /// </summary>
        ///  
        public DateTime RequestDt
        {
            set { requestDt = value; }
            get { return requestDt; }
        }

        /// <summary>
        /// holds value of requestDt
        /// </summary>
        public DateTime getRequestDt() { return requestDt; }
        /// <summary>
        /// sets value of requestDt
        /// </summary>
        public void setRequestDt(DateTime value) { requestDt = value; }

        /// <summary>
        /// Holds value of Variable RequestType
        /// </summary>
        private String requestType;

        /// <summary>
        /// getter method for RequestType
        /// </summary>
        ///  
        public String RequestType
        {
            set { requestType = value; }
            get { return requestType; }
        }

        /// <summary>
        /// holds value of requestType
        /// </summary>
        public String getRequestType() { return requestType; }
        /// <summary>
        /// sets value of requestType
        /// </summary>
        public void setRequestType(String value) { requestType = value; }

        /// <summary>
        /// Holds value of Variable Length
        /// </summary>
        private double length;

        /// <summary>
        /// getter method for Length
        /// </summary>
        ///  
        public double Length
        {
            set { length = value; }
            get { return length; }
        }

        /// <summary>
        /// holds value of length
        /// </summary>
        public double getLength() { return length; }
        /// <summary>
        /// sets value of length
        /// </summary>
        public void setLength(double value) { length = value; }

        /// <summary>
        /// Holds value of Variable Width
        /// </summary>
        private double width;

        /// <summary>
        /// getter method for Width
        /// </summary>
        ///  
        public double Width
        {
            set { width = value; }
            get { return width; }
        }

        /// <summary>
        /// holds value of width
        /// </summary>
        public double getWidth() { return width; }
        /// <summary>
        /// sets value of width
        /// </summary>
        public void setWidth(double value) { width = value; }

        /// <summary>
        /// Holds value of Variable Height
        /// </summary>
        private double height = 11;

        /// <summary>
        /// getter method for Height
        /// </summary>
        ///  
        public double Height
        {
            set { height = value; }
            get { return height; }
        }

        /// <summary>
        /// holds value of height
        /// </summary>
        public double getHeight() { return height; }
        /// <summary>
        /// sets value of height
        /// </summary>
        public void setHeight(double value) { height = value; }

        /// <summary>
        /// Holds value of Variable GrossWGT
        /// </summary>
        private double grossWGT;

        /// <summary>
        /// getter method for GrossWGT
        /// </summary>
        ///  
        public double GrossWGT
        {
            set { grossWGT = value; }
            get { return grossWGT; }
        }

        /// <summary>
        /// holds value of grossWGT
        /// </summary>
        public double getGrossWGT() { return grossWGT; }
        /// <summary>
        /// sets value of grossWGT
        /// </summary>
        public void setGrossWGT(double value) { grossWGT = value; }

        /// <summary>
        /// Holds value of Variable VehUnits
        /// </summary>
        private short vehUnits;

        /// <summary>
        /// getter method for VehUnits
        /// </summary>
        ///  
        public short VehUnits
        {
            set { vehUnits = value; }
            get { return vehUnits; }
        }

        /// <summary>
        /// holds value of vehUnits
        /// </summary>
        public short getVehUnits() { return vehUnits; }
        /// <summary>
        /// sets value of vehUnits
        /// </summary>
        public void setVehUnits(short value) { vehUnits = value; }

        /// <summary>
        /// Holds value of Variable TotalAxles
        /// </summary>
        private short totalAxles;

        /// <summary>
        /// getter method for TotalAxles
        /// </summary>
        ///  
        public short TotalAxles
        {
            set { totalAxles = value; }
            get { return totalAxles; }
        }

        /// <summary>
        /// holds value of totalAxles
        /// </summary>
        public short getTotalAxles() { return totalAxles; }
        /// <summary>
        /// sets value of totalAxles
        /// </summary>
        public void setTotalAxles(short value) { totalAxles = value; }

        /// <summary>
        /// Holds value of Variable LdEntryPoint
        /// </summary>
        private String ldEntryPoint;

        /// <summary>
        /// getter method for LdEntryPoint
        /// </summary>
        ///  
        public String LdEntryPoint
        {
            set { ldEntryPoint = value; }
            get { return ldEntryPoint; }
        }

        /// <summary>
        /// holds value of ldEntryPoint
        /// </summary>
        public String getLdEntryPoint() { return ldEntryPoint; }
        /// <summary>
        /// sets value of ldEntryPoint
        /// </summary>
        public void setLdEntryPoint(String value) { ldEntryPoint = value; }

        /// <summary>
        /// Holds value of Variable LdStartOrigin
        /// </summary>
        private String ldStartOrigin;

        /// <summary>
        /// getter method for LdStartOrigin
        /// </summary>
        ///  
        public String LdStartOrigin
        {
            set { ldStartOrigin = value; }
            get { return ldStartOrigin; }
        }

        /// <summary>
        /// holds value of ldStartOrigin
        /// </summary>
        public String getLdStartOrigin() { return ldStartOrigin; }
        /// <summary>
        /// sets value of ldStartOrigin
        /// </summary>
        public void setLdStartOrigin(String value) { ldStartOrigin = value; }

        /// <summary>
        /// Holds value of Variable LdExitPoint
        /// </summary>
        private String ldExitPoint;

        /// <summary>
        /// getter method for LdExitPoint
        /// </summary>
        ///  
        public String LdExitPoint
        {
            set { ldExitPoint = value; }
            get { return ldExitPoint; }
        }

        /// <summary>
        /// holds value of ldExitPoint
        /// </summary>
        public String getLdExitPoint() { return ldExitPoint; }
        /// <summary>
        /// sets value of ldExitPoint
        /// </summary>
        public void setLdExitPoint(String value) { ldExitPoint = value; }

        /// <summary>
        /// Holds value of Variable LdFinalDestination
        /// </summary>
        private String ldFinalDestination;

        /// <summary>
        /// getter method for LdFinalDestination
        /// </summary>
        ///  
        public String LdFinalDestination
        {
            set { ldFinalDestination = value; }
            get { return ldFinalDestination; }
        }

        /// <summary>
        /// holds value of ldFinalDestination
        /// </summary>
        public String getLdFinalDestination() { return ldFinalDestination; }
        /// <summary>
        /// sets value of ldFinalDestination
        /// </summary>
        public void setLdFinalDestination(String value) { ldFinalDestination = value; }

        /// <summary>
        /// Holds value of Variable CreateTS
        /// </summary>
        private DateTime createTS;

        /// <summary>
        /// getter method for CreateTS
        /// </summary>
        ///  
        public DateTime CreateTS
        {
            set { createTS = value; }
            get { return createTS; }
        }

        /// <summary>
        /// holds value of createTS
        /// </summary>
        public DateTime getCreateTS() { return createTS; }
        /// <summary>
        /// sets value of createTS
        /// </summary>
        public void setCreateTS(DateTime value) { createTS = value; }

        /// <summary>
        /// Holds value of Variable CreateUserId
        /// </summary>
        private String createUserId;

        /// <summary>
        /// getter method for CreateUserId
        /// </summary>
        ///  
        public String CreateUserId
        {
            set { createUserId = value; }
            get { return createUserId; }
        }

        /// <summary>
        /// holds value of createUserId
        /// </summary>
        public String getCreateUserId() { return createUserId; }
        /// <summary>
        /// sets value of createUserId
        /// </summary>
        public void setCreateUserId(String value) { createUserId = value; }

        /// <summary>
        /// Holds value of Variable CombinedVehF
        /// </summary>
        private String combinedVehF;

        /// <summary>
        /// getter method for CombinedVehF
        /// </summary>
        ///  
        public String CombinedVehF
        {
            set { combinedVehF = value; }
            get { return combinedVehF; }
        }

        /// <summary>
        /// holds value of combinedVehF
        /// </summary>
        public String getCombinedVehF() { return combinedVehF; }
        /// <summary>
        /// sets value of combinedVehF
        /// </summary>
        public void setCombinedVehF(String value) { combinedVehF = value; }

        /// <summary>
        /// Holds value of Variable EscortF
        /// </summary>
        private String escortF;

        /// <summary>
        /// getter method for EscortF
        /// </summary>
        ///  
        public String EscortF
        {
            set { escortF = value; }
            get { return escortF; }
        }

        /// <summary>
        /// holds value of escortF
        /// </summary>
        public String getEscortF() { return escortF; }
        /// <summary>
        /// sets value of escortF
        /// </summary>
        public void setEscortF(String value) { escortF = value; }

        /// <summary>
        /// Holds value of Variable IssueTo
        /// </summary>
        private String issueTo;

        /// <summary>
        /// getter method for IssueTo
        /// </summary>
        ///  
        public String IssueTo
        {
            set { issueTo = value; }
            get { return issueTo; }
        }

        /// <summary>
        /// holds value of issueTo
        /// </summary>
        public String getIssueTo() { return issueTo; }
        /// <summary>
        /// sets value of issueTo
        /// </summary>
        public void setIssueTo(String value) { issueTo = value; }

        /// <summary>
        /// Holds value of Variable IssueToLimit
        /// </summary>
        private String issueToLimit;

        /// <summary>
        /// getter method for IssueToLimit
        /// </summary>
        ///  
        public String IssueToLimit
        {
            set { issueToLimit = value; }
            get { return issueToLimit; }
        }

        /// <summary>
        /// holds value of issueToLimit
        /// </summary>
        public String getIssueToLimit() { return issueToLimit; }
        /// <summary>
        /// sets value of issueToLimit
        /// </summary>
        public void setIssueToLimit(String value) { issueToLimit = value; }

        /// <summary>
        /// Holds value of Variable IntraTravelAuthNbr
        /// </summary>
        private String intraTravelAuthNbr;

        /// <summary>
        /// getter method for IntraTravelAuthNbr
        /// </summary>
        ///  
        public String IntraTravelAuthNbr
        {
            set { intraTravelAuthNbr = value; }
            get { return intraTravelAuthNbr; }
        }

        /// <summary>
        /// holds value of intraTravelAuthNbr
        /// </summary>
        public String getIntraTravelAuthNbr() { return intraTravelAuthNbr; }
        /// <summary>
        /// sets value of intraTravelAuthNbr
        /// </summary>
        public void setIntraTravelAuthNbr(String value) { intraTravelAuthNbr = value; }

        /// <summary>
        /// Holds value of Variable SSRSExemptAuthNbr
        /// </summary>
        private String SSRSexemptAuthNbr;

        /// <summary>
        /// getter method for SSRSExemptAuthNbr
        /// </summary>
        ///  
        public String SSRSExemptAuthNbr
        {
            set { SSRSexemptAuthNbr = value; }
            get { return SSRSexemptAuthNbr; }
        }

        /// <summary>
        /// holds value of SSRSexemptAuthNbr
        /// </summary>
        public String getSSRSExemptAuthNbr() { return SSRSexemptAuthNbr; }
        /// <summary>
        /// sets value of SSRSexemptAuthNbr
        /// </summary>
        public void setSSRSExemptAuthNbr(String value) { SSRSexemptAuthNbr = value; }

        /// <summary>
        /// Holds value of Variable InterStateTravelF
        /// </summary>
        private String interStateTravelF;

        /// <summary>
        /// getter method for InterStateTravelF
        /// </summary>
        ///  
        public String InterStateTravelF
        {
            set { interStateTravelF = value; }
            get { return interStateTravelF; }
        }

        /// <summary>
        /// holds value of interStateTravelF
        /// </summary>
        public String getInterStateTravelF() { return interStateTravelF; }
        /// <summary>
        /// sets value of interStateTravelF
        /// </summary>
        public void setInterStateTravelF(String value) { interStateTravelF = value; }

        /// <summary>
        /// Holds value of Variable RoutingReqF
        /// </summary>
        private String routingReqF;

        /// <summary>
        /// getter method for RoutingReqF
        /// </summary>
        ///  
        public String RoutingReqF
        {
            set { routingReqF = value; }
            get { return routingReqF; }
        }

        /// <summary>
        /// holds value of routingReqF
        /// </summary>
        public String getRoutingReqF() { return routingReqF; }
        /// <summary>
        /// sets value of routingReqF
        /// </summary>
        public void setRoutingReqF(String value) { routingReqF = value; }

        /// <summary>
        /// Holds value of Variable IsConsecutiveDays
        /// </summary>
        private String isConsecutiveDays;

        /// <summary>
        /// getter method for IsConsecutiveDays
        /// </summary>
        ///  
        public String IsConsecutiveDays
        {
            set { isConsecutiveDays = value; }
            get { return isConsecutiveDays; }
        }

        /// <summary>
        /// holds value of isConsecutiveDays
        /// </summary>
        public String getIsConsecutiveDays() { return isConsecutiveDays; }
        /// <summary>
        /// sets value of isConsecutiveDays
        /// </summary>
        public void setIsConsecutiveDays(String value) { isConsecutiveDays = value; }

        /// <summary>
        /// Holds value of Variable LessorName
        /// </summary>
        private String lessorName = "";

        /// <summary>
        /// getter method for LessorName
        /// </summary>
        ///  
        public String LessorName
        {
            set { lessorName = value; }
            get { return lessorName; }
        }

        /// <summary>
        /// holds value of lessorName
        /// </summary>
        public String getLessorName() { return lessorName; }
        /// <summary>
        /// sets value of lessorName
        /// </summary>
        public void setLessorName(String lessorName) { this.lessorName = lessorName; }

        /// <summary>
        /// Holds value of Variable LastUpdTs
        /// </summary>
        private DateTime lastUpdTs;

        /// <summary>
        /// getter method for LastUpdTs
        /// </summary>
        ///  
        public DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }
        }

        /// <summary>
        /// holds value of lastUpdTs
        /// </summary>
        public DateTime getLastUpdTs() { return lastUpdTs; }
        /// <summary>
        /// sets value of lastUpdTs
        /// </summary>
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        /// <summary>
        /// Holds value of Variable LastUpdUserId
        /// </summary>
        private String lastUpdUserId;

        /// <summary>
        /// getter method for LastUpdUserId
        /// </summary>
        ///  
        public String LastUpdUserId
        {
            set { lastUpdUserId = value; }
            get { return lastUpdUserId; }
        }

        /// <summary>
        /// holds value of lastUpdUserId
        /// </summary>
        public String getLastUpdUserId() { return lastUpdUserId; }
        /// <summary>
        /// sets value of lastUpdUserId
        /// </summary>
        public void setLastUpdUserId(String value) { lastUpdUserId = value; }

        /// <summary>
        /// Holds value of Variable OfficeId
        /// </summary>
        private String officeId;

        /// <summary>
        /// getter method for OfficeId
        /// </summary>
        ///  
        public String OfficeId
        {
            set { officeId = value; }
            get { return officeId; }
        }

        /// <summary>
        /// Holds value of Variable IdenticalPermits
        /// </summary>
        private int identicalPermits;

        /// <summary>
        /// getter method for IdenticalPermits
        /// </summary>
        ///  
        public int IdenticalPermits
        {
            set { identicalPermits = value; }
            get { return identicalPermits; }
        }

        /// <summary>
        /// Holds value of Variable BilingualF
        /// </summary>
        private String bilingualF;

        /// <summary>
        /// getter method for BilingualF
        /// </summary>
        ///  
        public String BilingualF
        {
            set { bilingualF = value; }
            get { return bilingualF; }
        }

        /// <summary>
        /// Holds value of Variable MailingAddrUid
        /// </summary>
        private int mailingAddrUid;

        /// <summary>
        /// getter method for MailingAddrUid
        /// </summary>
        ///  
        public int MailingAddrUid
        {
            set { mailingAddrUid = value; }
            get { return mailingAddrUid; }
        }

        /// <summary>
        /// Holds value of Variable ExemptionCode
        /// </summary>
        private String exemptionCode;

        /// <summary>
        /// getter method for ExemptionCode
        /// </summary>
        ///  
        public String ExemptionCode
        {
            set { exemptionCode = value; }
            get { return exemptionCode; }
        }

        /// <summary>
        /// Holds value of Variable FarmPltVehF
        /// </summary>
        private String farmPltVehF;

        /// <summary>
        /// getter method for FarmPltVehF
        /// </summary>
        ///  
        public String FarmPltVehF
        {
            set { farmPltVehF = value; }
            get { return farmPltVehF; }
        }

        /// <summary>
        /// Holds value of Variable SrvcLocation
        /// </summary>
        private String srvcLocation;

        /// <summary>
        /// getter method for SrvcLocation
        /// </summary>
        ///  
        public String SrvcLocation
        {
            set { srvcLocation = value; }
            get { return srvcLocation; }
        }

        /// <summary>
        /// Holds value of Variable PermitAppStatus
        /// </summary>
        private String permitAppStatus;

        /// <summary>
        /// getter method for PermitAppStatus
        /// </summary>
        ///  
        public String PermitAppStatus
        {
            set { permitAppStatus = value; }
            get { return permitAppStatus; }
        }

        /// <summary>
        /// Holds value of Variable OriginalApplicationF
        /// </summary>
        private String originalApplicatinF;

        /// <summary>
        /// getter method for OriginalApplicationF
        /// </summary>
        ///  
        public String OriginalApplicationF
        {
            set { originalApplicatinF = value; }
            get { return originalApplicatinF; }
        }

        /// <summary>
        /// Holds value of Variable EvaluationOnlyF
        /// </summary>
        private String evaluationOnlyF;

        /// <summary>
        /// getter method for EvaluationOnlyF
        /// </summary>
        ///  
        public String EvaluationOnlyF
        {
            set { evaluationOnlyF = value; }
            get { return evaluationOnlyF; }
        }

        /// <summary>
        /// Holds value of Variable SuppNbr
        /// </summary>
        private short suppNbr;

        /// <summary>
        /// getter method for SuppNbr
        /// </summary>
        ///  
        public short SuppNbr
        {
            set { suppNbr = value; }
            get { return suppNbr; }
        }

        /// <summary>
        /// Holds value of Variable WeekendTravelF
        /// </summary>
        private String weekendTravelF;

        /// <summary>
        /// getter method for WeekendTravelF
        /// </summary>
        ///  
        public String WeekendTravelF
        {
            set { weekendTravelF = value; }
            get { return weekendTravelF; }
        }

        /// <summary>
        /// Holds value of Variable PermitEffDt2
        /// </summary>
        private DateTime permitEffDt2;

        /// <summary>
        /// getter method for PermitEffDt2
        /// </summary>
        ///  
        public DateTime PermitEffDt2
        {
            set { permitEffDt2 = value; }
            get { return permitEffDt2; }
        }

        /// <summary>
        /// Holds value of Variable PermitExpDt2
        /// </summary>
        private DateTime permitExpDt2;

        /// <summary>
        /// getter method for PermitExpDt2
        /// </summary>
        ///  
        public DateTime PermitExpDt2
        {
            set { permitExpDt2 = value; }
            get { return permitExpDt2; }
        }

        /// <summary>
        /// Holds value of Variable PermitMm
        /// </summary>
        private short permitMm;

        /// <summary>
        /// getter method for PermitMm
        /// </summary>
        ///  
        public short PermitMm
        {
            set { permitMm = value; }
            get { return permitMm; }
        }

        /// <summary>
        /// Holds value of Variable AppStatusDate
        /// </summary>
        private DateTime appStatusDate;

        /// <summary>
        /// getter method for AppStatusDate
        /// </summary>
        ///  
        public DateTime AppStatusDate
        {
            set { appStatusDate = value; }
            get { return appStatusDate; }
        }

        /// <summary>
        /// Holds value of Variable ContactUid
        /// </summary>
        private int contactUid;

        /// <summary>
        /// getter method for ContactUid
        /// </summary>
        ///  
        public int ContactUid
        {
            set { contactUid = value; }
            get { return contactUid; }
        }

        /// <summary>
        /// Holds value of Variable SrvcProviderMailingAddF
        /// </summary>
        private String srvcProviderMailingAddF;

        /// <summary>
        /// getter method for SrvcProviderMailingAddF
        /// </summary>
        ///  
        public String SrvcProviderMailingAddF
        {
            set { srvcProviderMailingAddF = value; }
            get { return srvcProviderMailingAddF; }
        }

        /// <summary>
        /// Holds value of Variable PermitEffDt3
        /// </summary>
        private DateTime permitEffDt3;

        /// <summary>
        /// getter method for PermitEffDt3
        /// </summary>
        ///  
        public DateTime PermitEffDt3
        {
            set { permitEffDt3 = value; }
            get { return permitEffDt3; }
        }

        /// <summary>
        /// Holds value of Variable PermitExpDt3
        /// </summary>
        private DateTime permitExpDt3;

        /// <summary>
        /// getter method for PermitExpDt3
        /// </summary>
        ///  
        public DateTime PermitExpDt3
        {
            set { permitExpDt3 = value; }
            get { return permitExpDt3; }
        }

        /// <summary>
        /// This Method returns the ODPermitDto String value which
        /// would be passed to device.
        /// </summary>
        public virtual string getString()
        {
            String permitString = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODPermitDto.getString()");
            try
            {
                // Every field is encrypted on its own and followed by "##"; the position of a
                // field in this sequence is its index in setObject, so adding, removing or
                // reordering a field here needs the same change there.
                permitString = encryptDecrypt.stringEncryption(getAccountNbr().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(getPermitCD() == null ? "" : getPermitCD()) + "##";
                permitString += encryptDecrypt.stringEncryption(getPermitCCYY().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(getSeqNbr().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(getAccUID().ToString()) + "##";
                // DateTime.MinValue is written as an empty field, and setObject turns an empty
                // field back into DateTime.MinValue, so an unset date survives the round trip.
                permitString += encryptDecrypt.stringEncryption(getPermitIssueTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitIssueTS())) + "##";
                // PermitEffDT has no MinValue guard, so an unset effective date is written as the
                // formatted MinValue text rather than as an empty field.
                permitString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(getPermitEffDT()).Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption(getPermitExpDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitExpDT())) + "##";
                // A null PermitStatus, RequesterName, RequestType or PermitCD is written as "".
                permitString += encryptDecrypt.stringEncryption(getPermitStatus() == null ? "" : getPermitStatus()) + "##";
                permitString += encryptDecrypt.stringEncryption(getPermitStatusDT() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getPermitStatusDT())) + "##";
                permitString += encryptDecrypt.stringEncryption(getRequesterName() == null ? "" : getRequesterName()) + "##";
                permitString += encryptDecrypt.stringEncryption(getRequesterNbr().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(getRequestDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getRequestDt())) + "##";
                permitString += encryptDecrypt.stringEncryption(getRequestType() == null ? "" : getRequestType()) + "##";
                permitString += encryptDecrypt.stringEncryption(Convert.ToString(getGrossWGT())) + "##";
                permitString += encryptDecrypt.stringEncryption(Convert.ToString(getTotalAxles()))  + "##";
                permitString += encryptDecrypt.stringEncryption((getEscortF() == null) ? "" : getEscortF().Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption((getIssueTo() == null) ? "" : getIssueTo().Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption((getIssueToLimit() == null) ? "" : getIssueToLimit().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption((getRoutingReqF() == null) ? "" : getRoutingReqF().Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption((getIsConsecutiveDays() == null) ? "" : getIsConsecutiveDays().Trim()) + "##";
                // SafetyUsdot is an int and is always written as digits, 0 when unset; setObject
                // reads an empty field as 0 as well.
                permitString += encryptDecrypt.stringEncryption(getSafetyUsdot().ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(getLessorName() == null ? "" : getLessorName().Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption(getCreateTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCreateTS())) + "##";
                permitString += encryptDecrypt.stringEncryption((getCreateUserId() == null) ? "" : getCreateUserId().Trim()) + "##";
                permitString += encryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                permitString += encryptDecrypt.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##";
                // OfficeId and the plain fields after it are passed to the encryption as they are,
                // without the null-to-empty guard the fields before them use.
                permitString += encryptDecrypt.stringEncryption(OfficeId) + "##";  /*index 27*/
                permitString += encryptDecrypt.stringEncryption(IdenticalPermits.ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(BilingualF) + "##";
                permitString += encryptDecrypt.stringEncryption(MailingAddrUid.ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(ExemptionCode) + "##";
                permitString += encryptDecrypt.stringEncryption(FarmPltVehF) + "##";
                permitString += encryptDecrypt.stringEncryption(SrvcLocation) + "##";
                permitString += encryptDecrypt.stringEncryption(PermitAppStatus) + "##";
                permitString += encryptDecrypt.stringEncryption(OriginalApplicationF) + "##";
                permitString += encryptDecrypt.stringEncryption((EvaluationOnlyF == null) ? "" : EvaluationOnlyF) + "##";
                permitString += encryptDecrypt.stringEncryption(SuppNbr.ToString()) + "##";
                permitString += encryptDecrypt.stringEncryption(WeekendTravelF) + "##";
                // PermitEffDt2, PermitExpDt2, PermitEffDt3 and PermitExpDt3 are formatted even
                // when unset, while setObject maps only an empty field to MinValue.
                permitString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(PermitEffDt2)) + "##";

                //index 40
                permitString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(PermitExpDt2)) + "##";

                //index 41
                permitString += encryptDecrypt.stringEncryption(PermitMm.ToString()) + "##";

                //index 42
                permitString += encryptDecrypt.stringEncryption(AppStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AppStatusDate)) + "##";

                //index 43
                permitString += encryptDecrypt.stringEncryption(ContactUid.ToString()) + "##";

                //index 44
                permitString += encryptDecrypt.stringEncryption((SrvcProviderMailingAddF == null) ? "" : SrvcProviderMailingAddF.ToString()) + "##";

                //index 45
                permitString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(PermitEffDt3)) + "##";

                //index 46
                permitString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(PermitExpDt3)) + "##";

                //index 47
                permitString += encryptDecrypt.stringEncryption((WorkStationId == null) ? "" : WorkStationId.Trim()) + "##";

            }
            catch (Exception exception)
            {
                // The exception is logged and then rethrown, so callers still see the failure; no
                // partial string is returned.
                logger.fatal("Exception - ODPermitDto.getString() : " + exception.Message, exception);
                throw exception;
            }

            logger.debug("end - ODPermitDto.getString()");
            return permitString;
        }

        /// <summary>
        /// This Method sets the ODPermitDto object from encrypted ODPermitDto string 
        /// getting from device.
        /// </summary>
        public void setObject(String addString)
        {

            // The decoder is asked for 48 fields, matching the 48 fields getString writes (indexes
            // 0 to 47), so the positions here must stay in step with that method.
            int index = 48;
            String[] s = new String[index];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODPermitDto.setObject()");

            try
            {
                // The decoded array, not the 48 asked for, decides the length that the guards on
                // fields 44 to 46 test; fields 0 to 43 are indexed without a length check.
                s = encryptDecrypt.stringDecryption(addString, index);
                setAccountNbr(Convert.ToInt32(s[0]));
                setPermitCD(s[1]);
                setPermitCCYY(Convert.ToInt16(s[2]));
                // SeqNbr is an int and is read with ToInt32.
                setSeqNbr(Convert.ToInt32(s[3]));
                setAccUID(Convert.ToInt32(s[4]));
                setPermitIssueTS((s[5] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[5]));
                // PermitEffDT has no empty-field check, so an empty effective date is passed
                // straight to ConvertToDateTime.
                setPermitEffDT(StringUtil.ConvertToDateTime(s[6]));
                setPermitExpDT((s[7] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[7]));
                setPermitStatus(s[8]);
                setPermitStatusDT(s[9] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[9]));
                setRequesterName(s[10]);
                setRequesterNbr(Convert.ToInt32(s[11]));
                setRequestDt(s[12] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[12]));
                setRequestType(s[13]);
                setGrossWGT(Convert.ToDouble(s[14]));
                setTotalAxles(Convert.ToInt16(s[15]));
                setEscortF(s[16]);
                setIssueTo(s[17]);
                setIssueToLimit(s[18]);
                setRoutingReqF(s[19]);
                setIsConsecutiveDays(s[20]);
                // An empty SafetyUsdot field becomes 0 instead of failing Convert.ToInt32.
                setSafetyUsdot(s[21] == "" ? 0 : Convert.ToInt32(s[21]));
                setLessorName(s[22]);
                setCreateTS(s[23] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[23]));
                setCreateUserId(s[24]);
                setLastUpdTs(s[25] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[25]));
                setLastUpdUserId(s[26]);
                OfficeId = s[27];
                IdenticalPermits = Convert.ToInt32(s[28]);
                BilingualF = s[29];
                MailingAddrUid = Convert.ToInt32(s[30]);
                ExemptionCode = s[31];
                FarmPltVehF = s[32];
                SrvcLocation = s[33];
                PermitAppStatus = s[34];
                OriginalApplicationF = s[35];
                EvaluationOnlyF = s[36];
                SuppNbr = Convert.ToInt16(s[37]);
                WeekendTravelF = s[38];
                PermitEffDt2 = (s[39] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[39]);
                PermitExpDt2 = (s[40] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[40]);
                PermitMm = Convert.ToInt16(s[41]);
                AppStatusDate = s[42].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[42]);
                ContactUid = Convert.ToInt32(s[43]);
                // Fields 44 to 46 are read only when the decoded array is long enough; a shorter
                // array falls back to "N" and DateTime.MinValue for these three, so a text with
                // only 44 fields still loads.
                if (s.Length > 44) SrvcProviderMailingAddF = s[44]; else SrvcProviderMailingAddF = "N";
                if (s.Length > 45) PermitEffDt3 = (s[45] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[45]); else PermitEffDt3 = DateTime.MinValue;
                if (s.Length > 46) PermitExpDt3 = (s[46] == "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[46]); else PermitExpDt3 = DateTime.MinValue;
                if (s.Length > 47) WorkStationId = s[47];


            }
            catch (Exception exception)
            {
                // Any bad or missing field aborts the load at that point; fields set before the
                // failure keep their new values.
                logger.fatal("Exception - ODPermitDto.setObject() : " + exception.Message, exception);
                throw exception;
            }

            logger.debug("End - ODPermitDto.setObject()");
        }

        /// <summary>
        /// use this method to get single rows from 
        /// database and populate values
        /// </summary>
        public void getFields(String[] fields, ref int j)
        {
            // The fields are read in database column order from position j, and j is passed by
            // reference so that on return it points just past the last column used, ready for the
            // next group of columns in the same row.
            this.AccountNbr =Convert.ToInt32(fields[j++]);
            this.PermitCD =fields[j++];
            this.PermitCCYY =Convert.ToInt16(fields[j++]);
            this.SeqNbr =Convert.ToInt32(fields[j++]);
            this.AccUID =Convert.ToInt32(fields[j++]);
            this.RequesterName =fields[j++];
            this.RequesterNbr =Convert.ToInt32(fields[j++]);            
            // Date columns are read at j and then j is moved on its own line, because fields[j] is
            // read twice in the conditional.
            this.RequestDt = fields[j] == string.Empty ? DateTime.MinValue:StringUtil.ConvertToDateTime(fields[j]);
            j = j + 1;
            this.RequestType =fields[j++];
            this.GrossWGT =Convert.ToDouble(fields[j++]);
            this.TotalAxles =Convert.ToInt16(fields[j++]);
            this.EscortF =fields[j++];
            this.IssueTo =fields[j++];
            this.IssueToLimit =fields[j++];
            this.RoutingReqF =fields[j++];
            this.IsConsecutiveDays =fields[j++];
            // An empty SafetyUsdot column becomes 0.
            this.SafetyUsdot=(fields[j] == string.Empty) ? 0 :Convert.ToInt32(fields[j]);
            j = j + 1;
            this.LessorName =fields[j++];
            this.CreateTS = fields[j] == string.Empty ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[j]);
            j = j + 1;
            this.CreateUserId =fields[j++];
            this.LastUpdTs = fields[j] == string.Empty ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[j]);
            j = j + 1;
            this.LastUpdUserId =fields[j++];
            this.OfficeId =fields[j++];
            this.IdenticalPermits =Convert.ToInt32(fields[j++]);
            this.BilingualF =fields[j++];
            this.ExemptionCode =fields[j++];
            this.FarmPltVehF =fields[j++];
            this.SrvcLocation =fields[j++];
            this.OriginalApplicationF =fields[j++];
            this.EvaluationOnlyF =fields[j++];
            this.SuppNbr =Convert.ToInt16(fields[j++]);
            this.WeekendTravelF =fields[j++];                       
            this.PermitMm =Convert.ToInt16(fields[j++]);
            this.WorkStationId =fields[j++];
        }

        /// <summary>
        /// use this method for comparing 2 ODPermitDto objects and provide result
        /// </summary>  
        public bool equals(object o)
        {
            bool result = false;
            ODPermitDto odPermitDto;
            // Only an exact ODPermitDto matches; a derived type is never equal, even with the same
            // values.
            if (o != null && o.GetType() == typeof(ODPermitDto))
            {
                if (o != null)
                {
                    odPermitDto = (ODPermitDto)o;
                    // Only the listed fields are compared; Length, Height, GrossWGT, the audit
                    // fields and the route fields do not affect the result.
                    if (Object.Equals(getAccountNbr(), odPermitDto.getAccountNbr())
                        && Object.Equals(getAccUID(), odPermitDto.getAccUID())
                        && String.Equals(getInterStateTravelF(), odPermitDto.getInterStateTravelF())
                        && String.Equals(getIntraTravelAuthNbr(), odPermitDto.getIntraTravelAuthNbr())
                        && String.Equals(getIssueTo(), odPermitDto.getIssueTo())
                        && String.Equals(getIssueToLimit(), odPermitDto.getIssueToLimit())
                        && String.Equals(getLdEntryPoint(), odPermitDto.getLdEntryPoint())
                        && String.Equals(getLdExitPoint(), odPermitDto.getLdExitPoint())
                        && String.Equals(getLdFinalDestination(), odPermitDto.getLdFinalDestination())
                        && String.Equals(getLdStartOrigin(), odPermitDto.getLdStartOrigin())
                        && Object.Equals(getPermitCCYY(), odPermitDto.getPermitCCYY())
                        && String.Equals(getPermitCD(), odPermitDto.getPermitCD())
                        && Object.Equals(getPermitEffDT(), odPermitDto.getPermitEffDT())
                        && Object.Equals(getPermitExpDT(), odPermitDto.getPermitExpDT())
                        && Object.Equals(getPermitIssueTS(), odPermitDto.getPermitIssueTS())
                        && String.Equals(getPermitStatus()?.Trim(), odPermitDto.getPermitStatus()?.Trim())
                        && Object.Equals(getPermitStatusDT(), odPermitDto.getPermitStatusDT())
                        && Object.Equals(getRequestDt(), odPermitDto.getRequestDt())
                        && String.Equals(getRequesterName(), odPermitDto.getRequesterName())
                        && Object.Equals(getRequesterNbr(), odPermitDto.getRequesterNbr())
                        && String.Equals(getRequestType(), odPermitDto.getRequestType())
                        && String.Equals(getRoutingReqF(), odPermitDto.getRoutingReqF())
                        && Object.Equals(getSeqNbr(), odPermitDto.getSeqNbr())
                        && String.Equals(getSSRSExemptAuthNbr(), odPermitDto.getSSRSExemptAuthNbr())
                        && Object.Equals(getTotalAxles(), odPermitDto.getTotalAxles())
                        && Object.Equals(getVehUnits(), odPermitDto.getVehUnits())
                        && Object.Equals(getWidth(), odPermitDto.getWidth())
                        && String.Equals(WeekendTravelF, odPermitDto.WeekendTravelF)
                        && Object.Equals(PermitEffDt2, odPermitDto.PermitEffDt2)
                        && Object.Equals(PermitExpDt2, odPermitDto.PermitExpDt2)
                        && Object.Equals(PermitMm, odPermitDto.PermitMm)
                        && Object.Equals(ContactUid, odPermitDto.ContactUid)
                        && String.Equals(SrvcProviderMailingAddF, odPermitDto.SrvcProviderMailingAddF)
                        && Object.Equals(PermitEffDt3, odPermitDto.PermitEffDt3)
                        && Object.Equals(PermitExpDt3, odPermitDto.PermitExpDt3)
                        )
                    {
                        result = true;
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Holds value of Variable r_UID
        /// </summary>
        private int r_UID;

        /// <summary>
        /// getter method for R_UId
        /// </summary>
        ///  
        public int R_UId
        {
            set { r_UID = value; }
            get { return r_UID; }
        }

        /// <summary>
        /// holds value of r_UID
        /// </summary>
        public int getR_UId() { return r_UID; }
        /// <summary>
        /// sets value of r_UID
        /// </summary>
        public void setR_UId(int value) { r_UID = value; }

        /// <summary>
        /// Holds value of Variable r_Nbr
        /// </summary>
        private String r_Nbr;

        /// <summary>
        /// getter method for R_Nbr
        /// </summary>
        ///  
        public String R_Nbr
        {
            set { r_Nbr = value; }
            get { return r_Nbr; }
        }

        /// <summary>
        /// holds value of r_Nbr
        /// </summary>
        public String getR_Nbr() { return r_Nbr; }
        /// <summary>
        /// sets value of r_Nbr
        /// </summary>
        public void setR_Nbr(String value) { r_Nbr = value; }

        /// <summary>
        /// Holds value of Variable r_Seq
        /// </summary>
        private String r_Seq;

        /// <summary>
        /// getter method for R_Seq
        /// </summary>
        ///  
        public String R_Seq
        {
            set { r_Seq = value; }
            get { return r_Seq; }
        }

        /// <summary>
        /// holds value of r_Seq
        /// </summary>
        public String getR_Seq() { return r_Seq; }
        /// <summary>
        /// sets value of r_Seq
        /// </summary>
        public void setR_Seq(String value) { r_Seq = value; }

        /// <summary>
        /// Holds value of Variable r_Dist_Seq
        /// </summary>
        private String r_Dist_Seq;

        /// <summary>
        /// getter method for R_Dist_Seq
        /// </summary>
        ///  
        public String R_Dist_Seq
        {
            set { r_Dist_Seq = value; }
            get { return r_Dist_Seq; }
        }

        /// <summary>
        /// holds value of r_Dist_Seq
        /// </summary>
        public String getR_Dist_Seq() { return r_Dist_Seq; }
        /// <summary>
        /// sets value of r_Dist_Seq
        /// </summary>
        public void setR_Dist_Seq(String value) { r_Dist_Seq = value; }

        /// <summary>
        /// Holds value of Variable r_IdNbr_Seq
        /// </summary>
        private String r_IdNbr_Seq;

        /// <summary>
        /// getter method for R_IdNbr_Seq
        /// </summary>
        ///  
        public String R_IdNbr_Seq
        {
            set { r_IdNbr_Seq = value; }
            get { return r_IdNbr_Seq; }
        }

        /// <summary>
        /// holds value of r_IdNbr_Seq
        /// </summary>
        public String getR_IdNbr_Seq() { return r_IdNbr_Seq; }
        /// <summary>
        /// sets value of r_IdNbr_Seq
        /// </summary>
        public void setR_IdNbr_Seq(String value) { r_IdNbr_Seq = value; }

        /// <summary>
        /// Holds value of Variable r_Dir_Seq
        /// </summary>
        private String r_Dir_Seq;

        /// <summary>
        /// getter method for R_Dir_Seq
        /// </summary>
        ///  
        public String R_Dir_Seq
        {
            set { r_Dir_Seq = value; }
            get { return r_Dir_Seq; }
        }

        /// <summary>
        /// holds value of r_Dir_Seq
        /// </summary>
        public String getR_Dir_Seq() { return r_Dir_Seq; }
        /// <summary>
        /// sets value of r_Dir_Seq
        /// </summary>
        public void setR_Dir_Seq(String value) { r_Dir_Seq = value; }

        /// <summary>
        /// Holds value of Variable totalDistance
        /// </summary>
        private String totalDistance;

        /// <summary>
        /// getter method for TotalDistance
        /// </summary>
        ///  
        public String TotalDistance
        {
            set { totalDistance = value; }
            get { return totalDistance; }
        }

        /// <summary>
        /// holds value of totalDistance
        /// </summary>
        public String getTotalDistance() { return totalDistance; }
        /// <summary>
        /// sets value of totalDistance
        /// </summary>
        public void setTotalDistance(String value) { totalDistance = value; }

        /// <summary>
        /// Holds value of Variable automatedRoutingFlag
        /// </summary>
        private String automatedRoutingFlag;

        /// <summary>
        /// getter method for AutomatedRoutingFlag
        /// </summary>
        ///  
        public String AutomatedRoutingFlag
        {
            set { automatedRoutingFlag = value; }
            get { return automatedRoutingFlag; }
        }

        /// <summary>
        /// holds value of automatedRoutingFlag
        /// </summary>
        public String getAutomatedRoutingFlag() { return automatedRoutingFlag; }
        /// <summary>
        /// sets value of automatedRoutingFlag
        /// </summary>
        public void setAutomatedRoutingFlag(String value) { automatedRoutingFlag = value; }

        /// <summary>
        /// Holds value of Variable no
        /// </summary>
        private int no;

        /// <summary>
        /// getter method for No
        /// </summary>
        ///  
        public int No
        {
            set { no = value; }
            get { return no; }
        }

        /// <summary>
        /// holds value of no
        /// </summary>
        public int getNo() { return no; }
        /// <summary>
        /// sets value of no
        /// </summary>
        public void setNo(int value) { no = value; }

        /// <summary>
        /// Holds value of Variable yes
        /// </summary>
        private int yes;

        /// <summary>
        /// getter method for Yes
        /// </summary>
        ///  
        public int Yes
        {
            set { yes = value; }
            get { return yes; }
        }

        /// <summary>
        /// holds value of yes
        /// </summary>
        public int getYes() { return yes; }
        /// <summary>
        /// sets value of yes
        /// </summary>
        public void setYes(int value) { yes = value; }

        /// <summary>
        /// Holds value of Variable viaLocation
        /// </summary>
        private String viaLocation;

        /// <summary>
        /// getter method for ViaLocation
        /// </summary>
        ///  
        public String ViaLocation
        {
            set { viaLocation = value; }
            get { return viaLocation; }
        }

        /// <summary>
        /// holds value of viaLocation
        /// </summary>
        public String getViaLocation() { return viaLocation; }
        /// <summary>
        /// sets value of viaLocation
        /// </summary>
        public void setViaLocation(String value) { viaLocation = value; }

        /// <summary>
        /// Holds value of Variable county
        /// </summary>
        private String county;

        /// <summary>
        /// getter method for County
        /// </summary>
        ///  
        public String County
        {
            set { county = value; }
            get { return county; }
        }

        /// <summary>
        /// holds value of county
        /// </summary>
        public String getCounty() { return county; }
        /// <summary>
        /// sets value of county
        /// </summary>
        public void setCounty(String value) { county = value; }

        /// <summary>
        /// Holds value of Variable zipCode
        /// </summary>
        private String zipCode;

        /// <summary>
        /// getter method for ZipCode
        /// </summary>
        ///  
        public String ZipCode
        {
            set { zipCode = value; }
            get { return zipCode; }
        }

        /// <summary>
        /// holds value of zipCode
        /// </summary>
        public String getZipCode() { return zipCode; }
        /// <summary>
        /// sets value of zipCode
        /// </summary>
        public void setZipCode(String value) { zipCode = value; }

        /// <summary>
        /// Holds value of Variable locationType
        /// </summary>
        private String locationType;

        /// <summary>
        /// getter method for LocationType
        /// </summary>
        ///  
        public String LocationType
        {
            set { locationType = value; }
            get { return locationType; }
        }

        /// <summary>
        /// holds value of locationType
        /// </summary>
        public String getLocationType() { return locationType; }
        /// <summary>
        /// sets value of locationType
        /// </summary>
        public void setLocationType(String value) { locationType = value; }

        /// <summary>
        /// Holds value of Variable x
        /// </summary>
        private double x;

        /// <summary>
        /// getter method for X
        /// </summary>
        ///  
        public double X
        {
            set { x = value; }
            get { return x; }
        }

        /// <summary>
        /// holds value of x
        /// </summary>
        public double getX() { return x; }
        /// <summary>
        /// sets value of x
        /// </summary>
        public void setX(double value) { x = value; }

        /// <summary>
        /// Holds value of Variable y
        /// </summary>
        private double y;

        /// <summary>
        /// getter method for Y
        /// </summary>
        ///  
        public double Y
        {
            set { y = value; }
            get { return y; }
        }

        /// <summary>
        /// holds value of y
        /// </summary>
        public double getY() { return y; }
        /// <summary>
        /// sets value of y
        /// </summary>
        public void setY(double value) { y = value; }

        /// <summary>
        /// Holds value of Variable city
        /// </summary>
        private String city;

        /// <summary>
        /// getter method for City
        /// </summary>
        ///  
        public String City
        {
            set { city = value; }
            get { return city; }
        }

        /// <summary>
        /// holds value of city
        /// </summary>
        public String getCity() { return city; }
        /// <summary>
        /// sets value of city
        /// </summary>
        public void setCity(String value) { city = value; }

        /// <summary>
        /// Holds value of Variable bridges
        /// </summary>
        private String bridges;

        /// <summary>
        /// getter method for Bridges
        /// </summary>
        ///  
        public String Bridges
        {
            set { bridges = value; }
            get { return bridges; }
        }

        /// <summary>
        /// holds value of bridges
        /// </summary>
        public String getBridges() { return bridges; }
        /// <summary>
        /// sets value of bridges
        /// </summary>
        public void setBridges(String value) { bridges = value; }

        /// <summary>
        /// Holds value of Variable warnings
        /// </summary>
        private String warnings;

        /// <summary>
        /// getter method for Warnings
        /// </summary>
        ///  
        public String Warnings
        {
            set { warnings = value; }
            get { return warnings; }
        }

        /// <summary>
        /// holds value of warnings
        /// </summary>
        public String getWarnings() { return warnings; }
        /// <summary>
        /// sets value of warnings
        /// </summary>
        public void setWarnings(String value) { warnings = value; }

        /// <summary>
        /// Holds value of Variable safetyUsdot
        /// </summary>
        private int safetyUsdot;

        /// <summary>
        /// getter method for SafetyUsdot
        /// </summary>
        ///  
        public int SafetyUsdot
        {
            set { safetyUsdot = value; }
            get { return safetyUsdot; }
        }

        /// <summary>
        /// holds value of safetyUsdot
        /// </summary>
        public int getSafetyUsdot() { return safetyUsdot; }
        /// <summary>
        /// sets value of safetyUsdot
        /// </summary>
        public void setSafetyUsdot(int safetyUsdot) { this.safetyUsdot = safetyUsdot; }

        /// <summary>
        /// This Method returns the ODRoutingDto String value which
        /// would be passed to device.
        /// </summary>        
        public String getRouteString()
        {
            String routingString = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODRoutingDto.getRouteString()");
            try
            {
                // The route text has the same layout as the permit text: each field is encrypted
                // and ends in "##", and setRouteObject reads them back by position.
                routingString = routingString + encryptDecrypt.stringEncryption(Convert.ToString(getR_UId())) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getR_Nbr() == null) ? "" : getR_Nbr().Trim()) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getR_Seq() == null) ? "" : getR_Seq().Trim()) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getR_Dist_Seq() == null) ? "" : getR_Dist_Seq().Trim()) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getR_IdNbr_Seq() == null) ? "" : getR_IdNbr_Seq().Trim()) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getR_Dir_Seq() == null) ? "" : getR_Dir_Seq().Trim()) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getTotalDistance() == null) ? "" : getTotalDistance().Trim()) + "##";
                // An unset CreateTS or LastUpdTs is written as an empty field, which
                // setRouteObject reads back as DateTime.MinValue.
                routingString = routingString + encryptDecrypt.stringEncryption(CreateTS == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTS)) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getCreateUserId() == null) ? "" : Convert.ToString(getCreateUserId())) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                routingString = routingString + encryptDecrypt.stringEncryption((getLastUpdUserId() == null) ? "" : Convert.ToString(getLastUpdUserId())) + "##";
            }
            catch (Exception exception)
            {
                logger.fatal("Exception - OdRoutingDto.getRouteString() : " + exception.GetBaseException()?.ToString(), exception);
                throw exception;
            }

            logger.debug("end - OdRoutingDto.getRouteString()");
            return routingString;
        }


        /// <summary>
        /// Holds value of Variable RegName
        /// </summary>
        private String regName;

        /// <summary>
        /// getter method for RegName
        /// </summary>
        ///  
        public String RegName
        {
            set { regName = value; }
            get { return regName; }
        }

        /// <summary>
        /// holds value of RegName
        /// </summary>
        public String getRegName() { return regName; }
        /// <summary>
        /// sets value of RegName
        /// </summary>
        public void setRegName(String value) { regName = value; }

        /// <summary>
        /// This Method sets the ODRoutingDto object from encrypted ODRoutingDto string 
        /// getting from device.
        /// </summary>

        public void setRouteObject(String routeString)
        {

            // The decoder is asked for the 12 fields getRouteString writes; the twelfth is
            // LastUpdUserId.
            int index = 12;
            String[] s = new String[index];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            logger.debug("start - ODRoutingDto.setRouteObject()");

            int i = 0;
            try
            {
                s = encryptDecrypt.stringDecryption(routeString, index);
                setR_UId(Convert.ToInt32(s[i++]));
                setSeqNbr(Convert.ToInt32(s[i++]));
                setR_Nbr(s[i++]);
                setR_Seq(s[i++]);
                setR_Dist_Seq(s[i++]);
                setR_IdNbr_Seq(s[i++]);
                setR_Dir_Seq(s[i++]);
                setTotalDistance(s[i++]);
                // Route dates are parsed with Convert.ToDateTime rather than
                // StringUtil.ConvertToDateTime, so they depend on the current culture's date
                // format.
                CreateTS = s[i].Equals("") ? DateTime.MinValue : Convert.ToDateTime(s[i]);
                i++;
                setCreateUserId(s[i++]);
                setLastUpdTs(s[i].Equals("") ? DateTime.MinValue : Convert.ToDateTime(s[i]));                
                i++;
                setLastUpdUserId(s[i++]);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception - ODRoutingDto.setRouteObject() : " + exception.GetBaseException()?.ToString(), exception);
                throw exception;
            }

            logger.debug("end - ODRoutingDto.setRouteObject()");
        }
        public bool Routeequals(object o)
        {
            bool result = false;
            ODRoutingDto odPermitDto;
            // Only an exact ODRoutingDto matches, and only the six route text fields are compared;
            // the ids and timestamps are ignored.
            if (o != null && o.GetType() == typeof(ODRoutingDto))
            {
                if (o != null)
                {
                    odPermitDto = (ODRoutingDto)o;
                    if (String.Equals(R_Nbr, odPermitDto.R_Nbr)
                        && String.Equals(R_Seq, odPermitDto.R_Seq)
                        && String.Equals(R_Dist_Seq, odPermitDto.R_Dist_Seq)
                        && String.Equals(R_IdNbr_Seq, odPermitDto.R_IdNbr_Seq)
                        && String.Equals(R_Dir_Seq, odPermitDto.R_Dir_Seq)
                        && String.Equals(TotalDistance, odPermitDto.TotalDistance)
                         )
                    {
                        result = true;
                    }
                }
            }
            return result;

        }

    }
}
