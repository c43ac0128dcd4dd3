/*
 * Holds one notification record of sixteen values, named AccountNbr through VehId, and converts it
 * to and from one delimited string. getString turns each value into text, passes it through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each piece. setObject passes such a
 * string and the count 16 to stringDecryption, then assigns the returned tokens back by position.
 * The field order inside the two methods is the only link between a token and its property, so a
 * change to one method must be made to the other as well.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using System;
    using Utility.Standard.Dto;
    using Utility.Standard.Util;

    public class McsNotificationDto
    {
        private int accountNbr;

        private String attachPath;

        private String busEvent;

        /// <summary>
        /// This and the other two DateTime fields stay at DateTime.MinValue until set, and
        /// getString writes MinValue as an empty piece.
        /// </summary>
        private DateTime createTs;

        private String emailTemplateId;

        /// <summary>
        /// Written with Convert.ToString and read with Convert.ToInt16, so a token outside -32768
        /// to 32767 throws OverflowException in setObject.
        /// </summary>
        private short emailTemplateVersion;

        /// <summary>
        /// Goes through the same Int16 round trip as emailTemplateVersion, as do flNbr and supNbr.
        /// </summary>
        private short flExpCcyy;

        private short flNbr;

        private DateTime lastUpdTs;

        private String lastUpdUserid;

        private DateTime notifyDt;

        /// <summary>
        /// Trimmed before it is written, so leading or trailing spaces in the parameter text are
        /// lost on a round trip, and null comes out of getString as an empty piece.
        /// </summary>
        private String notifyParameters;

        private String notifyStatus;

        private short supNbr;

        /// <summary>
        /// Written and read as a 32-bit integer, as are accountNbr and vehId.
        /// </summary>
        private int uid1;

        private int vehId;
        /// <summary>
        /// Leaves the numbers at zero, the dates at DateTime.MinValue and the strings null;
        /// getString handles all of these without a null check failing.
        /// </summary>
        public McsNotificationDto()
        {
        }

        /// <summary>
        /// Copies field by field from another instance. Each field is a value type or an immutable
        /// string, so later changes to either object do not affect the other; a null argument
        /// throws NullReferenceException.
        /// </summary>
        public McsNotificationDto(McsNotificationDto mcsNotification)
        {
            this.accountNbr = mcsNotification.AccountNbr;
            this.attachPath = mcsNotification.AttachPath;
            this.busEvent = mcsNotification.BusEvent;
            this.createTs = mcsNotification.CreateTs;
            this.emailTemplateId = mcsNotification.EmailTemplateId;
            this.emailTemplateVersion = mcsNotification.EmailTemplateVersion;
            this.flExpCcyy = mcsNotification.FlExpCcyy;
            this.flNbr = mcsNotification.FlNbr;
            this.lastUpdTs = mcsNotification.LastUpdTs;
            this.lastUpdUserid = mcsNotification.LastUpdUserid;
            this.notifyDt = mcsNotification.NotifyDt;
            this.notifyParameters = mcsNotification.NotifyParameters;
            this.notifyStatus = mcsNotification.NotifyStatus;
            this.supNbr = mcsNotification.SupNbr;
            this.uid1 = mcsNotification.Uid1;
            this.vehId = mcsNotification.VehId;
        }

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }

            set
            {
                this.accountNbr = value;
            }
        }

        public String AttachPath
        {
            get
            {
                return this.attachPath;
            }

            set
            {
                this.attachPath = value;
            }
        }

        public String BusEvent
        {
            get
            {
                return this.busEvent;
            }

            set
            {
                this.busEvent = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }

            set
            {
                this.createTs = value;
            }
        }

        public String EmailTemplateId
        {
            get
            {
                return this.emailTemplateId;
            }

            set
            {
                this.emailTemplateId = value;
            }
        }

        public short EmailTemplateVersion
        {
            get
            {
                return this.emailTemplateVersion;
            }

            set
            {
                this.emailTemplateVersion = value;
            }
        }

        public short FlExpCcyy
        {
            get
            {
                return this.flExpCcyy;
            }

            set
            {
                this.flExpCcyy = value;
            }
        }

        public short FlNbr
        {
            get
            {
                return this.flNbr;
            }

            set
            {
                this.flNbr = value;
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

        public String LastUpdUserid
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

        public DateTime NotifyDt
        {
            get
            {
                return this.notifyDt;
            }

            set
            {
                this.notifyDt = value;
            }
        }

        public String NotifyParameters
        {
            get
            {
                return this.notifyParameters;
            }

            set
            {
                this.notifyParameters = value;
            }
        }

        public String NotifyStatus
        {
            get
            {
                return this.notifyStatus;
            }

            set
            {
                this.notifyStatus = value;
            }
        }

        public short SupNbr
        {
            get
            {
                return this.supNbr;
            }

            set
            {
                this.supNbr = value;
            }
        }

        public int Uid1
        {
            get
            {
                return this.uid1;
            }

            set
            {
                this.uid1 = value;
            }
        }

        public int VehId
        {
            get
            {
                return this.vehId;
            }

            set
            {
                this.vehId = value;
            }
        }

        /// <summary>
        /// A new DtoEncryptDecrypt is created for each call, and the sixteen pieces are appended in
        /// a fixed order, each followed by "##". Example: EmailTemplateVersion 3 contributes
        /// stringEncryption("3") + "##" as the sixth piece.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.AccountNbr)) + "##";
                // Null text becomes "" and other text is trimmed before stringEncryption sees it.
                tempString = tempString + encDec.stringEncryption(this.AttachPath == null ? "" : this.AttachPath.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.BusEvent == null ? "" : this.BusEvent.Trim()) + "##";
                // A set date goes through StringUtil.DateTimeToString, the counterpart of the
                // StringUtil.ConvertToDateTime call used on read.
                tempString = tempString + encDec.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.EmailTemplateId == null ? "" : this.EmailTemplateId.Trim()) + "##";
                // Short values are formatted with Convert.ToString, so they carry no padding; a
                // version of 3 is "3", not "003".
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.EmailTemplateVersion)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString = tempString + encDec.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.NotifyDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.NotifyDt)) + "##";
                tempString = tempString + encDec.stringEncryption(this.NotifyParameters == null ? "" : this.NotifyParameters.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(this.NotifyStatus == null ? "" : this.NotifyStatus.Trim()) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.Uid1)) + "##";
                tempString = tempString + encDec.stringEncryption(Convert.ToString(this.VehId)) + "##";
            }
            catch (Exception ex)
            {
                // Rethrows any failure from stringEncryption or a conversion, so the caller
                // receives no partial result.
                throw ex;
            }

            return tempString;
        }

        /// <summary>
        /// Restores the sixteen properties from a getString string by position. Assignments happen
        /// one by one, so an exception partway through leaves the earlier properties updated and
        /// the later ones unchanged.
        /// </summary>
        public void setObject(String tempString)
        {
            // Sixteen equals the number of pieces getString writes and is handed to
            // stringDecryption with the input.
            int length = 16;
            String[] token1 = new String[length];
            DtoEncryptDecrypt encDec = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // Index i runs from 0 through 15, consuming one token per property in the exact
                // order getString wrote them.
                token1 = encDec.stringDecryption(tempString, length);
                this.AccountNbr = Convert.ToInt32(token1[i++]);
                this.AttachPath = token1[i++];
                this.BusEvent = token1[i++];
                this.CreateTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.EmailTemplateId = token1[i++];
                // Convert.ToInt16 turns "3" into 3 but throws FormatException for non-numeric
                // text, an empty string included, and OverflowException for a value such as
                // "40000".
                this.EmailTemplateVersion = Convert.ToInt16(token1[i++]);
                this.FlExpCcyy = Convert.ToInt16(token1[i++]);
                this.FlNbr = Convert.ToInt16(token1[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(token1[i++]);
                this.LastUpdUserid = token1[i++];
                // Reads back the text that StringUtil.DateTimeToString produced, or the empty
                // piece written for a MinValue date.
                this.NotifyDt = StringUtil.ConvertToDateTime(token1[i++]);
                this.NotifyParameters = token1[i++];
                this.NotifyStatus = token1[i++];
                this.SupNbr = Convert.ToInt16(token1[i++]);
                // Convert.ToInt32 returns 0 for a null token and throws FormatException for an
                // empty or non-numeric one.
                this.Uid1 = Convert.ToInt32(token1[i++]);
                this.VehId = Convert.ToInt32(token1[i++]);
            }
            catch (Exception ex)
            {
                // Rethrows the failure after any properties before it have already been
                // overwritten.
                throw ex;
            }
        }
    }
}
