using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
	public class PermitEntInvoiceDto : IftaBaseDto
	{
		public static string APP_IRP = "I";

		private int accountNo;
		private int invoiceNo;
		private string invoiceStatus;
		private string batchFlg;
		private double invoiceAmtDue;
		private double invoiceAmt;
		private string programArea;
		private string programTxn;
		private DateTime invoiceDt;
		private double invoiceAdjAmt;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		private double penaltyNinterest;

		/// <summary>
		/// Primary Constructor.

		/// </summary>

		public PermitEntInvoiceDto()
		{
			invoiceStatus = string.Empty;
			batchFlg = string.Empty;

			programArea = string.Empty;
			programTxn = string.Empty;

			lastUpdUserId = string.Empty;
		}

		/// <summary>
		/// Get AccountNO.

		/// </summary>
		/// <returns> INT AccountNO </returns>
		public int AccountNo
		{
			get
			{
				return accountNo;
			}
			set
			{
				accountNo = value;
			}
		}

		/// <summary>
		/// Get AccountNO.

		/// </summary>
		/// <returns> INT AccountNO </returns>
		public int getAccountNo()
		{
			return accountNo;
		}
		
		/// <summary>
		/// Set AccountNO.

		/// </summary>
		public void setAccountNo(int value)
		{
			accountNo = value;
		}

		
		/// <summary>
		/// Get InvoiceNo.

		/// </summary>
		/// <returns> INT InvoiceNo </returns>
		public int InvoiceNo
		{
			get
			{
				return invoiceNo;
			}
			set
			{
				invoiceNo = value;
			}
		}

		/// <summary>
		/// Get InvoiceNo.

		/// </summary>
		/// <returns> INT InvoiceNo </returns>
		public int getInvoiceNo()
		{
			return invoiceNo;
		}

		/// <summary>
		/// Set InvoiceNo.

		/// </summary>
		public void setInvoiceNo(int value)
		{
			invoiceNo = value;
		}

		
		/// <summary>
		/// Get InvoiceStatus.

		/// </summary>
		/// <returns> STRING InvoiceStatus </returns>
		public string InvoiceStatus
		{
			get
			{
				return invoiceStatus;
			}
			set
			{
				invoiceStatus = value;
			}
		}

		/// <summary>
		/// Get InvoiceStatus.

		/// </summary>
		/// <returns> STRING InvoiceStatus </returns>
		public string getInvoiceStatus()
		{
			return invoiceStatus;
		}

		/// <summary>
		/// Set InvoiceStatus.

		/// </summary>
		public void setInvoiceStatus(string value)
		{
			invoiceStatus = value;
		}

		
		/// <summary>
		/// Get BatchFlg.

		/// </summary>
		/// <returns> STRING BatchFlg </returns>
		public string BatchFlg
		{
			get
			{
				return batchFlg;
			}
			set
			{
				batchFlg = value;
			}
		}
	
		/// <summary>
		/// Get BatchFlg.

		/// </summary>
		/// <returns> STRING BatchFlg </returns>
		public string getBatchFlg()
		{
			return batchFlg;
		}

		/// <summary>
		/// Set BatchFlg.

		/// </summary>
		public void setBatchFlg(string value)
		{
			batchFlg = value;
		}

		
		/// <summary>
		/// Get InvoiceAmtDue.

		/// </summary>
		/// <returns> DECIMAL InvoiceAmtDue </returns>
		public double InvoiceAmtDue
		{
			get
			{
				return invoiceAmtDue;
			}
			set
			{
				invoiceAmtDue = value;
			}
		}

		/// <summary>
		/// Get InvoiceAmtDue.

		/// </summary>
		/// <returns> DECIMAL InvoiceAmtDue </returns>
		public double getInvoiceAmtDue()
		{
			return invoiceAmtDue;
		}
		
		/// <summary>
		/// Set InvoiceAmtDue.

		/// </summary>
		public void setInvoiceAmtDue(double value)
		{
			invoiceAmtDue = value;
		}

		
		/// <summary>
		/// Get InvoiceAmt.

		/// </summary>
		/// <returns> DECIMAL InvoiceAmt </returns>
		public double InvoiceAmt
		{
			get
			{
				return invoiceAmt;
			}
			set
			{
				invoiceAmt = value;
			}
		}
	
		/// <summary>
		/// Get InvoiceAmt.

		/// </summary>
		/// <returns> DECIMAL InvoiceAmt </returns>
		public double getInvoiceAmt()
		{
			return invoiceAmt;
		}
	
		/// <summary>
		/// Set InvoiceAmt.

		/// </summary>
		public void setInvoiceAmt( double value )
		{
			invoiceAmt = value;
		}

		
		/// <summary>
		/// Get ProgramArea.

		/// </summary>
		/// <returns> STRING programArea </returns>
		public string AppType
		{
			get
			{
				return programArea;
			}
			set
			{
				programArea = value;
			}
		}

		
		/// <summary>
		/// Get ProgramArea.

		/// </summary>
		/// <returns> STRING programArea </returns>
		public string getProgramArea()
		{
			return programArea;
		}
	
		/// <summary>
		/// Set programArea.

		/// </summary>
		public void setProgramArea( string value )
		{
			programArea = value;
		}


		/// <summary>
		/// Get ProgramTxn.

		/// </summary>
		/// <returns> STRING ProgramTxn </returns>
		public string Description
		{
			get
			{
				return programTxn;
			}
			set
			{
				programTxn = value;
			}
		}

		/// <summary>
		/// Get ProgramTxn.

		/// </summary>
		/// <returns> STRING ProgramTxn </returns>
		public string getProgramTxn()
		{
			return programTxn;
		}
	
		/// <summary>
		/// Set ProgramTxn.

		/// </summary>
		public void setProgramTxn( string value )
		{
			programTxn = value;
		}

		
		/// <summary>
		/// Get InvoiceDt.

		/// </summary>
		/// <returns> DATETIME InvoiceDt </returns>
		public DateTime InvoiceDt
		{
			get
			{
				return invoiceDt;
			}
			set
			{
				invoiceDt = value;
			}
		}

		/// <summary>
		/// Get InvoiceDt.

		/// </summary>
		/// <returns> DATETIME InvoiceDt </returns>
		public DateTime getInvoiceDt()
		{
			return invoiceDt;
		}
	
		/// <summary>
		/// Set InvoiceDt.

		/// </summary>
		public void setInvoiceDt( DateTime value )
		{
			invoiceDt = value;
		}

		/// <summary>
		/// Get InvoiceAdjAmt.

		/// </summary>
		/// <returns> DOUBLE InvoiceAdjAmt </returns>
		public double InvoiceAdjAmt
		{
			get
			{
				return invoiceAdjAmt;
			}
			set
			{
				invoiceAdjAmt = value;
			}
		}

		/// <summary>
		/// Get InvoiceAdjAmt.

		/// </summary>
		/// <returns> DOUBLE InvoiceAdjAmt </returns>
		public double getInvoiceAdjAmt()
		{
			return invoiceAdjAmt;
		}
	
		/// <summary>
		/// Set InvoiceAdjAmt.

		/// </summary>
		public void setInvoiceAdjAmt( double value )
		{
			invoiceAdjAmt = value;
		}
		
		
		/// <summary>
		/// Get LastUpdTs.

		/// </summary>
		/// <returns> TIMESTAMP LastUpdTs </returns>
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
		/// Get LastUpdTs.

		/// </summary>
		/// <returns> TIMESTAMP LastUpdTs </returns>
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		/// <summary>
		/// Set LastUpdTs.

		/// </summary>
		public void setLastUpdTs( DateTime value )
		{
			lastUpdTs = value;
		}

		/// <summary>
		/// Get LastUpdUserId.

		/// </summary>
		/// <returns> STRING LastUpdUserId </returns>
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

		/// <summary>
		/// Get LastUpdUserId.

		/// </summary>
		/// <returns> STRING LastUpdUserId </returns>
		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		/// <summary>
		/// Set LastUpdUserId.

		/// </summary>
		/// <param LastUpdUserId="value"> STRING value </param>
		public void setLastUpdUserId( string value )
		{
			lastUpdUserId = value;
		}

		/// <summary>
		/// Get PenaltyNinterest.

		/// </summary>
		/// <returns> DOUBLE PenaltyNinterest </returns>
		public double PenaltyNinterest
		{
			get
			{
				return penaltyNinterest;
			}
			set
			{
				penaltyNinterest = value;
			}
		}

		/// <summary>
		/// Prepare transfer string.

		/// </summary>
		public string getString()
		{
			// Writes twelve fields, each encrypted and followed by "##", in the order that
			// setObject reads them by index.
			string tempString = "";

			DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt( );
			try
			{
				// The first field starts the string, and every later line appends to it.
				tempString = encrypt.stringEncryption( System.Convert.ToString( getAccountNo( ) ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( System.Convert.ToString( getInvoiceNo( ) ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( getInvoiceStatus( ) == null ? "" : getInvoiceStatus( ).Trim( ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( getBatchFlg( ) == null ? "" : getBatchFlg( ).Trim( ) ) + "##";
				// Amounts use the default double format of the current culture, so 150.5 is sent
				// as "150.5" with no fixed number of decimals.
				tempString = tempString + encrypt.stringEncryption( System.Convert.ToString( getInvoiceAmtDue( ) ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( System.Convert.ToString( getInvoiceAmt( ) ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( getProgramArea( ) == null ? "" : getProgramArea( ).Trim( ) ) + "##";
				tempString = tempString + encrypt.stringEncryption( getProgramTxn( ) == null ? "" : getProgramTxn( ).Trim( ) ) + "##";
				// InvoiceDt goes through StringUtil.DateToString, while LastUpdTs below uses
				// Convert.ToString. setObject reads both back with Convert.ToDateTime.
				tempString = tempString + encrypt.stringEncryption( getInvoiceDt( ) == DateTime.MinValue ? "" : StringUtil.DateToString( getInvoiceDt( ) ) ) +"##";
				tempString = tempString + encrypt.stringEncryption( System.Convert.ToString( getInvoiceAdjAmt( ) ) ) + "##";
				// The default DateTime text has no fractional seconds, so a timestamp of
				// 10:15:30.250 comes back as 10:15:30.
				tempString = tempString + encrypt.stringEncryption( getLastUpdTs( ) == DateTime.MinValue ? "" : System.Convert.ToString( getLastUpdTs( ) ) ) + "##";
				// Unlike the other text fields, this one is not trimmed.
				tempString = tempString + encrypt.stringEncryption( getLastUpdUserId( ) == null ? "" : getLastUpdUserId( ) ) + "##";
			}
			catch ( Exception e )
			{
				throw e;
			}
          
			return tempString;
		}

		/// <summary>
		/// Used to convert a string into its corresponding dto form.

		/// </summary>
		public void setObject( string accString )
		{
			// numOfFields must match the twelve fields that getString writes, and the indexes
			// below follow the same order.
			int numOfFields = 12;
			string[ ] dataArray = new string[ numOfFields ];

			DtoEncryptDecrypt decrypt = new DtoEncryptDecrypt( );
			try
			{
				dataArray = decrypt.stringDecryption( accString , numOfFields );    
        
				// Int32.Parse and Double.Parse throw on an empty or non-numeric field, and
				// getString always writes a number for these. A throw part way leaves the earlier
				// fields already set.
				setAccountNo( System.Int32.Parse( dataArray[ 0 ] ) );
				setInvoiceNo( System.Int32.Parse( dataArray[ 1 ] ) );
				// An empty field becomes null here. The fee and screen objects keep an empty
				// string instead.
				setInvoiceStatus( dataArray[ 2 ].Equals("") ? null : dataArray[ 2 ] );
				setBatchFlg( dataArray[ 3 ].Equals("") ? null : dataArray[ 3 ] );
				setInvoiceAmtDue( System.Double.Parse( dataArray[ 4 ] ) );
				setInvoiceAmt( System.Double.Parse( dataArray[ 5 ] ) );
				setProgramArea( dataArray[ 6 ].Equals("") ? null : dataArray[ 6 ] );
				setProgramTxn( dataArray[ 7 ].Equals("") ? null : dataArray[ 7 ] );
				// An empty date field becomes DateTime.MinValue, which mirrors how getString sends
				// a missing date.
				setInvoiceDt( dataArray[ 8 ].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dataArray[ 8 ]) );
				setInvoiceAdjAmt(  System.Double.Parse(dataArray[ 9 ]));
				setLastUpdTs( dataArray[ 10 ].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dataArray[ 10 ]) );
				setLastUpdUserId(  dataArray[ 11 ].Equals("") ? null : dataArray[ 11 ] );

			}
			catch ( Exception e )
			{
				throw e;
			}
		}
	}
}
