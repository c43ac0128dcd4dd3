/*
 * Holds nineteen values in private fields behind plain properties, with a copy constructor, and
 * can turn them into one string and back. getString encrypts each value separately with
 * DtoEncryptDecrypt.stringEncryption and ends each segment with "##". Null strings become empty
 * and other strings are trimmed, integers are written as digits, and unset dates become empty.
 * setObject passes the string and a count to stringDecryption and assigns the returned pieces by
 * position in the same order. The two dates here are formatted with Convert.ToString, while the
 * sibling DTOs use StringUtil.DateTimeToString.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
	public class McsGratisWorkqueueDetailDto
	{
		#region Instance Variables 

		private String bodyStyleInd;
		private String custName;
		private String fuelTypeInd;
		private int gratisCustId;
		private int gratisVehId;
		/// <summary>
		/// Stays at DateTime.MinValue until set. getString writes that value as an empty segment
		/// and formats any other value with Convert.ToString.
		/// </summary>
		private System.DateTime createTs;
		private String createUserid;
		private String modelMakeInd;
		/// <summary>
		/// Held as a String, so getString trims it like the other text fields instead of formatting
		/// it as a number.
		/// </summary>
		private String modelCcyy;
		private String ownerName;
		private System.DateTime purchDt;
		private int runNbr;
		private String modelModelInd;
		private String titleNbr;
		private String titleTypCd;
		private int uid;
		private String vinId;

		/// <summary>
		/// For Sql UPdate Query
		/// </summary>
		private string workstationId;
		/// <summary>
		/// Written last by getString and read last by setObject.
		/// </summary>
		private string officeId;

		#endregion 

		#region Contructor(s)

		/// <summary>
		/// Leaves strings null, integers zero and both dates at DateTime.MinValue, all of which
		/// getString can still write: empty segments for the strings and dates, and "0" for the
		/// integers.
		/// </summary>
		public McsGratisWorkqueueDetailDto()
		{

		}


		//copy constructor
		public McsGratisWorkqueueDetailDto(McsGratisWorkqueueDetailDto mcsGratisWorkqueueDetail)
		{
			// Copies all nineteen values through their properties. A null source throws
			// NullReferenceException on this first read.
			this.bodyStyleInd = mcsGratisWorkqueueDetail.BodyStyleInd ; 
			this.custName = mcsGratisWorkqueueDetail.CustName ; 
			this.fuelTypeInd = mcsGratisWorkqueueDetail.FuelTypeInd ; 
			this.gratisCustId = mcsGratisWorkqueueDetail.GratisCustId ; 
			this.gratisVehId = mcsGratisWorkqueueDetail.GratisVehId ; 
			this.createTs = mcsGratisWorkqueueDetail.CreateTs ; 
			this.createUserid = mcsGratisWorkqueueDetail.CreateUserid ; 
			this.modelMakeInd = mcsGratisWorkqueueDetail.ModelMakeInd ; 
			this.modelCcyy = mcsGratisWorkqueueDetail.ModelCcyy ; 
			this.ownerName = mcsGratisWorkqueueDetail.OwnerName ; 
			this.purchDt = mcsGratisWorkqueueDetail.PurchDt ; 
			this.runNbr = mcsGratisWorkqueueDetail.RunNbr ; 
			this.modelModelInd = mcsGratisWorkqueueDetail.ModelModelInd ; 
			this.titleNbr = mcsGratisWorkqueueDetail.TitleNbr ; 
			this.titleTypCd = mcsGratisWorkqueueDetail.TitleTypCd ; 
			this.uid = mcsGratisWorkqueueDetail.Uid ; 
			this.vinId = mcsGratisWorkqueueDetail.VinId ; 
			this.workstationId = mcsGratisWorkqueueDetail.WorkstationId ;
			this.officeId = mcsGratisWorkqueueDetail.OfficeId ;
		}

		#endregion
		#region Accessors 

		public String BodyStyleInd
		{
			get
			{
				return this.bodyStyleInd;
			}
			set
			{
				bodyStyleInd = value;
			}
		}

		
		public String CustName
		{
			get
			{
				return this.custName;
			}
			set
			{
				custName = value;
			}
		}

		
		public String FuelTypeInd
		{
			get
			{
				return this.fuelTypeInd;
			}
			set
			{
				fuelTypeInd = value;
			}
		}

		
		public int GratisCustId
		{
			get
			{
				return this.gratisCustId;
			}
			set
			{
				gratisCustId = value;
			}
		}

		
		public int GratisVehId
		{
			get
			{
				return this.gratisVehId;
			}
			set
			{
				gratisVehId = value;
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

		
		public String ModelMakeInd
		{
			get
			{
				return this.modelMakeInd;
			}
			set
			{
				modelMakeInd = value;
			}
		}

		
		public String ModelCcyy
		{
			get
			{
				return this.modelCcyy;
			}
			set
			{
				modelCcyy = value;
			}
		}

		
		public String OwnerName
		{
			get
			{
				return this.ownerName;
			}
			set
			{
				ownerName = value;
			}
		}

		
		public System.DateTime PurchDt
		{
			get
			{
				return this.purchDt;
			}
			set
			{
				purchDt = value;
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

		
		public String ModelModelInd
		{
			get
			{
				return this.modelModelInd;
			}
			set
			{
				modelModelInd = value;
			}
		}

		
		public String TitleNbr
		{
			get
			{
				return this.titleNbr;
			}
			set
			{
				titleNbr = value;
			}
		}

		
		public String TitleTypCd
		{
			get
			{
				return this.titleTypCd;
			}
			set
			{
				titleTypCd = value;
			}
		}

		
		public int Uid
		{
			get
			{
				return this.uid;
			}
			set
			{
				uid = value;
			}
		}

		
		public String VinId
		{
			get
			{
				return this.vinId;
			}
			set
			{
				vinId = value;
			}
		}

		/// <summary>		
		/// Used When its get/set from sql 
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
		public String OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				this.officeId = value;
			}
		}


		#endregion 

		#region Business Methods

		//encrypt
		#region getString & setObject
		public string getString()
		{
			// Collects the encrypted segments, each followed by "##". The order below is the only
			// thing that ties this method to setObject.
			String tempString ="";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String encryptor

			try
			{
									
					 // A null string becomes an empty segment and any other string is trimmed
					 // before encryption.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.BodyStyleInd==null)?"":this.BodyStyleInd.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CustName==null)?"":this.CustName.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.FuelTypeInd==null)?"":this.FuelTypeInd.Trim()) + "##";

					 // Integers need no null check. A GratisCustId of 0 is written as "0", not as
					 // an empty segment, so an unset id reads back as 0.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.GratisCustId)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.GratisVehId)) + "##";

					 // Formatted by Convert.ToString, which follows the current culture's date and
					 // time pattern. setObject parses the text with StringUtil.ConvertToDateTime.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateTs==DateTime.MinValue)?"":Convert.ToString(this.CreateTs)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.CreateUserid==null)?"":this.CreateUserid.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.ModelMakeInd==null)?"":this.ModelMakeInd.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.ModelCcyy==null)?"":this.ModelCcyy.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.OwnerName==null)?"":this.OwnerName.Trim()) + "##";

					 // Follows the same rule as CreateTs: DateTime.MinValue is written empty and
					 // any other value uses Convert.ToString.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.PurchDt==DateTime.MinValue)?"":Convert.ToString(this.PurchDt)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RunNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.ModelModelInd==null)?"":this.ModelModelInd.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.TitleNbr==null)?"":this.TitleNbr.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.TitleTypCd==null)?"":this.TitleTypCd.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Uid)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.VinId==null)?"":this.VinId.Trim()) + "##";
					// The last two text fields go through StringUtil.trimToEmpty instead of the
					// inline null check. officeId is read from the field itself, which holds the
					// same value the OfficeId property returns.
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.WorkstationId)) + "##";
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(StringUtil.trimToEmpty(this.officeId)) + "##";
			 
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
			// Passed to stringDecryption together with the encrypted string. The assignments below
			// take the returned pieces by index.
			int noOfElement = 20;	// no. of parameters need to be set in the object
			String [] data = new String [noOfElement];		
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String decryptor

			try
			{
					int i=0;
					// The pieces are taken in the exact order getString wrote them, with i
					// advancing once per field, so index 5 is CreateTs and index 10 is PurchDt.
					data = dtoEncryptDecrypt.stringDecryption(tempString,noOfElement);
					 this.BodyStyleInd = data[i++];

					 this.CustName = data[i++];

					 this.FuelTypeInd = data[i++];

					 // Convert.ToInt32 throws FormatException on a segment that is not a number.
					 // getString always writes digits for these integers.
					 this.GratisCustId = Convert.ToInt32(data[i++]);

					 this.GratisVehId = Convert.ToInt32(data[i++]);

					 // An empty segment here comes from a DateTime.MinValue date. Its conversion
					 // back depends on StringUtil.ConvertToDateTime.
					 this.CreateTs = StringUtil.ConvertToDateTime(data[i++]);

					 this.CreateUserid = data[i++];

					 this.ModelMakeInd = data[i++];

					 this.ModelCcyy = data[i++];

					 this.OwnerName = data[i++];

					 this.PurchDt = StringUtil.ConvertToDateTime(data[i++]);

					 this.RunNbr = Convert.ToInt32(data[i++]);

					 this.ModelModelInd = data[i++];

					 this.TitleNbr = data[i++];

					 this.TitleTypCd = data[i++];

					 // Index 15 is the sixteenth segment that getString wrote.
					 this.Uid = Convert.ToInt32(data[i++]);

					 this.VinId = data[i++];
					// Indexes 17 and 18 hold the last two segments that getString appends:
					// WorkstationId and then officeId.
					this.WorkstationId = data[i++];
					this.OfficeId = data[i++];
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
