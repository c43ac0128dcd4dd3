/*
 * Holds one audit questionnaire header row as sixteen plain fields and converts it to and from one
 * delimited string. getString trims each text value, writes null text and DateTime.MinValue dates
 * as empty text, encrypts every value with DtoEncryptDecrypt.stringEncryption and ends each with
 * "##". setObject passes such a string to stringDecryption with a count of sixteen and assigns the
 * pieces back in the same order. The order here differs from the detail class in the same
 * namespace, with AudId first, so a string from one class cannot be read by the other. Any field
 * change requires editing getString, setObject and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    /// <summary>
    /// This is the model for AT_AUD_QUEST Table
    /// </summary>
    public class AtAudQuestDto
    {
        /// <summary>
        /// Fields start at type defaults: null strings, 0 for audId and DateTime.MinValue for both
        /// timestamps, which getString sends as "0" for the id and as empty text for the others.
        /// </summary>
        private Int32 audId;
        private DateTime createTs;
        private String createUserid;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private string mailAddr;
        private String officeId;
        private string physAddr;
        private string queOwner1;
        private string queOwner1Phone;
        private string queOwner1Title;
        private string queOwner2;
        private string queOwner2Phone;
        private string queOwner2Title;
        private String queType;
        private string workstationId;

        public AtAudQuestDto()
        {
        }

        /// <summary>
        /// Copies all sixteen fields from the given instance; a null argument throws
        /// NullReferenceException on its first read, and string fields end up referring to the same
        /// immutable strings.
        /// </summary>
        public AtAudQuestDto(AtAudQuestDto atAudQuest)
        {
            audId = atAudQuest.AudId;
            createTs = atAudQuest.CreateTs;
            createUserid = atAudQuest.CreateUserid;
            lastUpdTs = atAudQuest.LastUpdTs;
            lastUpdUserid = atAudQuest.LastUpdUserid;
            mailAddr = atAudQuest.MailAddr;
            officeId = atAudQuest.OfficeId;
            physAddr = atAudQuest.PhysAddr;
            queOwner1 = atAudQuest.QueOwner1;
            queOwner1Phone = atAudQuest.QueOwner1Phone;
            queOwner1Title = atAudQuest.QueOwner1Title;
            queOwner2 = atAudQuest.QueOwner2;
            queOwner2Phone = atAudQuest.QueOwner2Phone;
            queOwner2Title = atAudQuest.QueOwner2Title;
            queType = atAudQuest.QueType;
            workstationId = atAudQuest.WorkstationId;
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

        public string MailAddr
        {
            get
            {
                return mailAddr;
            }
            set
            {
                mailAddr = value;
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

        public string PhysAddr
        {
            get
            {
                return physAddr;
            }
            set
            {
                physAddr = value;
            }
        }

        public string QueOwner1
        {
            get
            {
                return queOwner1;
            }
            set
            {
                queOwner1 = value;
            }
        }

        public string QueOwner1Phone
        {
            get
            {
                return queOwner1Phone;
            }
            set
            {
                queOwner1Phone = value;
            }
        }

        public string QueOwner1Title
        {
            get
            {
                return queOwner1Title;
            }
            set
            {
                queOwner1Title = value;
            }
        }

        public string QueOwner2
        {
            get
            {
                return queOwner2;
            }
            set
            {
                queOwner2 = value;
            }
        }

        public string QueOwner2Phone
        {
            get
            {
                return queOwner2Phone;
            }
            set
            {
                queOwner2Phone = value;
            }
        }

        public string QueOwner2Title
        {
            get
            {
                return queOwner2Title;
            }
            set
            {
                queOwner2Title = value;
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
        /// Builds the result field by field in a fixed order, each encrypted value followed by
        /// "##", so a completed result holds sixteen segments and ends with "##".
        /// </summary>
        public String getString()
        {
            String message = "";

            DtoEncryptDecrypt dto = new DtoEncryptDecrypt();

            try
            {
                // The id comes first and has no empty case: 7 is written as "7", an unset id as
                // "0".
                message = message + dto.stringEncryption(Convert.ToString(AudId)) + "##";
                // An unset timestamp is sent as empty text; other values go through
                // StringUtil.DateTimeToString and must be readable by StringUtil.ConvertToDateTime
                // in setObject.
                message = message + dto.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // Trimming means leading or trailing whitespace in user ids, addresses, owner
                // names, phones or titles does not survive a round trip.
                message = message + dto.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                message = message + dto.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                message = message + dto.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                message = message + dto.stringEncryption(MailAddr == null ? "" : MailAddr.Trim()) + "##";
                message = message + dto.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                message = message + dto.stringEncryption(PhysAddr == null ? "" : PhysAddr.Trim()) + "##";
                // QueOwner1 then its phone then its title, and the same three for QueOwner2;
                // setObject reads them in exactly this sequence, so swapping two lines here
                // silently moves values between properties on read-back.
                message = message + dto.stringEncryption(QueOwner1 == null ? "" : QueOwner1.Trim()) + "##";
                message = message + dto.stringEncryption(QueOwner1Phone == null ? "" : QueOwner1Phone.Trim()) + "##";
                message = message + dto.stringEncryption(QueOwner1Title == null ? "" : QueOwner1Title.Trim()) + "##";
                message = message + dto.stringEncryption(QueOwner2 == null ? "" : QueOwner2.Trim()) + "##";
                message = message + dto.stringEncryption(QueOwner2Phone == null ? "" : QueOwner2Phone.Trim()) + "##";
                message = message + dto.stringEncryption(QueOwner2Title == null ? "" : QueOwner2Title.Trim()) + "##";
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
        /// Overwrites every property from a getString result, using an index that advances once per
        /// assignment, so the assignment order must match the append order in getString.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal the number of segments getString writes; if fewer pieces come back,
            // indexing past the array end throws IndexOutOfRangeException.
            Int32 parameterCount = 16;

            String[] list = new String[parameterCount];

            DtoEncryptDecrypt dto = new DtoEncryptDecrypt();

            try
            {
                int cnt = 0;

                list = dto.stringDecryption(tempString, parameterCount);

                // Convert.ToInt32 throws FormatException for text that is not an integer,
                // including empty text, and returns 0 for null.
                AudId = Convert.ToInt32(list[cnt++]);
                // Both timestamps rely on StringUtil.ConvertToDateTime to turn the empty text
                // written for an unset date back into a value.
                CreateTs = StringUtil.ConvertToDateTime(list[cnt++]);
                CreateUserid = list[cnt++];
                LastUpdTs = StringUtil.ConvertToDateTime(list[cnt++]);
                LastUpdUserid = list[cnt++];
                MailAddr = list[cnt++];
                OfficeId = list[cnt++];
                PhysAddr = list[cnt++];
                // Sixth through eleventh pieces (indexes 8 to 13) belong to the two owner groups,
                // mirroring the append order in getString.
                QueOwner1 = list[cnt++];
                QueOwner1Phone = list[cnt++];
                QueOwner1Title = list[cnt++];
                QueOwner2 = list[cnt++];
                QueOwner2Phone = list[cnt++];
                QueOwner2Title = list[cnt++];
                QueType = list[cnt++];
                // Sixteenth and last piece; cnt ends at 16, matching parameterCount.
                WorkstationId = list[cnt++];
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

    }
}
