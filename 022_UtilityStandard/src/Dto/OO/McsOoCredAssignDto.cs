/*
 * Holds one credential assignment record of eighteen values as plain properties over private
 * fields. The class is marked [DataContract] and also [Serializable]. The copy constructor copies
 * every value. getString encrypts the text form of each property with DtoEncryptDecrypt and joins
 * the pieces with "##", using StringUtil.DateTimeToString for the timestamps. setObject asks
 * DtoEncryptDecrypt.stringDecryption for the parts of such a string and assigns them back through
 * the properties in the same order, using StringUtil.ConvertToDateTime for the timestamps. Both
 * methods follow the declaration order, so a new field has to be added to both at the same
 * position.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO;

/// <summary>
/// Under [DataContract], DataContractSerializer writes only the [DataMember] properties and ignores
/// the fields and methods. [Serializable] marks the type for formatters that work on fields
/// instead.
/// </summary>
[Serializable]
[DataContract]
public class McsOoCredAssignDto
{
    private int accountNbr;
    private DateTime createTs;
    /// <summary>
    /// The string fields start as null despite null!. getString writes a null as empty and
    /// setObject stores the empty part as it is, so null does not survive a round trip.
    /// </summary>
    private string createUserid = null!;
    private string docRefNbr1 = null!;
    private string docRefNbr2 = null!;
    private string docType = null!;
    private DateTime lastUpdTs;
    private string lastUpdUserid = null!;
    private string officeId = null!;
    /// <summary>
    /// The short values are parsed back with Convert.ToInt16, whose range of -32768 to 32767 covers
    /// every value a short can hold, so they round-trip unchanged.
    /// </summary>
    private short permitCcyy;
    private string permitCd = null!;
    private string permitNbr = null!;
    private int seqNbr;
    private string status = null!;
    private short supNbr;
    private int uid;
    private short permitMm;
    private string workStationId = null!;

    public McsOoCredAssignDto()
    {
    }

    /// <summary>
    /// Copies all eighteen values. The first sixteen go straight to the fields and the last two go
    /// through their properties, which has the same effect because those setters only assign. A
    /// null source throws NullReferenceException.
    /// </summary>
    public McsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssign)
    {
        accountNbr = mcsOoCredAssign.AccountNbr;
        createTs = mcsOoCredAssign.CreateTs;
        createUserid = mcsOoCredAssign.CreateUserid;
        docRefNbr1 = mcsOoCredAssign.DocRefNbr1;
        docRefNbr2 = mcsOoCredAssign.DocRefNbr2;
        docType = mcsOoCredAssign.DocType;
        lastUpdTs = mcsOoCredAssign.LastUpdTs;
        lastUpdUserid = mcsOoCredAssign.LastUpdUserid;
        officeId = mcsOoCredAssign.OfficeId;
        permitCcyy = mcsOoCredAssign.PermitCcyy;
        permitCd = mcsOoCredAssign.PermitCd;
        permitNbr = mcsOoCredAssign.PermitNbr;
        seqNbr = mcsOoCredAssign.SeqNbr;
        status = mcsOoCredAssign.Status;
        supNbr = mcsOoCredAssign.SupNbr;
        uid = mcsOoCredAssign.Uid;
        PermitMm = mcsOoCredAssign.PermitMm;
        WorkStationId = mcsOoCredAssign.WorkStationId;
    }

    [DataMember]
    public int AccountNbr
    {
        get { return accountNbr; }
        set { accountNbr = value; }
    }

    [DataMember]
    public DateTime CreateTs
    {
        get { return createTs; }
        set { createTs = value; }
    }

    [DataMember]
    public string CreateUserid
    {
        get { return createUserid; }
        set { createUserid = value; }
    }

    [DataMember]
    public string? DocRefNbr1
    {
        get { return docRefNbr1; }
        set { docRefNbr1 = value; }
    }

    [DataMember]
    public string DocRefNbr2
    {
        get { return docRefNbr2; }
        set { docRefNbr2 = value; }
    }

    [DataMember]
    public string DocType
    {
        get { return docType; }
        set { docType = value; }
    }

    [DataMember]
    public DateTime LastUpdTs
    {
        get { return lastUpdTs; }
        set { lastUpdTs = value; }
    }

    [DataMember]
    public string LastUpdUserid
    {
        get { return lastUpdUserid; }
        set { lastUpdUserid = value; }
    }

    [DataMember]
    public string OfficeId
    {
        get { return officeId; }
        set { officeId = value; }
    }

    [DataMember]
    public short PermitCcyy
    {
        get { return permitCcyy; }
        set { permitCcyy = value; }
    }

    [DataMember]
    public string PermitCd
    {
        get { return permitCd; }
        set { permitCd = value; }
    }

    [DataMember]
    public string PermitNbr
    {
        get { return permitNbr; }
        set { permitNbr = value; }
    }

    [DataMember]
    public int SeqNbr
    {
        get { return seqNbr; }
        set { seqNbr = value; }
    }

    [DataMember]
    public string Status
    {
        get { return status; }
        set { status = value; }
    }

    [DataMember]
    public short SupNbr
    {
        get { return supNbr; }
        set { supNbr = value; }
    }

    [DataMember]
    public int Uid
    {
        get { return uid; }
        set { uid = value; }
    }

    [DataMember]
    public short PermitMm
    {
        get
        {
            return permitMm;
        }
        set
        {
            permitMm = value;
        }
    }

    [DataMember]
    public string WorkStationId
    {
        get
        {
            return workStationId;
        }
        set
        {
            workStationId = value;
        }
    }

    /// <summary>
    /// Builds eighteen encrypted parts, each followed by "##". Numbers are always written, so zero
    /// becomes "0". A DateTime.MinValue timestamp and a null string both become empty, and other
    /// strings are trimmed.
    /// </summary>
    public string getString()
    {
        var returnStr = "";

        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
            // Timestamps are formatted by StringUtil.DateTimeToString rather than
            // DateTime.ToString. Whatever text that helper produces must be read back by the
            // matching StringUtil.ConvertToDateTime in setObject.
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(DocRefNbr1 == null ? "" : DocRefNbr1.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(DocRefNbr2 == null ? "" : DocRefNbr2.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(DocType == null ? "" : DocType.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitCcyy)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(PermitNbr == null ? "" : PermitNbr.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SeqNbr)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(PermitMm)) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return returnStr;
    }

    /// <summary>
    /// Refills the properties from a getString result, reading the parts from index 0 upward with i
    /// advanced by each read.
    /// </summary>
    public void setObject(string tempString)
    {
        const int arraySize = 19;

        string[] stringPart = new string[arraySize];

        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            var i = 0;

            stringPart = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);

            // Convert.ToInt32 and Convert.ToInt16 throw FormatException on an empty or non-numeric
            // part and OverflowException when the value is out of range. Properties assigned
            // before the failure keep their new values.
            AccountNbr = Convert.ToInt32(stringPart[i++]);
            // Unlike getString, this side does no empty check for timestamps;
            // StringUtil.ConvertToDateTime decides what an empty part becomes.
            CreateTs = StringUtil.ConvertToDateTime(stringPart[i++]);
            CreateUserid = stringPart[i++];
            DocRefNbr1 = stringPart[i++];
            DocRefNbr2 = stringPart[i++];
            DocType = stringPart[i++];
            LastUpdTs = StringUtil.ConvertToDateTime(stringPart[i++]);
            LastUpdUserid = stringPart[i++];
            OfficeId = stringPart[i++];
            PermitCcyy = Convert.ToInt16(stringPart[i++]);
            PermitCd = stringPart[i++];
            PermitNbr = stringPart[i++];
            SeqNbr = Convert.ToInt32(stringPart[i++]);
            Status = stringPart[i++];
            SupNbr = Convert.ToInt16(stringPart[i++]);
            Uid = Convert.ToInt32(stringPart[i++]);
            // PermitMm is read from part 16 and WorkStationId from part 17, which matches the last
            // two values getString writes.
            PermitMm = Convert.ToInt16(stringPart[i++]);
            WorkStationId = stringPart[i++];
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
}
