/*
 * Carries one payment record (amounts, status, timestamps, user, office and workstation ids, a
 * masked card number and card details) and can flatten it into a single string and rebuild it from
 * one. getString passes 24 chosen values, one at a time, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each result. setObject hands such a
 * string to stringDecryption and assigns the returned entries back by position, so the two methods
 * must keep exactly the same field order. BusinessCode, ProductName, CarrierName, PostBackCode,
 * TraceNumber, BackoutType and TrnCardType are not in that string, so they do not survive a
 * getString/setObject round trip.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Enterprise
{
    public class MvWebPayDto
    {
        /// <summary>
        /// Backing fields for the properties below. Until they are set, the DateTime fields hold
        /// DateTime.MinValue and the numeric ones hold zero; getString writes a MinValue timestamp
        /// as an empty entry.
        /// </summary>
        private String auth;
        private DateTime createTs;
        private String createUserid;
        private int finTransId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private decimal payAmt;
        private decimal totPayAmt;
        private int payRefId;
        private String payStatInd;
        private String payType;
        private DateTime receiveTs;
        private DateTime sendTs;
        private DateTime settleDt;
        private int webPayUid;
        private String workstationId;
        private String officeId;
        private String ccMaskNbr;
        private String transactionId;
        private String businessCode;
        private String productName;
        private String carrierName;
        private String postBackCode;
        private String mobilePay;
        private String cardType;
        private String cardExpMmCcYy;
        private String interfaceType;
        private String traceNumber;
        private String backoutType;
        private string trnCardType;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers zero, timestamps
        /// DateTime.MinValue.
        /// </summary>
        public MvWebPayDto()
        {

        }

        /// <summary>
        /// Copies field by field from another instance, which must not be null. businessCode,
        /// productName, carrierName, postBackCode and Token are not assigned here, so they stay
        /// null in the new object.
        /// </summary>
        public MvWebPayDto(MvWebPayDto mvWebPay)
        {

            auth = mvWebPay.Auth;
            createTs = mvWebPay.CreateTs;
            createUserid = mvWebPay.CreateUserid;
            finTransId = mvWebPay.FinTransId;
            lastUpdTs = mvWebPay.LastUpdTs;
            lastUpdUserid = mvWebPay.LastUpdUserid;
            payAmt = mvWebPay.PayAmt;
            payRefId = mvWebPay.PayRefId;
            payStatInd = mvWebPay.PayStatInd;
            payType = mvWebPay.PayType;
            receiveTs = mvWebPay.ReceiveTs;
            sendTs = mvWebPay.SendTs;
            settleDt = mvWebPay.SettleDt;
            webPayUid = mvWebPay.WebPayUid;
            workstationId = mvWebPay.WorkstationId;
            officeId = mvWebPay.OfficeId;
            ccMaskNbr = mvWebPay.CcMaskNbr;
            transactionId = mvWebPay.TransactionId;
            mobilePay = mvWebPay.MobilePay;
            totPayAmt = mvWebPay.TotPayAmt;

            // CardType, CardExpMmCcYy, InterfaceType, TraceNumber, BackoutType and TrnCardType are
            // copied here, although getString leaves the last three out.
            cardType = mvWebPay.CardType;
            cardExpMmCcYy = mvWebPay.CardExpMmCcYy;
            interfaceType = mvWebPay.InterfaceType;
            traceNumber = mvWebPay.TraceNumber;
            backoutType = mvWebPay.BackoutType;
            trnCardType = mvWebPay.TrnCardType;
        }

        /// <summary>
        /// Marks the property for data-contract serialization. Like every property here, it reads
        /// and writes its backing field without checks.
        /// </summary>
        [DataMember]
        public String Auth
        {
            get { return auth; }
            set { auth = value; }
        }

        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        [DataMember]
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        [DataMember]
        public int FinTransId
        {
            get { return finTransId; }
            set { finTransId = value; }
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        [DataMember]
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        [DataMember]
        public decimal PayAmt
        {
            get { return payAmt; }
            set { payAmt = value; }
        }

        [DataMember]
        public decimal TotPayAmt
        {
            get { return totPayAmt; }
            set { totPayAmt = value; }
        }

        [DataMember]
        public int PayRefId
        {
            get { return payRefId; }
            set { payRefId = value; }
        }

        [DataMember]
        public String PayStatInd
        {
            get { return payStatInd; }
            set { payStatInd = value; }
        }

        [DataMember]
        public String PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        [DataMember]
        public DateTime ReceiveTs
        {
            get { return receiveTs; }
            set { receiveTs = value; }
        }

        [DataMember]
        public DateTime SendTs
        {
            get { return sendTs; }
            set { sendTs = value; }
        }

        [DataMember]
        public DateTime SettleDt
        {
            get { return settleDt; }
            set { settleDt = value; }
        }

        [DataMember]
        public int WebPayUid
        {
            get { return webPayUid; }
            set { webPayUid = value; }
        }

        [DataMember]
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        [DataMember]
        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public String CcMaskNbr
        {
            get { return ccMaskNbr; }
            set { ccMaskNbr = value; }
        }

        [DataMember]
        public String TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        [DataMember]
        public String BusinessCode
        {
            get { return businessCode; }
            set { businessCode = value; }
        }

        [DataMember]
        public String ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        [DataMember]
        public String CarrierName
        {
            get { return carrierName; }
            set { carrierName = value; }
        }

        [DataMember]
        public String PostBackCode
        {
            get { return postBackCode; }
            set { postBackCode = value; }
        }

        [DataMember]
        public String MobilePay
        {
            get { return mobilePay; }
            set { mobilePay = value; }
        }

        [DataMember]
        public String CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }

        [DataMember]
        public String CardExpMmCcYy
        {
            get { return cardExpMmCcYy; }
            set { cardExpMmCcYy = value; }
        }

        [DataMember]
        public String InterfaceType
        {
            get { return interfaceType; }
            set { interfaceType = value; }
        }

        /// <summary>
        /// Has no backing field and no [DataMember] attribute. It is stored at entry 19 of the
        /// getString/setObject string.
        /// </summary>
        public String Token { get; set; }

        [DataMember]
        public String TraceNumber
        {
            get { return traceNumber; }
            set { traceNumber = value; }
        }

        [DataMember]
        public String BackoutType
        {
            get { return backoutType; }
            set { backoutType = value; }
        }

        [DataMember]
        public string TrnCardType
        {
            get { return trnCardType; }
            set { trnCardType = value; }
        }

        /// <summary>
        /// Builds the result by appending, for each field, its encrypted text and then "##", so the
        /// string always ends with a delimiter. Null strings become "" and the others are trimmed,
        /// so null, "" and all-whitespace values are encoded the same way. A DateTime.MinValue
        /// timestamp becomes "". Numbers go through Convert.ToString, which uses the current
        /// culture: PayAmt 12.5m gives "12.5" where the decimal separator is a dot.
        /// </summary>
        public String getString()
        {
            String ebtPaydata = "";
            DtoEncryptDecrypt ebtPayEncryptDto = new DtoEncryptDecrypt();

            try
            {
                //Create DTO String delimited by double ##
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Auth == null ? "" : Auth.Trim()) + "##";
                // Timestamps are formatted with StringUtil.DateTimeToString, and setObject reads
                // them back with StringUtil.ConvertToDateTime.
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";               
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Convert.ToString(FinTransId)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Convert.ToString(PayAmt)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Convert.ToString(PayRefId)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(PayStatInd == null ? "" : PayStatInd.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(ReceiveTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(ReceiveTs)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(SendTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SendTs)) + "##";
                // Unlike the other timestamps, SettleDt is formatted with DateTime.ToString(),
                // which follows the current culture's format.
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(SettleDt == DateTime.MinValue ? "" : SettleDt.ToString()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Convert.ToString(WebPayUid)) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(CcMaskNbr == null ? "" : CcMaskNbr.Trim()) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(TransactionId == null ? "" : TransactionId.Trim()) + "##";                
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(MobilePay == null ? "" : MobilePay.Trim()) + "##";
                // Token, and the card and interface values below it, are passed as they are, with
                // no null replacement and no trimming.
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Token) + "##";
                // TotPayAmt is written here, after Token, even though its field is declared next
                // to payAmt. setObject depends on this position, not on declaration order.
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(Convert.ToString(TotPayAmt)) + "##";

                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(CardType) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(CardExpMmCcYy) + "##";
                ebtPaydata = ebtPaydata + ebtPayEncryptDto.stringEncryption(InterfaceType) + "##";
            }
            catch (Exception ebtPayExc)
            {               
                throw ebtPayExc;
            }

            return ebtPaydata;
        }

        /// <summary>
        /// Rebuilds this instance from a getString result. stringDecryption turns the string into
        /// an array (limit 25 is passed to it), and the entries are assigned in order through a
        /// running index: entry 0 becomes Auth, entry 19 Token and entry 23 InterfaceType.
        /// Properties that are not in the string keep their current values. If an assignment
        /// throws, for example Convert.ToInt32 on "" or on non-numeric text, the properties
        /// assigned before it stay changed.
        /// </summary>
        public void setObject(String tempString)
        {
            int limit = 25;
            String[] data = new String[limit];
            DtoEncryptDecrypt ebtPayEncryptDto = new DtoEncryptDecrypt();

            try
            {
                // indx++ reads the current entry and then moves on, so the order of the
                // assignments below must match the write order in getString.
                Int32 indx = 0;

                data = ebtPayEncryptDto.stringDecryption(tempString, limit);

                Auth = data[indx++];
                // Timestamps go straight to StringUtil.ConvertToDateTime, including entries that
                // getString wrote as "" for DateTime.MinValue.
                CreateTs = StringUtil.ConvertToDateTime(data[indx++]);
                CreateUserid = data[indx++];               
                // Convert.ToInt32 and Convert.ToDecimal parse with the current culture. For
                // example, the "0" that getString writes for an unset FinTransId reads back as 0.
                FinTransId = Convert.ToInt32(data[indx++]);
                LastUpdTs = StringUtil.ConvertToDateTime(data[indx++]);
                LastUpdUserid = data[indx++];
                PayAmt = Convert.ToDecimal(data[indx++]);
                PayRefId = Convert.ToInt32(data[indx++]);
                PayStatInd = data[indx++];
                PayType = data[indx++];
                ReceiveTs = StringUtil.ConvertToDateTime(data[indx++]);
                SendTs = StringUtil.ConvertToDateTime(data[indx++]);
                SettleDt = StringUtil.ConvertToDateTime(data[indx++]);
                WebPayUid = Convert.ToInt32(data[indx++]);
                WorkstationId = data[indx++];
                OfficeId = data[indx++];
                CcMaskNbr = data[indx++];
                TransactionId = data[indx++];
                MobilePay = data[indx++];
                Token = data[indx++];
                // TotPayAmt is read at entry 20, matching its write position after Token.
                TotPayAmt = Convert.ToDecimal(data[indx++]);

                CardType = data[indx++];
                CardExpMmCcYy = data[indx++];
                InterfaceType = data[indx++];

            }

            catch (Exception ebtPayExc)
            {
                throw ebtPayExc;
            }
        }
    }
}
