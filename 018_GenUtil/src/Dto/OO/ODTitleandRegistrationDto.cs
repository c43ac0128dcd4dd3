/*
 * Holds the fields of a title and registration record as text: a result, an error number and a
 * message, alongside vehicle and registration details such as VIN, year, make, plate and title
 * numbers, a fee and dates. Every field is a string, so dates, amounts and weights are kept
 * exactly as assigned, with no parsing or validation. Each value can be read and written through a
 * property, and most also through a get/set method pair; both routes use one backing field. The
 * class assigns nothing itself, so any value never set stays null.
 */
using System;

namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Has no explicit constructor, so the default parameterless constructor leaves every field
	/// null until a caller assigns it.
	/// </summary>
	public class ODTitleandRegistrationDto
	{
    /// <summary>
    /// The result, error number and message sit beside the record fields in the same object, so one
    /// instance can carry an outcome and the record data together.
    /// </summary>
    private String titleandregistrationresult;
    private String errornumber;
    private String message;
    private String titleandregistration;
    private String titleandregistrationrecord;
    private String vin;
    private String year;
    private String make;
    private String numberofaxlesorseats;
    private String bodystyle;
    private String fueltype;
    private String unladenwgt;
    private String purchaseprice;
    private String lessorname;
    private String vehicleStatusCode;
    private String cntyAnnualRegFee;
    private String regStartDate;
    /// <summary>
    /// Unlike the other fields, this one is public, so callers can change it directly as well as
    /// through RegExpDate or setRegExpDate. All three routes reach the same storage.
    /// </summary>
    public  String regExpDate;

    //Added for NCTV2 - Renewal
    private String registrationDispositionDate;
    private String plateNumber;
    private String titleNumber;
    private String titleState;
    private String gVWR;
    private String tonnage;

    /// <summary>
    /// The property and the get/set methods below share this field, so a value assigned one way is
    /// visible the other way; every later pair in the class works the same.
    /// </summary>
    public String TitleAndRegistrationResult
    {
        get { return this.titleandregistrationresult; }
        set { this.titleandregistrationresult = value; }
    }

    public String getTitleandregistrationresult()
    {
        return this.titleandregistrationresult;
    }
    public void setTitleandregistrationresult(String value)
    {
        this.titleandregistrationresult = value;
    }

    public String ErrorNumber
    {
        get { return this.errornumber; }
        set { this.errornumber = value; }
    }

    public String getErrornumber()
    {
        return this.errornumber;
    }
    public void setErrornumber(String value)
    {
        this.errornumber = value;
    }

    public String Message
    {
        get { return this.message; }
        set { this.message = value; }
    }

    public String getMessage()
    {
        return this.message;
    }
    public void setMessage(String value)
    {
        this.message = value;
    }

    public String TitleAndRegistration
    {
        get { return this.titleandregistration; }
        set { this.titleandregistration = value; }
    }

    public String getTitleandregistration()
    {
        return this.titleandregistration;
    }
    public void setTitleandregistration(String value)
    {
        this.titleandregistration = value;
    }

    public String TitleAndRegistrationRecord
    {
        get { return this.titleandregistrationrecord; }
        set { this.titleandregistrationrecord = value; }
    }

    public String getTitleandregistrationrecord()
    {
        return this.titleandregistrationrecord;
    }
    public void setTitleandregistrationrecord(String value)
    {
        this.titleandregistrationrecord = value;
    }

    public String Vin
    {
        get { return this.vin; }
        set { this.vin = value; }
    }

    public String getVin()
    {
        return this.vin;
    }
    public void setVin(String value)
    {
        this.vin = value;
    }

    public String Year
    {
        get { return this.year; }
        set { this.year = value; }
    }

    public String getYear()
    {
        return this.year;
    }
    public void setYear(String value)
    {
        this.year = value;
    }

    public String Make
    {
        get { return this.make; }
        set { this.make = value; }
    }

    public String getMake()
    {
        return this.make;
    }
    public void setMake(String value)
    {
        this.make = value;
    }

    public String NumberofAxlesOrSeats
    {
        get { return this.numberofaxlesorseats; }
        set { this.numberofaxlesorseats = value; }
    }

    public String getNumberofaxlesorseats()
    {
        return this.numberofaxlesorseats;
    }
    public void setNumberofaxlesorseats(String value)
    {
        this.numberofaxlesorseats = value;
    }

    public String Bodystyle
    {
        get { return this.bodystyle; }
        set { this.bodystyle = value; }
    }

    public String getBodystyle()
    {
        return this.bodystyle;
    }
    /// <summary>
    /// The setter is spelled setBodyStyle while the getter and property are getBodystyle and
    /// Bodystyle, so callers of the method pair must use both spellings as they stand.
    /// </summary>
    public void setBodyStyle(String value)
    {
        this.bodystyle = value;
    }

    public String Fueltype
    {
        get { return this.fueltype; }
        set { this.fueltype = value; }
    }

    public String getFueltype()
    {
        return this.fueltype;
    }
    public void setFueltype(String value)
    {
        this.fueltype = value;
    }

    public String Unladenwgt
    {
        get { return this.unladenwgt; }
        set { this.unladenwgt = value; }
    }

    public String getUnladenwgt()
    {
        return this.unladenwgt;
    }
    public void setUnladenwgt(String value)
    {
        this.unladenwgt = value;
    }

    public String Purchaseprice
    {
        get { return this.purchaseprice; }
        set { this.purchaseprice = value; }
    }

    public String getPurchaseprice()
    {
        return this.purchaseprice;
    }
    public void setPurchaseprice(String value)
    {
        this.purchaseprice = value;
    }

    public String Lessorname
    {
        get { return this.lessorname; }
        set { this.lessorname = value; }
    }

    public String getLessorname()
    {
        return this.lessorname;
    }
    public void setLessorname(String value)
    {
        this.lessorname = value;
    }

    public String VehicleStatusCode
    {
        get { return this.vehicleStatusCode; }
        set { this.vehicleStatusCode = value; }
    }

    public String getVehicleStatusCode() {
        return vehicleStatusCode;
    }

    /// <summary>
    /// The parameter has the same name as the field, so "this." is what makes the assignment reach
    /// the field rather than the parameter. The other one-argument setters from here on rely on the
    /// same rule.
    /// </summary>
    public void setVehicleStatusCode(String vehicleStatusCode) {
        this.vehicleStatusCode = vehicleStatusCode;
    }

    /// <summary>
    /// The fee is text, so any number format or currency symbol is whatever the caller stored.
    /// Nothing here converts it or checks that it is numeric.
    /// </summary>
    public String CntyAnnualRegFee
    {
        get { return this.cntyAnnualRegFee; }
        set { this.cntyAnnualRegFee = value; }
    }

    public String getCntyAnnualRegFee() {
        return cntyAnnualRegFee;
    }

    public void setCntyAnnualRegFee(String cntyAnnualRegFee) {
        this.cntyAnnualRegFee = cntyAnnualRegFee;
    }

    /// <summary>
    /// The start and expiration dates are plain strings. This class never parses or compares them,
    /// so nothing checks that the start comes before the expiration.
    /// </summary>
    public String RegStartDate
    {
        get { return this.regStartDate; }
        set { this.regStartDate = value; }
    }

    public String getRegStartDate() {
        return regStartDate;
    }

    public void setRegStartDate(String regStartDate) {
        this.regStartDate = regStartDate;
    }

    public String RegExpDate
    {
        get { return this.regExpDate; }
        set { this.regExpDate = value; }
    }

    public String getRegExpDate() {
        return regExpDate;
    }

    public void setRegExpDate(String regExpDate) {
        this.regExpDate = regExpDate;
    }

    /// <summary>
    /// Kept as text like the other dates, with no format imposed here.
    /// </summary>
    public String RegistrationDispositionDate
    {
        get { return this.registrationDispositionDate; }
        set { this.registrationDispositionDate = value; }
    }

    public String getRegistrationDispositionDate() {
        return registrationDispositionDate;
    }

    public void setRegistrationDispositionDate(String registrationDispositionDate)
    {
        this.registrationDispositionDate = registrationDispositionDate;
    }

    public String PlateNumber
    {
        get { return this.plateNumber; }
        set { this.plateNumber = value; }
    }

    public String getPlateNumber() {
        return plateNumber;
    }

    public void setPlateNumber(String plateNumber) {
        this.plateNumber = plateNumber;
    }

    public String TitleNumber
    {
        get { return this.titleNumber; }
        set { this.titleNumber = value; }
    }

    public String getTitleNumber() {
        return titleNumber;
    }

    public void setTitleNumber(String titleNumber) {
        this.titleNumber = titleNumber;
    }

    public String TitleState
    {
        get { return this.titleState; }
        set { this.titleState = value; }
    }

    public String getTitleState() {
        return titleState;
    }

    public void setTitleState(String titleState) {
        this.titleState = titleState;
    }

    /// <summary>
    /// The weight rating is a string, so units or separators are kept exactly as supplied.
    /// </summary>
    public String GVWR
    {
        get { return this.gVWR; }
        set { this.gVWR = value; }
    }

    public String getGVWR() {
        return gVWR;
    }

    public void setGVWR(String gVWR) {
        this.gVWR = gVWR;
    }

    /// <summary>
    /// Tonnage has only this property; unlike the other values, there is no getTonnage or
    /// setTonnage method, so code that uses the method pairs must read and write it through the
    /// property.
    /// </summary>
    public String Tonnage
    {
        get { return this.tonnage; }
        set { this.tonnage = value; }
    }
    //End of Added for NCTV2 - Renewal
	}
}
