using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.OO
{
	/// <summary>
	/// Used for storing values associated with permit fees.

	/// </summary>
	public class PermitDefFeeDto {

		/// <summary>
		/// Copied by the copy constructor and written as the last field of the transfer string.
		/// </summary>
		private string workStationId;

		private string baseJur;
		private string permitCd;
		private int permitSeqNbr;
		private string feeType;
		private string feeCalLogic;
		private System.DateTime defFeeEffDt;
		private System.DateTime defFeeExpDt;
		private Decimal adminFee;
		private Decimal formulaFee;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private string feeCategory;
		private string feeOperation;
	    private String office_id;

        public string FeeCategory
        {
            get { return feeCategory; }
            set { feeCategory = value; }
        }



        public string FeeOperation
        {
            get { return feeOperation; }
            set { feeOperation = value; }
        }

        /// <summary>
        /// Office_id, setOffice_id and getOffice_id all read or write this same field.
        /// </summary>
        public string Office_id
        {
            get { return office_id; }
            set { office_id = value; }
        }
		
		
		public void setOffice_id(String office_id)
		{
			this.office_id = office_id;
		}
		
		public String getOffice_id()
		{
			return this.office_id;
		}



		/// <summary>
		/// A new object holds null strings, zero numbers and DateTime.MinValue dates. getString
		/// writes each null string and each MinValue date as an empty field.
		/// </summary>
		public PermitDefFeeDto() {

		}

		/// <summary>
		/// Copies every field that getString writes, so a copy produces the same transfer string.
		/// The argument must not be null, because its getters are called directly.
		/// </summary>
		public PermitDefFeeDto( PermitDefFeeDto PermitDefFee)
		{
			baseJur  = PermitDefFee.getBaseJur();
			permitCd	= PermitDefFee.getPermitCd();
			permitSeqNbr	= PermitDefFee.getPermitSeqNbr();
			feeType	= PermitDefFee.getFeeType();
			feeCalLogic	= PermitDefFee.getFeeCalLogic();
			defFeeEffDt	= PermitDefFee.getDefFeeEffDt();
			defFeeExpDt	= PermitDefFee.getDefFeeExpDt();
			adminFee	= PermitDefFee.getAdminFee();
			formulaFee	= PermitDefFee.getFormulaFee();
			lastUpdTs	= PermitDefFee.getLastUpdTs();
			lastUpdUserid	= PermitDefFee.getLastUpdUserid();
			office_id = PermitDefFee.getOffice_id();			
			this.WorkStationId = PermitDefFee.WorkStationId;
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
/// Used to get fee type.

/// </summary>
/// <return>string fee type.</return>

		public string FeeType
		{
			get
			{
				return feeType;
			}
			set
			{
				feeType = value;
			}
		}

		/// <summary>
		/// Used to get fee type.

		/// </summary>
		/// <return>string fee type.</return>

		public  string getFeeType()
		{
			return feeType;
		}

		/// <summary>
		/// Used to set fee type.

		/// </summary>
		/// <param>string value</param>

		public void setFeeType( string value )
		{
			feeType = value;
		}

/// <summary>
/// Used to get fee calculation logic.

/// </summary>
/// <return>string fee cal logic.</return>

		public string FeeCalLogic
		{
			get
			{
				return feeCalLogic;
			}
			set
			{
				feeCalLogic = value;
			}
		}

		/// <summary>
		/// Used to get fee calculation logic.

		/// </summary>
		/// <return>string fee cal logic.</return>

		public  string getFeeCalLogic()
		{
			return feeCalLogic;
		}

		/// <summary>
		/// Used to set fee calculation logic.

		/// </summary>
		/// <param>string value</param>

		public void setFeeCalLogic( string value )
		{
			feeCalLogic = value;
		}

/// <summary>
/// Used to get default fee effective date.

/// </summary>
/// <return>DateTime default fee effective date.</return>

		public DateTime DefFeeEffDt
		{
			get
			{
				return defFeeEffDt;
			}
			set
			{
				defFeeEffDt = value;
			}
		}

		/// <summary>
		/// Used to get default fee effective date.

		/// </summary>
		/// <return>DateTime default fee effective date.</return>

		public  DateTime getDefFeeEffDt()
		{
			return defFeeEffDt;
		}

		/// <summary>
		/// Used to set default fee effective date.

		/// </summary>
		/// <param>DateTime value</param>

		public void setDefFeeEffDt( DateTime value )
		{
			defFeeEffDt = value;
		}

/// <summary>
/// Used to get default fee expiration date.

/// </summary>
/// <return>DateTime default fee expiration date.</return>

		public DateTime DefFeeExpDt
		{
			get
			{
				return defFeeExpDt;
			}
			set
			{
				defFeeExpDt = value;
			}
		}

		/// <summary>
		/// Used to get default fee expiration date.

		/// </summary>
		/// <return>DateTime default fee expiration date.</return>

		public  DateTime getDefFeeExpDt()
		{
			return defFeeExpDt;
		}

		/// <summary>
		/// Used to set default fee expiration date.

		/// </summary>
		/// <param>DateTime value</param>

		public void setDefFeeExpDt( DateTime value )
		{
			defFeeExpDt = value;
		}

/// <summary>
/// Used to get admin fee.

/// </summary>
/// <return>Decimal admin fee.</return>

		public decimal AdminFee
		{
			get
			{
				return adminFee;
			}
			set
			{
				adminFee = value;
			}
		}

		/// <summary>
		/// Used to get admin fee.

		/// </summary>
		/// <return>Decimal admin fee.</return>

		public  decimal getAdminFee()
		{
			return adminFee;
		}

		/// <summary>
		/// Used to set admin fee.

		/// </summary>
		/// <param>Decimal value</param>

		public void setAdminFee( decimal value )
		{
			adminFee = value;
		}

/// <summary>
/// Used to get formula fee.

/// </summary>
/// <return>Decimal formula fee.</return>

		public decimal FormulaFee
		{
			get
			{
				return formulaFee;
			}
			set
			{
				formulaFee = value;
			}
		}

		/// <summary>
		/// Used to get formula fee.

		/// </summary>
		/// <return>Decimal formula fee.</return>

		public  decimal getFormulaFee()
		{
			return formulaFee;
		}

		/// <summary>
		/// Used to set formula fee.

		/// </summary>
		/// <param>Decimal value</param>

		public void setFormulaFee( decimal value )
		{
			formulaFee = value;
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
/// Builds the transfer string. Each of the 13 fields is encrypted on its own and followed by "##",
/// so the result also ends with "##". The order here must match the reads in setObject exactly.
/// </summary>
public string getString( )
{
    string tempString = "";
    DtoEncryptDecrypt zenDecryption = new DtoEncryptDecrypt( );

    try
    {
        // Null strings are sent empty and other strings are trimmed. So " AB " comes back from
        // setObject as "AB", and null comes back as an empty string, not null.
        tempString = tempString + zenDecryption.stringEncryption( getBaseJur( ) == null ? "" : getBaseJur( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getPermitCd( ) == null ? "" : getPermitCd( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( System.Convert.ToString( getPermitSeqNbr( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getFeeType( ) == null ? "" : getFeeType( ).Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getFeeCalLogic( ) == null ? "" : getFeeCalLogic( ).Trim( ) ) + "##";
        // DateTime.MinValue stands for no date and is sent as an empty field. setObject turns an
        // empty field back into MinValue.
        tempString = tempString + zenDecryption.stringEncryption( getDefFeeEffDt( ) == DateTime.MinValue ? "" : StringUtil.DateTimeToString( getDefFeeEffDt( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getDefFeeExpDt( ) == DateTime.MinValue ? "" : StringUtil.DateTimeToString( getDefFeeExpDt( ) ) ) + "##";
        // Fees are always written with two decimals and no grouping: 5 becomes "5.00", 1234.5
        // becomes "1234.50" and 7.499 becomes "7.50". The current culture picks the decimal
        // separator, so both ends must use the same culture.
        tempString = tempString + zenDecryption.stringEncryption( getAdminFee( ).ToString("##########0.00"  ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getFormulaFee( ).ToString("##########0.00"  ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getLastUpdTs( ) == DateTime.MinValue ? "" : StringUtil.DateTimeToString( getLastUpdTs( ) ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( getOffice_id() == null ? "" : getOffice_id().Trim( ) ) + "##";
        tempString = tempString + zenDecryption.stringEncryption( this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";

    }
    catch ( Exception e )
    {
        throw e;
    }
    return tempString;
}
		/// <summary>
		/// Rebuilds the object from a string made by getString. numberOfParameters must equal the
		/// number of fields getString writes, so a new field means changing both methods and this
		/// count together. If a parse throws part way, the fields set before it keep their new
		/// values.
		/// </summary>
		public void setObject( string tempString )
		{
			int numberOfParameters = 13;
			string[ ] tempArray = new string[ numberOfParameters ];
			DtoEncryptDecrypt zenDecryption = new DtoEncryptDecrypt( );

			try
			{
				int count = 0;
				tempArray = zenDecryption.stringDecryption( tempString , numberOfParameters );
				setBaseJur( tempArray[ count++ ] );
				setPermitCd( tempArray[ count++ ] );
				// Convert.ToInt32 throws FormatException on an empty or non-numeric field.
				// getString always writes a number here.
				setPermitSeqNbr( System.Convert.ToInt32(tempArray[ count++ ] ) );
				setFeeType( tempArray[ count++ ] );
				setFeeCalLogic( tempArray[ count++ ] );
				// count++ has already moved on when the empty test finishes, so count - 1 points
				// back at the field that was just tested.
				setDefFeeEffDt( tempArray[ count++ ] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime( tempArray[ count - 1 ] ) );
				setDefFeeExpDt( tempArray[ count++ ] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime( tempArray[ count - 1 ] ) );
				// Parsed with the current culture, the same culture that formatted the value in
				// getString.
				setAdminFee( System.Convert.ToDecimal(tempArray[ count++ ] ) );
				setFormulaFee( System.Convert.ToDecimal(tempArray[ count++ ] ) );
				setLastUpdTs( tempArray[ count++ ] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime( tempArray[ count - 1 ] ) );
				// Text fields come back as decoded. An empty field stays an empty string, so a
				// value sent as null is not restored to null.
				setLastUpdUserid( tempArray[ count++ ] );
				setOffice_id(tempArray[ count++ ] );
				this.WorkStationId = tempArray[count++];
			}
			catch ( Exception e )
			{

				throw e;
			}
		}
	}

}
