/*
 * Holds one permit type row (two name fields, description, effective and expiry dates, status, two
 * extra sequence numbers and a transaction status) and converts it to and from a string of fifteen
 * encrypted fields, each followed by "##". Both getString and setObject go through the properties
 * rather than the get/set methods. They must keep the same field order, with base jurisdiction
 * first and TransStatusInd last. PermitNameFr, SecondSeqNbr, ThirdSeqNbr and TransStatusInd have
 * only a property. The other fields also have get/set methods over the same backing field.
 */
using System;
using GenUtil.Util;

public class CdPermitTypesDto
{

    private String baseJur;
    private String permitCd;
    private int permitSeqNbr;
    private String permitName;
    private String permitNameFr;
    private String permitDesc;
    private DateTime permitEffDt;
    private DateTime permitExpDt;
    private String permitStatInd;
    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private String office_id;
    private int secondSeqNbr;
    private int thirdSeqNbr;
    private string transStatusInd;

    public CdPermitTypesDto() { }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public CdPermitTypesDto(CdPermitTypesDto cdPermitTypes)
    {
        // Copies all fifteen fields. The property reads and writes here touch the same backing
        // fields as direct assignment would, since the accessors do nothing else.
        baseJur = cdPermitTypes.BaseJur;
        permitCd = cdPermitTypes.PermitCd;
        permitSeqNbr = cdPermitTypes.PermitSeqNbr;
        permitName = cdPermitTypes.PermitName;
        permitNameFr = cdPermitTypes.PermitNameFr;
        permitDesc = cdPermitTypes.PermitDesc;
        permitEffDt = cdPermitTypes.PermitEffDt;
        permitExpDt = cdPermitTypes.PermitExpDt;
        permitStatInd = cdPermitTypes.PermitStatInd;
        lastUpdTs = cdPermitTypes.LastUpdTs;
        lastUpdUserid = cdPermitTypes.LastUpdUserid;
        office_id = cdPermitTypes.Office_id;
        this.SecondSeqNbr = cdPermitTypes.SecondSeqNbr;
        // Reads the private thirdSeqNbr field of the other instance directly, which C# allows
        // inside the same class. The value equals what ThirdSeqNbr would return.
        this.ThirdSeqNbr = cdPermitTypes.thirdSeqNbr;
        TransStatusInd = cdPermitTypes.TransStatusInd;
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
    public String PermitName
    {
        get { return permitName; }
        set { this.permitName = value; }
    }
    public String PermitNameFr
    {
        get { return permitNameFr; }
        set { this.permitNameFr = value; }
    }

    public String getPermitName()
    {
        return permitName;
    }

    public void setPermitName(String value)
    {
        this.permitName = value;
    }
    public String PermitDesc
    {
        get { return permitDesc; }
        set { this.permitDesc = value; }
    }
    public String getPermitDesc()
    {
        return permitDesc;
    }

    public void setPermitDesc(String value)
    {
        this.permitDesc = value;
    }
    public DateTime PermitEffDt
    {
        get { return permitEffDt; }
        set { this.permitEffDt = value; }
    }
    public DateTime getPermitEffDt()
    {
        return permitEffDt;
    }

    public void setPermitEffDt(DateTime value)
    {
        this.permitEffDt = value;
    }
    public DateTime PermitExpDt
    {
        get { return permitExpDt; }
        set { this.permitExpDt = value; }
    }
    public DateTime getPermitExpDt()
    {
        return permitExpDt;
    }

    public void setPermitExpDt(DateTime value)
    {
        this.permitExpDt = value;
    }

    public String PermitStatInd
    {
        get { return permitStatInd; }
        set { this.permitStatInd = value; }
    }
    public String getPermitStatInd()
    {
        return permitStatInd;
    }

    public void setPermitStatInd(String value)
    {
        this.permitStatInd = value;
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

    public int SecondSeqNbr
    {
        get { return secondSeqNbr; }
        set { this.secondSeqNbr = value; }
    }

    public int ThirdSeqNbr
    {
        get { return thirdSeqNbr; }
        set { this.thirdSeqNbr = value; }
    }

    public string TransStatusInd
    {
        get { return transStatusInd; }
        set { this.transStatusInd = value; }
    }

    /// <summary>
    /// Encrypts each field in turn and appends "##". A null string becomes String.Empty and any
    /// other string is trimmed, so null and "" are not distinguished after a round trip: a
    /// PermitDesc of " Oversize " is restored as "Oversize". Ints are written with ToString, so a
    /// SecondSeqNbr of 0 travels as "0" and never as an empty piece.
    /// </summary>
    public String getString()
    {
        String inputString = "";
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            inputString = inputString + dtoencrypt.stringEncryption((BaseJur == null) ? String.Empty : BaseJur.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitCd == null) ? String.Empty : PermitCd.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitName == null) ? String.Empty : PermitName.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitNameFr == null) ? String.Empty : PermitNameFr.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitDesc == null) ? String.Empty : PermitDesc.Trim()) + "##";
            // A date still at DateTime.MinValue, the default for an unset DateTime, is written as
            // an empty string; any other date is formatted by StringUtil.DateTimeToString. The
            // same rule applies to PermitExpDt and LastUpdTs below.
            inputString = inputString + dtoencrypt.stringEncryption((PermitEffDt == DateTime.MinValue ? String.Empty : StringUtil.DateTimeToString(PermitEffDt))) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitExpDt == DateTime.MinValue ? String.Empty : StringUtil.DateTimeToString(PermitExpDt))) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((PermitStatInd == null) ? String.Empty : PermitStatInd.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((LastUpdUserid == null) ? String.Empty : LastUpdUserid.Trim()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption((Office_id == null) ? String.Empty : Office_id.Trim()) + "##";
            // The two extra sequence numbers sit between Office_id and TransStatusInd, and
            // setObject reads them at the same positions.
            inputString = inputString + dtoencrypt.stringEncryption(SecondSeqNbr.ToString()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(ThirdSeqNbr.ToString()) + "##";
            inputString = inputString + dtoencrypt.stringEncryption(TransStatusInd == null ? "" : TransStatusInd.Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return inputString;
    }

    /// <summary>
    /// Decrypts the string and assigns the fifteen pieces through the properties, advancing j once
    /// per field in the order getString used. If a piece in an int position is not numeric,
    /// Convert.ToInt32 throws and the exception is rethrown. The fields assigned before it stay
    /// changed.
    /// </summary>
    public void setObject(String tempString)
    {
        // Fifteen matches the number of fields getString writes, and it is passed to
        // stringDecryption along with the string.
        int i = 15;
        String[] decryptArray = new String[i];
        DtoEncryptDecrypt dtoencrypt = new DtoEncryptDecrypt();
        try
        {
            int j = 0;
            decryptArray = dtoencrypt.stringDecryption(tempString, i);
            BaseJur = decryptArray[j++];
            PermitCd = decryptArray[j++];
            PermitSeqNbr = Convert.ToInt32(decryptArray[j++]);
            PermitName = decryptArray[j++];
            PermitNameFr = decryptArray[j++];
            PermitDesc = decryptArray[j++];
            // All three dates go through StringUtil.ConvertToDateTime, the helper paired with the
            // StringUtil.DateTimeToString formatting in getString. The empty piece produced for an
            // unset date is passed to it unchanged.
            PermitEffDt = StringUtil.ConvertToDateTime(decryptArray[j++]);
            PermitExpDt = StringUtil.ConvertToDateTime(decryptArray[j++]);
            PermitStatInd = decryptArray[j++];
            LastUpdTs = StringUtil.ConvertToDateTime(decryptArray[j++]);
            LastUpdUserid = decryptArray[j++];
            Office_id = decryptArray[j++];
            // SecondSeqNbr and ThirdSeqNbr are parsed with Convert.ToInt32, which matches the
            // digit strings getString wrote for them.
            SecondSeqNbr = Convert.ToInt32(decryptArray[j++]);
            ThirdSeqNbr = Convert.ToInt32(decryptArray[j++]);
            TransStatusInd = decryptArray[j++];
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
