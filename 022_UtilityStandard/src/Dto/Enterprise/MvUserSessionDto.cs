/*
 * Carries one session's timestamps, identifiers, user and workstation. getString packs them into
 * an encrypted, "##"-terminated string, and setObject unpacks such a string back. Both methods use
 * the same six positions (CreateTs, LastAccessTs, SessionId, SessnGuid, UserId, WorkstationId), so
 * changing the order in one without the other puts values into the wrong properties.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class MvUserSessionDto
	{
		public MvUserSessionDto ()
		{
		}

		/// <summary>
		/// Copies all six properties from another instance, and a null argument throws
		/// NullReferenceException.
		/// </summary>
		public MvUserSessionDto (MvUserSessionDto mvUserSession)
		{
			this.CreateTs = mvUserSession.CreateTs;
			this.LastAccessTs = mvUserSession.LastAccessTs;
			this.SessionId = mvUserSession.SessionId;
			this.SessnGuid = mvUserSession.SessnGuid;
			this.UserId = mvUserSession.UserId;
			this.WorkstationId = mvUserSession.WorkstationId;
		}

		public DateTime CreateTs { get; set; }

		public DateTime LastAccessTs { get; set; }

		public string SessionId { get; set; }

		public string SessnGuid { get; set; }

		public string UserId { get; set; }

		public string WorkstationId { get; set; }

		public string getString()
		{
			string objString = "";
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// Unset dates (DateTime.MinValue) and null strings are written as empty values,
				// and other strings are trimmed before encryption.
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastAccessTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastAccessTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((SessionId == null) ? "" : SessionId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((SessnGuid == null) ? "" : SessnGuid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserId == null) ? "" : UserId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WorkstationId == null) ? "" : WorkstationId.Trim())) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return objString;
		}

		public void setObject(string tempString)
		{
			int noOfFields = 6;
			String[] arrString = new String[noOfFields];
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				// stringDecryption is asked for six pieces. Indices 0 and 1 are parsed as dates,
				// and the other four are stored unchanged, without trimming.
				arrString = objEncryptDecrypt.stringDecryption(tempString, noOfFields);
				CreateTs = StringUtil.ConvertToDateTime(arrString[i++]);
				LastAccessTs = StringUtil.ConvertToDateTime(arrString[i++]);
				SessionId = arrString[i++];
				SessnGuid = arrString[i++];
				UserId = arrString[i++];
				WorkstationId = arrString[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
