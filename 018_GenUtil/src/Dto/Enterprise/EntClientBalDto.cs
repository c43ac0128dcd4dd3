/*
 * Holds one client account balance record and turns it into a single string and back. getString
 * runs each of the eleven values through DtoEncryptDecrypt.stringEncryption and joins them with
 * "##". setObject passes that string to stringDecryption with a count of 11 and reads the parts
 * back by index, so the two methods must keep exactly the same field order. The first seven values
 * can be reached through a property or through a get/set method pair, and both act on the same
 * backing field.
 */
using System;
using System.Globalization;

namespace GenUtil.Dto.Enterprise
{
	[Serializable]
	public class EntClientBalDto{
		/// <summary>
		/// Written at position 0 of the string. Int32.Parse in setObject accepts only an integer,
		/// so this slot can never be empty.
		/// </summary>
		private int clientAccountNbr;
		private string applicationType;
		private double currentBal;
		private double previousBal;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		private int uid;
		private string currencyType;
		private string fundType;
		private String officeId;
		private String depositType;
		public int ClientAccountNbr {
			set { this.clientAccountNbr = value; }
			get { return this.clientAccountNbr; }
		}
		//for J4N compatibility
		public int getClientAccountNbr() {
			return clientAccountNbr;
		}
		public void setClientAccountNbr(int value) {
			this.clientAccountNbr = value;
		}
		public string ApplicationType {
			set { this.applicationType = value; }
			get { return this.applicationType; }
		}
		//for J4N compatibility
		public string getApplicationType() {
			return applicationType;
		}
		public void setApplicationType(string value) {
			this.applicationType = value;
		}
		public double CurrentBal {
			set { this.currentBal = value; }
			get { return this.currentBal; }
		}
		//for J4N compatibility
		public double getCurrentBal() {
			return currentBal;
		}
		public void setCurrentBal(double value) {
			this.currentBal = value;
		}
		public double PreviousBal {
			set { this.previousBal = value; }
			get { return this.previousBal; }
		}
		//for J4N compatibility
		public double getPreviousBal() {
			return previousBal;
		}
		public void setPreviousBal(double value) {
			this.previousBal = value;
		}
		public DateTime LastUpdTs {
			set { this.lastUpdTs = value; }
			get { return this.lastUpdTs; }
		}
		//for J4N compatibility
		public DateTime getLastUpdTs() {
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime value) {
			this.lastUpdTs = value;
		}
		public string LastUpdUserId {
			set { this.lastUpdUserId = value; }
			get { return this.lastUpdUserId; }
		}
		//for J4N compatibility
		public string getLastUpdUserId() {
			return lastUpdUserId;
		}
		public void setLastUpdUserId(string value) {
			this.lastUpdUserId = value;
		}
		public int Uid {
			set { this.uid = value; }
			get { return this.uid; }
		}
		//for J4N compatibility
		public int getUid() {
			return uid;
		}
		public void setUid(int value) {
			this.uid = value;
		}
		/// <summary>
		/// CurrencyType, FundType, OfficeId and DepositType have only properties, apart from
		/// setDepositType. getString reads the first three through their backing fields.
		/// </summary>
		public string CurrencyType {
			set { this.currencyType = value; }
			get { return this.currencyType; }
		}
		public string FundType {
			set { this.fundType = value; }
			get { return this.fundType; }
		}
		public string OfficeId {
			set { this.officeId = value; }
			get { return this.officeId; }
		}
		public string DepositType {
			set { this.depositType = value; }
			get { return this.depositType; }
		}
		/// <summary>
		/// Builds the string in a fixed order: account number, application type, uid, current
		/// balance, previous balance, timestamp, user id, currency, fund, office, deposit type. A
		/// null string is written as an empty field, and every field, the last included, is
		/// followed by "##". For example, account 1234 with a null application type begins with the
		/// encrypted "1234", then "##", then the encrypted empty string and "##".
		/// </summary>
		public string getString() {
			string entClientBalString = "";
			GenUtil.Util.DtoEncryptDecrypt entDENC = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				entClientBalString = entDENC.stringEncryption(getClientAccountNbr().ToString()) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(getApplicationType() == null ? "" : getApplicationType()) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(getUid().ToString()) + "##";
				// Balances are written with the invariant culture, so the decimal separator is
				// always "." and Double.Parse in setObject reads them back under any culture.
				entClientBalString = entClientBalString + entDENC.stringEncryption(getCurrentBal().ToString(CultureInfo.InvariantCulture)) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(getPreviousBal().ToString(CultureInfo.InvariantCulture)) + "##";
				// The timestamp is written in the round-trip format, even when it is
				// DateTime.MinValue. setObject parses it with the invariant culture, so it does
				// not depend on the culture of either end.
				entClientBalString = entClientBalString + entDENC.stringEncryption(getLastUpdTs().ToString("o", CultureInfo.InvariantCulture)) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId()) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(currencyType == null ? "" : currencyType) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(fundType == null ? "" : fundType) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(officeId == null ? "" : officeId) + "##";
				entClientBalString = entClientBalString + entDENC.stringEncryption(DepositType == null ? "" : DepositType) + "##";
			} catch (Exception ex)
			{
				throw ex;
			}
			return entClientBalString;
		}
		/// <summary>
		/// Index i of the decrypted array must hold the value getString wrote in position i. If the
		/// two orders drift apart, values land in the wrong fields, or Int32.Parse and Double.Parse
		/// throw FormatException. Empty string parts come back as null, which mirrors getString, so
		/// a null string survives the round trip.
		/// </summary>
		public void setObject(string accString) {
			int arrLength = 11;
			string[] accStrArr = new string[arrLength];
			GenUtil.Util.DtoEncryptDecrypt denc = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				accStrArr = denc.stringDecryption(accString, arrLength);
				setClientAccountNbr(Int32.Parse(accStrArr[0]));
				setApplicationType(accStrArr[1].Equals("") ? null : accStrArr[1]);
				setUid(Int32.Parse(accStrArr[2]));
				setCurrentBal(Double.Parse(accStrArr[3], CultureInfo.InvariantCulture));
				setPreviousBal(Double.Parse(accStrArr[4], CultureInfo.InvariantCulture));
				// An empty part yields DateTime.MinValue. RoundtripKind keeps the Kind (Utc, Local
				// or Unspecified) that the "o" format recorded.
				setLastUpdTs(accStrArr[5].Equals("") ? DateTime.MinValue : DateTime.Parse(accStrArr[5], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
				setLastUpdUserId(accStrArr[6].Equals("") ? null : accStrArr[6]);
				this.currencyType = accStrArr[7].Equals("") ? null : accStrArr[7];
				this.fundType = accStrArr[8].Equals("") ? null : accStrArr[8];
				this.officeId = accStrArr[9].Equals("") ? null : accStrArr[9];
				this.DepositType = accStrArr[10].Equals("") ? null : accStrArr[10];
			} catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Has the same effect as assigning the DepositType property. It is the only set method
        /// among the four later values.
        /// </summary>
        public void setDepositType(string value)
        {
            DepositType = value;
        }
}
}
