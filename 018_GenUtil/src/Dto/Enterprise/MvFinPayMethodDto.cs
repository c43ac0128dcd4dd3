/*
 * Flattens a payment-method record into one delimited text line and rebuilds it from such a line,
 * alongside data-contract serialization of its properties. getString encrypts thirteen values one
 * by one with DtoEncryptDecrypt and follows each with "##". setObject hands the whole line to
 * stringDecryption together with the expected count and reads the pieces back by position. The two
 * methods must keep the same field order and count. The data contract carries eighteen properties,
 * including the selection flag and the display fields that the text line leaves out.
 */
using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// Under DataContractSerializer only the properties marked DataMember are serialized. The
    /// private fields behind them are not serialized directly.
    /// </summary>
    [DataContract]
    public class MvFinPayMethodDto
    {
        private int sessionNbr;
        private int srvcTransId;
        private string officeId;

        private DateTime createTs;
        private String createUserid;
        private int finTransId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private Decimal payAmt;
        private String payRefNbr;
        private String payType;
        private int uid;
        private String workstationId;
        /// <summary>
        /// selectedFlag and the four string fields below it travel only through their DataMember
        /// properties. getString and setObject do not touch them.
        /// </summary>
        private bool selectedFlag;

        private string canChange;
        private string paymentType;
        private string payTypeDescrip_E;
        private string payTypeDescrip_F;
        public MvFinPayMethodDto()
        {

        }
        /// <summary>
        /// Copies the same thirteen values that getString writes, reading each one through the
        /// source's property getters.
        /// </summary>
        public MvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethod)
        {
            createTs = mvFinPayMethod.CreateTs;
            createUserid = mvFinPayMethod.CreateUserid;
            finTransId = mvFinPayMethod.FinTransId;
            lastUpdTs = mvFinPayMethod.LastUpdTs;
            lastUpdUserid = mvFinPayMethod.LastUpdUserid;
            payAmt = mvFinPayMethod.PayAmt;
            payRefNbr = mvFinPayMethod.PayRefNbr;
            payType = mvFinPayMethod.PayType;
            uid = mvFinPayMethod.Uid;
            workstationId = mvFinPayMethod.WorkstationId;
            officeId = mvFinPayMethod.OfficeId;
            sessionNbr = mvFinPayMethod.SessionNbr;
            srvcTransId = mvFinPayMethod.SrvcTransId;
        }
        [DataMember]
        public int SessionNbr
        {
            get
            {
                return this.sessionNbr;
            }
            set
            {
                this.sessionNbr = value;
            }
        }
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public int FinTransId
        {
            get
            {
                return finTransId;
            }
            set
            {
                finTransId = value;
            }
        }
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public Decimal PayAmt
        {
            get
            {
                return payAmt;
            }
            set
            {
                payAmt = value;
            }
        }
        [DataMember]
        public String PayRefNbr
        {
            get
            {
                return payRefNbr;
            }
            set
            {
                payRefNbr = value;
            }
        }
        [DataMember]
        public String PayType
        {
            get
            {
                return payType;
            }
            set
            {
                payType = value;
            }
        }
        [DataMember]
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
        [DataMember]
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
        [DataMember]
        public bool SelectedFlag
        {
            get
            {
                return this.selectedFlag;
            }

            set
            {
                this.selectedFlag = value;
            }
        }
        [DataMember]
        public string CanChange { get => canChange; set => canChange = value; }
        [DataMember]
        public string PaymentType { get => paymentType; set => paymentType = value; }
        [DataMember]
        public string PayTypeDescrip_E { get => payTypeDescrip_E; set => payTypeDescrip_E = value; }
        [DataMember]
        public string PayTypeDescrip_F { get => payTypeDescrip_F; set => payTypeDescrip_F = value; }

        /// <summary>
        /// Each value is converted to text, trimmed if it is a string and encrypted on its own,
        /// then followed by "##". The line therefore ends with a trailing "##" after the thirteenth
        /// value.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // An unset timestamp (DateTime.MinValue) is written as an empty value rather than
                // as date text. A set one uses DateTime.ToString(), which follows the current
                // culture.
                tempString += encryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                // A null string is sent as "", so null and an empty string look the same once
                // encoded. Trimming means " AB " comes back as "AB".
                tempString += encryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // Integers are always written as digits, so 0 is sent as "0" and never as empty.
                // This keeps Convert.ToInt32 in setObject supplied with a number.
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(FinTransId)) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                // Convert.ToString(decimal) uses the current culture, so 12.50m becomes "12.50" or
                // "12,50". Convert.ToDecimal on the reading side must run under a matching culture
                // to parse it back.
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(PayAmt)) + "##";
                tempString += encryptDecrypt.stringEncryption(PayRefNbr == null ? "" : PayRefNbr.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString += encryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // These three values come after WorkstationId, at positions 10 to 12 counting from
                // zero. setObject reads them in exactly this order.
                tempString += encryptDecrypt.stringEncryption(SrvcTransId.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(SessionNbr.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Rebuilds the thirteen text-line values from a line produced by getString, overwriting
        /// the current ones. Properties outside the line keep their values.
        /// </summary>
        public void setObject(String tempString)
        {
            // This count must match the number of values getString writes. It is passed to
            // stringDecryption along with the line.
            int noOfValues = 13;
            String[] arrayList = new String[noOfValues];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                int j = 0;
                // The returned array replaces the one allocated above. Each j++ below takes the
                // next position, in the same order getString wrote them.
                arrayList = encryptDecrypt.stringDecryption(tempString, noOfValues);
                // Both timestamps are parsed by StringUtil.ConvertToDateTime, including the empty
                // value that getString writes for DateTime.MinValue.
                this.CreateTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                this.CreateUserid = arrayList[j++];
                // Convert.ToInt32 throws FormatException on a value that is not a number. Lines
                // from getString always carry digits in these positions.
                this.FinTransId = Convert.ToInt32(arrayList[j++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                this.LastUpdUserid = arrayList[j++];
                // Parsed under the current culture, matching how Convert.ToString produced it on
                // the writing side.
                this.PayAmt = Convert.ToDecimal(arrayList[j++]);
                this.PayRefNbr = arrayList[j++];
                this.PayType = arrayList[j++];
                this.Uid = Convert.ToInt32(arrayList[j++]);
                this.WorkstationId = arrayList[j++];
                this.SrvcTransId = Convert.ToInt32(arrayList[j++]);
                this.SessionNbr = Convert.ToInt32(arrayList[j++]);
                this.OfficeId = arrayList[j++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
