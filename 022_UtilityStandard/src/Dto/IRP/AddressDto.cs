/*
 * Holds one address record with its account, fleet, jurisdiction and last-update values, and turns
 * it into a single string and back. getString encrypts 23 values one at a time through
 * DtoEncryptDecrypt and puts "##" after each. setObject passes such a string to the decryption
 * side with a count of 23 and assigns the returned tokens by position, so both methods must keep
 * the same field order. A round trip is not exact, because some values are reshaped on the way
 * out. equals looks only at the street, city, county, jurisdiction and ZIP fields.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// With the [Serializable] attribute, serializers that honour it write every instance field,
	/// including CountyDesc, SupNo and AddressTypeDesc, which getString leaves out.
	/// </summary>
	[System.Serializable]
	public class AddressDto
	{
		// Fields
		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}
		private string country;

		public string CityDesc
		{
			get
			{
				return cityDesc;
			}
			set
			{
				cityDesc = value;
			}
		}
		private string cityDesc;

        public string Line1{
			get{
				return lineOne;
			}
			set{
				lineOne=value;
			}
		}
		private string lineOne;

        public string Line2
        {
			get{
				return lineTwo;
			}
			set{
				lineTwo=value;
			}
		}
		private string lineTwo;

        public string ZIP
        {
			get{
				return zip;
			}
			set{
				zip=value;
			}
		}
		private string zip;
		private int accountNbr;

        public int AccountNbr
        {
			get{
				return accountNbr;
			}
			set{
				accountNbr=value;
			}
        }
		/// <summary>
		/// This public field sits behind SupNo as well, so callers can set it either way; neither
		/// path is carried by getString or setObject.
		/// </summary>
		public int supNo;

        public int SupNo
        {
			get{
				return supNo;
			}
			set{
				supNo=value;
			}
        }
		private string appInd;

        public string AppInd
        {
			get{
				return appInd;
			}
			set{
				appInd=value;
			}
		}
		private string cityCd;

        public string CityCd
        {
			get{
				return cityCd;
			}
			set{
				cityCd=value;
			}
		}
		private string countyCode;

        public string CountyCode
        {
			get{
				return countyCode;
			}
			set{
				countyCode=value;
			}
		}
		private string countyDesc;

        public string CountyDesc
        {
			get{
				return countyDesc;
			}
			set{
				countyDesc=value;
			}
		}
		/// <summary>
		/// getString writes FltExpYear as token 4 before FltExpMonth as token 5, and setObject
		/// reads them back in that same order.
		/// </summary>
		private short fltExpMnth;

        public short FltExpMonth
        {
			get{
				return fltExpMnth;
			}
			set{
				fltExpMnth=value;
			}
		}
		private short fltExpYear;

        public short FltExpYear
        {
			get{
				return fltExpYear;
			}
			set{
				fltExpYear=value;
			}
		}
		private short fltNbr;

        public short FltNbr
        {
			get{
				return fltNbr;
			}
			set{
				fltNbr=value;
			}
		}
		/// <summary>
		/// getString keeps only the first two characters of the trimmed value, so after a round
		/// trip JUR holds at most two characters.
		/// </summary>
		private string juris;

        public string JUR
        {
			get{
				return juris;
			}
			set{
				juris=value;
			}
		}
		/// <summary>
		/// DateTime.MinValue, the default, stands for not set: getString sends it as an empty token
		/// and setObject maps an empty token back to MinValue.
		/// </summary>
		private DateTime lastUpdTs;

        public DateTime LastUpdTs{
			get{
				return lastUpdTs;
			}
			set{
				lastUpdTs=value;
			}
		}

        private string lastUpdUserId;

        public string LastUpdUserId
        {
			get{
				return lastUpdUserId;
			}
			set{
				lastUpdUserId=value;
			}
		}

        /// <summary>
        /// Serialized with ToBinary, which packs ticks and Kind into one long, so the Kind survives
        /// the round trip.
        /// </summary>
        private DateTime serviceTs;

        public DateTime ServiceTs
        {
			get{
				return serviceTs;
			}
			set{
				serviceTs=value;
			}
		}
		private string typeInd;

        public string TypeInd
        {
			get{
				return typeInd;
			}
			set{
				typeInd=value;
			}
		}
		private string validAddressInd;

        public string ValidAddressInd
        {
			get{
				return validAddressInd;
			}
			set{
				validAddressInd=value;
			}
		}
		/// <summary>
		/// Its property IsNonDeliverableAddr is declared further down; getString and setObject read
		/// and write this field directly as token 21.
		/// </summary>
		private string isnondeliverableAddr;
		#region ResearchManagement	
		private int uid1;

        public int Uid1
        {
			get{
				return uid1;
			}
			set{
				uid1=value;
			}
		}

        #endregion
        #region MoveUCM	
        private string officeId;

        public string OfficeId
        {
			get{
				return officeId;
			}
			set{
				officeId=value;
			}
		}
		private string addressTypeDesc;

        public string AddressTypeDesc
        {
			get{
				return addressTypeDesc;
			}
			set{
				addressTypeDesc=value;
			}
		}
		/// <summary>
		/// Token 19; setObject turns an empty token into 0.
		/// </summary>
		private int nyId;

        public int NyId
        {
			get{
				return nyId;
			}
			set{
				nyId=value;
			}
		}
		private string workStationId;

        public string WorkStationId
        {
			get{
				return workStationId;
			}
			set{
				workStationId=value;
			}
        }

        public string IsNonDeliverableAddr
        {
            get{
                return isnondeliverableAddr;
            }
            set{
                isnondeliverableAddr=value;
            }
        }

        /// <summary>
        /// Leaves strings null and numbers zero. getString substitutes empty text for most null
        /// strings, but equals needs its eight compared fields set on both objects.
        /// </summary>
        public AddressDto() {}

		/// <summary>
		/// Builds the string one token per value in fixed order, each encrypted separately and
		/// followed by "##". For example, AccountNbr 42 becomes the encrypted form of "42" plus
		/// "##".
		/// </summary>
		public string getString()
		{
			string addString="";
			DtoEncryptDecrypt dataEncryption= new DtoEncryptDecrypt();
			try
			{
				// Numbers go through Convert.ToString, so zero is sent as "0", not as an empty
				// token.
				addString = dataEncryption.stringEncryption(System.Convert.ToString(AccountNbr)) +"##";
				// Null strings become empty before encryption; Trim then works on the encrypted
				// output, not on the raw value.
				addString = addString + dataEncryption.stringEncryption(AppInd==null ? string.Empty:AppInd).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(TypeInd == null ? string.Empty : TypeInd).Trim() +"##";
				// An unset ServiceTs (MinValue) is written as "0", and setObject reads that back
				// through FromBinary as MinValue.
				addString = addString + dataEncryption.stringEncryption(ServiceTs.ToBinary().ToString()) +"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(FltExpYear))+"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(FltExpMonth)) +"##";
				addString = addString + dataEncryption.stringEncryption(Line1 == null ? string.Empty : Line1).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(Line2 == null ? string.Empty : Line2).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(CityCd == null ? string.Empty : CityCd).Trim() +"##";
                addString = addString + dataEncryption.stringEncryption(CityDesc == null ? string.Empty : CityDesc).Trim() + "##";
				// Example: " ab c " trims to "ab c" and is cut to "ab"; "a" or null gives an empty
				// token.
				addString = addString + dataEncryption.stringEncryption((JUR==null || JUR.Trim().Length<2)? string.Empty : JUR.Trim().Substring(0,2)).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(ZIP == null ? string.Empty : ZIP).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(FltNbr)) +"##";
				addString = addString + dataEncryption.stringEncryption(CountyCode == null ? string.Empty : CountyCode).Trim() +"##";
				// An unset LastUpdTs is sent empty, so setObject can restore MinValue without
				// parsing.
				addString = addString + dataEncryption.stringEncryption((LastUpdTs==DateTime.MinValue)?"":StringUtil.DateTimeToString(LastUpdTs)) +"##";
				addString = addString + dataEncryption.stringEncryption(LastUpdUserId == null ? string.Empty : LastUpdUserId).Trim() +"##";
                addString = addString + dataEncryption.stringEncryption(ValidAddressInd == null ? string.Empty : ValidAddressInd).Trim() + "##";				
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(Uid1)) +"##";
				addString = addString + dataEncryption.stringEncryption(OfficeId == null ? string.Empty : OfficeId).Trim() +"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(nyId)) +"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(WorkStationId)) +"##";
				addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(isnondeliverableAddr)) +"##";
                // AttnTo is token 22, the last one; it is still followed by "##" like every other
                // token.
                addString = addString + dataEncryption.stringEncryption(System.Convert.ToString(attnTo)) + "##";
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return addString;
		}

		/// <summary>
		/// Reverses getString by asking stringDecryption for 23 tokens and assigning them by index.
		/// A new field needs a larger size and the same index in both methods.
		/// </summary>
		public void setObject(string addString)
		{
			int size = 23;
			string[] token = new string[size];
			DtoEncryptDecrypt dataEncryption= new DtoEncryptDecrypt();
			try
			{
				// The array allocated above is replaced by whatever stringDecryption returns; if
				// it is shorter than 23, a later index throws IndexOutOfRangeException.
				token = dataEncryption.stringDecryption(addString, size);
				AccountNbr = StringUtil.ConvertToInt(token[0]);
				AppInd = token[1];
				TypeInd = token[2];
				// An empty token means unset; otherwise the long written by ToBinary is parsed and
				// restored with FromBinary.
				ServiceTs = token[3].Equals(string.Empty)?DateTime.MinValue:DateTime.FromBinary(System.Convert.ToInt64(token[3]));
				FltExpYear = StringUtil.ConvertToShort(token[4]);
				FltExpMonth = StringUtil.ConvertToShort(token[5]);
				Line1 = token[6];
				Line2 = token[7];
				CityCd = token[8];
				CityDesc = token[9];
				// JUR receives the shortened two-character form that getString wrote, not the
				// original value.
				JUR = token[10];
				ZIP = token[11];
				FltNbr = StringUtil.ConvertToShort(token[12]);
				CountyCode = token[13];
				LastUpdTs = token[14].Equals(string.Empty)?DateTime.MinValue:StringUtil.ConvertToDateTime(token[14]);
				LastUpdUserId = token[15];
				ValidAddressInd = token[16];
				Uid1 = StringUtil.ConvertToInt(token[17]);
				OfficeId = token[18];
				// Unlike the other numbers, this one is parsed with Convert.ToInt32, which throws
				// FormatException on non-numeric text.
				NyId = (token[19].Equals(string.Empty)) ? 0 : System.Convert.ToInt32(token[19]);
				WorkStationId = token[20];
				// Writes the backing field directly, which has the same effect as setting
				// IsNonDeliverableAddr.
				isnondeliverableAddr = token[21];
				AttnTo = token[22];
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// This method does not override object.Equals, so collections and == don't call it. It is
		/// true only when o's runtime type is exactly AddressDto and eight fields match,
		/// case-sensitively, after Trim on both sides: "1 Main " matches " 1 Main", but "main" does
		/// not match "Main". If any of the eight is null on either object, Trim throws
		/// NullReferenceException.
		/// </summary>
		public bool equals(object o)
		{
			bool equal=false;
			if(o!=null)
			{
				// Needs an exact type match, so an instance of a derived class never compares
				// equal.
				if(o.GetType()==typeof(AddressDto))
				{
					AddressDto dto = (AddressDto)o;
					if(Line1.Trim().Equals(dto.Line1.Trim()) && Line2.Trim().Equals(dto.Line2.Trim()) && CityCd.Trim().Equals(dto.CityCd.Trim())	&& CityDesc.Trim().Equals(dto.CityDesc.Trim()) 
						&& CountyCode.Trim().Equals(dto.CountyCode.Trim()) && JUR.Trim().Equals(dto.JUR.Trim()) && ZIP.Trim().Equals(dto.ZIP.Trim()) && CountyDesc.Trim().Equals(dto.CountyDesc.Trim()))
					{
						equal =true;
					}
				}
			}
			return equal;
		}
		/// <summary>
		/// Carried as token 22 in the string form.
		/// </summary>
		private string attnTo;
		public string AttnTo
		{
			get { return attnTo; }
			set { attnTo = value; }
		}
	}
	#endregion	
}
