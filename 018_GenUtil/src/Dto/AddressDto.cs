/*
 * Holds one address record and turns it into a single text string and back. getString encrypts
 * each of 19 values separately through DtoEncryptDecrypt and puts "##" after each one. setObject
 * hands such a string to the same helper's decryption with a slot count of 19, then assigns the
 * slots back in the same order. Each value lives in one private field that both a getX/setX pair
 * and a property read and write, so the two are interchangeable. equals compares only the postal
 * part of two addresses.
 */
using System;

using GenUtil.Util;

namespace GenUtil.Dto {
	//This class is used to store the Address properties associated with the Address table.
	[Serializable]
	public class AddressDto {
		private int accountNbr;
		private string appInd;
		private string typeInd;
		/// <summary>
		/// Written by getString through DateTime.ToBinary, which keeps both the ticks and the Kind,
		/// so setObject's FromBinary gives back the same value.
		/// </summary>
		private DateTime serviceTs;
		private short fltExpYear;
		private short fltExpMnth;
		private string lineOne;
		private string lineTwo;
		private string cityCd;
		private string cityDesc;
		private string juris;
		private string zip;
		private short fltNbr;
		private string countyCode;
		/// <summary>
		/// Not written by getString or read by setObject, so after setObject it keeps whatever
		/// value the instance already had.
		/// </summary>
		private string countyDesc;
		/// <summary>
		/// DateTime.MinValue, the default until set, means "no value": getString writes it as an
		/// empty slot and setObject turns an empty slot back into MinValue.
		/// </summary>
		private DateTime lastUpdTs;
		private string lastUpdUserId;

		private string country;
		private string validAddressInd;
		private int uid1;
		/// <summary>
		/// Like countyDesc, this is left out of the getString text and is not touched by setObject.
		/// </summary>
		private string addressTypeDesc;

		/// <summary>
		/// Public, unlike the other fields, and also reachable through getSupNo/setSupNo and SupNo.
		/// It is not part of the getString text either.
		/// </summary>
		public int supNo;

		private string officeId;

		public String getCountry() {
			return country;
		}

		public void setCountry(String country) {
			this.country = country;
		}

		public String Country {
			get { return country; }
			set { country = value; }
		}

		public String getCityDesc() {
			return cityDesc;
		}
		public void setCityDesc(String value) {
			cityDesc = value;
		}
		public String CityDesc {
			get { return cityDesc; }
			set { cityDesc = value; }
		}

		public string getLineOne() {
			return lineOne;
		}
		public void setLineOne(string value) {
			lineOne = value;
		}
		public string Line1 {
			get { return lineOne; }
			set { lineOne = value; }
		}

		public string getLineTwo() {
			return lineTwo;
		}
		public void setLineTwo(string value) {
			lineTwo = value;
		}
		public string Line2 {
			get { return lineTwo; }
			set { lineTwo = value; }
		}

		public string getZip() {
			return zip;
		}
		public void setZip(string value) {
			zip = value;
		}
		public string ZIP {
			get { return zip; }
			set { zip = value; }
		}

		public int getAccountNbr() {
			return accountNbr;
		}
		public void setAccountNbr(int value) {
			accountNbr = value;
		}
		public int AccountNbr {
			get {
				return accountNbr;
			}
			set {
				accountNbr = value;
			}
		}

		public int getSupNo() {
			return supNo;
		}
		public void setSupNo(int value) {
			supNo = value;
		}
		public int SupNo {
			get {
				return supNo;
			}
			set {
				supNo = value;
			}
		}

		public string getAppInd() {
			return appInd;
		}
		public void setAppInd(string value) {
			appInd = value;
		}
		public string AppInd {
			get {
				return appInd;
			}
			set {
				appInd = value;
			}
		}

		public string getCityCd() {
			return cityCd;
		}
		public void setCityCd(string value) {
			cityCd = value;
		}
		public string CityCd {
			get {
				return cityCd;
			}
			set {
				cityCd = value;
			}
		}

		public string getCountyCode() {
			return countyCode;
		}
		public void setCountyCode(string value) {
			countyCode = value;
		}
		public string CountyCode {
			get {
				return countyCode;
			}
			set {
				countyCode = value;
			}
		}

		public string getCountyDesc() {
			return countyDesc;
		}
		public void setCountyDesc(string CountyDesc) {
			countyDesc = CountyDesc;
		}
		public string CountyDesc {
			get {
				return countyDesc;
			}
			set {
				countyDesc = value;
			}
		}

		public short getFltExpMnth() {
			return fltExpMnth;
		}
		public void setFltExpMnth(short value) {
			fltExpMnth = value;
		}
		public short FltExpMonth {
			get {
				return fltExpMnth;
			}
			set {
				fltExpMnth = value;
			}
		}

		public short getFltExpYear() {
			return fltExpYear;
		}
		public void setFltExpYear(short value) {
			fltExpYear = value;
		}
		public short FltExpYear {
			get {
				return fltExpYear;
			}
			set {
				fltExpYear = value;
			}
		}

		public short getFltNbr() {
			return fltNbr;
		}
		public void setFltNbr(short value) {
			fltNbr = value;
		}
		public short FltNbr {
			get {
				return fltNbr;
			}
			set {
				fltNbr = value;
			}
		}

		public string getJuris() {
			return juris;
		}
		public void setJuris(string value) {
			juris = value;
		}
		public string JUR {
			get {
				return juris;
			}
			set {
				juris = value;
			}
		}

		public DateTime getLastUpdTs() {
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime date) {
			lastUpdTs = date;
		}
		public DateTime LastUpdTs {
			get {
				return lastUpdTs;
			}
			set {
				lastUpdTs = value;
			}
		}

		public string getLastUpdUserId() {
			return lastUpdUserId;
		}
		public void setLastUpdUserId(string value) {
			lastUpdUserId = value;
		}
		public string LastUpdUserId {
			get {
				return lastUpdUserId;
			}
			set {
				lastUpdUserId = value;
			}
		}

		public DateTime getServiceTs() {
			return serviceTs;
		}
		public void setServiceTs(DateTime date) {
			serviceTs = date;
		}
		public DateTime ServiceTs {
			get {
				return serviceTs;
			}
			set {
				serviceTs = value;
			}
		}

		public string getTypeInd() {
			return typeInd;
		}
		public void setTypeInd(string value) {
			typeInd = value;
		}
		public string TypeInd {
			get {
				return typeInd;
			}
			set {
				typeInd = value;
			}
		}

		public string getValidAddressInd() {
			return validAddressInd;
		}

		public void setValidAddressInd(string validAddressInd) {
			this.validAddressInd = validAddressInd;
		}

		public string ValidAddressInd {
			get {
				return validAddressInd;
			}
			set {
				validAddressInd = value;
			}
		}

		public int getUid1() {
			return uid1;
		}

		public void setUid1(int uid1) {
			this.uid1 = uid1;
		}

		public int Uid1 {
			get {
				return uid1;
			}
			set {
				uid1 = value;
			}
		}

		public string OfficeId {
			get {
				return this.officeId;
			}
			set {
				this.officeId = value;
			}
		}

		public string getAddressTypeDesc() {
			return addressTypeDesc;
		}
		public void setAddressTypeDesc(string value) {
			addressTypeDesc = value;
		}

		public string AddressTypeDesc {
			get {
				return addressTypeDesc;
			}
			set {
				addressTypeDesc = value;
			}
		}

		/// <summary>
		/// Builds the text in a fixed slot order that setObject reads back by index. Null strings
		/// become empty slots and other strings are trimmed, so leading and trailing spaces do not
		/// survive a round trip.
		/// </summary>
		public string getString() {
			String returnStr = "";
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				// The account number opens the string with no separator in front, and each later
				// value adds its own trailing "##".
				returnStr = enDecrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
				returnStr += enDecrypt.stringEncryption((this.getAppInd() == null ? "" : this.getAppInd().Trim())) + "##";
				returnStr += enDecrypt.stringEncryption(this.getTypeInd() == null ? "" : this.getTypeInd().Trim()) + "##";
				// The binary form is written as its decimal text, for example a long such as
				// 5248....0 rather than a formatted date, so no culture format is involved.
				returnStr += enDecrypt.stringEncryption(this.getServiceTs().ToBinary().ToString()) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.getFltExpYear())) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.getFltExpMnth())) + "##";
				returnStr += enDecrypt.stringEncryption(this.getLineOne() == null ? "" : this.getLineOne().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.getLineTwo() == null ? "" : this.getLineTwo().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.getCityCd() == null ? "" : this.getCityCd().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.getCityDesc() == null ? "" : this.getCityDesc().Trim()) + "##";
				// Only the first two characters of the trimmed jurisdiction are kept. For example,
				// " TX " becomes "TX" and "Texas" becomes "Te", while a one-letter or null value
				// becomes an empty slot.
				returnStr += enDecrypt.stringEncryption(this.getJuris() == null || this.getJuris().Trim().Length < 2 ? "" : this.getJuris().Trim().Substring(0, 2)) + "##";
				returnStr += enDecrypt.stringEncryption(this.getZip() == null ? "" : this.getZip().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
				returnStr += enDecrypt.stringEncryption(this.getCountyCode() == null ? "" : this.getCountyCode().Trim()) + "##";
				// Pairs with the empty-slot check in setObject; any other value goes through
				// StringUtil.DateTimeToString and comes back through StringUtil.ConvertToDateTime.
				returnStr += enDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
				returnStr += enDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.getValidAddressInd() == null ? "" : this.getValidAddressInd().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(Convert.ToString(this.getUid1())) + "##";
				// OfficeId is the nineteenth and last slot, and it too is followed by "##", so a
				// finished string always ends with the separator.
				returnStr += enDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
			} catch(Exception e) {
				throw e;
			}
			return returnStr;

		}

		public void setObject(String addString) {
			// Must equal the number of values getString writes. Adding a field means adding it at
			// the same position in both methods and raising this count.
			int size = 19; //number of fields in AddressDto
			String[] strArr = new String[size];
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				strArr = enDecrypt.stringDecryption(addString, size);

				// Setters run one by one, so if a later slot fails to parse, the values assigned
				// before it stay on this object. Int32.Parse and Convert.ToInt16 both throw
				// FormatException on an empty or non-numeric slot.
				this.setAccountNbr(Int32.Parse(strArr[0]));
				this.setAppInd(strArr[1]);
				this.setTypeInd(strArr[2]);
				// Accepts an empty slot as MinValue, even though getString always writes a number
				// here.
				this.setServiceTs(strArr[3].Equals("") ? DateTime.MinValue : DateTime.FromBinary(Convert.ToInt64(strArr[3])));
				this.setFltExpYear(Convert.ToInt16(strArr[4]));
				this.setFltExpMnth(Convert.ToInt16(strArr[5]));
				this.setLineOne(strArr[6]);
				this.setLineTwo(strArr[7]);
				this.setCityCd(strArr[8]);
				this.setCityDesc(strArr[9]);
				this.setJuris(strArr[10]);
				this.setZip(strArr[11]);
				this.setFltNbr(Convert.ToInt16(strArr[12]));
				this.setCountyCode(strArr[13]);
				// Reverses the MinValue-to-empty rule of getString: "" gives DateTime.MinValue,
				// and anything else is parsed by StringUtil.ConvertToDateTime.
				this.setLastUpdTs(strArr[14].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[14]));
				this.setLastUpdUserId(strArr[15]);
				this.setValidAddressInd(strArr[16]);
				this.setUid1(Convert.ToInt32(strArr[17]));
				// countyDesc, addressTypeDesc and supNo have no slot and are left as they were.
				this.OfficeId = strArr[18];
			} catch(Exception e) {
				throw e;
			}
		}

		/// <summary>
		/// Named in lower case, so this is a separate method and not an override of Object.Equals.
		/// Collections, == and Object.Equals do not call it.
		/// </summary>
		public bool equals(Object o) {
			bool isEqual = false;
			// An exact type match is required, so an instance of a derived class is never equal to
			// an AddressDto here.
			if(o != null && o.GetType() == typeof(AddressDto)) {
				AddressDto addressDto = (AddressDto)o;

				// Compares the trimmed two lines, city code, city description, jurisdiction and
				// ZIP, using case-sensitive ordinal string equality; account, type and timestamps
				// are ignored. All six values must be non-null on both objects, since each is
				// trimmed before the comparison.
				if(this.getLineOne().Trim().Equals(addressDto.getLineOne().Trim()) &&
				   this.getLineTwo().Trim().Equals(addressDto.getLineTwo().Trim()) &&
				   this.getCityCd().Trim().Equals(addressDto.getCityCd().Trim()) &&
				   this.getCityDesc().Trim().Equals(addressDto.getCityDesc().Trim()) &&
				   this.getJuris().Trim().Equals(addressDto.getJuris().Trim()) &&
				   this.getZip().Trim().Equals(addressDto.getZip().Trim()))

					isEqual = true;
			}
			return isEqual;
		}

	}
}
