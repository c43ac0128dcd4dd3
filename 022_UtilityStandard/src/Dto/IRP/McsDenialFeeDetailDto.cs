/*
 * Holds twenty-one values in private fields behind plain get/set properties, and can copy them
 * from another instance or turn them into one string and back. getString runs each value through
 * DtoEncryptDecrypt.stringEncryption on its own and appends "##" after each result. setObject
 * passes the whole string and a field count to stringDecryption and assigns the returned pieces
 * back by position. The two methods are tied together only by the order in which they handle the
 * fields, so a field moved, added or removed in one must change in the other at the same position.
 * Numbers and dates are turned into text on the way out and parsed again on the way in.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
	public class McsDenialFeeDetailDto
	{
		#region Instance Variables 

		private int accountNbr;
		private String admFeeType;
		private String cmcsStatus;
		/// <summary>
		/// An unset timestamp stays at DateTime.MinValue, the default for a DateTime field, and
		/// getString writes that value as an empty segment instead of a formatted date.
		/// </summary>
		private System.DateTime createTs;
		private String createUserid;
		private short flExpCcyy;
		private short flNbr;
		private System.DateTime lastUpdTs;
		private String lastUpdUserid;
		private String officeId;
		private int srvcTransId;
		private short supNbr;
		/// <summary>
		/// Written with Convert.ToString and read back with Convert.ToDecimal, and both follow the
		/// current culture, so a string written under one decimal separator must be read under the
		/// same one.
		/// </summary>
		private decimal xmlAmount;
		private String xmlDenialFeeTypeDesc;
		private String xmlDenialType;
		private String xmlIdentifierType1;
		private String xmlIdentifierType2;
		private String xmlIdentifierType3;
		private String xmlIdentifierType4;


		/// <summary>
		/// Support userid 
		/// </summary>
		private String supportUserId;

		/// <summary>
		/// for fetching data from DB
		/// </summary>
		private String workStationId;
		


		#endregion 

		#region Contructor(s)

		/// <summary>
		/// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
		/// timestamps, which getString turns into empty segments for the null-checked strings and
		/// for both dates.
		/// </summary>
		public McsDenialFeeDetailDto()
		{

		}


		//copy constructor
		public McsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetail)
		{
			// Copies every value from the source through its property. Strings are immutable, so
			// sharing the references cannot change the source. A null source throws
			// NullReferenceException on this first read.
			this.accountNbr = mcsDenialFeeDetail.AccountNbr ; 
			this.admFeeType = mcsDenialFeeDetail.AdmFeeType ; 
			this.cmcsStatus = mcsDenialFeeDetail.CmcsStatus ; 
			this.createTs = mcsDenialFeeDetail.CreateTs ; 
			this.createUserid = mcsDenialFeeDetail.CreateUserid ; 
			this.flExpCcyy = mcsDenialFeeDetail.FlExpCcyy ; 
			this.flNbr = mcsDenialFeeDetail.FlNbr ; 
			this.lastUpdTs = mcsDenialFeeDetail.LastUpdTs ; 
			this.lastUpdUserid = mcsDenialFeeDetail.LastUpdUserid ; 
			this.officeId = mcsDenialFeeDetail.OfficeId ; 
			this.srvcTransId = mcsDenialFeeDetail.SrvcTransId ; 
			this.supNbr = mcsDenialFeeDetail.SupNbr ; 
			this.xmlAmount = mcsDenialFeeDetail.XmlAmount ; 
			this.xmlDenialFeeTypeDesc = mcsDenialFeeDetail.XmlDenialFeeTypeDesc ; 
			this.xmlDenialType = mcsDenialFeeDetail.XmlDenialType ; 
			this.xmlIdentifierType1 = mcsDenialFeeDetail.XmlIdentifierType1 ; 
			this.xmlIdentifierType2 = mcsDenialFeeDetail.XmlIdentifierType2 ; 
			this.xmlIdentifierType3 = mcsDenialFeeDetail.XmlIdentifierType3 ; 
			this.xmlIdentifierType4 = mcsDenialFeeDetail.XmlIdentifierType4 ;
			
			this.supportUserId = mcsDenialFeeDetail.SupportUserId ; 
			this.workStationId = mcsDenialFeeDetail.WorkStationId ; 
		}

		#endregion
		#region Accessors 

		public int AccountNbr
		{
			get
			{
				return this.accountNbr;
			}
			set
			{
				accountNbr = value;
			}
		}

		
		public String AdmFeeType
		{
			get
			{
				return this.admFeeType;
			}
			set
			{
				admFeeType = value;
			}
		}

		
		public String CmcsStatus
		{
			get
			{
				return this.cmcsStatus;
			}
			set
			{
				cmcsStatus = value;
			}
		}

		
		public System.DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				createTs = value;
			}
		}

		
		public String CreateUserid
		{
			get
			{
				return this.createUserid;
			}
			set
			{
				createUserid = value;
			}
		}

		
		public short FlExpCcyy
		{
			get
			{
				return this.flExpCcyy;
			}
			set
			{
				flExpCcyy = value;
			}
		}

		
		public short FlNbr
		{
			get
			{
				return this.flNbr;
			}
			set
			{
				flNbr = value;
			}
		}

		
		public System.DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				lastUpdTs = value;
			}
		}

		
		public String LastUpdUserid
		{
			get
			{
				return this.lastUpdUserid;
			}
			set
			{
				lastUpdUserid = value;
			}
		}

		
		public String OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				officeId = value;
			}
		}

		
		public int SrvcTransId
		{
			get
			{
				return this.srvcTransId;
			}
			set
			{
				srvcTransId = value;
			}
		}

		
		public short SupNbr
		{
			get
			{
				return this.supNbr;
			}
			set
			{
				supNbr = value;
			}
		}

		
		public decimal XmlAmount
		{
			get
			{
				return this.xmlAmount;
			}
			set
			{
				xmlAmount = value;
			}
		}

		
		public String XmlDenialFeeTypeDesc
		{
			get
			{
				return this.xmlDenialFeeTypeDesc;
			}
			set
			{
				xmlDenialFeeTypeDesc = value;
			}
		}

		
		public String XmlDenialType
		{
			get
			{
				return this.xmlDenialType;
			}
			set
			{
				xmlDenialType = value;
			}
		}

		
		public String XmlIdentifierType1
		{
			get
			{
				return this.xmlIdentifierType1;
			}
			set
			{
				xmlIdentifierType1 = value;
			}
		}

		
		public String XmlIdentifierType2
		{
			get
			{
				return this.xmlIdentifierType2;
			}
			set
			{
				xmlIdentifierType2 = value;
			}
		}

		
		public String XmlIdentifierType3
		{
			get
			{
				return this.xmlIdentifierType3;
			}
			set
			{
				xmlIdentifierType3 = value;
			}
		}

		
		public String XmlIdentifierType4
		{
			get
			{
				return this.xmlIdentifierType4;
			}
			set
			{
				xmlIdentifierType4 = value;
			}
		}


		/// <summary>
		/// Sets Supportuser Id
		/// </summary>
		public String SupportUserId
		{
			get
			{
				return supportUserId;
			}
			set
			{
				supportUserId = value;
			}
		}

		/// <summary>		
		/// Used When its get/set from sql 
		/// </summary>
	
		public String WorkStationId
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

		
		#endregion 

		#region Business Methods

		//encrypt
		#region getString & setObject
		public string getString()
		{
			// Built up by concatenation. Each field adds its encrypted text followed by "##", so
			// even an empty field leaves a delimiter and a finished result ends with "##".
			String tempString ="";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String encryptor

			try
			{
									
					 // Value types need no null check. For example, AccountNbr 1234 is encrypted
					 // as the text "1234", and an unset zero is written as "0" rather than as an
					 // empty segment.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";

					 // A null string becomes an empty segment and any other string is trimmed, so
					 // leading and trailing spaces do not survive a round trip through setObject.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.AdmFeeType==null)?"":this.AdmFeeType.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CmcsStatus==null)?"":this.CmcsStatus.Trim()) + "##";

					 // DateTime.MinValue becomes an empty segment. Any other value is formatted by
					 // StringUtil.DateTimeToString, and setObject hands the text back to
					 // StringUtil.ConvertToDateTime.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateTs==DateTime.MinValue)?"":StringUtil.DateTimeToString(this.CreateTs)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateUserid==null)?"":this.CreateUserid.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs==DateTime.MinValue)?"":StringUtil.DateTimeToString(this.LastUpdTs)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid==null)?"":this.LastUpdUserid.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.OfficeId==null)?"":this.OfficeId.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.XmlAmount)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlDenialFeeTypeDesc==null)?"":this.XmlDenialFeeTypeDesc.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlDenialType==null)?"":this.XmlDenialType.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlIdentifierType1==null)?"":this.XmlIdentifierType1.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlIdentifierType2==null)?"":this.XmlIdentifierType2.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlIdentifierType3==null)?"":this.XmlIdentifierType3.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.XmlIdentifierType4==null)?"":this.XmlIdentifierType4.Trim()) + "##";
					// Unlike the strings above, these last two are passed through Convert.ToString
					// with no null check and no Trim before encryption.
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupportUserId)) + "##";
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
			 
			}
			catch(Exception exception)
			{
				throw exception ;
			}
			// return the output string
			return tempString;
		}

		// decrypt
		public void setObject(String tempString)
		{
			// The number of fields handed to stringDecryption. getString writes twenty-one fields, so
			// this count must change whenever a field is added or removed.
			int noOfElement = 21;	// no. of parameters need to be set in the object
			String [] data = new String [noOfElement];		
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String decryptor

			try
			{
					int i=0;
					// The pieces are read below in exactly the order getString wrote them, with i
					// advancing once per field, so index 0 is AccountNbr and index 12 is
					// XmlAmount.
					data = dtoEncryptDecrypt.stringDecryption(tempString,noOfElement);
					 // Convert.ToInt32 parses the segment. getString always writes digits here,
					 // but a segment that is not a number throws FormatException out of this
					 // method.
					 this.AccountNbr = Convert.ToInt32(data[i++]);

					 this.AdmFeeType = data[i++];

					 this.CmcsStatus = data[i++];

					 // An empty segment here comes from a DateTime.MinValue timestamp in
					 // getString. What it turns back into depends on StringUtil.ConvertToDateTime.
					 this.CreateTs = StringUtil.ConvertToDateTime(data[i++]);

					 this.CreateUserid = data[i++];

					 this.FlExpCcyy = Convert.ToInt16(data[i++]);

					 this.FlNbr = Convert.ToInt16(data[i++]);

					 this.LastUpdTs = StringUtil.ConvertToDateTime(data[i++]);

					 this.LastUpdUserid = data[i++];

					 this.OfficeId = data[i++];

					 this.SrvcTransId = Convert.ToInt32(data[i++]);

					 this.SupNbr = Convert.ToInt16(data[i++]);

					 // Parsed with the current culture, the same way getString formatted it, so a
					 // value such as 12.50 only round-trips when both sides share a decimal
					 // separator.
					 this.XmlAmount = Convert.ToDecimal(data[i++]);

					 this.XmlDenialFeeTypeDesc = data[i++];

					 this.XmlDenialType = data[i++];

					 this.XmlIdentifierType1 = data[i++];

					 this.XmlIdentifierType2 = data[i++];

					 this.XmlIdentifierType3 = data[i++];

					 this.XmlIdentifierType4 = data[i++];
					// These two assignments take indexes 19 and 20, the last two segments that
					// getString appends.
					this.SupportUserId = data[i++];
					this.WorkStationId = data[i++];
			}
			catch(Exception exception)
			{
				throw exception ;
			}
		}
		#endregion	//getString & setObject
		#endregion	// Business Methods 

	}
}
