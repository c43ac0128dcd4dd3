/*
 * Holds one comment record: application type, number, text, delete-allowed and logical-delete
 * flags as strings, last update time and user, comment type, a temporary row index, access level,
 * workstation, an editable flag and an office id. Most fields are exposed twice, as a property and
 * as a get/set method pair, and both paths read and write the same backing field. A value set
 * through one path is therefore seen through the other. EditableComment and OfficeId have only
 * properties.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
	public class CommentDtoVO
	{
		string applicationType;

		int commentNbr;

		string commentTxt;

		/// <summary>
		/// The delete flag is held as text. CommentsModelVo.DelAllowed is a bool, so moving a value
		/// between the two needs a conversion that this class does not supply.
		/// </summary>
		string delAllowed;

		/// <summary>
		/// DateTime is a value type, so an unset stamp reads as DateTime.MinValue rather than null.
		/// </summary>
		DateTime lastUpdTs;

		string lastUpdUserid;

		string logDel;

		string commentType;

		/// <summary>
		/// There is no range check here. The index is 0 until it is set, and negative values are
		/// stored as given.
		/// </summary>
		int tempRowIndex;

		string accessLevel;

		string workstationId;

		bool editableComment;

		string officeId;

		public string ApplicationType
		{
			get
			{
				return applicationType;
			}
			set
			{
				applicationType = value;
			}
		}

		public string getApplicationType()
		{
			return applicationType;
		}

		public void setApplicationType( string value )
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
				commentNbr = value;
			}
		}

		public int getCommentNbr()
		{
			return commentNbr;
		}

		public void setCommentNbr( int value )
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
				commentTxt = value;
			}
		}

		public string getCommentTxt()
		{
			return commentTxt;
		}

		public void setCommentTxt( string value )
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
				delAllowed = value;
			}
		}

		public string getDelAllowed()
		{
			return delAllowed;
		}

		public void setDelAllowed( string value )
		{
			delAllowed = value;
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

		public void setLastUpdTs( DateTime value )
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

		public void setLastUpdUserid( string value )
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
				logDel = value;
			}
		}

		public string getLogDel()
		{
			return logDel;
		}

		public void setLogDel( string value )
		{
			logDel = value;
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

		public string getCommentType()
		{
			return commentType;
		}

		public void setCommentType( string value )
		{
			commentType = value;
		}

		public int TempRowIndex
		{
			get
			{
				return tempRowIndex;
			}
			set
			{
				tempRowIndex = value;
			}
		}

		public int getTempRowIndex()
		{
			return tempRowIndex;
		}

		public void setTempRowIndex( int value )
		{
			tempRowIndex = value;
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

		public string getAccessLevel()
		{
			return accessLevel;
		}

		public void setAccessLevel( string value )
		{
			accessLevel = value;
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

		public string getWorkstationId()
		{
			return workstationId;
		}

		public void setWorkstationId( string value )
		{
			workstationId = value;
		}
		public bool EditableComment
		{
			get
			{
				return editableComment;
			}
			set
			{
				editableComment = value;
			}
		}

		public string OfficeId
		{
			get
			{
				return officeId;
			}
			set
			{
				officeId = value;
			}
		}

	}
}
