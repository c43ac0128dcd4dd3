/*
 * Holds one permit record's values in a mutable object, along with the values of a single route
 * segment and a few location fields, and turns them into and out of encrypted text. Many values
 * can be reached both through a property and through a get/set method pair, and both paths use the
 * same backing field. getString encrypts 47 permit values in a fixed order, ending each with "##",
 * and setObject reads the decrypted values back by the same positions; getRouteString and
 * setRouteObject do the same for 12 route values. The two text forms share SeqNbr, CreateTS,
 * CreateUserId, LastUpdTs and LastUpdUserId, so loading one form after the other overwrites those
 * five values. A copy constructor and two comparisons by field, equals and Routeequals, complete
 * the type.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODPermitDto
    {
        /// <summary>
        /// Each instance, including each copy made by the copy constructor, builds its own
        /// AppLogger from this initializer. It is used only for the start, end and fatal entries
        /// written by the four text conversion methods.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(ODPermitDto));
        /// <summary>
        /// Only the copy constructor carries workStationId over. Neither text form nor either
        /// comparison reads it.
        /// </summary>
        private string workStationId;
        private int accountNbr;
        private string permitCD;
        /// <summary>
        /// Held as a short. setObject parses it with Convert.ToInt16, so a decrypted value outside
        /// -32768..32767, such as "40000", raises OverflowException. That exception is logged and
        /// rethrown.
        /// </summary>
        private short permitCCYY;
        private int seqNbr;
        private int accUID;
        private string permitNbr;
        private int applicationNbr;
        /// <summary>
        /// Every DateTime field starts at default(DateTime), which equals DateTime.MinValue.
        /// getString writes most of these dates as an empty string while they are still MinValue,
        /// and setObject turns an empty entry back into MinValue.
        /// </summary>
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
        /// Length and Height are neither serialised nor compared in equals. Width is compared in
        /// equals but never written to either text form.
        /// </summary>
        private double length;
        private double width;
        /// <summary>
        /// A new instance reports Height as 11, not 0, until a setter or the copy constructor
        /// assigns it. No serialiser or comparison reads this field.
        /// </summary>
        private double height = 11;
        private double grossWGT;
        private short vehUnits;
        private short totalAxles;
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
        private string isConsecutiveDays;
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance returns "" from
        /// LessorName. The copy constructor and setObject can still store null here.
        /// </summary>
        private string lessorName = "";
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
        /// setObject reads suppNbr from index 37 with Convert.ToInt16, so an empty entry there
        /// raises FormatException.
        /// </summary>
        private short suppNbr;
        private string weekendTravelF;
        private DateTime permitEffDt2;
        private DateTime permitExpDt2;
        private short permitMm;
        private DateTime appStatusDate;
        private int contactUid;
        private string srvcProviderMailingAddF;
        /// <summary>
        /// permitEffDt3 and permitExpDt3 are the last two values of the permit string, at indices
        /// 45 and 46. setObject reads them only when the decrypted array is long enough.
        /// </summary>
        private DateTime permitEffDt3;
        private DateTime permitExpDt3;


        #region Constructors
        /// <summary>
        /// Leaves every field at its initializer or type default. Ints are 0, dates are
        /// DateTime.MinValue, most strings are null, lessorName is "" and height is 11.
        /// </summary>
        public ODPermitDto()
        {

        }

        /// <summary>
        /// Copies field by field from another permit; the source must not be null. Length's
        /// companions in the route section and RegName are not copied. They keep their defaults.
        /// </summary>
        public ODPermitDto(ODPermitDto oDPermitDto)
        {
            // Assignments go through the public properties, so the copy passes through each
            // property setter rather than writing the fields directly.
            this.AccountNbr = oDPermitDto.AccountNbr;
            this.PermitCD = oDPermitDto.PermitCD;
            this.PermitCCYY = oDPermitDto.PermitCCYY;
            this.SeqNbr = oDPermitDto.SeqNbr;
            this.AccUID = oDPermitDto.AccUID;
            this.PermitNbr = oDPermitDto.PermitNbr;
            this.ApplicationNbr = oDPermitDto.ApplicationNbr;
            this.PermitIssueTS = oDPermitDto.PermitIssueTS;
            this.PermitEffDT = oDPermitDto.PermitEffDT;
            this.PermitExpDT = oDPermitDto.PermitExpDT;
            this.PermitStatus = oDPermitDto.PermitStatus;
            this.PermitStatusDT = oDPermitDto.PermitStatusDT;
            this.RequesterName = oDPermitDto.RequesterName;
            this.RequesterNbr = oDPermitDto.RequesterNbr;
            this.RequestDt = oDPermitDto.RequestDt;
            this.RequestType = oDPermitDto.RequestType;
            this.Length = oDPermitDto.Length;
            this.Width = oDPermitDto.Width;
            // Replaces the default height of 11 with the source's value, even when the source's
            // Height is 0.
            this.Height = oDPermitDto.Height;
            this.GrossWGT = oDPermitDto.GrossWGT;
            this.VehUnits = oDPermitDto.VehUnits;
            this.TotalAxles = oDPermitDto.TotalAxles;
            this.LdEntryPoint = oDPermitDto.LdEntryPoint;
            this.LdStartOrigin = oDPermitDto.LdStartOrigin;
            this.LdExitPoint = oDPermitDto.LdExitPoint;
            this.LdFinalDestination = oDPermitDto.LdFinalDestination;
            this.CreateTS = oDPermitDto.CreateTS;
            this.CreateUserId = oDPermitDto.CreateUserId;
            this.CombinedVehF = oDPermitDto.CombinedVehF;
            this.IssueTo = oDPermitDto.IssueTo;
            this.IssueToLimit = oDPermitDto.IssueToLimit;
            this.IntraTravelAuthNbr = oDPermitDto.IntraTravelAuthNbr;
            this.SSRSExemptAuthNbr = oDPermitDto.SSRSExemptAuthNbr;
            this.InterStateTravelF = oDPermitDto.InterStateTravelF;
            this.RoutingReqF = oDPermitDto.RoutingReqF;
            this.IsConsecutiveDays = oDPermitDto.IsConsecutiveDays;
            this.LastUpdTs = oDPermitDto.LastUpdTs;
            this.LastUpdUserId = oDPermitDto.LastUpdUserId;
            this.OfficeId = oDPermitDto.OfficeId;
            this.IdenticalPermits = oDPermitDto.IdenticalPermits;
            this.BilingualF = oDPermitDto.BilingualF;
            this.MailingAddrUid = oDPermitDto.MailingAddrUid;
            this.ExemptionCode = oDPermitDto.ExemptionCode;
            this.FarmPltVehF = oDPermitDto.FarmPltVehF;
            this.SrvcLocation = oDPermitDto.SrvcLocation;
            this.PermitAppStatus = oDPermitDto.PermitAppStatus;
            this.OriginalApplicationF = oDPermitDto.OriginalApplicationF;
            this.EvaluationOnlyF = oDPermitDto.EvaluationOnlyF;
            this.SuppNbr = oDPermitDto.SuppNbr;
            this.WeekendTravelF = oDPermitDto.WeekendTravelF;
            this.PermitEffDt2 = oDPermitDto.PermitEffDt2;
            this.PermitExpDt2 = oDPermitDto.PermitExpDt2;
            this.PermitMm = oDPermitDto.PermitMm;
            // WorkStationId is copied here even though neither text form carries it, so copying is
            // the only way shown in which it moves between instances.
            this.WorkStationId = oDPermitDto.WorkStationId;
            this.AppStatusDate = oDPermitDto.AppStatusDate;
            this.ContactUid = oDPermitDto.ContactUid;
            this.SrvcProviderMailingAddF = oDPermitDto.SrvcProviderMailingAddF;
            // The source's private fields can be read directly because C# private access is
            // granted per type, not per instance. The result is the same as going through the
            // PermitEffDt3 and PermitExpDt3 properties.
            this.permitEffDt3 = oDPermitDto.permitEffDt3;
            this.permitExpDt3 = oDPermitDto.permitExpDt3;
            this.EscortF = oDPermitDto.EscortF;
            // Copies the source's value as it is, so a source holding null replaces the "" that
            // the new instance started with.
            this.LessorName = oDPermitDto.LessorName;
            // SafetyUsdot is the only member declared in the later accessor region that is copied.
            // Every other member of that region keeps its default.
            this.SafetyUsdot = oDPermitDto.SafetyUsdot;
           
        }

        /// <summary>
        /// WorkStationId has only a property, with no get/set method pair.
        /// </summary>
        public string WorkStationId
        {
            get { return this.workStationId; }
            set { workStationId = value; }
        }

        public int AccountNbr
        {
            get {
                return accountNbr;
            }
            set {
                accountNbr = value;
            }
        }

        /// <summary>
        /// getAccountNbr and setAccountNbr reach the same field as the AccountNbr property.
        /// getString and equals read through the methods, but either spelling gives the same value.
        /// </summary>
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }


        public String PermitCD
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

        public String getPermitCD()
        {
            return this.permitCD;
        }
        public void setPermitCD(String value)
        {
            this.permitCD = value;
        }

        /// <summary>
        /// PermitCCYY is written at index 2 of the permit string and compared in equals.
        /// </summary>
        public short PermitCCYY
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

        public short getPermitCCYY()
        {
            return this.permitCCYY;
        }
        public void setPermitCCYY(short value)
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

        public int AccUID
        {
            get { return accUID; }
            set { this.accUID = value; }
        }
        public int getAccUID()
        {
            return this.accUID;
        }
        public void setAccUID(int value)
        {
            this.accUID = value;
        }

        /// <summary>
        /// PermitNbr appears in neither text form nor equals. Only the copy constructor carries it
        /// to another instance.
        /// </summary>
        public String PermitNbr
        {
            get
            {
                return this.permitNbr;
            }
            set
            {
                this.permitNbr = value;
            }
        }

        /// <summary>
        /// Like PermitNbr, ApplicationNbr moves only through the copy constructor. It has no method
        /// pair and is not compared.
        /// </summary>
        public int ApplicationNbr
        {
            get
            {
                return this.applicationNbr;
            }
            set
            {
                this.applicationNbr = value;
            }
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
        /// The effective date is the one permit date that getString formats without mapping
        /// DateTime.MinValue to an empty string. setObject parses index 6 without an empty check.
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

        public String PermitStatus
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


        public String getPermitStatus()
        {
            return this.permitStatus;
        }
        public void setPermitStatus(String value)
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

        public String RequesterName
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


        public String getRequesterName()
        {
            return this.requesterName;
        }
        public void setRequesterName(String value)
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

        /// <summary>
        /// Length has a property and a method pair, but no serialiser or comparison uses it.
        /// </summary>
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
            return height;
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

        /// <summary>
        /// VehUnits takes part in equals but is not written to either text form, so it does not
        /// survive a getString/setObject round trip.
        /// </summary>
        public short VehUnits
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

        public short getVehUnits()
        {
            return this.vehUnits;
        }
        public void setVehUnits(short value)
        {
            this.vehUnits = value;
        }

        public short TotalAxles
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

        public short getTotalAxles()
        {
            return this.totalAxles;
        }
        public void setTotalAxles(short value)
        {
            this.totalAxles = value;
        }

        /// <summary>
        /// The four Ld* strings are compared in equals but never serialised. After setObject they
        /// keep whatever the instance already held.
        /// </summary>
        public String LdEntryPoint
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

        public String getLdEntryPoint()
        {
            return this.ldEntryPoint;
        }
        public void setLdEntryPoint(String value)
        {
            this.ldEntryPoint = value;
        }

        public String LdStartOrigin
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

        public String getLdStartOrigin()
        {
            return this.ldStartOrigin;
        }

        public void setLdStartOrigin(String value)
        {
            this.ldStartOrigin = value;
        }

        public String LdExitPoint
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

        public String getLdExitPoint()
        {
            return this.ldExitPoint;
        }

        public void setLdExitPoint(String value)

        {
            this.ldExitPoint = value;
        }

        public String LdFinalDestination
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


        public String getLdFinalDestination()
        {
            return this.ldFinalDestination;
        }
        public void setLdFinalDestination(String value)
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

        public String CreateUserId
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

        public String getCreateUserId()
        {
            return this.createUserId;
        }
        public void setCreateUserId(String value)
        {
            this.createUserId = value;
        }

        public String CombinedVehF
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


        public String getCombinedVehF()
        {
            return this.combinedVehF;
        }
        public void setCombinedVehF(String value)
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

        /// <summary>
        /// The property is spelled SSRSExemptAuthNbr, but it backs the field SSRSexemptAuthNbr. It
        /// is compared in equals and not serialised.
        /// </summary>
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

        public String RoutingReqF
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

        public String getRoutingReqF()
        {
            return this.routingReqF;
        }
        public void setRoutingReqF(String value)
        {
            this.routingReqF = value;
        }

        /// <summary>
        /// IsConsecutiveDays is a string, not a bool. getString trims it at index 20 and setObject
        /// stores index 20 as it stands.
        /// </summary>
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

        public String LessorName
        {
            get
            {
                return lessorName;
            }
            set
            {
                this.lessorName = value;
            }
        }

        public String getLessorName()
        {
            return lessorName;
        }

        public void setLessorName(String lessorName)
        {
            this.lessorName = lessorName;
        }

        /// <summary>
        /// LastUpdTs is written by both text forms and read by both loaders. Calling setRouteObject
        /// after setObject therefore replaces the value that setObject loaded.
        /// </summary>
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

        public String LastUpdUserId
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

        public String getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }
        public void setLastUpdUserId(String value)
        {
            this.lastUpdUserId = value;
        }

        /**
         * @return the officeId
         */
        public string OfficeId
        {
            // OfficeId goes to stringEncryption at index 27 without a null-to-empty guard, so how
            // null is handled there depends on that method.
            get
            {
                return officeId;
            }
            set
            {
                this.officeId= value;
            }
        }

        /**
         * @return the identicalPermits
         */
        public int IdenticalPermits
        {
            // IdenticalPermits is read from index 28 with Convert.ToInt32, which raises
            // FormatException on an empty entry.
            get
            {
                return identicalPermits;
            }
            set
            {
                this.identicalPermits = value;
            }
        }

        /**
         * @return the bilingualF
         */
        public string BilingualF
        {
            get
            {
                return bilingualF;
            }
            set
            {
                this.bilingualF= value;
            }
        }

        /**
         * @return the mailingAddrUid
         */
        public int MailingAddrUid
        {
            get
            {
                return mailingAddrUid;
            }
            set
            {
                this.mailingAddrUid = value;
            }
        }

        /**
         * @return the exemptionCode
         */
        public string ExemptionCode
        {
            get
            {
                return exemptionCode;
            }
            set
            {
                this.exemptionCode = value;
            }
        }

        /**
         * @return the farmPltVehF
         */
        public string FarmPltVehF
        {
            get
            {
                return farmPltVehF;
            }
            set
            {
                this.farmPltVehF = value;
            }
        }

        /**
         * @return the srvcLocation
         */
        public string SrvcLocation
        {
            get
            {
                return srvcLocation;
            }
            set
            {
                this.srvcLocation = value;
            }
        }

        /**
         * @return the permitAppStatus
         */
        public string PermitAppStatus
        {
            get
            {
                return permitAppStatus;
            }
            set
            {
                this.permitAppStatus = value;
            }
        }

        /**
         * @return the originalApplicatinF
         */
        public string OriginalApplicationF
        {
            // The OriginalApplicationF property backs the field spelled originalApplicatinF. It is
            // written and read at index 35.
            get
            {
                return originalApplicatinF;
            }
            set
            {
                this.originalApplicatinF= value;
            }
        }

        /**
         * @return the evaluationOnlyF
         */
        public string EvaluationOnlyF
        {
            get
            {
                return evaluationOnlyF;
            }
            set
            {
                this.evaluationOnlyF = value;
            }
        }

        /// <summary>
        /// SuppNbr round-trips at index 37 as the short's decimal text.
        /// </summary>
        public short SuppNbr
        {
            get
            {
                return this.suppNbr;
            }
            set
            {
                suppNbr = value;
            }
        }

        public string WeekendTravelF
        {
            get
            {
                return weekendTravelF;
            }
            set
            {
                this.weekendTravelF = value;
            }
        }

        /// <summary>
        /// PermitEffDt2 and PermitExpDt2 are formatted even when they are DateTime.MinValue.
        /// setObject still checks indices 39 and 40 for an empty entry before parsing.
        /// </summary>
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

        public short PermitMm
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
                return appStatusDate;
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
                return contactUid;
            }
            set
            {
                this.contactUid = value;
            }
        }

        /// <summary>
        /// When the decrypted permit array has no entry at index 44, setObject sets this flag to
        /// Constants.NO rather than leaving it null.
        /// </summary>
        public string SrvcProviderMailingAddF
        {
            get
            {
                return srvcProviderMailingAddF;
            }
            set
            {
                this.srvcProviderMailingAddF= value;
            }
        }

        /// <summary>
        /// PermitEffDt3 and PermitExpDt3 are written at indices 45 and 46 and compared in equals.
        /// </summary>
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

        #endregion

        #region Methods

        /// <summary>
        /// Builds the permit string by encrypting each value on its own and appending "##" after
        /// each. The position of each value is the contract that setObject relies on, so inserting
        /// or reordering a line here requires the same change in setObject and in its dtosize.
        /// </summary>
        public String getString()
        {
            // Starts empty and is returned only if every step succeeds. On any exception the
            // method logs and rethrows instead of returning a partial string.
            String odPermitInfoString = "";
            // A new DtoEncryptDecrypt is created on every call and used for all 47 values.
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitDto.getString()");

            try
            {
                // Index 0. For example, an AccountNbr of 1234 contributes the encryption of "1234"
                // followed by "##".
                odPermitInfoString = encryptor.stringEncryption(this.getAccountNbr().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getPermitCD() == null ? "" : this.getPermitCD()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getPermitCCYY().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getSeqNbr().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getAccUID().ToString()) + "##";
                // A PermitIssueTS still at DateTime.MinValue is written as the encryption of an
                // empty string. setObject maps an empty index 5 back to MinValue.
                odPermitInfoString += encryptor.stringEncryption((this.getPermitIssueTS() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPermitIssueTS())) + "##";
                // No MinValue check is made here. The formatted effective date is trimmed before
                // encryption, unlike the other dates.
                odPermitInfoString += encryptor.stringEncryption(StringUtil.DateTimeToString(this.getPermitEffDT()).Trim()) + "##";
                odPermitInfoString += encryptor.stringEncryption((this.getPermitExpDT() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPermitExpDT())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getPermitStatus() == null ? "" : this.getPermitStatus()) + "##";
                odPermitInfoString += encryptor.stringEncryption((this.getPermitStatusDT() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getPermitStatusDT())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getRequesterName() == null ? "" : this.getRequesterName()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getRequesterNbr().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption((this.getRequestDt() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getRequestDt())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getRequestType() == null ? "" : this.getRequestType()) + "##";
                // Index 14 holds GrossWGT as formatted by Convert.ToString in the current culture.
                odPermitInfoString += encryptor.stringEncryption((Convert.ToString(this.getGrossWGT()))) + "##";
                odPermitInfoString += encryptor.stringEncryption(Convert.ToString(this.getTotalAxles())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getEscortF() == null ? "" : this.getEscortF().Trim()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getIssueTo() == null ? "" : this.getIssueTo().Trim()) + "##";
                // IssueToLimit is already a string, so ToString returns the same text. It is not
                // trimmed, unlike IssueTo on the previous line.
                odPermitInfoString += encryptor.stringEncryption(this.getIssueToLimit() == null ? "" : this.getIssueToLimit().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getRoutingReqF() == null ? "" : this.getRoutingReqF().Trim()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getIsConsecutiveDays() == null ? "" : this.getIsConsecutiveDays().Trim()) + "##";
                // SafetyUsdot sits at index 21, the only int that setObject reads with an
                // empty-to-zero guard.
                odPermitInfoString += encryptor.stringEncryption(this.getSafetyUsdot().ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getLessorName() == null ? "" : this.getLessorName().Trim()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getCreateTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getCreateTS())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getCreateUserId() == null ? "" : this.getCreateUserId().Trim()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";
                // From here through index 38, several string properties go to stringEncryption
                // without a null guard. The only guarded one is EvaluationOnlyF at index 36.
                odPermitInfoString += encryptor.stringEncryption(this.OfficeId) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.IdenticalPermits.ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.BilingualF) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.MailingAddrUid.ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.ExemptionCode) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.FarmPltVehF) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.SrvcLocation) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.PermitAppStatus) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.OriginalApplicationF) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.EvaluationOnlyF == null ? "" : this.EvaluationOnlyF) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.SuppNbr.ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.WeekendTravelF) + "##";
                // Index 39 and the later date indices 40, 45 and 46 are formatted without mapping
                // MinValue to an empty string.
                odPermitInfoString += encryptor.stringEncryption(StringUtil.DateTimeToString(this.PermitEffDt2)) + "##";
                odPermitInfoString += encryptor.stringEncryption(StringUtil.DateTimeToString(this.PermitExpDt2)) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.PermitMm.ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption((this.AppStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.AppStatusDate))) + "##";
                odPermitInfoString += encryptor.stringEncryption(this.ContactUid.ToString()) + "##";
                // SrvcProviderMailingAddF goes in at index 44, one of the three trailing values
                // that setObject treats as optional.
                odPermitInfoString += encryptor.stringEncryption(this.SrvcProviderMailingAddF == null ? "" : this.SrvcProviderMailingAddF.ToString()) + "##";
                odPermitInfoString += encryptor.stringEncryption(StringUtil.DateTimeToString(this.PermitEffDt3)) + "##";
                // Index 46 is the last of 47 values, so the finished string always ends with "##".
                odPermitInfoString += encryptor.stringEncryption(StringUtil.DateTimeToString(this.PermitExpDt3)) + "##";
            }
            catch (Exception e)
            {
                // The exception message and object go to the fatal log before being rethrown to
                // the caller.
                logger.fatal("Exception - ODPermitDto.getString() : " + e.Message, e);
                throw e;
            }

            logger.debug("end - ODPermitDto.getString()");
            return odPermitInfoString;
        }

        /// <summary>
        /// Decrypts a string in getString's layout and assigns each entry to its field by index.
        /// Permit fields that getString does not write, such as Length, Width, VehUnits and the Ld*
        /// points, are left untouched.
        /// </summary>
        public void setObject(String addString)
        {
            // 47 matches the number of values getString writes, indices 0 to 46.
            int dtosize = 47;
            // This array is replaced on the first line of the try block, so its initial contents
            // are never read.
            String[] data = new String[dtosize];
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            logger.debug("start - ODPermitDto.setObject()");

            try
            {
                // The expected count is passed along with the string. Every later line reads the
                // returned array by fixed position.
                data = encryptor.stringDecryption(addString, dtosize);

                // Integer entries are parsed with Convert.ToInt32. An entry such as "1234" gives
                // 1234, while an empty entry raises FormatException, which aborts the load.
                this.setAccountNbr(Convert.ToInt32(data[0]));
                this.setPermitCD(data[1]);
                // PermitCCYY comes from index 2 through Convert.ToInt16, so "2024" gives 2024 and
                // anything beyond the short range raises OverflowException.
                this.setPermitCCYY(Convert.ToInt16(data[2]));
                this.setSeqNbr(Convert.ToInt32(data[3]));
                this.setAccUID(Convert.ToInt32(data[4]));
                this.setPermitIssueTS(data[5] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[5]));
                // Index 6 is parsed without an empty check, matching getString, which always
                // formats the effective date.
                this.setPermitEffDT(StringUtil.ConvertToDateTime(data[6]));
                this.setPermitExpDT(data[7] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[7]));
                this.setPermitStatus(data[8]);
                this.setPermitStatusDT(data[9] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[9]));
                this.setRequesterName(data[10]);
                this.setRequesterNbr(Convert.ToInt32(data[11]));
                this.setRequestDt(data[12] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[12]));
                this.setRequestType(data[13]);
                this.setGrossWGT(Convert.ToDouble(data[14]));
                this.setTotalAxles(Convert.ToInt16(data[15]));
                this.setEscortF(data[16]);
                this.setIssueTo(data[17]);
                this.setIssueToLimit(data[18]);
                this.setRoutingReqF(data[19]);
                this.setIsConsecutiveDays(data[20]);
                // An empty index 21 becomes 0 instead of raising FormatException.
                this.setSafetyUsdot(data[21] == "" ? 0 : Convert.ToInt32(data[21]));
                this.setLessorName(data[22]);
                this.setCreateTS(data[23] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[23]));
                this.setCreateUserId(data[24]);
                this.setLastUpdTs(data[25] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[25]));
                this.setLastUpdUserId(data[26]);
                // From index 27 on, values are assigned through properties instead of set methods,
                // which reach the same fields.
                this.OfficeId= data[27];
                this.IdenticalPermits= Convert.ToInt32(data[28]); 
                this.BilingualF= data[29] ;
                this.MailingAddrUid = Convert.ToInt32(data[30]);
                this.ExemptionCode= data[31];
                this.FarmPltVehF= data[32];
                this.SrvcLocation= data[33] ;
                this.PermitAppStatus= data[34] ;
                this.OriginalApplicationF= data[35] ;
                this.EvaluationOnlyF = data[36] ;
                this.SuppNbr = Convert.ToInt16( data[37] );
                this.WeekendTravelF = data[38];
                this.PermitEffDt2 = data[39] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[39]);
                this.PermitExpDt2 = data[40] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[40]);
                this.PermitMm = Convert.ToInt16( data[41]);
                // Equals("") behaves like the == "" comparisons above for a non-null entry.
                this.AppStatusDate = data[42].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[42]);
                this.ContactUid = Convert.ToInt32( data[43]);
                // The last three values are optional. For a decrypted array of 44 entries (indices
                // 0 to 43), the flag becomes Constants.NO and both third-period dates become
                // DateTime.MinValue.
                if (data.Length > 44)
                    this.SrvcProviderMailingAddF = data[44];
                else
                    this.SrvcProviderMailingAddF = Constants.NO;
                if (data.Length > 45)
                    this.PermitEffDt3 = data[45] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[45]);
                else
                    this.PermitEffDt3 = DateTime.MinValue;
                if (data.Length > 46)
                    this.PermitExpDt3 = data[46] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(data[46]);
                else
                    this.PermitExpDt3 = DateTime.MinValue;
            }
            catch (Exception e)
            {
                // Fields are assigned in index order. A failure at index 15, for example, leaves
                // indices 0 to 14 already applied to this instance when the exception is rethrown.
                logger.fatal("Exception - ODPermitDto.setObject() : " + e.Message, e);
                throw e;
            }

            logger.debug("End - ODPermitDto.setObject()");
        }

        /// <summary>
        /// Compares this permit with another by a chosen set of fields and returns false for null
        /// or any other runtime type. It is a separate method named equals, not an override of
        /// Equals, so collections, Object.Equals and == do not use it.
        /// </summary>
        public Boolean equals(object o)
        {
            Boolean retValue = false;

            // GetType() must be exactly ODPermitDto, so an instance of a derived type never
            // matches, even with identical fields.
            if (o != null && o.GetType() == typeof(ODPermitDto))
            {
                ODPermitDto that = (ODPermitDto)o;

                // Every compared field must match. Value types are boxed and compared with
                // Object.Equals, so Width is an exact double comparison and dates must match to
                // the tick. String.Equals is ordinal and case-sensitive, and two nulls are equal.
                // PermitStatus alone is trimmed on both sides first, so "A " equals "A".
                // PermitNbr, ApplicationNbr, Length, Height, GrossWGT, EscortF, the audit fields
                // and all route members are ignored.
                if (Object.Equals(this.getAccountNbr(), that.getAccountNbr())
                     && Object.Equals(this.getAccUID(), that.getAccUID())
                     && String.Equals(this.getInterStateTravelF(), that.getInterStateTravelF())
                     && String.Equals(this.getIntraTravelAuthNbr(), that.getIntraTravelAuthNbr())
                     && String.Equals(this.getIssueTo(), that.getIssueTo())
                     && String.Equals(this.getIssueToLimit(), that.getIssueToLimit())
                     && String.Equals(this.getLdEntryPoint(), that.getLdEntryPoint())
                     && String.Equals(this.getLdExitPoint(), that.getLdExitPoint())
                     && String.Equals(this.getLdFinalDestination(), that.getLdFinalDestination())
                     && String.Equals(this.getLdStartOrigin(), that.getLdStartOrigin())
                     && Object.Equals(this.getPermitCCYY(), that.getPermitCCYY())
                     && String.Equals(this.getPermitCD(), that.getPermitCD())
                     && Object.Equals(this.getPermitEffDT(), that.getPermitEffDT())
                     && Object.Equals(this.getPermitExpDT(), that.getPermitExpDT())
                     && Object.Equals(this.getPermitIssueTS(), that.getPermitIssueTS())
                     && String.Equals(this.getPermitStatus()?.Trim(), that.getPermitStatus()?.Trim())
                     && Object.Equals(this.getPermitStatusDT(), that.getPermitStatusDT())
                     && Object.Equals(this.getRequestDt(), that.getRequestDt())
                     && String.Equals(this.getRequesterName(), that.getRequesterName())
                     && Object.Equals(this.getRequesterNbr(), that.getRequesterNbr())
                     && String.Equals(this.getRequestType(), that.getRequestType())
                     && String.Equals(this.getRoutingReqF(), that.getRoutingReqF())
                     && Object.Equals(this.getSeqNbr(), that.getSeqNbr())
                     && String.Equals(this.getSSRSExemptAuthNbr(), that.getSSRSExemptAuthNbr())
                     && Object.Equals(this.getTotalAxles(), that.getTotalAxles())
                     && Object.Equals(this.getVehUnits(), that.getVehUnits())
                     && Object.Equals(this.getWidth(), that.getWidth())
                     && String.Equals(this.WeekendTravelF, that.WeekendTravelF)
                     && Object.Equals(this.PermitEffDt2, that.PermitEffDt2)
                     && Object.Equals(this.PermitExpDt2, that.PermitExpDt2)
                     && Object.Equals(this.PermitMm, that.PermitMm)
                     && Object.Equals(this.ContactUid, that.ContactUid)
                     && String.Equals(this.SrvcProviderMailingAddF, that.SrvcProviderMailingAddF)
                     && Object.Equals(this.PermitEffDt3, that.PermitEffDt3)
                     && Object.Equals(this.PermitExpDt3, that.PermitExpDt3)
                     )
                {

                    // Reached only when every condition in the chain holds; any mismatch
                    // short-circuits and leaves the result false.
                    retValue = true;
                }

            }
            return retValue;
        }
        #endregion

        #region Getters and Setters

        /// <summary>
        /// Backing field for R_UId, written at index 0 of the route string.
        /// </summary>
        private int r_UID;

        public int R_UId
        {
            get
            {
                return r_UID;
            }
            set
            {
                this.r_UID = value;
            }
        }

        public int getR_UId()
        {
            return r_UID;
        }
        public void setR_UId(int value)
        {
            this.r_UID = value;
        }

        /// <summary>
        /// Trimmed on write by getRouteString and compared ordinally in Routeequals. The same holds
        /// for R_Seq, R_Dist_Seq, R_IdNbr_Seq and R_Dir_Seq below.
        /// </summary>
        private String r_Nbr;

        public String R_Nbr
        {
            get
            {
                return r_Nbr;
            }
            set
            {
                this.r_Nbr = value;
            }
        }
        public String getR_Nbr()
        {
            return r_Nbr;
        }
        public void setR_Nbr(String value)
        {
            this.r_Nbr = value;
        }

        private String r_Seq;

        public string R_Seq
        {
            get
            {
                return r_Seq;
            }
            set
            {
                this.r_Seq = value;
            }
        }
        public String getR_Seq()
        {
            return r_Seq;
        }
        public void setR_Seq(String value)
        {
            this.r_Seq = value;
        }

        private string r_Dist_Seq;

        public string R_Dist_Seq
        {
            get
            {
                return r_Dist_Seq;
            }
            set
            {
                this.r_Dist_Seq = value;
            }
        }
        public String getR_Dist_Seq()
        {
            return r_Dist_Seq;
        }
        public void setR_Dist_Seq(String value)
        {
            this.r_Dist_Seq = value;
        }

        private String r_IdNbr_Seq;

        public String R_IdNbr_Seq
        {
            get
            {
                return r_IdNbr_Seq;
            }
            set
            {
                this.r_IdNbr_Seq = value;
            }
        }
        public String getR_IdNbr_Seq()
        {
            return r_IdNbr_Seq;
        }
        public void setR_IdNbr_Seq(String value)
        {
            this.r_IdNbr_Seq = value;
        }

        private String r_Dir_Seq;

        public String R_Dir_Seq
        {
            get
            {
                return r_Dir_Seq;
            }
            set
            {
                this.r_Dir_Seq = value;
            }
        }
        public String getR_Dir_Seq()
        {
            return r_Dir_Seq;
        }
        public void setR_Dir_Seq(String value)
        {
            this.r_Dir_Seq = value;
        }

        /// <summary>
        /// TotalDistance is held as text, not a number. It is trimmed and written at index 7 of the
        /// route string and compared in Routeequals.
        /// </summary>
        private String totalDistance;

        public String TotalDistance
        {
            get
            {
                return totalDistance;
            }
            set
            {
                this.totalDistance = value;
            }
        }
        public String getTotalDistance()
        {
            return totalDistance;
        }
        public void setTotalDistance(String value)
        {
            this.totalDistance = value;
        }

        /// <summary>
        /// AutomatedRoutingFlag is neither serialised, compared nor copied; only its own accessors
        /// touch it.
        /// </summary>
        private String automatedRoutingFlag;

        public String AutomatedRoutingFlag
        {
            get
            {
                return automatedRoutingFlag;
            }
            set
            {
                this.automatedRoutingFlag = value;
            }
        }
        public String getAutomatedRoutingFlag()
        {
            return automatedRoutingFlag;
        }
        public void setAutomatedRoutingFlag(String value)
        {
            this.automatedRoutingFlag = value;
        }

        /// <summary>
        /// No is a plain int store with a property and a method pair. It is separate from
        /// Constants.NO, which setObject assigns to a string property.
        /// </summary>
        private int no;

        public int No
        {
            get
            {
                return no;
            }
            set
            {
                this.no = value;
            }
        }
        public int getNo()
        {
            return no;
        }
        public void setNo(int value)
        {
            this.no = value;
        }

        private int yes;

        public int Yes
        {
            get
            {
                return yes;
            }
            set
            {
                this.yes = value;
            }
        }
        public int getYes()
        {
            return yes;
        }
        public void setYes(int value)
        {
            this.yes = value;
        }

        /// <summary>
        /// ViaLocation and the County, ZipCode, LocationType, City, Bridges and Warnings fields
        /// that follow are reached only through their own accessors. No conversion, comparison or
        /// copy in this class reads them.
        /// </summary>
        private string viaLocation;

        public string ViaLocation
        {
            get
            {
                return viaLocation;
            }
            set
            {
                this.viaLocation = value;
            }
        }
        public String getViaLocation()
        {
            return viaLocation;
        }
        public void setViaLocation(String value)
        {
            this.viaLocation = value;
        }

        private string county;

        public string County
        {
            get
            {
                return county;
            }
            set
            {
                this.county = value;
            }
        }
        public String getCounty()
        {
            return county;
        }
        public void setCounty(String value)
        {
            this.county = value;
        }

        private string zipCode;

        public string ZipCode
        {
            get
            {
                return zipCode;
            }
            set
            {
                this.zipCode = value;
            }
        }
        public String getZipCode()
        {
            return zipCode;
        }
        public void setZipCode(String value)
        {
            this.zipCode = value;
        }

        private string locationType;

        public string LocationType
        {
            get
            {
                return locationType;
            }
            set
            {
                this.locationType = value;
            }
        }
        public String getLocationType()
        {
            return locationType;
        }
        public void setLocationType(String value)
        {
            this.locationType = value;
        }

        /// <summary>
        /// X and Y are plain doubles. No other member of the class reads them.
        /// </summary>
        private double x;

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                this.x = value;
            }
        }
        public  double getX()
        {
            return x;
        }
        public  void setX(double value)
        {
            this.x = value;
        }

        private double y;

        public  double Y
        {
            get
            {
                return y;
            }
            set
            {
                this.y = value;
            }
        }
        public  double getY()
        {
            return y;
        }
        public  void setY(double value)
        {
            this.y = value;
        }

        private string city;

        public  string City
        {
            get
            {
                return city;
            }
            set
            {
                this.city = value;
            }
        }
        public String getCity()
        {
            return city;
        }
        public void setCity(String value)
        {
            this.city = value;
        }

        private string bridges;

        public string Bridges
        {
            get
            {
                return bridges;
            }
            set
            {
                this.bridges = value;
            }
        }
        public String getBridges()
        {
            return bridges;
        }
        public void setBridges(String value)
        {
            this.bridges = value;
        }

        private string warnings;

        public string Warnings
        {
            get
            {
                return warnings;
            }
            set
            {
                this.warnings = value;
            }
        }
        public String getWarnings()
        {
            return warnings;
        }
        public void setWarnings(String value)
        {
            this.warnings = value;
        }

        /// <summary>
        /// safetyUsdot is declared in this region but belongs to the permit form. It is written at
        /// index 21 of getString and is the one member here that the copy constructor copies.
        /// </summary>
        private int safetyUsdot;

        public int SafetyUsdot
        {
            get
            {
                return safetyUsdot;
            }
            set
            {
                this.safetyUsdot = value;
            }
        }

        
        public int getSafetyUsdot()
        {
            return safetyUsdot;
        }

        
        /// <summary>
        /// The parameter has the same name as the field, so the this qualifier is what makes the
        /// assignment reach the field.
        /// </summary>
        public void setSafetyUsdot(int safetyUsdot)
        {
            this.safetyUsdot = safetyUsdot;
        }

        /// <summary>
        /// Serialises only the route segment fields, plus the shared SeqNbr, CreateTS, CreateUserId,
        /// LastUpdTs and LastUpdUserId, as 12 "##"-terminated encrypted fields. The permit fields from getString
        /// are not included.
        /// </summary>
        public  String getRouteString()
        {
            // On any exception this is discarded, and the method rethrows rather than returning
            // partial text.
            String odPermitRoutingDtoString = "";
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            // The debug and fatal texts in the two route methods name ODRoutingDto or OdRoutingDto
            // rather than ODPermitDto, so their log entries carry those names.
            logger.debug("start - ODRoutingDto.getRouteString()");
            try

            {
                // Index 0 is R_UId and index 1 is SeqNbr. The same SeqNbr is also index 3 of the
                // permit string.
                odPermitRoutingDtoString = odPermitRoutingDtoString + encryptor.stringEncryption(Convert.ToString(this.getR_UId())) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(Convert.ToString(this.getSeqNbr())) + "##";
                // Null route strings become empty and the rest are trimmed, so a stored value of "
                // 12 " round-trips as "12".
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getR_Nbr() == null ? "" : this.getR_Nbr().Trim()) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getR_Seq() == null ? "" : this.getR_Seq().Trim()) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getR_Dist_Seq() == null ? "" : this.getR_Dist_Seq().Trim()) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getR_IdNbr_Seq() == null ? "" : this.getR_IdNbr_Seq().Trim()) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getR_Dir_Seq() == null ? "" : this.getR_Dir_Seq().Trim()) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getTotalDistance() == null ? "" : this.getTotalDistance().Trim()) + "##";
                // A CreateTS still at DateTime.MinValue is written as empty text, which
                // setRouteObject maps back to MinValue.
                odPermitRoutingDtoString += encryptor.stringEncryption(this.CreateTS == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTS)) + "##";
                // The user ids are passed through Convert.ToString without trimming, unlike the
                // route strings above.
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getCreateUserId() == null ? "" : Convert.ToString(this.getCreateUserId())) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                odPermitRoutingDtoString += encryptor.stringEncryption(this.getLastUpdUserId() == null ? "" : Convert.ToString(this.getLastUpdUserId())) + "##";

            }
            catch (Exception e)
            {
                // The message holds the base exception's text form, and the exception itself is
                // passed separately before being rethrown.
                logger.fatal("Exception - OdRoutingDto.getRouteString() : " + e.GetBaseException() + "", e);
                throw e;
            }
            logger.debug("end - OdRoutingDto.getRouteString()");
            return odPermitRoutingDtoString;
        }

        /// <summary>
        /// regName is not written to either text form, not compared and not copied by the copy
        /// constructor.
        /// </summary>
        private string regName;

        public string RegName
        {
            get
            {
                return regName;
            }
            set
            {
                this.regName = value;
            }
        }
        public string getRegName()
        {
            return regName;
        }
        public void setRegName(string value)
        {
            this.regName = value;
        }

        /// <summary>
        /// Decrypts a string in getRouteString's layout and assigns its 12 entries in order.
        /// Besides the route fields, it overwrites SeqNbr, CreateTS, CreateUserId, LastUpdTs and
        /// LastUpdUserId, which the permit form also carries.
        /// </summary>
        public void setRouteObject(String routeString)
        {
            // 12 matches the number of values getRouteString writes.
            int dtosize = 12;
            String[] data = new String[dtosize];
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            logger.debug("start - ODRoutingDto.setRouteObject()");
            // cnt walks the array from 0 to 11, so the assignments below must stay in the same
            // order as the writes in getRouteString.
            int cnt = 0;
            try
            {
                data = encryptor.stringDecryption(routeString, dtosize);

                // R_UId and SeqNbr are parsed with Convert.ToInt32, so an empty entry at index 0
                // or 1 raises FormatException.
                this.setR_UId(Convert.ToInt32(data[cnt++]));
                this.setSeqNbr(Convert.ToInt32(data[cnt++]));
                this.setR_Nbr(data[cnt++]);
                this.setR_Seq(data[cnt++]);
                this.setR_Dist_Seq(data[cnt++]);
                this.setR_IdNbr_Seq(data[cnt++]);
                this.setR_Dir_Seq(data[cnt++]);
                this.setTotalDistance(data[cnt++]);
                // data[cnt] is read twice in this expression, so the increment has to come
                // afterwards on its own line. An inline cnt++ would make the second read take
                // index 9. Dates here are parsed with Convert.ToDateTime, which follows the
                // current culture, rather than the StringUtil.ConvertToDateTime that setObject
                // uses.
                this.CreateTS = data[cnt].Equals("") ? DateTime.MinValue : Convert.ToDateTime(data[cnt]);
                cnt++;
                this.setCreateUserId(data[cnt++]);
                // Same pattern for index 10: test and parse the same entry, then advance to index
                // 11.
                this.setLastUpdTs(data[cnt].Equals("") ? DateTime.MinValue : Convert.ToDateTime(data[cnt]));
                cnt++;
                this.setLastUpdUserId(data[cnt++]);
            }
            catch (Exception e)
            {
                // Entries are applied in order, so values assigned before the failing index remain
                // on the instance when the exception propagates.
                logger.fatal("Exception - ODRoutingDto.setRouteObject() : " + e.GetBaseException() + "", e);
                throw e;
            }

            logger.debug("end - ODRoutingDto.setRouteObject()");
        }

        /// <summary>
        /// Compares this object's six route strings with those of another route object. R_UId,
        /// SeqNbr and the audit values are not part of the comparison.
        /// </summary>
        public Boolean Routeequals(object o)
        {
            Boolean retValue = false;

            // The runtime type must be exactly ODRoutingDto, so passing another ODPermitDto, even
            // one with the same route values, always yields false.
            if (o != null && o.GetType() == typeof(ODRoutingDto))
            {
                ODRoutingDto that = (ODRoutingDto)o;

                // Ordinal, case-sensitive string comparisons in which two nulls are equal. Route
                // strings are not trimmed here, so "12" and " 12 " differ.
                if (
                     String.Equals(this.R_Nbr, that.R_Nbr)
                     && String.Equals(this.R_Seq, that.R_Seq)
                     && String.Equals(this.R_Dist_Seq, that.R_Dist_Seq)
                     && String.Equals(this.R_IdNbr_Seq, that.R_IdNbr_Seq)
                     && String.Equals(this.R_Dir_Seq, that.R_Dir_Seq)
                     && String.Equals(this.TotalDistance, that.TotalDistance)
                )
                {

                    retValue = true;
                }

            }
            // False for null, for any type other than ODRoutingDto, or for the first route string
            // that differs.
            return retValue;
        }
        #endregion
    }
}
