/*
 * Carries a permit's screen settings (base jurisdiction, permit code and sequence, screen and user
 * control ids, a special condition text and audit columns) between objects, either through a copy
 * constructor or through an encrypted text form. getString encrypts nine values one by one with
 * DtoEncryptDecrypt and appends "##" after each. setObject passes a string in that form with the
 * count 9 to stringDecryption and assigns the returned tokens back in the same order. Each value
 * has one backing field shared by a property and a get/set method pair, so either route reads and
 * writes the same data.
 */
using GenUtil.Util;
using System;
using System.Linq;

/// <summary>
/// This class covers the mapping for table PERMIT_DEF_SCREEN and used to transfer data between the PERMIT_DEF_SCREEN
/// table and the user interface irp and the permit object.
/// </summary>
/// <remarks>
/// The aggregation relationship is described in following figure.
/// <PRE>
/// +----------------------------+
/// |PERMIT_DEF_SCREEN  |
/// +----------------------------+
/// |    IRP and Permit          |
/// +------------+---------------+
/// |
/// +------------+---------------+
/// |        This DTO            |
/// +----------------------------+
/// </PRE>
/// </remarks>
///
public class PermitDefScreenDto
{
    //***************************************************
    // Java Field
    //***************************************************

    private string baseJur;

    private string permitCd;

    private int permitSeqNbr;

    private int screenId;

    private int userControlId;

    /// <summary>
    /// getString trims this text and writes null as empty, so a round trip turns null into an empty
    /// string and drops surrounding spaces.
    /// </summary>
    private string specialCondition;

    /// <summary>
    /// DateTime.MinValue, the default, is treated as unset. getString writes it as an empty token
    /// and setObject restores it from one.
    /// </summary>
    private DateTime lastUpdTs;

    private string lastUpdUserid;

    private string office_id;

    //***************************************************

    //  Standard constructors
    //***************************************************

    public PermitDefScreenDto()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public PermitDefScreenDto(PermitDefScreenDto permitDefScreenDto)
    {
        // Copies all nine values through the get methods. A null argument throws
        // NullReferenceException on this first read.
        baseJur = permitDefScreenDto.getBaseJur();
        permitCd = permitDefScreenDto.getPermitCd();
        permitSeqNbr = permitDefScreenDto.getPermitSeqNbr();
        screenId = permitDefScreenDto.getScreenId();
        userControlId = permitDefScreenDto.getUserControlId();
        specialCondition = permitDefScreenDto.getSpecialCondition();
        lastUpdTs = permitDefScreenDto.getLastUpdTs();
        lastUpdUserid = permitDefScreenDto.getLastUpdUserid();
        office_id = permitDefScreenDto.getOffice_id();
    }

    //***************************************************
    // Accessors
    //***************************************************

    public string BaseJur
    {
        get { return baseJur; }
        set { baseJur = value; }
    }

    public string getBaseJur()
    {
        return baseJur;
    }

    public void setBaseJur(string value)
    {
        baseJur = value;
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

    public int PermitSeqNbr
    {
        get { return permitSeqNbr; }
        set { permitSeqNbr = value; }
    }

    public int getPermitSeqNbr()
    {
        return permitSeqNbr;
    }

    public void setPermitSeqNbr(int value)
    {
        permitSeqNbr = value;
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

    public string SpecialCondition
    {
        get { return specialCondition; }
        set { specialCondition = value; }
    }

    public string getSpecialCondition()
    {
        return specialCondition;
    }

    public void setSpecialCondition(string value)
    {
        specialCondition = value;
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

    public string Office_id
    {
        get { return office_id; }
        set { office_id = value; }
    }
    /// <summary>
    /// The parameter shadows the field, so this. is required for the assignment to reach the field.
    /// </summary>
    public void setOffice_id(string office_id)
    {
        this.office_id = office_id;
    }

    public string getOffice_id()
    {
        return office_id;
    }

    /*
     This method will give string form of one object which later on can
     be converted back to the object via setObject(String )method
    */

    public string getString()
    {
        // Appends each encrypted value followed by "##". setObject reads tokens purely by
        // position, so this order and its tokenSize of 9 must change together.
        string strRetValue = "";
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {

            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getBaseJur() == null) ? "" : getBaseJur().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
            // Integers are written as their decimal text; for example, a sequence number of 7 is
            // encrypted from "7".
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getScreenId())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getUserControlId())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getSpecialCondition() == null) ? "" : getSpecialCondition().Trim()) + "##";
            // DateTime.MinValue becomes an empty token, and any other value is formatted by
            // StringUtil.DateTimeToString.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getLastUpdTs() != DateTime.MinValue) ? StringUtil.DateTimeToString(getLastUpdTs()) : "") + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getOffice_id() == null) ? "" : getOffice_id().Trim()) + "##";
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
        // This must match the nine values getString writes, because stringDecryption receives it
        // and the assignments below consume that many tokens.
        const int tokenSize = 9;
        string[] tokens = new string[tokenSize];
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {
            int index = 0;
            tokens = objBoEncrypt.stringDecryption(tempString, tokenSize);

            setBaseJur(tokens[index++]);
            setPermitCd(tokens[index++]);
            // Convert.ToInt32 throws FormatException on text that is not a number, including an
            // empty token, and the catch block below throws it again.
            setPermitSeqNbr(Convert.ToInt32(tokens[index++]));
            setScreenId(Convert.ToInt32(tokens[index++]));
            setUserControlId(Convert.ToInt32(tokens[index++]));
            setSpecialCondition(tokens[index++]);
            // The token is held in a local so an empty token can map to DateTime.MinValue instead
            // of being parsed, which matches what getString writes for an unset time.
            string lastUpdTsToken = tokens[index++];
            setLastUpdTs(lastUpdTsToken == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(lastUpdTsToken));
            setLastUpdUserid(tokens[index++]);
            // This is the ninth and last token.
            setOffice_id(tokens[index++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
