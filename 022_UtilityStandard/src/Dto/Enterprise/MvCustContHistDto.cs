/*
 * Holds one contact-history record as private fields behind plain get/set properties, and converts
 * it to and from a single text form. getString passes each of the eighteen values through
 * DtoEncryptDecrypt.stringEncryption in a fixed order and ends each one with "##". setObject asks
 * stringDecryption for 18 tokens and assigns them back in that same order. The record carries the
 * same contact fields as MvCustContactDto plus HistTs and Uid, so the two text forms have
 * different token counts and positions and cannot be read by each other's setObject.
 */
using Utility.Standard.Util;
using System;

namespace  Utility.Standard.Dto.Enterprise
{
    public class MvCustContHistDto
    { 
        /// <summary>
        /// Eighteen fields back the properties; this count equals tokenCount in setObject and the
        /// number of values getString emits.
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
        private DateTime histTs;
        private String lastName;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String phoneNbr1;
        private String phoneNbr2;
        private int uid;
        private String workstationId;
        public MvCustContHistDto() { }
        /// <summary>
        /// Copies every field through the source's properties. Strings are shared references, which
        /// are immutable, and a null source throws NullReferenceException.
        /// </summary>
        public MvCustContHistDto(MvCustContHistDto mvCustContHist)
        {
            this.can = mvCustContHist.Can;
            this.contactCan = mvCustContHist.ContactCan;
            this.contactType = mvCustContHist.ContactType;
            this.contactUid = mvCustContHist.ContactUid;
            this.createTs = mvCustContHist.CreateTs;
            this.createUserid = mvCustContHist.CreateUserid;
            this.docNbr = mvCustContHist.DocNbr;
            this.email = mvCustContHist.Email;
            this.fax = mvCustContHist.Fax;
            this.firstName = mvCustContHist.FirstName;
            this.histTs = mvCustContHist.HistTs;
            this.lastName = mvCustContHist.LastName;
            this.lastUpdTs = mvCustContHist.LastUpdTs;
            this.lastUpdUserid = mvCustContHist.LastUpdUserid;
            this.phoneNbr1 = mvCustContHist.PhoneNbr1;
            this.phoneNbr2 = mvCustContHist.PhoneNbr2;
            this.uid = mvCustContHist.Uid;
            this.workstationId = mvCustContHist.WorkstationId;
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
        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }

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
        public int Uid
        {
            get { return uid; }
            set { uid = value; }

        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }

        }
        /// <summary>
        /// Each value is encrypted on its own and followed by "##", so the result ends with "##"
        /// and has exactly 18 separators. For example, a new object with only Email = "a@b " set
        /// gives encrypted "0" tokens for Can, ContactCan, ContactUid, DocNbr and Uid, and an
        /// encrypted "a@b" as token 7.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                // Ints are always written as decimal text, so unset ids appear as "0" rather than
                // empty text.
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(ContactCan)) + "##";
                // Null strings become empty text and others are trimmed, so null and empty cannot
                // be told apart after writing.
                tempString += objEncrDecr.stringEncryption((ContactType == null) ? "" : ContactType.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(ContactUid)) + "##";
                // DateTime.MinValue is written as empty text; any other date uses
                // DateTime.ToString(), whose format depends on the current culture.
                tempString += objEncrDecr.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(DocNbr)) + "##";
                tempString += objEncrDecr.stringEncryption((Email == null) ? "" : Email.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((Fax == null) ? "" : Fax.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((FirstName == null) ? "" : FirstName.Trim()) + "##";
                // HistTs sits at position 10, between FirstName and LastName; setObject reads it
                // from the same slot.
                tempString += objEncrDecr.stringEncryption((HistTs == DateTime.MinValue) ? "" : HistTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((LastName == null) ? "" : LastName.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PhoneNbr1 == null) ? "" : PhoneNbr1.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption((PhoneNbr2 == null) ? "" : PhoneNbr2.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString += objEncrDecr.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception expt)
            {
                throw expt;
            }

            return tempString;
        }
        /// <summary>
        /// Splits the work between stringDecryption, which returns the tokens, and the assignments,
        /// which consume them with a running index. Token 10 goes to HistTs and token 16 to Uid.
        /// Assignments run in order, so a failing conversion leaves earlier properties updated and
        /// later ones unchanged.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must stay equal to the eighteen values getString writes; the last index read is 17.
            Int32 tokenCount = 18;
            String[] tempArray = new String[tokenCount];
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                Int32 i = 0;
                tempArray = objEncrDecr.stringDecryption(tempString, tokenCount);
                // Convert.ToInt32 returns 0 for a null token. It throws FormatException for
                // non-numeric text and OverflowException outside the Int32 range.
                Can = Convert.ToInt32(tempArray[i++]);
                ContactCan = Convert.ToInt32(tempArray[i++]);
                ContactType = tempArray[i++];
                ContactUid = Convert.ToInt32(tempArray[i++]);
                // The empty text written for an unset date is handed to
                // StringUtil.ConvertToDateTime as is.
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                DocNbr = Convert.ToInt32(tempArray[i++]);
                Email = tempArray[i++];
                Fax = tempArray[i++];
                FirstName = tempArray[i++];
                HistTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastName = tempArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                PhoneNbr1 = tempArray[i++];
                PhoneNbr2 = tempArray[i++];
                Uid = Convert.ToInt32(tempArray[i++]);
                WorkstationId = tempArray[i++];
            }
            catch (Exception expt)
            {
                // Passes the exception to the caller unchanged in type, with the object possibly
                // partly overwritten.
                throw expt;
            }
        }
    }
}
