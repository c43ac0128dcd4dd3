/*
 * Holds one service-transaction fee line and converts it to and from an encrypted, "##"-delimited
 * text line. getString writes fifteen values in a fixed order, each one encrypted separately by
 * DtoEncryptDecrypt. setObject passes the line and the count 15 to stringDecryption and assigns
 * the pieces by position. Dates are formatted and parsed through StringUtil, and an unset date is
 * sent as an empty value. Any new field must go into both methods at the same position, and the
 * count must change with it.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvSrvcTransFeeDto
    {
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private Decimal orAmt;
        private String orAuth;
        private String overF;
        private Decimal srvcFeeAmt;
        private DateTime srvcTransDt;
        private String srvcTransFeeNm;
        private String srvcTransGlCd;
        private int srvcTransId;
        private String workstationId;
        private String srvcTransFeeType;
        private string officeId;
        private int invoiceNbr;
        public MvSrvcTransFeeDto()
        { }

        /// <summary>
        /// Copies fourteen values from the source through its property getters. Strings are shared
        /// by reference, which is harmless because strings are immutable.
        /// </summary>
        public MvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFee)
        {
            createTs = mvSrvcTransFee.CreateTs;
            createUserid = mvSrvcTransFee.CreateUserid;
            lastUpdTs = mvSrvcTransFee.LastUpdTs;
            lastUpdUserid = mvSrvcTransFee.LastUpdUserid;
            orAmt = mvSrvcTransFee.OrAmt;
            orAuth = mvSrvcTransFee.OrAuth;
            overF = mvSrvcTransFee.OverF;
            srvcFeeAmt = mvSrvcTransFee.SrvcFeeAmt;
            srvcTransDt = mvSrvcTransFee.SrvcTransDt;
            srvcTransFeeNm = mvSrvcTransFee.SrvcTransFeeNm;
            srvcTransGlCd = mvSrvcTransFee.SrvcTransGlCd;
            srvcTransId = mvSrvcTransFee.SrvcTransId;
            workstationId = mvSrvcTransFee.WorkstationId;
            srvcTransFeeType = mvSrvcTransFee.SrvcTransFeeType;
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }
            set
            {
                createTs = value;
            }
        }
        public String CreateUserid
        {
            get
            {
                return createUserid;
            }
            set
            {
                createUserid = value;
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
        public String LastUpdUserid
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
        public Decimal OrAmt
        {
            get
            {
                return orAmt;
            }
            set
            {
                orAmt = value;
            }
        }
        public String OrAuth
        {
            get
            {
                return orAuth;
            }
            set
            {
                orAuth = value;
            }
        }
        public String OverF
        {
            get
            {
                return overF;
            }
            set
            {
                overF = value;
            }
        }
        public Decimal SrvcFeeAmt
        {
            get
            {
                return srvcFeeAmt;
            }
            set
            {
                srvcFeeAmt = value;
            }
        }
        public DateTime SrvcTransDt
        {
            get
            {
                return srvcTransDt;
            }
            set
            {
                srvcTransDt = value;
            }
        }
        public String SrvcTransFeeNm
        {
            get
            {
                return srvcTransFeeNm;
            }
            set
            {
                srvcTransFeeNm = value;
            }
        }
        public String SrvcTransGlCd
        {
            get
            {
                return srvcTransGlCd;
            }
            set
            {
                srvcTransGlCd = value;
            }
        }
        public int SrvcTransId
        {
            get
            {
                return srvcTransId;
            }
            set
            {
                srvcTransId = value;
            }
        }
        public String WorkstationId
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

        public string SrvcTransFeeType
        {
            get => this.srvcTransFeeType;
            set => this.srvcTransFeeType = value;
        }

        public string OfficeId
        {
            get => this.officeId;
            set => this.officeId = value;
        }

        public int InvoiceNbr
        {
            get => this.invoiceNbr;
            set => this.invoiceNbr = value;
        }
        /// <summary>
        /// Each value is trimmed where it is a string, encrypted on its own and followed by "##". A
        /// null string becomes "", so null and empty cannot be told apart after a round trip.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // All three dates use StringUtil.DateTimeToString, but DateTime.MinValue is
                // replaced by an empty value first.
                tempString += encryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += encryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                // Both amounts go through Convert.ToString under the current culture, so 5.25m may
                // appear as "5.25" or "5,25". setObject parses them with Convert.ToDecimal under
                // the current culture.
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(OrAmt)) + "##";
                tempString += encryptDecrypt.stringEncryption(OrAuth == null ? "" : OrAuth.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(OverF == null ? "" : OverF.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(SrvcFeeAmt)) + "##";
                // The transaction date follows the same MinValue-to-empty rule as the audit
                // timestamps.
                tempString += encryptDecrypt.stringEncryption(SrvcTransDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SrvcTransDt)) + "##";
                tempString += encryptDecrypt.stringEncryption(SrvcTransFeeNm == null ? "" : SrvcTransFeeNm.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(SrvcTransGlCd == null ? "" : SrvcTransGlCd.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString += encryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(SrvcTransFeeType == null ? "" : SrvcTransFeeType.Trim()) + "##";
                // OfficeId is the fifteenth and last value written.
                tempString += encryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the fifteen encoded values from a getString line, overwriting them in place.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of values getString writes, which is fifteen.
            int noOfValues = 15;
            String[] arrayList = new String[noOfValues];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int j = 0;

                arrayList = encryptDecrypt.stringDecryption(tempString, noOfValues);
                // Each date piece, including the empty value sent for DateTime.MinValue, is parsed
                // by StringUtil.ConvertToDateTime.
                CreateTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                CreateUserid = arrayList[j++];
                LastUpdTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                LastUpdUserid = arrayList[j++];
                // The amounts sit at positions 4 and 7 counting from zero. They must parse as
                // decimals under the current culture.
                OrAmt = Convert.ToDecimal(arrayList[j++]);
                OrAuth = arrayList[j++];
                OverF = arrayList[j++];
                SrvcFeeAmt = Convert.ToDecimal(arrayList[j++]);
                SrvcTransDt = StringUtil.ConvertToDateTime(arrayList[j++]);
                SrvcTransFeeNm = arrayList[j++];
                SrvcTransGlCd = arrayList[j++];
                // SrvcTransId is always written as digits, so Convert.ToInt32 receives a number
                // for lines from getString.
                SrvcTransId = Convert.ToInt32(arrayList[j++]);
                WorkstationId = arrayList[j++];
                SrvcTransFeeType = arrayList[j++];
                // The read index reaches 14 here. A line with fewer pieces fails before this
                // assignment.
                OfficeId = arrayList[j++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
