/*
 * Holds one self-registration answer record and converts it to and from a single encrypted text
 * record. getString encrypts each value in a fixed order and appends ## after each one. setObject
 * passes such text to DtoEncryptDecrypt.stringDecryption with a count of 14 and assigns the
 * returned entries back by position. Nothing in the text names a field, so the statement order of
 * the two methods must stay in step.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
   public class MvSelfRegUserAnswerDto
    {
		public MvSelfRegUserAnswerDto() { }

		/// <summary>
		/// Copies each property from the source one by one; a null source throws
		/// NullReferenceException on the first read.
		/// </summary>
		public MvSelfRegUserAnswerDto(MvSelfRegUserAnswerDto mvSelfRegUserAnswerDto)
		{

			SelfRegUid = mvSelfRegUserAnswerDto.SelfRegUid;
			AnswerId = mvSelfRegUserAnswerDto.AnswerId;
			QuesId = mvSelfRegUserAnswerDto.QuesId;
			UserAnswer = mvSelfRegUserAnswerDto.UserAnswer;
			ActualAnswer = mvSelfRegUserAnswerDto.ActualAnswer;
			IsBothAnsMatch = mvSelfRegUserAnswerDto.IsBothAnsMatch;
			UserAnswer = mvSelfRegUserAnswerDto.UserAnswer;
			WorkstationId = mvSelfRegUserAnswerDto.WorkstationId;
			CreateTs = mvSelfRegUserAnswerDto.CreateTs;
			CreateUserid = mvSelfRegUserAnswerDto.CreateUserid;
			LastUpdTs = mvSelfRegUserAnswerDto.LastUpdTs;
			LastUpdUserid = mvSelfRegUserAnswerDto.LastUpdUserid;
			SupportUserid = mvSelfRegUserAnswerDto.SupportUserid;
			Officeid = mvSelfRegUserAnswerDto.Officeid;
		}

		public int SelfRegUid { get; set; }
		public int AnswerId { get; set; }
		public int QuesId { get; set; }
		public string UserAnswer { get; set; }
		public string ActualAnswer { get; set; }
		public string IsBothAnsMatch { get; set; }
		public string WorkstationId { get; set; }
		/// <summary>
		/// A new instance leaves both timestamps at DateTime.MinValue, which getString treats as
		/// unset and writes as an empty field.
		/// </summary>
		public System.DateTime CreateTs { get; set; }
		public string CreateUserid { get; set; }
		public System.DateTime LastUpdTs { get; set; }
		public string LastUpdUserid { get; set; }
		public string SupportUserid { get; set; }
		public string Officeid { get; set; }

		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SelfRegUid)) + "##";
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.AnswerId)) + "##";
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.QuesId)) + "##";
				// Null strings become empty and others are trimmed before encryption, so null, ""
				// and "   " all produce the same field, and " ab " is written as "ab".
				tempString = tempString + enc.stringEncryption((this.UserAnswer == null) ? "" : this.UserAnswer.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.ActualAnswer == null) ? "" : this.ActualAnswer.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.IsBothAnsMatch == null) ? "" : this.IsBothAnsMatch.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.UserAnswer == null) ? "" : this.UserAnswer.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
				// Dates are formatted by StringUtil.DateTimeToString and parsed back by
				// StringUtil.ConvertToDateTime, so those two helpers must agree on the format.
				tempString = tempString + enc.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.SupportUserid == null) ? "" : this.SupportUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.Officeid == null) ? "" : this.Officeid.Trim()) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return tempString;
		}

		public void setObject(string tempString)
		{
			// Must equal the number of values getString writes; it is passed to stringDecryption,
			// and the placeholder array it sizes is replaced by that call's result.
			int strElement = 14;
			string[] strArray = new string[strElement];
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// If the returned array holds fewer entries than the reads below, an
				// IndexOutOfRangeException stops the load partway, and the properties already
				// assigned keep their new values.
				strArray = enc.stringDecryption(tempString, strElement);

				// Index i follows getString's order: entry 0 is SelfRegUid, 1 is AnswerId, 2 is
				// QuesId, and so on.
				this.SelfRegUid = StringUtil.ConvertToInt(strArray[i++]);
				this.AnswerId = StringUtil.ConvertToInt(strArray[i++]);
				this.QuesId = StringUtil.ConvertToInt(strArray[i++]);
				this.UserAnswer = strArray[i++];
				this.ActualAnswer = strArray[i++];
				this.IsBothAnsMatch = strArray[i++];
				this.UserAnswer = strArray[i++];
				this.WorkstationId = strArray[i++];
				this.CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.CreateUserid = strArray[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.LastUpdUserid = strArray[i++];
				this.SupportUserid = strArray[i++];
				this.Officeid = strArray[i++];			
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
