/*
 * Holds one permit property row (id, name, category and last-update stamp) and converts it to and
 * from a string of five encrypted fields, each followed by "##". Unlike the neighbouring DTOs,
 * this class writes the timestamp with DateTime.ToString and reads it back with
 * Convert.ToDateTime. Both of these use the current culture, so a string should be decoded under
 * the same culture it was built in.
 */
using System;
using GenUtil.Util;

public class CdPermitPropertiesDto
{

    private int propertyId;
    private String propertyName;
    private String propertyCategory;
    private DateTime lastUpdTs;
    private String lastUpdUserid;

    public CdPermitPropertiesDto() { }

    /// <summary>
    /// Copies all five fields from the given instance. A null argument throws
    /// NullReferenceException.
    /// </summary>
    public CdPermitPropertiesDto(CdPermitPropertiesDto cdPermitProperties)
    {
        propertyId = cdPermitProperties.getPropertyId();
        propertyName = cdPermitProperties.getPropertyName();
        propertyCategory = cdPermitProperties.getPropertyCategory();
        lastUpdTs = cdPermitProperties.getLastUpdTs();
        lastUpdUserid = cdPermitProperties.getLastUpdUserid();
    }

    public int PropertyId
    {
        get { return propertyId; }
        set { this.propertyId = value; }
    }
    public int getPropertyId()
    {
        return propertyId;
    }

    public void setPropertyId(int value)
    {
        this.propertyId = value;
    }
    public String PropertyName
    {
        get { return propertyName; }
        set { this.propertyName = value; }
    }
    public String getPropertyName()
    {
        return propertyName;
    }

    public void setPropertyName(String value)
    {
        this.propertyName = value;
    }
    public String PropertyCategory
    {
        get { return propertyCategory; }
        set { this.propertyCategory = value; }
    }
    public String getPropertyCategory()
    {
        return propertyCategory;
    }

    public void setPropertyCategory(String value)
    {
        this.propertyCategory = value;
    }

    public DateTime LastUpdTs
    {
        get { return lastUpdTs; }
        set { this.lastUpdTs = value; }
    }
    public DateTime getLastUpdTs()
    {
        return lastUpdTs;
    }

    public void setLastUpdTs(DateTime value)
    {
        this.lastUpdTs = value;
    }

    public String LastUpdUserid
    {
        get { return lastUpdUserid; }
        set { this.lastUpdUserid = value; }
    }
    public String getLastUpdUserid()
    {
        return lastUpdUserid;
    }

    public void setLastUpdUserid(String value)
    {
        this.lastUpdUserid = value;
    }

    /// <summary>
    /// Writes id, name, category, timestamp and user in that order. A null string becomes "" and
    /// any other string is trimmed. DateTime.MinValue is written as "" so that setObject can map it
    /// back.
    /// </summary>
    public String getString()
    {
        String inputString = "";
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getPropertyId())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getPropertyName() == null) ? "" : getPropertyName().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getPropertyCategory() == null) ? "" : getPropertyCategory().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return inputString;
    }

    /// <summary>
    /// Reads the five pieces in the order getString wrote them, using j as the running index.
    /// </summary>
    public void setObject(String tempString)
    {
        int i = 5;
        String[] decryptArray = new String[i];
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            decryptArray = dtoencrypt.stringDecryption(tempString, i);
            setPropertyId(Convert.ToInt32(decryptArray[j++]));
            setPropertyName(decryptArray[j++]);
            setPropertyCategory(decryptArray[j++]);
            // The emptiness test has already advanced j, so j - 1 reads the same piece again.
            // After three fields j is 3; the test reads index 3 and leaves j at 4, and
            // Convert.ToDateTime then parses index 3. An empty piece yields DateTime.MinValue,
            // which matches how getString encodes an unset timestamp.
            setLastUpdTs((decryptArray[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptArray[j - 1]));
            setLastUpdUserid(decryptArray[j++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
