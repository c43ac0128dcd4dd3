/*
 * Holds one payment record of nine fields, each exposed both as a property and as a get/set method
 * pair over the same field. A copy constructor copies all nine. getString encrypts the text form
 * of each field with DtoEncryptDecrypt and joins the results with "##". setObject asks
 * DtoEncryptDecrypt.stringDecryption for the nine parts of such a string and parses them back.
 * Both methods follow the declaration order, so they must change together.
 */
using System;

namespace Utility.Standard.Dto.OO;

public class McsCommonPayDto
{
    private int can;
    private int cartId;
    /// <summary>
    /// The string fields start as null despite null!. getString writes a null as an empty part, so
    /// a round trip turns null into an empty string.
    /// </summary>
    private string elecDelDetail = null!;
    private string elecDelType = null!;
    private int invoiceNbr;
    private DateTime lastUpdTs;
    private string lastUpdUserid = null!;
    private string refNbr = null!;
    private string status = null!;

    public McsCommonPayDto()
    {
    }

    /// <summary>
    /// Copies all nine fields from the source through its get methods. A null source throws
    /// NullReferenceException.
    /// </summary>
    public McsCommonPayDto(McsCommonPayDto mcsCommonPay)
    {
        can = mcsCommonPay.getCan();
        cartId = mcsCommonPay.getCartId();
        elecDelDetail = mcsCommonPay.getElecDelDetail();
        elecDelType = mcsCommonPay.getElecDelType();
        invoiceNbr = mcsCommonPay.getInvoiceNbr();
        lastUpdTs = mcsCommonPay.getLastUpdTs();
        lastUpdUserid = mcsCommonPay.getLastUpdUserid();
        refNbr = mcsCommonPay.getRefNbr();
        status = mcsCommonPay.getStatus();
    }

    public int Can
    {
        get { return can; }
        set { can = value; }
    }

    public int getCan()
    {
        return can;
    }

    public void setCan(int value)
    {
        can = value;
    }

    public int CartId
    {
        get { return cartId; }
        set { cartId = value; }
    }

    public int getCartId()
    {
        return cartId;
    }

    public void setCartId(int value)
    {
        cartId = value;
    }

    public string? ElecDelDetail
    {
        get { return elecDelDetail; }
        set { elecDelDetail = value; }
    }

    public string? getElecDelDetail()
    {
        return elecDelDetail;
    }

    public void setElecDelDetail(string value)
    {
        elecDelDetail = value;
    }

    public string ElecDelType
    {
        get { return elecDelType; }
        set { elecDelType = value; }
    }

    public string getElecDelType()
    {
        return elecDelType;
    }

    public void setElecDelType(string value)
    {
        elecDelType = value;
    }

    public int InvoiceNbr
    {
        get { return invoiceNbr; }
        set { invoiceNbr = value; }
    }

    public int getInvoiceNbr()
    {
        return invoiceNbr;
    }

    public void setInvoiceNbr(int value)
    {
        invoiceNbr = value;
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

    public string? RefNbr
    {
        get { return refNbr; }
        set { refNbr = value; }
    }

    public string? getRefNbr()
    {
        return refNbr;
    }

    public void setRefNbr(string value)
    {
        refNbr = value;
    }

    public string Status
    {
        get { return status; }
        set { status = value; }
    }

    public string getStatus()
    {
        return status;
    }

    public void setStatus(string value)
    {
        status = value;
    }

    /// <summary>
    /// Writes can, cartId and invoiceNbr as plain integer text and trims the strings, writing a
    /// null string as empty. lastUpdTs is written with the culture-dependent default
    /// DateTime.ToString, or as empty when it equals DateTime.MinValue. Every part, the last
    /// included, is followed by "##".
    /// </summary>
    public string getString()
    {
        string returnStr = "";

        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            // Integers are always written, so zero is encoded as "0" rather than as an empty part.
            // For example, can = 0 and cartId = 15 give an encrypted "0" and an encrypted "15".
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCan())) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCartId())) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getElecDelDetail() == null ? "" : getElecDelDetail().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getElecDelType() == null ? "" : getElecDelType().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getInvoiceNbr())) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getRefNbr() == null ? "" : getRefNbr().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getStatus() == null ? "" : getStatus().Trim()) + "##";

        }
        catch (Exception ex)
        {
            throw ex;
        }

        return returnStr;
    }

    /// <summary>
    /// Rebuilds the fields from a getString result. The part count of nine must change whenever
    /// getString gains or loses a field.
    /// </summary>
    public void setObject(string tempString)
    {
        int arraySize = 9;

        string[] stringPart = new string[arraySize];

        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            int i = 0;

            stringPart = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);

            // Integer parts go through Convert.ToInt32, which throws FormatException on an empty
            // or non-numeric part. Fields assigned before the failing part keep their new values.
            setCan(Convert.ToInt32(stringPart[i++]));
            setCartId(Convert.ToInt32(stringPart[i++]));
            setElecDelDetail(stringPart[i++]);
            setElecDelType(stringPart[i++]);
            setInvoiceNbr(Convert.ToInt32(stringPart[i++]));
            // The post-increment reads part 5 and moves i to 6, so stringPart[i - 1] reads part 5
            // again for parsing. An empty part gives DateTime.MinValue. Parsing uses the current
            // culture, so it matches the ToString in getString only under the same culture.
            setLastUpdTs(stringPart[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringPart[i - 1]));
            setLastUpdUserid(stringPart[i++]);
            setRefNbr(stringPart[i++]);
            setStatus(stringPart[i++]);
        }
        catch (Exception ex)
        {
            // Any decryption or parse failure reaches the caller.
            throw ex;
        }

    }
}
