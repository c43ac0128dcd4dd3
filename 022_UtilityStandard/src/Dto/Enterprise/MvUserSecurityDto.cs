/*
 * Holds one user's security record (audit stamps, password dates and reset flag, credentials,
 * secret question and answer, workstation, office and SSO registration values) and turns it into
 * one delimited string and back. getString encrypts each of the 17 values separately with
 * DtoEncryptDecrypt and appends "##" after each, in a fixed order. setObject passes such a string
 * to stringDecryption with a count of 17 and assigns the returned pieces back by position, in that
 * same order. Nothing in the string names a field, so the order and count in both methods must
 * stay identical.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class MvUserSecurityDto
	{
		/// <summary>
		/// Backing fields for the properties below. The DateTime fields start at DateTime.MinValue,
		/// which getString treats as unset, and the string fields start null.
		/// </summary>
		private DateTime createTs;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private DateTime passwordEffTs;
		private DateTime passwordExpDt;
		private string passwordResetReqF;
		private string userId;
		private string userPassword;
		private string userSecretAnswer;
		private string userSecretQuestion;
		private string workstationId;
		private string officeId;
		private string ssoRegistrationCode;
		private DateTime ssoRegistrationExpiry;
		private string ssoOid;
		private string ssoType;

		public MvUserSecurityDto ()
		{
		}

		/// <summary>
		/// Copies every value from another instance, and a null argument throws
		/// NullReferenceException at the first property read. All members are strings or DateTime
		/// values, so the copy holds no mutable state shared with the source.
		/// </summary>
		public MvUserSecurityDto (MvUserSecurityDto mvUserSecurity)
		{
			this.createTs = mvUserSecurity.CreateTs;
			this.createUserid = mvUserSecurity.CreateUserid;
			this.lastUpdTs = mvUserSecurity.LastUpdTs;
			this.lastUpdUserid = mvUserSecurity.LastUpdUserid;
			this.passwordEffTs = mvUserSecurity.PasswordEffTs;
			this.passwordExpDt = mvUserSecurity.PasswordExpDt;
			this.passwordResetReqF = mvUserSecurity.PasswordResetReqF;
			this.userId = mvUserSecurity.UserId;
			this.userPassword = mvUserSecurity.UserPassword;
			this.userSecretAnswer = mvUserSecurity.UserSecretAnswer;
			this.userSecretQuestion = mvUserSecurity.UserSecretQuestion;
			this.workstationId = mvUserSecurity.WorkstationId;
			this.officeId = mvUserSecurity.OfficeId;
			// These two lines assign through the properties rather than the backing fields. The
			// setters only store the value, so the result is the same.
			this.SsoRegistrationCode = mvUserSecurity.SsoRegistrationCode;
			this.SsoRegistrationExpiry = mvUserSecurity.SsoRegistrationExpiry;
			this.ssoOid = mvUserSecurity.SsoOid;
			this.ssoType = mvUserSecurity.SsoType;
		}

		public DateTime CreateTs
		{
			get { return this.createTs; }
			set { this.createTs = value; }
		}

		public string CreateUserid
		{
			get { return this.createUserid; }
			set { this.createUserid = value; }
		}

		public DateTime LastUpdTs
		{
			get { return this.lastUpdTs; }
			set { this.lastUpdTs = value; }
		}

		public string LastUpdUserid
		{
			get { return this.lastUpdUserid; }
			set { this.lastUpdUserid = value; }
		}

		public DateTime PasswordEffTs
		{
			get { return this.passwordEffTs; }
			set { this.passwordEffTs = value; }
		}

		public DateTime PasswordExpDt
		{
			get { return this.passwordExpDt; }
			set { this.passwordExpDt = value; }
		}

		public string PasswordResetReqF
		{
			get { return this.passwordResetReqF; }
			set { this.passwordResetReqF = value; }
		}

		public string UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}

		public string UserPassword
		{
			get { return this.userPassword; }
			set { this.userPassword = value; }
		}

		public string UserSecretAnswer
		{
			get { return this.userSecretAnswer; }
			set { this.userSecretAnswer = value; }
		}

		public string UserSecretQuestion
		{
			get { return this.userSecretQuestion; }
			set { this.userSecretQuestion = value; }
		}

		public string WorkstationId
		{
			get { return this.workstationId; }
			set { this.workstationId = value; }
		}

		public string OfficeId
		{
			get { return this.officeId; }
			set { this.officeId = value; }
		}


		public string SsoRegistrationCode { get => this.ssoRegistrationCode; set => this.ssoRegistrationCode = value; }
		public DateTime SsoRegistrationExpiry { get => this.ssoRegistrationExpiry; set => this.ssoRegistrationExpiry = value; }
		public string SsoOid { get => this.ssoOid; set => this.ssoOid = value; }
		public string SsoType { get => this.ssoType; set => this.ssoType = value; }

		/// <summary>
		/// Each value is trimmed if it is a string, or formatted if it is a date, then encrypted on
		/// its own and followed by "##". So 17 values give 17 separators, including one after the
		/// last value. A null string or a date equal to DateTime.MinValue is encrypted as an empty
		/// value. For example, a UserId of " ab " is encrypted as "ab".
		/// </summary>
		public string getString()
		{
			string objString = "";
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateUserid == null) ? "" : CreateUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdUserid == null) ? "" : LastUpdUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((PasswordEffTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(PasswordEffTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((PasswordExpDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(PasswordExpDt))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((PasswordResetReqF == null) ? "" : PasswordResetReqF.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserId == null) ? "" : UserId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserPassword == null) ? "" : UserPassword.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserSecretAnswer == null) ? "" : UserSecretAnswer.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserSecretQuestion == null) ? "" : UserSecretQuestion.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WorkstationId == null) ? "" : WorkstationId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((OfficeId == null) ? "" : OfficeId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((this.SsoRegistrationCode == null) ? "" : this.SsoRegistrationCode.Trim())) + "##";
				// SsoRegistrationExpiry has no MinValue check, so an unset expiry goes to
				// StringUtil.DateTimeToString as it is and is encrypted in whatever form that
				// helper returns.
				objString = objString + objEncryptDecrypt.stringEncryption(((StringUtil.DateTimeToString(this.SsoRegistrationExpiry)))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((this.SsoOid == null) ? "" : this.SsoOid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((this.SsoType == null) ? "" : this.SsoType.Trim())) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return objString;
		}

		/// <summary>
		/// Decrypting and splitting happen in the single stringDecryption call, and the pieces are
		/// then assigned by position. Text pieces are stored as returned, without trimming, and the
		/// four date pieces go through StringUtil.ConvertToDateTime.
		/// </summary>
		public void setObject(string tempString)
		{
			int noOfFields = 17;
			// The array allocated here is replaced by the one stringDecryption returns. If that
			// array has fewer than 17 entries, the first index past its end throws
			// IndexOutOfRangeException, which reaches the caller through the catch, after the
			// earlier properties have already been set.
			String[] arrString = new String[noOfFields];
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// i advances once per assignment, so the statement order is the field layout:
				// index 0 is CreateTs, 8 is UserPassword, 14 is SsoRegistrationExpiry and 16 is
				// SsoType.
				int i = 0;
				arrString = objEncryptDecrypt.stringDecryption(tempString, noOfFields);
				CreateTs = StringUtil.ConvertToDateTime(arrString[i++]);
				CreateUserid = arrString[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(arrString[i++]);
				LastUpdUserid = arrString[i++];
				PasswordEffTs = StringUtil.ConvertToDateTime(arrString[i++]);
				PasswordExpDt = StringUtil.ConvertToDateTime(arrString[i++]);
				PasswordResetReqF = arrString[i++];
				UserId = arrString[i++];
				UserPassword = arrString[i++];
				UserSecretAnswer = arrString[i++];
				UserSecretQuestion = arrString[i++];
				WorkstationId = arrString[i++];
				OfficeId = arrString[i++];
				SsoRegistrationCode = arrString[i++];
				SsoRegistrationExpiry = StringUtil.ConvertToDateTime(arrString[i++]);
				SsoOid = arrString[i++];
				SsoType = arrString[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
