/*
 * Links a comment number to an index value and index type, with a comment type, an expiry date and
 * audit fields. The copy constructor copies the comment fields. getString turns the record into
 * nine encrypted fields through DtoEncryptDecrypt, each ending in "##", and setObject reads such a
 * string back. Both methods share one fixed field order, so a change in one needs the same change
 * in the other.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

	/// <summary>
	/// Links a comment number to an index value of a given index type, with an expiry date and
	/// audit fields.
	/// </summary>
	public class CommentRelCommonDto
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

		/// <summary>
		/// DateTime.MinValue means unset. getString sends it as an empty field, and setObject turns
		/// an empty field back into MinValue.
		/// </summary>
		public System.DateTime CommentExpDt
		{
			get
			{
				return commentExpDt;
			}
			set
			{
				this.commentExpDt = value;
			}
		}


		private System.DateTime commentExpDt;

		public System.DateTime getCommentExpDt()
		{
			return commentExpDt;
		}
		public void setCommentExpDt(System.DateTime value)
		{
			commentExpDt = value;
		}

		public string CommentIdx
		{
			get
			{
				return commentIdx;
			}
			set
			{
				this.commentIdx = value;
			}
		}


		private string commentIdx;

		public string getCommentIdx()
		{
			return commentIdx;
		}
		public void setCommentIdx(string value)
		{
			commentIdx = value;
		}

		public string CommentIdxType
		{
			get
			{
				return commentIdxType;
			}
			set
			{
				this.commentIdxType = value;
			}
		}


		private string commentIdxType;

		public string getCommentIdxType()
		{
			return commentIdxType;
		}
		public void setCommentIdxType(string value)
		{
			commentIdxType = value;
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


		private string officeId;

		/// <summary>
		/// WorkStationId is not copied by the copy constructor and is not part of getString or
		/// setObject, so a round trip leaves it null.
		/// </summary>
		public string WorkStationId { get; set; }
		public CommentRelCommonDto()
		{
		}

		/// <summary>
		/// The source must not be null. OfficeId is not copied, so the new object's OfficeId stays
		/// null.
		/// </summary>
		public CommentRelCommonDto(CommentRelCommonDto branelorCommentRelCommon)
		{
			// The string fields share their references, which is harmless because strings cannot
			// change, while DateTime and int are copied by value.
			applicationType = branelorCommentRelCommon.getApplicationType();
			commentExpDt = branelorCommentRelCommon.getCommentExpDt();
			commentIdx = branelorCommentRelCommon.getCommentIdx();
			commentIdxType = branelorCommentRelCommon.getCommentIdxType();
			commentNbr = branelorCommentRelCommon.getCommentNbr();
			commentType = branelorCommentRelCommon.getCommentType();

			lastUpdTs = branelorCommentRelCommon.getLastUpdTs();
			lastUpdUserid = branelorCommentRelCommon.getLastUpdUserid();
		}

		/// <summary>
		/// Writes nine encrypted fields, each ending in "##", in the order setObject reads them.
		/// Both dates use StringUtil.DateTimeToString, with MinValue sent as an empty field.
		/// </summary>
		public string getString()
		{
			string dtoString = "";

			// A new DtoEncryptDecrypt is made on each call, so this class holds no encryption
			// state between calls.
			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// Null becomes "" and values are trimmed, so after setObject an ApplicationType of
				// " AB " comes back as "AB", and null comes back as "".
				dtoString += DToEncryptDecrypt.stringEncryption(getApplicationType() == null ? "" : getApplicationType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentExpDt() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getCommentExpDt())) + "##";
				// CommentNbr is always written as digits, and setObject parses it with
				// Convert.ToInt32.
				dtoString += DToEncryptDecrypt.stringEncryption(Convert.ToString(getCommentIdx())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentIdxType() == null ? "" : getCommentIdxType().Trim()) + "##";
				// An int is always written, so a CommentNbr of 0 goes out as "0", which
				// Convert.ToInt32 can parse on the way back.
				dtoString += DToEncryptDecrypt.stringEncryption(Convert.ToString(getCommentNbr())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getCommentType() == null ? "" : getCommentType().Trim()) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				dtoString += DToEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
				// OfficeId is the ninth and last field, read back at index 8.
				dtoString += DToEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}


			return dtoString;
		}

		/// <summary>
		/// decryptCount 9 must equal the field count in getString. A string that is short or out of
		/// order fails, or fills the wrong properties.
		/// </summary>
		public void setObject(string tempString)
		{

			int decryptCount = 9;

			string[] decryptedStringArray = new string[decryptCount];

			DtoEncryptDecrypt DToEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{


				int count = 0;

				// stringDecryption gets the expected field count and returns the array that
				// replaces the empty one made above.
				decryptedStringArray = DToEncryptDecrypt.stringDecryption(tempString, decryptCount);
				setApplicationType(decryptedStringArray[count++]);
				// The empty check must come before ConvertToDateTime, so that an empty field
				// becomes MinValue and mirrors what getString wrote.
				setCommentExpDt(decryptedStringArray[count] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(decryptedStringArray[count]));
				// count moves on only after the whole expression, because it is read twice inside
				// it. Moving it inside would test one field and convert the next.
				count++;
				setCommentIdx(decryptedStringArray[count++]);
				setCommentIdxType(decryptedStringArray[count++]);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric field, so a
				// damaged string stops here.
				setCommentNbr(Convert.ToInt32(decryptedStringArray[count++]));
				setCommentType(decryptedStringArray[count++]);
				setLastUpdTs(decryptedStringArray[count] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(decryptedStringArray[count]));
				count++;
				setLastUpdUserid(decryptedStringArray[count++]);
				// After this read, count reaches 9, which equals decryptCount.
				OfficeId = decryptedStringArray[count++];
			}
			catch (Exception e)
			{
				throw e;
			}

		}

	}

}
