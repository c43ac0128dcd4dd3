/*
 * Holds one assignment record (status, two integer ids, several user-id strings, an operation type
 * and a last-update stamp) and turns it to and from a single string. getString encrypts twelve of
 * the values with DtoEncryptDecrypt and ends each with "##". setObject hands such a string to
 * stringDecryption with a count of twelve and assigns the parts back in the same order. The two
 * methods share nothing but that field order, so a field added to one must go in at the same
 * position in the other, with the count raised to match.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    public class AtAudAssignDto
    {
        #region PrivateVariables 

        private string assignStatInd;
        private int audId;
        private int audSeqNbr;
        private string audUserId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string qcrUserId;
        private string adminUserId;
        private string supvUserId;
        private string hearingUserId;
        private string counsUserId;
        /// <summary>
        /// The copy constructor copies this field, but getString and setObject leave it out, so it
        /// does not survive a string round trip.
        /// </summary>
        private string operationType;

        #endregion PrivateVariables 

        #region constructor
        public AtAudAssignDto()
        {
        }

        /// <summary>
        /// Copy constructor. Every field, QcrSupervisorId, HearingUserId, CounsUserId and
        /// OperationType included, is copied.
        /// </summary>
        public AtAudAssignDto(AtAudAssignDto atAudAssign)
        {


            assignStatInd = atAudAssign.AssignStatInd;
            audId = atAudAssign.AudId;
            audSeqNbr = atAudAssign.AudSeqNbr;
            audUserId = atAudAssign.AudUserId;
            lastUpdTs = atAudAssign.LastUpdTs;
            lastUpdUserid = atAudAssign.LastUpdUserid;
            supvUserId = atAudAssign.SupvUserId;
            qcrUserId = atAudAssign.QcrUserId;
            adminUserId = atAudAssign.AdminUserId;
            QcrSupervisorId = atAudAssign.QcrSupervisorId;
            hearingUserId = atAudAssign.HearingUserId;
            counsUserId = atAudAssign.CounsUserId;
            operationType = atAudAssign.OperationType;
        }
        #endregion constructor

        #region Properties
        public string AssignStatInd
        {
            get
            {
                return this.assignStatInd;
            }
            set
            {
                this.assignStatInd = value;
            }
        }

        public Int32 AudId
        {
            get
            {
                return this.audId;
            }
            set
            {
                this.audId = value;
            }
        }

        public Int32 AudSeqNbr
        {
            get
            {
                return this.audSeqNbr;
            }
            set
            {
                this.audSeqNbr = value;
            }
        }


        public string AudUserId
        {
            get
            {
                return this.audUserId;
            }
            set
            {
                this.audUserId = value;
            }
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string QcrUserId
        {
            get
            {
                return this.qcrUserId;
            }
            set
            {
                qcrUserId = value;
            }
        }
        /// <summary>
        /// Has no named backing field. getString writes it tenth, between AdminUserId and
        /// HearingUserId, and setObject reads it from the same slot.
        /// </summary>
        public string QcrSupervisorId { get; set; }

        public string AdminUserId
        {
            get
            {
                return adminUserId;
            }
            set
            {
                adminUserId = value;
            }
        }

        public string SupvUserId
        {
            get
            {
                return supvUserId;
            }
            set
            {
                supvUserId = value;
            }
        }
        public string HearingUserId
        {
            get
            {
                return this.hearingUserId;
            }
            set
            {
                this.hearingUserId = value;
            }
        }

        public string CounsUserId
        {
            get
            {
                return this.counsUserId;
            }
            set
            {
                this.counsUserId = value;
            }
        }

        public string OperationType
        {
            get
            {
                return operationType;
            }
            set
            {
                operationType = value;
            }
        }

        #endregion Properties

        #region methods

        /// <summary>
        /// Builds the string one field at a time. A null string becomes "" and other strings are
        /// trimmed, integers go through Convert.ToString, and a LastUpdTs still at
        /// DateTime.MinValue becomes "". Each value is encrypted before "##" is appended, so the
        /// result is twelve encrypted parts, each followed by "##", the last one included. For
        /// AudId 42 the second part is the encryption of "42".
        /// </summary>
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AssignStatInd == null ? "" : AssignStatInd.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AudId)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AudSeqNbr)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AudUserId == null ? "" : AudUserId.Trim()) + "##"; ;
                // DateTime.MinValue is the default of an unset DateTime, so an unset stamp is sent
                // as an empty part. Any other value goes through StringUtil.DateTimeToString, and
                // setObject reads it back with StringUtil.ConvertToDateTime.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(SupvUserId == null ? "" : SupvUserId.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(QcrUserId == null ? "" : QcrUserId.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(AdminUserId == null ? "" : AdminUserId.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(QcrSupervisorId == null ? "" : QcrSupervisorId.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(HearingUserId == null ? "" : HearingUserId.Trim()) + "##"; ;
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CounsUserId == null ? "" : CounsUserId.Trim()) + "##"; ;
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return tempString;
        }

        /// <summary>
        /// Overwrites every field except OperationType from a string made by getString, assigning
        /// values in the order they were written. AudId and AudSeqNbr go through Convert.ToInt32,
        /// which throws FormatException on a part that is not a whole number. Fields assigned
        /// before a failing part keep their new values.
        /// </summary>
        public void setObject(string tempString)
        {

            // Must equal the number of parts getString writes. It is passed to stringDecryption
            // and bounds the twelve reads below.
            int arraySize = 12;
            string[] stringArray = new string[arraySize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Index into the decrypted parts. It moves on by one after each read, so the
                // assignments follow getString's order exactly.
                int count = 0;
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);
                AssignStatInd = stringArray[count++];
                AudId = Convert.ToInt32(stringArray[count++]);
                AudSeqNbr = Convert.ToInt32(stringArray[count++]);
                AudUserId = stringArray[count++];
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[count++]);
                LastUpdUserid = stringArray[count++];
                SupvUserId = stringArray[count++];
                QcrUserId = stringArray[count++];
                AdminUserId = stringArray[count++];
                QcrSupervisorId = stringArray[count++];
                HearingUserId = stringArray[count++];
                CounsUserId = stringArray[count++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        #endregion
    }
}
