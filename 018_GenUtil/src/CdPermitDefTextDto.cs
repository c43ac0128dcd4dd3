/*
 * Holds one row of permit definition text as ten fields and converts it to and from a single
 * string of encrypted values. getString encrypts each field in a fixed order with
 * DtoEncryptDecrypt and appends "##" after each one. setObject decrypts such a string and assigns
 * the pieces back in that same order. The two methods share nothing but that order, so adding,
 * removing or moving a field means changing both methods at the same position. Each field can be
 * reached through a property and through a get/set method pair, and both read and write the same
 * backing field.
 */
using System;
using GenUtil.Util;


public class CdPermitDefTextDto
{

    private String baseJur;
    private String permitCd;
    private int permitSeqNbr;
    private int propertyId;
    private int definitionSeqNbr;
    private String defTextValue;
    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private String splCondition;
    private String office_id;

    public CdPermitDefTextDto() { }

    /// <summary>
    /// Copies every field value from the given instance. The DateTime and int fields are copied by
    /// value, and the string fields share the same immutable string instances. A null argument
    /// throws NullReferenceException at the first getter call.
    /// </summary>
    public CdPermitDefTextDto(CdPermitDefTextDto CdPermitDefText)
    {
        baseJur = CdPermitDefText.getBaseJur();
        permitCd = CdPermitDefText.getPermitCd();
        permitSeqNbr = CdPermitDefText.getPermitSeqNbr();
        propertyId = CdPermitDefText.getPropertyId();
        definitionSeqNbr = CdPermitDefText.getDefinitionSeqNbr();
        defTextValue = CdPermitDefText.getDefTextValue();
        lastUpdTs = CdPermitDefText.getLastUpdTs();
        lastUpdUserid = CdPermitDefText.getLastUpdUserid();
        splCondition = CdPermitDefText.getSplCondition();
        office_id = CdPermitDefText.getOffice_id();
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
    public void setPropertyId(int value)
    {
        this.propertyId = value;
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

    public String DefTextValue
    {
        get { return defTextValue; }
        set { this.defTextValue = value; }
    }
    public String getDefTextValue()
    {
        return defTextValue;
    }

    public void setDefTextValue(String value)
    {
        this.defTextValue = value;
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

    public String SplCondition
    {
        get { return splCondition; }
        set { this.splCondition = value; }
    }
    public String getSplCondition()
    {
        return splCondition;
    }

    public void setSplCondition(String value)
    {
        this.splCondition = value;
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
    /// <summary>
    /// Builds the string one field at a time. A null string becomes an empty string and any other
    /// string is trimmed before encryption, so null and "" reach setObject the same way and
    /// surrounding spaces are lost: a permitCd of " AB " travels as "AB". The ints are written with
    /// Convert.ToString, so they are never empty.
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
            inputString = inputString + dtoencrypt.stringEncryption((getDefTextValue() == null) ? "" : getDefTextValue().Trim()) + "##";
            // A timestamp still at DateTime.MinValue, the default for an unset DateTime, is sent
            // as an empty string instead of being formatted.
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs()))) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getSplCondition() == null) ? "" : getSplCondition().Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((getOffice_id() == null) ? "" : getOffice_id().Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return inputString;
    }

    /// <summary>
    /// Reverses getString. The decrypted pieces are consumed in order through the running index j,
    /// so each setter call must stay at the same position as its field in getString. A non-numeric
    /// piece for one of the three int fields makes Convert.ToInt32 throw FormatException. That
    /// exception is rethrown after the fields earlier in the order have already been set.
    /// </summary>
    public void setObject(String tempString)
    {
        int i = 8;
        String[] decryptArray = new String[i];
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            decryptArray = dtoencrypt.stringDecryption(tempString, i);
            setBaseJur(decryptArray[j++]);
            setPermitCd(decryptArray[j++]);
            setPermitSeqNbr(Convert.ToInt32(decryptArray[j++]));
            setPropertyId(Convert.ToInt32(decryptArray[j++]));
            setDefinitionSeqNbr(Convert.ToInt32(decryptArray[j++]));
            setDefTextValue(decryptArray[j++]);
            // The timestamp is parsed with StringUtil.ConvertToDateTime, the helper paired here
            // with the StringUtil.DateTimeToString formatting used by getString. The empty piece
            // produced for an unset timestamp is passed to it unchanged.
            setLastUpdTs(StringUtil.ConvertToDateTime(decryptArray[j++]));
            setLastUpdUserid(decryptArray[j++]);
            setSplCondition(decryptArray[j++]);
            setOffice_id(decryptArray[j++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
