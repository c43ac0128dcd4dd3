using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// Used for storing values associated with Permit Definition Screen.

	/// </summary>
	public class PermitDefScreenDto 
	{
        /// <summary>
        /// Sent as the last of the ten transfer fields and kept by the copy constructor.
        /// </summary>
        private string workStationId;

		private string baseJur;
		private string permitCd;
		private int permitSeqNbr;
		private int screenId;
		private int userControlId;
		private string specialCondition;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
        private string office_id;

        /// <summary>
        /// Same field as setOffice_id and getOffice_id.
        /// </summary>
        public string Office_id
        {
            get { return office_id; }
            set { office_id = value; }
        }

		public void setOffice_id(string office_id)
		{
			this.office_id = office_id;
		}

		public string getOffice_id()
		{
			return this.office_id;
		}


		public PermitDefScreenDto()
		{

		}


		/// <summary>
		/// Copies every field that getString writes. Passing null throws, because the argument's
		/// getters are called directly.
		/// </summary>
		public PermitDefScreenDto( PermitDefScreenDto permitDefScreenDto )
		{
			baseJur  = permitDefScreenDto.getBaseJur();
			permitCd = permitDefScreenDto.getPermitCd();
			permitSeqNbr =  permitDefScreenDto.getPermitSeqNbr();
			screenId = permitDefScreenDto.getScreenId();
			userControlId = permitDefScreenDto.getUserControlId();
			specialCondition = permitDefScreenDto.getSpecialCondition();
			lastUpdTs = permitDefScreenDto.getLastUpdTs();
			lastUpdUserid = permitDefScreenDto.getLastUpdUserid();
			office_id =  permitDefScreenDto.getOffice_id();
			this.WorkStationId = permitDefScreenDto.WorkStationId;
		}
		
		
		public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }
		

		/// <summary>
		/// Used to get base jurisdiction.

		/// </summary>
		/// <return>string base jurisdiction.</return>

		public string BaseJur
		{
			get
			{
				return baseJur;
			}
			set
			{
				baseJur = value;
			}
		}

		/// <summary>
		/// Used to get base jurisdiction.

		/// </summary>
		/// <return>string base jurisdiction.</return>

		public  string getBaseJur()
		{
			return baseJur;
		}

		/// <summary>
		/// Used to set base jurisdiction.

		/// </summary>
		/// <param>string value</param>

		public void setBaseJur( string value )
		{
			baseJur = value;
		}

		/// <summary>
		/// Used to get permit code.

		/// </summary>
		/// <return>string permit code.</return>

		public string PermitCd
		{
			get
			{
				return permitCd;
			}
			set
			{
				permitCd = value;
			}
		}

		/// <summary>
		/// Used to get permit code.

		/// </summary>
		/// <return>string permit code.</return>

		public  string getPermitCd()
		{
			return permitCd;
		}

		/// <summary>
		/// Used to set permit code.

		/// </summary>
		/// <param>string value</param>

		public void setPermitCd( string value )
		{
			permitCd = value;
		}

		/// <summary>
		/// Used to get permit sequence number.

		/// </summary>
		/// <return>int permit sequence number.</return>

		public int PermitSeqNbr
		{
			get
			{
				return permitSeqNbr;
			}
			set
			{
				permitSeqNbr = value;
			}
		}

		/// <summary>
		/// Used to get permit sequence number.

		/// </summary>
		/// <return>int permit sequence number.</return>

		public  int getPermitSeqNbr()
		{
			return permitSeqNbr;
		}

		/// <summary>
		/// Used to set permit sequence number.

		/// </summary>
		/// <param>int value</param>

		public void setPermitSeqNbr( int value )
		{
			permitSeqNbr = value;
		}

		/// <summary>
		/// Used to get screen id.

		/// </summary>
		/// <return>int screen id.</return>

		public int ScreenId
		{
			get
			{
				return screenId;
			}
			set
			{
				screenId = value;
			}
		}

		/// <summary>
		/// Used to get screen id.

		/// </summary>
		/// <return>int screen id.</return>

		public  int getScreenId()
		{
			return screenId;
		}

		/// <summary>
		/// Used to set screen id.

		/// </summary>
		/// <param>int value</param>

		public void setScreenId( int value )
		{
			screenId = value;
		}

		/// <summary>
		/// Used to get user control id.

		/// </summary>
		/// <return>int user control id.</return>

		public int UserControlId
		{
			get
			{
				return userControlId;
			}
			set
			{
				userControlId = value;
			}
		}

		/// <summary>
		/// Used to get user control id.

		/// </summary>
		/// <return>int user control id.</return>

		public  int getUserControlId()
		{
			return userControlId;
		}

		/// <summary>
		/// Used to set user control id.

		/// </summary>
		/// <param>int value</param>

		public void setUserControlId( int value )
		{
			userControlId = value;
		}

		/// <summary>
		/// Used to get Special condition.

		/// </summary>
		/// <return>string special condition.</return>

		public string SpecialCondition
		{
			get
			{
				return specialCondition;
			}
			set
			{
				specialCondition = value;
			}
		}

		/// <summary>
		/// Used to get Special condition.

		/// </summary>
		/// <return>string special condition.</return>

		public  string getSpecialCondition()
		{
			return specialCondition;
		}

		/// <summary>
		/// Used to set Special Condition.

		/// </summary>
		/// <param>string value</param>

		public void setSpecialCondition( string value )
		{
			specialCondition = value;
		}

		/// <summary>
		/// Used to get last update date.

		/// </summary>
		/// <return>DateTime last update date.</return>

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

		/// <summary>
		/// Used to get last update date.

		/// </summary>
		/// <return>DateTime last update date.</return>

		public  DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		/// <summary>
		/// Used to set last update date.

		/// </summary>
		/// <param>DateTime value</param>

		public void setLastUpdTs( DateTime value )
		{
			lastUpdTs = value;
		}

		/// <summary>
		/// Used to get user id.

		/// </summary>
		/// <return>string user id.</return>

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

		/// <summary>
		/// Used to get user id.

		/// </summary>
		/// <return>string user id.</return>

		public  string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		/// <summary>
		/// Used to set user id.

		/// </summary>
		/// <param>string value</param>

		public void setLastUpdUserid( string value )
		{
			lastUpdUserid = value;
		}


/// <summary>
/// Writes ten fields, each encrypted separately and followed by "##", in the order setObject reads
/// them. Null strings are sent empty and other strings are trimmed. A MinValue timestamp is sent as
/// an empty field.
/// </summary>
public string getString( )
{
    string tempString = "";
    DtoEncryptDecrypt zenDecryption = new DtoEncryptDecrypt( );

    try
    {
        tempString = tempString + zenDecryption.stringEncryption( getBaseJur( ) == null ? "" : getBaseJur( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getPermitCd( ) == null ? "" : getPermitCd( ).Trim( ) ) + "##";
        // Integer fields are always written as numbers, zero included, so setObject parses them
        // without an empty check.
        tempString = tempString + zenDecryption.stringEncryption( System.Convert.ToString( getPermitSeqNbr( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( System.Convert.ToString( getScreenId( ) ) ) +"##";
        tempString = tempString + zenDecryption.stringEncryption( System.Convert.ToString( getUserControlId( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getSpecialCondition( ) == null ? "" : getSpecialCondition( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getLastUpdTs( ) == DateTime.MinValue ? "" : StringUtil.DateTimeToString( getLastUpdTs( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getLastUpdUserid( ) == null ? "" : getLastUpdUserid( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getOffice_id( ) == null ? "" : getOffice_id( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";

    }
    catch ( Exception e )
    {
        throw e;
    }
    return tempString;
}
		/// <summary>
		/// numberOfParameters must match the ten fields written by getString, so change both
		/// together when a field is added or moved. A FormatException from Convert.ToInt32 leaves
		/// the fields already read set on this object.
		/// </summary>
		public void setObject( string tempString )
		{
			int numberOfParameters = 10;
			string[ ] tempArray = new string[ numberOfParameters ];
			DtoEncryptDecrypt zenDecryption = new DtoEncryptDecrypt( );

			try
			{
				int count = 0;
				tempArray = zenDecryption.stringDecryption( tempString , numberOfParameters );
				setBaseJur( tempArray[ count++ ] );
				setPermitCd( tempArray[ count++ ] );
				setPermitSeqNbr( System.Convert.ToInt32(tempArray[ count++ ] ) );
				setScreenId( System.Convert.ToInt32(tempArray[ count++ ] ) );
				setUserControlId( System.Convert.ToInt32(tempArray[ count++ ] ) );
				// Empty text stays an empty string, so a null sent by getString comes back as "".
				setSpecialCondition( tempArray[ count++ ] );
				// count has already advanced, so count - 1 reads the field just checked. An empty
				// field becomes DateTime.MinValue.
				setLastUpdTs( tempArray[ count++ ] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime( tempArray[ count - 1 ] ) );
				setLastUpdUserid( tempArray[ count++ ] );
				setOffice_id( tempArray[ count++ ] );
				this.WorkStationId = tempArray[count++ ];
			}
			catch ( Exception e )
			{

				throw e;
			}
		}
	}

}
