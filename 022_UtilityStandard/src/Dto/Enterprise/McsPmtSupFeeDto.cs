/*
 * Holds one fee record and exposes each value both as a property and as a get/set method pair that
 * share the same backing field, so callers can mix the two styles freely. getString encrypts the
 * twelve values one at a time through DtoEncryptDecrypt and appends "##" after each. setObject
 * decrypts such a string into twelve pieces and assigns them back by position. The write order in
 * getString, the read order in setObject and numCols = 12 must change together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsPmtSupFeeDto
    {
	    private int accountNbr;
	    private decimal admFeeM;
	    private string admFeeType;
	    private short flExpCcyy;
	    private short flNbr;
	    private DateTime lastUpdTs;
	    private string lastUpdUserid;
	    private string officeId;
	    private decimal oriFeeM;
	    private short supNbr;
	    private string waiveF;
	    private string workstationId;

	    public McsPmtSupFeeDto()
	    {
	    }

	    /// <summary>
	    /// Copies all twelve fields from the source, and a null argument throws
	    /// NullReferenceException. Strings are shared, but because they are immutable the two
	    /// objects still evolve independently.
	    /// </summary>
	    public McsPmtSupFeeDto(McsPmtSupFeeDto mcsPmtSupFee)
	    {
		    this.accountNbr = mcsPmtSupFee.AccountNbr;
		    this.admFeeM = mcsPmtSupFee.AdmFeeM;
		    this.admFeeType = mcsPmtSupFee.AdmFeeType;
		    this.flExpCcyy = mcsPmtSupFee.FlExpCcyy;
		    this.flNbr = mcsPmtSupFee.FlNbr;
		    this.lastUpdTs = mcsPmtSupFee.LastUpdTs;
		    this.lastUpdUserid = mcsPmtSupFee.LastUpdUserid;
		    this.officeId = mcsPmtSupFee.OfficeId;
		    this.oriFeeM = mcsPmtSupFee.OriFeeM;
		    this.supNbr = mcsPmtSupFee.SupNbr;
		    this.waiveF = mcsPmtSupFee.WaiveF;
		    this.workstationId = mcsPmtSupFee.WorkstationId;
	    }

	    public int AccountNbr
	    {
		    get => this.accountNbr;
		    set => this.accountNbr = value;
	    }

	    /// <summary>
	    /// Method-style accessor kept beside the AccountNbr property. Both touch accountNbr, so a
	    /// value stored one way is read back the other way; the same holds for every pair below.
	    /// </summary>
	    public int getAccountNbr()
	    {
		    return this.accountNbr;
	    }

	    public void setAccountNbr(int value)
	    {
		    this.accountNbr = value;
	    }

	    public decimal AdmFeeM
	    {
		    get => this.admFeeM;
		    set => this.admFeeM = value;
	    }

	    public decimal getAdmFeeM()
	    {
		    return this.admFeeM;
	    }

	    public void setAdmFeeM(decimal value)
	    {
		    this.admFeeM = value;
	    }

	    public string AdmFeeType
	    {
		    get => this.admFeeType;
		    set => this.admFeeType = value;
	    }

	    public string getAdmFeeType()
	    {
		    return this.admFeeType;
	    }

	    public void setAdmFeeType(string value)
	    {
		    this.admFeeType = value;
	    }

	    public short FlExpCcyy
	    {
		    get => this.flExpCcyy;
		    set => this.flExpCcyy = value;
	    }

	    public short getFlExpCcyy()
	    {
		    return this.flExpCcyy;
	    }

	    public void setFlExpCcyy(short value)
	    {
		    this.flExpCcyy = value;
	    }

	    public short FlNbr
	    {
		    get => this.flNbr;
		    set => this.flNbr = value;
	    }

	    public short getFlNbr()
	    {
		    return this.flNbr;
	    }

	    public void setFlNbr(short value)
	    {
		    this.flNbr = value;
	    }

	    public DateTime LastUpdTs
	    {
		    get => this.lastUpdTs;
		    set => this.lastUpdTs = value;
	    }

	    public DateTime getLastUpdTs()
	    {
		    return this.lastUpdTs;
	    }

	    public void setLastUpdTs(DateTime value)
	    {
		    this.lastUpdTs = value;
	    }

	    public string LastUpdUserid
	    {
		    get => this.lastUpdUserid;
		    set => this.lastUpdUserid = value;
	    }

	    /// <summary>
	    /// Named getLastUpdUserId while the property is LastUpdUserid; both read and write
	    /// lastUpdUserid.
	    /// </summary>
	    public string getLastUpdUserId()
	    {
		    return this.lastUpdUserid;
	    }

	    public void setLastUpdUserId(string value)
	    {
		    this.lastUpdUserid = value;
	    }

	    public string OfficeId
	    {
		    get => this.officeId;
		    set => this.officeId = value;
	    }

	    public string getOfficeId()
	    {
		    return this.officeId;
	    }

	    public void setOfficeId(string value)
	    {
		    this.officeId = value;
	    }

	    public decimal OriFeeM
	    {
		    get => this.oriFeeM;
		    set => this.oriFeeM = value;
	    }

	    public decimal getOriFeeM()
	    {
		    return this.oriFeeM;
	    }

	    public void setOriFeeM(decimal value)
	    {
		    this.oriFeeM = value;
	    }

	    public short SupNbr
	    {
		    get => this.supNbr;
		    set => this.supNbr = value;
	    }

	    public short getSupNbr()
	    {
		    return this.supNbr;
	    }

	    public void setSupNbr(short value)
	    {
		    this.supNbr = value;
	    }

	    public string WaiveF
	    {
		    get => this.waiveF;
		    set => this.waiveF = value;
	    }

	    public string getWaiveF()
	    {
		    return this.waiveF;
	    }

	    public void setWaiveF(string value)
	    {
		    this.waiveF = value;
	    }

	    public string WorkstationId
	    {
		    get => this.workstationId;
		    set => this.workstationId = value;
	    }

	    public string getWorkstationId()
	    {
		    return this.workstationId;
	    }

	    public void setWorkstationId(string value)
	    {
		    this.workstationId = value;
	    }


        /// <summary>
        /// Produces the encrypted, "##"-terminated form consumed by setObject. Strings are trimmed
        /// with null becoming empty, numbers use Convert.ToString, and a MinValue timestamp becomes
        /// an empty segment. With AccountNbr = 1001, the first segment is the encryption of "1001"
        /// followed by "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();
            try
            {
                tempString += dtob.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Convert.ToString on a decimal formats with the current culture, so 12.50 may
                // come out as "12.50" or "12,50" depending on the thread's settings.
                tempString += dtob.stringEncryption(Convert.ToString(AdmFeeM)) + "##";
                tempString += dtob.stringEncryption(AdmFeeType == null ? "" : AdmFeeType.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(FlNbr)) + "##";
                // A timestamp that was never set holds MinValue and is written as empty rather
                // than formatted.
                tempString += dtob.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtob.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtob.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(OriFeeM)) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempString += dtob.stringEncryption(WaiveF == null ? "" : WaiveF.Trim()) + "##";
                tempString += dtob.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Exceptions from the encryption helper reach the caller unchanged in type.
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Restores the fields from a getString result by position. The sequence must mirror
        /// getString, because a shifted entry misassigns every later field or fails a numeric
        /// conversion.
        /// </summary>
        public void setObject(string tempString)
        {
            // Equals the twelve segments getString emits, and tells stringDecryption how many
            // pieces to return.
            int numCols = 12;
            string[] tempString1 = new string[numCols];
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempString1 = dtob.stringDecryption(tempString, numCols);
                // Convert.ToInt32 yields 0 for a null piece and throws FormatException for an
                // empty or non-numeric one.
                AccountNbr = Convert.ToInt32(tempString1[i++]);
                // Convert.ToDecimal parses with the current culture, so an amount round-trips only
                // when writer and reader format decimals alike.
                AdmFeeM = Convert.ToDecimal(tempString1[i++]);
                AdmFeeType = tempString1[i++];
                // Convert.ToInt16 throws OverflowException for text outside the short range of
                // -32768 to 32767.
                FlExpCcyy = Convert.ToInt16(tempString1[i++]);
                FlNbr = Convert.ToInt16(tempString1[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempString1[i++]);
                LastUpdUserid = tempString1[i++];
                OfficeId = tempString1[i++];
                OriFeeM = Convert.ToDecimal(tempString1[i++]);
                SupNbr = Convert.ToInt16(tempString1[i++]);
                WaiveF = tempString1[i++];
                WorkstationId = tempString1[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
