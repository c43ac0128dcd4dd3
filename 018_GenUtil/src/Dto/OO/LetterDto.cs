/*
 * Holds one letter record in eleven private fields. Each field can be read and written through a
 * property and through a matching get/set method pair, and both use the same field. getString
 * turns the record into one text: each field becomes text, goes through
 * DtoEncryptDecrypt.stringEncryption and is followed by "##". setObject reverses this. It passes
 * the text to stringDecryption with a count of 11 and assigns the returned pieces to the fields in
 * the same order. Because of this, the two methods must list the fields identically.
 */
using System;

namespace GenUtil.Dto.OO
{

	public class LetterDto
    {
		#region static data for easier access

		/// <summary>
		/// Nesting the constant lets callers write LetterDto.LetterStatuses.Active; nothing in this
		/// class compares letterStat against it.
		/// </summary>
		public class LetterStatuses
		{
			public const string Active = "A";
		}

		#endregion

		#region private data

		private string batchInd;
		private int can;
		private DateTime createTs;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int letterId;
		private string letterStat;
		private int recordId;
		private string templateId;
		private string templateType;
		private int templateVersion;

		#endregion

		#region constructors

		public LetterDto()
		{
		}

		/// <summary>
		/// Copies all eleven fields through the source's getters, so a null source throws
		/// NullReferenceException at the first call. Strings are shared rather than cloned, and the
		/// two objects stay independent because .NET strings cannot change.
		/// </summary>
		public LetterDto(LetterDto letter)
		{
			this.batchInd = letter.getBatchInd();
			this.can = letter.getCan();
			this.createTs = letter.getCreateTs();
			this.lastUpdTs = letter.getLastUpdTs();
			this.lastUpdUserid = letter.getLastUpdUserid();
			this.letterId = letter.getLetterId();
			this.letterStat = letter.getLetterStat();
			this.recordId = letter.getRecordId();
			this.templateId = letter.getTemplateId();
			this.templateType = letter.getTemplateType();
			this.templateVersion = letter.getTemplateVersion();
		}

		#endregion

		#region get and set methods

		/// <summary>
		/// This property and getBatchInd/setBatchInd read and write the same field, as does every
		/// property below with its pair, so a change through either style is seen through the
		/// other.
		/// </summary>
		public string BatchInd
		{
			get
			{
				return batchInd;
			}

			set
			{
				batchInd = value;
			}
		}

		public string getBatchInd()
		{
			return batchInd;
		}

		public void setBatchInd(string value)
		{
			batchInd = value;
		}


		public int Can
		{
			get
			{
				return can;
			}

			set
			{
				can = value;
			}
		}

		public int getCan()
		{
			return can;
		}

		public void setCan(int value)
		{
			can = value;
		}


		public DateTime CreateTs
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

		public DateTime getCreateTs()
		{
			return createTs;
		}

		public void setCreateTs(DateTime value)
		{
			createTs = value;
		}


		public DateTime LastUpdTs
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

		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime value)
		{
			lastUpdTs = value;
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

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}


		public int LetterId
		{
			get
			{
				return letterId;
			}

			set
			{
				letterId = value;
			}
		}

		public int getLetterId()
		{
			return letterId;
		}

		public void setLetterId(int value)
		{
			letterId = value;
		}


		public string LetterStat
		{
			get
			{
				return letterStat;
			}

			set
			{
				letterStat = value;
			}
		}

		public string getLetterStat()
		{
			return letterStat;
		}

		public void setLetterStat(string value)
		{
			letterStat = value;
		}


		public int RecordId
		{
			get
			{
				return recordId;
			}

			set
			{
				recordId = value;
			}
		}

		public int getRecordId()
		{
			return recordId;
		}

		public void setRecordId(int value)
		{
			recordId = value;
		}


		public string TemplateId
		{
			get
			{
				return templateId;
			}

			set
			{
				templateId = value;
			}
		}

		public string getTemplateId()
		{
			return templateId;
		}

		public void setTemplateId(string value)
		{
			templateId = value;
		}

		public string TemplateType
		{
			get
			{
				return templateType;
			}

			set
			{
				templateType = value;
			}
		}

		public string getTemplateType()
		{
			return templateType;
		}

		public void setTemplateType(string value)
		{
			templateType = value;
		}


		public int TemplateVersion
		{
			get
			{
				return templateVersion;
			}

			set
			{
				templateVersion = value;
			}
		}

		public int getTemplateVersion()
		{
			return templateVersion;
		}

		public void setTemplateVersion(int value)
		{
			templateVersion = value;
		}

		#endregion

		#region EncryptDecrypt methods

		/// <summary>
		/// This method is used to form the api call string
		/// UPDATE METHOD WHENEVER ADD OR DELETE A FIELD TO/FROM DTO
		/// </summary>
		public string getString()
		{
			// Appends, for each field in a fixed order, its encrypted text and "##", so the result
			// ends with "##" after the eleventh piece. For example, with BatchInd null and Can 0
			// it begins stringEncryption("") + "##" + stringEncryption("0") + "##".
			string str = "";

			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
			try
			{
				// Null strings are sent as empty text and other strings are trimmed, so " X "
				// comes back from setObject as "X"; the field itself is not changed.
				str = str + DtoEncryptDecrypt.stringEncryption((this.getBatchInd() == null ? "" : this.getBatchInd().Trim())) + "##";
				// Integers are always written, so 0 goes out as "0" rather than empty text;
				// setObject depends on this because Convert.ToInt32 throws FormatException on
				// empty text.
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getCan()))) + "##";
				// DateTime.MinValue, the value of an unset DateTime, is written as empty text.
				// Other dates use the culture-dependent default ToString, which drops fractions of
				// a second.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getCreateTs() == DateTime.MinValue) ? "" : (this.getCreateTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getLastUpdTs() == DateTime.MinValue) ? "" : (this.getLastUpdTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getLetterId()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLetterStat() == null ? "" : this.getLetterStat().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getRecordId()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateId() == null ? "" : this.getTemplateId().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateType() == null ? "" : this.getTemplateType().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getTemplateVersion()))) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return str;
		}

		public void setObject(string tempString)
		{
			// Eleven must equal the number of pieces getString writes.
			int size = 11;
			string[] strArray = new string[size];
			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int j = 0;
				strArray = DtoEncryptDecrypt.stringDecryption(tempString, size);

				this.setBatchInd(strArray[j++]);
				this.setCan(Convert.ToInt32(strArray[j++]));
				// The test reads strArray[j] and then increments j, so strArray[j - 1] parses that
				// same element. At j = 2, for example, element 2 is tested, j becomes 3, and
				// element 2 is parsed. Empty text restores DateTime.MinValue.
				this.setCreateTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdUserid(strArray[j++]);
				this.setLetterId(Convert.ToInt32(strArray[j++]));
				this.setLetterStat(strArray[j++]);
				this.setRecordId(Convert.ToInt32(strArray[j++]));
				this.setTemplateId(strArray[j++]);
				this.setTemplateType(strArray[j++]);
				this.setTemplateVersion(Convert.ToInt32(strArray[j++]));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}

}
