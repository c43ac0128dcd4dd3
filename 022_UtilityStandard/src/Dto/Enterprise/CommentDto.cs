/*
 * Holds one comment record: its application type, number, text, delete flags, last-update time and
 * user, workstation, office and access level. Each value has a property, and all but the office
 * have a get/set method pair; both reach the same backing field. getString flattens the ten
 * values, each encrypted by DtoEncryptDecrypt and followed by "##". setObject reads them back by
 * position in the same order, so the two methods must change together. The copy constructor copies
 * field by field, and equals compares only the text and the application type.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

	public class CommentDto
	{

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

		public int CommentNbr
		{
			get
			{
				return commentNbr;
			}
			set
			{
				this.commentNbr = value;
			}
		}


		private int commentNbr;

		public int getCommentNbr()
		{
			return commentNbr;
		}
		public void setCommentNbr(int value)
		{
			commentNbr = value;
		}

		public string CommentTxt
		{
			get
			{
				return commentTxt;
			}
			set
			{
				this.commentTxt = value;
			}
		}


		private string commentTxt;

		public string getCommentTxt()
		{
			return commentTxt;
		}
		public void setCommentTxt(string value)
		{
			commentTxt = value;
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

		public string LogDel
		{
			get
			{
				return logDel;
			}
			set
			{
				this.logDel = value;
			}
		}


		private string logDel;

		public string getLogDel()
		{
			return logDel;
		}
		public void setLogDel(string value)
		{
			logDel = value;
		}

		public string OfficeId
		{
			get
			{
				return officeId;
			}
			set
			{
				this.officeId = value;
			}
		}


		/// <summary>
		/// The office has only the OfficeId property and no get/set pair, so getString, setObject
		/// and the copy constructor reach it through the property.
		/// </summary>
		private string officeId;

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

		public string AcessLevel
		{
			get
			{
				return acessLevel;
			}
			set
			{
				this.acessLevel = value;
			}
		}


		private string acessLevel;

		public string getAcessLevel()
		{
			return acessLevel;
		}
		public void setAcessLevel(string value)
		{
			acessLevel = value;
		}
		public CommentDto()
		{
		}

		/// <summary>
		/// Copies all ten fields from the given comment; passing null throws a
		/// NullReferenceException on the first getter call.
		/// </summary>
		public CommentDto(CommentDto branelorComment)
		{
			applicationType = branelorComment.getApplicationType();
			commentNbr = branelorComment.getCommentNbr();
			commentTxt = branelorComment.getCommentTxt();
			delAllowed = branelorComment.getDelAllowed();

			lastUpdTs = branelorComment.getLastUpdTs();
			lastUpdUserid = branelorComment.getLastUpdUserid();
			logDel = branelorComment.getLogDel();

			workstationId = branelorComment.getWorkstationId();
			officeId = branelorComment.OfficeId;
			acessLevel = branelorComment.getAcessLevel();
		}

		public string getString()
		{
			// Fields go out in a fixed order: application type, number, text, delete-allowed flag,
			// timestamp, user, log-delete flag, workstation, office, access level. Null strings
			// are written as "" and the others are trimmed first. A DateTime.MinValue timestamp is
			// written as "", and comment number 5 is encrypted from "5".
			string dtoString = "";

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				dtoString += DToEncryptDecrypt.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(Convert.ToString(getCommentNbr())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentTxt() == null ? "" : getCommentTxt().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getDelAllowed() == null ? "" : getDelAllowed().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLogDel() == null ? "" : getLogDel().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getWorkstationId() == null ? "" : getWorkstationId().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getAcessLevel() == null ? "" : getAcessLevel().Trim()) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return dtoString;
		}

		public void setObject(string tempString)
		{

			// Must equal the ten fields that getString writes; it is passed to stringDecryption as
			// the number of values to split out.
			int decryptCount = 10;

			string[] decryptedStringArray = new string[decryptCount];

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{

				int count = 0;

				decryptedStringArray = DToEncryptDecrypt.stringDecryption(tempString, decryptCount);
				setApplicationType(decryptedStringArray[count++]);
				// Convert.ToInt32 throws a FormatException when the second value is not a whole
				// number, including when it is "".
				setCommentNbr(Convert.ToInt32(decryptedStringArray[count++]));
				setCommentTxt(decryptedStringArray[count++]);
				setDelAllowed(decryptedStringArray[count++]);
				// An empty value restores DateTime.MinValue, mirroring what getString writes. The
				// index is advanced on the next line because it is read twice here.
				setLastUpdTs(decryptedStringArray[count] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(decryptedStringArray[count]));
				count++;
				setLastUpdUserid(decryptedStringArray[count++]);
				setLogDel(decryptedStringArray[count++]);
				setWorkstationId(decryptedStringArray[count++]);
				OfficeId = decryptedStringArray[count++];
				setAcessLevel(decryptedStringArray[count++]);
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		/// <summary>
		/// This is a separate lowercase method and does not override Object.Equals, so == and
		/// collection lookups do not use it. It returns true only when the comment text and
		/// application type both match by ordinal, case-sensitive comparison, or are both null. All
		/// other fields are ignored.
		/// </summary>
		public bool equals(object o)
		{
			bool rv = false;

			// The exact type check means an instance of a subclass is never treated as equal.
			if (o != null) if (o.GetType() == typeof(CommentDto))
				{
					CommentDto branelorComment = (CommentDto) o;

					if (string.Equals(getCommentTxt(), branelorComment.getCommentTxt()) && string.Equals(getApplicationType(), branelorComment.getApplicationType()))
					{
						rv = true;
					}


				}

			return rv;
		}

	}

}
