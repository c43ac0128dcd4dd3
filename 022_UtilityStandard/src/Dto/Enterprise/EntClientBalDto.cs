/*
 * Holds one client account balance record and turns it into, and back from, a string of separately
 * encrypted field values joined by "##". getString encrypts eleven fields in a fixed order.
 * setObject asks DtoEncryptDecrypt for eleven tokens and assigns them back by position, so both
 * methods must list the fields in the same order. Most fields can be reached both through a
 * property and through a get/set method pair that share one backing field.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class EntClientBalDto
	{

		private int clientAccountNbr;

		private string applicationType;

		private decimal currentBal;

		private decimal previousBal;

		private DateTime lastUpdTs;

		private string lastUpdUserId;
		
		private int uid;   
		
		private string currencyType; 
		
		private string fundType;

		private string officeId;

		private string depositType;

		private string workStationId;

		/// <summary>
		/// The property and the getClientAccountNbr/setClientAccountNbr pair below read and write
		/// the same field, so each route sees changes made through the other.
		/// </summary>
		public int ClientAccountNbr
		{
			get
			{
				return clientAccountNbr;
			}

			set
			{
				clientAccountNbr = value;
			}
		}

		
		
			public int getClientAccountNbr()
			{
				return clientAccountNbr;
			}
		
			
			public void setClientAccountNbr(int value)
			{
				 clientAccountNbr = value;
			}
		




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
		
			
			public void setApplicationType(string value)
			{
				 applicationType = value;
			}
		




            public decimal CurrentBal
		{
			get
			{
				return currentBal;
			}

			set
			{
				currentBal = value;
			}
		}

		
		
			public decimal getCurrentBal()
			{
				return currentBal;
			}
		
			
			public void setCurrentBal(decimal value)
			{
				 currentBal = value;
			}
		


		


		
			public decimal getPreviousBal()
			{
				return previousBal;
			}
		
			
			public void setPreviousBal(decimal value)
			{
				 previousBal = value;
			}
		
		
		public decimal PreviousBal
		{
			get
			{
				return previousBal;
			}

			set
			{
				previousBal = value;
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

		
		
			public DateTime getLastUpdTs()
			{
				return lastUpdTs;
			}
		
			
			public void setLastUpdTs(DateTime value)
			{
				 lastUpdTs = value;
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

		
		
			public string getLastUpdUserId()
			{
				return lastUpdUserId;
			}
		
			
			public void setLastUpdUserId(string value)
			{
				 lastUpdUserId = value;
			}
		





		
		
			public int getUid()
			{
				return uid;
			}
		
			
			public void setUid(int value)
			{
				 uid = value;
			}
		


		
		    public int Uid
		    {
			    get
			    {
				    return uid;
			    }

			    set
			    {
				    uid = value;
			    }
		    }
		
		    public string CurrencyType
		    {
			    get
			    {
				    return currencyType;
			    }

			    set
			    {
				    currencyType = value;
			    }
		    }
		
		    public string FundType
		    {
			    get
			    {
				    return fundType;
			    }

			    set
			    {
				    fundType = value;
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
            public string DepositType
            {
                get
                {
                    return depositType;
                }

                set
                {
                    depositType = value;
                }
            }
            /// <summary>
            /// getString does not write WorkStationId and setObject does not read it, so it keeps
            /// whatever value it had before setObject runs.
            /// </summary>
            public string WorkStationId
            {
                get
                {
                    return workStationId;
                }

                set
                {
                    workStationId = value;
                }
            }

		/// <summary>METHOD TO COMPOSE A STRING OF THE OBJECT.</summary>
		/// <returns>String.</returns>
		public String getString()
		{
			// If an encryption call throws, the exception is rethrown and no partial string is
			// returned.
			string returnValue = "";

			DtoEncryptDecrypt dtoEncryption = new DtoEncryptDecrypt();

			try
			{
				// Token 0 is the account number as decimal text, so 1234 becomes "1234" before
				// encryption; every token, the last one included, is followed by "##".
				returnValue = dtoEncryption.stringEncryption(getClientAccountNbr().ToString()) + "##";

				// A null string is written as empty text, and setObject turns empty text back into
				// null, so null survives the round trip.
				returnValue = returnValue + dtoEncryption.stringEncryption(this.getApplicationType() == null ? "" : this.getApplicationType()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(getUid().ToString()) + "##";

				// The balances and the timestamp use culture-dependent ToString, and setObject
				// parses them with the current culture, so both ends need matching culture
				// settings; under a comma-decimal culture 12.50 is written as "12,50".
				returnValue = returnValue + dtoEncryption.stringEncryption(getCurrentBal().ToString()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(getPreviousBal().ToString()) + "##";

				// An unset timestamp is DateTime.MinValue, whose text is not empty, so setObject
				// parses it rather than taking its empty-token branch.
				returnValue = returnValue + dtoEncryption.stringEncryption(getLastUpdTs().ToString()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.currencyType == null ? "" : this.currencyType) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.fundType == null ? "" : this.fundType) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.officeId == null ? "" : this.officeId) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.DepositType == null ? "" : this.DepositType) + "##";
			}
			catch(Exception e)
			{
				throw e;
			}

			return returnValue;
		}

		public void setObject(String accString)
		{
			// Must equal the number of fields getString writes; the token indexes below follow
			// that same order.
			int maxTokenInds = 11;

			string[] tokens = new string[maxTokenInds];

			DtoEncryptDecrypt dtoEncryption = new DtoEncryptDecrypt();

			try
			{
				// The preallocated array is replaced by whatever stringDecryption returns; if
				// fewer than eleven tokens come back, a later index throws
				// IndexOutOfRangeException.
				tokens = dtoEncryption.stringDecryption(accString, maxTokenInds);

				// int.Parse and decimal.Parse throw FormatException on empty or non-numeric text,
				// so the account number, uid and both balances have no empty-token fallback;
				// fields assigned before a failure keep their new values.
				setClientAccountNbr(int.Parse(tokens[0]));

				if (tokens[1].Equals(""))
				{
					setApplicationType(null);
				}
				else
				{
					setApplicationType(tokens[1]);
				}

				setUid(int.Parse(tokens[2]));
				
				setCurrentBal(decimal.Parse(tokens[3]));

				setPreviousBal(decimal.Parse(tokens[4]));

				// Empty timestamp text maps to DateTime.MinValue, the default of an unset DateTime
				// field.
				if (tokens[5].Equals(""))
				{
					setLastUpdTs(DateTime.MinValue);
				}
				else
				{
					setLastUpdTs(DateTime.Parse(tokens[5]));
				}

				if (tokens[6].Equals(""))
				{
					setLastUpdUserId(null);
				}
				else
				{
					setLastUpdUserId(tokens[6]);
				}

				if (tokens[7].Equals(""))
				{
					this.currencyType = null;
				}
				else
				{
					this.currencyType = tokens[7];
				}
				if (tokens[8].Equals(""))
				{
					this.fundType = null;
				}
				else
				{
					this.fundType = tokens[8];
				}


                if (tokens[9].Equals(""))
                {
                    this.officeId = null;
                }
                else
                {
                    this.officeId = tokens[9];
                }

				if (tokens[10].Equals(""))
				{
					this.DepositType = null;
				}
                else
                {
                    this.DepositType = tokens[10];
                }
            }
            catch (Exception e)
			{
				throw e;
			}
		}
	}
}
