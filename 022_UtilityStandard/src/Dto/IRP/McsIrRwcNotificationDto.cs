/*
 * Holds one notification record as thirteen plain properties and converts it to a single text
 * string and back. getString turns each value into text, encrypts it on its own with
 * DtoEncryptDecrypt.stringEncryption and appends "##" after it, so the result always ends with the
 * separator. setObject hands the whole string to stringDecryption with an expected count of 13 and
 * assigns the returned pieces by position. The format is defined by the order used in those two
 * methods. Adding or moving a property means changing getString, setObject, the count and the copy
 * constructor together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The encoded order, which setObject relies on, runs from AccountNbr at position 0 through
    /// CreateTs, CreateUserid, FlExpCcyy, FlExpMm, FlNbr, LastUpdTs, LastUpdUserid, Module,
    /// NotificationTxt, SupNbr and Uid to WorkstationId at position 12.
    /// </summary>
    public class McsIrRwcNotificationDto
    {
        private int accountNbr;
        private DateTime createTs;
        private string createUserid;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string module;
        private string notificationTxt;
        private short supNbr;
        private int uid;
        private string workstationId;

        /// <summary>
        /// Leaves numbers at 0, dates at DateTime.MinValue and strings null. getString writes
        /// numbers as "0" and the dates and strings as empty fields.
        /// </summary>
        public McsIrRwcNotificationDto()
        {

        }
        /// <summary>
        /// Copies all thirteen fields from the given instance through its properties. The fields
        /// hold value types or immutable strings, so the copy shares no changeable state with the
        /// source. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsIrRwcNotificationDto(McsIrRwcNotificationDto mcsIrRwcNotification)
        {
            accountNbr = mcsIrRwcNotification.AccountNbr;
            createTs = mcsIrRwcNotification.CreateTs;
            createUserid = mcsIrRwcNotification.CreateUserid;
            flExpCcyy = mcsIrRwcNotification.FlExpCcyy;
            flExpMm = mcsIrRwcNotification.FlExpMm;
            flNbr = mcsIrRwcNotification.FlNbr;
            lastUpdTs = mcsIrRwcNotification.LastUpdTs;
            lastUpdUserid = mcsIrRwcNotification.LastUpdUserid;
            module = mcsIrRwcNotification.Module;
            notificationTxt = mcsIrRwcNotification.NotificationTxt;
            supNbr = mcsIrRwcNotification.SupNbr;
            uid = mcsIrRwcNotification.Uid;
            workstationId = mcsIrRwcNotification.WorkstationId;
        }


        /// <summary>
        /// Properties are plain get/set pairs with no validation. Values are only checked when
        /// setObject converts the decrypted text.
        /// </summary>
        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                accountNbr = value;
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

        public short FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }
            set
            {
                flExpCcyy = value;
            }
        }
        public short FlExpMm
        {
            get
            {
                return flExpMm;
            }
            set
            {
                flExpMm = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return flNbr;
            }
            set
            {
                flNbr = value;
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

        public string Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }

        public string NotificationTxt
        {
            get
            {
                return notificationTxt;
            }
            set
            {
                notificationTxt = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return supNbr;
            }
            set
            {
                supNbr = value;
            }
        }

        public int Uid
        {
            get
            {
                return uid;
            }
            set
            {
                uid = value;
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
        /// Builds the encoded form by appending, in a fixed order, each value's encrypted text
        /// followed by "##". The separators are added outside stringEncryption, so each one sits
        /// between two separately encrypted pieces.
        /// </summary>
        public string getString()
        {
            string stringFormat = "";
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                // Position 0. An int such as 1234 becomes the text "1234" before encryption, and
                // setObject reads it back with Convert.ToInt32.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // An unset CreateTs (DateTime.MinValue) is sent as an empty field instead of being
                // formatted, so the record still yields thirteen fields.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                // A null user id and an empty one encrypt to the same field, so after a round trip
                // they cannot be told apart. Trimming also drops leading and trailing spaces.
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Module == null ? "" : Module.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(NotificationTxt == null ? "" : NotificationTxt.Trim()) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                stringFormat = stringFormat + objDtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return stringFormat;
        }

        /// <summary>
        /// Fills this instance from a string made by getString. The decrypted pieces are assigned
        /// by index from 0 to 12 in the order getString wrote them. Each assignment takes effect at
        /// once: if FlExpMm at index 4 is not numeric, indexes 0 to 3 already hold new values when
        /// the FormatException leaves.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of fields getString writes. The reads below go up to index 12,
            // so a returned array with fewer than thirteen entries ends in
            // IndexOutOfRangeException.
            int iNumOfVariables = 13;
            string[] arrString = new string[iNumOfVariables];
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {

                int iVar = 0;
                arrString = objDtoEncryptDecrypt.stringDecryption(tempString, iNumOfVariables);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text and returns
                // 0 for null.
                AccountNbr = Convert.ToInt32(arrString[iVar++]);
                CreateTs = StringUtil.ConvertToDateTime(arrString[iVar++]);
                // Strings are taken exactly as decrypted, with no trimming or null handling here.
                CreateUserid = arrString[iVar++];
                // Convert.ToInt16 throws OverflowException for text outside -32768 to 32767, so
                // "12" is read but "40000" is rejected.
                FlExpCcyy = Convert.ToInt16(arrString[iVar++]);
                FlExpMm = Convert.ToInt16(arrString[iVar++]);
                FlNbr = Convert.ToInt16(arrString[iVar++]);
                LastUpdTs = StringUtil.ConvertToDateTime(arrString[iVar++]);
                LastUpdUserid = arrString[iVar++];
                Module = arrString[iVar++];
                NotificationTxt = arrString[iVar++];
                SupNbr = Convert.ToInt16(arrString[iVar++]);
                Uid = Convert.ToInt32(arrString[iVar++]);
                WorkstationId = arrString[iVar++];

            }
            catch (Exception exception)
            {

                // Exceptions from decryption or conversion reach the caller, and any properties
                // assigned before the failure stay changed.
                throw exception;
            }
        }
    }
}
