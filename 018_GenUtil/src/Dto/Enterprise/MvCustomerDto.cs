/*
 * Holds one customer record, with its address list and a linked organization record, for data
 * contract serialization and for a delimited text form. getString encrypts twenty scalar values
 * with DtoEncryptDecrypt.stringEncryption and joins them with "##". setObject decrypts a string
 * into twenty pieces and assigns them by position in the same order. The address list and the
 * MvCustOrgDto travel only through data contract serialization, not through the text form.
 * Changing the value set means editing getString, setObject and totalFields together.
 */
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.Enterprise {
    /// <summary>
    /// Serialization picks up the [DataMember] fields plus the Can property, because the can field
    /// itself is not marked.
    /// </summary>
    [DataContract]
    public class MvCustomerDto {
        /// <summary>
        /// Unmarked; its value reaches data contract serialization through the [DataMember] on the
        /// Can property.
        /// </summary>
        private int can;
        [DataMember]
        private String cellNbr;
        [DataMember]
        private DateTime createTs;
        [DataMember]
        private String createUserid;
        [DataMember]
        private String custStatInd;
        [DataMember]
        private DateTime custStatTs;
        [DataMember]
        private String custType;
        [DataMember]
        private String email;
        [DataMember]
        private String escrowAllow;
        [DataMember]
        private String fax;
        [DataMember]
        private String infoRelInd;
        [DataMember]
        private DateTime lastUpdTs;
        [DataMember]
        private List<MvCustAddrDto> addresses = new List<MvCustAddrDto>();
        [DataMember]
        private String lastUpdUserid;
        [DataMember]
        private String phoneNbr;
        [DataMember]
        private String phoneNbrExt;
        [DataMember]
        private String workstationId;
        [DataMember]
        private DateTime accountOpenDate = DateTime.MinValue;
        [DataMember]
        private MvCustOrgDto mvCustOrgDto;
        [DataMember]
        private string credentialLanguagePreference;
        [DataMember]
        private int custRin;
        [DataMember]
        private string officeId;


        public MvCustomerDto() {

        }

        /// <summary>
        /// Copies only the assignments listed here, mixing property reads with direct field reads,
        /// which C# allows on another instance of the same class. Anything not assigned here keeps
        /// its initial value in the new object; for example, addresses stays its own empty list. A
        /// null source throws NullReferenceException at the first read.
        /// </summary>
        public MvCustomerDto(MvCustomerDto mvCustomer) {
            this.can = mvCustomer.Can;
            this.cellNbr = mvCustomer.CellNbr;
            this.createTs = mvCustomer.CreateTs;
            this.createUserid = mvCustomer.CreateUserid;
            this.custStatInd = mvCustomer.CustStatInd;
            this.custStatTs = mvCustomer.CustStatTs;
            this.custType = mvCustomer.CustType;
            this.email = mvCustomer.Email;
            this.escrowAllow = mvCustomer.EscrowAllow;
            this.fax = mvCustomer.Fax;
            this.infoRelInd = mvCustomer.InfoRelInd;
            this.lastUpdTs = mvCustomer.LastUpdTs;
            this.lastUpdUserid = mvCustomer.LastUpdUserid;
            this.phoneNbr = mvCustomer.PhoneNbr;
            this.phoneNbrExt = mvCustomer.phoneNbrExt;
            this.workstationId = mvCustomer.WorkstationId;
            this.accountOpenDate = mvCustomer.accountOpenDate;
            this.credentialLanguagePreference = mvCustomer.credentialLanguagePreference;
        }

        /// <summary>
        /// [DataMember] sits on this property rather than on the can field, so serialization reads
        /// and writes the value through this getter and setter.
        /// </summary>
        [DataMember]
        public int Can {
            get {
                return can;
            }
            set {
                this.can = value;
            }
        }
        public string CellNbr {
            get {
                return cellNbr;
            }
            set {
                this.cellNbr = value;
            }
        }
        public DateTime CreateTs {
            get {
                return createTs;
            }
            set {
                this.createTs = value;
            }
        }
        public string CreateUserid {
            get {
                return createUserid;
            }
            set {
                this.createUserid = value;
            }
        }
        public string CustStatInd {
            get {
                return custStatInd;
            }
            set {
                this.custStatInd = value;
            }
        }
        public DateTime CustStatTs {
            get {
                return custStatTs;
            }
            set {
                this.custStatTs = value;
            }
        }
        public string CustType {
            get {
                return custType;
            }
            set {
                this.custType = value;
            }
        }
        public string Email {
            get {
                return email;
            }
            set {
                this.email = value;
            }
        }
        public string EscrowAllow {
            get {
                return escrowAllow;
            }
            set {
                this.escrowAllow = value;
            }
        }
        public string Fax {
            get {
                return fax;
            }
            set {
                this.fax = value;
            }
        }
        public string InfoRelInd {
            get {
                return infoRelInd;
            }
            set {
                this.infoRelInd = value;
            }
        }
        public DateTime LastUpdTs {
            get {
                return lastUpdTs;
            }
            set {
                this.lastUpdTs = value;
            }
        }
        /// <summary>
        /// Returns the stored list itself, so a caller that adds to it changes this object's
        /// addresses.
        /// </summary>
        public List<MvCustAddrDto> ADDRESSES {
            get {
                return addresses;
            }
            set {
                this.addresses = value;
            }
        }

        public String LastUpdUserid {
            get {
                return lastUpdUserid;
            }
            set {
                this.lastUpdUserid = value;
            }
        }
        public string PhoneNbr {
            get {
                return phoneNbr;
            }
            set {
                this.phoneNbr = value;
            }
        }

        public string PhoneNbrExt {
            get {
                return phoneNbrExt;
            }
            set {
                this.phoneNbrExt = value;
            }
        }
        public string WorkstationId {
            get {
                return workstationId;
            }
            set {
                this.workstationId = value;
            }
        }

        public DateTime AccountOpenDate {
            get {return accountOpenDate;}
            set {this.accountOpenDate = value;}
        }

        /// <summary>
        /// Returns the stored reference, which may be null; changes made through it show up in this
        /// customer.
        /// </summary>
        public MvCustOrgDto MvCustOrgDto {
            get {
                return this.mvCustOrgDto;
            }
            set {
                this.mvCustOrgDto = value;
            }
        }

        public string CredentialLanguagePreference {
            get { return credentialLanguagePreference; }
            set { this.credentialLanguagePreference = value; }
        }
        public int CustRin {
            get { return custRin; }
            set { this.custRin = value; }
        }
        public String OfficeId {
            get { return officeId; }
            set { this.officeId = value; }
        }


        /// <summary>
        /// Writes twenty values in the order setObject reads them, each encrypted and followed by
        /// "##". Null strings and DateTime.MinValue dates become "", and strings are trimmed. The
        /// two integers, Can and custRin, are always written, so 0 becomes "0". The addresses list
        /// and MvCustOrgDto are not part of this string.
        /// </summary>
        public String getString() {
            String tempString = "";
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {
                // Can comes first, and setObject reads index zero with Convert.ToInt32, so this
                // piece must stay integer text.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(Can)) + "##";
                tempString = tempString + dtoObj.stringEncryption(CellNbr == null ? "" : CellNbr.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CustStatInd == null ? "" : CustStatInd.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CustStatTs == DateTime.MinValue ? "" : CustStatTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CustType == null ? "" : CustType.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(Email == null ? "" : Email.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(EscrowAllow == null ? "" : EscrowAllow.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(Fax == null ? "" : Fax.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(InfoRelInd == null ? "" : InfoRelInd.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(PhoneNbr == null ? "" : PhoneNbr.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(PhoneNbrExt == null ? "" : PhoneNbrExt.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // With its MinValue default, a customer with no open date encodes here as the
                // encrypted empty string.
                tempString = tempString + dtoObj.stringEncryption(accountOpenDate == DateTime.MinValue ? "" :  accountOpenDate.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CredentialLanguagePreference == null ? "" : CredentialLanguagePreference.Trim()) + "##";
                // custRin of 0 encodes as "0", so an unset value still goes back through
                // Convert.ToInt32 in setObject without a FormatException.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(custRin)) + "##";
                // officeId is the twentieth value and is read back last, at index nineteen.
                tempString = tempString + dtoObj.stringEncryption(officeId == null ? "" : officeId.Trim()) + "##";
            } catch (Exception exc) {
                // Any exception from stringEncryption reaches the caller, and no partial string is
                // returned.
                throw exc;
            }

            return tempString;
        }

        /// <summary>
        /// Splits a string from getString into totalFields decrypted pieces and assigns them by
        /// position. An exception partway leaves earlier values set and later ones untouched; one
        /// example is a FormatException from Convert.ToInt32 on an empty or non-numeric piece.
        /// Addresses and MvCustOrgDto are not touched.
        /// </summary>
        public void setObject(String tempString) {
            // Twenty, the count of values getString writes.
            int totalFields = 20;
            String[] stringArray = new String[totalFields];
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {

                int i = 0;
                stringArray = dtoObj.stringDecryption(tempString, totalFields);
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for "" or
                // text that is not an integer.
                Can = System.Convert.ToInt32((string)stringArray[i++]);
                CellNbr = (string)stringArray[i++];
                // Dates written as DateTime.ToString() text, or "" when unset, are parsed back
                // here by StringUtil.ConvertToDateTime.
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = (string)stringArray[i++];
                CustStatInd = (string)stringArray[i++];
                CustStatTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CustType = (string)stringArray[i++];
                Email = (string)stringArray[i++];
                EscrowAllow = (string)stringArray[i++];
                Fax = (string)stringArray[i++];
                InfoRelInd = (string)stringArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = (string)stringArray[i++];
                PhoneNbr = (string)stringArray[i++];
                // Assigns the field directly; the PhoneNbrExt setter only stores the value, so the
                // effect is the same.
                phoneNbrExt = (string)stringArray[i++];
                WorkstationId = (string)stringArray[i++];
                accountOpenDate = StringUtil.ConvertToDateTime(stringArray[i++]);
                CredentialLanguagePreference = (string)stringArray[i++];
                // Read at index eighteen, matching the position getString gives custRin.
                custRin = System.Convert.ToInt32((string)stringArray[i++]);
                officeId = (string)stringArray[i++];
            } catch (Exception exc) {
                throw exc;
            }
        }

    }

}
