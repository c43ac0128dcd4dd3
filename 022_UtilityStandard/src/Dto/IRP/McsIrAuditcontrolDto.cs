using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
    /// Summary description for McsIrAuditcontrolDto.
    /// </summary>
    public class McsIrAuditcontrolDto
	{
		/// <summary>
		/// Leaves every number at zero, every string null and both dates at DateTime.MinValue,
		/// which getString writes as empty fields.
		/// </summary>
		public McsIrAuditcontrolDto()
		{
		}

		/// <summary>
		/// Copies all 15 fields member by member, so the source must not be null. Every field is a
		/// value type or an immutable string, so the copy shares no mutable state with the source.
		/// A field added to the class must also be added here, or the copy keeps its default.
		/// </summary>
		public McsIrAuditcontrolDto(McsIrAuditcontrolDto mcsIrAuditcontrol)
		{
			this.auditaction = mcsIrAuditcontrol.Auditaction;
			this.casenumber  = mcsIrAuditcontrol.Casenumber;
			this.errordescription = mcsIrAuditcontrol.Errordescription;
			this.fleetnumber = mcsIrAuditcontrol.Fleetnumber;
			this.fltexpccyy = mcsIrAuditcontrol.Fltexpccyy;
			this.fltexpmm = mcsIrAuditcontrol.Fltexpmm;
			this.id = mcsIrAuditcontrol.Id;
			this.irpaccount = mcsIrAuditcontrol.Irpaccount;
			this.processdate = mcsIrAuditcontrol.Processdate;
			this.runDate = mcsIrAuditcontrol.RunDate;
			this.runNumber = mcsIrAuditcontrol.RunNumber;
			this.status = mcsIrAuditcontrol.Status;
			this.legacyIrpNbr = mcsIrAuditcontrol.LegacyIrpNbr;
            this.supportUserId = mcsIrAuditcontrol.SupportUserId;
            this.workStationId = mcsIrAuditcontrol.WorkStationId;
		}


		private string auditaction;
		private int casenumber;
		private string errordescription;
		private int fleetnumber;
		private int fltexpccyy;
		private int fltexpmm;
		private int id;
		private int irpaccount;
		private DateTime processdate;
		private DateTime runDate;
		private int runNumber;
		private string status;
		private string legacyIrpNbr;
        private string supportUserId;
        private string workStationId;

		/// <summary>
		/// Get/Set property for field auditaction
		/// </summary>
		public string Auditaction
		{
			get
			{
				return auditaction;
			}
			set
			{
				auditaction = value;
			}
		}

		/// <summary>
		/// Get/Set property for field casenumber
		/// </summary>
		public int Casenumber
		{
			get
			{
				return casenumber;
			}
			set
			{
				casenumber = value;
			}
		}

		/// <summary>
		/// Get/Set property for field errordescription
		/// </summary>
		public string Errordescription
		{
			get
			{
				return errordescription;
			}
			set
			{
				errordescription = value;
			}
		}
		/// <summary>
		/// Get/Set property for field fleetnumber
		/// </summary>
		public int Fleetnumber
		{
			get
			{
				return fleetnumber;
			}
			set
			{
				fleetnumber = value;
			}
		}
		/// <summary>
		/// Get/Set property for field fltexpccyy
		/// </summary>
		public int Fltexpccyy
		{
			get
			{
				return fltexpccyy;
			}
			set
			{
				fltexpccyy = value;
			}
		}
		/// <summary>
		/// Get/Set property for field fltexpmm
		/// </summary>
		public int Fltexpmm
		{
			get
			{
				return fltexpmm;
			}
			set
			{
				fltexpmm = value;
			}
		}
		/// <summary>
		/// Get/Set property for field id
		/// </summary>
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Get/Set property for field irpaccount
		/// </summary>
		public int Irpaccount
		{
			get
			{
				return irpaccount;
			}
			set
			{
				irpaccount = value;
			}
		}
		/// <summary>
		/// Get/Set property for field processdate
		/// </summary>
		public DateTime Processdate
		{
			get
			{
				return processdate;
			}
			set
			{
								processdate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field runDate
		/// </summary>
		public DateTime RunDate
		{
			get
			{
				return runDate;
			}
			set
			{
								runDate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field runNumber
		/// </summary>
		public int RunNumber
		{
			get
			{
				return runNumber;
			}
			set
			{
				runNumber = value;
			}
		}
		/// <summary>
		/// Get/Set property for field status
		/// </summary>
		public string Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}
		/// <summary>
		/// Get/Set property for field legacyIrpNbr
		/// </summary>
		public string LegacyIrpNbr
		{
			get
			{
				return legacyIrpNbr;
			}
			set
			{
				legacyIrpNbr = value;
			}
		}

        /// <summary>
        /// Get/Set property for field supportUserId
        /// </summary>
        public string SupportUserId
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
        /// Get/Set property for field workStationId
        /// </summary>
        public string WorkStationId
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

        /// <summary>
		// Method to generate flat string for the fields in the McsIrAuditcontrolDto Class
		/// </summary>  
		public string getString()
		{
			// Writes 15 fields, each encrypted and followed by "##", including the last one, so a
			// record carries 15 separators. setObject reads the fields back by position alone, so
			// the order of these lines is the record format. Any reordering, insertion or removal
			// must be made in setObject at the same place.
			string tempString="";
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
							
			try
			{
				// Null strings are written as empty fields and other strings are trimmed, so a
				// round trip returns "" rather than null and drops surrounding spaces.
				tempString += encryptDecrypt.stringEncryption(Auditaction == null ? "" : Auditaction.Trim()) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Casenumber)) + "##";
				tempString += encryptDecrypt.stringEncryption(Errordescription == null ? "" : Errordescription.Trim()) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Fleetnumber)) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Fltexpccyy)) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Fltexpmm)) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Id)) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(Irpaccount)) + "##";
				// DateTime.MinValue, the default for an unset date, is written as an empty field
				// rather than as a formatted date.
				tempString += encryptDecrypt.stringEncryption(Processdate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Processdate)) + "##";
				tempString += encryptDecrypt.stringEncryption(RunDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RunDate)) + "##";
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(RunNumber)) + "##";
				tempString += encryptDecrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
				// These last three strings are not trimmed, unlike the strings above, so
				// surrounding spaces survive the round trip.
				tempString += encryptDecrypt.stringEncryption(Convert.ToString(LegacyIrpNbr)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
			} 
			catch (System.Exception e) 
			{
				// A failure in any field ends the call with the exception, and no partial string
				// is returned.
				throw e;
			}            
			
			return tempString;
		}
			
		/// <summary>
		// Method to set the McsIrAuditcontrolDto Instance with the string values of the fields
		/// </summary>
		/// <param name="tempString">tempString</param> 				
		public void setObject(string tempString) 
		{
			// 15 is the number of fields getString writes. The two must change together.
			int length = 15;
			string[] tempArray = new string[length];
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
		    
			try 
			{        					
				// i moves one position per assignment, so the sequence below must match getString
				// line for line. For example, Id is read at index 6 and WorkStationId at index 14.
				int i=0;				
				tempArray = encryptDecrypt.stringDecryption(tempString, length);												
				Auditaction = tempArray[i++];
				// Convert.ToInt32 throws FormatException on an empty or non-numeric field.
				// Properties assigned before the failing position keep their new values, so a
				// failed call can leave the object partly overwritten.
				Casenumber = Convert.ToInt32(tempArray[i++]);
				Errordescription = tempArray[i++];
				Fleetnumber = Convert.ToInt32(tempArray[i++]);
				Fltexpccyy = Convert.ToInt32(tempArray[i++]);
				Fltexpmm = Convert.ToInt32(tempArray[i++]);
				Id = Convert.ToInt32(tempArray[i++]);
				Irpaccount = Convert.ToInt32(tempArray[i++]);
				Processdate = StringUtil.ConvertToDateTime(tempArray[i++]);
				RunDate = StringUtil.ConvertToDateTime(tempArray[i++]);
				RunNumber = Convert.ToInt32(tempArray[i++]);
				Status = tempArray[i++];
				LegacyIrpNbr = tempArray[i++];
                SupportUserId = tempArray[i++];
                WorkStationId = tempArray[i++];
            } 
			catch (System.Exception e) 
			{
				throw e;
			}            
		}
	}
}
