/*
 * Holds a permit's special field values (account, permit code and year, supplement numbers,
 * screen, control and field ids, the field value, audit columns, office, row id and month) and
 * moves them between objects in two ways: a copy constructor and an encrypted text form. getString
 * encrypts fourteen values one at a time with DtoEncryptDecrypt and appends "##" after each one.
 * setObject passes such a string, with the count 14, to stringDecryption and assigns the returned
 * tokens back in the same order. Most values can be reached through both a property and a get/set
 * method pair; both routes use the same backing field, so callers may mix them.
 */
using GenUtil.Util;
using System;
using System.Linq;

/// <summary>
/// This class covers the mapping for table MCS_PMT_SPCL_CTRL_VAL and used to transfer data between the PMT_SPCL_CTRL_VAL
/// table and the user interface irp and the permit object.
/// </summary>
/// <remarks>
/// The aggregation relationship is described in following figure.
/// <PRE>
///    +----------------------------+
///    |MCS_PMT_SPCL_CTRL_VAL       |
///    +----------------------------+
///    |    IRP and Permit          |
///    +------------+---------------+
///                 |
///    +------------+---------------+
///    |        This DTO            |
///    +----------------------------+
/// </PRE>
/// </remarks>
///
public class McsPermitSpecialFieldValueDto
{
    //***************************************************
    // Java Field
    //***************************************************
    private int accountNbr;

    /// <summary>
    /// getString trims this value and writes null as an empty string, so after a round trip a null
    /// code comes back as "".
    /// </summary>
    private string permitCd;

    private short permitCcyy;

    private int supSeqNbr;

    private short supNbr;

    private int screenId;

    private int userControlId;

    private int specialFieldId;

    private string fieldValue;

    private string fieldName;

    /// <summary>
    /// DateTime.MinValue, the default for a new object, is treated as unset, and getString writes
    /// it as an empty token.
    /// </summary>
    private DateTime lastUpdTs;

    private string lastUpdUserid;

    /// <summary>
    /// This field and the two below have only properties and no get/set method pair.
    /// </summary>
    private string officeId;

    private int rowId;

    private short permitMm;

    //***************************************************

    //  Standard constructors
    //***************************************************

    public McsPermitSpecialFieldValueDto()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public McsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValue)
    {
        // Copies field by field. A null argument throws NullReferenceException on this first read.
        // String fields end up referring to the same string instances, and because strings are
        // immutable, later changes to either object do not affect the other.
        accountNbr = mcsPermitSpecialFieldValue.getAccountNbr();
        permitCd = mcsPermitSpecialFieldValue.getPermitCd();
        permitCcyy = mcsPermitSpecialFieldValue.getPermitCcyy();
        supSeqNbr = mcsPermitSpecialFieldValue.getSupSeqNbr();
        supNbr = mcsPermitSpecialFieldValue.getSupNbr();
        screenId = mcsPermitSpecialFieldValue.getScreenId();
        userControlId = mcsPermitSpecialFieldValue.getUserControlId();
        specialFieldId = mcsPermitSpecialFieldValue.getSpecialFieldId();
        fieldValue = mcsPermitSpecialFieldValue.getFieldValue();
        fieldName = mcsPermitSpecialFieldValue.getFieldName();
        lastUpdTs = mcsPermitSpecialFieldValue.getLastUpdTs();
        lastUpdUserid = mcsPermitSpecialFieldValue.getLastUpdUserid();
        // The last three values go through properties because they have no get/set methods.
        RowId = mcsPermitSpecialFieldValue.RowId;
        OfficeId = mcsPermitSpecialFieldValue.OfficeId;
        PermitMm = mcsPermitSpecialFieldValue.PermitMm;
    }

    //***************************************************
    // Accessors
    //***************************************************

    public int AccountNbr
    {
        get { return accountNbr; }
        set { accountNbr = value; }
    }

    public int getAccountNbr()
    {
        return accountNbr;
    }

    public void setAccountNbr(int value)
    {
        accountNbr = value;
    }

    public string PermitCd
    {
        get { return permitCd; }
        set { permitCd = value; }
    }

    public string getPermitCd()
    {
        return permitCd;
    }

    public void setPermitCd(string value)
    {
        permitCd = value;
    }

    public short PermitCcyy
    {
        get { return permitCcyy; }
        set { permitCcyy = value; }
    }

    public short getPermitCcyy()
    {
        return permitCcyy;
    }

    public void setPermitCcyy(short value)
    {
        permitCcyy = value;
    }

    public int SupSeqNbr
    {
        get { return supSeqNbr; }
        set { supSeqNbr = value; }
    }

    public int getSupSeqNbr()
    {
        return supSeqNbr;
    }

    public void setSupSeqNbr(int value)
    {
        supSeqNbr = value;
    }

    public short SupNbr
    {
        get { return supNbr; }
        set { supNbr = value; }
    }

    public short getSupNbr()
    {
        return supNbr;
    }

    public void setSupNbr(short value)
    {
        supNbr = value;
    }

    public int ScreenId
    {
        get { return screenId; }
        set { screenId = value; }
    }

    public int getScreenId()
    {
        return screenId;
    }

    public void setScreenId(int value)
    {
        screenId = value;
    }

    public int UserControlId
    {
        get { return userControlId; }
        set { userControlId = value; }
    }

    public int getUserControlId()
    {
        return userControlId;
    }

    public void setUserControlId(int value)
    {
        userControlId = value;
    }

    public int SpecialFieldId
    {
        get { return specialFieldId; }
        set { specialFieldId = value; }
    }

    public int getSpecialFieldId()
    {
        return specialFieldId;
    }

    public void setSpecialFieldId(int value)
    {
        specialFieldId = value;
    }

    public string FieldValue
    {
        get { return fieldValue; }
        set { fieldValue = value; }
    }

    public string getFieldValue()
    {
        return fieldValue;
    }

    public void setFieldValue(string value)
    {
        fieldValue = value;
    }

    public string FieldName
    {
        get { return fieldName; }
        set { fieldName = value; }
    }

    public string getFieldName()
    {
        return fieldName;
    }

    public void setFieldName(string value)
    {
        fieldName = value;
    }

    public DateTime LastUpdTs
    {
        get { return lastUpdTs; }
        set { lastUpdTs = value; }
    }

    public DateTime getLastUpdTs()
    {
        return lastUpdTs;
    }

    public void setLastUpdTs(DateTime value)
    {
        lastUpdTs = value;
    }

    public string LastUpdUserid
    {
        get { return lastUpdUserid; }
        set { lastUpdUserid = value; }
    }

    public string getLastUpdUserid()
    {
        return lastUpdUserid;
    }

    public void setLastUpdUserid(string value)
    {
        lastUpdUserid = value;
    }

    public string OfficeId
    {
        get { return officeId; }
        set { officeId = value; }
    }

    public int RowId
    {
        get { return rowId; }
        set { rowId = value; }
    }

    public short PermitMm
    {
        get { return permitMm; }
        set { permitMm = value; }
    }

    /*
     This method will give string form of one object which later on can
     be converted back to the object via setObject(String )method
    */

    public string getString()
    {
        // Builds the result by appending, for each field, its encrypted text followed by "##".
        // This order is the contract that setObject reads back by position, so adding, removing or
        // moving a field here must be matched there and in its tokenSize.
        string strRetValue = "";
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {
            // Numbers pass through Convert.ToString, so an account number of 12345 is encrypted
            // from the text "12345".
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
            // Null becomes an empty string and other text is trimmed, so " AB " comes back from
            // setObject as "AB".
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getPermitCcyy())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getSupSeqNbr())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getSupNbr())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getScreenId())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getUserControlId())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getSpecialFieldId())) + "##";
            // FieldName is not written anywhere in this sequence, so setObject leaves whatever
            // FieldName the receiving object already held.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getFieldValue() == null) ? "" : getFieldValue().Trim()) + "##";
            // DateTime.MinValue is written as an empty token, and any other time is formatted by
            // StringUtil.DateTimeToString.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getLastUpdTs() != DateTime.MinValue) ? StringUtil.DateTimeToString(getLastUpdTs()) : "") + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(RowId.ToString()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
            // This is the fourteenth and last value, which matches tokenSize in setObject. The
            // field is read directly here and has the same storage as PermitMm.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(permitMm)) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return strRetValue;
    }

    /*
     This method will read the object values from the string form of one object
    */

    public void setObject(string tempString)
    {
        // This must equal the number of values getString writes, because it is passed to
        // stringDecryption and the assignments below consume exactly that many tokens by position.
        const int tokenSize = 14;
        string[] tokens = new string[tokenSize];
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {
            int index = 0;
            // Decryption and splitting happen inside stringDecryption, and the returned array
            // replaces the one allocated above. From here, index advances by one per assignment,
            // in getString's order.
            tokens = objBoEncrypt.stringDecryption(tempString, tokenSize);

            // Numeric tokens are parsed with Convert, so text that is not a number makes Convert
            // throw FormatException, and the catch block below throws it again.
            setAccountNbr(Convert.ToInt32(tokens[index++]));
            setPermitCd(tokens[index++]);
            setPermitCcyy(Convert.ToInt16(tokens[index++]));
            setSupSeqNbr(Convert.ToInt32(tokens[index++]));
            setSupNbr(Convert.ToInt16(tokens[index++]));
            setScreenId(Convert.ToInt32(tokens[index++]));
            setUserControlId(Convert.ToInt32(tokens[index++]));
            setSpecialFieldId(Convert.ToInt32(tokens[index++]));
            setFieldValue(tokens[index++]);
            // Unlike the other two DTOs, which map an empty date token to DateTime.MinValue, this
            // passes the token straight to StringUtil.ConvertToDateTime, including the empty token
            // that getString writes for MinValue.
            setLastUpdTs(StringUtil.ConvertToDateTime(tokens[index++]));
            setLastUpdUserid(tokens[index++]);
            RowId = Convert.ToInt32(tokens[index++]);
            OfficeId = tokens[index++];
            // This assigns the field directly rather than through PermitMm, and both reach the
            // same storage.
            permitMm = Convert.ToInt16(tokens[index++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
