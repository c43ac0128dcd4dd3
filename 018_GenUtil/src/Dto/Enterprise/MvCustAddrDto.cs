/*
 * Holds 20 values as properties and converts them to one text and back. getString encrypts each
 * value separately with DtoEncryptDecrypt and ends it with "##". setObject passes the text and the
 * count 20 to stringDecryption and fills the properties from the returned parts by position. Five
 * values are dates, three are ints and the rest are text. The write order, the read order and
 * tableColumnsNumber must stay in step whenever a field is added, removed or moved.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
	///<summary>
	/// Object that represents the MvCustAddrDto.
	///</summary>
	public class MvCustAddrDto
	{
		private DateTime addrEffDt;
		private DateTime addrExpDt;
		private string addrLine1;
		private string addrLine2;
		private DateTime addrStatDt;
		private string addrStatus;
		private string addrType;
		private int can;
		private string city;
		private string cnty;
		private int cntyCd;
		private string country;
		private DateTime createTs;
		private string createUserid;
		private string jur;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string postCd;
		private int vehId;
		private string workstationId;
		#region PublicConstructors

		///<summary>
		/// Default Constructor.
		///</summary>
		public MvCustAddrDto()
		{
		}

		///<summary>
		/// Copy Constructor for the MvCustAddr.
		///</summary>
		public MvCustAddrDto(MvCustAddrDto mvCustAddr)
		{
			// Copies all 20 fields from the given instance. Passing null throws
			// NullReferenceException here. Shared string references are harmless because strings
			// are immutable.
			addrEffDt = mvCustAddr.AddrEffDt;
			addrExpDt = mvCustAddr.AddrExpDt;
			addrLine1 = mvCustAddr.AddrLine1;
			addrLine2 = mvCustAddr.AddrLine2;
			addrStatDt = mvCustAddr.AddrStatDt;
			addrStatus = mvCustAddr.AddrStatus;
			addrType = mvCustAddr.AddrType;
			can = mvCustAddr.Can;
			city = mvCustAddr.City;
			cnty = mvCustAddr.Cnty;
			cntyCd = mvCustAddr.CntyCd;
			country = mvCustAddr.Country;
			createTs = mvCustAddr.CreateTs;
			createUserid = mvCustAddr.CreateUserid;
			jur = mvCustAddr.Jur;
			lastUpdTs = mvCustAddr.LastUpdTs;
			lastUpdUserid = mvCustAddr.LastUpdUserid;
			postCd = mvCustAddr.PostCd;
			vehId = mvCustAddr.VehId;
			workstationId = mvCustAddr.WorkstationId;
		}

		#endregion PublicConstructors

		#region PublicProperties

		public DateTime AddrEffDt
		{
			get
			{
				return addrEffDt;
			}

			set
			{
				addrEffDt = value;
			}
		}
		public DateTime AddrExpDt
		{
			get
			{
				return addrExpDt;
			}

			set
			{
				addrExpDt = value;
			}
		}
		public string AddrLine1
		{
			get
			{
				return addrLine1;
			}

			set
			{
				addrLine1 = value;
			}
		}
		public string AddrLine2
		{
			get
			{
				return addrLine2;
			}

			set
			{
				addrLine2 = value;
			}
		}
		public DateTime AddrStatDt
		{
			get
			{
				return addrStatDt;
			}

			set
			{
				addrStatDt = value;
			}
		}
		public string AddrStatus
		{
			get
			{
				return addrStatus;
			}

			set
			{
				addrStatus = value;
			}
		}
		public string AddrType
		{
			get
			{
				return addrType;
			}

			set
			{
				addrType = value;
			}
		}
		public int Can
		{
			get
			{
				return can;
			}

			set
			{
				can = value;
			}
		}
		public string City
		{
			get
			{
				return city;
			}

			set
			{
				city = value;
			}
		}
		public string Cnty
		{
			get
			{
				return cnty;
			}

			set
			{
				cnty = value;
			}
		}
		public int CntyCd
		{
			get
			{
				return cntyCd;
			}

			set
			{
				cntyCd = value;
			}
		}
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
		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}

			set
			{
				createTs = value;
			}
		}
		public string CreateUserid
		{
			get
			{
				return createUserid;
			}

			set
			{
				createUserid = value;
			}
		}
		public string Jur
		{
			get
			{
				return jur;
			}

			set
			{
				jur = value;
			}
		}
		public DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}

			set
			{
				lastUpdTs = value;
			}
		}
		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}

			set
			{
				lastUpdUserid = value;
			}
		}
		public string PostCd
		{
			get
			{
				return postCd;
			}

			set
			{
				postCd = value;
			}
		}
		public int VehId
		{
			get
			{
				return vehId;
			}

			set
			{
				vehId = value;
			}
		}
		public string WorkstationId
		{
			get
			{
				return workstationId;
			}

			set
			{
				workstationId = value;
			}
		}
		#endregion PublicProperties

		public string getString()
		{
			// Values are appended in the fixed order that setObject reads. Each is encrypted alone
			// and followed by "##", so values encrypted as A, B and C would give A##B##C##.
			string getString = "";
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();
			try
			{
				// Each of the five dates that is still DateTime.MinValue is written as an empty
				// field. Otherwise DateTime.ToString() is used, which depends on the current
				// culture and keeps no fractions of a second.
				getString += dedObj.stringEncryption(AddrEffDt == DateTime.MinValue ? "" : AddrEffDt.ToString()) + "##";
				getString += dedObj.stringEncryption(AddrExpDt == DateTime.MinValue ? "" : AddrExpDt.ToString()) + "##";
				// Null text becomes an empty field and other text is trimmed, so null versus
				// empty, and outer spaces, are lost in a round trip.
				getString += dedObj.stringEncryption(AddrLine1 == null ? "" : AddrLine1.Trim()) + "##";
				getString += dedObj.stringEncryption(AddrLine2 == null ? "" : AddrLine2.Trim()) + "##";
				getString += dedObj.stringEncryption(AddrStatDt == DateTime.MinValue ? "" : AddrStatDt.ToString()) + "##";
				getString += dedObj.stringEncryption(AddrStatus == null ? "" : AddrStatus.Trim()) + "##";
				getString += dedObj.stringEncryption(AddrType == null ? "" : AddrType.Trim()) + "##";
				// Integers are never written as an empty field, which matters because
				// Convert.ToInt32 in setObject throws FormatException on empty text.
				getString += dedObj.stringEncryption(Convert.ToString(Can)) + "##";
				getString += dedObj.stringEncryption(City == null ? "" : City.Trim()) + "##";
				getString += dedObj.stringEncryption(Cnty == null ? "" : Cnty.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(CntyCd)) + "##";
				getString += dedObj.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
				getString += dedObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				getString += dedObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
				getString += dedObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				getString += dedObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(PostCd == null ? "" : PostCd.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(VehId)) + "##";
				// The last value also gets "##", so the finished text ends with the separator and
				// contains 20 of them.
				getString += dedObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return getString;
		}

		public void setObject(string tempString)
		{
			// Must equal the 20 values getString writes, since stringDecryption receives this
			// count with the text.
			int tableColumnsNumber = 20;
			string[] inputs = new string[tableColumnsNumber];
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				// Replaces the array allocated above. Parts are then taken by position as i counts
				// from 0 to 19 in getString's order.
				inputs = dedObj.stringDecryption(tempString, tableColumnsNumber);
				// Each date field goes through StringUtil.ConvertToDateTime, so what an empty
				// field (a date never set) turns into is decided by that method.
				AddrEffDt = StringUtil.ConvertToDateTime(inputs[i++]);
				AddrExpDt = StringUtil.ConvertToDateTime(inputs[i++]);
				AddrLine1 = inputs[i++];
				AddrLine2 = inputs[i++];
				AddrStatDt = StringUtil.ConvertToDateTime(inputs[i++]);
				AddrStatus = inputs[i++];
				AddrType = inputs[i++];
				// Can, CntyCd and VehId are parsed with Convert.ToInt32, which throws
				// OverflowException for numbers beyond the int range.
				Can = Convert.ToInt32(inputs[i++]);
				City = inputs[i++];
				Cnty = inputs[i++];
				CntyCd = Convert.ToInt32(inputs[i++]);
				Country = inputs[i++];
				CreateTs = StringUtil.ConvertToDateTime(inputs[i++]);
				CreateUserid = inputs[i++];
				Jur = inputs[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(inputs[i++]);
				LastUpdUserid = inputs[i++];
				PostCd = inputs[i++];
				VehId = Convert.ToInt32(inputs[i++]);
				// The last read uses index 19, so the array from stringDecryption must hold at
				// least 20 parts, or an IndexOutOfRangeException is thrown.
				WorkstationId = inputs[i++];

			}
			catch (Exception exp)
			{
				throw exp;
			}
		}
	}
}
