/*
 * Holds one customer record as a data-contract object and converts it to and from a single string
 * of encrypted tokens. getString encrypts 21 scalar values in a fixed order, each followed by
 * "##". setObject passes such a string and the count 21 to DtoEncryptDecrypt.stringDecryption,
 * then assigns the returned tokens back in the same order, so the two methods must always change
 * together. Null text and DateTime.MinValue dates are written as empty tokens, and text is trimmed
 * first. The address list and the organization DTO are part of the data contract but not of the
 * token string.
 */
using Utility.Standard.Util;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember. Most of them here are private
    /// fields, so the contract uses the field names; Can and GratisCustomerId enter the contract
    /// through their properties instead.
    /// </summary>
    [DataContract]
    public class MvCustomerDto
    {
        /// <summary>
        /// This field has no DataMember; the Can property below is the contract member, so the
        /// serialized name is Can rather than can.
        /// </summary>
        private int can;
        [DataMember]
        private string cellNbr;
        [DataMember]
        private DateTime createTs;
        [DataMember]
        private string createUserid;
        [DataMember]
        private string custStatInd;
        [DataMember]
        private DateTime custStatTs;
        [DataMember]
        private string custType;
        [DataMember]
        private string email;
        [DataMember]
        private string escrowAllow;
        [DataMember]
        private string fax;
        [DataMember]
        private string infoRelInd;
        [DataMember]
        private DateTime lastUpdTs;
        [DataMember]
        private List<MvCustAddrDto> addresses = new List<MvCustAddrDto>();
        [DataMember]
        private string lastUpdUserid;
        [DataMember]
        private string phoneNbr;
        [DataMember]
        private string phoneNbrExt;
        [DataMember]
        private string workstationId;
        /// <summary>
        /// Starts at DateTime.MinValue, the value the other DateTime fields already get by default.
        /// getString treats that value as unset and writes an empty token for it.
        /// </summary>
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
        /// <summary>
        /// Serialized through the GratisCustomerId property, not through this field. It is the last
        /// of the 21 string tokens.
        /// </summary>
        private long gratisCustomerId;

        public MvCustomerDto()
        { }

        /// <summary>
        /// Copies the scalar values one at a time from another instance. mvCustomer must be
        /// non-null, or the first read throws NullReferenceException.
        /// </summary>
        public MvCustomerDto(MvCustomerDto mvCustomer)
        {
            can = mvCustomer.Can;
            cellNbr = mvCustomer.CellNbr;
            createTs = mvCustomer.CreateTs;
            createUserid = mvCustomer.CreateUserid;
            custStatInd = mvCustomer.CustStatInd;
            custStatTs = mvCustomer.CustStatTs;
            custType = mvCustomer.CustType;
            email = mvCustomer.Email;
            escrowAllow = mvCustomer.EscrowAllow;
            fax = mvCustomer.Fax;
            infoRelInd = mvCustomer.InfoRelInd;
            lastUpdTs = mvCustomer.LastUpdTs;
            lastUpdUserid = mvCustomer.LastUpdUserid;
            phoneNbr = mvCustomer.PhoneNbr;
            phoneNbrExt = mvCustomer.phoneNbrExt;
            workstationId = mvCustomer.WorkstationId;
            accountOpenDate = mvCustomer.accountOpenDate;
            credentialLanguagePreference = mvCustomer.credentialLanguagePreference;
            custRin = mvCustomer.CustRin;
            officeId = mvCustomer.OfficeId;
            gratisCustomerId = mvCustomer.GratisCustomerId;
        }

        [DataMember]
        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public string CellNbr
        {
            get { return cellNbr; }
            set { cellNbr = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public string CustStatInd
        {
            get { return custStatInd; }
            set { custStatInd = value; }
        }

        public DateTime CustStatTs
        {
            get { return custStatTs; }
            set { custStatTs = value; }
        }

        public string CustType
        {
            get { return custType; }
            set { custType = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string EscrowAllow
        {
            get { return escrowAllow; }
            set { escrowAllow = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string InfoRelInd
        {
            get { return infoRelInd; }
            set { infoRelInd = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public List<MvCustAddrDto> ADDRESSES
        {
            get { return addresses; }
            set { addresses = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string PhoneNbr
        {
            get { return phoneNbr; }
            set { phoneNbr = value; }
        }

        public string PhoneNbrExt
        {
            get { return phoneNbrExt; }
            set { phoneNbrExt = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public DateTime AccountOpenDate
        {
            get { return accountOpenDate; }
            set { accountOpenDate = value; }
        }

        public MvCustOrgDto MvCustOrgDto
        {
            get { return mvCustOrgDto; }
            set { mvCustOrgDto = value; }
        }

        public string CredentialLanguagePreference
        {
            get { return credentialLanguagePreference; }
            set { credentialLanguagePreference = value; }
        }

        public int CustRin
        {
            get { return custRin; }
            set { custRin = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        [DataMember]
        public long GratisCustomerId
        {
            get { return gratisCustomerId; }
            set { gratisCustomerId = value; }
        }

        /// <summary>
        /// Builds the result by concatenation: one encrypted token and then "##" per value,
        /// including after the last one. The 0-based positions include Can 0, Email 7, InfoRelInd
        /// 10, WorkstationId 15, accountOpenDate 16, custRin 18 and GratisCustomerId 20.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Can is an int, so it is always written as digits (0 when unset) and never as an
                // empty token. setObject depends on this, because Convert.ToInt32 rejects an empty
                // string.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                // A null becomes "" and other text is trimmed, so " 555 " is stored as "555". In
                // the string, null can't be told apart from an empty value.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CellNbr == null ? "" : CellNbr.Trim()) + "##";
                // An unset date (DateTime.MinValue) is written as "". Other dates use
                // DateTime.ToString(), whose format follows the current culture, so
                // StringUtil.ConvertToDateTime must be able to parse that culture's output.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustStatInd == null ? "" : CustStatInd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustStatTs == DateTime.MinValue ? "" : CustStatTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustType == null ? "" : CustType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Email == null ? "" : Email.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(EscrowAllow == null ? "" : EscrowAllow.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Fax == null ? "" : Fax.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(InfoRelInd == null ? "" : InfoRelInd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(PhoneNbr == null ? "" : PhoneNbr.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(PhoneNbrExt == null ? "" : PhoneNbrExt.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(accountOpenDate == DateTime.MinValue ? "" : accountOpenDate.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CredentialLanguagePreference == null ? "" : CredentialLanguagePreference.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(custRin)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(officeId == null ? "" : officeId.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(GratisCustomerId)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }


        /// <summary>
        /// Overwrites this instance's 21 scalar values from a string made by getString; ADDRESSES
        /// and MvCustOrgDto keep their current values. Tokens are read strictly in sequence through
        /// i. If a line here is inserted or reordered without the same change in getString, every
        /// later value lands in the wrong property.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the 21 tokens that getString writes. The count goes to stringDecryption,
            // and the reads below use indexes 0 through 20.
            int tokenCount = 21;
            string[] pinfo = new string[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Replaces the preallocated array with the decrypted tokens. If fewer than 21 come
                // back, one of the reads below throws IndexOutOfRangeException.
                pinfo = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
                // An empty or non-numeric token makes Convert.ToInt32 throw FormatException, and
                // the catch rethrows it to the caller.
                Can = Convert.ToInt32(pinfo[i++]);
                CellNbr = pinfo[i++];
                // An empty date token here matches a DateTime.MinValue that getString wrote out.
                CreateTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                CreateUserid = pinfo[i++];
                CustStatInd = pinfo[i++];
                CustStatTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                CustType = pinfo[i++];
                Email = pinfo[i++];
                EscrowAllow = pinfo[i++];
                Fax = pinfo[i++];
                InfoRelInd = pinfo[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                LastUpdUserid = pinfo[i++];
                PhoneNbr = pinfo[i++];
                phoneNbrExt = pinfo[i++];
                WorkstationId = pinfo[i++];
                accountOpenDate = StringUtil.ConvertToDateTime(pinfo[i++]);
                CredentialLanguagePreference = pinfo[i++];
                custRin = Convert.ToInt32(pinfo[i++]);
                officeId = pinfo[i++];
                // Final token, at index 20. It is parsed by StringUtil.ConvertToLongInt to match
                // the long property.
                GratisCustomerId = StringUtil.ConvertToLongInt(pinfo[i++]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
