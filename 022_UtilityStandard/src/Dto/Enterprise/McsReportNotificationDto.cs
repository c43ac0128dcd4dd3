/*
 * Holds one report notification record, with a copy constructor and a pair of methods that turn
 * the record into a string of encrypted values and back. getString writes sixteen values in a
 * fixed order, passing each through DtoEncryptDecrypt.stringEncryption and ending each with "##".
 * setObject decrypts the string and assigns the array entries in that same order using a running
 * subscript. The order in both methods must stay identical, because inserting a value in one
 * without the other shifts every later field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class McsReportNotificationDto
	{
		private string application;
		/// <summary>
		/// createTs and lastUpdTs default to DateTime.MinValue, which getString writes as an empty
		/// string.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private string reportDesc;
		private string reportOwner;
		private string reportRecipientEmail;
		private string reportSenderEmail;
		private string reportname;
		private string templateId;
		private string templateType;
		private int templateVersion;
		private int uid;
		private string workStationId;

		public McsReportNotificationDto()
		{
		}

		// Copy constructor
		public McsReportNotificationDto(McsReportNotificationDto mcsReportNotification)
		{
			// The copy constructor reads every source property, so a null argument throws
			// NullReferenceException here before any field is set.
			this.application = mcsReportNotification.Application;
			this.createTs = mcsReportNotification.CreateTs;
			this.createUserid = mcsReportNotification.CreateUserid;
			this.lastUpdTs = mcsReportNotification.LastUpdTs;
			this.lastUpdUserid = mcsReportNotification.LastUpdUserid;
			this.officeId = mcsReportNotification.OfficeId;
			this.reportDesc = mcsReportNotification.ReportDesc;
			this.reportOwner = mcsReportNotification.ReportOwner;
			this.reportRecipientEmail = mcsReportNotification.ReportRecipientEmail;
			this.reportSenderEmail = mcsReportNotification.ReportSenderEmail;
			this.reportname = mcsReportNotification.Reportname;
			this.templateId = mcsReportNotification.TemplateId;
			this.templateType = mcsReportNotification.TemplateType;
			this.templateVersion = mcsReportNotification.TemplateVersion;
			this.uid = mcsReportNotification.Uid;
			this.workStationId = mcsReportNotification.WorkStationId;
		}

		public string Application
		{
			get
			{
				return this.application;
			}
			set
			{
				application = value;
			}
		}
		public DateTime CreateTs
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
		public string CreateUserid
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

		public DateTime LastUpdTs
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
		public string LastUpdUserid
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

		public string OfficeId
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
		public string ReportDesc
		{
			get
			{
				return this.reportDesc;
			}
			set
			{
				reportDesc = value;
			}
		}

		public string ReportOwner
		{
			get
			{
				return this.reportOwner;
			}
			set
			{
				reportOwner = value;
			}
		}
		public string ReportRecipientEmail
		{
			get
			{
				return this.reportRecipientEmail;
			}
			set
			{
				reportRecipientEmail = value;
			}
		}
		public string ReportSenderEmail
		{
			get
			{
				return this.reportSenderEmail;
			}
			set
			{
				reportSenderEmail = value;
			}
		}

		public string Reportname
		{
			get
			{
				return this.reportname;
			}
			set
			{
				reportname = value;
			}
		}
		public string TemplateId
		{
			get
			{
				return this.templateId;
			}
			set
			{
				templateId = value;
			}
		}
		public string TemplateType
		{
			get
			{
				return this.templateType;
			}
			set
			{
				templateType = value;
			}
		}
		public int TemplateVersion
		{
			get
			{
				return this.templateVersion;
			}
			set
			{
				templateVersion = value;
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
		public string WorkStationId
		{
			get
			{
				return this.workStationId;
			}
			set
			{
				workStationId = value;
			}
		}

		/// <summary>
		/// Strings other than WorkStationId are trimmed, and null becomes an empty string. Integers
		/// always produce digits. For example, Uid 7 and TemplateVersion 0 on an otherwise empty
		/// object give empty text at positions 0 to 12, "0" at 13, "7" at 14, and WorkStationId's
		/// raw value at 15.
		/// </summary>
		public string getString()
		{
			string mystring = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				mystring += enc.stringEncryption(Application == null ? "" : Application.Trim()) + "##"; 
				// The date text follows the current culture's DateTime.ToString format.
				mystring += enc.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
				mystring += enc.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
				mystring += enc.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";
				mystring += enc.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
				mystring += enc.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
				mystring += enc.stringEncryption(this.ReportDesc == null ? "" : this.ReportDesc.Trim()) + "##";
				mystring += enc.stringEncryption(this.ReportOwner == null ? "" : this.ReportOwner.Trim()) + "##";
				mystring += enc.stringEncryption(this.ReportRecipientEmail == null ? "" : this.ReportRecipientEmail.Trim()) + "##";
				mystring += enc.stringEncryption(this.ReportSenderEmail == null ? "" : this.ReportSenderEmail.Trim()) + "##";
				mystring += enc.stringEncryption(this.Reportname == null ? "" : this.Reportname.Trim()) + "##";
				mystring += enc.stringEncryption(this.TemplateId == null ? "" : this.TemplateId.Trim()) + "##";
				mystring += enc.stringEncryption(this.TemplateType == null ? "" : this.TemplateType.Trim()) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.TemplateVersion)) + "##";
				mystring += enc.stringEncryption(Convert.ToString(this.Uid)) + "##";
				// WorkStationId is not trimmed, and Convert.ToString passes a null string through
				// as null.
				mystring += enc.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
			}
			catch (System.Exception e)
			{
				throw e;
			}
			return mystring;
		}

		/// <summary>
		/// Reads sixteen entries in getString's order. The number 17 is only the count passed to
		/// stringDecryption.
		/// </summary>
		public void setObject(string tempString)
		{
			int maxArraySize = 17;
			string[] decryptString = new string[maxArraySize];
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				int subscript;
				subscript = 0;	//Initialize to zero

				decryptString = enc.stringDecryption(tempString, maxArraySize);
				Application = decryptString[subscript++];
				this.CreateTs = decryptString[subscript++].ConvertToDateTime();
				this.CreateUserid = decryptString[subscript++];
				LastUpdTs = decryptString[subscript++].ConvertToDateTime();
				this.LastUpdUserid = decryptString[subscript++];
				this.OfficeId = decryptString[subscript++];
				this.ReportDesc = decryptString[subscript++];
				this.ReportOwner = decryptString[subscript++];
				this.ReportRecipientEmail = decryptString[subscript++];
				this.ReportSenderEmail = decryptString[subscript++];
				this.Reportname = decryptString[subscript++];
				this.TemplateId = decryptString[subscript++];
				this.TemplateType = decryptString[subscript++];
				// Convert.ToInt32 returns 0 for a null entry and throws FormatException for an
				// empty or non-numeric one. Fields assigned before this line keep their new values
				// when the exception is rethrown.
				this.TemplateVersion = Convert.ToInt32(decryptString[subscript++]);
				this.Uid = Convert.ToInt32(decryptString[subscript++]);
				// WorkStationId is assigned last, so an exception at any earlier step leaves it at
				// its previous value.
				this.WorkStationId = decryptString[subscript++];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
