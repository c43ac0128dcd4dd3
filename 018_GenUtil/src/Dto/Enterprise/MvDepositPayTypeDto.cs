/*
 * Holds a deposit id, a pay type, and four decimal totals for deposit and reconciled amounts in
 * Cad and Usd fields. It converts them to and from an encrypted "##"-delimited string. getString
 * writes twelve values in a fixed order, and setObject reads twelve pieces back in that same
 * order. CurrType and PayTypeDesc are copied by the copy constructor but are not part of the
 * string, so setObject leaves them as they were.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise {
    public class MvDepositPayTypeDto {

        private DateTime createTs;
        private String payTypeDesc;
        private String currType;
        private String createUserid;
        private int depId;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String payType;
        private decimal totalDepositAmtCad;
        private decimal totalDepositAmtUsd;
        private decimal totalReconAmtCad;
        private decimal totalReconAmtUsd;
        private String workstationId;

        public MvDepositPayTypeDto() { }
        /// <summary>
        /// Copies each value from the source; decimals and dates are value copies, and strings
        /// share the same immutable instances. payTypeDesc is read from the private field, which C#
        /// allows within the same class. A null source throws NullReferenceException at the first
        /// read.
        /// </summary>
        public MvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayType) {
            this.createTs = mvDepositPayType.CreateTs;
            this.createUserid = mvDepositPayType.CreateUserid;
            this.depId = mvDepositPayType.DepId;
            this.lastUpdTs = mvDepositPayType.LastUpdTs;
            this.lastUpdUserid = mvDepositPayType.LastUpdUserid;
            this.officeId = mvDepositPayType.OfficeId;
            this.payType = mvDepositPayType.PayType;
            this.totalDepositAmtCad = mvDepositPayType.TotalDepositAmtCad;
            this.totalDepositAmtUsd = mvDepositPayType.TotalDepositAmtUsd;
            this.totalReconAmtCad = mvDepositPayType.TotalReconAmtCad;
            this.totalReconAmtUsd = mvDepositPayType.TotalReconAmtUsd;
            this.workstationId = mvDepositPayType.WorkstationId;
            this.currType = mvDepositPayType.CurrType;
            this.payTypeDesc = mvDepositPayType.payTypeDesc;
        }

        // PROPERTISE
        public DateTime CreateTs {
            get { return createTs; }
            set { this.createTs = value; }
        }
        public String PayTypeDesc {
            get { return payTypeDesc; }
            set { this.payTypeDesc = value; }
        }
        public String CurrType {
            get { return currType; }
            set {this.currType = value; }
        }
        public String CreateUserid {
            get { return createUserid; }
            set { this.createUserid = value; }
        }
        public int DepId {
            get { return depId; }
            set { this.depId = value; }
        }
        public DateTime LastUpdTs {
            get { return lastUpdTs; }
            set {this.lastUpdTs = value; }
        }
        public String LastUpdUserid {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public String OfficeId {
            get { return officeId; }
            set { this.officeId = value; }
        }
        public String PayType {
            get { return payType; }
            set {this.payType = value; }
        }
        public decimal TotalDepositAmtCad {
            get { return totalDepositAmtCad; }
            set { this.totalDepositAmtCad = value; }
        }
        public decimal TotalDepositAmtUsd {
            get { return totalDepositAmtUsd; }
            set { this.totalDepositAmtUsd = value; }
        }
        public decimal TotalReconAmtCad {
            get { return totalReconAmtCad; }
            set { this.totalReconAmtCad = value; }
        }
        public decimal TotalReconAmtUsd {
            get { return totalReconAmtUsd; }
            set { this.totalReconAmtUsd = value; }
        }
        public String WorkstationId {
            get { return workstationId; }
            set { this.workstationId = value; }
        }


        /// <summary>
        /// Encrypts twelve values in order and appends "##" after each one. Null strings and
        /// DateTime.MinValue dates become "", and strings are trimmed. Numbers are always written,
        /// so a DepId of 0 becomes "0".
        /// </summary>
        public String getString() {
            String tempString = "";
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {
                tempString = tempString + dtoObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(DepId)) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(PayType == null ? "" : PayType.Trim()) + "##";
                // Convert.ToString(decimal) here and the decimal + "" form on the next line give
                // the same current-culture text. For example, 1234.50 becomes "1234.50" where the
                // decimal separator is a period. setObject parses it back with Convert.ToDecimal,
                // which is also culture-dependent.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(TotalDepositAmtCad)) + "##";
                tempString = tempString + dtoObj.stringEncryption(TotalDepositAmtUsd + "") + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(TotalReconAmtCad)) + "##";
                // Reads the field rather than the TotalReconAmtUsd property; the getter only
                // returns the field, so the text is the same.
                tempString = tempString + dtoObj.stringEncryption(totalReconAmtUsd + "") + "##";
                tempString = tempString + dtoObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            } catch (Exception exc) {
                // Any exception from stringEncryption reaches the caller, and no partial string is
                // returned.
                throw exc;
            }

            return tempString;
        }

        /// <summary>
        /// Decrypts into twelve pieces and assigns them in the order getString wrote them.
        /// PayTypeDesc and CurrType are not touched. A failing conversion leaves earlier values set
        /// and later ones unchanged.
        /// </summary>
        public void setObject(String tempString) {
            // Twelve, the count of values getString writes.
            int totalFields = 12;
            String[] stringArray = new String[totalFields];
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {

                int i = 0;
                stringArray = dtoObj.stringDecryption(tempString, totalFields);
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = (string)stringArray[i++];
                DepId = System.Convert.ToInt32((string)stringArray[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = (string)stringArray[i++];
                OfficeId = (string)stringArray[i++];
                PayType = (string)stringArray[i++];
                // Convert.ToDecimal returns 0 for a null piece and throws FormatException for ""
                // or non-numeric text.
                TotalDepositAmtCad = System.Convert.ToDecimal((string)stringArray[i++]);
                TotalDepositAmtUsd = System.Convert.ToDecimal((string)stringArray[i++]);
                TotalReconAmtCad = System.Convert.ToDecimal((string)stringArray[i++]);
                TotalReconAmtUsd = System.Convert.ToDecimal((string)stringArray[i++]);
                // WorkstationId is the twelfth and final piece, at index eleven.
                WorkstationId = (string)stringArray[i++];
            } catch (Exception exc) {
                throw exc;
            }
        }
    }
}
