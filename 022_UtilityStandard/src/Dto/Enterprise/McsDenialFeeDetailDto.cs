/*
 * Holds one denial fee detail record as plain fields with get/set properties, and turns it into
 * and back from a single delimited string of individually encrypted values. getString trims each
 * text field, turns each value to text, passes it through DtoEncryptDecrypt.stringEncryption and
 * appends "##" after it. setObject hands that string to DtoEncryptDecrypt.stringDecryption
 * together with the expected number of parts and assigns the returned pieces to the properties in
 * the same order. The positions in getString and setObject, and the count in setObject, must stay
 * in step. Otherwise values land in the wrong properties or fail to parse.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsDenialFeeDetailDto
    {
        /// <summary>
        /// Backing fields start at their defaults: null for strings, 0 for numbers and
        /// DateTime.MinValue for the two timestamps. getString writes DateTime.MinValue as an empty
        /// string.
        /// </summary>
        private int accountNbr;
        /// <summary>
        /// Declared second, but getString and setObject put this value at position 28 of 30. The
        /// string layout follows those two methods, not the order of these declarations.
        /// </summary>
        private string cmcsDenialStatus;
        private string admFeeType;
        /// <summary>
        /// DateTime.MinValue, the default, marks an unset timestamp. getString writes it as an
        /// empty string instead of a date.
        /// </summary>
        private DateTime createTs;
        private string createUserid;
        private string currencyType;
        private short flExpCcyy;
        private short flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private int srvcTransId;
        private short supNbr;
        private short uid;
        private string xmlAccount;
        private decimal xmlAdminAmount;
        private decimal xmlAmount;
        private string xmlAuthority;
        private string xmlDenialFeeTypeDesc;
        private string xmlDenialType;
        private string xmlEffectiveDt;
        private string xmlIdentifierType1;
        private string xmlIdentifierType2;
        private string xmlIdentifierType3;
        private string xmlIdentifierType4;
        private string xmlNsfNotifDt;
        private decimal xmlPenaltyAmount;
        private string xmlReference;
        private string supportUserId;
        private string workStationId;

        //	 Default Constructor
        public McsDenialFeeDetailDto() { }
		
        /// <summary>
        /// Copies every field of the source through its public getters, so the new object can be
        /// changed without touching the source. Strings are shared, which is harmless because they
        /// are immutable. Passing null throws NullReferenceException on the first getter.
        /// </summary>
        public McsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetail)
        {
                this.accountNbr = mcsDenialFeeDetail.AccountNbr;
                this.admFeeType = mcsDenialFeeDetail.AdmFeeType;
                this.createTs = mcsDenialFeeDetail.CreateTs;
                this.createUserid = mcsDenialFeeDetail.CreateUserid;
                this.currencyType = mcsDenialFeeDetail.CurrencyType;
                this.flExpCcyy = mcsDenialFeeDetail.FlExpCcyy;
                this.flNbr = mcsDenialFeeDetail.FlNbr;
                this.lastUpdTs = mcsDenialFeeDetail.LastUpdTs;
                this.lastUpdUserid = mcsDenialFeeDetail.LastUpdUserid;
                this.officeId = mcsDenialFeeDetail.OfficeId;
                this.srvcTransId = mcsDenialFeeDetail.SrvcTransId;
                this.supNbr = mcsDenialFeeDetail.SupNbr;
                this.uid = mcsDenialFeeDetail.Uid;
                this.xmlAccount = mcsDenialFeeDetail.XmlAccount;
                this.xmlAdminAmount = mcsDenialFeeDetail.XmlAdminAmount;
                this.xmlAmount = mcsDenialFeeDetail.XmlAmount;
                this.xmlAuthority = mcsDenialFeeDetail.XmlAuthority;
                this.xmlDenialFeeTypeDesc = mcsDenialFeeDetail.XmlDenialFeeTypeDesc;
                this.xmlDenialType = mcsDenialFeeDetail.XmlDenialType;
                this.xmlEffectiveDt = mcsDenialFeeDetail.XmlEffectiveDt;
                this.xmlIdentifierType1 = mcsDenialFeeDetail.XmlIdentifierType1;
                this.xmlIdentifierType2 = mcsDenialFeeDetail.XmlIdentifierType2;
                this.xmlIdentifierType3 = mcsDenialFeeDetail.XmlIdentifierType3;
                this.xmlIdentifierType4 = mcsDenialFeeDetail.XmlIdentifierType4;
                this.xmlNsfNotifDt = mcsDenialFeeDetail.XmlNsfNotifDt;
                this.xmlPenaltyAmount = mcsDenialFeeDetail.XmlPenaltyAmount;
                this.xmlReference = mcsDenialFeeDetail.XmlReference;
                this.cmcsDenialStatus = mcsDenialFeeDetail.CmcsDenialStatus;
                this.supportUserId = mcsDenialFeeDetail.SupportUserId;
                this.workStationId = mcsDenialFeeDetail.WorkStationId;
        }

        //	 Getter and Setter methods

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public string CmcsDenialStatus
        {
            get
            {
                return this.cmcsDenialStatus;
            }

            set
            {
                this.cmcsDenialStatus = value;
            }
        }

        public string AdmFeeType
        {
            get
            {
                return this.admFeeType;
            }
            set
            {
                this.admFeeType = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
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
                return this.createUserid;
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
                return this.currencyType;
            }
            set
            {
                this.currencyType = value;
            }
        }

        public short FlExpCcyy
        {
            get
            {
                return this.flExpCcyy;
            }
            set
            {
                this.flExpCcyy = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return this.flNbr;
            }
            set
            {
                this.flNbr = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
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
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return this.officeId;
            }
            set
            {
                this.officeId = value;
            }
        }

        public int SrvcTransId
        {
            get
            {
                return this.srvcTransId;
            }
            set
            {
                this.srvcTransId = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }
            set
            {
                this.supNbr = value;
            }
        }

        public short Uid
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }

        public string XmlAccount
        {
            get
            {
                return this.xmlAccount;
            }
            set
            {
                this.xmlAccount = value;
            }
        }

        public decimal XmlAdminAmount
        {
            get
            {
                return this.xmlAdminAmount;
            }
            set
            {
                this.xmlAdminAmount = value;
            }
        }

        public decimal XmlAmount
        {
            get
            {
                return this.xmlAmount;
            }
            set
            {
                this.xmlAmount = value;
            }
        }

        public string XmlAuthority
        {
            get
            {
                return this.xmlAuthority;
            }
            set
            {
                this.xmlAuthority = value;
            }
        }

        public string XmlDenialFeeTypeDesc
        {
            get
            {
                return this.xmlDenialFeeTypeDesc;
            }
            set
            {
                this.xmlDenialFeeTypeDesc = value;
            }
        }

        public string XmlDenialType
        {
            get
            {
                return this.xmlDenialType;
            }
            set
            {
                this.xmlDenialType = value;
            }
        }

        public string XmlEffectiveDt
        {
            get
            {
                return this.xmlEffectiveDt;
            }
            set
            {
                this.xmlEffectiveDt = value;
            }
        }

        public string XmlIdentifierType1
        {
            get
            {
                return this.xmlIdentifierType1;
            }
            set
            {
                this.xmlIdentifierType1 = value;
            }
        }

        public string XmlIdentifierType2
        {
            get
            {
                return this.xmlIdentifierType2;
            }
            set
            {
                this.xmlIdentifierType2 = value;
            }
        }

        public string XmlIdentifierType3
        {
            get
            {
                return this.xmlIdentifierType3;
            }
            set
            {
                this.xmlIdentifierType3 = value;
            }
        }

        public string XmlIdentifierType4
        {
            get
            {
                return this.xmlIdentifierType4;
            }
            set
            {
                this.xmlIdentifierType4 = value;
            }
        }

        public string XmlNsfNotifDt
        {
            get
            {
                return this.xmlNsfNotifDt;
            }
            set
            {
                this.xmlNsfNotifDt = value;
            }
        }

        public decimal XmlPenaltyAmount
        {
            get
            {
                return this.xmlPenaltyAmount;
            }
            set
            {
                this.xmlPenaltyAmount = value;
            }
        }

        public string XmlReference
        {
            get
            {
                return this.xmlReference;
            }
            set
            {
                this.xmlReference = value;
            }
        }

        public string SupportUserId
        {
            get
            {
                return supportUserId;
            }
            set
            {
                supportUserId = value;
            }
        }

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

        /// <summary>
        /// Builds the string form field by field. Each value is encrypted on its own and followed
        /// by "##", including the last one, so 30 fields give 30 separators. With two fields a and
        /// b the shape would be enc(a)##enc(b)##. The position of each line here must match the
        /// same position in setObject.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            // A new helper instance is made on each call. setObject uses the same class to reverse
            // the result.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Numeric fields are value types, so no null check is needed. Convert.ToString
                // writes them as plain digits, for example AccountNbr 1234 becomes "1234", which
                // Convert.ToInt32 in setObject reads back.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Null strings become "" and others are trimmed. " AB " and "AB" therefore produce
                // the same output, and setObject restores the trimmed value, not the original.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(AdmFeeType == null ? "" : AdmFeeType.Trim()) + "##";
                // DateTime.ToString() uses the current culture's general format, which has no
                // fractional seconds. A timestamp restored by setObject therefore loses its
                // sub-second part. Reading it back relies on StringUtil.ConvertToDateTime
                // understanding that format.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CurrencyType == null ? "" : CurrencyType.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlAccount == null ? "" : XmlAccount.Trim()) + "##";
                // Decimals are written with the current culture's decimal separator, and setObject
                // reads them with Convert.ToDecimal under the current culture. For example, 12.50
                // becomes "12.50" where the separator is a dot, so both ends must run under the
                // same culture.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(XmlAdminAmount)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(XmlAmount)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlAuthority == null ? "" : XmlAuthority.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlDenialFeeTypeDesc == null ? "" : XmlDenialFeeTypeDesc.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlDenialType == null ? "" : XmlDenialType.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlEffectiveDt == null ? "" : XmlEffectiveDt.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlIdentifierType1 == null ? "" : XmlIdentifierType1.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlIdentifierType2 == null ? "" : XmlIdentifierType2.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlIdentifierType3 == null ? "" : XmlIdentifierType3.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlIdentifierType4 == null ? "" : XmlIdentifierType4.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlNsfNotifDt == null ? "" : XmlNsfNotifDt.Trim()) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(XmlPenaltyAmount)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(XmlReference == null ? "" : XmlReference.Trim()) + "##";
                // The status value sits here, after XmlReference, and setObject reads it at the
                // same index.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(CmcsDenialStatus == null ? "" : CmcsDenialStatus.Trim()) + "##";
                // These last two strings go through Convert.ToString without Trim. Unlike the
                // other text fields, any leading or trailing spaces are kept.
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempStr = tempStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Any failure in conversion or encryption propagates to the caller as the same
                // exception object, so no partly built string is returned.
                throw e;
            }
            return tempStr;
        }

        /// <summary>
        /// Restores the properties from a string produced by getString. The whole string is
        /// decrypted into an array, and the running index k then assigns entries in getString's
        /// order. Each of the 30 serialized properties is overwritten.
        /// </summary>
        public void setObject(string tempString)
        {
            // The expected part count equals the number of values getString writes. Adding or
            // removing a field means changing getString, the assignments below and this number
            // together.
            int stringAttrib = 30;
            string[] arr = new string[stringAttrib];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int k = 0;
                // The array allocated above is replaced by the one stringDecryption returns. Its
                // length and contents decide whether the indexed reads below succeed.
                arr = dtoEncryptDecrypt.stringDecryption(tempString, stringAttrib);
                // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                // OverflowException for values outside the int range. getString always writes
                // digits for numeric fields, so its own output parses.
                AccountNbr = Convert.ToInt32(arr[k++]);
                AdmFeeType = arr[k++];
                // For an unset timestamp, getString wrote an empty string here. The value that
                // comes back for it is decided by StringUtil.ConvertToDateTime.
                CreateTs = StringUtil.ConvertToDateTime(arr[k++]);  //Conversion from string to datetime...
                CreateUserid = arr[k++];
                CurrencyType = arr[k++];
                // Convert.ToInt16 accepts only -32768 to 32767. Larger values throw
                // OverflowException instead of being truncated.
                FlExpCcyy = Convert.ToInt16(arr[k++]);
                FlNbr = Convert.ToInt16(arr[k++]);
                LastUpdTs = StringUtil.ConvertToDateTime(arr[k++]);  //Conversion from string to datetime...
                LastUpdUserid = arr[k++];
                OfficeId = arr[k++];
                SrvcTransId = Convert.ToInt32(arr[k++]);
                SupNbr = Convert.ToInt16(arr[k++]);
                Uid = Convert.ToInt16(arr[k++]);
                XmlAccount = arr[k++];
                // Parsed with the current culture, matching how getString wrote the decimal.
                XmlAdminAmount = Convert.ToDecimal(arr[k++]);
                XmlAmount = Convert.ToDecimal(arr[k++]);
                XmlAuthority = arr[k++];
                XmlDenialFeeTypeDesc = arr[k++];
                XmlDenialType = arr[k++];
                XmlEffectiveDt = arr[k++];
                XmlIdentifierType1 = arr[k++];
                XmlIdentifierType2 = arr[k++];
                XmlIdentifierType3 = arr[k++];
                XmlIdentifierType4 = arr[k++];
                XmlNsfNotifDt = arr[k++];
                XmlPenaltyAmount = Convert.ToDecimal(arr[k++]);
                XmlReference = arr[k++];
                CmcsDenialStatus = arr[k++];
                SupportUserId = arr[k++];
                // The last entry read. Its index is 29, so the decrypted array needs at least 30
                // entries or this line throws IndexOutOfRangeException.
                WorkStationId = arr[k++];
            }
            catch (Exception e)
            {
                // Properties assigned before the failing entry keep their new values. After an
                // exception the object can be half restored.
                throw e;
            }
        }
			
    }
}
