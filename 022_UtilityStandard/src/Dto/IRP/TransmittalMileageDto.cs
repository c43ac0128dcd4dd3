/*
 * Carries one per-jurisdiction mileage row for a transmittal, identified by the same AccountNo,
 * FleetNo, FleetExpYear, FleetExpMonth and SupNo values as the header DTO. It exposes plain
 * get/set properties with no validation. DetailMileage is a string while DetailPercent is a
 * decimal, so any relation between them is worked out outside this class.
 */
using System;

namespace Utility.Standard.Dto.IRP
{

/// <summary>
/// DTO class corresponds to to TRANSMITTAL_MLG table
/// </summary>
public class TransmittalMileageDto
{    
    private int accountNo;
    private short fleetNo;
    private short fleetExpYear;
    private short fleetExpMonth;
    private short supNo;
    /// <summary>
    /// DetailJuris and Juris are separate fields and are never compared or copied into each other
    /// here.
    /// </summary>
    private string detailJuris;
    private string juris;
    private string detailMileage;
    /// <summary>
    /// DetailPercent has no range check; any decimal is stored as given.
    /// </summary>
    private decimal detailPercent;
    private string detailMileageType;
    private string detailPlan;
    private string officeId;
    private DateTime Last_Upd_Ts;
    private String Last_Upd_UserID;
    private String workStationId;

	/// <summary>
	/// The empty constructor leaves numbers at 0, strings at null and LAST_UPD_TS at
	/// DateTime.MinValue. Callers fill each property afterwards.
	/// </summary>
	public TransmittalMileageDto()
	{
	}
    
	public int AccountNo 
	{
		set  =>  this.accountNo = value;
		get  =>  this.accountNo;
	}

	public string DetailJuris 
	{
		set  =>  this.detailJuris = value;
		get  =>  this.detailJuris;
	}

	public string DetailMileage 
	{
		set  =>  this.detailMileage = value;
		get  =>  this.detailMileage;
	}

	public string DetailMileageType 
	{
		set  =>  this.detailMileageType = value;
		get  =>  this.detailMileageType;
	}

	public decimal DetailPercent 
	{
		set  =>  this.detailPercent = value;
		get  =>  this.detailPercent;
	}

	public string DetailPlan 
	{
		set  =>  this.detailPlan = value;
		get  =>  this.detailPlan;
	}

	public short FleetExpMonth 
	{
		set  =>  this.fleetExpMonth = value;
		get  =>  this.fleetExpMonth;
	}

	public short FleetExpYear 
	{
		set  =>  this.fleetExpYear = value;
		get  =>  this.fleetExpYear;
	}

	public short FleetNo 
	{
		set  =>  this.fleetNo = value;
		get  =>  this.fleetNo;
	}

	public string Juris 
	{
		set  =>  this.juris = value;
		get  =>  this.juris;
	}

	public short SupNo 
	{
		set  =>  this.supNo = value;
		get  =>  this.supNo;
	}

	public string OfficeId 
    {
        set  =>  this.officeId = value;
        get  =>  this.officeId;
    }

    public DateTime LAST_UPD_TS
    {
        set => this.Last_Upd_Ts = value;
        get => this.Last_Upd_Ts;
    }

    public String LAST_UPD_USERID
    {
        set => this.Last_Upd_UserID = value;
        get => this.Last_Upd_UserID;
    }

    public String WorkStationId
    {
        set => this.workStationId = value;
        get => this.workStationId;
    }
    }
}
