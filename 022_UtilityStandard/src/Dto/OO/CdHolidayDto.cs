/*
 * Holds nine holiday values, four of them dates, and has no conversion logic of its own. Each
 * value has a C# property and a Java-style get and set method over one private field. Most set
 * methods write through the property, while setHolidayDesc writes the field directly; the effect
 * is the same because the properties only store and return the field. Dates that are never set
 * hold the default DateTime.
 */
namespace Utility.Standard.Dto.OO{

public class CdHolidayDto
{
    private string jUr;
    private System.DateTime holidayDt;
    private System.DateTime effDt;
    private string holidayType;
    private string holidayDesc;
    private System.DateTime createTs;
    private string createUserId;
    private System.DateTime lastUpdTs;
    private string lastUpdUserId;

    public System.DateTime EffDt
    {
        get { return effDt; }
        set { effDt = value; }
    }
    public System.DateTime getEffDt()
    {
        return effDt;
    }

    public void setEffDt(System.DateTime effDt)
    {
        // Writing through the property keeps a single write path, so any logic placed in the EffDt
        // setter would also run for setEffDt.
        this.EffDt = effDt;
    }

    public string HolidayDesc
    {
        get { return holidayDesc; }
        set { holidayDesc = value; }
    }
    public string getHolidayDesc()
    {
        return holidayDesc;
    }

    public void setHolidayDesc(string HolidayDesc)
    {
        this.holidayDesc = HolidayDesc;
    }

    public System.DateTime HolidayDt
    {
        get { return holidayDt; }
        set { holidayDt = value; }
    }
    public System.DateTime getHolidayDt()
    {
        return holidayDt;
    }

    public void setHolidayDt(System.DateTime holidayDt)
    {
        this.HolidayDt = holidayDt;
    }

    public string Jur
    {
        get { return jUr; }
        set { jUr = value; }
    }
    public string getJur()
    {
        return jUr;
    }

    public void setJur(string jUr)
    {
        // The parameter has the same name as the field jUr, so the Jur property is used to reach
        // the field. Writing jUr = jUr here would only reassign the parameter.
        this.Jur = jUr;

    }
    public System.DateTime LastUpdTs
    {
        get { return lastUpdTs; }
        set { lastUpdTs = value; }
    }
    public System.DateTime getLastUpdTs()
    {
        return lastUpdTs;
    }

    public void setLastUpdTs(System.DateTime lastUpdTs)
    {
        this.LastUpdTs = lastUpdTs;
    }

    public string HolidayType
    {
        get { return holidayType; }
        set { holidayType = value; }
    }

    public string getHolidayType()
    {
        return holidayType;
    }

    public void setHolidayType(string holidayTpe)
    {
        this.HolidayType = holidayTpe;
    }

    public System.DateTime CreateTs
    {
        get { return createTs; }
        set { createTs = value; }
    }

    public System.DateTime getCreateTs()
    {
        return createTs;
    }

    public void setCreateTs(System.DateTime createTs)
    {
        this.CreateTs = createTs;
    }

    public string CreateUserId
    {
        get { return createUserId; }
        set { createUserId = value; }
    }
    public string getCreateUserId()
    {
        return createUserId;
    }

    public void setCreateUserId(string createUserId)
    {
        this.CreateUserId = createUserId;
    }

    public string LastUpdUserId
    {
        get { return lastUpdUserId; }
        set { lastUpdUserId = value; }
    }

    public string  getLastUpdUserId()
    {
        return lastUpdUserId;
    }

    public void setLastUpdUserId(string lastUpdUuserId)
    {
        this.LastUpdUserId = lastUpdUuserId;
    }

}
}
