/*
 * Holds one address record and converts most of its values to and from a single text form.
 * getString runs seventeen values through DtoEncryptDecrypt.stringEncryption in a fixed order,
 * each followed by "##". setObject gives that text to stringDecryption and assigns the pieces back
 * in the same order. The copy constructor and the two text methods cover the same seventeen
 * fields; TownShipId, Township and ValidAddressInd are carried only through their properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsIrRegOwnerAddrDto
    {
        private String addressType;
        private String addrLine1;
        private String addrLine2;
        private String city;
        private String cityCd;
        private String cnty;
        private String cntyCd;
        private String country;
        private String jur;
        private String townShipId;
        private String township;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private int regId;
        private String zip;
        private Int16 zipDpbc;
        /// <summary>
        /// Starts as "N" rather than null, so a new instance sends "N" from getString unless the
        /// value is set otherwise.
        /// </summary>
        private string cityLimitF = "N";
        private String validAddressInd;
        private String workStationId;

	    /// <summary>
	    /// Leaves cityLimitF at "N" and every other field at its default, including
	    /// DateTime.MinValue for lastUpdTs.
	    /// </summary>
	    public McsIrRegOwnerAddrDto()
	    {
            //Empty Block
	    }
        /// <summary>
        /// Copies seventeen fields from the source's properties, including cityLimitF, which
        /// overwrites the "N" default; a null source throws NullReferenceException.
        /// </summary>
        public McsIrRegOwnerAddrDto(McsIrRegOwnerAddrDto mcsIrRegOwnerAddr)
	    {
            this.addressType = mcsIrRegOwnerAddr.AddressType;
            this.addrLine1 = mcsIrRegOwnerAddr.AddrLine1;
            this.addrLine2 = mcsIrRegOwnerAddr.AddrLine2;
            this.city = mcsIrRegOwnerAddr.City;
            this.cityCd = mcsIrRegOwnerAddr.CityCd;
            this.cnty = mcsIrRegOwnerAddr.Cnty;
            this.cntyCd = mcsIrRegOwnerAddr.CntyCd;
            this.country = mcsIrRegOwnerAddr.Country;
            this.jur = mcsIrRegOwnerAddr.Jur;
            this.lastUpdTs = mcsIrRegOwnerAddr.LastUpdTs;
            this.lastUpdUserid = mcsIrRegOwnerAddr.LastUpdUserid;
            this.officeId = mcsIrRegOwnerAddr.OfficeId;
            this.regId = mcsIrRegOwnerAddr.RegId;
            this.zip = mcsIrRegOwnerAddr.Zip;
            this.zipDpbc = mcsIrRegOwnerAddr.ZipDpbc;
            this.cityLimitF = mcsIrRegOwnerAddr.CityLimitF;
            this.workStationId = mcsIrRegOwnerAddr.WorkStationId;

	    }

		public String AddressType
		{
			get { return addressType; }
            set { addressType = value; }
		}

		public String AddrLine1
		{
			get { return addrLine1; }
            set { addrLine1 = value; }
		}

		public String AddrLine2
		{
			get { return addrLine2; }
            set { addrLine2 = value; }
		}

		public String City
		{
			get { return city; }
            set { city = value; }
		}

		public String CityCd
		{
			get { return cityCd; }
            set { cityCd = value; }
		}

		public String Cnty
		{
			get { return cnty; }
            set { cnty = value; }
		}

		public String CntyCd
		{
			get { return cntyCd; }
            set { cntyCd = value; }
		}

		public String Country
		{
			get { return country; }
            set { country = value; }
		}

		public String Jur
		{
			get { return jur; }
            set { jur = value; }
		}

		public String TownShipId
		{
			get { return townShipId; }
            set { townShipId = value; }
		}

		public String Township
		{
			get { return township; }
            set { township = value; }
		}

		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
            set { lastUpdTs = value; }
		}

		public String LastUpdUserid
		{
			get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
		}

		public String OfficeId
		{
			get { return officeId; }
            set { officeId = value; }
		}

		public int RegId
		{
			get { return regId; }
            set { regId = value; }
		}

		public String Zip
		{
			get { return zip; }
            set { zip = value; }
		}

		public Int16 ZipDpbc
		{
			get { return zipDpbc; }
            set { zipDpbc = value; }
		}

		public String CityLimitF
		{
			get { return cityLimitF; }
            set { cityLimitF = value; }
		}

		public String ValidAddressInd
		{
			get { return validAddressInd; }
            set { validAddressInd = value; }
		}

		public String WorkStationId
		{
			get { return workStationId; }
            set { workStationId = value; }
		}

		/// <summary>
		/// Encodes each value separately and appends "##" after it, so seventeen values yield
		/// seventeen separators, the last one trailing.
		/// </summary>
		public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Null address strings become "" and the rest are trimmed, so "Main St  " and
                // "Main St" encode alike.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(City == null ? "" : City.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CityCd == null ? "" : CityCd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Cnty == null ? "" : Cnty.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CntyCd == null ? "" : CntyCd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                // DateTime.MinValue, the default of an unset timestamp, is written as "" instead
                // of a formatted date.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(RegId)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Zip == null ? "" : Zip.Trim()) + "##";
                // RegId and ZipDpbc always give numeric text here, which setObject turns back with
                // Convert.ToInt32 and Convert.ToInt16.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ZipDpbc)) + "##";
                // AddressType is written after Zip and ZipDpbc, not in declaration order, and
                // setObject reads it at the same position. These last three use Convert.ToString,
                // which returns a string argument unchanged, so they are not trimmed or turned
                // from null into "".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AddressType)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CityLimitF)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";

            }
            catch (Exception exception)
            {
                throw exception;
            }
            return tempString;
        }
        /// <summary>
        /// Restores the written fields from getString text: stringDecryption returns the pieces and
        /// i++ reads them in getString's order, so both methods must change together when a field
        /// is added or moved.
        /// </summary>
        public void setObject(string tempString)
        {
            // tempInt sizes the placeholder array and is passed with the text to stringDecryption,
            // whose result replaces the placeholder.
            int tempInt = 18;
            string[] stringArray = new string[tempInt];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, tempInt);
                AddrLine1 = stringArray[i++];
                AddrLine2 = stringArray[i++];
                City = stringArray[i++];
                CityCd = stringArray[i++];
                Cnty = stringArray[i++];
                CntyCd = stringArray[i++];
                Country = stringArray[i++];
                Jur = stringArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = stringArray[i++];
                OfficeId = stringArray[i++];
                // Convert.ToInt32 here and Convert.ToInt16 below throw FormatException on empty or
                // non-numeric pieces, and the catch rethrows it.
                RegId = Convert.ToInt32(stringArray[i++]);
                Zip = stringArray[i++];
                ZipDpbc = Convert.ToInt16(stringArray[i++]);
                this.AddressType = stringArray[i++];
                // Whatever piece arrives here replaces the "N" default of cityLimitF.
                CityLimitF = stringArray[i++];
                WorkStationId = stringArray[i++];
            }
            catch (Exception exception)
            {
                // Rethrows any failure; properties already assigned above keep their new values,
                // so the object may be left partly updated.
                throw exception;
            }
        }
    }
}
