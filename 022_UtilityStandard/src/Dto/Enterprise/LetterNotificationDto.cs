using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// <code>LetterNotificationDto</code>  DTO for the database table LETTER_NOTIFICATION.
	/// </summary>
	public class LetterNotificationDto
	{

	    /// <summary>
	    /// Empty constructor; the string fields with initializers start as a single space and the
	    /// rest start as null or zero.
	    /// </summary>
	    public LetterNotificationDto()
		{			
		}
		/// <summary>
		/// Copies the listed fields through their getters; string fields share the same immutable
		/// instances. Passing null throws NullReferenceException at the first read.
		/// </summary>
		public LetterNotificationDto(LetterNotificationDto letterNotification)
		{
			lastUpdTs = letterNotification.getLastUpdTs();
			lastUpdUserid = letterNotification.getLastUpdUserid();
			letterId = letterNotification.getLetterId();
			locationOfRecord = letterNotification.getLocationOfRecord();
			notificationId = letterNotification.getNotificationId();
			notificationTarget = letterNotification.getNotificationTarget();
			notificationType = letterNotification.getNotificationType();
			can = letterNotification.getCAN();
			officeId = letterNotification.OfficeId ;
			accountNbr = letterNotification.AccountNbr;
			fltNbr = letterNotification.FltNbr;
			fltExpCcyy = letterNotification.FltExpCcyy;
			fltExpMm = letterNotification.FltExpMm;
			supNbr = letterNotification.SupNbr;
			emailTemplateId = letterNotification.EmailTemplateId;
			notifyParameters = letterNotification.NotifyParameters;
			notifyStatus = letterNotification.NotifyStatus;
			notifyDt = letterNotification.NotifyDt;
			attachPath = letterNotification.AttachPath;
			workstationId = letterNotification.WorkstationId;
		}

		private int can;
		/// <summary>
		/// Property <code>CAN</code> maps to database field <code>CAN</code> of type INT
		/// </summary>
		public int CAN 
		{
			get{ return can;}
			set{ can = value;}
		}
		/// <summary>
		/// Returns the value of the <code>can</code> property.
		/// </summary>		
		public int getCAN()
		{
			return can;
		}
		/// <summary>
		/// Sets the value of the <code>can</code> property.
		/// </summary>
		public  void setCAN(int value)
		{
			can = value;
		}

		private System.DateTime lastUpdTs;
		/// <summary>
		/// Property <code>LastUpdTs</code> maps to database field <code>LAST_UPD_TS</code> of type DATETIME
		/// </summary>
		public System.DateTime LastUpdTs 
		{
			get{ return lastUpdTs;}
			set{ lastUpdTs = value;}
		}
		/// <summary>
		/// Returns the value of the <code>lastUpdTs</code> property.
		/// </summary>		
		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		/// <summary>
		/// Sets the value of the <code>lastUpdTs</code> property.
		/// </summary>
		public  void setLastUpdTs(System.DateTime value)
		{
			lastUpdTs = value;
		}

		private string lastUpdUserid;
		/// <summary>
		/// Property <code>LastUpdUserid</code> maps to database field <code>LAST_UPD_USERID</code> of type NVARCHAR
		/// </summary>
		public string LastUpdUserid 
		{
			get{ return lastUpdUserid;}
			set{ lastUpdUserid = value;}
		}
		/// <summary>
		/// Returns the value of the <code>lastUpdUserid</code> property.
		/// </summary>	
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
		/// <summary>
		/// Sets the value of the <code>lastUpdUserid</code> property.
		/// </summary>
		public  void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

		private int letterId;
		/// <summary>
		/// Property <code>LetterId</code> maps to database field <code>LETTER_ID</code> of type INT
		/// </summary>
		public int LetterId 
		{
			get{ return letterId;}
			set{ letterId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>letterId</code> property.
		/// </summary>		
		public int getLetterId()
		{
			return letterId;
		}
		/// <summary>
		/// Sets the value of the <code>letterId</code> property.
		/// </summary>
		public  void setLetterId(int value)
		{
			letterId = value;
		}

		private string locationOfRecord;
		/// <summary>
		/// Property <code>LocationOfRecord</code> maps to database field <code>LOCATION_OF_RECORD</code> of type NVARCHAR
		/// </summary>
		public string LocationOfRecord 
		{
			get{ return locationOfRecord;}
			set{ locationOfRecord = value;}
		}
		/// <summary>
		/// Returns the value of the <code>locationOfRecord</code> property.
		/// </summary>	
		public string getLocationOfRecord()
		{
			return locationOfRecord;
		}
		/// <summary>
		/// Sets the value of the <code>locationOfRecord</code> property.
		/// </summary>
		public  void setLocationOfRecord(string value)
		{
			locationOfRecord = value;
		}

		private int notificationId;
		/// <summary>
		/// Property <code>NotificationId</code> maps to database field <code>NOTIFICATION_ID</code> of type INT
		/// </summary>
		public int NotificationId 
		{
			get{ return notificationId;}
			set{ notificationId = value;}
		}
		/// <summary>
		/// Returns the value of the <code>notificationId</code> property.
		/// </summary>		
		public int getNotificationId()
		{
			return notificationId;
		}
		/// <summary>
		/// Sets the value of the <code>notificationId</code> property.
		/// </summary>
		public  void setNotificationId(int value)
		{
			notificationId = value;
		}

		private string notificationTarget;
		/// <summary>
		/// Property <code>NotificationTarget</code> maps to database field <code>NOTIFICATION_TARGET</code> of type NVARCHAR
		/// </summary>
		public string NotificationTarget 
		{
			get{ return notificationTarget;}
			set{ notificationTarget = value;}
		}
		/// <summary>
		/// Returns the value of the <code>notificationTarget</code> property.
		/// </summary>	
		public string getNotificationTarget()
		{
			return notificationTarget;
		}
		/// <summary>
		/// Sets the value of the <code>notificationTarget</code> property.
		/// </summary>
		public  void setNotificationTarget(string value)
		{
			notificationTarget = value;
		}

		private string notificationType;
		/// <summary>
		/// Property <code>NotificationType</code> maps to database field <code>NOTIFICATION_TYPE</code> of type NVARCHAR
		/// </summary>
		public string NotificationType 
		{
			get{ return notificationType;}
			set{ notificationType = value;}
		}
		/// <summary>
		/// Returns the value of the <code>notificationType</code> property.
		/// </summary>	
		public string getNotificationType()
		{
			return notificationType;
		}
		/// <summary>
		/// Sets the value of the <code>notificationType</code> property.
		/// </summary>
		public  void setNotificationType(string value)
		{
			notificationType = value;
		}

		private string officeId;
		/// <summary>
		/// Property <code>OfficeId</code> maps to database field <code>OFFICE_ID</code> of type NVARCHAR
		/// </summary>
		public string OfficeId 
		{
			get{ return officeId;}
			set{ officeId = value;}
		}

		private int accountNbr;
		/// <summary>
		/// Property <code>AccountNbr</code> maps to database field <code>ACCOUNT_NBR</code> of type INT
		/// </summary>
		public int AccountNbr 
		{
			get{ return accountNbr;}
			set{ accountNbr = value;}
		}

		private System.Int16 fltNbr;
		/// <summary>
		/// Property <code>FltNbr</code> maps to database field <code>FLT_NBR</code> of type SMALLINT
		/// </summary>
		public System.Int16 FltNbr 
		{
			get{ return fltNbr;}
			set{ fltNbr = value;}
		}

		private System.Int16 fltExpCcyy;
		/// <summary>
		/// Property <code>FltExpCcyy</code> maps to database field <code>FLT_EXP_CCYY</code> of type SMALLINT
		/// </summary>
		public System.Int16 FltExpCcyy 
		{
			get{ return fltExpCcyy;}
			set{ fltExpCcyy = value;}
		}

		private System.Int16 fltExpMm;
		/// <summary>
		/// Property <code>FltExpMm</code> maps to database field <code>FLT_EXP_MM</code> of type SMALLINT
		/// </summary>
		public System.Int16 FltExpMm 
		{
			get{ return fltExpMm;}
			set{ fltExpMm = value;}
		}

		private System.Int16 supNbr;
		/// <summary>
		/// Property <code>SupNbr</code> maps to database field <code>SUP_NBR</code> of type SMALLINT
		/// </summary>
		public System.Int16 SupNbr 
		{
			get{ return supNbr;}
			set{ supNbr = value;}
		}

		/// <summary>
		/// Starts as a single space rather than null. getString trims it, so an untouched instance
		/// writes an empty entry, and after setObject the field holds "" instead of " ".
		/// </summary>
		private string emailTemplateId = " ";
		/// <summary>
		/// Property <code>EmailTemplateId</code> maps  to database field <code>EMAIL_TEMPLATE_ID</code> of type NVARCHAR
		/// </summary>
	    
		public string EmailTemplateId 
		{
			get{ return emailTemplateId;}
			set{ emailTemplateId = value;}
		}

		private string notifyParameters = " ";
		/// <summary>
		/// Property <code>NotifyParameters</code> maps  to database field <code>NOTIFY_PARAMETERS</code> of type NVARCHAR
		/// </summary>
	    
		public string NotifyParameters 
		{
			get{ return notifyParameters;}
			set{ notifyParameters = value;}
		}

		private string notifyStatus = " ";
		/// <summary>
		/// Property <code>NotifyStatus</code> maps  to database field <code>NOTIFY_STATUS</code> of type NVARCHAR
		/// </summary>
	    
		public string NotifyStatus 
		{
			get{ return notifyStatus;}
			set{ notifyStatus = value;}
		}

		private System.DateTime notifyDt;
		/// <summary>
		/// Property <code>NotifyDt</code> maps to database field <code>NOTIFY_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime NotifyDt 
		{
			get{ return notifyDt;}
			set{ notifyDt = value;}
		}

		private string attachPath = " ";
		/// <summary>
		/// Property <code>AttachPath</code> maps  to database field <code>ATTACH_PATH</code> of type NVARCHAR
		/// </summary>
	    
		public string AttachPath 
		{
			get{ return attachPath;}
			set{ attachPath = value;}
		}

		private string workstationId = " ";
		/// <summary>
		/// Property <code>WorkstationId</code> maps  to database field <code>WORKSTATION_ID</code> of type NVARCHAR
		/// </summary>
	    
		public string WorkstationId 
		{
			get{ return workstationId;}
			set{ workstationId = value;}
		}

		/// <summary>
		/// Method getString will convert data of any type to
		/// string equivalent and encrypt
		/// </summary>	
		public string getString()
		{
			// Writes one entry per field in a fixed order: letter id, notification type,
			// notification id, target, account number, the four Int16 fields, template,
			// parameters, status, notify date, attachment path, location, workstation, last update
			// time, last update user, office. Each entry is encrypted on its own and followed by
			// "##", including the last. setObject depends on this exact order.
			string tempString ="";
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(getLetterId()))+ "##";
				// Null becomes an empty entry and trimming drops outer spaces, so "  x " comes
				// back as "x".
				tempString = tempString + enDe.stringEncryption((getNotificationType()== null)? "": getNotificationType().Trim()) + "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(getNotificationId()))+ "##";
				tempString = tempString + enDe.stringEncryption((getNotificationTarget()== null)? "": getNotificationTarget().Trim()) + "##";
				// Integers are written as plain digits, and a negative value keeps its sign, so -5
				// is written as "-5".
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(AccountNbr))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(FltNbr))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(FltExpCcyy))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(FltExpMm))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(SupNbr))+ "##";
				tempString = tempString + enDe.stringEncryption((EmailTemplateId== null)? "": EmailTemplateId.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((NotifyParameters== null)? "": NotifyParameters.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((NotifyStatus== null)? "": NotifyStatus.Trim()) + "##";
				// DateTime.MinValue marks "no date" and is written as an empty entry. Other dates
				// use ToString with the current culture, so reading them back needs the same
				// culture.
				tempString = tempString + enDe.stringEncryption((NotifyDt == System.DateTime.MinValue) ?"": NotifyDt.ToString()) + "##";
				tempString = tempString + enDe.stringEncryption((AttachPath== null)? "": AttachPath.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((getLocationOfRecord()== null)? "": getLocationOfRecord().Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((WorkstationId== null)? "": WorkstationId.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((getLastUpdTs() == System.DateTime.MinValue) ?"": getLastUpdTs().ToString()) + "##";
				tempString = tempString + enDe.stringEncryption((getLastUpdUserid()== null)? "": getLastUpdUserid().Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((OfficeId== null)? "": OfficeId.Trim()) + "##";

			}
			catch(Exception e)
			{
				throw e;
			}
			return tempString;
		}

		/// <summary>
		/// Method setObject will get encrypted string and
		/// decrypt into original value and fill data into dto.
		/// </summary>	
		public void setObject(string tempString)
		{
			// Passed to stringDecryption as the expected number of entries.
			int FieldCount = 20;
			string[] objectValues=new string[FieldCount];
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				int index =0;
				objectValues = enDe.stringDecryption(tempString,FieldCount);
				// Entry N here must be entry N in getString; changing one list without the other
				// shifts every later field.
				setLetterId(System.Convert.ToInt32(objectValues[index++]));
				setNotificationType(objectValues[index++]);
				setNotificationId(System.Convert.ToInt32(objectValues[index++]));
				setNotificationTarget(objectValues[index++]);
				AccountNbr = System.Convert.ToInt32(objectValues[index++]);
				// Convert.ToInt16 throws OverflowException outside -32768..32767 and
				// FormatException on an empty entry. Values written from Int16 fields always fit.
				FltNbr = System.Convert.ToInt16(objectValues[index++]);
				FltExpCcyy = System.Convert.ToInt16(objectValues[index++]);
				FltExpMm = System.Convert.ToInt16(objectValues[index++]);
				SupNbr = System.Convert.ToInt16(objectValues[index++]);
				// Strings come back as they were written, trimmed and with "" where the source was
				// null, so neither null nor the default " " is restored.
				EmailTemplateId = objectValues[index++]	;
				NotifyParameters = objectValues[index++]	;
				NotifyStatus = objectValues[index++]	;
				// The test advances index, so the conversion reads objectValues[index - 1], the
				// same entry. An empty entry restores DateTime.MinValue.
				NotifyDt = ((objectValues[index++] == "")?System.DateTime.MinValue:System.Convert.ToDateTime(objectValues[index - 1]));
				AttachPath = objectValues[index++]	;
				setLocationOfRecord(objectValues[index++]);
				WorkstationId = objectValues[index++]	;
				setLastUpdTs(((objectValues[index++] == "")?System.DateTime.MinValue:System.Convert.ToDateTime(objectValues[index - 1])));
				setLastUpdUserid(objectValues[index++]);
				OfficeId = objectValues[index++]	;
				
			}
			catch(Exception e)
			{
				// A failed conversion leaves the fields assigned before it already changed.
				throw e;
			}
		}

	}
}
