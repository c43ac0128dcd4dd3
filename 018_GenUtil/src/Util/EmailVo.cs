/*
 * Holds a flat set of values (account, application and user data, permit, route, dimension and
 * axle details, payment and cash-drawer fields, page comments, contact numbers and links) and does
 * nothing beyond storing and returning them. Most values sit in a private field reached by both a
 * C# property and a get/set method pair, so a write through either path is read back through the
 * other. A caller fills an instance in any order and hands it on; no member checks, converts or
 * cross-validates a value. Unassigned strings are null unless their field is initialised to
 * string.Empty or "N", numbers start at zero, and only RestrictionLocations and PermitDetailsList
 * start as empty lists.
 */
using System;
using System.Collections.Generic;


using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.OO.Vo;

namespace GenUtil.Util;


/// <summary>
/// Runtime serialization copies every instance field, whether public, private or the hidden storage
/// of an auto-property, so all values here, including Password and the lists, travel with a
/// serialized instance; each list's element type must itself be serializable or serialization
/// throws.
/// </summary>
[Serializable]
public class EmailVo : IEmailVo
{
    private string subject;
    /// <summary>
    /// Only this property writes subject; getSubject reads the same field, so both return null
    /// until Subject is assigned.
    /// </summary>
    public string Subject
    {
        get { return subject; }
        set { subject = value; }
    }


    public string getSubject()
    {
        return this.subject;
    }

    /// <summary>
    /// An int starts at 0, so an account number that was never set reads the same as an explicit 0.
    /// </summary>
    private int accountNbr;

    public int AccountNbr
    {
        get { return accountNbr; }
        set { accountNbr = value; }
    }
    /// <summary>
    /// This property wraps the public field rundate declared further down, so runDate, rundate,
    /// getrundate and setrundate all read or write one value; C# allows the field to be declared
    /// after the members that use it.
    /// </summary>
    public string runDate
    {
        get { return rundate; }
        set { rundate = value; }
    }
    public string getrundate()
    {
        return this.rundate;
    }

    public void setrundate(string value)
    {
        this.rundate = value;
    }
    public int getAccountNbr()
    {
        return this.accountNbr;
    }

    public void setAccountNbr(int value)
    {
        this.accountNbr = value;
    }

    /// <summary>
    /// Being a public field, rundate can be written directly and is included in serialization the
    /// same way as the private fields.
    /// </summary>
    public string rundate;

    /// <summary>
    /// Kept apart from accountNbr: writing one never changes the other, so a caller that needs both
    /// must set both.
    /// </summary>
    private int oldAccountNbr;

    public int OldAccountNbr
    {
        get { return oldAccountNbr; }
        set { oldAccountNbr = value; }
    }

    public int getOldAccountNbr()
    {
        return this.oldAccountNbr;
    }

    public void setOldAccountNbr(int value)
    {
        this.oldAccountNbr = value;
    }

    /// <summary>
    /// The storage name differs from its property, but ApplicationNbr, getApplicationNbr and
    /// setApplicationNbr all reach this one field.
    /// </summary>
    private int applNbr;

    public int ApplicationNbr
    {
        get { return applNbr; }
        set { applNbr = value; }
    }

    public int getApplicationNbr()
    {
        return this.applNbr;
    }

    public void setApplicationNbr(int value)
    {
        this.applNbr = value;
    }

    private string legalName;

    public string LegalName
    {
        get { return legalName; }
        set { legalName = value; }
    }

    public string getLegalName()
    {
        return this.legalName;
    }

    public void setLegalName(string value)
    {
        this.legalName = value;
    }

    private string permitType;

    public string PermitType
    {
        get { return permitType; }
        set { permitType = value; }
    }

    public string getPermitType()
    {
        return this.permitType;
    }

    public void setPermitType(string value)
    {
        this.permitType = value;
    }

    private string status;

    public string Status
    {
        get { return status; }
        set { status = value; }
    }

    public string getStatus()
    {
        return this.status;
    }

    public void setStatus(string value)
    {
        this.status = value;
    }

    private string user;

    public string User
    {
        get { return user; }
        set { user = value; }
    }

    public string getUser()
    {
        return this.user;
    }
    public void setUser(string value)
    {
        this.user = value;
    }

    private string workgroup;

    public string WorkGroup
    {
        get { return workgroup; }
        set { workgroup = value; }
    }

    public string getWorkGroup()
    {
        return this.workgroup;
    }

    public void setWorkGroup(string value)
    {
        this.workgroup = value;
    }

    /// <summary>
    /// The assigned user and assigned work group are separate from User and WorkGroup above;
    /// setting one pair leaves the other unchanged.
    /// </summary>
    private string assigneduser;

    public string AssignedUser
    {
        get { return assigneduser; }
        set { assigneduser = value; }
    }

    public string getAssignedUser()
    {
        return this.assigneduser;
    }

    public void setAssignedUser(string value)
    {
        this.assigneduser = value;
    }

    private string assignedworkgroup;

    public string AssignedWorkGroup
    {
        get { return assignedworkgroup; }
        set { assignedworkgroup = value; }
    }

    public string getAssignedWorkGroup()
    {
        return this.assignedworkgroup;
    }

    public void setAssignedWorkGroup(string value)
    {
        this.assignedworkgroup = value;
    }


    private string extIntUserName;

    public string ExtIntUserName
    {
        get { return extIntUserName; }
        set { extIntUserName = value; }
    }

    public string getExtIntUserName()
    {
        return this.extIntUserName;
    }

    public void setExtIntUserName(string value)
    {
        this.extIntUserName = value;
    }

    private string applUrl;

    public string ApplUrl
    {
        get { return applUrl; }
        set { applUrl = value; }
    }

    public string getApplUrl()
    {
        return this.applUrl;
    }

    public void setApplUrl(string value)
    {
        this.applUrl = value;
    }

    /// <summary>
    /// This field backs FeedbackComment only; the similarly named Comments property further down
    /// has its own field, comments, so a value written to one is not seen through the other.
    /// </summary>
    private string comment;
    public string FeedbackComment
    {
        get { return comment; }
        set { comment = value; }

    }

    public string getFeedbackComment()
    {
        return this.comment;
    }

    public void setFeedbackComment(string value)
    {
        this.comment = value;
    }

    /// <summary>
    /// Stored as an int rather than a string, so its default is 0, not null.
    /// </summary>
    private int instructions;

    public int Instructions
    {
        get { return instructions; }
        set { instructions = value; }
    }

    public int getInstructions()
    {
        return this.instructions;
    }

    public void setInstructions(int value)
    {
        this.instructions = value;
    }

    private string changedStatus;

    public string ChangedStatus
    {
        get { return changedStatus; }
        set { changedStatus = value; }
    }

    public string getChangedStatus()
    {
        return this.changedStatus;
    }

    public void setChangedStatus(string value)
    {
        this.changedStatus = value;
    }

    /// <summary>
    /// UserId is held apart from User: setUserId and UserId change usrid only, and setUser and User
    /// change user only.
    /// </summary>
    private string usrid;
    public string UserId
    {
        get { return usrid; }
        set { usrid = value; }
    }

    public string getUserId()
    {
        return this.usrid;
    }

    public void setUserId(string value)
    {
        this.usrid = value;
    }


    /// <summary>
    /// Password and setPassword write this field and getPassword reads it back exactly as stored;
    /// nothing here transforms the value.
    /// </summary>
    private string password;
    public string Password
    {
        get { return password; }
        set { password = value; }
    }

    public string getPassword()
    {
        return this.password;
    }

    /// <summary>
    /// TIN is written through the property only; getTin returns the same field.
    /// </summary>
    private string tin;
    public string TIN
    {
        get { return tin; }
        set { tin = value; }
    }

    public string getTin()
    {
        return this.tin;
    }

    public void setPassword(string value)
    {
        this.password = value;
    }

    private string mtUrl;
    public string MtUrl
    {
        get { return mtUrl; }
        set { mtUrl = value; }
    }

    public string getMtUrl()
    {
        return this.mtUrl;
    }

    public void setMtUrl(string value)
    {
        this.mtUrl = value;
    }

    private string assignment;
    public string Assignment
    {
        get { return assignment; }
        set { assignment = value; }

    }

    public string getAssignment()
    {
        return this.assignment;
    }

    public void setAssignment(string value)
    {
        this.assignment = value;
    }

    /// <summary>
    /// A decimal keeps exact base-10 amounts, so 0.10m plus 0.20m equals 0.30m exactly; it starts
    /// at 0m and is reached only through PrepaidThreshold.
    /// </summary>
    private decimal prepaidThreshold;

    public decimal PrepaidThreshold
    {
        get { return prepaidThreshold; }
        set { prepaidThreshold = value; }
    }

    /// <summary>
    /// FleetNoStr and FleetNo below have separate fields; a write to one does not update the other.
    /// </summary>
    private string fleetNoStr;
    public string FleetNoStr
    {
        get { return fleetNoStr; }
        set { fleetNoStr = value; }
    }
    
    private string fleetNo;

    public string FleetNo
    {
        get { return fleetNo; }
        set { fleetNo = value; }
    }

    public string getFleetNo()
    {
        return this.fleetNo;
    }

    public void setFleetNo(string value)
    {
        this.fleetNo = value;
    }
    /// <summary>
    /// imagePath is public and also wrapped by ImagePath, so a direct write and a property write
    /// are the same; encodedvalues is a public field with no wrapper and is read and written
    /// directly.
    /// </summary>
    public string imagePath;

    public string encodedvalues;

    public string ImagePath
    {
        get { return imagePath; }
        set { imagePath = value; }
    }

    public string getImagePath()
    {
        return this.imagePath;
    }

    /// <summary>
    /// A short holds values up to 32767, so a four-digit value such as 2025 fits; an int assigned
    /// here needs an explicit cast, and in an unchecked context 40000 would wrap to -25536.
    /// </summary>
    private short fleetExpyr;

    public short FleetExpyr
    {
        get { return fleetExpyr; }
        set { fleetExpyr = value; }
    }

    public short getFleetExpyr()
    {
        return this.fleetExpyr;
    }

    public void setFleetExpyr(short value)
    {
        this.fleetExpyr = value;
    }

    /// <summary>
    /// Held as a string while FleetExpyr is a short, so any parsing or formatting of the pair is
    /// left to the caller.
    /// </summary>
    private string fleetExpMonth;

    public string FleetExpMonth
    {
        get { return fleetExpMonth; }
        set { fleetExpMonth = value; }
    }

    public string getFleetExpMonth()
    {
        return this.fleetExpMonth;
    }

    public void setFleetExpMonth(string value)
    {
        this.fleetExpMonth = value;
    }

    private string suppNo;
    public string SuppNo
    {
        get { return suppNo; }
        set { suppNo = value; }
    }
    public string getSuppNo()
    {
        return this.suppNo;
    }

    public void setSuppNo(string value)
    {
        this.suppNo = value;
    }

    private string zipCode;
    public string ZipCode
    {
        get { return zipCode; }
        set { zipCode = value; }
    }

    public string getZipCode()
    {
        return this.zipCode;
    }

    public void setZipCode(string value)
    {
        this.zipCode = value;
    }

    private string addressLine;
    public string AddressLine
    {
        get { return addressLine; }
        set { addressLine = value; }
    }

    public string getAddressLine()
    {
        return this.addressLine;
    }

    public void setAddressLine(string value)
    {
        this.addressLine = value;
    }

    private string city;
    public string City
    {
        get { return city; }
        set { city = value; }
    }

    public string getCity()
    {
        return this.city;
    }

    public void setCity(string value)
    {
        this.city = value;
    }

    /// <summary>
    /// Juris, getJur and setJur all use jur; the auto-property Jur further down has its own
    /// storage, so a value set through Jur is not returned by getJur.
    /// </summary>
    private string jur;
    public string Juris
    {
        get { return jur; }
        set { jur = value; }
    }

    public string getJur()
    {
        return this.jur;
    }

    public void setJur(string value)
    {
        this.jur = value;
    }

    /// <summary>
    /// The payment amount and due date are kept as text, so no numeric or date check happens and
    /// the value is returned exactly as assigned.
    /// </summary>
    private string paymentAmount;
    public string PaymentAmount
    {
        get { return paymentAmount; }
        set { paymentAmount = value; }
    }

    /// <summary>
    /// A short starting at 0, so an unset quarter number reads as 0.
    /// </summary>
    private short quarterNo;
    public short QuarterNo
    {
        get { return quarterNo; }
        set { quarterNo = value; }
    }

    private string paymentDueDt;
    public string PaymentDueDt
    {
        get { return paymentDueDt; }
        set { paymentDueDt = value; }
    }

    private string fleetString;
    public string FleetString
    {
        get { return fleetString; }
        set { fleetString = value; }
    }

    /// <summary>
    /// The cash-drawer id and cash-drawer user id are independent fields, each with its own
    /// property and get/set pair.
    /// </summary>
    private string cashdrID;
    public string CashDrId
    {
        get { return cashdrID; }
        set { cashdrID = value; }
    }

    public string getCashDrId()
    {
        return this.cashdrID;
    }

    public void setCashDrId(string value)
    {
        this.cashdrID = value;
    }

    private string cashdrUserID;
    public string CashDrUserId
    {
        get { return cashdrUserID; }
        set { cashdrUserID = value; }
    }

    public string getCashDrUserId()
    {
        return this.cashdrUserID;
    }

    public void setCashDrUserId(string value)
    {
        this.cashdrUserID = value;
    }

    /// <summary>
    /// Stored as text with no date parsing, so its format is whatever the caller writes; EffDt and
    /// ExpDt below work the same way.
    /// </summary>
    private string busDate;
    public string BusinessDate
    {
        get { return busDate; }
        set { busDate = value; }
    }

    public string getBusinessDate()
    {
        return this.busDate;
    }

    public void setBusinessDate(string value)
    {
        this.busDate = value;
    }

    private string locationId;
    public string LocationId
    {
        get { return locationId; }
        set { locationId = value; }
    }

    public string getLocationId()
    {
        return this.locationId;
    }

    public void setLocationId(string value)
    {
        this.locationId = value;
    }
    /// <summary>
    /// Starts as "N" instead of null, so a reader that compares against "N" gets a defined value
    /// before any assignment; the property setter accepts any string, including null.
    /// </summary>
    private string isForgetPassword = "N";
    public string IsForgetPassword
    {
        get { return isForgetPassword; }
        set { isForgetPassword = value; }
    }

    public string getIsForgetPassword()
    {
        return this.isForgetPassword;
    }

    /// <summary>
    /// getSSORegistrationCode differs in casing from the property, yet both read
    /// ssoRegistrationCode.
    /// </summary>
    private string ssoRegistrationCode;
    public string SsoRegistrationCode
    {
        get { return ssoRegistrationCode; }
        set { ssoRegistrationCode = value; }
    }

    public string getSSORegistrationCode()
    {
        return this.ssoRegistrationCode;
    }

    // Timeout in Minutes
    private double regCodeTimeOutMinutes;
    /// <summary>
    /// A double allows fractional minutes, so 1.5 stands for one minute thirty seconds; the value
    /// starts at 0.0.
    /// </summary>
    public double RegCodeTimeOutMinutes
    {
        get { return regCodeTimeOutMinutes; }
        set { regCodeTimeOutMinutes = value; }
    }

    public double getRegCodeTimeOutMinutes()
    {
        return this.regCodeTimeOutMinutes;
    }



    private string fuelType;
    public string FuelType
    {
        get { return fuelType; }
        set { fuelType = value; }
    }
    public string getFuelType()
    {
        return fuelType;
    }

    /// <summary>
    /// Auto-properties such as VIN and OldVIN get compiler-made storage, start null and are reached
    /// only through the property.
    /// </summary>
    public string VIN { get; set; }
    /// <summary>
    /// NewUSDOT and OldUSDOT are separate from USDOT below; getUSDOT returns _USDOT and is not
    /// affected by either of them.
    /// </summary>
    public string NewUSDOT { get; set; }
    public string OldUSDOT { get; set; }

    private string _USDOT;
    public string USDOT
    {
        get { return _USDOT; }
        set { _USDOT = value; }
    }

    public string getUSDOT()
    {
        return _USDOT;
    }

    /// <summary>
    /// Jur, Reasons and ExpiryDt each have their own storage, separate from Juris, Reason and
    /// ExpDt, so the two members of each pair can hold different values.
    /// </summary>
    public string Jur { get; set; }
    public string PlateNbr { get; set; }
    public string Reasons { get; set; }
    public string ExpiryDt { get; set; }

    public string OldVIN { get; set; }


    /// <summary>
    /// This field and jalrotorContactNo_Fr are each reached through four members: the property, a
    /// get method, a set method and an MTO-named alias below, and the last write through any of
    /// them wins.
    /// </summary>
    private string jalrotorContactNo;
    public string JALROTORContactNo
    {
        get { return jalrotorContactNo; }
        set { jalrotorContactNo = value; }
    }

    public string getJALROTORContactNo()
    {
        return this.jalrotorContactNo;
    }

    public void setJALROTORContactNo(string value)
    {
        this.jalrotorContactNo = value;
    }

    private string jalrotorContactNo_Fr;
    public string JALROTORContactNo_Fr
    {
        get { return jalrotorContactNo_Fr; }
        set { jalrotorContactNo_Fr = value; }
    }

    public string getJALROTORContactNo_Fr()
    {
        return this.jalrotorContactNo_Fr;
    }

    public void setJALROTORContactNo_Fr(string value)
    {
        this.jalrotorContactNo_Fr = value;
    }

    /// <summary>The same contact numbers under their other name (MTO = JALROTOR).</summary>
    public string MTOContactNo
    {
        get { return jalrotorContactNo; }
        set { jalrotorContactNo = value; }
    }

    /// <summary>
    /// For example, after MTOContactNo_Fr is set to a value, getJALROTORContactNo_Fr returns that
    /// same value because both read jalrotorContactNo_Fr.
    /// </summary>
    public string MTOContactNo_Fr
    {
        get { return jalrotorContactNo_Fr; }
        set { jalrotorContactNo_Fr = value; }
    }

    /// <summary>Route of a single-trip or project permit, as shown in the e-mail (HTML-encoded).</summary>
    public string Origin { get; set; }

    /// <summary>
    /// Destination and RouteVia are auto-properties that start null.
    /// </summary>
    public string Destination { get; set; }

    public string RouteVia { get; set; }

    private string allowableHeight;
    public string AllowableHeight
    {
        get { return allowableHeight; }
        set { allowableHeight = value; }
    }

    /// <summary>
    /// This getter and the similar ones for length, widths, PermitNumber and Logo go through the
    /// property rather than the field; the result is the same because each property getter only
    /// returns its field.
    /// </summary>
    public string getAllowableHeight()
    {
        return this.AllowableHeight;
    }

    private string allowableLength;
    public string AllowableLength
    {
        get { return allowableLength; }
        set { allowableLength = value; }
    }

    public string getAllowableLength()
    {
        return this.AllowableLength;
    }

    private string allowableWidthTwoLane;
    public string AllowableWidthTwoLane
    {
        get { return allowableWidthTwoLane; }
        set { allowableWidthTwoLane = value; }
    }

    public string getAllowableWidthTwoLane()
    {
        return this.AllowableWidthTwoLane;
    }

    private string allowableWidthMultiLane;
    public string AllowableWidthMultiLane
    {
        get { return allowableWidthMultiLane; }
        set { allowableWidthMultiLane = value; }
    }

    public string getAllowableWidthMultiLane()
    {
        return this.AllowableWidthMultiLane;
    }

    /// <summary>
    /// GroupWeight is a decimal starting at 0m, while OverallWeight below is a string, so the two
    /// weights are held in different forms.
    /// </summary>
    private decimal groupWeight;
    public decimal GroupWeight
    {
        get { return groupWeight; }
        set { groupWeight = value; }
    }

    /// <summary>
    /// A bool that starts false until set.
    /// </summary>
    private bool isUseXmlDocumentToTransfor;
    public bool IsUseXmlDocumentToTransfor
    {
        get { return isUseXmlDocumentToTransfor; }
        set { isUseXmlDocumentToTransfor = value; }
    }

    private string permitNumber;

    public string PermitNumber
    {
        get { return permitNumber; }
        set { permitNumber = value; }
    }

    public string getPermitNumber()
    {
        return this.PermitNumber;
    }

    private string highwayName;

    public string HighwayName
    {
        get { return highwayName; }
        set { highwayName = value; }
    }
    public string getHighwayName()
    {
        return this.highwayName;
    }

    public void setHighwayName(string value)
    {
        this.highwayName = value;
    }

    private string reason;

    public string Reason
    {
        get { return reason; }
        set { reason = value; }
    }

    public string getReason()
    {
        return this.reason;
    }

    public void setReason(string value)
    {
        this.reason = value;
    }

    private string effdt;

    public string EffDt
    {
        get { return effdt; }
        set { effdt = value; }
    }

    public string getEffDt()
    {
        return this.effdt;
    }

    public void setEffDt(string value)
    {
        this.effdt = value;
    }

    private string expdt;

    public string ExpDt
    {
        get { return expdt; }
        set { expdt = value; }
    }

    public string getExpDt()
    {
        return this.expdt;
    }

    public void setExpDt(string value)
    {
        this.expdt = value;
    }

    /// <summary>
    /// Initialised to an empty list so callers can Add right away; the setter stores whatever
    /// reference it is given, so a list passed in is shared with the caller, and null can be
    /// assigned.
    /// </summary>
    private List<RestrictionLocation> restrictionLocations = new List<RestrictionLocation>();

    /// <summary>
    /// Starts empty like restrictionLocations, and a list passed to the setter is likewise stored
    /// by reference, not copied.
    /// </summary>
    private List<PermitDetailsVO> permitDetailsList = new List<PermitDetailsVO>();

    public List<RestrictionLocation> RestrictionLocations
    {
        get { return restrictionLocations; }
        set { restrictionLocations = value; }
    }

    public List<PermitDetailsVO> PermitDetailsList
    {
        get { return permitDetailsList; }
        set { permitDetailsList = value; }
    }

    /// <summary>
    /// ToArray copies the current elements into a new array on each call, so resizing the array
    /// leaves the list unchanged; RestrictionLocations must not be null here, or the call throws
    /// NullReferenceException.
    /// </summary>
    public RestrictionLocation[] getRestrictionLocations()
    {
        return this.RestrictionLocations.ToArray();
    }

    private string companyName;

    public string CompanyName
    {
        get { return companyName; }
        set { companyName = value; }
    }
    public string getCompanyName()
    {
        return this.companyName;
    }

    /// <summary>
    /// RouteDetails and VWAList are plain strings that start null.
    /// </summary>
    private string _RouteDetails;

    public string RouteDetails
    {
        get { return _RouteDetails; }
        set { _RouteDetails = value; }
    }

    private string _VWAList;

    public string VWAList
    {
        get { return _VWAList; }
        set { _VWAList = value; }
    }

    private string datePeriod;

    public string DatePeriod
    {
        get { return datePeriod; }
        set { datePeriod = value; }
    }

    public string getDatePeriod()
    {
        return this.datePeriod;
    }

    private string loadDesc;

    public string LoadDesc
    {
        get { return loadDesc; }
        set { loadDesc = value; }
    }

    public string getLoadDesc()
    {
        return this.loadDesc;
    }

    private string overallWidth;

    public string OverallWidth
    {
        get { return overallWidth; }
        set { overallWidth = value; }
    }

    public string getOverallWidth()
    {
        return this.overallWidth;
    }

    private string overallLength;

    public string OverallLength
    {
        get { return overallLength; }
        set { overallLength = value; }
    }

    public string getOverallLength()
    {
        return this.overallLength;
    }

    private string overallHeight;

    public string OverallHeight
    {
        get { return overallHeight; }
        set { overallHeight = value; }
    }

    public string getOverallHeight()
    {
        return this.overallHeight;
    }

    private string overallWeight;

    public string OverallWeight
    {
        get { return overallWeight; }
        set { overallWeight = value; }
    }

    public string getOverallWeight()
    {
        return this.overallWeight;
    }

    private string axleDesc1;

    public string AxleDesc1
    {
        get { return axleDesc1; }
        set { axleDesc1 = value; }
    }
    public string getAxleDesc1()
    {
        return this.axleDesc1;
    }

    private string axleDesc2;

    public string AxleDesc2
    {
        get { return axleDesc2; }
        set { axleDesc2 = value; }
    }

    public string getAxleDesc2()
    {
        return this.axleDesc2;
    }

    /// <summary>
    /// These six values, three ending in 1 and three ending in 2, are stored as independent
    /// strings; nothing in the class ties them to AxleDesc1, AxleDesc2 or the two axle-weight
    /// lists.
    /// </summary>
    private string nAgvwr1;

    public string NAgvwr1
    {
        get { return nAgvwr1; }
        set { nAgvwr1 = value; }
    }

    public string getNAgvwr1()
    {
        return this.nAgvwr1;
    }

    private string rAgvwr1;

    public string RAgvwr1
    {
        get { return rAgvwr1; }
        set { rAgvwr1 = value; }
    }

    public string getRAgvwr1()
    {
        return this.rAgvwr1;
    }

    private string eAgvwr1;

    public string EAgvwr1
    {
        get { return eAgvwr1; }
        set { eAgvwr1 = value; }
    }

    public string getEAgvwr1()
    {
        return this.eAgvwr1;
    }

    private string nAgvwr2;

    public string NAgvwr2
    {
        get { return nAgvwr2; }
        set { nAgvwr2 = value; }
    }

    public string getNAgvwr2()
    {
        return this.nAgvwr2;
    }

    private string rAgvwr2;

    public string RAgvwr2
    {
        get { return rAgvwr2; }
        set { rAgvwr2 = value; }
    }

    public string getRAgvwr2()
    {
        return this.rAgvwr2;
    }

    private string eAgvwr2;

    public string EAgvwr2
    {
        get { return eAgvwr2; }
        set { eAgvwr2 = value; }
    }

    public string getEAgvwr2()
    {
        return this.eAgvwr2;
    }

    private string comments;

    public string Comments
    {
        get { return comments; }
        set { comments = value; }
    }

    public string getComments()
    {
        return this.comments;
    }

    private string authMvtOf;

    public string AuthMvtOf
    {
        get { return authMvtOf; }
        set { authMvtOf = value; }
    }

    public string getAuthMvtOf()
    {
        return this.authMvtOf;
    }

    private string permitCd;

    public string PermitCd
    {
        get { return permitCd; }
        set { permitCd = value; }
    }

    public string getPermitCd()
    {
        return this.permitCd;
    }

    /// <summary>
    /// ContactName and ContactEmail are separate from the primary-assignee name and e-mail and from
    /// ContactInfo.
    /// </summary>
    private string contactName;

    public string ContactName
    {
        get { return contactName; }
        set { contactName = value; }
    }

    public string getContactName()
    {
        return this.contactName;
    }

    private string contactEmail;

    public string ContactEmail
    {
        get { return contactEmail; }
        set { contactEmail = value; }
    }

    public string getContactEmail()
    {
        return this.contactEmail;
    }

    private string prmaryAssignUserName;

    public string PrimaryAssignUserName
    {
        get { return prmaryAssignUserName; }
        set { prmaryAssignUserName = value; }
    }

    private string primaryAssignUserEmail;

    public string PrimaryAssignUserEmail
    {
        get { return primaryAssignUserEmail; }
        set { primaryAssignUserEmail = value; }
    }

    /// <summary>
    /// Held as a string rather than a bool, so it starts null and any flag values are set and
    /// interpreted by the caller.
    /// </summary>
    private string isDisplayBFDetails;

    public string IsDisplayBFDetails
    {
        get { return isDisplayBFDetails; }
        set { isDisplayBFDetails = value; }
    }
    public string getIsDisplayBFDetails()
    {
        return this.isDisplayBFDetails;
    }

    private string totalDistance;

    public string TotalDistance
    {
        get { return totalDistance; }
        set { totalDistance = value; }
    }
    public string getTotalDistance()
    {
        return this.totalDistance;
    }

    private string conditions;

    public string Conditions
    {
        get { return conditions; }
        set { conditions = value; }
    }

    public string getConditions()
    {
        return this.conditions;
    }

    private string message;

    public string Message
    {
        get { return message; }
        set { message = value; }
    }

    public string getMessage()
    {
        return this.message;
    }

    /// <summary>
    /// This page-comment field and the five after it start as string.Empty, so their getters return
    /// "" instead of null until a caller assigns another value, null included.
    /// </summary>
    private string generalPageCom = string.Empty;
    public string GeneralPageCom
    {
        get { return generalPageCom; }
        set { generalPageCom = value; }
    }

    public string getGeneralPageCom()
    {
        return this.generalPageCom;
    }

    private string loadNDimPageCom = string.Empty;
    public string LoadNDimPageCom
    {
        get { return loadNDimPageCom; }
        set { loadNDimPageCom = value; }
    }

    public string getLoadNDimPageCom()
    {
        return this.loadNDimPageCom;
    }


    private string svcPageCom = string.Empty;
    public string SVCPageCom
    {
        get { return svcPageCom; }
        set { svcPageCom = value; }
    }
    public string getSVCPageCom()
    {
        return this.svcPageCom;
    }

    private string assRoutingPageCom = string.Empty;
    public string AssRoutingPageCom
    {
        get { return assRoutingPageCom; }
        set { assRoutingPageCom = value; }
    }

    public string getAssRoutingPageCom()
    {
        return this.assRoutingPageCom;
    }

    private string billingPageCom = string.Empty;
    public string BillingPageCom
    {
        get { return billingPageCom; }
        set { billingPageCom = value; }
    }

    public string getBillingPageCom()
    {
        return this.billingPageCom;
    }

    private string applicationAppPageCom = string.Empty;
    public string ApplicationAppPageCom
    {
        get { return applicationAppPageCom; }
        set { applicationAppPageCom = value; }
    }

    public string getApplicationAppPageCom()
    {
        return this.applicationAppPageCom;
    }

    /// <summary>
    /// Also starts as string.Empty, unlike Catagory's separate storage further down.
    /// </summary>
    private string permitCategory = string.Empty;
    public string PermitCategory
    {
        get { return permitCategory; }
        set { permitCategory = value; }
    }

    public string getPermitCategory()
    {
        return this.permitCategory;
    }

    /// <summary>
    /// This list and the three below have no initialiser and start null, unlike
    /// RestrictionLocations, so adding to one before assigning a list throws
    /// NullReferenceException.
    /// </summary>
    public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos1 { get; set; }
    public List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos2 { get; set; }

    public List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos { get; set; }

    public List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos { get; set; }

    /// <summary>
    /// noOfVehicle and linkUrl are public fields; getNoOfVehicle and getLinkUrl return whatever was
    /// written to them directly.
    /// </summary>
    public string noOfVehicle;

    public string linkUrl;

    private string logo;
    public string Logo
    {
        get { return logo; }
        set { logo = value; }
    }
    public string getLogo()
    {
        return this.Logo;
    }

    private string submittedBy;
    public string SubmittedBy
    {
        get { return submittedBy; }
        set { submittedBy = value; }
    }

    public string getSubmittedBy()
    {
        return this.submittedBy;
    }

    public void setSubmittedBy(string value)
    {
        this.submittedBy = value;
    }

    /// <summary>
    /// Every field from restrictionName to lanesBlock starts as string.Empty, so its get method
    /// returns "" until assigned.
    /// </summary>
    private string restrictionName = string.Empty;
    public string RestrictionName
    {
        get { return restrictionName; }
        set { restrictionName = value; }
    }

    public string getRestrictionName()
    {
        return this.restrictionName;
    }

    private string catagory = string.Empty;
    public string Catagory
    {
        get { return catagory; }
        set { catagory = value; }
    }

    public string getCatagory()
    {
        return this.catagory;
    }

    private string scheduleF = string.Empty;
    public string ScheduleF
    {
        get { return scheduleF; }
        set { scheduleF = value; }
    }

    public string getScheduleF()
    {
        return this.scheduleF;
    }

    private string locationFrom = string.Empty;
    public string LocationFrom
    {
        get { return locationFrom; }
        set { locationFrom = value; }
    }

    public string getLocationFrom()
    {
        return this.locationFrom;
    }

    private string locationTo = string.Empty;
    public string LocationTo
    {
        get { return locationTo; }
        set { locationTo = value; }
    }

    public string getLocationTo()
    {
        return this.locationTo;
    }

    private string direction = string.Empty;
    public string Direction
    {
        get { return direction; }
        set { direction = value; }
    }

    public string getDirection()
    {
        return this.direction;
    }

    private string lanesTotal = string.Empty;
    public string LanesTotal
    {
        get { return lanesTotal; }
        set { lanesTotal = value; }
    }

    public string getLanesTotal()
    {
        return this.lanesTotal;
    }

    private string restrictionSource = string.Empty;
    public string RestrictionSource
    {
        get { return restrictionSource; }
        set { restrictionSource = value; }
    }

    public string getRestrictionSource()
    {
        return this.restrictionSource;
    }

    private string restrictionSourceID = string.Empty;
    public string RestrictionSourceID
    {
        get { return restrictionSourceID; }
        set { restrictionSourceID = value; }
    }

    public string getRestrictionSourceID()
    {
        return this.restrictionSourceID;
    }

    private string detourID = string.Empty;
    public string DetourID
    {
        get { return detourID; }
        set { detourID = value; }
    }

    public string getDetourID()
    {
        return this.detourID;
    }

    private string detourInfo = string.Empty;
    public string DetourInfo
    {
        get { return detourInfo; }
        set { detourInfo = value; }
    }

    public string getDetourInfo()
    {
        return this.detourInfo;
    }

    private string publicComments = string.Empty;

    public string PublicComments
    {
        get { return publicComments; }
        set { publicComments = value; }
    }

    public string getPublicComments()
    {
        return this.publicComments;
    }

    /// <summary>
    /// Stored apart from publicComments, so the rejected and regular public comments can differ.
    /// </summary>
    private string rejectedPublicComments = string.Empty;
    public string RejectedPublicComments
    {
        get { return rejectedPublicComments; }
        set { rejectedPublicComments = value; }
    }

    public string getRejectedPublicComments()
    {
        return this.rejectedPublicComments;
    }

    private string contactInfo = string.Empty;
    public string ContactInfo
    {
        get { return contactInfo; }
        set { contactInfo = value; }
    }

    public string getContactInfo()
    {
        return this.contactInfo;
    }

    private string lanesBlock = string.Empty;
    public string LanesBlock
    {
        get { return lanesBlock; }
        set { lanesBlock = value; }
    }

    public string getLanesBlock()
    {
        return this.lanesBlock;
    }

    /// <summary>
    /// An auto-property that starts null; getisInvRepForContent returns its current value.
    /// </summary>
    public string isInvRepForContent { get; set; }
    public string getisInvRepForContent()
    {
        return this.isInvRepForContent;
    }
    /// <summary>
    /// Returns the public field as it stands, including any direct write that bypassed other
    /// members.
    /// </summary>
    public string getNoOfVehicle()
    {
        return this.noOfVehicle;
    }
    public string getLinkUrl()
    {
        return this.linkUrl;
    }


}
