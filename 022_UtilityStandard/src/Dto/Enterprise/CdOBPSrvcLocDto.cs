/*
 * Holds one service location's business hours, effective date, office type and weekday with audit
 * stamps, and turns them into and back from an encrypted string. getString encrypts each of the
 * eleven values in a fixed order and ends each with "##". setObject passes such a string to
 * stringDecryption with a column count of eleven and assigns the results back by position. The two
 * methods must keep the same field order and count, and ParseTime undoes the empty-string encoding
 * used for the two times.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
    public class CdOBPSrvcLocDto
    {
        /// <summary>
        /// Unset times default to TimeSpan.Zero, not TimeSpan.MinValue, so a freshly built instance
        /// writes its hours as "00:00:00" rather than as an empty column.
        /// </summary>
        private TimeSpan busStartTime;
		private TimeSpan busCloseTime;
		/// <summary>
		/// DateTime fields default to DateTime.MinValue, which getString writes as an empty column.
		/// </summary>
		private DateTime cdEffDt;
		private string offType;
		private string weekDay;
		private DateTime createTs;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string locId;
		private string locName;

        public CdOBPSrvcLocDto()
        {

        }

        /// <summary>
        /// Copies all eleven fields from another instance; strings are shared references, which
        /// works because strings are immutable. A null argument throws NullReferenceException at
        /// the first property read.
        /// </summary>
        public CdOBPSrvcLocDto(CdOBPSrvcLocDto cdOBPSrvcLoc)
        {
            this.locId = cdOBPSrvcLoc.LocId;
			this.cdEffDt = cdOBPSrvcLoc.CdEffDt;
			this.locName = cdOBPSrvcLoc.LocName;
			this.offType = cdOBPSrvcLoc.OffType;
			this.weekDay = cdOBPSrvcLoc.WeekDay;
			this.busCloseTime = cdOBPSrvcLoc.BusCloseTime;
			this.busStartTime = cdOBPSrvcLoc.BusStartTime;
			this.createTs = cdOBPSrvcLoc.CreateTs;
			this.createUserid = cdOBPSrvcLoc.CreateUserid;
			this.lastUpdTs = cdOBPSrvcLoc.LastUpdTs;
			this.lastUpdUserid = cdOBPSrvcLoc.LastUpdUserid;
        }

        public TimeSpan BusStartTime
        {
            get
            {
                return busStartTime;
            }
            set
            {
                this.busStartTime = value;
            }
        }

		public TimeSpan BusCloseTime
        {
            get
            {
                return busCloseTime;
            }
            set
            {
                this.busCloseTime = value;
            }
        }

		public DateTime CdEffDt
        {
            get
            {
                return cdEffDt;
            }
            set
            {
                this.cdEffDt = value;
            }
        }

		public string OffType
        {
            get
            {
                return offType;
            }
            set
            {
                this.offType = value;
            }
        }

		public string WeekDay
        {
            get
            {
                return weekDay;
            }
            set
            {
                this.weekDay = value;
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
                this.createTs = value;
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
                this.createUserid = value;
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
                this.lastUpdTs = value;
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
                this.lastUpdUserid = value;
            }
        }

		public string LocId
        {
            get
            {
                return locId;
            }
            set
            {
                this.locId = value;
            }
        }

		public string LocName
        {
            get
            {
                return locName;
            }
            set
            {
                this.locName = value;
            }
        }

			/// <summary>
			/// Builds the record by encrypting one value per column and appending "##" after each,
			/// including the last, so eleven columns produce eleven separators. The column order
			/// here is what setObject reads back.
			/// </summary>
			public string getString()
            {        
                string stringtemp = "";
            
                DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                
                try
                {
				// LocId is written without trimming, unlike the other strings, so any spaces
				// around it are kept.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LocId)) + "##";
				// Null strings are written as empty and others are trimmed, so " Main " comes back
				// from setObject as "Main", and null and "" produce the same column.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LocName==null?"":LocName.Trim()) + "##";
				// TimeSpan.MinValue marks an unset time and is written as empty. Any other value
				// uses TimeSpan's invariant format, so 8 h 30 min gives "08:30:00", which
				// TimeSpan.Parse in ParseTime reads back.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(BusStartTime==TimeSpan.MinValue?"":BusStartTime.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(BusCloseTime==TimeSpan.MinValue?"":BusCloseTime.ToString()) + "##";
				// DateTime.ToString() follows the current culture, so reading the string back
				// relies on StringUtil.ConvertToDateTime accepting that same format.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CdEffDt==DateTime.MinValue?"":CdEffDt.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(OffType==null?"":OffType.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(WeekDay==null?"":WeekDay.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateTs==DateTime.MinValue?"":CreateTs.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateUserid==null?"":CreateUserid.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdTs==DateTime.MinValue?"":LastUpdTs.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdUserid==null?"":LastUpdUserid.Trim()) + "##";
                }
                catch (Exception ex)
                {
                    throw ex;
                }             

                return stringtemp;
            } // getString Finish
        
            /// <summary>
            /// Restores all eleven properties from a string produced by getString, reading columns
            /// strictly in that method's order through the post-incremented index i. Inserting or
            /// reordering a field in one method without the other shifts every later value.
            /// </summary>
            public void setObject(string tempString)
            {
                // Must equal the number of columns getString writes.
                int colCount = 11;

                string[] strArr   = new string[colCount];
                DtoEncryptDecrypt dtoEncryptDecrypt  = new DtoEncryptDecrypt();

                try
                {
                    int i = 0;
                    
                    strArr  = dtoEncryptDecrypt.stringDecryption(tempString, colCount);

					LocId = strArr[i++];
					LocName = strArr[i++];
					// Empty columns for the two times map back to TimeSpan.MinValue through
					// ParseTime, matching how getString wrote them.
					BusStartTime = ParseTime(strArr[i++]);
					BusCloseTime = ParseTime(strArr[i++]);
					CdEffDt = StringUtil.ConvertToDateTime(strArr[i++]);
					OffType = strArr[i++];
					WeekDay = strArr[i++];
					CreateTs = StringUtil.ConvertToDateTime(strArr[i++]);
					CreateUserid = strArr[i++];
					LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
					LastUpdUserid = strArr[i++];
					
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } // setObject Finish

            /// <summary>
            /// Reverses the time encoding in getString: null or empty gives TimeSpan.MinValue, and
            /// anything else goes to TimeSpan.Parse, which throws FormatException on text it cannot
            /// read, such as "8am".
            /// </summary>
            private static TimeSpan ParseTime(string text)
            {
                return string.IsNullOrEmpty(text) ? TimeSpan.MinValue : TimeSpan.Parse(text);
            }
    }
}
