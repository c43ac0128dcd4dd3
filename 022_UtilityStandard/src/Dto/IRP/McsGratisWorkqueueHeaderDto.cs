/*
 * Holds eight values in private fields behind plain properties, and can copy them from another
 * instance or turn them into one string and back. getString encrypts each value separately with
 * DtoEncryptDecrypt.stringEncryption and ends each segment with "##". setObject passes the string
 * and a count to stringDecryption and assigns the pieces by position in the same order. An unset
 * date is written empty, and the other dates are formatted with Convert.ToString.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
	public class McsGratisWorkqueueHeaderDto
	{
		#region Instance Variables 

		/// <summary>
		/// Left at DateTime.MinValue until set, and getString writes that value as an empty
		/// segment.
		/// </summary>
		private System.DateTime createTs;
		private String createUserid;
		private System.DateTime headerDt;
		private String officeId;
		/// <summary>
		/// Written as digits, so a count of 0 is written as "0" and reads back as 0.
		/// </summary>
		private int recordCount;
		private String recordType;
		private int runNbr;

		/// <summary>
		/// For sql update methods
		/// </summary>
		private string workstationId;

		#endregion 

		#region Contructor(s)

		public McsGratisWorkqueueHeaderDto()
		{

		}


		//copy constructor
		public McsGratisWorkqueueHeaderDto(McsGratisWorkqueueHeaderDto mcsGratisWorkqueueHeader)
		{
			// Copies every value through its property. A null source throws NullReferenceException
			// here.
			this.createTs = mcsGratisWorkqueueHeader.CreateTs ; 
			this.createUserid = mcsGratisWorkqueueHeader.CreateUserid ; 
			this.headerDt = mcsGratisWorkqueueHeader.HeaderDt ; 
			this.officeId = mcsGratisWorkqueueHeader.OfficeId ; 
			this.recordCount = mcsGratisWorkqueueHeader.RecordCount ; 
			this.recordType = mcsGratisWorkqueueHeader.RecordType ; 
			this.runNbr = mcsGratisWorkqueueHeader.RunNbr ;
			this.workstationId = mcsGratisWorkqueueHeader.WorkstationId ;
		}

		#endregion
		#region Accessors 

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

		
		public System.DateTime HeaderDt
		{
			get
			{
				return this.headerDt;
			}
			set
			{
				headerDt = value;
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

		
		public int RecordCount
		{
			get
			{
				return this.recordCount;
			}
			set
			{
				recordCount = value;
			}
		}

		
		public String RecordType
		{
			get
			{
				return this.recordType;
			}
			set
			{
				recordType = value;
			}
		}

		
		public int RunNbr
		{
			get
			{
				return this.runNbr;
			}
			set
			{
				runNbr = value;
			}
		}

		/// <summary>
		/// for update method
		/// </summary>
		
		public string WorkstationId
		{
			get
			{
				return this.workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}


		#endregion 

		#region Business Methods

		//encrypt
		#region getString & setObject
		public string getString()
		{
			// Each append adds one encrypted field plus "##", so a finished string ends with the
			// delimiter.
			String tempString ="";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String encryptor

			try
			{
									
					 // Formatted by Convert.ToString, which follows the current culture's date
					 // pattern. setObject parses it with StringUtil.ConvertToDateTime.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateTs==DateTime.MinValue)?"":Convert.ToString(this.CreateTs)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateUserid==null)?"":this.CreateUserid.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.HeaderDt==DateTime.MinValue)?"":Convert.ToString(this.HeaderDt)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.OfficeId==null)?"":this.OfficeId.Trim()) + "##";
					 
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RecordCount)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.RecordType==null)?"":this.RecordType.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RunNbr)) + "##";
					// Written last and passed through StringUtil.trimToEmpty instead of the inline
					// null check.
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.WorkstationId)) + "##";
			 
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
			// Passed to stringDecryption along with the encrypted string.
			int noOfElement = 9;	// no. of parameters need to be set in the object
			String [] data = new String [noOfElement];		
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String decryptor

			try
			{
					int i=0;
					data = dtoEncryptDecrypt.stringDecryption(tempString,noOfElement);
					 // The pieces are read in write order, with i advancing once per field:
					 // CreateTs is index 0 and HeaderDt is index 2.
					 this.CreateTs = StringUtil.ConvertToDateTime(data[i++]);

					 this.CreateUserid = data[i++];

					 this.HeaderDt = StringUtil.ConvertToDateTime(data[i++]);

					 this.OfficeId = data[i++];

					 this.RecordCount = Convert.ToInt32(data[i++]);

					 this.RecordType = data[i++];

					 this.RunNbr = Convert.ToInt32(data[i++]);
					// Index 7 holds WorkstationId, the last segment that getString writes.
					this.WorkstationId = data[i++];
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
