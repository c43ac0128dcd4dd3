/*
 * Holds fifteen values in private fields behind plain properties, and can copy them from another
 * instance or turn them into one string and back. getString runs each value through
 * DtoEncryptDecrypt.stringEncryption separately and ends each segment with "##". setObject asks
 * stringDecryption for fifteen pieces and assigns them by position. The write order is not the
 * declaration order: WorkStationId is written thirteenth, ahead of DocStatus and DocRefNbr, and
 * setObject mirrors that order.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
	public class McsDocumentRelIrpDto
	{
		#region Instance Variables 

		private int accountNbr;
		private int docNbr;
		private String docType;
		private short flExpCcyy;
		private short flExpMm;
		private short flNbr;
		private System.DateTime lastUpdTs;
		private String lastUpdUserid;
		private String moduleName;
		private String officeId;
		private short supNbr;
		private int vehId;
		private String docStatus;
		/// <summary>
		/// The only long field. setObject parses it with StringUtil.ConvertToLongInt rather than
		/// with a Convert call.
		/// </summary>
		private long docRefNbr;
		
		/// <summary>
		/// for fetching data from DB
		/// </summary>
		private String workStationId;

		#endregion 

		#region Contructor(s)

		/// <summary>
		/// Leaves LastUpdTs at DateTime.MinValue, which getString writes as an empty segment, and
		/// leaves the strings null, which become empty segments where they are null-checked.
		/// </summary>
		public McsDocumentRelIrpDto()
		{

		}


		//copy constructor
		public McsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrp)
		{
			// Most values are copied through properties. docRefNbr and workStationId are read
			// straight from the source's private fields, which C# allows within the same class,
			// and because those properties only return their fields the result is the same. A null
			// source throws NullReferenceException here.
			this.accountNbr = mcsDocumentRelIrp.AccountNbr ; 
			this.docNbr = mcsDocumentRelIrp.DocNbr ; 
			
											this.docRefNbr = mcsDocumentRelIrp.docRefNbr ;
			
											this.docStatus = mcsDocumentRelIrp.DocStatus ;

			this.docType = mcsDocumentRelIrp.DocType ; 
			this.flExpCcyy = mcsDocumentRelIrp.FlExpCcyy ; 
			this.flExpMm = mcsDocumentRelIrp.FlExpMm ; 
			this.flNbr = mcsDocumentRelIrp.FlNbr ; 
			this.lastUpdTs = mcsDocumentRelIrp.LastUpdTs ; 
			this.lastUpdUserid = mcsDocumentRelIrp.LastUpdUserid ; 
			this.moduleName = mcsDocumentRelIrp.ModuleName ; 
			this.officeId = mcsDocumentRelIrp.OfficeId ; 
			this.supNbr = mcsDocumentRelIrp.SupNbr ; 
			this.vehId = mcsDocumentRelIrp.VehId ; 
			this.workStationId = mcsDocumentRelIrp.workStationId ;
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

		
		public int DocNbr
		{
			get
			{
				return this.docNbr;
			}
			set
			{
				docNbr = value;
			}
		}

		
		public String DocType
		{
			get
			{
				return this.docType;
			}
			set
			{
				docType = value;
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

		
		public short FlExpMm
		{
			get
			{
				return this.flExpMm;
			}
			set
			{
				flExpMm = value;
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

		
		public String ModuleName
		{
			get
			{
				return this.moduleName;
			}
			set
			{
				moduleName = value;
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

		
		public int VehId
		{
			get
			{
				return this.vehId;
			}
			set
			{
				vehId = value;
			}
		}

		
		public String DocStatus
		{
			get
			{
				return this.docStatus;
			}
			set
			{
				docStatus = value;
			}
		}	
		
		public long DocRefNbr
		{
			get
			{
				return this.docRefNbr;
			}
			set
			{
				docRefNbr = value;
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
			String tempString ="";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String encryptor

			try
			{
									
					 // Each append adds one encrypted field plus "##". Fifteen fields give fifteen
					 // delimiters, and the last one closes the string.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DocNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.DocType==null)?"":this.DocType.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlExpMm)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";

					 // An unset timestamp at DateTime.MinValue is written empty. Any other value
					 // goes through StringUtil.DateTimeToString.
					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs==DateTime.MinValue)?"":StringUtil.DateTimeToString(this.LastUpdTs)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid==null)?"":this.LastUpdUserid.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.ModuleName==null)?"":this.ModuleName.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.OfficeId==null)?"":this.OfficeId.Trim()) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";

					 tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.VehId)) + "##";
					// Written before DocStatus and DocRefNbr, so setObject reads it at index 12.
					// It passes through Convert.ToString with no null check or Trim.
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
					tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.DocStatus==null)?"":this.DocStatus.Trim()) + "##";
					// Convert.ToString writes every digit of the long. setObject reads this value
					// back at index 14, the last position.
					tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DocRefNbr)) + "##";
			 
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
			// Adding a field means changing this count and adding the field to both methods at the
			// same position.
			int noOfElement = 15;	// no. of parameters need to be set in the object
			String [] data = new String [noOfElement];		
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();		// DTO String decryptor

			try
			{
					int i=0;
					// The pieces are read by position, with i running from 0 to 14, so the order
					// of the assignments below is the contract with getString.
					data = dtoEncryptDecrypt.stringDecryption(tempString,noOfElement);
					 this.AccountNbr = Convert.ToInt32(data[i++]);

					 this.DocNbr = Convert.ToInt32(data[i++]);

					 this.DocType = data[i++];

					 this.FlExpCcyy = Convert.ToInt16(data[i++]);

					 this.FlExpMm = Convert.ToInt16(data[i++]);

					 this.FlNbr = Convert.ToInt16(data[i++]);

					 this.LastUpdTs = StringUtil.ConvertToDateTime(data[i++]);

					 this.LastUpdUserid = data[i++];

					 this.ModuleName = data[i++];

					 this.OfficeId = data[i++];

					 this.SupNbr = Convert.ToInt16(data[i++]);

					 this.VehId = Convert.ToInt32(data[i++]);
					// Index 12 holds WorkStationId, matching its position in getString. It is
					// assigned without trimming.
					this.WorkStationId = data[i++];
					this.DocStatus = data[i++];
					this.DocRefNbr = StringUtil.ConvertToLongInt(data[i++]);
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
