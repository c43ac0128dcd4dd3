/*
 * Holds one letter template record: id and version, status, category and type, file name,
 * description, application, effective and expiry dates, and create and update audit data. Every
 * field can be reached through a property and through a get/set pair that share its storage.
 * getString encrypts all fourteen fields in a fixed order, each followed by "##". setObject
 * decodes text of that shape with a count of 14 and assigns the pieces back in the same order.
 * That order does not follow the declaration order: templateType is declared tenth but is written
 * and read last, after Application, so both methods must change together.
 */
using System;

namespace GenUtil.Dto.OO
{

	public class LetterTemplateDto
	{

		#region private data
		private DateTime createTs;
		private string createUserid;
		private string description;
		private DateTime effDt;
		private DateTime expDt;
		private string fileName;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string templateCategory;
        private string templateType;
		private string templateId;
		private string templateStat;
		private int templateVersion;
		private string application;
		#endregion

		#region constructors

		public LetterTemplateDto()
		{
		}

		/// <summary>
		/// Copies all fourteen fields through the source's getters, with templateType copied last
		/// after application, out of declaration order. A null source throws NullReferenceException
		/// at the first getter.
		/// </summary>
		public LetterTemplateDto(LetterTemplateDto letterTemplate)
		{
			this.createTs = letterTemplate.getCreateTs();
			this.createUserid = letterTemplate.getCreateUserid();
			this.description = letterTemplate.getDescription();
			this.effDt = letterTemplate.getEffDt();
			this.expDt = letterTemplate.getExpDt();
			this.fileName = letterTemplate.getFileName();
			this.lastUpdTs = letterTemplate.getLastUpdTs();
			this.lastUpdUserid = letterTemplate.getLastUpdUserid();
			this.templateCategory = letterTemplate.getTemplateCategory();
			this.templateId = letterTemplate.getTemplateId();
			this.templateStat = letterTemplate.getTemplateStat();
			this.templateVersion = letterTemplate.getTemplateVersion();
			this.application = letterTemplate.getApplication();
            this.templateType = letterTemplate.getTemplateType();
		}

		#endregion

		#region get and set methods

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

		public string getCreateUserid()
		{
			return createUserid;
		}

		public void setCreateUserid(string value)
		{
			createUserid = value;
		}


		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = value;
			}
		}

		public string getDescription()
		{
			return description;
		}

		public void setDescription(string value)
		{
			description = value;
		}


		public DateTime EffDt
		{
			get
			{
				return effDt;
			}

			set
			{
				effDt = value;
			}
		}

		public DateTime getEffDt()
		{
			return effDt;
		}

		public void setEffDt(DateTime value)
		{
			effDt = value;
		}


		public DateTime ExpDt
		{
			get
			{
				return expDt;
			}

			set
			{
				expDt = value;
			}
		}

		public DateTime getExpDt()
		{
			return expDt;
		}

		public void setExpDt(DateTime value)
		{
			expDt = value;
		}


		public string FileName
		{
			get
			{
				return fileName;
			}

			set
			{
				fileName = value;
			}
		}

		public string getFileName()
		{
			return fileName;
		}

		public void setFileName(string value)
		{
			fileName = value;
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


		public string TemplateCategory
		{
			get
			{
				return templateCategory;
			}

			set
			{
				templateCategory = value;
			}
		}

		public string getTemplateCategory()
		{
			return templateCategory;
		}

		public void setTemplateCategory(string value)
		{
			templateCategory = value;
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


		public string TemplateStat
		{
			get
			{
				return templateStat;
			}

			set
			{
				templateStat = value;
			}
		}

		public string getTemplateStat()
		{
			return templateStat;
		}

		public void setTemplateStat(string value)
		{
			templateStat = value;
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


		public string Application
		{
			get
			{
				return application;
			}

			set
			{
				application = value;
			}
		}

		public string getApplication()
		{
			return application;
		}

		public void setApplication(string value)
		{
			application = value;
		}

		#endregion

		#region EncryptDecrypt methods

		/// <summary>
		/// This method is used to form the api call string
		/// UPDATE METHOD WHENEVER ADD OR DELETE A FIELD TO/FROM DTO
		/// </summary>
		public string getString()
		{
			// Builds fourteen encrypted pieces, each ending in "##", so the text always ends with
			// "##" after the TemplateType piece.
			string str = "";

			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();
			try
			{
				// DateTime.MinValue, the value of an unset DateTime, becomes empty text. Other
				// values use the culture-dependent default ToString, which drops fractions of a
				// second, so a round trip keeps the value only to the whole second.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getCreateTs() == DateTime.MinValue) ? "" : (this.getCreateTs()).ToString())) + "##";
				// Null strings become empty text and others are trimmed before encryption. A null
				// CreateUserid therefore comes back from setObject as empty text, provided empty
				// pieces decode to empty text, as the date checks there assume.
				str = str + DtoEncryptDecrypt.stringEncryption((this.getCreateUserid() == null ? "" : this.getCreateUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getDescription() == null ? "" : this.getDescription().Trim())) + "##";
				// EffDt and ExpDt follow the same rule as the timestamps, so an unset date travels
				// as empty text and returns as DateTime.MinValue.
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getEffDt() == DateTime.MinValue) ? "" : (this.getEffDt()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getExpDt() == DateTime.MinValue) ? "" : (this.getExpDt()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getFileName() == null ? "" : this.getFileName().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption(((this.getLastUpdTs() == DateTime.MinValue) ? "" : (this.getLastUpdTs()).ToString())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateCategory() == null ? "" : this.getTemplateCategory().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateId() == null ? "" : this.getTemplateId().Trim())) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateStat() == null ? "" : this.getTemplateStat().Trim())) + "##";
				// TemplateVersion is always written as digits, so 3 becomes "3"; Convert.ToInt32
				// in setObject turns it back into 3.
				str = str + DtoEncryptDecrypt.stringEncryption((Convert.ToString(this.getTemplateVersion()))) + "##";
				str = str + DtoEncryptDecrypt.stringEncryption((this.getApplication() == null ? "" : this.getApplication().Trim())) + "##";
				// TemplateType is appended after Application as the fourteenth piece, and
				// setObject reads it from index 13.
				str = str + DtoEncryptDecrypt.stringEncryption((this.getTemplateType() == null ? "" : this.getTemplateType().Trim())) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return str;
		}

		public void setObject(string tempString)
		{
			// Fourteen must match the number of pieces getString writes, and the read order below
			// must match the write order, or values land in the wrong fields.
			int size = 14;
			string[] strArray = new string[size];
			Util.DtoEncryptDecrypt DtoEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int j = 0;
				strArray = DtoEncryptDecrypt.stringDecryption(tempString, size);

				// Each date line tests strArray[j] and then increments j, so strArray[j - 1]
				// parses that same element; empty text becomes DateTime.MinValue. The dates sit at
				// indices 0, 3, 4 and 6.
				this.setCreateTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setCreateUserid(strArray[j++]);
				this.setDescription(strArray[j++]);
				this.setEffDt(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setExpDt(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setFileName(strArray[j++]);
				this.setLastUpdTs(((strArray[j++]) == "" ? DateTime.MinValue : Convert.ToDateTime(strArray[j - 1])));
				this.setLastUpdUserid(strArray[j++]);

				// Indices 8 to 10 hold TemplateCategory, TemplateId and TemplateStat, in the same
				// order getString writes them.
				this.setTemplateCategory(strArray[j++]);
				this.setTemplateId(strArray[j++]);
				this.setTemplateStat(strArray[j++]);
				// Index 11. Empty or non-numeric text makes Convert.ToInt32 throw FormatException,
				// which the catch rethrows after the earlier fields have already been set.
				this.setTemplateVersion(Convert.ToInt32(strArray[j++]));
				this.setApplication(strArray[j++]);
				// Index 13 is the last piece, matching TemplateType's place at the end of
				// getString.
				this.setTemplateType(strArray[j++]);

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

	}

}
