/*
 * Holds one audit question detail row as twelve plain fields and converts it to and from one
 * delimited string. getString trims each text value, writes null text and DateTime.MinValue dates
 * as empty text, passes every value through DtoEncryptDecrypt.stringEncryption and ends each with
 * "##". setObject hands such a string to stringDecryption with a count of twelve and assigns the
 * returned pieces back in the same order. The field order in the two methods is the contract
 * between them, so a field change means editing both methods and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{

    /// <summary>
    /// This is the model for AT_AUD_QUEST_DTLS Table
    /// </summary>
    public class AtAudQuestDtlsDto
    {
        /// <summary>
        /// Fields start at type defaults: null strings, 0 for audId and DateTime.MinValue for both
        /// timestamps.
        /// </summary>
        private String ansDesc;
        private String ansF;
        private Int32 audId;
        private String comment;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private String officeId;
        private String queCd;
        private String queType;
        private String workstationId;

        public AtAudQuestDtlsDto()
        {
        }

        /// <summary>
        /// Copies every field from the given instance; a null argument throws
        /// NullReferenceException on its first read.
        /// </summary>
        public AtAudQuestDtlsDto(AtAudQuestDtlsDto atAudQuestDtls)
        {
            ansDesc = atAudQuestDtls.AnsDesc;
            ansF = atAudQuestDtls.AnsF;
            audId = atAudQuestDtls.AudId;
            comment = atAudQuestDtls.Comment;
            createTs = atAudQuestDtls.CreateTs;
            createUserid = atAudQuestDtls.CreateUserid;
            lastUpdTs = atAudQuestDtls.LastUpdTs;
            lastUpdUserid = atAudQuestDtls.LastUpdUserid;
            officeId = atAudQuestDtls.OfficeId;
            queCd = atAudQuestDtls.QueCd;
            queType = atAudQuestDtls.QueType;
            workstationId = atAudQuestDtls.WorkstationId;
        }

        public string AnsDesc
        {
            get
            {
                return ansDesc;
            }
            set
            {
                ansDesc = value;
            }
        }

        public string AnsF
        {
            get
            {
                return ansF;
            }
            set
            {
                ansF = value;
            }
        }

        public int AudId
        {
            get
            {
                return audId;
            }
            set
            {
                audId = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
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

        public string CreateUserid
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

        public string LastUpdUserid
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

        public string OfficeId
        {
            get
            {
                return officeId;
            }
            set
            {
                officeId = value;
            }
        }

        public string QueCd
        {
            get
            {
                return queCd;
            }
            set
            {
                queCd = value;
            }
        }

        public string QueType
        {
            get
            {
                return queType;
            }
            set
            {
                queType = value;
            }
        }

        public string WorkstationId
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

        /// <summary>
        /// Appends one encrypted segment per field in fixed order, each followed by "##", so a
        /// completed result holds twelve segments and ends with "##".
        /// </summary>
        public String getString()
        {
            String message = "";

            DtoEncryptDecrypt dto = new DtoEncryptDecrypt();

            try
            {
                // Trimming here means leading and trailing whitespace is lost on a round trip
                // through setObject.
                message = message + dto.stringEncryption(AnsDesc == null ? "" : AnsDesc.Trim()) + "##";
                message = message + dto.stringEncryption(AnsF == null ? "" : AnsF.Trim()) + "##";
                // AudId has no empty case: 42 is written as "42" and an unset id as "0".
                message = message + dto.stringEncryption(Convert.ToString(AudId)) + "##";
                message = message + dto.stringEncryption(Comment == null ? "" : Comment.Trim()) + "##";
                // An unset timestamp is sent as empty text; any other value uses
                // StringUtil.DateTimeToString, whose output setObject reads back with
                // StringUtil.ConvertToDateTime.
                message = message + dto.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                message = message + dto.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                message = message + dto.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                message = message + dto.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                message = message + dto.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                message = message + dto.stringEncryption(QueCd == null ? "" : QueCd.Trim()) + "##";
                message = message + dto.stringEncryption(QueType == null ? "" : QueType.Trim()) + "##";
                message = message + dto.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return message;
        }

        /// <summary>
        /// Overwrites every property from a getString result, reading pieces by an index that
        /// advances once per assignment, so these assignments must match the append order in
        /// getString.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of segments getString writes; if fewer pieces come back,
            // indexing past the array end throws IndexOutOfRangeException.
            Int32 parameterCount = 12;

            String[] list = new String[parameterCount];

            DtoEncryptDecrypt dto = new DtoEncryptDecrypt();

            try
            {
                int cnt = 0;

                list = dto.stringDecryption(tempString, parameterCount);

                AnsDesc = list[cnt++];
                AnsF = list[cnt++];
                // Convert.ToInt32 throws FormatException for text that is not an integer,
                // including empty text, and returns 0 for null.
                AudId = Convert.ToInt32(list[cnt++]);
                Comment = list[cnt++];
                CreateTs = StringUtil.ConvertToDateTime(list[cnt++]);
                CreateUserid = list[cnt++];
                LastUpdTs = StringUtil.ConvertToDateTime(list[cnt++]);
                LastUpdUserid = list[cnt++];
                OfficeId = list[cnt++];
                QueCd = list[cnt++];
                QueType = list[cnt++];
                // Twelfth and last piece; cnt ends at 12, matching parameterCount.
                WorkstationId = list[cnt++];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
