/*
 * Holds one comment row with its can, number, type, text, app type, delete flags, a reference
 * index and its type, an expiry date, an access level, a history stamp and flag, display text, a
 * workstation, and create and last-update audit fields. Each field sits behind a plain get/set
 * property with no checks, defaults or conversions. No property is derived from another.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
	public class CommentVO
	{
		int can;

		int commentNbr;

		string commentType;

		string commentTxt;

		string appType;

		string delAllowed;

		string logDel;

		/// <summary>
		/// LastUpdUserId and LastUpdUserid are two separate properties over two separate fields.
		/// Setting one leaves the other unchanged.
		/// </summary>
		string lastUpdUserId;

		string referenceIdx;

		string referenceIdxType;

		/// <summary>
		/// The expiry and history stamps are value-type DateTimes, so when unset they read as
		/// DateTime.MinValue rather than null.
		/// </summary>
		DateTime commentExpDt;

		string accessLevel;

		string formDelFlg;

		DateTime histTimeStamp;

		/// <summary>
		/// LastUpdTsStr is a separate string and is never computed from LastUpdTs. Keeping the two
		/// in step is up to the caller.
		/// </summary>
		string lastUpdTsStr;

		string commentTxtDesc;

		string histFlag;

		/// <summary>
		/// Display text is stored on its own and is not built from commentTxt or commentTxtDesc.
		/// </summary>
		string commentTextForDisplay;
		string workstationId;
		DateTime createTs;
		string createUserid;
		DateTime lastUpdTs;
		string lastUpdUserid;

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

		public int CommentNbr
		{
			get
			{
				return commentNbr;
			}
			set
			{
				commentNbr = value;
			}
		}

		public string CommentType
		{
			get
			{
				return commentType;
			}
			set
			{
				commentType = value;
			}
		}

		public string CommentTxt
		{
			get
			{
				return commentTxt;
			}
			set
			{
				commentTxt = value;
			}
		}

		public string AppType
		{
			get
			{
				return appType;
			}
			set
			{
				appType = value;
			}
		}

		public string DelAllowed
		{
			get
			{
				return delAllowed;
			}
			set
			{
				delAllowed = value;
			}
		}

		public string LogDel
		{
			get
			{
				return logDel;
			}
			set
			{
				logDel = value;
			}
		}

		public string LastUpdUserId
		{
			get
			{
				return lastUpdUserId;
			}
			set
			{
				lastUpdUserId = value;
			}
		}

		public string ReferenceIdx
		{
			get
			{
				return referenceIdx;
			}
			set
			{
				referenceIdx = value;
			}
		}

		public string ReferenceIdxType
		{
			get
			{
				return referenceIdxType;
			}
			set
			{
				referenceIdxType = value;
			}
		}

		public DateTime CommentExpDt
		{
			get
			{
				return commentExpDt;
			}
			set
			{
				commentExpDt = value;
			}
		}

		public string AccessLevel
		{
			get
			{
				return accessLevel;
			}
			set
			{
				accessLevel = value;
			}
		}

		public string FormDelFlg
		{
			get
			{
				return formDelFlg;
			}
			set
			{
				formDelFlg = value;
			}
		}

		public DateTime HistTimeStamp
		{
			get
			{
				return histTimeStamp;
			}
			set
			{
				histTimeStamp = value;
			}
		}

		public string LastUpdTsStr
		{
			get
			{
				return lastUpdTsStr;
			}
			set
			{
				lastUpdTsStr = value;
			}
		}

		public string CommentTxtDesc
		{
			get
			{
				return commentTxtDesc;
			}
			set
			{
				commentTxtDesc = value;
			}
		}

		public string HistFlag
		{
			get
			{
				return histFlag;
			}
			set
			{
				histFlag = value;
			}
		}

		public string CommentTextForDisplay
		{
			get
			{
				return commentTextForDisplay;
			}
			set
			{
				commentTextForDisplay = value;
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
	}
}
