/*
 * Turns a session activity record into one text string and back, so it can be passed around as
 * text. getString runs each of the sixteen values through DtoEncryptDecrypt.stringEncryption in a
 * fixed order and joins them with "##". setObject hands such a string to stringDecryption, asks
 * for sixteen values, and assigns them back in the same order. Both methods must list the fields
 * in the same order, or values land in the wrong properties.
 */
using System;
using System.Xml.Serialization;

using Utility.Standard;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class McsSessionActivityDto
	{
		/// <summary>
		/// Each instance creates its own logger, which both conversion methods use for start, end
		/// and failure messages.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(McsSessionActivityDto));
		#region Variables Declaration

		int accountNbr;
		string appType;
		DateTime createTs;
		string createUserid;
		int flExpCcyy;
		int flExpMm;
		int flNbr;
		DateTime lastUpdTs;
		string lastUpdUserid;
		string officeId;
		string permitCd;
		int sessionNbr;
		string status;
		int supNbr;
		string workstationId;
		int batchId;

		#endregion
		/// <summary>
		/// A new instance has ints at 0, strings at null and timestamps at DateTime.MinValue, which
		/// getString writes out as "0", "" and "" before encryption.
		/// </summary>
		public McsSessionActivityDto(){}

		/// <summary>
		/// Copies every value through the source's properties; passing null throws a
		/// NullReferenceException on the first read.
		/// </summary>
		public McsSessionActivityDto(McsSessionActivityDto mcsSessionActivity)
		{
			this.accountNbr = mcsSessionActivity.AccountNbr;
			this.appType = mcsSessionActivity.AppType;
			this.createTs = mcsSessionActivity.CreateTs;
			this.createUserid = mcsSessionActivity.CreateUserid;
			this.flExpCcyy = mcsSessionActivity.FlExpCcyy;
			this.flExpMm = mcsSessionActivity.FlExpMm;
			this.flNbr = mcsSessionActivity.FlNbr;
			this.lastUpdTs = mcsSessionActivity.LastUpdTs;
			this.lastUpdUserid = mcsSessionActivity.LastUpdUserid;
			this.officeId = mcsSessionActivity.OfficeId;
			this.permitCd = mcsSessionActivity.PermitCd;
			this.sessionNbr = mcsSessionActivity.SessionNbr;
			this.status = mcsSessionActivity.Status;
			this.supNbr = mcsSessionActivity.SupNbr;
			this.workstationId = mcsSessionActivity.WorkstationId;
			this.batchId = mcsSessionActivity.BatchID;
		}

		#region Property Area
		public int AccountNbr{
			get{return this.accountNbr;}
			set{this.accountNbr = value;}
		}
		public string AppType{
			get{return this.appType;}
			set{this.appType = value;}
		}
		public DateTime CreateTs{
			get{return this.createTs;}
			set{this.createTs = value;}
		}
		public string CreateUserid{
			get{return this.createUserid;}
			set{this.createUserid = value;}
		}
		public int FlExpCcyy{
			get{return this.flExpCcyy;}
			set{this.flExpCcyy = value;}
		}
		public int FlExpMm{
			get{return this.flExpMm;}
			set{this.flExpMm = value;}
		}
		public int FlNbr{
			get{return this.flNbr;}
			set{this.flNbr = value;}
		}
		public DateTime LastUpdTs{
			get{return this.lastUpdTs;}
			set{this.lastUpdTs = value;}
		}
		public string LastUpdUserid{
			get{return this.lastUpdUserid;}
			set{this.lastUpdUserid = value;}
		}
		public string OfficeId{
			get{return this.officeId;}
			set{this.officeId = value;}
		}
		public string PermitCd{
			get{return this.permitCd;}
			set{this.permitCd = value;}
		}
		public int SessionNbr{
			get{return this.sessionNbr;}
			set{this.sessionNbr = value;}
		}
		public string Status{
			get{return this.status;}
			set{this.status = value;}
		}
		public int SupNbr{
			get{return this.supNbr;}
			set{this.supNbr = value;}
		}
		public string WorkstationId{
			get{return this.workstationId;}
			set{this.workstationId = value;}
		}
        /// <summary>
        /// BatchID comes last in both getString and setObject, so it is the sixteenth value in the
        /// string.
        /// </summary>
        public int BatchID
        {
            get { return batchId; }
            set { this.batchId = value; }
        }
		#endregion

		#region Method Area
		//get the dto object in string
		public string getString()
		{
			// Each value becomes plain text, is encrypted on its own, and then gets "##" appended,
			// so the result always ends with "##".
			string tempString="";
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

			logger.debug("start - McsSessionActivityDto.getString()");
			try
			{
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.AccountNbr)) + "##";
				// Null strings are written as empty, and other strings are trimmed, so " A1 " is
				// sent as "A1" and null cannot be told apart from "".
				tempString = tempString + encryptDecrypt.stringEncryption((this.AppType==null?"":this.AppType.Trim())) + "##";
				// DateTime.MinValue stands for "not set" and is written as an empty string rather
				// than a formatted date.
				tempString = tempString + encryptDecrypt.stringEncryption((this.CreateTs==DateTime.MinValue?"":StringUtil.DateTimeToString(this.CreateTs))) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.CreateUserid==null?"":this.CreateUserid.Trim())) + "##";
				// Int fields go through Convert.ToString with no special case, so 0 is written as
				// "0" rather than as empty.
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.FlExpCcyy)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.FlExpMm)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.FlNbr)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.LastUpdTs==DateTime.MinValue?"":StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.LastUpdUserid==null?"":this.LastUpdUserid.Trim())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.OfficeId==null?"":this.OfficeId.Trim())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.PermitCd==null?"":this.PermitCd.Trim())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.SessionNbr)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.Status==null?"":this.Status.Trim())) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.SupNbr)) + "##";
				tempString = tempString + encryptDecrypt.stringEncryption((this.WorkstationId==null?"":this.WorkstationId.Trim())) + "##";
                tempString = tempString + encryptDecrypt.stringEncryption(System.Convert.ToString(this.BatchID))+"##";
			}
			catch(Exception ex)
			{
				logger.fatal("Exception - McsSessionActivityDto.getString() : "+ex.Message, ex);
				// Any failure is logged as fatal and rethrown to the caller, so no partial string
				// is returned.
				throw ex;
			}
			// The debug log records the full joined string that this method returns.
			logger.debug("end - McsSessionActivityDto.getString()"+tempString);
			return tempString;
		}

		//set the dto object 
		public void setObject(string tempString)
		{
			// Must equal the number of values getString writes, sixteen here; it is passed to
			// stringDecryption as the expected value count.
			int dtoLength = 16;
			string[] valueArray = new string[dtoLength];
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

			logger.debug("start - McsSessionActivityDto.setObject()");
			try
			{
				int count=0;
				// The returned array replaces the one allocated above; values are read in
				// getString's order using the running index.
				valueArray = encryptDecrypt.stringDecryption(tempString,dtoLength);

				// Convert.ToInt32 returns 0 for a null string and throws FormatException for
				// non-numeric text, which the catch below logs and rethrows.
				this.AccountNbr = System.Convert.ToInt32(valueArray[count++]);
				this.AppType = valueArray[count++];
				// An empty date slot, as written for DateTime.MinValue, is handed to
				// StringUtil.ConvertToDateTime as is.
				this.CreateTs = StringUtil.ConvertToDateTime(valueArray[count++]);
				this.CreateUserid = valueArray[count++];
				this.FlExpCcyy = System.Convert.ToInt32(valueArray[count++]);
				this.FlExpMm = System.Convert.ToInt32(valueArray[count++]);
				this.FlNbr = System.Convert.ToInt32(valueArray[count++]);
				this.LastUpdTs = StringUtil.ConvertToDateTime(valueArray[count++]);
				this.LastUpdUserid = valueArray[count++];
				this.OfficeId = valueArray[count++];
				this.PermitCd = valueArray[count++];
				this.SessionNbr = System.Convert.ToInt32(valueArray[count++]);
				this.Status = valueArray[count++];
				this.SupNbr = System.Convert.ToInt32(valueArray[count++]);
				this.WorkstationId = valueArray[count++];
                // If the array has fewer than sixteen entries, an index exception is raised here
                // or earlier; fields already assigned keep their new values.
                this.BatchID = System.Convert.ToInt32(valueArray[count++]);
			}
			catch(Exception ex)
			{
				logger.fatal("Exception - McsSessionActivityDto.setObject() : "+ex.Message, ex);
				throw ex;
			}
			logger.debug("end - McsSessionActivityDto.setObject()");
		}
		#endregion
	}
}
