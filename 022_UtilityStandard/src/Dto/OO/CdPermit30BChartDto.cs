/*
 * Holds one row made of a Feet count, an Eff_Date date, twenty-one integer Axle_ values, and the
 * workstation, office, last update time and user that go with them. All members are plain
 * properties with no checks or conversion. Unset integers are 0, unset dates are the default
 * DateTime, and unset strings are null.
 */
using System;
namespace Utility.Standard.Dto.OO{

public class CdPermit30BChartDto
{
    /// <summary>
    /// These two fields back the only properties with explicit storage; every other property is
    /// auto-implemented.
    /// </summary>
    private string workStationId;
    private string officeId ;
    public int Feet { get; set; }

    public DateTime Eff_Date
    {
        get ;
        set; }

    public int Axle_1 { get; set; }
    public int Axle_2 { get; set; }
    public int Axle_3 { get; set; }
    public int Axle_4 { get; set; }
    public int Axle_5 { get; set; }
    public int Axle_6 { get; set; }
    public int Axle_7 { get; set; }
    public int Axle_8 { get; set; }
    public int Axle_9 { get; set; }
    public int Axle_10 { get; set; }
    public int Axle_11 { get; set; }
    public int Axle_12 { get; set; }
    public int Axle_13 { get; set; }
    public int Axle_14 { get; set; }
    public int Axle_15 { get; set; }
    public int Axle_16 { get; set; }
    public int Axle_17 { get; set; }
    public int Axle_18 { get; set; }
    public int Axle_19 { get; set; }
    public int Axle_20 { get; set; }
    public int Axle_21 { get; set; }

    public string WorkStationId
    {
        get { return workStationId; }
        set { workStationId = value; }
    }
    public DateTime LastUpdTs
    {
        get ;
        set ;
    }

    public string LastUpdUserId
    {
        get;
        set;
    }

    public string OfficeId
    {
        get { return officeId; }
        set { officeId = value; }
    }
}
}
