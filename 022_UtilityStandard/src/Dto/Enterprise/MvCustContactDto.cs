/*
 * Holds one contact record as private fields behind plain get/set properties, and converts it to
 * and from a single text form. getString encrypts the sixteen values one by one through
 * DtoEncryptDecrypt.stringEncryption and ends each with "##". setObject requests 16 tokens from
 * stringDecryption and assigns them back in that same order. The fields are the ones in
 * MvCustContHistDto without HistTs and Uid, so their text forms differ in length and positions and
 * are not interchangeable.
 */
using Utility.Standard.Util;
using System;

namespace  Utility.Standard.Dto.Enterprise
{
    public class MvCustContactDto
    { 
        /// <summary>
        /// Sixteen fields back the properties; this number must match tokenCount in setObject and
        /// the values written by getString.
        /// </summary>
        private int can;
        private int contactCan;
        private String contactType;
        private int contactUid;
        private DateTime createTs;
        private String createUserid;
        private int docNbr;
        private String email;
        private String fax;
        private String firstName;
        private String lastName;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String phoneNbr1;
        private String phoneNbr2;
        private String workstationId;
        public MvCustContactDto() { }
        /// <summary>
        /// Copies all sixteen fields through the source's properties; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public MvCustContactDto(MvCustContactDto mvCustContact)
        {
            this.can = mvCustContact.Can;
            this.contactCan = mvCustContact.ContactCan;
            this.contactType = mvCustContact.ContactType;
            this.contactUid = mvCustContact.ContactUid;
            this.createTs = mvCustContact.CreateTs;
            this.createUserid = mvCustContact.CreateUserid;
            this.docNbr = mvCustContact.DocNbr;
            this.email = mvCustContact.Email;
            this.fax = mvCustContact.Fax;
            this.firstName = mvCustContact.FirstName;
            this.lastName = mvCustContact.LastName;
            this.lastUpdTs = mvCustContact.LastUpdTs;
            this.lastUpdUserid = mvCustContact.LastUpdUserid;
            this.phoneNbr1 = mvCustContact.PhoneNbr1;
            this.phoneNbr2 = mvCustContact.PhoneNbr2;
            this.workstationId = mvCustContact.WorkstationId;
        }
        public int Can
        {
            get { return can; }
            set { can = value; }

        }
        public int ContactCan
        {
            get { return contactCan; }
            set { contactCan = value; }

        }
        public String ContactType
        {
            get { return contactType; }
            set { contactType = value; }

        }
        public int ContactUid
        {
            get { return contactUid; }
            set { contactUid = value; }

        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }

        }
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }

        }
        public int DocNbr
        {
            get { return docNbr; }
            set { docNbr = value; }

        }
        public String Email
        {
            get { return email; }
            set { email = value; }

        }
        public String Fax
        {
            get { return fax; }
            set { fax = value; }

        }
        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }

        }
        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }

        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }

        }
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }

        }
        public String PhoneNbr1
        {
            get { return phoneNbr1; }
            set { phoneNbr1 = value; }

        }
        public String PhoneNbr2
        {
            get { return phoneNbr2; }
            set { phoneNbr2 = value; }

        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }

        }
        /// <summary>
        /// Writes one encrypted token per field followed by "##", last field included, giving 16
        /// separators. For example, FirstName " Ann " is trimmed to "Ann" and becomes token 9,
        /// while an unset CreateTs becomes an encrypted empty text at token 4.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                // Ints are always written as digits, so an unset value appears as "0".
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(ContactCan)) + "##";
                // Null strings are written as empty text and others are trimmed, which loses
                // surrounding spaces and the difference between null and empty.
                tempString += objEncrDecr.stringEncryption((ContactType == null) ? "" : ContactType.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(ContactUid)) + "##";
                // DateTime.MinValue means no date and is written as empty text; other dates use
                // the culture-dependent DateTime.ToString().
                tempString += objEncrDecr.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(DocNbr)) + "##";
                tempString += objEncrDecr.stringEncryption((Email == null) ? "" : Email.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((Fax == null) ? "" : Fax.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((FirstName == null) ? "" : FirstName.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((LastName == null) ? "" : LastName.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PhoneNbr1 == null) ? "" : PhoneNbr1.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PhoneNbr2 == null) ? "" : PhoneNbr2.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception expt)
            {
                throw expt;
            }

            return tempString;
        }
        /// <summary>
        /// Reads tokens 0 to 15 with a running index in getString's order; token 11 is LastUpdTs
        /// and token 15 is WorkstationId. A conversion that throws midway leaves the earlier
        /// properties already reassigned.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the sixteen values getString writes.
            Int32 tokenCount = 16;
            String[] tempArray = new String[tokenCount];
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                Int32 i = 0;
                tempArray = objEncrDecr.stringDecryption(tempString, tokenCount);
                // Convert.ToInt32 throws FormatException on text that is not an integer and
                // OverflowException outside the Int32 range.
                Can = Convert.ToInt32(tempArray[i++]);
                ContactCan = Convert.ToInt32(tempArray[i++]);
                ContactType = tempArray[i++];
                ContactUid = Convert.ToInt32(tempArray[i++]);
                // StringUtil.ConvertToDateTime receives the token unchanged, including the empty
                // text written for an unset date.
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                DocNbr = Convert.ToInt32(tempArray[i++]);
                Email = tempArray[i++];
                Fax = tempArray[i++];
                FirstName = tempArray[i++];
                LastName = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                PhoneNbr1 = tempArray[i++];
                PhoneNbr2 = tempArray[i++];
                // Strings are stored exactly as returned by stringDecryption, without trimming or
                // null handling here.
                WorkstationId = tempArray[i++];
            }
            catch (Exception expt)
            {
                // Sends the exception on to the caller, possibly after some properties were
                // already set.
                throw expt;
            }
        }
    }
}
