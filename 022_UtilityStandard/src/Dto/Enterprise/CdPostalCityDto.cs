/*
 * Stores a postal code's link to a city and county code, with its jurisdiction, effective date and
 * audit stamps, and turns them into and back from an encrypted string of ten "##"-terminated
 * columns. getString defines the column order. setObject, given a column count of ten, assigns the
 * decrypted columns back in that order. The copy constructor, the two string methods and colCount
 * must change together whenever a field is added.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
    public class CdPostalCityDto
    {
        private DateTime cdEffDt;
		/// <summary>
		/// The integer codes default to 0 and are always written as digits, never as an empty
		/// column.
		/// </summary>
		private int cityCdUid;
		private int cntyCd;
		private DateTime createTs;
		private string createUserid;
		private string jur;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string postalCd;
		private string workstationId;

        public CdPostalCityDto()
        {

        }

        /// <summary>
        /// Copies all ten fields from the source; a null source throws NullReferenceException.
        /// </summary>
        public CdPostalCityDto(CdPostalCityDto cdPostalCity)
        {
            this.cdEffDt = cdPostalCity.CdEffDt;
			this.cityCdUid = cdPostalCity.CityCdUid;
			this.cntyCd = cdPostalCity.CntyCd;
			this.createTs = cdPostalCity.CreateTs;
			this.createUserid = cdPostalCity.CreateUserid;
			this.jur = cdPostalCity.Jur;
			this.lastUpdTs = cdPostalCity.LastUpdTs;
			this.lastUpdUserid = cdPostalCity.LastUpdUserid;
			this.postalCd = cdPostalCity.PostalCd;
			this.workstationId = cdPostalCity.WorkstationId;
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

		public int CityCdUid
        {
            get
            {
                return cityCdUid;
            }
            set
            {
                this.cityCdUid = value;
            }
        }

		public int CntyCd
        {
            get
            {
                return cntyCd;
            }
            set
            {
                this.cntyCd = value;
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

		public string Jur
        {
            get
            {
                return jur;
            }
            set
            {
                this.jur = value;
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

		public string PostalCd
        {
            get
            {
                return postalCd;
            }
            set
            {
                this.postalCd = value;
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
                this.workstationId = value;
            }
        }

        	/// <summary>
        	/// Encrypts each value in turn and appends "##" after each, including the last, so the
        	/// result ends with a separator.
        	/// </summary>
        	public string getString()
            {        
                string stringtemp = "";
            
                DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                
                try
                {
				// An unset effective date (DateTime.MinValue) is written as an empty column; other
				// dates use the current culture's DateTime format.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CdEffDt==DateTime.MinValue?"":CdEffDt.ToString()) + "##";
				// Both integer codes use Convert.ToString, so a CityCdUid of 42 becomes "42" and 0
				// becomes "0", which keeps the column non-empty.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CityCdUid)) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CntyCd)) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateTs==DateTime.MinValue?"":CreateTs.ToString()) + "##";
				// Null strings are written as empty and others are trimmed, so " 12345 " comes
				// back as "12345".
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateUserid==null?"":CreateUserid.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Jur==null?"":Jur.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdTs==DateTime.MinValue?"":LastUpdTs.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdUserid==null?"":LastUpdUserid.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(PostalCd==null?"":PostalCd.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(WorkstationId==null?"":WorkstationId.Trim()) + "##";
                }
                catch (Exception ex)
                {
                    throw ex;
                }             

                return stringtemp;
            } // getString Finish
        
            /// <summary>
            /// Reads the ten columns in getString's order. Because i is post-incremented, each
            /// assignment takes exactly one column, and a change of order on one side shifts every
            /// later field.
            /// </summary>
            public void setObject(string tempString)
            {
                // Must equal the number of columns getString writes.
                int colCount = 10;

                string[] strArr   = new string[colCount];
                DtoEncryptDecrypt dtoEncryptDecrypt  = new DtoEncryptDecrypt();

                try
                {
                    int i = 0;
                    
                    strArr  = dtoEncryptDecrypt.stringDecryption(tempString, colCount);
					CdEffDt = StringUtil.ConvertToDateTime(strArr[i++]);
					// Convert.ToInt32 returns 0 for null but throws FormatException for an empty
					// or non-numeric column, so these two columns must hold digits.
					CityCdUid = Convert.ToInt32(strArr[i++]);
					CntyCd = Convert.ToInt32(strArr[i++]);
					CreateTs = StringUtil.ConvertToDateTime(strArr[i++]);
					CreateUserid = strArr[i++];
					Jur = strArr[i++];
					LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
					LastUpdUserid = strArr[i++];
					PostalCd = strArr[i++];
					WorkstationId = strArr[i++];
					
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } // setObject Finish
    }
}
