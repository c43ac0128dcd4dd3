/*
 * Holds one payment record and converts it to and from an encrypted "##"-delimited string.
 * getString writes eighteen values, and setObject reads eighteen pieces back in the same order.
 * OfficeId, SrvcTransId and SessionNbr sit at the end of that order even though they are declared
 * first. EscrowNbr is the only nullable value. getString writes a null EscrowNbr as "", and
 * setObject maps an empty or null piece back to null. The class carries no data contract
 * attributes.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise {
    public class MvFinPayDto {
        private int sessionNbr;
        private int srvcTransId;
        private string officeId;
        private int cashDrId;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// Nullable, and the only value here where "not set" is kept apart from 0.
        /// </summary>
        private int? escrowNbr;
        private decimal finPayAmtCad;
        private decimal finPayAmtUsd;
        private DateTime finPayDt;
        private DateTime finPayTransDt;
        private int finTransId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int payCan;
        private int payRefId;
        private int reconId;
        private string workstationId;

        public MvFinPayDto() { }

        /// <summary>
        /// Copies each of the eighteen values through the source's properties, keeping a null
        /// EscrowNbr as null. A null source throws NullReferenceException at the first read.
        /// </summary>
        public MvFinPayDto(MvFinPayDto mvFinPay) {
            this.cashDrId = mvFinPay.CashDrId;
            this.createTs = mvFinPay.CreateTs;
            this.createUserid = mvFinPay.CreateUserid;
            this.escrowNbr = mvFinPay.EscrowNbr;
            this.finPayAmtCad = mvFinPay.FinPayAmtCad;
            this.finPayAmtUsd = mvFinPay.FinPayAmtUsd;
            this.finPayDt = mvFinPay.FinPayDt;
            this.finPayTransDt = mvFinPay.FinPayTransDt;
            this.finTransId = mvFinPay.FinTransId;
            this.lastUpdTs = mvFinPay.LastUpdTs;
            this.lastUpdUserid = mvFinPay.LastUpdUserid;
            this.payCan = mvFinPay.PayCan;
            this.payRefId = mvFinPay.PayRefId;
            this.reconId = mvFinPay.ReconId;
            this.workstationId = mvFinPay.WorkstationId;
            this.officeId = mvFinPay.OfficeId;
            this.sessionNbr = mvFinPay.SessionNbr;
            this.srvcTransId = mvFinPay.SrvcTransId;
        }

        public int SessionNbr {
            get { return sessionNbr; }
            set { this.sessionNbr = value; }
        }

        public int SrvcTransId {
            get { return srvcTransId; }
            set { this.srvcTransId = value; }
        }

        public string OfficeId {
            get { return officeId; }
            set { this.officeId = value; }
        }

        // PROPERTISE
        public int CashDrId {
            get { return cashDrId; }
            set { this.cashDrId = value; }
        }
        public DateTime CreateTs {
            get { return createTs; }
            set { this.createTs = value; }
        }
        public string CreateUserid {
            get { return createUserid; }
            set { this.createUserid = value; }
        }
        public int? EscrowNbr {
            get { return escrowNbr; }
            set { this.escrowNbr = value; }
        }
        public decimal FinPayAmtCad {
            get { return finPayAmtCad; }
            set { this.finPayAmtCad = value; }
        }
        public decimal FinPayAmtUsd {
            get { return finPayAmtUsd; }
            set { this.finPayAmtUsd = value; }
        }
        public DateTime FinPayDt {
            get { return finPayDt; }
            set { this.finPayDt = value; }
        }
        public DateTime FinPayTransDt {
            get { return finPayTransDt; }
            set { this.finPayTransDt = value; }
        }
        public int FinTransId {
            get { return finTransId; }
            set { this.finTransId = value; }
        }
        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public String LastUpdUserid {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public int PayCan {
            get { return payCan; }
            set { this.payCan = value; }
        }
        public int PayRefId {
            get { return payRefId; }
            set { this.payRefId = value; }
        }

        public int ReconId {
            get { return reconId; }
            set { this.reconId = value; }
        }

        public string WorkstationId {
            get { return workstationId; }
            set { this.workstationId = value; }
        }


        /// <summary>
        /// Encrypts eighteen values in order, each followed by "##". Null strings and
        /// DateTime.MinValue dates become "", and strings are trimmed. Non-nullable numbers are
        /// always written, so 0 becomes "0".
        /// </summary>
        public String getString() {
            String tempString = "";
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(CashDrId)) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                // A null EscrowNbr boxes to a null object, and Convert.ToString(object) returns ""
                // for it, while 42 becomes "42"; setObject turns the empty piece back into null.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(EscrowNbr)) + "##";
                // Amounts use the current culture's number format, and Convert.ToDecimal in
                // setObject parses with it too. For example, 10.25 becomes "10.25" where the
                // separator is a period.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(FinPayAmtCad)) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(FinPayAmtUsd)) + "##";
                tempString = tempString + dtoObj.stringEncryption(FinPayDt == DateTime.MinValue ? "" : FinPayDt.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(FinPayTransDt == DateTime.MinValue ? "" : FinPayTransDt.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(FinTransId)) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(PayCan)) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(PayRefId)) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(ReconId)) + "##";
                tempString = tempString + dtoObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // SrvcTransId + "" gives the same digits as Convert.ToString. Writing SrvcTransId
                // before SessionNbr must match the read order in setObject.
                tempString = tempString + dtoObj.stringEncryption(SrvcTransId + "") + "##";
                tempString = tempString + dtoObj.stringEncryption(SessionNbr + "") + "##";
            } catch (Exception exc) {
                // Any exception from stringEncryption reaches the caller, and no partial string is
                // returned.
                throw exc;
            }

            return tempString;
        }

        /// <summary>
        /// Decrypts into eighteen pieces and assigns them in the order getString wrote them.
        /// Non-nullable integers go through Convert.ToInt32, which gives 0 for a null piece and
        /// throws FormatException for an empty one, so only EscrowNbr accepts an empty piece. An
        /// exception partway leaves earlier values set and later ones unchanged.
        /// </summary>
        public void setObject(String tempString) {
            // Eighteen, the count of values getString writes.
            int totalFields = 18;
            String[] stringArray = new String[totalFields];
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {
                int i = 0;
                stringArray = dtoObj.stringDecryption(tempString, totalFields);
                CashDrId = System.Convert.ToInt32((string)stringArray[i++]);
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = (string)stringArray[i++];
                // An empty value is read back as null, so a missing escrow number stays null.
                string escrowStr = (string)stringArray[i++];
                // Worked cases: "" or null gives null, "42" gives 42, and non-numeric text throws
                // FormatException.
                EscrowNbr = String.IsNullOrEmpty(escrowStr) ? (int?)null : System.Convert.ToInt32(escrowStr);
                FinPayAmtCad = System.Convert.ToDecimal((string)stringArray[i++]);
                FinPayAmtUsd = System.Convert.ToDecimal((string)stringArray[i++]);
                FinPayDt = StringUtil.ConvertToDateTime(stringArray[i++]);
                FinPayTransDt = StringUtil.ConvertToDateTime(stringArray[i++]);
                FinTransId = System.Convert.ToInt32((string)stringArray[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = (string)stringArray[i++];
                PayCan = System.Convert.ToInt32((string)stringArray[i++]);
                PayRefId = System.Convert.ToInt32((string)stringArray[i++]);
                ReconId = System.Convert.ToInt32((string)stringArray[i++]);
                WorkstationId = (string)stringArray[i++];
                OfficeId = (string)stringArray[i++];
                SrvcTransId = System.Convert.ToInt32((string)stringArray[i++]);
                // SessionNbr is the last piece, at index seventeen.
                SessionNbr = System.Convert.ToInt32((string)stringArray[i++]);
            } catch (Exception exc) {
                throw exc;
            }
        }
    }
}
