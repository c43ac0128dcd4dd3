/*
 * Carries a permit's default fee definition (base jurisdiction, permit code and sequence, fee type
 * and calculation logic, effective and expiry dates, admin and formula amounts, audit columns and
 * office id) between objects, either through a copy constructor or through an encrypted text form.
 * getString encrypts twelve values one at a time with DtoEncryptDecrypt and appends "##" after
 * each. setObject hands such a string and the count 12 to stringDecryption and assigns the tokens
 * back by position. Most fields can be reached through both a property and a get/set pair that
 * share one backing field.
 */
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;
using System.Linq;

/// <summary>
/// This class covers the mapping for table PERMIT_DEF_FEE and used to transfer data between the PERMIT_DEF_FEE
/// table and the user interface irp and the permit object.
/// </summary>
/// <remarks>
/// The aggregation relationship is described in following figure.
/// <PRE>
/// +----------------------------+
/// |PERMIT_DEF_FEE    |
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
public class PermitDefFeeDto
{

    //***************************************************
    // Java Field
    //***************************************************


    private string baseJur;

    private string permitCd;

    private int permitSeqNbr;

    private string feeType;

    private string feeCalLogic;

    /// <summary>
    /// DateTime.MinValue is treated as no date. getString writes it as an empty token, and
    /// setObject turns an empty token back into MinValue.
    /// </summary>
    private DateTime defFeeEffDt;

    private DateTime defFeeExpDt;

    /// <summary>
    /// The amount is written with the IrpDto.numberFormat format string and read back with
    /// Convert.ToDecimal.
    /// </summary>
    private decimal adminFee;

    private decimal formulaFee;

    private DateTime lastUpdTs;

    private string lastUpdUserid;

    /// <summary>
    /// This and feeOperation have only properties. The copy constructor does not copy them and
    /// getString does not write them, so neither value is carried by those transfers.
    /// </summary>
    private string feeCategory;

    private string feeOperation;

    /// <summary>
    /// This is serialized as the twelfth and last token.
    /// </summary>
    private string office_id;

    //***************************************************

    //  Standard constructors
    //***************************************************
    public PermitDefFeeDto()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public PermitDefFeeDto(PermitDefFeeDto PermitDefFee)
    {
        // Copies twelve values through the get methods, so feeCategory and feeOperation stay null
        // in the new object. A null argument throws NullReferenceException on this first read.
        baseJur = PermitDefFee.getBaseJur();
        permitCd = PermitDefFee.getPermitCd();
        permitSeqNbr = PermitDefFee.getPermitSeqNbr();
        feeType = PermitDefFee.getFeeType();
        feeCalLogic = PermitDefFee.getFeeCalLogic();
        defFeeEffDt = PermitDefFee.getDefFeeEffDt();
        defFeeExpDt = PermitDefFee.getDefFeeExpDt();
        adminFee = PermitDefFee.getAdminFee();
        formulaFee = PermitDefFee.getFormulaFee();
        lastUpdTs = PermitDefFee.getLastUpdTs();
        lastUpdUserid = PermitDefFee.getLastUpdUserid();
        office_id = PermitDefFee.getOffice_id();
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

    public string FeeType
    {
        get { return feeType; }
        set { feeType = value; }
    }

    public string getFeeType()
    {
        return feeType;
    }

    public void setFeeType(string value)
    {
        feeType = value;
    }

    public string FeeCalLogic
    {
        get { return feeCalLogic; }
        set { feeCalLogic = value; }
    }

    public string getFeeCalLogic()
    {
        return feeCalLogic;
    }

    public void setFeeCalLogic(string value)
    {
        feeCalLogic = value;
    }

    public DateTime DefFeeEffDt
    {
        get { return defFeeEffDt; }
        set { defFeeEffDt = value; }
    }

    public DateTime getDefFeeEffDt()
    {
        return defFeeEffDt;
    }

    public void setDefFeeEffDt(DateTime value)
    {
        defFeeEffDt = value;
    }

    public DateTime DefFeeExpDt
    {
        get { return defFeeExpDt; }
        set { defFeeExpDt = value; }
    }

    public DateTime getDefFeeExpDt()
    {
        return defFeeExpDt;
    }

    public void setDefFeeExpDt(DateTime value)
    {
        defFeeExpDt = value;
    }

    public decimal AdminFee
    {
        get { return adminFee; }
        set { adminFee = value; }
    }

    public decimal getAdminFee()
    {
        return adminFee;
    }

    public void setAdminFee(decimal value)
    {
        adminFee = value;
    }

    public decimal FormulaFee
    {
        get { return formulaFee; }
        set { formulaFee = value; }
    }

    public decimal getFormulaFee()
    {
        return formulaFee;
    }

    public void setFormulaFee(decimal value)
    {
        formulaFee = value;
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

    //DF_1799 Code Beg.
    public string FeeCategory
    {
        get { return feeCategory; }
        set { feeCategory = value; }
    }

    public string FeeOperation
    {
        get { return feeOperation; }
        set { feeOperation = value; }
    }
    //DF_1799 Code End.
    public string Office_id
    {
        get { return office_id; }
        set { office_id = value; }
    }
    /// <summary>
    /// The parameter has the same name as the field, so this. is needed to assign the field rather
    /// than assign the parameter to itself.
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
        // Each field is encrypted on its own and followed by "##". setObject reads the tokens by
        // position, so this order and the count of 12 there must change together.
        string strRetValue = "";
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getBaseJur() == null) ? "" : getBaseJur().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getPermitCd() == null) ? "" : getPermitCd().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(Convert.ToString(getPermitSeqNbr())) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getFeeType() == null) ? "" : getFeeType().Trim()) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getFeeCalLogic() == null) ? "" : getFeeCalLogic().Trim()) + "##";
            // Dates equal to DateTime.MinValue are written as empty tokens, and other dates go
            // through StringUtil.DateTimeToString.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getDefFeeEffDt() != DateTime.MinValue) ? StringUtil.DateTimeToString(getDefFeeEffDt()) : "") + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption((getDefFeeExpDt() != DateTime.MinValue) ? StringUtil.DateTimeToString(getDefFeeExpDt()) : "") + "##";
            // Amounts are formatted with IrpDto.numberFormat before encryption. setObject parses
            // them with Convert.ToDecimal, so that format must produce text Convert.ToDecimal
            // accepts, or reading the object back throws.
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(getAdminFee().ToString(IrpDto.numberFormat)) + "##";
            strRetValue = strRetValue + objBoEncrypt.stringEncryption(getFormulaFee().ToString(IrpDto.numberFormat)) + "##";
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
        // This must equal the twelve values getString writes. It is handed to stringDecryption,
        // and the assignments below read exactly that many tokens.
        const int tokenSize = 12;
        string[] tokens = new string[tokenSize];
        DtoEncryptDecrypt objBoEncrypt = new DtoEncryptDecrypt();
        try
        {
            int index = 0;
            tokens = objBoEncrypt.stringDecryption(tempString, tokenSize);

            setBaseJur(tokens[index++]);
            setPermitCd(tokens[index++]);
            setPermitSeqNbr(Convert.ToInt32(tokens[index++]));
            setFeeType(tokens[index++]);
            setFeeCalLogic(tokens[index++]);
            // Each date token goes into a local first, so that an empty token can become
            // DateTime.MinValue without calling StringUtil.ConvertToDateTime. This mirrors the
            // empty token getString writes, so an unset date survives a round trip as MinValue.
            string defFeeEffDtToken = tokens[index++];
            setDefFeeEffDt(defFeeEffDtToken == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(defFeeEffDtToken));
            string defFeeExpDtToken = tokens[index++];
            setDefFeeExpDt(defFeeExpDtToken == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(defFeeExpDtToken));
            // Convert.ToDecimal throws FormatException on text that is not a number, and an empty
            // token is not mapped to zero here.
            setAdminFee(Convert.ToDecimal(tokens[index++]));
            setFormulaFee(Convert.ToDecimal(tokens[index++]));
            string lastUpdTsToken = tokens[index++];
            setLastUpdTs(lastUpdTsToken == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(lastUpdTsToken));
            setLastUpdUserid(tokens[index++]);
            // This is the last of the twelve tokens.
            setOffice_id(tokens[index++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
