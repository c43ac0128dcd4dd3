/*
 * Holds a user's security record, including the password, secret question and answer, and password
 * dates. It converts the record to and from an encrypted string with "##" after each value.
 * getString encrypts the thirteen values in field order with DtoEncryptDecrypt.stringEncryption,
 * and setObject asks stringDecryption for thirteen pieces and assigns them in the same order. The
 * copy constructor copies all thirteen fields. Any change to the field list has to be made in the
 * constructor, both methods and the count together.
 */
namespace GenUtil.Dto.Enterprise
{
	using System;
	
	public class MvUserSecurityDto	{
		
		#region Private Variables
		private System.DateTime createTs;
		private string createUserid;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		/// <summary>
		/// PasswordEffTs and PasswordExpDt default to DateTime.MinValue, which getString writes as
		/// an empty value.
		/// </summary>
		private System.DateTime passwordEffTs;
		private System.DateTime passwordExpDt;
		private string passwordResetReqF;
		private string userId;
		/// <summary>
		/// The password is kept in this object exactly as set; only getString passes it through
		/// stringEncryption.
		/// </summary>
		private string userPassword;
		private string userSecretAnswer;
		private string userSecretQuestion;
		private string workstationId;
		private string officeId;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public MvUserSecurityDto()
		{
		}
		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="mvUserSecurity"></param>
		public MvUserSecurityDto(MvUserSecurityDto mvUserSecurity)
		{
			// Copies each field from mvUserSecurity, which must not be null. The copy and the
			// source then share the same immutable string instances.
			createTs = mvUserSecurity.CreateTs;
			createUserid = mvUserSecurity.CreateUserid;
			lastUpdTs = mvUserSecurity.LastUpdTs;
			lastUpdUserid = mvUserSecurity.LastUpdUserid;
			passwordEffTs = mvUserSecurity.PasswordEffTs;
			passwordExpDt = mvUserSecurity.PasswordExpDt;
			passwordResetReqF = mvUserSecurity.PasswordResetReqF;
			userId = mvUserSecurity.UserId;
			userPassword = mvUserSecurity.UserPassword;
			userSecretAnswer = mvUserSecurity.UserSecretAnswer;
			userSecretQuestion = mvUserSecurity.UserSecretQuestion;
			workstationId = mvUserSecurity.WorkstationId;
            officeId = mvUserSecurity.OfficeId;
		}
		#endregion

		#region Public Properties
		public System.DateTime CreateTs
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
		public System.DateTime LastUpdTs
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
		public System.DateTime PasswordEffTs
		{
			get
			{
				return passwordEffTs;
			}
			set
			{
				passwordEffTs = value;
			}
		}
		public System.DateTime PasswordExpDt
		{
			get
			{
				return passwordExpDt;
			}
			set
			{
				passwordExpDt = value;
			}
		}
		public string PasswordResetReqF
		{
			get
			{
				return passwordResetReqF;
			}
			set
			{
				passwordResetReqF = value;
			}
		}
		public string UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}
		public string UserPassword
		{
			get
			{
				return userPassword;
			}
			set
			{
				userPassword = value;
			}
		}
		public string UserSecretAnswer
		{
			get
			{
				return userSecretAnswer;
			}
			set
			{
				userSecretAnswer = value;
			}
		}
		public string UserSecretQuestion
		{
			get
			{
				return userSecretQuestion;
			}
			set
			{
				userSecretQuestion = value;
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
		public string OfficeId
		{
			get
			{
				return officeId;
			}
			set
			{
				officeId = value;
			}
		}
		#endregion

		#region Object Serialization

		/// <summary>
		/// This method serializes this object into a string.
		/// </summary>
		public string getString()
		{
			// Appends one encrypted value and a "##" per field, thirteen in all, with the last
			// marker ending the string.
			string tempString="";
			GenUtil.Util.DtoEncryptDecrypt getStringUtil = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
                // Dates go through StringUtil.DateTimeToString unless they equal
                // DateTime.MinValue, which is written as empty.
                tempString = tempString + getStringUtil.stringEncryption(CreateTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(CreateUserid==null?"" :CreateUserid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(LastUpdUserid==null?"" :LastUpdUserid.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PasswordEffTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(PasswordEffTs)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PasswordExpDt == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(PasswordExpDt)) + "##";
                tempString = tempString + getStringUtil.stringEncryption(PasswordResetReqF==null?"" :PasswordResetReqF.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserId==null?"" :UserId.Trim()) + "##";
                // The password, secret answer and secret question are trimmed before encryption.
                // For example, " abc " is written as "abc", so surrounding spaces in these values
                // are lost on a round trip.
                tempString = tempString + getStringUtil.stringEncryption(UserPassword==null?"" :UserPassword.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserSecretAnswer==null?"" :UserSecretAnswer.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(UserSecretQuestion==null?"" :UserSecretQuestion.Trim()) + "##";
                tempString = tempString + getStringUtil.stringEncryption(WorkstationId==null?"" :WorkstationId.Trim()) + "##";
                // OfficeId gets the same null-to-empty and Trim handling as the fields above.
                tempString = tempString + getStringUtil.stringEncryption(OfficeId==null?"" :OfficeId.Trim()) + "##";
            }
			catch (Exception exp)
			{
				// Rethrows to the caller; getString changes no state on the object.
				throw exp;
			}
			return tempString;
		}

		/// <summary>
		/// This method deserializes a string into this object.
		/// </summary>
		/// <param name="tempString"></param>
		public void setObject(string tempString)
		{
			// Must equal the thirteen values getString writes. The array built next is replaced by
			// stringDecryption's result.
			int returnedSize = 13;
			string[] returnedString = new string[returnedSize];
			GenUtil.Util.DtoEncryptDecrypt setObjectUtil = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				int m = 0;

				returnedString = setObjectUtil.stringDecryption(tempString, returnedSize);

				// m walks from 0 to 12 in getString's order; for example, index 4 feeds
				// PasswordEffTs and index 8 feeds UserPassword. Date pieces are parsed by
				// StringUtil.ConvertToDateTime.
				CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				CreateUserid = returnedString[m++];
				LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				LastUpdUserid = returnedString[m++];
				PasswordEffTs = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				PasswordExpDt = GenUtil.Util.StringUtil.ConvertToDateTime(returnedString[m++]);
				PasswordResetReqF = returnedString[m++];
				UserId = returnedString[m++];
				UserPassword = returnedString[m++];
				UserSecretAnswer = returnedString[m++];
				UserSecretQuestion = returnedString[m++];
				WorkstationId = returnedString[m++];
				OfficeId = returnedString[m++];
			}
			catch (Exception exp)
			{
				// Rethrows to the caller; fields assigned before the failing step keep their new
				// values.
				throw exp;
			}
		}
		#endregion
	}
}
