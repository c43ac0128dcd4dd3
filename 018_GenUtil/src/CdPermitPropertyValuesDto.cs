/*
 * Holds one permit property value row and converts it to and from a string of six encrypted
 * fields, each followed by "##". getString and setObject share a field order that starts with the
 * last-update timestamp and ends with the value itself. Any change to the order in one method must
 * be matched in the other. The value is stored in _value and exposed as Value and as
 * getValue/setValue.
 */
using System;
using GenUtil.Util;

public class CdPermitPropertyValuesDto
{

    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private String permitCd;
    private int propertyId;
    private int seqNbr;
    private String _value;

    public CdPermitPropertyValuesDto() { }

    /// <summary>
    /// Copies all six fields from the given instance. The value goes through the Value property,
    /// which writes _value just like the direct field copies before it.
    /// </summary>
    public CdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValues)
    {
        lastUpdTs = cdPermitPropertyValues.getLastUpdTs();
        lastUpdUserid = cdPermitPropertyValues.getLastUpdUserid();
        permitCd = cdPermitPropertyValues.getPermitCd();
        propertyId = cdPermitPropertyValues.getPropertyId();
        seqNbr = cdPermitPropertyValues.getSeqNbr();
        Value = cdPermitPropertyValues.getValue();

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
    public String PermitCd
    {
        get { return permitCd; }
        set { this.permitCd = value; }
    }
    public String getPermitCd()
    {
        return permitCd;
    }

    public void setPermitCd(String value)
    {
        this.permitCd = value;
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
    public int SeqNbr
    {
        get { return seqNbr; }
        set { this.seqNbr = value; }
    }
    public int getSeqNbr()
    {
        return seqNbr;
    }

    public void setSeqNbr(int value)
    {
        this.seqNbr = value;
    }

    public String Value
    {
        get { return _value; }
        set { this._value = value; }
    }
    public String getValue()
    {
        return _value;
    }

    public void setValue(String value)
    {
        this._value = value;
    }

    /// <summary>
    /// The timestamp is written with the culture-dependent DateTime.ToString, or as "" when it is
    /// DateTime.MinValue. Strings are trimmed and nulls become "". The two ints are always written
    /// as digits.
    /// </summary>
    public String getString()
    {
        String inputString = "";
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getPropertyId())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getValue() == null) ? "" : getValue().Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return inputString;
    }

    /// <summary>
    /// Mirrors getString one field at a time. A non-numeric piece in either int position makes
    /// Convert.ToInt32 throw after the earlier fields have been set.
    /// </summary>
    public void setObject(String tempString)
    {
        int i = 6;
        String[] decryptArray = new String[i];
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            decryptArray = dtoencrypt.stringDecryption(tempString, i);

            // The emptiness test increments j, so j - 1 is the same index 0 that was tested. An
            // empty piece gives DateTime.MinValue; anything else is parsed by Convert.ToDateTime
            // under the current culture.
            setLastUpdTs((decryptArray[j++] == "") ? DateTime.MinValue : Convert.ToDateTime(decryptArray[j - 1]));
            setLastUpdUserid(decryptArray[j++]);
            setPermitCd(decryptArray[j++]);
            setPropertyId(Convert.ToInt32(decryptArray[j++]));
            setSeqNbr(Convert.ToInt32(decryptArray[j++]));
            setValue(decryptArray[j++]);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
