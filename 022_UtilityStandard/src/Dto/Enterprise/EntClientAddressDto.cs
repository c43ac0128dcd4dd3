using Utility.Standard.Util;
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Client address record, exposed both through DataMember properties and through get and set
    /// methods over the same fields. It can be turned into a "##" delimited string of separately
    /// encrypted values and restored from one.
    /// </summary>
    [DataContract]
    public class EntClientAddressDto
	{
		/// <summary>Client Address Can.</summary>
		/// <see cref="System.Int32">Integer value of En Client Address.</see>
		private int _can;

		/// <summary>Unique Id for the person. representing the legal client_id.</summary>
		/// <see cref="System.Int32">Integer value of unique id.</see>
		private int _uid;

		/// <summary>App Type Ind.</summary>
		/// <see cref="System.String">String Value of App Type Ind.</see>
		private string _appTypeInd;

		/// <summary>Addr Type.</summary>
		/// <see cref="System.String">String Value of Addr Type.</see>
		private string _addrType;

		/// <summary>Address line One.</summary>
		/// <see cref="System.String">Address One.</see>
		private string _addrlineOne;

		/// <summary>Address line two.</summary>
		/// <see cref="System.String">Address two.</see>
		private string _addrlineTwo;

		/// <summary>City.</summary>
		/// <see cref="System.String">City.</see>
		private string _city;

		/// <summary>Juris.</summary>
		/// <see cref="System.String">Juris.</see>
		private string _juris;

		/// <summary>Zip.</summary>
		/// <see cref="System.String">Zip.</see>
		private string _zip;

		/// <summary>Value of City Cd.</summary>
		/// <see cref="System.String">String Value of City Code.</see>
		private string _cityCd;

		/// <summary>New Zip+4.</summary>
		/// <see cref="System.String">String Value of Zip Delivery Point.</see>
		private string _zipDelPoint;

		/// <summary>Country.</summary>
		/// <see cref="System.String">String Value of Country.</see>
		private string _country;

		/// <summary>Last Update Timestamp.</summary>
		/// <see cref="System.DateTime">DateTime Object of Last Update.</see>
		private DateTime _lastUpdTs;

		/// <summary>Last Update User Id.</summary>
		/// <see cref="System.String">String Value of Last Update User Identifier.</see>
		private string _lastUpdUserId;

		/// <summary>County.</summary>
		/// <see cref="System.String">String Value of County.</see>
		private string _county;

		/// <summary>County Cd.</summary>
		/// <see cref="System.String">String Value of County Code.</see>
		private string _countyCd;

		/// <summary>Address Effective Date.</summary>
		/// <see cref="System.DateTime">DateTime Object of Address Effective Date.</see>
		private DateTime _addEffDate;

		/// <summary>Address Expiration Date.</summary>
		/// <see cref="System.DateTime">DateTime Object of Address Expiration Date.</see>
		private DateTime _addExpDate;

		/// <summary>Office Id.</summary>
		/// <see cref="System.String">String Value of Office Id.</see>
		private string officeId;

		/// <summary>Valid Address Flag.</summary>
		/// <see cref="System.String">String Value of Valid Address Flag.</see>
		private string validAddressInd;

		/// <summary>Attention To.</summary>
		/// <see cref="System.String">String Value of Attention to field.</see>
		private string attnTo;

		/// <summary>Workstation Id.</summary>
		/// <see cref="System.String">String Value of Workstation Id.</see>
		private string workStationId;

		[DataMember]
		public int can
		{
			get
			{
				return _can;
			}

			set
			{
				_can = value;
			}
		}
		
		[DataMember]
		public int uid
		{
			get
			{
				return _uid;
			}

			set
			{
				_uid = value;
			}
		}		
		
		[DataMember]
		public string appTypeInd
		{
			get
			{
				return _appTypeInd;
			}

			set
			{
				_appTypeInd = value;
			}
		}		
		
		[DataMember]
		public string addrType
		{
			get
			{
				return _addrType;
			}

			set
			{
				_addrType = value;
			}
		}
		
		
		[DataMember]
		public string addrlineOne
		{
			get
			{
				return _addrlineOne;
			}

			set
			{
				_addrlineOne = value;
			}
		}

		
		
		[DataMember]
		public string addrlineTwo
		{
			get
			{
				return _addrlineTwo;
			}

			set
			{
				_addrlineTwo = value;
			}
		}
		
		[DataMember]
		public string city
		{
			get
			{
				return _city;
			}

			set
			{
				_city = value;
			}
		}
		
		[DataMember]
		public string juris
		{
			get
			{
				return _juris;
			}

			set
			{
				_juris = value;
			}
		}		

		[DataMember]
		public string zip
		{
			get
			{
				return _zip;
			}

			set
			{
				_zip = value;
			}
		}

		[DataMember]
		public string cityCd
		{
			get
			{
				return _cityCd;
			}

			set
			{
				_cityCd = value;
			}
		}
		
		[DataMember]
		public string zipDelPoint
		{
			get
			{
				return _zipDelPoint;
			}

			set
			{
				_zipDelPoint = value;
			}
		}

		[DataMember]
		public string country
		{
			get
			{
				return _country;
			}

			set
			{
				_country = value;
			}
		}


		[DataMember]
		public DateTime lastUpdTs
		{
			get
			{
				return _lastUpdTs;
			}

			set
			{
				_lastUpdTs = value;
			}
		}



		[DataMember]
		public string lastUpdUserId
		{
			get
			{
				return _lastUpdUserId;
			}

			set
			{
				_lastUpdUserId = value;
			}
		}



		[DataMember]
		public string county
		{
			get
			{
				return _county;
			}

			set
			{
				_county = value;
			}
		}



		[DataMember]
		public string countyCd
		{
			get
			{
				return _countyCd;
			}

			set
			{
				_countyCd = value;
			}
		}



		[DataMember]
		public DateTime addEffDate
		{
			get
			{
				return _addEffDate;
			}

			set
			{
				_addEffDate = value;
			}
		}



		[DataMember]
		public DateTime addExpDate
		{
			get
			{
				return _addExpDate;
			}

			set
			{
				_addExpDate = value;
			}
		}


        /// <summary>METHOD TO GET ADD EFF DATE.</summary>
        /// <returns>DATETIME Object Of Add Eff Date.</returns>
        public DateTime getAddEffDate() { 
			return _addEffDate;
		}
		/// <summary>METHOD TO GET ADD EXP DATE.</summary>
        /// <returns>DATETIME Object Of Add Exp Date.</returns>
        public DateTime getAddExpDate() { 
			return _addExpDate;
		}

        /// <summary>METHOD TO GET ADDR LINE ONE.</summary>
        /// <returns>String Value Of Address Line One.</returns>
        public string getAddrlineOne() { 
			return _addrlineOne;
		}

        /// <summary>METHOD TO GET ADDR LINE TWO.</summary>
        /// <returns>String Value Of Address Line Two.</returns>
        public string getAddrlineTwo() { 
			return _addrlineTwo;
		}

        /// <summary>METHOD TO GET ADDR TYPE.</summary>
        /// <returns>String Value Of Address Type.</returns>
        public string getAddrType() { 
			return _addrType;
		}

        /// <summary>METHOD TO GET ADDR CITY.</summary>
        /// <returns>String Value Of City.</returns>
        public string getCity() { 
			return _city;
		}

        /// <summary>METHOD TO GET ADDR COUNTRY.</summary>
        /// <returns>String Value Of Country.</returns>
        public string getCountry() { 
			return _country;
		}

        /// <summary>METHOD TO GET ADDR JURIS.</summary>
        /// <returns>String Value Of Juris.</returns>
        public string getJuris() { 
			return _juris;
		}

        /// <summary>METHOD TO GET LAST UPD TS.</summary>
        /// <returns>DATETIME Object Of Last Update Timestamp.</returns>
        public DateTime getLastUpdTs() { 
			return _lastUpdTs;
		}

        /// <summary>METHOD TO GET LAST UPD USERID.</summary>
        /// <returns>String Value Of Last Update User ID.</returns>
        public string getLastUpdUserId() { 
			return _lastUpdUserId;
		}

        /// <summary>METHOD TO GET UID.</summary>
        /// <returns>Integer Value of Unique id.</returns>
        public int getUid() { 
			return _uid;
		}

        /// <summary>METHOD TO GET ADDR ZIP.</summary>
        /// <returns>String Value Of Zip.</returns>
        public string getZip() { 
			return _zip;
		}

        /// <summary>METHOD TO GET ZIP DELV POINT.</summary>
        /// <returns>String Value Of Zip Delivery Point.</returns>
        public string getZipDelPoint() { 
			return _zipDelPoint;
		}




        /// <summary>METHOD TO SET ADD EFF DATE.</summary>
        /// <param name="date">DATETIME Object Receiving New Add Eff Date Value.</param>
        /// <returns>VOID</returns>
        public void setAddEffDate(DateTime date) { 
			_addEffDate = date;
		}

        /// <summary>METHOD TO SET ADD EXP DATE.</summary>
        /// <param name="date">DATETIME Object Receiving New Add Exp Date Value.</param>
        /// <returns>VOID</returns>
        public void setAddExpDate(DateTime date) { 
			 _addExpDate = date;
		}

        /// <summary>METHOD TO SET ADDRESS LINE ONE.</summary>
        /// <param name="value">String Receiving New Address Line One Value.</param>
        /// <returns>VOID</returns>
        public void setAddrlineOne(string value) { 
			_addrlineOne = value;
		}

        /// <summary>METHOD TO SET ADDRESS LINE TWO.</summary>
        /// <param name="value">String Receiving New Address Line Two Value.</param>
        /// <returns>VOID</returns>
        public void setAddrlineTwo(string value) { 
			_addrlineTwo = value;
		}

        /// <summary>METHOD TO SET ADDR TYPE.</summary>
        /// <param name="value">String Receiving New Address Type Value.</param>
        /// <returns>VOID</returns>
        public void setAddrType(string value) { 
			 _addrType = value;
		}

        /// <summary>METHOD TO SET CITY.</summary>
        /// <param name="value">String Receiving New City Value.</param>
        /// <returns>VOID</returns>
        public void setCity(string value) { 
			 _city = value;
		}

        /// <summary>METHOD TO SET COUNTRY.</summary>
        /// <param name="value">String Receiving New Country Value.</param>
        /// <returns>VOID</returns>
        public void setCountry(string value) { 
			 _country = value;
		}

        /// <summary>METHOD TO SET JURIS.</summary>
        /// <param name="value">String Receiving New Juris Value.</param>
        /// <returns>VOID</returns>
        public void setJuris(string value) { 
			 _juris = value;
		}

        /// <summary>METHOD TO SET LAST UPDT TS.</summary>
        /// <param name="timestamp">DATETIME Object Receiving New Last Update TS Value.</param>
        /// <returns>VOID</returns>
        public void setLastUpdTs(DateTime timestamp) { 
			 _lastUpdTs = timestamp ;
		}

        /// <summary>METHOD TO SET LAST UPDT USERID.</summary>
        /// <param name="value">String Receiving New Last Update User Id Value.</param>
        /// <returns>VOID</returns>
        public void setLastUpdUserId(string value) { 
			 _lastUpdUserId = value;
		}

        /// <summary>METHOD TO SET UID.</summary>
        /// <param name="i">Integer Receiving New UID Value.</param>
        /// <returns>VOID</returns>
        public void setUid(int i) { 
			 _uid = i;
		}

        /// <summary>METHOD TO SET ZIP.</summary>
        /// <param name="value">String Receiving New Zip Value.</param>
        /// <returns>VOID</returns>
        public void setZip(string value) { 
			 _zip = value;
		}
		/// <summary>METHOD TO SET ZIP DELV POINT.</summary>
        /// <param name="value">String Receiving New Zip Delivery Point Value.</param>
        /// <returns>VOID</returns>
        public void setZipDelPoint( string value) { 
			_zipDelPoint = value;
		}


        /// <summary>METHOD TO GET ADDR ADDR CITY CD.</summary>
        /// <returns>String Value Of City Code.</returns>
        public string getCityCd()
        {
            return _cityCd;
        }

        /// <summary>METHOD TO SET ADDR CITY CD.</summary>
        /// <param name="value">String Receiving New City Cd Value.</param>
        /// <returns>VOID</returns>
        public void setCityCd(string value)
        {
            _cityCd = value;
        }

        /// <summary>METHOD TO GET ADDR CAN.</summary>
        /// <returns>INTEGER value of EnClient Address Can.</returns>
        public int getCan()
        {
            return _can;
        }

        /// <summary>METHOD TO GET ADDR COUNTY.</summary>
        /// <returns>String Value Of County.</returns>
        public string getCounty()
        {
            return _county;
        }

        /// <summary>METHOD TO SET ADDR CAN.</summary>
        /// <param name="i">Integer Receiving New CAN Value.</param>
        /// <returns>VOID</returns>
        public void setCan(int i)
        {
            _can = i;
        }

        /// <summary>METHOD TO SET ADDR COUNTY.</summary>
        /// <param name="value">String Receiving New County Value.</param>
        /// <returns>VOID</returns>
        public void setCounty(string value)
        {
            _county = value;
        }

        /// <summary>METHOD TO GET ADDR COUNTY CD.</summary>
        /// <returns>String Value Of County Code.</returns>
        public string getCountyCd()
        {
            return _countyCd;
        }

        /// <summary>METHOD TO SET ADDR COUNTY CD.</summary>
        /// <param name="value">String Receiving New County Cd Value.</param>
        /// <returns>VOID</returns>
        public void setCountyCd(string value)
        {
            _countyCd = value;
        }

        /// <summary>METHOD TO GET ADDR APPTYPEIND.</summary>
        /// <returns>String Value Of AppTypeInd.</returns>
        public string getAppTypeInd()
        {
            return _appTypeInd;
        }

        /// <summary>METHOD TO SET ADDR APPTYPEIND.</summary>
        /// <param name="value">String Receiving New App Type Ind Value.</param>
        /// <returns>VOID</returns>
        public void setAppTypeInd(string value)
        {
            _appTypeInd = value;
        }

        [DataMember]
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

		[DataMember]
		public string ValidAddressInd
		{
			get
			{
				return validAddressInd;
			}

			set
			{
				validAddressInd = value;
			}
		}

		[DataMember]
		public string AttnTo
        {
			get
			{
				return attnTo;
			}

			set
			{
				attnTo = value;
			}
		}

		[DataMember]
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
        /// <returns>Encrypted String Representing the DTO Object.</returns>
        public string getString()
        {
            // The output holds 22 encrypted tokens, each followed by "##", so the string also ends
            // with "##". The token order here must match the indexes read back in setObject.
            string returnValue = "";

			DtoEncryptDecrypt dtoEncryption = new DtoEncryptDecrypt();

			try
            {
				// The integers are written as text with Convert.ToString, and setObject reads them
				// back with Convert.ToInt32.
				returnValue = dtoEncryption.stringEncryption(System.Convert.ToString(this.getCan())) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(System.Convert.ToString(this.getUid())) + "##";

				// A null string is written as an empty token. On restore, only address line two,
				// OfficeId, validAddressInd and AttnTo turn an empty token back into null; the
				// others stay empty strings.
				returnValue = returnValue + dtoEncryption.stringEncryption(this.getAppTypeInd() == null ? "" : this.getAppTypeInd()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getAddrType() == null ? "" : this.getAddrType()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getAddrlineOne() == null ? "" : this.getAddrlineOne()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getAddrlineTwo() == null ? "" : this.getAddrlineTwo()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getCity()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getJuris() == null ? "" : this.getJuris()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getZip()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getCityCd()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getZipDelPoint()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getCountry()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getCounty()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.getCountyCd()) + "##";

				// Token 14. Tokens 14 to 16 carry the effective, expiration and last update dates
				// in that order.
				returnValue = returnValue + dtoEncryption.stringEncryption(System.Convert.ToString(this.getAddEffDate())) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(System.Convert.ToString(this.getAddExpDate())) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(System.Convert.ToString(this.getLastUpdTs())) + "##";

				// Token 17, followed by office, valid address flag, workstation and attention-to
				// as tokens 18 to 21.
				returnValue = returnValue + dtoEncryption.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId()) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.OfficeId == null ? "" : this.OfficeId) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.validAddressInd == null ? "" : this.validAddressInd) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(System.Convert.ToString(this.WorkStationId)) + "##";

				returnValue = returnValue + dtoEncryption.stringEncryption(this.AttnTo == null ? "" : this.AttnTo) + "##";
			}
			catch(Exception e)
            {
				throw e;
            }

			return returnValue;
		}

        /// <summary>METHOD TO COMPARE IF THE OBJECTS ARE EQUAL.</summary>
        /// <param name="o">CLIENTADDRESSDTO Object to be compared.</param>
        /// <returns>BOOLEAN.</returns>
        public bool equals(object o)
        {
            // Two addresses are the same when type, lines, city, zip, country, county,
            // jurisdiction and county code agree. Can, uid, dates, city code, delivery point and
            // office are ignored.
            bool returnValue = false;

            // The exact runtime type is checked, so an instance of a derived class never compares
            // equal to this one.
            if (o != null && o.GetType() == typeof(EntClientAddressDto))
            {
                if (o != null)
                {
                    EntClientAddressDto entClientAddressDto = (EntClientAddressDto)o;

                    // Address type is compared exactly, with two nulls counting as equal. The
                    // other text fields are trimmed and treated as empty when null, so " Main St"
                    // matches "Main St" and null matches "". County code goes through the numeric
                    // string comparison.
                    if (string.Equals(this.getAddrType(), entClientAddressDto.getAddrType()) &&
                        StringUtil.trimToEmpty(this.getAddrlineOne()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getAddrlineOne())) &&
                        StringUtil.trimToEmpty(this.getAddrlineTwo()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getAddrlineTwo())) &&
                        StringUtil.trimToEmpty(this.getCity()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getCity())) &&
                        StringUtil.trimToEmpty(this.getZip()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getZip())) &&
                        StringUtil.trimToEmpty(this.getCountry()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getCountry())) &&
                        StringUtil.trimToEmpty(this.getCounty()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getCounty())) &&
                        StringUtil.trimToEmpty(this.getJuris()).Equals(StringUtil.trimToEmpty(entClientAddressDto.getJuris())) &&
                        StringUtil.IsEqualNumericStrings(this.countyCd, entClientAddressDto.countyCd)
                        )
                    {
                        returnValue = true;
                    }

                }
            }

            return returnValue;
        }

        /// <summary>method to set dto object from its equivalent encrypted string value.</summary>
        /// <param name="EntClientString">Encrypted String value.</param>
        /// <returns>VOID</returns>
        public void setObject(string EntClientString)
        {
            // Must equal the number of tokens written by getString: 22, at indexes 0 to 21.
            int maxTokenInds = 22;

            string[] tokens = new string[maxTokenInds];

            DtoEncryptDecrypt dtoEncryption = new DtoEncryptDecrypt();

            try
            {
                // Each token is decrypted in place. The index of each token below follows the
                // write order in getString.
                tokens = dtoEncryption.stringDecryption(EntClientString, maxTokenInds);

                // A non-numeric token here makes Convert.ToInt32 throw, and the exception leaves
                // the fields set so far already changed.
                this.setCan(System.Convert.ToInt32(tokens[0]));
                this.setUid(System.Convert.ToInt32(tokens[1]));
                this.setAppTypeInd(tokens[2]);
                this.setAddrType(tokens[3]);
                this.setAddrlineOne(tokens[4]);

                // An empty token stands for a null address line two, undoing the null-to-empty
                // step in getString.
                if (tokens[5].Equals(""))
                {
                    this.setAddrlineTwo(null);
                }
                else
                {
                    this.setAddrlineTwo(tokens[5]);
                }

                this.setCity(tokens[6]);
                this.setJuris(tokens[7]);
                this.setZip(tokens[8]);
                this.setCityCd(tokens[9]);
                this.setZipDelPoint(tokens[10]);
                this.setCountry(tokens[11]);
                this.setCounty(tokens[12]);
                this.setCountyCd(tokens[13]);
                // The effective and expiration dates are read back from their date text, so these
                // tokens must hold a parsable date.
                this.setAddEffDate(System.Convert.ToDateTime(tokens[14]));
                this.setAddExpDate(System.Convert.ToDateTime(tokens[15]));
                // An empty last update token restores DateTime.MinValue instead of failing to
                // parse.
                if (tokens[16].Equals(""))
                {
                    this.setLastUpdTs(DateTime.MinValue);
                }
                else
                {
                    this.setLastUpdTs(System.Convert.ToDateTime(tokens[16]));
                }
                this.setLastUpdUserId(tokens[17]);

                if (tokens[18].Equals(""))
                {
                    this.OfficeId = null;
                }
                else
                {
                    this.OfficeId = tokens[18];
                }
                if (tokens[19].Equals(""))
                {
                    this.validAddressInd = null;
                }
                else
                {
                    this.validAddressInd = tokens[19];
                }
                // WorkStationId is copied as is, so an empty token stays an empty string rather
                // than becoming null.
                this.WorkStationId = tokens[20];
                if (tokens[21].Equals(""))
                {
                    this.AttnTo = null;
                }
                else
                {
                    this.AttnTo = tokens[21];
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        public int compareTo(object o)
        {
            return 0;
        }
    }
}
