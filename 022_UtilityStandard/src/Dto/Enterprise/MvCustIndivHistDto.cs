/*
 * Holds one history row of an individual customer as plain properties, with a copy constructor and
 * two methods that turn the object into a string of encrypted values and back. getString goes
 * through all 35 properties in a fixed order. It turns each into text (empty for a null string or
 * DateTime.MinValue), encrypts it with DtoEncryptDecrypt and appends "##". setObject gives a
 * string to DtoEncryptDecrypt.stringDecryption, asking for 35 tokens, and assigns them back to the
 * properties in that same order, converting number and date tokens. The two orders and the count
 * of 35 must stay in step, so adding, removing or reordering a property means changing getString,
 * setObject and noOfParams together.
 */
using System;
using Newtonsoft.Json;
using Utility.Standard.Dto;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// DTO class for Service table MvCustIndivHist
	/// </summary>
	public class MvCustIndivHistDto
	{
		#region Constructors
		public MvCustIndivHistDto() { }
		/// <summary>
		/// Copies every one of the 35 fields from the source's properties, so the new object starts
		/// equal to the source. Strings are shared references, which is harmless because strings
		/// are immutable, and the DateTime and integer fields are copied as values. A null argument
		/// throws NullReferenceException on the first property read.
		/// </summary>
		public MvCustIndivHistDto(MvCustIndivHistDto mvCustIndivHist)
		{
			this.altName = mvCustIndivHist.AltName;
			this.can = mvCustIndivHist.Can;
			this.createTs = mvCustIndivHist.CreateTs;
			this.createUserid = mvCustIndivHist.CreateUserid;
			this.deceasedDt = mvCustIndivHist.DeceasedDt;
			this.deceasedInd = mvCustIndivHist.DeceasedInd;
			this.dob = mvCustIndivHist.Dob;
			this.dobChg = mvCustIndivHist.DobChg;
			this.eyeColor = mvCustIndivHist.EyeColor;
			this.firstName = mvCustIndivHist.FirstName;
			this.firstNameChg = mvCustIndivHist.FirstNameChg;
			this.gender = mvCustIndivHist.Gender;
			this.hairColor = mvCustIndivHist.HairColor;
			this.height = mvCustIndivHist.Height;
			this.heightType = mvCustIndivHist.HeightType;
			this.histTs = mvCustIndivHist.HistTs;
			this.idProofDt = mvCustIndivHist.IdProofDt;
			this.lastName = mvCustIndivHist.LastName;
			this.lastNameChg = mvCustIndivHist.LastNameChg;
			this.lastUpdTs = mvCustIndivHist.LastUpdTs;
			this.lastUpdUserid = mvCustIndivHist.LastUpdUserid;
			this.midName = mvCustIndivHist.MidName;
			this.midNameChg = mvCustIndivHist.MidNameChg;
			this.organDonorInd = mvCustIndivHist.OrganDonorInd;
			this.organDonorIndChg = mvCustIndivHist.OrganDonorIndChg;
			this.race = mvCustIndivHist.Race;
			this.ssn = mvCustIndivHist.Ssn;
			this.ssnChg = mvCustIndivHist.SsnChg;
			this.suffix = mvCustIndivHist.Suffix;
			this.suffixChg = mvCustIndivHist.SuffixChg;
			this.uid = mvCustIndivHist.Uid;
			this.usCitizenInd = mvCustIndivHist.UsCitizenInd;
			this.weight = mvCustIndivHist.Weight;
			this.weightType = mvCustIndivHist.WeightType;
			this.workstationId = mvCustIndivHist.WorkstationId;
		}

		#endregion

		#region Accessors

		private System.String altName;
		public System.String AltName
		{
			get { return altName; }
			set { altName = value; }
		}
		private System.Int32 can;
		public System.Int32 Can
		{
			get { return can; }
			set { can = value; }
		}
		/// <summary>
		/// Like every DateTime field here, this holds DateTime.MinValue until it is set, and
		/// getString writes that value as an empty field.
		/// </summary>
		private System.DateTime createTs;
		public System.DateTime CreateTs
		{
			get { return createTs; }
			set { createTs = value; }
		}
		private System.String createUserid;
		public System.String CreateUserid
		{
			get { return createUserid; }
			set { createUserid = value; }
		}
		private System.DateTime deceasedDt;
		public System.DateTime DeceasedDt
		{
			get { return deceasedDt; }
			set { deceasedDt = value; }
		}
		private System.String deceasedInd;
		public System.String DeceasedInd
		{
			get { return deceasedInd; }
			set { deceasedInd = value; }
		}
		private System.DateTime dob;
		public System.DateTime Dob
		{
			get { return dob; }
			set { dob = value; }
		}
		private System.String dobChg;
		public System.String DobChg
		{
			get { return dobChg; }
			set { dobChg = value; }
		}
		private System.String eyeColor;
		public System.String EyeColor
		{
			get { return eyeColor; }
			set { eyeColor = value; }
		}
		private System.String firstName;
		public System.String FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}
		private System.String firstNameChg;
		public System.String FirstNameChg
		{
			get { return firstNameChg; }
			set { firstNameChg = value; }
		}
		private System.String gender;
		public System.String Gender
		{
			get { return gender; }
			set { gender = value; }
		}
		private System.String hairColor;
		public System.String HairColor
		{
			get { return hairColor; }
			set { hairColor = value; }
		}
		/// <summary>
		/// Int16, so only -32768 to 32767 fits; setObject's Convert.ToInt16 throws
		/// OverflowException for a larger token.
		/// </summary>
		private System.Int16 height;
		public System.Int16 Height
		{
			get { return height; }
			set { height = value; }
		}
		private System.String heightType;
		public System.String HeightType
		{
			get { return heightType; }
			set { heightType = value; }
		}
		private System.DateTime histTs;
		public System.DateTime HistTs
		{
			get { return histTs; }
			set { histTs = value; }
		}
		private System.DateTime idProofDt;
		public System.DateTime IdProofDt
		{
			get { return idProofDt; }
			set { idProofDt = value; }
		}
		private System.String lastName;
		public System.String LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}
		private System.String lastNameChg;
		public System.String LastNameChg
		{
			get { return lastNameChg; }
			set { lastNameChg = value; }
		}
		private System.DateTime lastUpdTs;
		public System.DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { lastUpdTs = value; }
		}
		private System.String lastUpdUserid;
		public System.String LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { lastUpdUserid = value; }
		}
		private System.String midName;
		public System.String MidName
		{
			get { return midName; }
			set { midName = value; }
		}
		private System.String midNameChg;
		public System.String MidNameChg
		{
			get { return midNameChg; }
			set { midNameChg = value; }
		}
		private System.String organDonorInd;
		public System.String OrganDonorInd
		{
			get { return organDonorInd; }
			set { organDonorInd = value; }
		}
		private System.String organDonorIndChg;
		public System.String OrganDonorIndChg
		{
			get { return organDonorIndChg; }
			set { organDonorIndChg = value; }
		}
		private System.String race;
		public System.String Race
		{
			get { return race; }
			set { race = value; }
		}
		private System.String ssn;
		public System.String Ssn
		{
			get { return ssn; }
			set { ssn = value; }
		}
		private System.String ssnChg;
		public System.String SsnChg
		{
			get { return ssnChg; }
			set { ssnChg = value; }
		}
		private System.String suffix;
		public System.String Suffix
		{
			get { return suffix; }
			set { suffix = value; }
		}
		private System.String suffixChg;
		public System.String SuffixChg
		{
			get { return suffixChg; }
			set { suffixChg = value; }
		}
		private System.Int32 uid;
		public System.Int32 Uid
		{
			get { return uid; }
			set { uid = value; }
		}
		private System.String usCitizenInd;
		public System.String UsCitizenInd
		{
			get { return usCitizenInd; }
			set { usCitizenInd = value; }
		}
		private System.Int16 weight;
		public System.Int16 Weight
		{
			get { return weight; }
			set { weight = value; }
		}
		private System.String weightType;
		public System.String WeightType
		{
			get { return weightType; }
			set { weightType = value; }
		}
		private System.String workstationId;
		public System.String WorkstationId
		{
			get { return workstationId; }
			set { workstationId = value; }
		}

		#endregion

		/// <summary>
		/// Common function to get all the values divided with a delimiter to save in AOF
		/// </summary>
		public string getString()
		{
			// Built by repeated concatenation, one encrypted value plus delimiter per property, in
			// the same order that setObject reads them.
			string tempString = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// A null string becomes "" and any other string is trimmed, so " Ann " is written
				// as "Ann". A null and an empty value encrypt the same way, so after a round trip
				// through setObject both come back as the decrypted empty token.
				tempString += dtoEncryptDecrypt.stringEncryption(this.AltName == null ? "" : this.AltName.Trim()) + "##";
				// Integers are always written as numbers, never as empty, so a Can of 0 is written
				// as "0" and reads back as 0.
				tempString += dtoEncryptDecrypt.stringEncryption(this.Can.ToString()) + "##";
				// DateTime.MinValue stands for "not set" and is written as empty. Any other date
				// uses DateTime.ToString(), which follows the current culture and leaves out
				// fractions of a second. A timestamp of 10:15:30.250 is written without the .250,
				// so this part of the round trip loses sub-second precision and relies on a
				// matching culture when read back.
				tempString += dtoEncryptDecrypt.stringEncryption(this.CreateTs != DateTime.MinValue ? this.CreateTs.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.DeceasedDt != DateTime.MinValue ? this.DeceasedDt.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.DeceasedInd == null ? "" : this.DeceasedInd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Dob != DateTime.MinValue ? this.Dob.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.DobChg == null ? "" : this.DobChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.EyeColor == null ? "" : this.EyeColor.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.FirstName == null ? "" : this.FirstName.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.FirstNameChg == null ? "" : this.FirstNameChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Gender == null ? "" : this.Gender.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.HairColor == null ? "" : this.HairColor.Trim()) + "##";
				// Height is written in whole units, for example 180 becomes "180"; HeightType, two
				// lines down, is kept as a separate text value.
				tempString += dtoEncryptDecrypt.stringEncryption(this.Height.ToString()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.HeightType == null ? "" : this.HeightType.Trim()) + "##";
				// HistTs and the other timestamps below follow the same MinValue-to-empty rule as
				// CreateTs.
				tempString += dtoEncryptDecrypt.stringEncryption(this.HistTs != DateTime.MinValue ? this.HistTs.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.IdProofDt != DateTime.MinValue ? this.IdProofDt.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.LastName == null ? "" : this.LastName.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.LastNameChg == null ? "" : this.LastNameChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs != DateTime.MinValue ? this.LastUpdTs.ToString() : "") + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.MidName == null ? "" : this.MidName.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.MidNameChg == null ? "" : this.MidNameChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.OrganDonorInd == null ? "" : this.OrganDonorInd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.OrganDonorIndChg == null ? "" : this.OrganDonorIndChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Race == null ? "" : this.Race.Trim()) + "##";
				// Ssn goes through the same per-value encryption as every other field before it is
				// joined into the result.
				tempString += dtoEncryptDecrypt.stringEncryption(this.Ssn == null ? "" : this.Ssn.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.SsnChg == null ? "" : this.SsnChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Suffix == null ? "" : this.Suffix.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.SuffixChg == null ? "" : this.SuffixChg.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Uid.ToString()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.UsCitizenInd == null ? "" : this.UsCitizenInd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.Weight.ToString()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(this.WeightType == null ? "" : this.WeightType.Trim()) + "##";
				// The last value also gets a trailing "##", so a finished string ends with the
				// delimiter after all 35 encrypted values.
				tempString += dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}
			// The result is returned only when every step above succeeded; any exception leaves
			// the method without a partial string.
			return tempString;
		}

		/// <summary>
		/// Sets the objects values from File 
		/// </summary>
		public void setObject(string tempString)
		{

			// Must equal the number of values getString writes, one per property.
			int noOfParams = 35;
			string[] tokens = new string[noOfParams];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The decrypted tokens come back in getString's order, and the position of each
				// token decides which property it fills.
				tokens = dtoEncryptDecrypt.stringDecryption(tempString, noOfParams);

				// i moves forward by one with each assignment, so each line takes the next token.
				// String tokens are stored as they are, so a field written empty stays an empty
				// string rather than null.
				this.AltName = tokens[i++];
				// Convert.ToInt32 returns 0 for a null token and throws FormatException for an
				// empty or non-numeric one. getString always writes a number here, so only a
				// malformed string reaches that case.
				this.Can = Convert.ToInt32(tokens[i++]);
				// Dates are rebuilt by StringUtil.ConvertToDateTime, which receives both filled
				// dates and the empty tokens that getString wrote for unset ones.
				this.CreateTs = StringUtil.ConvertToDateTime(tokens[i++]);
				this.CreateUserid = tokens[i++];
				this.DeceasedDt = StringUtil.ConvertToDateTime(tokens[i++]);
				this.DeceasedInd = tokens[i++];
				this.Dob = StringUtil.ConvertToDateTime(tokens[i++]);
				this.DobChg = tokens[i++];
				this.EyeColor = tokens[i++];
				this.FirstName = tokens[i++];
				this.FirstNameChg = tokens[i++];
				this.Gender = tokens[i++];
				this.HairColor = tokens[i++];
				// Throws OverflowException for a number outside the Int16 range and
				// FormatException for non-numeric text.
				this.Height = Convert.ToInt16(tokens[i++]);
				this.HeightType = tokens[i++];
				this.HistTs = StringUtil.ConvertToDateTime(tokens[i++]);
				this.IdProofDt = StringUtil.ConvertToDateTime(tokens[i++]);
				this.LastName = tokens[i++];
				this.LastNameChg = tokens[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(tokens[i++]);
				this.LastUpdUserid = tokens[i++];
				this.MidName = tokens[i++];
				this.MidNameChg = tokens[i++];
				this.OrganDonorInd = tokens[i++];
				this.OrganDonorIndChg = tokens[i++];
				this.Race = tokens[i++];
				this.Ssn = tokens[i++];
				this.SsnChg = tokens[i++];
				this.Suffix = tokens[i++];
				this.SuffixChg = tokens[i++];
				// Uid is rebuilt with Convert.ToInt32, so the same null and empty rules as for Can
				// apply.
				this.Uid = Convert.ToInt32(tokens[i++]);
				this.UsCitizenInd = tokens[i++];
				// Weight uses the same Int16 range and conversion rules as Height.
				this.Weight = Convert.ToInt16(tokens[i++]);
				this.WeightType = tokens[i++];
				// This is the 35th token and the last one read. Any tokens beyond it are never
				// read, and a token array shorter than 35 throws IndexOutOfRangeException partway
				// through.
				this.WorkstationId = tokens[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
