/*
 * Holds one comment history row and turns it into a single text image and back. getString passes
 * each of twelve fields through DtoEncryptDecrypt.stringEncryption and ends each with "##".
 * setObject asks stringDecryption for twelve pieces and assigns them in that same order. Each
 * field can be reached both as a property and as a get/set method pair over one backing field, so
 * either style sees the other's writes. The two methods must keep the same field order and count,
 * so a new field needs a line in both and a higher count in setObject.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

	public class CommentHistDto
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


		/// <summary>
		/// Piece 0 of the row image. getString trims it and writes null as an empty string, so
		/// setObject cannot bring back a null.
		/// </summary>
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


		/// <summary>
		/// Piece 1. It is written with Convert.ToString, so it is "0" when never set, and it is
		/// read back with Convert.ToInt32.
		/// </summary>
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

		public System.DateTime HistTs
		{
			get
			{
				return histTs;
			}
			set
			{
				this.histTs = value;
			}
		}


		/// <summary>
		/// Piece 4, the only date written with DateTime.ToBinary instead of
		/// StringUtil.DateTimeToString. setObject must read it with DateTime.FromBinary, not the
		/// StringUtil parser.
		/// </summary>
		private System.DateTime histTs;

		public System.DateTime getHistTs()
		{
			return histTs;
		}
		public void setHistTs(System.DateTime value)
		{
			histTs = value;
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


		/// <summary>
		/// Piece 5. DateTime.MinValue, the default when never set, is written as an empty piece and
		/// read back as MinValue.
		/// </summary>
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

		public int Uid
		{
			get
			{
				return uid;
			}
			set
			{
				this.uid = value;
			}
		}


		/// <summary>
		/// Piece 8, written and parsed like commentNbr.
		/// </summary>
		private int uid;

		public int getUid()
		{
			return uid;
		}
		public void setUid(int value)
		{
			uid = value;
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
		/// Piece 11, the last one. It has only the property and no get/set method pair, so
		/// getString and setObject use OfficeId directly.
		/// </summary>
		private string officeId;
		public CommentHistDto()
		{
		}

		/// <summary>
		/// Copies the fields one by one, officeId included. The source must not
		/// be null.
		/// </summary>
		public CommentHistDto(CommentHistDto branelorCommentHist)
		{
			applicationType = branelorCommentHist.getApplicationType();
			commentNbr = branelorCommentHist.getCommentNbr();
			commentTxt = branelorCommentHist.getCommentTxt();
			delAllowed = branelorCommentHist.getDelAllowed();
			histTs = branelorCommentHist.getHistTs();

			lastUpdTs = branelorCommentHist.getLastUpdTs();
			lastUpdUserid = branelorCommentHist.getLastUpdUserid();
			logDel = branelorCommentHist.getLogDel();

			uid = branelorCommentHist.getUid();
			workstationId = branelorCommentHist.getWorkstationId();
			acessLevel = branelorCommentHist.getAcessLevel();
			officeId = branelorCommentHist.OfficeId;
		}

		public string getString()
		{
			// Example: ApplicationType " IR " and CommentNbr 5 start the image with
			// stringEncryption("IR") + "##" + stringEncryption("5") + "##". Every piece, the last
			// included, ends with "##".
			string dtoString = "";

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				dtoString += DToEncryptDecrypt.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(Convert.ToString(getCommentNbr())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentTxt() == null ? "" : getCommentTxt().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getDelAllowed() == null ? "" : getDelAllowed().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getHistTs() == DateTime.MinValue ? "" : getHistTs().ToBinary().ToString()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLogDel() == null ? "" : getLogDel().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(Convert.ToString(getUid())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getWorkstationId() == null ? "" : getWorkstationId().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getAcessLevel() == null ? "" : getAcessLevel().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
			}
			catch (Exception e)
			{
				// A failure from the encoder or from any getter is passed on to the caller.
				throw e;
			}

			return dtoString;
		}

		public void setObject(string tempString)
		{

			// Must equal the number of pieces getString writes, which is twelve.
			int decryptCount = 12;

			string[] decryptedStringArray = new string[decryptCount];

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				int count = 0;

				decryptedStringArray = DToEncryptDecrypt.stringDecryption(tempString, decryptCount);

				// count advances once per piece, so these calls must follow getString's order. A
				// piece read out of place lands in the wrong field or fails in Convert.ToInt32.
				setApplicationType(decryptedStringArray[count++]);
				// An empty piece here makes Convert.ToInt32 throw FormatException. getString
				// always writes a number for this field, so its own output parses.
				setCommentNbr(Convert.ToInt32(decryptedStringArray[count++]));
				setCommentTxt(decryptedStringArray[count++]);
				setDelAllowed(decryptedStringArray[count++]);

				// count is used twice in this expression, so it is advanced on the next line
				// rather than inside it. An empty piece stands for DateTime.MinValue.
				setHistTs(decryptedStringArray[count] == "" ? DateTime.MinValue : DateTime.FromBinary(Convert.ToInt64(decryptedStringArray[count])));
				count++;

				setLastUpdTs(decryptedStringArray[count] == "" ? DateTime.MinValue : decryptedStringArray[count] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(decryptedStringArray[count]));
				count++;
				setLastUpdUserid(decryptedStringArray[count++]);
				setLogDel(decryptedStringArray[count++]);

				setUid(Convert.ToInt32(decryptedStringArray[count++]));
				setWorkstationId(decryptedStringArray[count++]);
				setAcessLevel(decryptedStringArray[count++]);
				// After this count is 12, one past every piece that was asked for.
				OfficeId = decryptedStringArray[count++];
			}
			catch (Exception e)
			{
				throw e;
			}

		}
	}

}
