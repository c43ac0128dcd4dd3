/*
 * Holds one permit definition row, together with a display name field and a delete flag, and
 * converts it to and from a single string of encrypted fields separated by "##". getString and
 * setObject agree only through the order in which they write and read fields: base jurisdiction
 * comes first and genSvcPermitName comes last. isDelete lives only in memory and is never written
 * to or read from that string. Most fields have both a property and get/set methods over one
 * backing field. GenSvcPermitName, IsDelete and the set side of PropertyId exist only as
 * properties.
 */
using System;
using GenUtil.Util;

public class CdPermitDefinitionDto
{

    private String baseJur;
    private String permitCd;
    private int permitSeqNbr;
    private int propertyId;
    private int definitionSeqNbr;
    private String propertyValue;
    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private String office_id;
    private String genSvcPermitName;
    private bool isDelete;
    public CdPermitDefinitionDto() { }

    /// <summary>
    /// Copies the key, value, timestamp, user and office fields from the given instance.
    /// genSvcPermitName and isDelete keep their defaults, null and false, in the new object.
    /// </summary>
    public CdPermitDefinitionDto(CdPermitDefinitionDto CdPermitDefinition)
    {
        baseJur = CdPermitDefinition.getBaseJur();
        permitCd = CdPermitDefinition.getPermitCd();
        permitSeqNbr = CdPermitDefinition.getPermitSeqNbr();
        propertyId = CdPermitDefinition.getPropertyId();
        definitionSeqNbr = CdPermitDefinition.getDefinitionSeqNbr();
        propertyValue = CdPermitDefinition.getPropertyValue();
        lastUpdTs = CdPermitDefinition.getLastUpdTs();
        lastUpdUserid = CdPermitDefinition.getLastUpdUserid();
        office_id = CdPermitDefinition.getOffice_id();
    }

    public String BaseJur
    {
        get { return baseJur; }
        set { this.baseJur = value; }
    }
    public String getBaseJur()
    {
        return baseJur;
    }

    public void setBaseJur(String value)
    {
        this.baseJur = value;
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

    public int PermitSeqNbr
    {
        get { return permitSeqNbr; }
        set { this.permitSeqNbr = value; }
    }
    public int getPermitSeqNbr()
    {
        return permitSeqNbr;
    }

    public void setPermitSeqNbr(int value)
    {
        this.permitSeqNbr = value;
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

    public int DefinitionSeqNbr
    {
        get { return definitionSeqNbr; }
        set { this.definitionSeqNbr = value; }
    }
    public int getDefinitionSeqNbr()
    {
        return definitionSeqNbr;
    }

    public void setDefinitionSeqNbr(int value)
    {
        this.definitionSeqNbr = value;
    }

    public String PropertyValue
    {
        get { return propertyValue; }
        set { this.propertyValue = value; }
    }
    public String getPropertyValue()
    {
        return propertyValue;
    }

    public void setPropertyValue(String value)
    {
        this.propertyValue = value;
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

    public String Office_id
    {
        get { return office_id; }
        set { this.office_id = value; }
    }
    public void setOffice_id(String office_id)
    {
        this.office_id = office_id;
    }

    public String getOffice_id()
    {
        return office_id;
    }


    public String GenSvcPermitName
    {
        get { return genSvcPermitName; }
        set { this.genSvcPermitName = value; }
    }

    public bool IsDelete
    {
        get { return isDelete; }
        set { this.isDelete = value; }
    }
    /// <summary>
    /// Encrypts ten fields in a fixed order and appends "##" after each one. A null string becomes
    /// "" and any other string is trimmed, so a null value and an empty value cannot be told apart
    /// after a round trip: a null propertyValue comes back from setObject as "". Ints are always
    /// written as digits and are never empty.
    /// </summary>
    public String getString()
    {
        String inputString = "";
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            inputString = inputString + dtoencrypt.stringEncryption((getBaseJur() == null) ? "" : getBaseJur().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getPropertyId())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(getDefinitionSeqNbr())) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getPropertyValue() == null) ? "" : getPropertyValue().Trim()) + "##";
            // An unset timestamp, one still at DateTime.MinValue, is sent as an empty string
            // instead of being formatted by StringUtil.DateTimeToString.
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getOffice_id() == null) ? "" : getOffice_id().Trim()) + "##";
            // The backing field is read directly because GenSvcPermitName has no get method. It is
            // written last, so setObject must read it last.
            inputString = inputString + dtoencrypt.stringEncryption((genSvcPermitName == null) ? "" : genSvcPermitName.Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return inputString;
    }

    /// <summary>
    /// Decrypts the string and assigns the pieces in the order getString wrote them, advancing j by
    /// one for each field. A non-numeric piece in an int position makes Convert.ToInt32 throw after
    /// the fields before it have already been set, so the object can be left partly updated.
    /// </summary>
    public void setObject(String tempString)
    {
        int i = 9;
        String[] decryptArray = new String[i];
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            decryptArray = dtoencrypt.stringDecryption(tempString, i);
            setBaseJur(decryptArray[j++]);
            setPermitCd(decryptArray[j++]);
            setPermitSeqNbr(Convert.ToInt32(decryptArray[j++]));
            // Assigned through the property because this class has no setPropertyId method.
            PropertyId = Convert.ToInt32(decryptArray[j++]);
            setDefinitionSeqNbr(Convert.ToInt32(decryptArray[j++]));
            setPropertyValue(decryptArray[j++]);
            // Parsed with StringUtil.ConvertToDateTime, the helper paired with the
            // StringUtil.DateTimeToString formatting in getString.
            setLastUpdTs(StringUtil.ConvertToDateTime(decryptArray[j++]));
            setLastUpdUserid(decryptArray[j++]);
            setOffice_id(decryptArray[j++]);
            genSvcPermitName = decryptArray[j++];

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
