/*
 * Converts an invoice-payment link record to and from an encrypted, "##"-delimited text line.
 * getString writes eleven values, encrypting each one separately with DtoEncryptDecrypt. setObject
 * decrypts the line into eleven pieces and assigns them by position. The finance transaction id is
 * nullable, and it round-trips through an empty value.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvInvPayDto
    {
        private int cartId;
        private DateTime createTs;
        private String createUserid;
        /// <summary>
        /// Null stands for "no finance transaction". The text form carries this as an empty value.
        /// </summary>
        private Nullable<int> finTransId;
        private int invId;
        private String invPayStat;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int payRefId;
        private String workstationId;
        private string _officeId;
        private int srvcTransId;

        public MvInvPayDto()
        { }

        /// <summary>
        /// Copies the same eleven values that getString writes, through the source's property
        /// getters.
        /// </summary>
        public MvInvPayDto(MvInvPayDto mvInvPay)
        {
            cartId = mvInvPay.CartId;
            createTs = mvInvPay.CreateTs;
            createUserid = mvInvPay.CreateUserid;
            finTransId = mvInvPay.FinTransId;
            invId = mvInvPay.InvId;
            invPayStat = mvInvPay.InvPayStat;
            lastUpdTs = mvInvPay.LastUpdTs;
            lastUpdUserid = mvInvPay.LastUpdUserid;
            payRefId = mvInvPay.PayRefId;
            workstationId = mvInvPay.WorkstationId;
            this.OfficeId = mvInvPay.OfficeId;
        }

        public int CartId
        {
            get
            {
                return cartId;
            }
            set
            {
                cartId = value;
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
        public Nullable<int> FinTransId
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
        public int InvId
        {
            get
            {
                return invId;
            }
            set
            {
                invId = value;
            }
        }
        public String InvPayStat
        {
            get
            {
                return invPayStat;
            }
            set
            {
                invPayStat = value;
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
        public int PayRefId
        {
            get
            {
                return payRefId;
            }
            set
            {
                payRefId = value;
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

        public string OfficeId
        {
            get => this._officeId;
            set => this._officeId = value;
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
        /// <summary>
        /// Values are written in a fixed order, each one encrypted and followed by "##". setObject
        /// relies on that order.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(CartId)) + "##";
                // Both timestamps go through StringUtil.DateTimeToString whatever their value,
                // including DateTime.MinValue.
                tempString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += encryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // A null int? boxes to null, and Convert.ToString(object) turns null into "", so
                // an unset id is sent as an empty value. An id of 42 is sent as "42".
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(FinTransId)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(InvId)) + "##";
                tempString += encryptDecrypt.stringEncryption(InvPayStat == null ? "" : InvPayStat.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += encryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(PayRefId)) + "##";
                tempString += encryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Reverses getString. The line must hold eleven values in getString's order; the count is
        /// passed to stringDecryption.
        /// </summary>
        public void setObject(String tempString)
        {
            int noOfValues = 11;
            String[] arrayList = new String[noOfValues];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int j = 0;

                arrayList = encryptDecrypt.stringDecryption(tempString, noOfValues);
                CartId = Convert.ToInt32(arrayList[j++]);
                CreateTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                CreateUserid = arrayList[j++];
                // The j++ inside the test moves the index on before the conversion, so j - 1
                // re-reads the same piece. If the piece at index 3 is "", FinTransId becomes null;
                // if it is "42", FinTransId becomes 42 and j is 4 for InvId.
                FinTransId = arrayList[j++] == "" ? new Nullable<int>() : Convert.ToInt32(arrayList[j - 1]);
                InvId = Convert.ToInt32(arrayList[j++]);
                InvPayStat = arrayList[j++];
                LastUpdTs = StringUtil.ConvertToDateTime(arrayList[j++]);
                LastUpdUserid = arrayList[j++];
                PayRefId = Convert.ToInt32(arrayList[j++]);
                WorkstationId = arrayList[j++];
                // OfficeId is the eleventh and last value. A line holding fewer pieces fails here
                // with an index error.
                this.OfficeId = arrayList[j++];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
