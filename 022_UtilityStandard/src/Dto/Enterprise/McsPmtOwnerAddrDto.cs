/*
 * Holds one owner address record in plain fields and turns it into a single encrypted string and
 * back. getString encrypts each of the twenty values separately through DtoEncryptDecrypt and
 * appends "##" after every one, the last included. setObject passes that whole string to
 * DtoEncryptDecrypt.stringDecryption with a column count of 20 and assigns the returned pieces by
 * position. The two methods share nothing but the fields. They must list the fields in the same
 * order, and numCols must equal the number of segments written, so adding or moving a field means
 * editing both methods together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsPmtOwnerAddrDto
    {
	    private string addrLine1;
	    private string addrLine2;
	    private string addrType;
	    private int can;
	    private string city;
	    private string cityCd;
	    private string country;
	    private short flExpCcyy;
	    private string jur;
	    /// <summary>
	    /// Holds DateTime.MinValue until it is set; getString treats that value as absent and
	    /// writes an empty segment instead of a formatted date.
	    /// </summary>
	    private DateTime lastUpdTs;
	    private string lastUpdUserid;
	    private string officeId;
	    private short supNbr;
	    private string zip;
	    private int zipDpbc;
	    private string workStationId;
	    private string county;
	    private string countyCd;
	    private string attnTo;
	    private string validAddressInd;

	    public McsPmtOwnerAddrDto()
	    {
	    }

	    /// <summary>
	    /// Copies every field from the source instance. Strings are immutable, so later assignments
	    /// on either object do not affect the other. A null argument throws NullReferenceException
	    /// on the first property read.
	    /// </summary>
	    public McsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddr)
	    {
		    this.addrLine1 = mcsPmtOwnerAddr.AddrLine1;
		    this.addrLine2 = mcsPmtOwnerAddr.AddrLine2;
		    this.addrType = mcsPmtOwnerAddr.AddrType;
		    this.can = mcsPmtOwnerAddr.Can;
		    this.city = mcsPmtOwnerAddr.City;
		    this.cityCd = mcsPmtOwnerAddr.CityCd;
		    this.country = mcsPmtOwnerAddr.Country;
		    this.flExpCcyy = mcsPmtOwnerAddr.FlExpCcyy;
		    this.jur = mcsPmtOwnerAddr.Jur;
		    this.lastUpdTs = mcsPmtOwnerAddr.LastUpdTs;
		    this.lastUpdUserid = mcsPmtOwnerAddr.LastUpdUserid;
		    this.officeId = mcsPmtOwnerAddr.OfficeId;
		    this.supNbr = mcsPmtOwnerAddr.SupNbr;
		    this.zip = mcsPmtOwnerAddr.Zip;
		    this.zipDpbc = mcsPmtOwnerAddr.ZipDpbc;
		    this.workStationId = mcsPmtOwnerAddr.WorkStationId;
		    this.county = mcsPmtOwnerAddr.County;
		    this.countyCd = mcsPmtOwnerAddr.CountyCd;
		    // Assigned through the AttnTo property rather than its field; the setter only stores
		    // the value, so the effect matches the field assignments around it.
		    this.AttnTo = mcsPmtOwnerAddr.AttnTo;
		    this.validAddressInd = mcsPmtOwnerAddr.ValidAddressInd;
	    }

	    public string AddrLine1
	    {
		    get => this.addrLine1;
		    set => this.addrLine1 = value;
	    }

	    public string AddrLine2
	    {
		    get => this.addrLine2;
		    set => this.addrLine2 = value;
	    }

	    public string AddrType
	    {
		    get =>
			    this.addrType;
		    set => this.addrType = value;
	    }

	    public int Can
	    {
		    get => this.can;
		    set => this.can = value;
	    }

	    public string City
	    {
		    get => this.city;
		    set => this.city = value;
	    }

	    public string CityCd
	    {
		    get => this.cityCd;
		    set => this.cityCd = value;
	    }

	    public string Country
	    {
		    get => this.country;
		    set => this.country = value;
	    }

	    public short FlExpCcyy
	    {
		    get => this.flExpCcyy;
		    set => this.flExpCcyy = value;
	    }

	    public string Jur
	    {
		    get => this.jur;
		    set => this.jur = value;
	    }

	    public DateTime LastUpdTs
	    {
		    get => this.lastUpdTs;
		    set => this.lastUpdTs = value;
	    }

	    public string LastUpdUserid
	    {
		    get => this.lastUpdUserid;
		    set => this.lastUpdUserid = value;
	    }

	    public string OfficeId
	    {
		    get => this.officeId;
		    set => this.officeId = value;
	    }

	    public short SupNbr
	    {
		    get => this.supNbr;
		    set => this.supNbr = value;
	    }

	    public string Zip
	    {
		    get => this.zip;
		    set => this.zip = value;
	    }

	    public int ZipDpbc
	    {
		    get => this.zipDpbc;
		    set => this.zipDpbc = value;
	    }

	    public string WorkStationId
	    {
		    get => this.workStationId;
		    set => this.workStationId = value;
	    }

	    public string County
	    {
		    get => this.county;
		    set => this.county = value;
	    }

	    public string CountyCd
	    {
		    get => this.countyCd;
		    set => this.countyCd = value;
	    }

	    public string AttnTo
	    {
		    get => this.attnTo;
		    set => this.attnTo = value;
	    }

	    public string ValidAddressInd
	    {
		    get => this.validAddressInd;
		    set => this.validAddressInd = value;
	    }

        /// <summary>
        /// Builds the string that setObject reads back. Each value becomes text before encryption:
        /// most strings are trimmed with null becoming empty, numbers go through Convert.ToString,
        /// and a MinValue timestamp becomes empty. For example Can = 42 gives the text "42", which
        /// is encrypted and then followed by "##".
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();            
            try
            {
                tempString += dtob.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
                tempString += dtob.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
                tempString += dtob.stringEncryption(AddrType == null ? "" : AddrType.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += dtob.stringEncryption(City == null ? "" : City.Trim()) + "##";
                tempString += dtob.stringEncryption(CityCd == null ? "" : CityCd.Trim()) + "##";
                tempString += dtob.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempString += dtob.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                tempString += dtob.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtob.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtob.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempString += dtob.stringEncryption(Zip == null ? "" : Zip.Trim()) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(ZipDpbc)) + "##";
                tempString += dtob.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                // These four values go through StringUtil.trimToEmpty instead of the inline null
                // check used above. county and countyCd are read from the fields directly, which
                // the plain getters make equivalent to reading the properties.
                tempString += dtob.stringEncryption(StringUtil.trimToEmpty(county)) + "##";
                tempString += dtob.stringEncryption(StringUtil.trimToEmpty(countyCd)) + "##";
                tempString += dtob.stringEncryption(StringUtil.trimToEmpty(AttnTo)) + "##";
                tempString += dtob.stringEncryption(StringUtil.trimToEmpty(ValidAddressInd)) + "##";
            }
            catch (Exception ex)
            {
                // Any failure in an encryption call reaches the caller, and no partial string is
                // returned.
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the fields from a string produced by getString. Values are taken strictly by
        /// position, so the sequence here must match getString exactly; if one entry is out of
        /// step, every later field receives its neighbour's value.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the twenty segments getString writes, because stringDecryption is told to
            // split the input into this many pieces.
            int numCols = 20;
            string[] tempString1 = new string[numCols];
            DtoEncryptDecrypt dtob = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempString1 = dtob.stringDecryption(tempString, numCols);
                AddrLine1 = tempString1[i++];
                AddrLine2 = tempString1[i++];
                AddrType = tempString1[i++];
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for
                // non-numeric text such as an empty string. getString writes Can as a digit
                // string, so a well-formed round trip parses.
                Can = Convert.ToInt32(tempString1[i++]);
                City = tempString1[i++];
                CityCd = tempString1[i++];
                Country = tempString1[i++];
                // Convert.ToInt16 throws OverflowException outside -32768 to 32767. A value that
                // was written from a short field stays within that range.
                FlExpCcyy = Convert.ToInt16(tempString1[i++]);
                Jur = tempString1[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempString1[i++]);
                LastUpdUserid = tempString1[i++];
                OfficeId = tempString1[i++];
                SupNbr = Convert.ToInt16(tempString1[i++]);
                Zip = tempString1[i++];
                ZipDpbc = Convert.ToInt32(tempString1[i++]);
                WorkStationId = tempString1[i++];
                // Writes the backing fields directly, which has the same effect as setting the
                // County and CountyCd properties.
                county = tempString1[i++];
                countyCd = tempString1[i++];
                AttnTo = tempString1[i++];
                ValidAddressInd = tempString1[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
