/*
 * Carries one payment type's settings, including flags, currency, a maximum return amount, a
 * priority, effective and expiry dates and audit stamps, and turns them into and back from an
 * encrypted, "##"-separated string of seventeen columns. getString fixes the column order.
 * setObject decrypts with a column count of seventeen and assigns the values back in that same
 * order through a running index. Adding a field means updating the copy constructor, both string
 * methods and the column count together. Blank strings, DateTime.MinValue and numeric values each
 * take their own path through the encoding.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
    public class CdPayTypeDto
    {
        /// <summary>
        /// Members ending in F are written and read as plain strings, and the class does not check
        /// or limit their values.
        /// </summary>
        private string allowAmtReturnF;
		private DateTime cdEffDt;
		private DateTime cdExpDt;
		private DateTime createTs;
		private string createUserid;
		private string currencyType;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string locId;
		/// <summary>
		/// A decimal defaulting to 0, so it always produces a non-empty column.
		/// </summary>
		private decimal maxAmtReturn;
		private string payType;
		private string payTypeDesc;
		private string payTypeDescF;
		private string skipBankDepositF;
		private string webUseF;
		private string workstationId;
		/// <summary>
		/// Defaults to 0 and is written with ToString, so it never produces an empty column.
		/// </summary>
		private int priority_Order;


        public CdPayTypeDto()
        {

        }

        /// <summary>
        /// Copies all seventeen values field by field; a null source throws NullReferenceException
        /// on the first read.
        /// </summary>
        public CdPayTypeDto(CdPayTypeDto cdPayType)
        {
            this.allowAmtReturnF = cdPayType.AllowAmtReturnF;
			this.cdEffDt = cdPayType.CdEffDt;
			this.cdExpDt = cdPayType.CdExpDt;
			this.createTs = cdPayType.CreateTs;
			this.createUserid = cdPayType.CreateUserid;
			this.currencyType = cdPayType.CurrencyType;
			this.lastUpdTs = cdPayType.LastUpdTs;
			this.lastUpdUserid = cdPayType.LastUpdUserid;
			this.locId = cdPayType.LocId;
			this.maxAmtReturn = cdPayType.MaxAmtReturn;
			this.payType = cdPayType.PayType;
			this.payTypeDesc = cdPayType.PayTypeDesc;
			this.payTypeDescF = cdPayType.PayTypeDescF;
			this.skipBankDepositF = cdPayType.SkipBankDepositF;
			this.webUseF = cdPayType.WebUseF;
			this.workstationId = cdPayType.WorkstationId;
			this.priority_Order = cdPayType.Priority_Order;
        }

        public string AllowAmtReturnF
        {
            get
            {
                return allowAmtReturnF;
            }
            set
            {
                this.allowAmtReturnF = value;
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

		public DateTime CdExpDt
        {
            get
            {
                return cdExpDt;
            }
            set
            {
                this.cdExpDt = value;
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

		public string CurrencyType
        {
            get
            {
                return currencyType;
            }
            set
            {
                this.currencyType = value;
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

		public decimal MaxAmtReturn
        {
            get
            {
                return maxAmtReturn;
            }
            set
            {
                this.maxAmtReturn = value;
            }
        }

		public string PayType
        {
            get
            {
                return payType;
            }
            set
            {
                this.payType = value;
            }
        }

		public string PayTypeDesc
        {
            get
            {
                return payTypeDesc;
            }
            set
            {
                this.payTypeDesc = value;
            }
        }

		public string PayTypeDescF
        {
            get
            {
                return payTypeDescF;
            }
            set
            {
                this.payTypeDescF = value;
            }
        }

		public string SkipBankDepositF
        {
            get
            {
                return skipBankDepositF;
            }
            set
            {
                this.skipBankDepositF = value;
            }
        }

		public string WebUseF
        {
            get
            {
                return webUseF;
            }
            set
            {
                this.webUseF = value;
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

		public int Priority_Order
        {
            get
            {
                return priority_Order;
            }
            set
            {
                this.priority_Order = value;
            }
        }

        
			/// <summary>
			/// Encodes each property in turn, encrypts it and appends "##", so the seventeen
			/// columns carry seventeen separators, including a trailing one. setObject depends on
			/// the order of these lines.
			/// </summary>
			public string getString()
            {        
                string stringtemp = "";
            
                DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                
                try
                {
				// Null strings are written as empty and others are trimmed, so " Y " comes back as
				// "Y".
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(AllowAmtReturnF==null?"":AllowAmtReturnF.Trim()) + "##";
				// Effective and expiry dates equal to DateTime.MinValue, the default for an unset
				// date, are written as empty columns. Other dates use the current culture's
				// default DateTime format.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CdEffDt==DateTime.MinValue?"":CdEffDt.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CdExpDt==DateTime.MinValue?"":CdExpDt.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateTs==DateTime.MinValue?"":CreateTs.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CreateUserid==null?"":CreateUserid.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(CurrencyType==null?"":CurrencyType.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdTs==DateTime.MinValue?"":LastUpdTs.ToString()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(LastUpdUserid==null?"":LastUpdUserid.Trim()) + "##";
				// LocId goes through Convert.ToString without trimming, so unlike the strings
				// around it, any spaces are kept.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LocId)) + "##";
				// Convert.ToString on a decimal uses the current culture, so 12.5 may be written
				// as "12,5" under a culture with comma decimals. setObject reads it with
				// Convert.ToDecimal, which also uses the current culture, so both ends need the
				// same culture.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Convert.ToString(MaxAmtReturn)) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(PayType==null?"":PayType.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(PayTypeDesc==null?"":PayTypeDesc.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(PayTypeDescF==null?"":PayTypeDescF.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(SkipBankDepositF==null?"":SkipBankDepositF.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(WebUseF==null?"":WebUseF.Trim()) + "##";
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(WorkstationId==null?"":WorkstationId.Trim()) + "##";
				// Priority_Order is the last column, matching the final assignment in setObject.
				stringtemp = stringtemp + dtoEncryptDecrypt.stringEncryption(Priority_Order.ToString()) + "##";
                }
                catch (Exception ex)
                {
                    throw ex;
                }             

                return stringtemp;
            } // getString Finish
        
            /// <summary>
            /// Rebuilds the object from a getString result. i advances once per assignment, so the
            /// nth column always lands on the nth property written by getString.
            /// </summary>
            public void setObject(string tempString)
            {
                // Has to match the seventeen columns getString writes.
                int colCount = 17;

                string[] strArr   = new string[colCount];
                DtoEncryptDecrypt dtoEncryptDecrypt  = new DtoEncryptDecrypt();

                try
                {
                    int i = 0;
                    
                    strArr  = dtoEncryptDecrypt.stringDecryption(tempString, colCount);

					AllowAmtReturnF = strArr[i++];
					CdEffDt = StringUtil.ConvertToDateTime(strArr[i++]);
					CdExpDt = StringUtil.ConvertToDateTime(strArr[i++]);
					CreateTs = StringUtil.ConvertToDateTime(strArr[i++]);
					CreateUserid = strArr[i++];
					CurrencyType = strArr[i++];
					LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
					LastUpdUserid = strArr[i++];
					LocId = strArr[i++];
					// Convert.ToDecimal returns 0 for null but throws FormatException for an empty
					// or non-numeric column.
					MaxAmtReturn = Convert.ToDecimal(strArr[i++]);
					PayType = strArr[i++];
					PayTypeDesc = strArr[i++];
					PayTypeDescF = strArr[i++];
					SkipBankDepositF = strArr[i++];
					WebUseF = strArr[i++];
					WorkstationId = strArr[i++];
					// Unlike MaxAmtReturn, which uses Convert directly, the integer column goes
					// through StringUtil.ConvertToInt.
					Priority_Order = StringUtil.ConvertToInt(strArr[i++]);
					
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            } // setObject Finish
    }
}
