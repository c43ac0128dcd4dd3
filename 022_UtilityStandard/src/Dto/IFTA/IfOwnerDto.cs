using System;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Entity Class for IF_OWNER
    /// </summary>
    public class IfOwnerDto:IftaBaseDto
    {
        /// <summary>
        /// Owner record with the same encrypted "##" string round trip as the jurisdiction record,
        /// but with its own field order and count.
        /// </summary>
        private int can;
        private int ownerId;
        private int ownerSeqNbr;
        private string ownerType;
        private string ownerTypeOther;
        private string ownerName;
        private string ownerTitle;
        private string dl_NBR;
        private string dl_Jur;
        private string ownerEmail;
        private string ownerPhone;
        private string ownerPhoneExt;        
        private string lastUpdUserId;
        private DateTime lastUpdTs;
        private string  workStationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;

        /// <summary>
        /// Gets the Can.
        /// </summary>
        /// <value>The Can.</value>
        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        /// <summary>
        /// Gets and sets the owner id.
        /// </summary>
        /// <value>The owner id.</value>
        public int OwnerId
        {
            get { return ownerId; }
            set { ownerId = value; }
        }

        /// <summary>
        /// Gets and sets the owner seq nbr.
        /// </summary>
        /// <value>The owner seq nbr.</value>
        public int OwnerSeqNbr
        {
            get { return ownerSeqNbr; }
            set { ownerSeqNbr = value; }
        }

        /// <summary>
        /// Gets and sets the type of the owner.
        /// </summary>
        /// <value>The type of the owner.</value>
        public string OwnerType
        {
            get { return ownerType; }
            set { ownerType = value; }
        }

        /// <summary>
        /// Gets and sets the owner type other.
        /// </summary>
        /// <value>The owner type other.</value>
        public string OwnerTypeOther
        {
            get { return ownerTypeOther; }
            set { ownerTypeOther = value; }
        }

        /// <summary>
        /// Gets and sets the name of the owner.
        /// </summary>
        /// <value>The name of the owner.</value>
        public string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        /// <summary>
        /// Gets and sets the title of the owner.
        /// </summary>
        /// <value>The title of the owner.</value>
        public string OwnerTitle
        {
            get { return ownerTitle; }
            set { ownerTitle = value; }
        }

        /// <summary>
        /// Gets and sets the D l_ NBR.
        /// </summary>
        /// <value>The D l_ NBR.</value>
        public string DL_NBR
        {
            get { return dl_NBR; }
            set { dl_NBR = value; }
        }

        /// <summary>
        /// Gets and sets the D l_ jur.
        /// </summary>
        /// <value>The D l_ jur.</value>
        public string DL_Jur
        {
            get { return dl_Jur; }
            set { dl_Jur = value; }
        }

        /// <summary>
        /// Gets and sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string OwnerEmail
        {
            get { return ownerEmail; }
            set { ownerEmail = value; }
        }

        /// <summary>
        /// Gets and sets the owner phone.
        /// </summary>
        /// <value>The owner phone.</value>
        public string OwnerPhone
        {
            get { return ownerPhone; }
            set { ownerPhone = value; }
        }

        /// <summary>
        /// Gets and sets the owner phone ext.
        /// </summary>
        /// <value>The owner phone ext.</value>
        public string OwnerPhoneExt
        {
            get { return ownerPhoneExt; }
            set { ownerPhoneExt = value; }
        }


        /// <summary>
        /// Gets and sets the last upd user id.
        /// </summary>
        /// <value>The last upd user id.</value>
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        /// <summary>
        /// Gets and sets the last upd ts.
        /// </summary>
        /// <value>The last upd ts.</value>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }


        /// <summary>
        /// Gets and sets the workstation id.
        /// </summary>
        /// <value>The workstation id.</value>
        public string WorkstationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Gets and sets the office id.
        /// </summary>
        /// <value>The office id.</value>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <summary>
        /// Gets and sets the create ts.
        /// </summary>
        /// <value>The create ts.</value>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        /// <summary>
        /// Gets and sets the createUserid .
        /// </summary>
        /// <value>The createUserid .</value>
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        /// <summary>
        /// To compare two dto objects
        /// </summary>
        public bool equals(object o)
        {
            // Matches owners by their entered details only. Can, OwnerId, OwnerSeqNbr and the
            // audit fields are ignored, so owners under different carriers can compare equal. The
            // type check is exact, so a subclass instance never matches. This does not override
            // Object.Equals, so collections, LINQ and == never call it.
            bool equal = false;
            if (o != null)
            {
                if (o.GetType() == typeof(IfOwnerDto))
                {
                    IfOwnerDto ifOwnerDto = (IfOwnerDto)o;
                    // A field that is null on both objects compares equal. Text is compared
                    // trimmed and case-sensitive.
                    // DL_NBR and DL_Jur must match exactly, spaces included.
                    if (
                         (string.Equals(OwnerType?.Trim(), ifOwnerDto.OwnerType?.Trim())) &&
                         (string.Equals(OwnerTypeOther?.Trim(), ifOwnerDto.OwnerTypeOther?.Trim())) &&
                         (string.Equals(OwnerName?.Trim(), ifOwnerDto.OwnerName?.Trim())) &&
                         (string.Equals(OwnerTitle?.Trim(), ifOwnerDto.OwnerTitle?.Trim())) &&
                         (string.Equals(DL_NBR, ifOwnerDto.DL_NBR)) &&
                         (string.Equals(OwnerEmail?.Trim(), ifOwnerDto.OwnerEmail?.Trim())) &&
                         (string.Equals(OwnerPhone?.Trim(), ifOwnerDto.OwnerPhone?.Trim())) &&
                         (string.Equals(OwnerPhoneExt?.Trim(), ifOwnerDto.OwnerPhoneExt?.Trim()))
                         &&
                         (string.Equals(DL_Jur, ifOwnerDto.DL_Jur)))
                    {
                        equal = true;
                    }
                }
            }
            return equal;
        }

        /// <summary>
        /// To return the encrypted string of the UI entities of IfOwnerDto
        /// </summary>
        public string getString()
        {
            // Writes eighteen fields, each encrypted on its own and followed by "##". The order
            // differs from the property order: DL_Jur comes after LastUpdUserId, and
            // OwnerTypeOther is last. setObject reads by fixed index, so any change here has to be
            // made there too.
            string retStr = "";
            Utility.Standard.Util.DtoEncryptDecrypt dec = new Utility.Standard.Util.DtoEncryptDecrypt();

            try
            {
                retStr = retStr + dec.stringEncryption(Can.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerId.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerSeqNbr.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerType == null ? "" : OwnerType.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerName == null ? "" : OwnerName.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerTitle == null ? "" : OwnerTitle.Trim()) + "##";
                // DL_NBR is written untrimmed.
                retStr = retStr + dec.stringEncryption(DL_NBR == null ? "" : DL_NBR.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerEmail == null ? "" : OwnerEmail.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerPhone == null ? "" : OwnerPhone.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerPhoneExt == null ? "" : OwnerPhoneExt.Trim()) + "##";
                // An unset LastUpdTs (MinValue) is written as "" and comes back as MinValue.
                // CreateTs is always written as culture-formatted text, even when unset.
                retStr = retStr + dec.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(DL_Jur == null ? "" : DL_Jur.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(CreateTs.ToString()) + "##";
                retStr = retStr + dec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                retStr = retStr + dec.stringEncryption(OwnerTypeOther == null ? "" : OwnerTypeOther.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return retStr;
        }

        /// <summary>
        /// To convert the string into IfOwnerDto Object 
        /// </summary>
        public void setObject(string addString)
        {
            // getString writes eighteen fields; keep this limit in step with it.
            int limit = 19;
            string [] str = new string[limit];
            Utility.Standard.Util.DtoEncryptDecrypt dec = new Utility.Standard.Util.DtoEncryptDecrypt();

            try
            {
                str = dec.stringDecryption(addString, limit);
                // Convert.ToInt32 returns 0 for a null piece but throws FormatException for "" or
                // non-numeric text.
                Can = System.Convert.ToInt32(str[0]);
                OwnerId = System.Convert.ToInt32(str[1]);
                OwnerSeqNbr = System.Convert.ToInt32(str[2]);
                // Blank pieces go back to null here, mirroring how getString wrote null as "".
                OwnerType = str[3].Equals("") ? null : str[3];
                OwnerName = str[4].Equals("") ? null : str[4];
                OwnerTitle = str[5].Equals("") ? null : str[5];
                DL_NBR = str[6];
                OwnerEmail = str[7].Equals("") ? null : str[7];
                OwnerPhone = str[8].Equals("") ? null : str[8];
                OwnerPhoneExt = str[9].Equals("") ? null : str[9];
                LastUpdTs = str[10].Equals("") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(str[10]);
                LastUpdUserId = str[11].Equals("") ? null :str[11];
                // DL_Jur, by contrast, stays an empty string when blank, so equals can still call
                // Equals on it.
                DL_Jur = str[12].Equals("") ? string.Empty : str[12];
                // These four keep "" rather than null when blank, so a null in the source object
                // comes back as an empty string.
                WorkstationId = str[13];
                OfficeId = str[14];
                CreateTs = str[15].Equals("") ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(str[15]);
                CreateUserid = str[16];
                OwnerTypeOther = str[17];
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
