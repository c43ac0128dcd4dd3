/*
 * Carries one code-comment record of twelve values, copies it field by field, and turns it into a
 * single text and back. getString passes each value, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each piece; setObject asks
 * DtoEncryptDecrypt.stringDecryption for twelve values and assigns them in that same order.
 * Because its position is a value's only identity in the text, adding, removing or reordering a
 * field means changing getString, setObject and the count of twelve together.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto
{

	public class CdCommentDto
	{

		/// <summary>
		/// Each value is exposed twice, as a property and as a get/set method pair, and both read
		/// and write the same private field, so the two forms can be used interchangeably.
		/// </summary>
		public string ApplicationType
		{
			get
			{
				return applicationType;
			}
			set
			{
				this.applicationType = value;
			}
		}


		private string applicationType;

		public string getApplicationType()
		{
			return applicationType;
		}
		public void setApplicationType(string value)
		{
			applicationType = value;
		}

		public string CdDesc
		{
			get
			{
				return cdDesc;
			}
			set
			{
				this.cdDesc = value;
			}
		}


		private string cdDesc;

		public string getCdDesc()
		{
			return cdDesc;
		}
		public void setCdDesc(string value)
		{
			cdDesc = value;
		}

		/// <summary>
		/// DateTime.MinValue, the default for an unset field, is treated by getString and setObject
		/// as no date: it is written as an empty piece, and an empty piece is read back as
		/// MinValue.
		/// </summary>
		public System.DateTime CdEffDt
		{
			get
			{
				return cdEffDt;
			}
			set
			{
				this.cdEffDt = value;
			}
		}


		private System.DateTime cdEffDt;

		public System.DateTime getCdEffDt()
		{
			return cdEffDt;
		}
		public void setCdEffDt(System.DateTime value)
		{
			cdEffDt = value;
		}

		public System.DateTime CdExpDt
		{
			get
			{
				return cdExpDt;
			}
			set
			{
				this.cdExpDt = value;
			}
		}


		private System.DateTime cdExpDt;

		public System.DateTime getCdExpDt()
		{
			return cdExpDt;
		}
		public void setCdExpDt(System.DateTime value)
		{
			cdExpDt = value;
		}

		public string CommentType
		{
			get
			{
				return commentType;
			}
			set
			{
				this.commentType = value;
			}
		}


		private string commentType;

		public string getCommentType()
		{
			return commentType;
		}
		public void setCommentType(string value)
		{
			commentType = value;
		}

		public System.DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				this.createTs = value;
			}
		}


		private System.DateTime createTs;

		public System.DateTime getCreateTs()
		{
			return createTs;
		}
		public void setCreateTs(System.DateTime value)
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
				this.createUserid = value;
			}
		}


		private string createUserid;

		public string getCreateUserid()
		{
			return createUserid;
		}
		public void setCreateUserid(string value)
		{
			createUserid = value;
		}

		public string DelAllowed
		{
			get
			{
				return delAllowed;
			}
			set
			{
				this.delAllowed = value;
			}
		}


		private string delAllowed;

		public string getDelAllowed()
		{
			return delAllowed;
		}
		public void setDelAllowed(string value)
		{
			delAllowed = value;
		}

		public string HistF
		{
			get
			{
				return histF;
			}
			set
			{
				this.histF = value;
			}
		}


		private string histF;

		public string getHistF()
		{
			return histF;
		}
		public void setHistF(string value)
		{
			histF = value;
		}

		public System.DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}


		private System.DateTime lastUpdTs;

		public System.DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setLastUpdTs(System.DateTime value)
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
				this.lastUpdUserid = value;
			}
		}


		private string lastUpdUserid;

		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}
		public void setLastUpdUserid(string value)
		{
			lastUpdUserid = value;
		}

		public string WorkstationId
		{
			get
			{
				return workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}


		private string workstationId;

		public string getWorkstationId()
		{
			return workstationId;
		}
		public void setWorkstationId(string value)
		{
			workstationId = value;
		}
		public CdCommentDto()
		{
		}

		/// <summary>
		/// Copies all twelve fields from the source into the new instance; a null source throws
		/// NullReferenceException on the first getter call.
		/// </summary>
		public CdCommentDto(CdCommentDto cdComment)
		{
			applicationType = cdComment.getApplicationType();
			cdDesc = cdComment.getCdDesc();
			cdEffDt = cdComment.getCdEffDt();
			cdExpDt = cdComment.getCdExpDt();
			commentType = cdComment.getCommentType();
			createTs = cdComment.getCreateTs();
			createUserid = cdComment.getCreateUserid();
			delAllowed = cdComment.getDelAllowed();
			histF = cdComment.getHistF();

			lastUpdTs = cdComment.getLastUpdTs();
			lastUpdUserid = cdComment.getLastUpdUserid();
			workstationId = cdComment.getWorkstationId();
		}

		/// <summary>
		/// Builds the text from the fields in the order ApplicationType, CdDesc, CdEffDt, CdExpDt,
		/// CommentType, CreateTs, CreateUserid, DelAllowed, HistF, LastUpdTs, LastUpdUserid,
		/// WorkstationId; the result ends with "##" because the separator follows every piece, the
		/// last one included.
		/// </summary>
		public string getString()
		{
			string dtoString = "";

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// Null strings are written as empty and other strings are trimmed first, so the
				// difference between null and empty, and any leading or trailing spaces, do not
				// survive a round trip.
				dtoString += DToEncryptDecrypt.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCdDesc() == null ? "" : getCdDesc().Trim()) + "##";
				// Dates use the parameterless DateTime.ToString(), which formats with the current
				// culture; setObject parses them with Convert.ToDateTime, also culture-based, so
				// writing and reading must run under compatible culture settings.
				dtoString += DToEncryptDecrypt.stringEncryption(getCdEffDt() == DateTime.MinValue ? "" : getCdEffDt().ToString()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCdExpDt() == DateTime.MinValue ? "" : getCdExpDt().ToString()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentType() == null ? "" : getCommentType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getDelAllowed() == null ? "" : getDelAllowed().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getHistF() == null ? "" : getHistF().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getWorkstationId() == null ? "" : getWorkstationId().Trim()) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}
			return dtoString;
		}

		/// <summary>
		/// Fills this instance from a text produced by getString, overwriting every field. The
		/// reads walk the array from stringDecryption with one index, so they must stay in exactly
		/// the order getString writes.
		/// </summary>
		public void setObject(string tempString)
		{

			// Must equal the number of pieces getString writes, twelve here.
			int decryptCount = 12;

			string[] decryptedStringArray = new string[decryptCount];

            DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{

				int count = 0;

				decryptedStringArray = DToEncryptDecrypt.stringDecryption(tempString, decryptCount);
				setApplicationType(decryptedStringArray[count++]);
				setCdDesc(decryptedStringArray[count++]);
				// The index is used twice in the conditional, so it is advanced on the next line
				// instead of with ++ here; for example, with count at 2 an empty piece sets
				// CdEffDt to MinValue, and any other text is parsed, throwing FormatException if
				// it is not a date.
				setCdEffDt(decryptedStringArray[count] == "" ? DateTime.MinValue : Convert.ToDateTime(decryptedStringArray[count]));
				count++;
				setCdExpDt(decryptedStringArray[count] == "" ? DateTime.MinValue : Convert.ToDateTime(decryptedStringArray[count]));
				count++;
				setCommentType(decryptedStringArray[count++]);
				setCreateTs(decryptedStringArray[count] == "" ? DateTime.MinValue : Convert.ToDateTime(decryptedStringArray[count]));
				count++;
				setCreateUserid(decryptedStringArray[count++]);
				setDelAllowed(decryptedStringArray[count++]);
				setHistF(decryptedStringArray[count++]);
				setLastUpdTs(decryptedStringArray[count] == "" ? DateTime.MinValue : Convert.ToDateTime(decryptedStringArray[count]));
				count++;
				setLastUpdUserid(decryptedStringArray[count++]);
				setWorkstationId(decryptedStringArray[count++]);
			}
			catch (Exception e)
			{
				throw e;
			}

		}

	}

}
